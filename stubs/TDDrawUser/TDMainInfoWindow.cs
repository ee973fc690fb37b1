// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Windows.Forms;

namespace TDDrawUser
{
    /// <summary>The about box: a modal form listing the program info and file extensions of Args.</summary>
    public static class TDMainInfoWindow
    {
        public static void ShowDialog(TDMainInfoArgs Args)
        {
            TDHelpReaderWindow.ShowText(Application.ProductName, string.Join(Environment.NewLine, Args.LineList));
        }
    }
}
