// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using TDDraw;

namespace TDDrawUser
{
    /// <summary>The scroll of the frame's splitter (left) pane; the frame's scroll bars show and set it.</summary>
    public class TDSpliterScroll : TDScroll
    {
        private TDMainFrameControl MyMainControl;

        public TDSpliterScroll(TDMainFrameControl MainControl)
        {
            MyMainControl = MainControl;
            MainControl.MySpliterPane.Scroll = this;
        }

        protected override void OnChanged()
        {
            MyMainControl?.ScrollChanged(this);
        }
    }
}
