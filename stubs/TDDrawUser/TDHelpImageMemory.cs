// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>
    /// Stored image bytes shared by every field, background or outline entry showing the same
    /// picture, with the display image made from them for the current zoom.
    /// </summary>
    [Serializable]
    public class TDHelpImageMemory
    {
        [NonSerialized] private TDDrawImage MyDisplayImage;
        [NonSerialized] private string MyFilePath;
        [NonSerialized] private bool MyError;

        internal TDHelpImageMemory(string Key, byte[] ImageByteArray, TDDrawMode ImageMode, Size ImageSize, int ItemCount)
        {
            this.Key = Key;
            this.ImageByteArray = ImageByteArray;
            this.ImageMode = ImageMode;
            this.ImageSize = ImageSize;
            this.ItemCount = ItemCount < 1 ? 1 : ItemCount;
        }

        internal string Key { get; }
        public TDDrawImage DisplayImage { get { return MyDisplayImage; } set { MyDisplayImage = value; } }
        public TDDrawMode DisplayImageMode { get; set; }
        public int DisplayItemWidth { get; set; }
        /// <summary>The last download of Url failed.</summary>
        public bool Error { get { return MyError; } set { MyError = value; } }
        /// <summary>Local copy of a downloaded image (reader mode).</summary>
        public string FilePath { get { return MyFilePath; } set { MyFilePath = value; } }
        public byte[] ImageByteArray { get; internal set; }
        public TDDrawMode ImageMode { get; }
        public Size ImageSize { get; }
        /// <summary>Number of frames side by side in the image.</summary>
        public int ItemCount { get; }
        /// <summary>Width of one frame.</summary>
        public int ItemWidth { get { return ImageSize.Width / ItemCount; } }
        public string Url { get; set; }
    }
}
