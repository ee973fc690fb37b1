// Stand-in for the TDMediaPlayer library, which can't be had: written from the calls of MiveTix.
namespace TDMediaPlayer
{
    /// <summary>Media to preview from a path or address; UseOpen lets the user open another file.</summary>
    public class TDMediaPlayerArgs
    {
        public string Url { get; set; }
        public bool UseOpen { get; set; }
    }
}
