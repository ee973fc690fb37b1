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
    public class TDThread
    {
        public delegate void ResultHandle(TDThread Sender, object Object);
        public event TDThread.ResultHandle ResultEvent;
        protected object ThreadObject { get; }
        public void Clear() { }
        public void Close() { }
        protected virtual void OnThreadWork() { }
        protected void Run(object ThreadObject) { }
        public void RunNext() { }
    }
}
