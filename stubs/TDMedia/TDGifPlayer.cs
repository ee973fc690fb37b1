// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TDMedia
{
    /// <summary>
    /// Animated GIF read with System.Drawing: frame count, frame delays (Duration is their sum in
    /// 100 ns ticks) and size. GetFrame gives one frame for the GIF thread.
    /// </summary>
    public class TDGifPlayer
    {
        private Image MyImage;
        internal int[] Delays = new int[0];
        public long Duration { get; private set; }
        public int FrameCount { get; private set; }
        public Size Size { get; private set; }
        public bool OpenSource(TDDownloadMemory Memory) { return Memory != null && Open(Memory.ToArray()); }
        public bool OpenSource(string FilePath)
        {
            try { return Open(File.ReadAllBytes(FilePath)); }
            catch (Exception) { return false; }
        }
        private bool Open(byte[] Array)
        {
            Release();
            try
            {
                Image Image = Image.FromStream(new MemoryStream(Array));
                if (!Image.RawFormat.Equals(ImageFormat.Gif)) { Image.Dispose(); return false; }
                MyImage = Image;
                FrameCount = Math.Max(1, Image.GetFrameCount(FrameDimension.Time));
                Delays = new int[FrameCount];
                byte[] Value = null;
                try { Value = Image.GetPropertyItem(0x5100).Value; } catch (Exception) { }
                for (int i = 0; i < FrameCount; i++)
                {
                    int Delay = Value != null && Value.Length >= i * 4 + 4 ? BitConverter.ToInt32(Value, i * 4) : 10;
                    // Some readers give the delay of the selected frame only.
                    if (Value != null && Value.Length == 4 && i > 0)
                    {
                        Image.SelectActiveFrame(FrameDimension.Time, i);
                        Delay = BitConverter.ToInt32(Image.GetPropertyItem(0x5100).Value, 0);
                    }
                    Delays[i] = (Delay <= 1 ? 10 : Delay) * 10;
                    Duration += Delays[i] * 10000L;
                }
                if (FrameCount > 1) Image.SelectActiveFrame(FrameDimension.Time, 0);
                Size = Image.Size;
                return true;
            }
            catch (Exception) { Release(); return false; }
        }
        internal Bitmap GetFrame(int Index)
        {
            lock (this)
            {
                MyImage.SelectActiveFrame(FrameDimension.Time, Index);
                return new Bitmap(MyImage);
            }
        }
        public void Release()
        {
            MyImage?.Dispose();
            MyImage = null;
            Delays = new int[0];
            Duration = 0;
            FrameCount = 0;
            Size = Size.Empty;
        }
    }
}
