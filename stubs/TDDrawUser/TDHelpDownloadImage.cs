// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using TDDraw;
using TDMedia;

namespace TDDrawUser
{
    /// <summary>Internet image of a field: downloaded to Memory (saved to SavePath) or read from FilePath, then made at the field size.</summary>
    public class TDHelpDownloadImage
    {
        public TDHelpDownloadImage(TDHelpImage ImageItem)
        {
            Item = ImageItem;
            Url = ImageItem.ImageMemory.Url;
            FilePath = ImageItem.ImageMemory.FilePath;
            Mode = ImageItem.ImageMemory.ImageMode;
        }

        public bool Error { get; internal set; }
        public string FilePath { get; set; }
        public TDDrawImage Image { get; internal set; }
        public TDHelpImage Item { get; }
        public TDDownloadMemory Memory { get; set; }
        public TDDrawMode Mode { get; internal set; }
        public string SavePath { get; set; }
        public string Url { get; }
        /// <summary>Time (IOTime.MilliTicks) of the next step of the wait animation.</summary>
        public long WaitTime { get; set; }
    }
}
