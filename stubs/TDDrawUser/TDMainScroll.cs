// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using TDDraw;

namespace TDDrawUser
{
    /// <summary>The scroll of the frame's main (right) pane; the frame's scroll bars show and set it.</summary>
    public class TDMainScroll : TDScroll
    {
        private TDMainFrameControl MyMainControl;

        public TDMainScroll(TDMainFrameControl MainControl)
        {
            MyMainControl = MainControl;
            MainControl.MyMainPane.Scroll = this;
        }

        protected override void OnChanged()
        {
            MyMainControl?.ScrollChanged(this);
        }
    }
}
