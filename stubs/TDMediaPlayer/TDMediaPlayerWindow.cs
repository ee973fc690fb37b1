// Stand-in for the TDMediaPlayer library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using TDMedia;

namespace TDMediaPlayer
{
    /// <summary>
    /// Media preview: a plain form that names the media with its duration and size (probed) and
    /// plays GIFs, picture animations and video pictures over and over with the player threads;
    /// no sound device is driven.
    /// </summary>
    public static class TDMediaPlayerWindow
    {
        /// <summary>
        /// A path or address is taken as a GIF, then as a picture animation, then as a video or sound.
        /// A GIF or picture animation at an address is fetched and played from memory.
        /// </summary>
        public static void ShowDialog(TDMediaPlayerArgs Args)
        {
            object Source = (object)Fetch(Args.Url) ?? Args.Url;
            foreach (TDPlayerType Type in new[] { TDPlayerType.Gif, TDPlayerType.PictureAnimation, TDPlayerType.AviPicture })
            {
                bool Opened = Probe(Type, Source, out long Duration, out Size Size);
                if (Opened || Type == TDPlayerType.AviPicture) { Show(Args.Url, Type, Source, Opened, Duration, Size); return; }
            }
        }

        /// <summary>The bytes at an http, https or ftp address when they begin as a GIF or picture animation does; else null, and the rest is not read.</summary>
        private static TDDownloadMemory Fetch(string Url)
        {
            if (!Uri.TryCreate(Url, UriKind.Absolute, out Uri Address) || Address.IsFile) return null;
            WebRequest Request = WebRequest.Create(Address);
            try
            {
                using (WebResponse Response = Request.GetResponse())
                using (Stream Stream = Response.GetResponseStream())
                {
                    MemoryStream Memory = new MemoryStream();
                    byte[] Buffer = new byte[65536];
                    for (int Read; Memory.Length < 4 && (Read = Stream.Read(Buffer, 0, Buffer.Length)) > 0; ) Memory.Write(Buffer, 0, Read);
                    string Start = Encoding.ASCII.GetString(Memory.ToArray(), 0, (int)Math.Min(4, Memory.Length));
                    if (Start != "GIF8" && Start != "TDPA") { Request.Abort(); return null; }
                    Stream.CopyTo(Memory);
                    return TDDownloadMemory.FromByteArray(Memory.ToArray());
                }
            }
            catch (Exception) { return null; }
        }

        public static void ShowDialog(TDMediaPlayerMemoryArgs MemoryArgs)
        {
            bool Opened = Probe(MemoryArgs.PlayerType, MemoryArgs.Download, out long Duration, out Size Size);
            Show(MemoryArgs.PlayerType.ToString(), MemoryArgs.PlayerType, MemoryArgs.Download, Opened, Duration, Size);
        }

        /// <summary>Opens the source (a path or address, or a TDDownloadMemory) with the prober of its kind.</summary>
        private static bool Probe(TDPlayerType Type, object Source, out long Duration, out Size Size)
        {
            string FilePath = Source as string;
            TDDownloadMemory Memory = Source as TDDownloadMemory;
            bool Opened;
            switch (Type)
            {
                case TDPlayerType.Gif:
                    TDGifPlayer Gif = new TDGifPlayer();
                    Opened = FilePath != null ? Gif.OpenSource(FilePath) : Gif.OpenSource(Memory);
                    Duration = Gif.Duration; Size = Gif.Size;
                    Gif.Release();
                    break;
                case TDPlayerType.PictureAnimation:
                    TDPictureAnimationPlayer Animation = new TDPictureAnimationPlayer();
                    Opened = FilePath != null ? Animation.OpenSource(FilePath) : Animation.OpenSource(Memory);
                    Duration = Animation.Duration; Size = Animation.Size;
                    Animation.Release();
                    break;
                default:
                    TDVideoPlayer Video = new TDVideoPlayer();
                    Opened = FilePath != null ? Video.OpenSource(FilePath) : Video.OpenSource(Memory);
                    Duration = Video.Duration; Size = Video.Size;
                    Video.Release();
                    break;
            }
            return Opened;
        }

        private static void Show(string Name, TDPlayerType Type, object Source, bool Opened, long Duration, Size Size)
        {
            string[] Text = TDMediaLanguage.MediaPlayerWindowText;
            using (Form Form = new Form { Text = Text[0], ClientSize = new Size(480, 360), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, MinimizeBox = false })
            {
                Label Info = new Label { Dock = DockStyle.Top, Height = 40, Text = Name + "\n" + (Opened ? Text[2] + " " + new TimeSpan(Duration).ToString(@"hh\:mm\:ss") + "   " + Text[3] + " " + Size.Width + " x " + Size.Height : Text[4]) };
                PictureBox Picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
                Button Close = new Button { Text = Text[1], Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
                Form.Controls.AddRange(new Control[] { Picture, Info, Close });
                Form.CancelButton = Close;
                TDPlayerThread Player = !Opened || Size.IsEmpty ? null : Type == TDPlayerType.Gif ? new TDGifThread() : Type == TDPlayerType.PictureAnimation ? new TDPictureAnimationThread() : (TDPlayerThread)new TDVideoThread();
                if (Player != null)
                {
                    // Once open, the player gets a picture of the media's size to draw into and plays in a loop.
                    Player.ResultEvent += (Index, Thread, Message) =>
                    {
                        if (Index != 1 && Index != 2) return;
                        Thread.SendImage(new TDDrawImage(Size.Width, Size.Height, 0xFF000000u), new RectangleF(PointF.Empty, Size));
                        Thread.SendRepeat(true);
                        Thread.SendPlay();
                    };
                    Player.MessageEvent += (Index, Thread, Message) =>
                    {
                        if (Index != 1 || Picture.IsDisposed) return true;
                        Image Shown = Picture.Image;
                        Picture.Image = new Bitmap(((TDDrawImage)Message.Value).Bitmap);
                        Shown?.Dispose();
                        return true;
                    };
                    Player.Run();
                    if (Source is string) Player.SendOpenFile((string)Source);
                    else Player.SendOpenMemory((TDDownloadMemory)Source);
                }
                Form.ShowDialog();
                Player?.SendCloseWait(null);
                Picture.Image?.Dispose();
            }
        }
    }
}
