// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>Message boxes for errors, information and yes/no questions.</summary>
    public static class TDMessageLineWindow
    {
        /// <summary>When set, gets the text and detail instead of a message box and gives the answer.</summary>
        public static Func<string, string, DialogResult> Answer;

        public static void ShowError(string Text)
        {
            ShowError(Text, null);
        }

        /// <summary>The message with the file or address it is about on a line of its own.</summary>
        public static void ShowError(string Text, string FilePath)
        {
            if (Answer != null) Answer(Text, FilePath);
            else MessageBox.Show(Join(Text, FilePath), TDDrawControlLanguage.ControlText[TDDrawControlLanguage.Error], MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInformation(string Text)
        {
            if (Answer != null) Answer(Text, null);
            else MessageBox.Show(Text, TDDrawControlLanguage.ControlText[TDDrawControlLanguage.Information], MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowQuestion(string Text)
        {
            return ShowQuestion(Text, null);
        }

        public static DialogResult ShowQuestion(string Text, string Detail)
        {
            if (Answer != null) return Answer(Text, Detail);
            return MessageBox.Show(Join(Text, Detail), TDDrawControlLanguage.ControlText[TDDrawControlLanguage.Question], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private static string Join(string Text, string Detail)
        {
            return string.IsNullOrEmpty(Detail) ? Text : Text + Environment.NewLine + Environment.NewLine + Detail;
        }
    }
}
