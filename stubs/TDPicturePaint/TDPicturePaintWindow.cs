// Stand-in for the TDPicturePaint library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TDDraw;
using TDMedia;

namespace TDPicturePaint
{
    /// <summary>
    /// The picture editor: a plain form that shows the picture (or names the media) and lets the
    /// user take another file of the kinds the args allow. OK hands the result back in the args.
    /// </summary>
    public static class TDPicturePaintWindow
    {
        /// <summary>Drops a kept editor window; each call makes its own form here.</summary>
        public static void RemoveDialog(bool Dispose) { }

        public static bool ShowDialog(TDPicturePaintArgs Args)
        {
            string[] Text = TDPicturePaintLanguage.PicturePaintWindowText;
            TDPicturePaintArgs Work = new TDPicturePaintArgs { UseImage = Args.UseImage, UseVideo = Args.UseVideo, UseSound = Args.UseSound, UseGif = Args.UseGif, UseAnimation = Args.UseAnimation };
            Args.CopyTo(Work);
            using (Form Form = new Form { Text = Text[0], ClientSize = new Size(480, 400), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, MinimizeBox = false })
            {
                PictureBox Picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
                Label Info = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
                FlowLayoutPanel Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                Button Cancel = new Button { Text = Text[3], DialogResult = DialogResult.Cancel };
                Button OK = new Button { Text = Text[2], DialogResult = DialogResult.OK };
                Button Open = new Button { Text = Text[1], AutoSize = true };
                Buttons.Controls.AddRange(new Control[] { Cancel, OK, Open });
                Form.Controls.AddRange(new Control[] { Picture, Info, Buttons });
                Form.AcceptButton = OK;
                Form.CancelButton = Cancel;
                Action Show = () =>
                {
                    Picture.Image = Work.FileType == 0 ? Work.Image?.Bitmap : null;
                    if (Work.FileType == 3 && Work.Memory != null) Picture.Image = Image.FromStream(new MemoryStream(Work.Memory.ToByteArray()));
                    Info.Text = Work.FileType == 0 ? (Work.Image == null ? "" : Work.Image.Width + " x " + Work.Image.Height)
                        : Work.Url + "  " + new TimeSpan(Work.Duration).ToString(@"hh\:mm\:ss") + "  " + Work.DisplaySize.Width + " x " + Work.DisplaySize.Height;
                };
                Open.Click += (Sender, Event) =>
                {
                    using (OpenFileDialog Dialog = new OpenFileDialog())
                    {
                        if (Dialog.ShowDialog(Form) != DialogResult.OK) return;
                        if (Load(Work, Dialog.FileName)) Show();
                        else MessageBox.Show(Form, Text[4], Text[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                };
                Show();
                if (Form.ShowDialog() != DialogResult.OK) return false;
            }
            Work.CopyTo(Args);
            return true;
        }

        /// <summary>Takes a picture file (when pictures are allowed, or no kind is named) or a media file of an allowed kind.</summary>
        private static bool Load(TDPicturePaintArgs Args, string FilePath)
        {
            byte[] Array = null;
            TDDrawImageFormat Format = TDDrawImageFormat.Unknow;
            bool UseImage = Args.UseImage || !(Args.UseVideo || Args.UseSound || Args.UseGif || Args.UseAnimation);
            TDDrawImage Image = UseImage ? TDDrawImage.FromFile(FilePath, ref Array, ref Format) : null;
            if (Image != null)
            {
                Args.FileType = 0; Args.Image = Image; Args.ImageByteArray = Array; Args.ImageFormat = Format; Args.ImageMode = Image.GetDrawMode();
                return true;
            }
            TDPictureAnimationPlayer Animation = new TDPictureAnimationPlayer();
            TDVideoPlayer Video = new TDVideoPlayer();
            TDGifPlayer Gif = new TDGifPlayer();
            int Type = 0;
            long Duration = 0;
            Size Size = Size.Empty;
            if (Args.UseAnimation && Animation.OpenSource(FilePath)) { Type = 4; Duration = Animation.Duration; Size = Animation.Size; }
            else if (Args.UseGif && Gif.OpenSource(FilePath) && Gif.FrameCount > 1) { Type = 3; Duration = Gif.Duration; Size = Gif.Size; }
            else if (Video.OpenSource(FilePath) && (Video.HasVideo ? Args.UseVideo : Args.UseSound))
            {
                Type = Video.HasVideo ? 1 : 2;
                Duration = Video.Duration;
                Size = Video.Size;
                Args.Image = null;
                Args.ImageByteArray = null;
                if (Type == 2)
                {
                    TDAudioThumbnail Cover = new TDAudioThumbnail();
                    if (Cover.OpenSource(FilePath) && Cover.Image != null) { Args.Image = Cover.Image; Size = Cover.Image.Size; }
                }
            }
            Animation.Release(); Video.Release(); Gif.Release();
            if (Type == 0) return false;
            Args.InstallMemory(Type, FilePath, null, null, TDFileMemory.FromByteArray(File.ReadAllBytes(FilePath)), Duration, Size);
            return true;
        }
    }
}
