// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace TDMedia
{
    /// <summary>
    /// Probe of a video or audio source with ffprobe: duration (100 ns ticks), picture size and
    /// streams. Still pictures and GIFs are not media here (the GIF and picture players take them).
    /// </summary>
    public class TDVideoPlayer
    {
        public long Duration { get; private set; }
        public bool HasAudio { get; private set; }
        public bool HasVideo { get; private set; }
        public Size Size { get; private set; }
        public bool OpenSource(IntPtr Memory) { return OpenSource(TDDownloadMemory.FromByteArray(TDFileMemory.ReadPointer(Memory))); }
        public bool OpenSource(TDDownloadMemory Memory)
        {
            if (Memory == null) return false;
            string FilePath = TempFile(Memory.ToArray());
            try { return OpenSource(FilePath); }
            finally { File.Delete(FilePath); }
        }
        public bool OpenSource(string Url)
        {
            Release();
            if (string.IsNullOrEmpty(Url)) return false;
            byte[] Output = RunTool("ffprobe", "-v error -show_entries format=duration,format_name:stream=codec_type,width,height:stream_disposition=attached_pic -of default=nw=1 " + Source(Url));
            if (Output == null) return false;
            bool Picture = false, Video = false;
            string Format = "";
            foreach (string Line in System.Text.Encoding.UTF8.GetString(Output).Split('\n'))
            {
                int i = Line.IndexOf('=');
                if (i < 0) continue;
                string Key = Line.Substring(0, i), Value = Line.Substring(i + 1).Trim();
                switch (Key)
                {
                    case "codec_type": Video = Value == "video"; HasAudio |= Value == "audio"; Picture = false; break;
                    case "width": if (Video && int.TryParse(Value, out int W)) Size = new Size(W, Size.Height); break;
                    case "height": if (Video && int.TryParse(Value, out int H)) Size = new Size(Size.Width, H); break;
                    case "DISPOSITION:attached_pic": Picture = Value == "1"; HasVideo |= Video && !Picture; break;
                    case "format_name": Format = Value; break;
                    case "duration": if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double D)) Duration = (long)(D * 10000000d); break;
                }
            }
            if (!HasVideo) Size = Size.Empty;
            if (Format.Contains("gif") || Format.Contains("image2") || Format.EndsWith("_pipe") || !(HasVideo || HasAudio)) { Release(); return false; }
            return true;
        }
        public void Release() { Duration = 0; HasAudio = false; HasVideo = false; Size = Size.Empty; }

        /// <summary>The source argument, with a read timeout for addresses (Input is "-i " for ffmpeg); a local path's "\\" become "/" off Windows.</summary>
        internal static string Source(string Url, string Input = "")
        {
            if (!Url.Contains("://") && Path.DirectorySeparatorChar == '/') Url = Url.Replace('\\', '/');
            return (Url.Contains("://") ? "-rw_timeout 15000000 " : "") + Input + "\"" + Url.Replace("\"", "\\\"") + "\"";
        }

        internal static string TempFile(byte[] Array)
        {
            string FilePath = Path.GetTempFileName();
            File.WriteAllBytes(FilePath, Array ?? new byte[0]);
            return FilePath;
        }

        /// <summary>Runs ffprobe/ffmpeg and returns its output, or null when it fails or takes over 30 s.</summary>
        internal static byte[] RunTool(string Tool, string Arguments)
        {
            try
            {
                ProcessStartInfo Info = new ProcessStartInfo(Tool, Arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true };
                using (Process Process = Process.Start(Info))
                using (MemoryStream Output = new MemoryStream())
                {
                    Task Read = Process.StandardOutput.BaseStream.CopyToAsync(Output);
                    Task Error = Process.StandardError.ReadToEndAsync();
                    if (!Process.WaitForExit(30000)) { Process.Kill(); return null; }
                    Read.Wait(5000);
                    return Process.ExitCode == 0 ? Output.ToArray() : null;
                }
            }
            catch (Exception) { return null; }
        }
    }
}
