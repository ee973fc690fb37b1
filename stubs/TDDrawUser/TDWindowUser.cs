// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>
    /// A top-level window; its Device hosts the main control. With KeepAlive a window shown
    /// modeless is hidden instead of destroyed when the user closes it, so it can be shown again.
    /// </summary>
    public class TDWindowUser : Form
    {
        public TDWindowUser(string Text)
        {
            this.Text = Text;
            StartPosition = FormStartPosition.CenterScreen;
            Device = new TDDrawDevice(this);
        }

        public TDDrawDevice Device { get; }
        /// <summary>The client size, which ResizeWindow sets and the project stores.</summary>
        public new int Width => ClientSize.Width;
        public new int Height => ClientSize.Height;
        public bool KeepAlive { get; set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (KeepAlive && !Modal && !e.Cancel && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>The working area of the screen less the padding, but not below MinSize.</summary>
        public static Size GetReferenceWindowSize(Padding Padding, Size MinSize)
        {
            Rectangle Area = Screen.PrimaryScreen.WorkingArea;
            return new Size(Math.Max(MinSize.Width, Area.Width - Padding.Horizontal), Math.Max(MinSize.Height, Area.Height - Padding.Vertical));
        }

        public static Size GetReferenceWindowSize(Size WindowSize, Size WindowMinimumSize)
        {
            return GetReferenceWindowSize(WindowSize, WindowMinimumSize, 0);
        }

        /// <summary>WindowSize made to fit the working area less Margin on each side, but not below the minimum.</summary>
        public static Size GetReferenceWindowSize(Size WindowSize, Size WindowMinimumSize, int Margin)
        {
            Rectangle Area = Screen.PrimaryScreen.WorkingArea;
            return new Size(
                Math.Max(WindowMinimumSize.Width, Math.Min(WindowSize.Width, Area.Width - 2 * Margin)),
                Math.Max(WindowMinimumSize.Height, Math.Min(WindowSize.Height, Area.Height - 2 * Margin)));
        }
    }
}
