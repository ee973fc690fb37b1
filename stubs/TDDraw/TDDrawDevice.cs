// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>
    /// The window side of a control or form: cursor, size limits, region, dialog result, screen
    /// points. Bound to a Control; the hosting Form is looked up when needed, so a control works
    /// before and without a window.
    /// </summary>
    public class TDDrawDevice
    {
        private TDDrawControl MyMainControl;
        /// <summary>The TDDrawControl the mouse is over (in any window).</summary>
        internal static TDDrawControl MyMouseControl;

        public TDDrawDevice(Control Control)
        {
            this.Control = Control;
        }
        /// <summary>The control (or form) this device belongs to; child controls are placed in it.</summary>
        internal Control Control { get; }
        private Form Form => Control as Form ?? Control.FindForm();

        public Cursor Cursor { get => Control.Cursor; set => Control.Cursor = value; }
        /// <summary>The control that fills the device.</summary>
        public TDDrawControl MainControl
        {
            get => MyMainControl;
            set
            {
                if (MyMainControl != null) Control.Controls.Remove(MyMainControl);
                MyMainControl = value;
                if (value == null) return;
                value.Dock = DockStyle.Fill;
                Control.Controls.Add(value);
            }
        }
        /// <summary>Size limits of the client area, as the sizes given to ResizeWindow.</summary>
        public Size MaximumSize { get => Control.MaximumSize; set => Control.MaximumSize = value.IsEmpty ? value : value + Frame; }
        public Size MinimumSize { get => Control.MinimumSize; set => Control.MinimumSize = value.IsEmpty ? value : value + Frame; }
        /// <summary>The control of this device the mouse is over, or null.</summary>
        public TDDrawControl MouseControl
        {
            get
            {
                for (Control Item = MyMouseControl; Item != null; Item = Item.Parent)
                {
                    if (Item == Control) return MyMouseControl;
                }
                return null;
            }
        }
        public Region Region { get => Control.Region; set => Control.Region = value; }
        /// <summary>The window wants to hear of clipboard changes.</summary>
        public bool UseClipboardViewer { get; set; }
        /// <summary>The window is about to run a modal task (a dialog, a download with a progress window).</summary>
        public bool UseModal { get; set; }
        public FormWindowState WindowState => Form?.WindowState ?? FormWindowState.Normal;

        public void CloseWindow()
        {
            Form?.Close();
        }
        public Point PointToScreen(int X, int Y)
        {
            if (!Control.IsHandleCreated) return new Point(X, Y);
            return Control.PointToScreen(new Point(X, Y));
        }
        /// <summary>The room the native title bar and border take around the client area.</summary>
        private Size Frame => Form == null ? Size.Empty : Form.Size - Form.ClientSize;
        /// <summary>Sets the size of the window's client area (which the main control fills), and its place when X/Y are not 0.</summary>
        public void ResizeWindow(int X, int Y, int Width, int Height)
        {
            Control Window = Form ?? Control;
            Window.ClientSize = new Size(Width, Height);
            if (X != 0 || Y != 0) Window.Location = new Point(X, Y);
        }
        public void SetDialogResult(DialogResult Result)
        {
            if (Form != null) Form.DialogResult = Result;
        }
        /// <summary>Sends the control under the mouse a fresh mouse move, so its hover state follows changes, and redraws it.</summary>
        public void UpdateMouseMove()
        {
            TDDrawControl Item = MouseControl;
            if (Item == null) return;
            Item.MouseMoveUpdate();
            Item.DrawControl();
        }
    }
}
