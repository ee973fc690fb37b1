// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using IOSystem;
using TDDraw;
using TDDrawUser;
using TDMedia;
using TDMediaPlayer;
using TDPicturePaint;
using TDTextWriter;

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
