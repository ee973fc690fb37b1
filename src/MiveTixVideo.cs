/*
 * Holds one downloaded media source plus the type, duration and size a probe thread records for
 * it.
 */
namespace MiveTix
{
    using System.Drawing;
    using TDDrawUser;
    using TDMedia;

    public class MiveTixVideo
    {
        /// <summary>
        /// Set only when the source cannot be opened.
        /// </summary>
        public bool Error;
        public TDDownloadMemory Memory;
        public TDHelpPlayerType Type;
        public long Duration;
        public Size Size;
        
        public MiveTixVideo(TDDownloadMemory Memory)
        {
            this.Memory = Memory;
        }
    }
}
