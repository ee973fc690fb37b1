// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace TDDraw
{
    /// <summary>32-bit ARGB bitmap.</summary>
    [Serializable]
    public class TDDrawImage
    {
        public Bitmap Bitmap { get; }

        /// <summary>Takes a copy of the image as 32-bit ARGB.</summary>
        public TDDrawImage(Image Image)
        {
            Bitmap = new Bitmap(Math.Max(1, Image.Width), Math.Max(1, Image.Height), PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(Bitmap))
            {
                g.CompositingMode = CompositingMode.SourceCopy;
                g.DrawImage(Image, new Rectangle(0, 0, Image.Width, Image.Height), 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel);
            }
        }
        public TDDrawImage(int Width, int Height, bool P3)
        {
            Bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height), PixelFormat.Format32bppArgb);
        }
        public TDDrawImage(int Width, int Height, uint PlayerBackColor) : this(Width, Height, false)
        {
            using (Graphics g = Graphics.FromImage(Bitmap)) g.Clear(Color.FromArgb(unchecked((int)PlayerBackColor)));
        }
        public int Height => Bitmap.Height;
        public int Width => Bitmap.Width;
        public Size Size => Bitmap.Size;
        /// <summary>Bytes the pixels take in memory.</summary>
        public long SLargeByteSize => (long)Width * Height * 4;

        public static TDDrawImage FromByteArray(byte[] Array, ref TDDrawImageFormat Format)
        {
            Format = GetFormat(Array);
            return FromByteArray(Array);
        }
        public static TDDrawImage FromByteArray(byte[] ImageByteArray)
        {
            if (ImageByteArray == null) return null;
            return FromStream(new MemoryStream(ImageByteArray, false));
        }
        public static TDDrawImage FromFile(bool P1, string FilePath)
        {
            try { return FromByteArray(File.ReadAllBytes(FilePath)); }
            catch (Exception) { return null; }
        }
        public static TDDrawImage FromFile(string FilePath, ref byte[] Array, ref TDDrawImageFormat Format)
        {
            byte[] Bytes;
            try { Bytes = File.ReadAllBytes(FilePath); }
            catch (Exception) { return null; }
            TDDrawImage Image = FromByteArray(Bytes, ref Format);
            if (Image != null) Array = Bytes;
            return Image;
        }
        public static TDDrawImage FromStream(MemoryStream Stream)
        {
            try
            {
                using (Image Image = Image.FromStream(Stream)) return new TDDrawImage(Image);
            }
            catch (Exception) { return null; }
        }
        public static TDDrawImage FromStream(bool P1, MemoryStream Stream) => FromStream(Stream);

        /// <summary>Copy when every pixel is opaque, Transparent when pixels are only opaque or clear, else Alpha.</summary>
        public TDDrawMode GetDrawMode()
        {
            BitmapData Data = Bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] Pixels = new int[Width * Height];
            for (int y = 0; y < Height; y++) System.Runtime.InteropServices.Marshal.Copy(Data.Scan0 + y * Data.Stride, Pixels, y * Width, Width);
            Bitmap.UnlockBits(Data);
            TDDrawMode Mode = TDDrawMode.Copy;
            foreach (int Pixel in Pixels)
            {
                uint Alpha = (uint)Pixel >> 24;
                if (Alpha == 255) continue;
                if (Alpha != 0) return TDDrawMode.Alpha;
                Mode = TDDrawMode.Transparent;
            }
            return Mode;
        }
        public byte[] ToArrayImage(ImageFormat Format)
        {
            using (MemoryStream Stream = new MemoryStream())
            {
                Bitmap.Save(Stream, Format);
                return Stream.ToArray();
            }
        }
        public byte[] ToArrayJPGImage(int Value)
        {
            ImageCodecInfo Codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
            EncoderParameters Parameters = new EncoderParameters(1);
            Parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)Math.Max(0, Math.Min(100, Value)));
            using (MemoryStream Stream = new MemoryStream())
            using (Bitmap Opaque = new Bitmap(Width, Height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(Opaque))
                {
                    g.Clear(Color.White);
                    g.DrawImage(Bitmap, new Rectangle(0, 0, Width, Height), 0, 0, Width, Height, GraphicsUnit.Pixel);
                }
                Opaque.Save(Stream, Codec, Parameters);
                return Stream.ToArray();
            }
        }

        private static TDDrawImageFormat GetFormat(byte[] Bytes)
        {
            if (Bytes == null || Bytes.Length < 4) return TDDrawImageFormat.Unknow;
            if (Bytes[0] == 0x89 && Bytes[1] == 0x50 && Bytes[2] == 0x4E && Bytes[3] == 0x47) return TDDrawImageFormat.Png;
            if (Bytes[0] == 0xFF && Bytes[1] == 0xD8) return TDDrawImageFormat.Jpeg;
            return TDDrawImageFormat.Unknow;
        }
    }
}
