// Stand-in for the TDPicturePaint library, which can't be had: written from the calls of MiveTix.
using System.Drawing;
using TDDraw;
using TDMedia;

namespace TDPicturePaint
{
    /// <summary>
    /// What the picture editor works on and gives back: a picture (InstallImage; Image, its bytes,
    /// format and mode) or media (InstallMemory/InstallAnimation; FileType 1 video, 2 sound,
    /// 3 GIF, 4 picture animation, with Memory, Duration and DisplaySize). The Use* flags say
    /// which kinds the user may take.
    /// </summary>
    public class TDPicturePaintArgs
    {
        public Size DisplaySize { get; internal set; }
        public long Duration { get; internal set; }
        public int FileType { get; internal set; }
        public TDDrawImage Image { get; set; }
        public byte[] ImageByteArray { get; internal set; }
        public TDDrawImageFormat ImageFormat { get; internal set; } = TDDrawImageFormat.Unknow;
        public TDDrawMode ImageMode { get; internal set; }
        public TDFileMemory Memory { get; internal set; }
        public bool UseAnimation { get; set; }
        public bool UseGif { get; set; }
        public bool UseImage { get; set; }
        public bool UseSound { get; set; }
        public bool UseVideo { get; set; }
        internal string Url;
        public void InstallAnimation(string Url, object P2, object P3, TDFileMemory Memory, long Duration, Size Size) { InstallMemory(4, Url, P2, P3, Memory, Duration, Size); }
        public void InstallImage(byte[] ByteArray)
        {
            TDDrawImageFormat Format = TDDrawImageFormat.Unknow;
            Image = ByteArray == null ? null : TDDrawImage.FromByteArray(ByteArray, ref Format);
            ImageByteArray = Image == null ? null : ByteArray;
            ImageFormat = Format;
            if (Image != null) ImageMode = Image.GetDrawMode();
        }
        public void InstallMemory(int FileType, string Url, object P3, object P4, TDFileMemory Memory, long Duration, Size Size)
        {
            this.FileType = FileType;
            this.Url = Url;
            this.Memory = Memory;
            this.Duration = Duration;
            DisplaySize = Size;
        }
        public TDFileMemory MakeMemory(byte[] ByteArray) { return TDFileMemory.FromByteArray(ByteArray); }

        internal void CopyTo(TDPicturePaintArgs Args)
        {
            Args.Image = Image; Args.ImageByteArray = ImageByteArray; Args.ImageFormat = ImageFormat; Args.ImageMode = ImageMode;
            Args.FileType = FileType; Args.Url = Url; Args.Memory = Memory; Args.Duration = Duration; Args.DisplaySize = DisplaySize;
        }
    }
}
