// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
using TDDrawUser;

namespace TDMedia
{
    /// <summary>
    /// Sound playback stand-in: probes the source and moves the position on a timer; no sound
    /// device is driven. Messages: 1 ended, 2 trigger (Value position), 3 error.
    /// </summary>
    public class TDSoundThread : TDPlayerThread
    {
        /// <summary>Asks for the stream info before opening; nothing to read here.</summary>
        public void SendInfo(bool Info) { }
        protected override bool Open(object Source) { return OpenMedia(Source); }
        protected override void OnTick(long Elapsed)
        {
            bool Ended = Advance(Elapsed);
            if (MyTrigger > 0) RaiseMessage(2, new TDPlayerThreadMessage { Value = Position });
            if (Ended) RaiseMessage(1, new TDPlayerThreadMessage());
        }
        protected override void OnError() { RaiseMessage(3, new TDPlayerThreadMessage()); }
        protected override void OnClose() { CloseMedia(); }
    }
}
