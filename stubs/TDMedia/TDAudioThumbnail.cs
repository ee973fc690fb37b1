// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
using System.IO;
using TDDraw;

namespace TDMedia
{
    /// <summary>Probe of an audio source; Image is its cover picture (taken with ffmpeg) or null.</summary>
    public class TDAudioThumbnail
    {
        public TDDrawImage Image { get; private set; }
        public bool OpenSource(TDDownloadMemory Memory)
        {
            if (Memory == null) return false;
            string FilePath = TDVideoPlayer.TempFile(Memory.ToArray());
            try { return OpenSource(FilePath); }
            finally { File.Delete(FilePath); }
        }
        public bool OpenSource(string Url)
        {
            Release();
            TDVideoPlayer Player = new TDVideoPlayer();
            if (!Player.OpenSource(Url) || !Player.HasAudio) return false;
            byte[] Png = TDVideoPlayer.RunTool("ffmpeg", "-v error " + TDVideoPlayer.Source(Url, "-i ") + " -map 0:v:0 -frames:v 1 -f image2pipe -vcodec png -");
            if (Png != null && Png.Length > 0) Image = TDDrawImage.FromByteArray(Png);
            return true;
        }
        public void Release() { Image = null; }
    }
}
