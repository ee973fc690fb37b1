// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.

namespace TDDrawUser
{
    /// <summary>The size estimate the save dialog asks its owner for, for one format.</summary>
    public class TDThumbnailSaveUpdate
    {
        internal TDThumbnailSaveUpdate(int FormatIndex) { this.FormatIndex = FormatIndex; }

        public long FileSize { get; set; }
        public int FormatIndex { get; }
        public long SplitMinSize { get; set; }
        public bool UseFileSize { get; set; }
        public bool UseSplitSize { get; set; }
    }
}
