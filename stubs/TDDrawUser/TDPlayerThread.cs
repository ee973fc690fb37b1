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
    public class TDPlayerThread
    {
        public delegate bool MessageHandle(int Index, TDPlayerThread Thread, TDPlayerThreadMessage Message);
        public delegate void ResultHandle(int Index, TDPlayerThread Thread, TDPlayerThreadMessage Message);
        public event TDPlayerThread.MessageHandle MessageEvent;
        public event TDPlayerThread.ResultHandle ResultEvent;
        public long Position { get; }
        public bool HasSend(int P1) { throw new NotImplementedException(); }
        public void Run() { }
        public void SendCloseWait(TDDrawDevice Device) { }
        public void SendImage(TDDrawImage P1, RectangleF PlayerSourceRect) { }
        public void SendOpenFile(string PlayerFilePath) { }
        public void SendOpenMemory(TDDownloadMemory PlayerDownload) { }
        public void SendOpenPointer(IntPtr Memory) { }
        public void SendPaint(TDDrawImage P1, RectangleF PlayerSourceRect) { }
        public void SendPause() { }
        public void SendPlay() { }
        public void SendPosition(long LPosition) { }
        public void SendRepeat(bool PlayerRepeat) { }
        public void SendTriggerRun(int P1) { }
        public void SendVolume(double PlayerVolume) { }
    }
}
