// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>
    /// A modeless progress form over its owner: the text, a bar of Position out of Count and a
    /// Cancel button that calls ITDProgress.ProgressCancel.
    /// </summary>
    public static class TDProgressWindow
    {
        private static Form MyForm;
        private static ProgressBar MyBar;
        private static long MyCount;
        private static long MyPosition;

        public static long Count
        {
            get { return MyCount; }
            set { MyCount = value; UpdateBar(); }
        }

        public static long Position
        {
            get { return MyPosition; }
            set { MyPosition = value; UpdateBar(); }
        }

        public static bool Visible
        {
            get { return MyForm != null && MyForm.Visible; }
        }

        public static void Close()
        {
            if (MyForm == null) return;
            MyForm.Dispose();
            MyForm = null;
        }

        public static void Hide()
        {
            if (MyForm != null) MyForm.Hide();
        }

        public static void Show(TDWindowUser Owner, ITDProgress Progress, string Text)
        {
            Close();
            MyCount = MyPosition = 0;
            MyForm = new Form { Text = Text, FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(360, 110) };
            Label Label = new Label { Text = Text, AutoEllipsis = true };
            MyBar = new ProgressBar { Maximum = 1000 };
            Button Cancel = new Button { Text = TDDrawControlLanguage.ControlText[TDDrawControlLanguage.Cancel] };
            Label.SetBounds(10, 10, 340, 20);
            MyBar.SetBounds(10, 36, 340, 22);
            Cancel.SetBounds(260, 70, 90, 28);
            Cancel.Click += (Sender, e) => { Hide(); if (Progress != null) Progress.ProgressCancel(); };
            MyForm.Controls.AddRange(new Control[] { Label, MyBar, Cancel });
            if (Owner != null) MyForm.Show(Owner); else MyForm.Show();
        }

        private static void UpdateBar()
        {
            if (MyForm == null) return;
            MyBar.Value = MyCount <= 0 ? 0 : (int)(Math.Max(0, Math.Min(MyPosition, MyCount)) * 1000 / MyCount);
        }
    }
}
