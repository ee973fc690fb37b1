// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
using System;
using System.IO;

namespace TDMedia
{
    /// <summary>
    /// Bytes of a download, filled by TDInternetThread while it reads. Size is the announced
    /// length (0 when unknown, the final length once complete), Position the bytes read so far.
    /// </summary>
    public class TDDownloadMemory
    {
        private readonly MemoryStream MyStream = new MemoryStream();
        public bool Cancel { get; internal set; }
        public bool Complete { get; internal set; }
        public long Position { get { lock (MyStream) return MyStream.Length; } }
        public long Size { get; internal set; }
        public static TDDownloadMemory FromByteArray(byte[] ByteArray)
        {
            TDDownloadMemory Memory = new TDDownloadMemory();
            if (ByteArray != null) Memory.Write(ByteArray, ByteArray.Length);
            Memory.Size = Memory.Position;
            Memory.Complete = true;
            return Memory;
        }
        public bool SaveToFile(string FilePath)
        {
            try { File.WriteAllBytes(FilePath, ToArray()); return true; }
            catch (Exception) { return false; }
        }
        public byte[] ToArray() { lock (MyStream) return MyStream.ToArray(); }
        internal void Write(byte[] Buffer, int Count) { lock (MyStream) MyStream.Write(Buffer, 0, Count); }
    }
}
