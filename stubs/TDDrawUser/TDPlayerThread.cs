// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TDDraw;
using TDMedia;

namespace TDDrawUser
{
    /// <summary>
    /// Message-driven player thread. Send* commands are queued and worked off in order on a
    /// background thread; the owner hears back through ResultEvent (the answer to a command:
    /// 0 closed, 1 memory opened, 2 file or address opened, 3 pointer opened, 10 position,
    /// 15/16 paint) and MessageEvent (what the thread reports by itself: 0 run, then the codes of
    /// each player). Both are posted to the UI thread when the thread that made the object has a
    /// Windows Forms context, else raised from the worker. While playing, the thread ticks on a
    /// timer (the trigger interval, else the frame time) and calls OnTick.
    /// </summary>
    public class TDPlayerThread
    {
        public delegate bool MessageHandle(int Index, TDPlayerThread Thread, TDPlayerThreadMessage Message);
        public delegate void ResultHandle(int Index, TDPlayerThread Thread, TDPlayerThreadMessage Message);
        public event TDPlayerThread.MessageHandle MessageEvent;
        public event TDPlayerThread.ResultHandle ResultEvent;
        protected const int Cmd_Close = 0, Cmd_OpenMemory = 1, Cmd_OpenFile = 2, Cmd_OpenPointer = 3, Cmd_Position = 10, Cmd_Paint = 15,
            Cmd_Play = 20, Cmd_Pause = 21, Cmd_Repeat = 22, Cmd_Volume = 23, Cmd_Image = 24, Cmd_Trigger = 25;
        private readonly Queue<TDPlayerThreadMessage> MyQueue = new Queue<TDPlayerThreadMessage>();
        private readonly SynchronizationContext MyContext = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
        private Thread MyThread;
        private bool MyClosed;
        private long MyPosition;
        protected bool MyPlaying;
        protected bool MyRepeat;
        protected int MyTrigger;
        protected int MyFrameTime = 40;
        protected long Duration;
        protected TDDrawImage MyImage;
        protected RectangleF MySourceRect;
        /// <summary>The video or sound opened with OpenMedia: its path or address, or a temporary copy of a memory.</summary>
        protected string MyMediaPath;
        /// <summary>Bytes of the memory copied to MyMediaPath so far.</summary>
        protected long MyMediaBytes;
        private TDDownloadMemory MyDownload;
        private bool MyMediaTemp;
        private int MyProbeTime;

        /// <summary>Position in 100 ns ticks.</summary>
        public long Position { get { return Interlocked.Read(ref MyPosition); } protected set { Interlocked.Exchange(ref MyPosition, value); } }
        public bool HasSend(int Command) { lock (MyQueue) { foreach (TDPlayerThreadMessage Item in MyQueue) if (Item.Command == Command) return true; } return false; }
        public void Run()
        {
            MyThread = new Thread(Work) { IsBackground = true, Name = GetType().Name };
            MyThread.Start();
        }
        /// <summary>Closes the thread and waits (keeping the window responsive) until it has ended.</summary>
        public void SendCloseWait(TDDrawDevice Device)
        {
            Send(Cmd_Close, null, null);
            if (MyThread == null || Thread.CurrentThread == MyThread) return;
            while (MyThread.IsAlive)
            {
                if (MyContext != null) Application.DoEvents();
                Thread.Sleep(5);
            }
            if (MyContext != null) Application.DoEvents();
        }
        public void SendImage(TDDrawImage Image, RectangleF SourceRect) { Send(Cmd_Image, Image, SourceRect); }
        public void SendOpenFile(string FilePath) { Send(Cmd_OpenFile, FilePath, null); }
        public void SendOpenMemory(TDDownloadMemory Memory) { Send(Cmd_OpenMemory, Memory, null); }
        public void SendOpenPointer(IntPtr Memory) { Send(Cmd_OpenPointer, Memory, null); }
        public void SendPaint(TDDrawImage Image, RectangleF SourceRect) { Send(Cmd_Paint, Image, SourceRect); }
        public void SendPause() { Send(Cmd_Pause, null, null); }
        public void SendPlay() { Send(Cmd_Play, null, null); }
        public void SendPosition(long Position) { Send(Cmd_Position, Position, null); }
        public void SendRepeat(bool Repeat) { Send(Cmd_Repeat, Repeat, null); }
        public void SendTriggerRun(int Milliseconds) { Send(Cmd_Trigger, Milliseconds, null); }
        public void SendVolume(double Volume) { Send(Cmd_Volume, Volume, null); }

        protected void Send(int Command, object Value, object Extra)
        {
            lock (MyQueue) { MyQueue.Enqueue(new TDPlayerThreadMessage { Command = Command, Value = Value, Extra = Extra }); Monitor.PulseAll(MyQueue); }
        }

        private void Work()
        {
            RaiseMessage(0, new TDPlayerThreadMessage());
            long Next = Environment.TickCount;
            while (true)
            {
                TDPlayerThreadMessage Message = null;
                lock (MyQueue)
                {
                    if (MyQueue.Count == 0)
                    {
                        int Wait = MyPlaying ? (int)Math.Max(0, Next - Environment.TickCount) : Timeout.Infinite;
                        if (Wait != 0) Monitor.Wait(MyQueue, Wait);
                    }
                    if (MyQueue.Count > 0) Message = MyQueue.Dequeue();
                }
                if (Message != null)
                {
                    if (Message.Command == Cmd_Close) break;
                    if (Message.Command == Cmd_Play) Next = Environment.TickCount;
                    try { OnCommand(Message); }
                    catch (Exception) { OnError(); }
                    continue;
                }
                if (!MyPlaying) continue;
                int Interval = Math.Max(10, TickInterval);
                Next = Environment.TickCount + Interval;
                try { OnTick(Interval * 10000L); }
                catch (Exception) { OnError(); }
            }
            MyPlaying = false;
            OnClose();
            RaiseResult(Cmd_Close, new TDPlayerThreadMessage());
            MyClosed = true;
        }

        /// <summary>Works one command; the players override it for opening and painting.</summary>
        protected virtual void OnCommand(TDPlayerThreadMessage Message)
        {
            switch (Message.Command)
            {
                case Cmd_Play:
                    if (Position >= Duration && MyDownload == null) Position = 0;
                    MyPlaying = true;
                    break;
                case Cmd_Pause: MyPlaying = false; break;
                case Cmd_Repeat: MyRepeat = (bool)Message.Value; break;
                case Cmd_Trigger: MyTrigger = (int)Message.Value; break;
                case Cmd_Image: MyImage = (TDDrawImage)Message.Value; MySourceRect = (RectangleF)Message.Extra; break;
                case Cmd_Position:
                    // While a download is still arriving, its length is found again and the position taken as sent.
                    ProbeDownload();
                    Position = Math.Max(0, MyDownload != null ? (long)Message.Value : Math.Min((long)Message.Value, Duration));
                    RaiseResult(Cmd_Position, new TDPlayerThreadMessage { Value = Position, Repeat = true });
                    break;
                case Cmd_Paint:
                    Paint((TDDrawImage)Message.Value);
                    RaiseResult(PaintResult, new TDPlayerThreadMessage { Value = Message.Value, Extra = Message.Extra });
                    break;
                case Cmd_OpenFile: Opened(Cmd_OpenFile, Open(Message.Value)); break;
                case Cmd_OpenMemory: Opened(Cmd_OpenMemory, Open(Message.Value)); break;
                case Cmd_OpenPointer: Opened(Cmd_OpenPointer, Open(TDDownloadMemory.FromByteArray(TDFileMemory.ReadPointer((IntPtr)Message.Value)))); break;
            }
        }

        private void Opened(int Command, bool Success)
        {
            Position = 0;
            RaiseResult(Command, new TDPlayerThreadMessage { Value = Success ? OpenState : OpenErrorState });
        }

        /// <summary>Opens a path or address (string) or a TDDownloadMemory; sets Duration.</summary>
        protected virtual bool Open(object Source) { return false; }
        /// <summary>Draws the current frame into the image.</summary>
        protected virtual void Paint(TDDrawImage Image) { }
        /// <summary>One timer step of Elapsed ticks while playing.</summary>
        protected virtual void OnTick(long Elapsed) { }
        protected virtual void OnError() { }
        protected virtual void OnClose() { }
        /// <summary>Milliseconds between two timer steps while playing.</summary>
        protected virtual int TickInterval { get { return MyTrigger > 0 ? MyTrigger : MyFrameTime; } }
        protected virtual int OpenState { get { return 4; } }
        protected virtual int OpenErrorState { get { return 1; } }
        protected virtual int PaintResult { get { return Cmd_Paint; } }

        /// <summary>
        /// Moves the position on; at the end the player stops (or starts again with Repeat). A
        /// download that was still arriving when opened is probed again there (at most once a
        /// second), and the player waits at its end until more of it has arrived. Returns true at the end.
        /// </summary>
        protected bool Advance(long Elapsed)
        {
            long Next = Position + Elapsed;
            if (Next >= Duration && MyDownload != null)
            {
                ProbeDownload();
                if (MyDownload != null && Next >= Duration) return false;
            }
            if (Next < Duration) { Position = Next; return false; }
            if (MyRepeat && Duration > 0) { Position = Next % Duration; return false; }
            Position = Duration;
            MyPlaying = false;
            return true;
        }

        /// <summary>Opens a video or sound (a path or address, or a TDDownloadMemory) with ffprobe and sets Duration.</summary>
        protected bool OpenMedia(object Source)
        {
            CloseMedia();
            MyDownload = Source as TDDownloadMemory;
            MyMediaTemp = MyDownload != null;
            MyMediaPath = MyMediaTemp ? Path.GetTempFileName() : (string)Source;
            return ProbeMedia();
        }

        /// <summary>While a download is still arriving, copies and probes what has arrived of it, at most once a second.</summary>
        protected void ProbeDownload()
        {
            if (MyDownload != null && Environment.TickCount - MyProbeTime >= 1000) ProbeMedia();
        }

        /// <summary>Adds what has newly arrived of the memory to MyMediaPath and probes it; the length found is kept.</summary>
        private bool ProbeMedia()
        {
            MyProbeTime = Environment.TickCount;
            if (MyDownload != null)
            {
                bool Complete = MyDownload.Complete;
                byte[] Array = MyDownload.ToArray();
                using (FileStream Stream = new FileStream(MyMediaPath, FileMode.Append)) Stream.Write(Array, (int)MyMediaBytes, Array.Length - (int)MyMediaBytes);
                MyMediaBytes = Array.Length;
                if (Complete) MyDownload = null;
            }
            TDVideoPlayer Player = new TDVideoPlayer();
            bool Opened = Player.OpenSource(MyMediaPath);
            if (Opened) Duration = Player.Duration;
            return Opened;
        }

        /// <summary>Deletes the temporary copy of a memory opened with OpenMedia.</summary>
        protected void CloseMedia()
        {
            if (MyMediaTemp) File.Delete(MyMediaPath);
            MyMediaTemp = false;
            MyMediaPath = null;
            MyMediaBytes = 0;
            MyDownload = null;
        }

        /// <summary>Index of the frame shown at Position, given each frame's milliseconds.</summary>
        protected static int FrameAt(int[] Delays, long Position)
        {
            long Time = Position / 10000L;
            for (int i = 0; i < Delays.Length; i++) if ((Time -= Delays[i]) < 0) return i;
            return Math.Max(0, Delays.Length - 1);
        }

        /// <summary>A frame drawn over the back colour at the size of the last image handed over.</summary>
        protected TDDrawImage MakeImage(Bitmap Frame, uint BackColor)
        {
            Size Target = MyImage != null ? MyImage.Size : Frame.Size;
            TDDrawImage Image = new TDDrawImage(Target.Width, Target.Height, BackColor);
            using (Graphics Graphics = Graphics.FromImage(Image.Bitmap)) Graphics.DrawImage(Frame, new Rectangle(Point.Empty, Image.Size));
            return Image;
        }

        protected void RaiseResult(int Index, TDPlayerThreadMessage Message)
        {
            Raise(() => { ResultEvent?.Invoke(Index, this, Message); Resend(Index, Message); });
        }

        protected void RaiseMessage(int Index, TDPlayerThreadMessage Message)
        {
            Raise(() => { MessageEvent?.Invoke(Index, this, Message); Resend(-1, Message); });
        }

        /// <summary>
        /// A frame handed back (as the reply to a frame message, or with Send) becomes the next
        /// drawing target; any other message with Send goes back as the next command of its kind.
        /// </summary>
        private void Resend(int Index, TDPlayerThreadMessage Message)
        {
            if (MyClosed) return;
            if (Message.Value is TDDrawImage && (Message.Send || Index < 0)) Send(Cmd_Image, Message.Value, Message.Extra is RectangleF ? Message.Extra : MySourceRect);
            else if (Message.Send && Index > 0) Send(Index, Message.Value, Message.Extra);
            Message.Send = false;
        }

        private void Raise(Action Call)
        {
            if (MyContext != null) MyContext.Post(State => Call(), null);
            else Call();
        }
    }
}
