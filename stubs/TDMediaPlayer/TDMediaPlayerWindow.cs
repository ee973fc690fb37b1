// Stand-in for the TDMediaPlayer library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TDMedia;

namespace TDMediaPlayer
{
    /// <summary>
    /// Media preview: a plain form that names the media with its duration and size (probed) and
    /// shows GIFs and picture animations moving (first picture of an animation); no sound device
    /// or video renderer is driven.
    /// </summary>
    public static class TDMediaPlayerWindow
    {
        public static void ShowDialog(TDMediaPlayerArgs Args)
        {
            TDVideoPlayer Player = new TDVideoPlayer();
            bool Opened = Player.OpenSource(Args.Url);
            Show(Args.Url, Opened, Player.Duration, Player.Size, null);
            Player.Release();
        }

        public static void ShowDialog(TDMediaPlayerMemoryArgs MemoryArgs)
        {
            bool Opened = false;
            long Duration = 0;
            Size Size = Size.Empty;
            Image Image = null;
            switch (MemoryArgs.PlayerType)
            {
                case TDPlayerType.Gif:
                    TDGifPlayer Gif = new TDGifPlayer();
                    if (Opened = Gif.OpenSource(MemoryArgs.Download)) { Duration = Gif.Duration; Size = Gif.Size; Image = Image.FromStream(new MemoryStream(MemoryArgs.Download.ToArray())); }
                    Gif.Release();
                    break;
                case TDPlayerType.PictureAnimation:
                    TDPictureAnimationPlayer Animation = new TDPictureAnimationPlayer();
                    if (Opened = Animation.OpenSource(MemoryArgs.Download)) { Duration = Animation.Duration; Size = Animation.Size; Image = Animation.GetFrame(0); }
                    Animation.Release();
                    break;
                default:
                    TDVideoPlayer Video = new TDVideoPlayer();
                    if (Opened = Video.OpenSource(MemoryArgs.Download)) { Duration = Video.Duration; Size = Video.Size; }
                    Video.Release();
                    break;
            }
            Show(MemoryArgs.PlayerType.ToString(), Opened, Duration, Size, Image);
        }

        private static void Show(string Name, bool Opened, long Duration, Size Size, Image Image)
        {
            string[] Text = TDMediaLanguage.MediaPlayerWindowText;
            using (Form Form = new Form { Text = Text[0], ClientSize = new Size(480, 360), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, MinimizeBox = false })
            {
                Label Info = new Label { Dock = DockStyle.Top, Height = 40, Text = Name + "\n" + (Opened ? Text[2] + " " + new TimeSpan(Duration).ToString(@"hh\:mm\:ss") + "   " + Text[3] + " " + Size.Width + " x " + Size.Height : Text[4]) };
                PictureBox Picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Image = Image };
                Button Close = new Button { Text = Text[1], Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
                Form.Controls.AddRange(new Control[] { Picture, Info, Close });
                Form.CancelButton = Close;
                Form.ShowDialog();
            }
            Image?.Dispose();
        }
    }
}
