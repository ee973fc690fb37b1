// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>
    /// The frame of a main window: a toolbar on top, below it SpliterControl (left) and
    /// MainControl (right) divided at SpliterFactor by a bar that can be dragged (double click folds
    /// the left pane away and back), each pane with scroll bars bound to its scroll
    /// (TDSpliterScroll, TDMainScroll). It raises OpenEvent when the window is first shown,
    /// CloseEvent when it closes, and ClipboardEvent when the clipboard's formats change while the
    /// window's Device.UseClipboardViewer is set.
    /// </summary>
    public class TDMainFrameControl : TDDrawControl
    {
        public delegate void ClickHandle(bool Down, TDWindowFieldType FieldType);
        public delegate void ClipboardHandle();
        public delegate void CloseHandle();
        public delegate void OpenHandle();
        public delegate void ToolClickHandle(bool Down, TDMainToolItem Item, int ID);

        public event TDMainFrameControl.ClickHandle ClickEvent;
        public event TDMainFrameControl.ClipboardHandle ClipboardEvent;
        public event TDMainFrameControl.CloseHandle CloseEvent;
        public event TDMainFrameControl.OpenHandle OpenEvent;
        public event TDMainFrameControl.ToolClickHandle ToolClickEvent;

        /// <summary>One pane: its control, its scroll and its two scroll bars.</summary>
        internal class Pane
        {
            internal TDScroll Scroll;
            internal TDDrawControl Control;
            internal HScrollBar BarX = new HScrollBar { Visible = false };
            internal VScrollBar BarY = new VScrollBar { Visible = false };
            internal Rectangle Bounds;
        }

        internal Pane MyMainPane = new Pane();
        internal Pane MySpliterPane = new Pane();
        private ToolStrip MyTool = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.None, AutoSize = false, RenderMode = ToolStripRenderMode.System };
        private ToolStripLabel MyMainLabel = new ToolStripLabel { Alignment = ToolStripItemAlignment.Right };
        private Panel MySpliterBar = new Panel { Cursor = Cursors.VSplit };
        private Timer MyClipboardTimer = new Timer { Interval = 1000 };
        private string MyClipboardFormats;
        private Bitmap MyToolBitmap;
        private Form MyForm;
        private int MyMinimumWidth;
        private uint MyMainColor = 4294506744u;
        private double MySpliterFactor = 0.3;
        private TDDrawImage MyMainImage;
        private TDDrawImage MyToolImage;
        private int MyLayoutDepth;

        /// <summary>UseHelpReader adds the help-reader field to the toolbar; MinimumWidth is the smallest width of a pane.</summary>
        public TDMainFrameControl(bool UseHelpReader, bool UseMinimize, bool UseMaximize, bool UseSizable, int MinimumWidth)
        {
            MyMinimumWidth = MinimumWidth;
            MyTool.Items.Add(MyMainLabel);
            if (UseHelpReader)
            {
                ToolStripButton Help = new ToolStripButton("?") { Alignment = ToolStripItemAlignment.Right };
                Help.MouseDown += (Sender, e) => ClickEvent?.Invoke(true, TDWindowFieldType.HelpReader);
                Help.MouseUp += (Sender, e) => ClickEvent?.Invoke(false, TDWindowFieldType.HelpReader);
                MyTool.Items.Add(Help);
            }
            Controls.Add(MyTool);
            Controls.Add(MySpliterBar);
            foreach (Pane Item in new Pane[] { MyMainPane, MySpliterPane })
            {
                Pane Current = Item;
                Current.BarX.Scroll += (Sender, e) => ScrollPane(Current, e.NewValue, -1);
                Current.BarY.Scroll += (Sender, e) => ScrollPane(Current, -1, e.NewValue);
                Controls.Add(Current.BarX);
                Controls.Add(Current.BarY);
            }

            int DragX = -1;
            MySpliterBar.MouseDown += (Sender, e) => DragX = e.X;
            MySpliterBar.MouseUp += (Sender, e) => DragX = -1;
            MySpliterBar.MouseMove += (Sender, e) =>
            {
                if (DragX < 0) return;
                int Free = ClientSize.Width - MySpliterBar.Width;
                if (Free > 0) SpliterFactor = Math.Max(0.0, Math.Min(1.0, (double)(MySpliterBar.Left + e.X - DragX) / Free));
            };
            MySpliterBar.DoubleClick += (Sender, e) =>
            {
                if (MySpliterFactor > 0.0)
                {
                    SpliterFactorLast = MySpliterFactor;
                    SpliterFactor = 0.0;
                }
                else
                {
                    SpliterFactor = SpliterFactorLast > 0.0 ? SpliterFactorLast : 0.3;
                }
            };

            MyClipboardTimer.Tick += (Sender, e) => CheckClipboard();
            UpdateBorder();
        }

        public TDMainInfoArgs InfoArgs { get; } = new TDMainInfoArgs();

        public uint MainColor
        {
            get { return MyMainColor; }
            set { MyMainColor = value; }
        }

        public TDDrawControl MainControl
        {
            get { return MyMainPane.Control; }
            set { SetPaneControl(MyMainPane, value); }
        }

        public TDDrawImage MainImage
        {
            get { return MyMainImage; }
            set
            {
                MyMainImage = value;
                MyMainLabel.Image = value?.Bitmap;
            }
        }

        public TDDrawMode MainImageMode { get; set; }

        public new Size MinimumSize
        {
            get { return TDGlobalSetting.ZoomSize(MyMinimumWidth * 2, MyMinimumWidth); }
        }

        public int ScrollMainPosX
        {
            get { return MyMainPane.Scroll == null ? 0 : MyMainPane.Scroll.PosX; }
            set { if (MyMainPane.Scroll != null) MyMainPane.Scroll.PosX = value; }
        }

        public int ScrollMainPosY
        {
            get { return MyMainPane.Scroll == null ? 0 : MyMainPane.Scroll.PosY; }
            set { if (MyMainPane.Scroll != null) MyMainPane.Scroll.PosY = value; }
        }

        public TDDrawControl SpliterControl
        {
            get { return MySpliterPane.Control; }
            set { SetPaneControl(MySpliterPane, value); }
        }

        public double SpliterFactor
        {
            get { return MySpliterFactor; }
            set
            {
                MySpliterFactor = value;
                PerformLayout();
            }
        }

        public double SpliterFactorLast { get; set; }

        /// <summary>A strip of symbols of ToolImageSize, one per button.</summary>
        public TDDrawImage ToolImage
        {
            get { return MyToolImage; }
            set
            {
                MyToolImage = value;
                MyToolBitmap = value?.Bitmap;
            }
        }

        public Size ToolImageSize
        {
            get { return MyTool.ImageScalingSize; }
            set { MyTool.ImageScalingSize = value; }
        }

        public bool UseButtonApply { get; set; }

        public void AddToolEmpty()
        {
            MyTool.Items.Insert(MyTool.Items.IndexOf(MyMainLabel), new ToolStripSeparator());
        }

        /// <summary>A button showing symbol ImageIndex; a toggle button flips Select on release.</summary>
        public TDMainToolItem AddToolImageButton(bool Enabled, bool Toggle, int ImageIndex, int ID, string TipText)
        {
            return AddTool(Enabled, Toggle, ImageIndex, ID, null, 0, TipText);
        }

        public TDMainToolItem AddToolImageTextButton(bool Enabled, bool Toggle, int ImageIndex, int ID, string Text, uint TextColor, string TipText)
        {
            return AddTool(Enabled, Toggle, ImageIndex, ID, Text, TextColor, TipText);
        }

        private TDMainToolItem AddTool(bool Enabled, bool Toggle, int ImageIndex, int ID, string Text, uint TextColor, string TipText)
        {
            ToolStripButton Button = new ToolStripButton { Enabled = Enabled, ToolTipText = TipText, AutoToolTip = false };
            Size Symbol = ToolImageSize;
            if (MyToolBitmap != null && (ImageIndex + 1) * Symbol.Width <= MyToolBitmap.Width)
            {
                Button.Image = MyToolBitmap.Clone(new Rectangle(ImageIndex * Symbol.Width, 0, Symbol.Width, Math.Min(Symbol.Height, MyToolBitmap.Height)), PixelFormat.Format32bppArgb);
            }
            if (Text != null)
            {
                Button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                Button.Text = Text;
                Button.ForeColor = Color.FromArgb(unchecked((int)TextColor));
            }
            else
            {
                Button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            }

            TDMainToolItem Item = new TDMainToolItem(Button, ID);
            Button.MouseDown += (Sender, e) =>
            {
                if (e.Button == MouseButtons.Left && Button.Enabled) ToolClickEvent?.Invoke(true, Item, ID);
            };
            Button.MouseUp += (Sender, e) =>
            {
                if (e.Button != MouseButtons.Left || !Button.Enabled) return;
                if (Toggle) Button.Checked = !Button.Checked;
                ToolClickEvent?.Invoke(false, Item, ID);
            };
            MyTool.Items.Insert(MyTool.Items.IndexOf(MyMainLabel), Button);
            return Item;
        }

        /// <summary>Takes MainColor into the toolbar, the splitter bar and the frame.</summary>
        public void UpdateBorder()
        {
            Color Main = Color.FromArgb(unchecked((int)MyMainColor));
            ((Control)this).BackColor = Main;
            MyTool.BackColor = Main;
            MySpliterBar.BackColor = ControlPaint.Dark(Main, 0.05f);
        }

        public void UpdateScroll()
        {
            PerformLayout();
        }

        public void UpdateSlider()
        {
            PerformLayout();
        }

        public void UpdateToolClip()
        {
            MyTool.Invalidate();
        }

        public void UpdateToolImageText(TDMainToolItem Tool, string Text)
        {
            Tool.MyButton.Text = Text;
        }

        public void UpdateToolWidth()
        {
            MyTool.PerformLayout();
        }

        /// <summary>Fills the frame with MainColor and draws both panes.</summary>
        protected override void OnPaint()
        {
            FillBackground(MyMainColor);
            MySpliterPane.Control?.DrawControl();
            MyMainPane.Control?.DrawControl();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Size Client = ClientSize;
            // A frame that has no size yet leaves its panes as they are.
            if (Client.Width <= 0 || Client.Height <= 0) return;
            int ToolHeight = MyTool.PreferredSize.Height;
            MyTool.Bounds = new Rectangle(0, 0, Client.Width, ToolHeight);

            int Height = Math.Max(0, Client.Height - ToolHeight);
            int BarWidth = MySpliterPane.Control == null ? 0 : TDGlobalSetting.ZoomInt32(5);
            int Left = MySpliterPane.Control == null ? 0 : (int)Math.Round(Math.Max(0, Client.Width - BarWidth) * MySpliterFactor);
            MySpliterBar.Bounds = new Rectangle(Left, ToolHeight, BarWidth, Height);
            MySpliterBar.Visible = BarWidth > 0;
            MySpliterPane.Bounds = new Rectangle(0, ToolHeight, Left, Height);
            MyMainPane.Bounds = new Rectangle(Left + BarWidth, ToolHeight, Math.Max(0, Client.Width - Left - BarWidth), Height);
            LayoutPane(MySpliterPane);
            LayoutPane(MyMainPane);
        }

        private void SetPaneControl(Pane Item, TDDrawControl Control)
        {
            if (Item.Control != null)
            {
                Controls.Remove(Item.Control);
            }
            Item.Control = Control;
            if (Control != null)
            {
                Controls.Add(Control);
            }
            PerformLayout();
        }

        /// <summary>Shows a change of a pane's scroll (position or content size) in its scroll bars.</summary>
        internal void ScrollChanged(TDScroll Scroll)
        {
            LayoutPane(Scroll == MyMainPane.Scroll ? MyMainPane : MySpliterPane);
        }

        /// <summary>
        /// Places the pane's control and shows a scroll bar where its scroll's content (MaxX/MaxY)
        /// is larger than the control, with the bar at the scroll's position.
        /// </summary>
        private void LayoutPane(Pane Item)
        {
            if (Item.Control == null || MyLayoutDepth > 2 || ClientSize.Width <= 0 || ClientSize.Height <= 0) return;
            MyLayoutDepth++;
            try
            {
                Rectangle Area = Item.Bounds;
                int MaxX = Item.Scroll == null ? 0 : Item.Scroll.MaxX;
                int MaxY = Item.Scroll == null ? 0 : Item.Scroll.MaxY;
                int BarSize = SystemInformation.VerticalScrollBarWidth;
                bool UseY = MaxY > Area.Height;
                bool UseX = MaxX > Area.Width - (UseY ? BarSize : 0);
                if (!UseY && UseX && MaxY > Area.Height - BarSize) UseY = true;
                int Width = Math.Max(0, Area.Width - (UseY ? BarSize : 0));
                int Height = Math.Max(0, Area.Height - (UseX ? BarSize : 0));

                SetBar(Item.BarX, UseX, new Rectangle(Area.X, Area.Y + Height, Width, BarSize), MaxX, Width, Item.Scroll == null ? 0 : Item.Scroll.PosX);
                SetBar(Item.BarY, UseY, new Rectangle(Area.X + Width, Area.Y, BarSize, Height), MaxY, Height, Item.Scroll == null ? 0 : Item.Scroll.PosY);
                Rectangle Bounds = new Rectangle(Area.X, Area.Y, Width, Height);
                if (Item.Control.Bounds != Bounds) Item.Control.Bounds = Bounds;
            }
            finally
            {
                MyLayoutDepth--;
            }
        }

        private static void SetBar(ScrollBar Bar, bool Visible, Rectangle Bounds, int Max, int View, int Position)
        {
            Bar.Visible = Visible;
            if (!Visible) return;
            Bar.Bounds = Bounds;
            Bar.Minimum = 0;
            Bar.Maximum = Math.Max(0, Max - 1);
            Bar.LargeChange = Math.Max(1, View);
            Bar.SmallChange = Math.Max(1, View / 10);
            Bar.Value = Math.Max(0, Math.Min(Position, Math.Max(0, Max - View)));
        }

        private void ScrollPane(Pane Item, int PosX, int PosY)
        {
            if (Item.Scroll == null || Item.Control == null) return;
            if (PosX >= 0) Item.Scroll.PosX = PosX;
            if (PosY >= 0) Item.Scroll.PosY = PosY;
            Item.Control.DrawControl();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Form Window = FindForm();
            if (Window == null || Window == MyForm) return;
            MyForm = Window;
            Window.Shown += (Sender, Args) =>
            {
                TDWindowUser User = Window as TDWindowUser;
                if (User != null && User.Device.UseClipboardViewer)
                {
                    CheckClipboard();
                    MyClipboardTimer.Start();
                }
                OpenEvent?.Invoke();
            };
            Window.FormClosed += (Sender, Args) =>
            {
                MyClipboardTimer.Stop();
                CloseEvent?.Invoke();
            };
        }

        /// <summary>Raises ClipboardEvent when the formats on the clipboard differ from the last look.</summary>
        private void CheckClipboard()
        {
            string Formats;
            try
            {
                IDataObject Data = Clipboard.GetDataObject();
                Formats = Data == null ? "" : string.Join("|", Data.GetFormats());
            }
            catch (Exception)
            {
                return;
            }
            if (Formats == MyClipboardFormats) return;
            MyClipboardFormats = Formats;
            ClipboardEvent?.Invoke();
        }
    }
}
