// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace TDMedia
{
    /// <summary>
    /// Picture animation (.tda): a row of pictures, each shown for its own time. The stand-in's
    /// file layout: "TDPA", Int32 frame count, then per frame Int32 display milliseconds, Int32
    /// byte length and the picture bytes (PNG or JPEG). Any other content is refused.
    /// </summary>
    public class TDPictureAnimationPlayer
    {
        private List<byte[]> MyFrames = new List<byte[]>();
        internal int[] Delays = new int[0];
        public long Duration { get; private set; }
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
                if (Array.Length < 8 || Encoding.ASCII.GetString(Array, 0, 4) != "TDPA") return false;
                BinaryReader Reader = new BinaryReader(new MemoryStream(Array, 4, Array.Length - 4));
                int Count = Reader.ReadInt32();
                if (Count < 1) return false;
                Delays = new int[Count];
                for (int i = 0; i < Count; i++)
                {
                    Delays[i] = Math.Max(10, Reader.ReadInt32());
                    MyFrames.Add(Reader.ReadBytes(Reader.ReadInt32()));
                    Duration += Delays[i] * 10000L;
                }
                using (Bitmap First = GetFrame(0)) Size = First.Size;
                return true;
            }
            catch (Exception) { Release(); return false; }
        }
        internal Bitmap GetFrame(int Index) { return new Bitmap(new MemoryStream(MyFrames[Index])); }
        public void Release()
        {
            MyFrames = new List<byte[]>();
            Delays = new int[0];
            Duration = 0;
            Size = Size.Empty;
        }
    }
}
