// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
using TDDraw;
using TDDrawUser;

namespace TDMedia
{
    /// <summary>
    /// Video playback stand-in: probes the source and moves the position on a timer; no renderer
    /// is driven, so each frame message carries the (blank) image handed over last. Messages:
    /// 1 frame (Extra position), 2 ended, 4 error.
    /// </summary>
    public class TDVideoThread : TDPlayerThread
    {
        protected override bool Open(object Source) { return OpenMedia(Source, out Duration); }
        protected override void OnTick(long Elapsed)
        {
            bool Ended = Advance(Elapsed);
            if (MyImage != null)
            {
                TDDrawImage Image = MyImage;
                MyImage = null;
                RaiseMessage(1, new TDPlayerThreadMessage { Value = Image, Extra = Position });
            }
            if (Ended) RaiseMessage(2, new TDPlayerThreadMessage());
        }
        protected override void OnError() { RaiseMessage(4, new TDPlayerThreadMessage()); }

        internal static bool OpenMedia(object Source, out long Duration)
        {
            TDVideoPlayer Player = new TDVideoPlayer();
            bool Opened = Source is string ? Player.OpenSource((string)Source) : Player.OpenSource((TDDownloadMemory)Source);
            Duration = Player.Duration;
            Player.Release();
            return Opened;
        }
    }
}
