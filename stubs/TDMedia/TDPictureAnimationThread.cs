// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
using System.Drawing;
using TDDrawUser;

namespace TDMedia
{
    /// <summary>
    /// Picture animation playback: shows each picture for its time over the back colour.
    /// Messages: 1 frame (Value image, Extra position), 2 ended, 3 trigger (Value position),
    /// 4 error (Value code); its paint command and result are 16.
    /// </summary>
    public class TDPictureAnimationThread : TDPlayerThread
    {
        private readonly TDPictureAnimationPlayer MyPlayer = new TDPictureAnimationPlayer();
        private int MyFrame = -1;
        private uint MyBackColor;
        public void SendBackColor(uint BackColor) { MyBackColor = BackColor; }
        /// <summary>Shows the current frame again.</summary>
        public void SendPaint() { Send(PaintResult, null, null); }
        protected override int OpenErrorState { get { return 0; } }
        protected override int PaintResult { get { return 16; } }
        protected override bool Open(object Source)
        {
            bool Opened = Source is string ? MyPlayer.OpenSource((string)Source) : MyPlayer.OpenSource((TDDownloadMemory)Source);
            Duration = MyPlayer.Duration;
            return Opened;
        }
        protected override void OnCommand(TDPlayerThreadMessage Message)
        {
            if (Message.Command == PaintResult) { MyFrame = -1; ShowFrame(); }
            else base.OnCommand(Message);
        }
        protected override void OnTick(long Elapsed)
        {
            bool Ended = Advance(Elapsed);
            ShowFrame();
            if (MyTrigger > 0) RaiseMessage(3, new TDPlayerThreadMessage { Value = Position });
            if (Ended) RaiseMessage(2, new TDPlayerThreadMessage());
        }
        protected override void OnError() { RaiseMessage(4, new TDPlayerThreadMessage { Value = 0 }); }
        protected override void OnClose() { MyPlayer.Release(); }
        private void ShowFrame()
        {
            int Index = FrameAt(MyPlayer.Delays, Position);
            if (Index == MyFrame || MyPlayer.Delays.Length == 0) return;
            MyFrame = Index;
            using (Bitmap Frame = MyPlayer.GetFrame(Index)) RaiseMessage(1, new TDPlayerThreadMessage { Value = MakeImage(Frame, MyBackColor), Extra = Position });
        }
    }
}
