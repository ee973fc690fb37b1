// Stand-in for the TDMediaPlayer library, which can't be had: written from the calls of MiveTix.
using TDMedia;

namespace TDMediaPlayer
{
    /// <summary>Media to preview from memory, of the given kind.</summary>
    public class TDMediaPlayerMemoryArgs
    {
        public TDDownloadMemory Download { get; set; }
        public TDPlayerType PlayerType { get; set; }
        public bool UseOpen { get; set; }
    }
}
