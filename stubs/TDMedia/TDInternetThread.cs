// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
using System;
using System.IO;
using System.Net;
using TDDrawUser;

namespace TDMedia
{
    /// <summary>
    /// Download over HTTP (HttpWebRequest). SendOpenHttp answers with result 2 (Value 1 and the
    /// TDDownloadMemory in Extra when the server answered, else Value 0); the body is then read in
    /// blocks of the read size. Messages: 1 ended, 2 trigger (Value bytes read), 3 read error.
    /// </summary>
    public class TDInternetThread : TDPlayerThread
    {
        private string MyAgent;
        private int MyReadSize = 65535;
        private WebResponse MyResponse;
        private Stream MyStream;
        private TDDownloadMemory MyMemory;
        private int MyTriggerTime;
        public void SendAgent(string Agent) { MyAgent = Agent; }
        public void SendClose() { Send(Cmd_Close, null, null); }
        public void SendOpenHttp(string Url) { Send(Cmd_OpenFile, Url, null); }
        public void SendReadSize(int Size) { MyReadSize = Math.Max(1, Size); }
        protected override int TickInterval { get { return 10; } }

        protected override void OnCommand(TDPlayerThreadMessage Message)
        {
            if (Message.Command != Cmd_OpenFile) { base.OnCommand(Message); return; }
            Stop();
            TDPlayerThreadMessage Result = new TDPlayerThreadMessage { Value = 0 };
            try
            {
                WebRequest Request = WebRequest.Create((string)Message.Value);
                Request.Timeout = 15000;
                if (Request is HttpWebRequest Http)
                {
                    Http.ReadWriteTimeout = 15000;
                    if (MyAgent != null) Http.UserAgent = MyAgent;
                }
                MyResponse = Request.GetResponse();
                MyStream = MyResponse.GetResponseStream();
                MyMemory = new TDDownloadMemory { Size = Math.Max(0, MyResponse.ContentLength) };
                MyTriggerTime = Environment.TickCount;
                MyPlaying = true;
                Result.Value = 1;
                Result.Extra = MyMemory;
            }
            catch (Exception) { Stop(); }
            RaiseResult(Cmd_OpenFile, Result);
        }

        protected override void OnTick(long Elapsed)
        {
            byte[] Buffer = new byte[MyReadSize];
            int Start = Environment.TickCount;
            while (Environment.TickCount - Start < 50)
            {
                int Count = MyStream.Read(Buffer, 0, Buffer.Length);
                if (Count <= 0)
                {
                    MyMemory.Size = MyMemory.Position;
                    MyMemory.Complete = true;
                    Stop();
                    RaiseMessage(1, new TDPlayerThreadMessage());
                    return;
                }
                MyMemory.Write(Buffer, Count);
            }
            if (MyTrigger > 0 && Environment.TickCount - MyTriggerTime >= MyTrigger)
            {
                MyTriggerTime = Environment.TickCount;
                RaiseMessage(2, new TDPlayerThreadMessage { Value = MyMemory.Position });
            }
        }

        protected override void OnError()
        {
            if (MyMemory == null || MyMemory.Complete) return;
            Stop();
            RaiseMessage(3, new TDPlayerThreadMessage());
        }

        protected override void OnClose()
        {
            if (MyMemory != null && !MyMemory.Complete) MyMemory.Cancel = true;
            Stop();
        }

        private void Stop()
        {
            MyPlaying = false;
            MyStream?.Dispose();
            MyResponse?.Close();
            MyStream = null;
            MyResponse = null;
        }
    }
}
