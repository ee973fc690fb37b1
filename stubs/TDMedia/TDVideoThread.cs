// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using TDDraw;
using TDDrawUser;

namespace TDMedia
{
    /// <summary>
    /// Video playback: ffmpeg decodes the pictures at 25 frames a second, scaled to the image
    /// handed over, and each frame is drawn into that image; no sound device is driven.
    /// Messages: 1 frame (Extra position), 2 ended, 4 error.
    /// </summary>
    public class TDVideoThread : TDPlayerThread
    {
        private const long FrameTicks = 400000L;
        private Process MyDecoder;
        private Size MyDecodeSize;
        private long MyDecodePosition;
        private long MyDecodeBytes;
        private bool MyDecodeEnded;
        private byte[] MyFrame;

        protected override bool Open(object Source) { return OpenMedia(Source); }
        protected override void OnTick(long Elapsed)
        {
            bool Ended = Advance(Elapsed);
            if (MyImage != null)
            {
                TDDrawImage Image = MyImage;
                MyImage = null;
                Paint(Image);
                RaiseMessage(1, new TDPlayerThreadMessage { Value = Image, Extra = Position });
            }
            if (Ended) RaiseMessage(2, new TDPlayerThreadMessage());
        }
        protected override void OnError() { RaiseMessage(4, new TDPlayerThreadMessage()); }
        protected override void OnClose() { StopDecoder(); CloseMedia(); }

        /// <summary>
        /// Draws the picture at Position into the image. The decoder is started again at Position
        /// when the image size changed, the position jumped, or more of a download has arrived
        /// after the decoder reached the end of what it had.
        /// </summary>
        protected override void Paint(TDDrawImage Image)
        {
            if (MyMediaPath == null) return;
            if (MyDecodeEnded) ProbeDownload();
            if (MyDecoder == null || Image.Size != MyDecodeSize || Position < MyDecodePosition - FrameTicks || Position > MyDecodePosition + 20000000L || (MyDecodeEnded && MyDecodeBytes != MyMediaBytes)) StartDecoder(Image.Size);
            while (!MyDecodeEnded && MyDecodePosition <= Position)
            {
                if (ReadFrame()) MyDecodePosition += FrameTicks;
                else MyDecodeEnded = true;
            }
            if (MyFrame == null) return;
            BitmapData Data = Image.Bitmap.LockBits(new Rectangle(Point.Empty, Image.Size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try { for (int y = 0; y < Image.Height; y++) Marshal.Copy(MyFrame, y * Image.Width * 4, Data.Scan0 + y * Data.Stride, Image.Width * 4); }
            finally { Image.Bitmap.UnlockBits(Data); }
        }

        private void StartDecoder(Size Size)
        {
            StopDecoder();
            string Seek = "-ss " + (Position / 10000000d).ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) + " ";
            string Arguments = "-v quiet -nostdin " + Seek + TDVideoPlayer.Source(MyMediaPath, "-i ") + " -an -vf fps=25,scale=" + Size.Width + ":" + Size.Height + " -pix_fmt bgra -f rawvideo -";
            MyDecoder = Process.Start(new ProcessStartInfo("ffmpeg", Arguments) { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true });
            MyDecodeSize = Size;
            MyDecodePosition = Position;
            MyDecodeBytes = MyMediaBytes;
            MyDecodeEnded = false;
            MyFrame = null;
        }

        /// <summary>Reads the decoder's next picture into MyFrame; false at its end.</summary>
        private bool ReadFrame()
        {
            byte[] Frame = new byte[MyDecodeSize.Width * MyDecodeSize.Height * 4];
            Stream Output = MyDecoder.StandardOutput.BaseStream;
            for (int Count = 0, Read; Count < Frame.Length; Count += Read)
            {
                if ((Read = Output.Read(Frame, Count, Frame.Length - Count)) <= 0) return false;
            }
            MyFrame = Frame;
            return true;
        }

        private void StopDecoder()
        {
            if (MyDecoder == null) return;
            try { if (!MyDecoder.HasExited) MyDecoder.Kill(); } catch (Exception) { }
            MyDecoder.Dispose();
            MyDecoder = null;
        }
    }
}
