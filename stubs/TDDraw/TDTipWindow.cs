// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>Tooltip popup: a small borderless window below the tip item's rectangle.</summary>
    public static class TDTipWindow
    {
        private static TipForm MyForm;
        private static Timer MyTimer;

        private class TipForm : Form
        {
            public Label Label = new Label { AutoSize = true, Padding = new Padding(4, 2, 4, 2), BackColor = SystemColors.Info, ForeColor = SystemColors.InfoText };
            public TipForm()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                TopMost = true;
                AutoSize = true;
                AutoSizeMode = AutoSizeMode.GrowAndShrink;
                Controls.Add(Label);
            }
            protected override bool ShowWithoutActivation => true;
        }

        public static void HideTip()
        {
            MyTimer?.Stop();
            if (MyForm != null && MyForm.Visible) MyForm.Hide();
        }

        /// <summary>Shows the tip after Time milliseconds (at once when Time is 0).</summary>
        public static void ShowTip(TDTipItem TipItem, int Time)
        {
            HideTip();
            if (TipItem == null || string.IsNullOrEmpty(TipItem.Text)) return;
            string Text = TipItem.Text;
            Point Location = new Point(TipItem.ScreenPoint.X, TipItem.ScreenPoint.Y + TipItem.ScreenSize.Height + 2);
            if (Time <= 0)
            {
                Show(Text, Location);
                return;
            }
            if (MyTimer == null)
            {
                MyTimer = new Timer();
                MyTimer.Tick += (s, e) => { MyTimer.Stop(); Show((string)MyTimer.Tag, (Point)MyForm.Tag); };
            }
            if (MyForm == null) MyForm = new TipForm();
            MyTimer.Tag = Text;
            MyForm.Tag = Location;
            MyTimer.Interval = Time;
            MyTimer.Start();
        }

        private static void Show(string Text, Point Location)
        {
            if (MyForm == null || MyForm.IsDisposed) MyForm = new TipForm();
            MyForm.Label.Text = Text;
            MyForm.Location = Location;
            MyForm.Show();
        }
    }
}
