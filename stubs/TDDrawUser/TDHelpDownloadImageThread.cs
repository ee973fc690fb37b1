// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.IO;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>Makes downloaded field images: saves a download to its file, reads it and draws it at the field size.</summary>
    public class TDHelpDownloadImageThread : TDThread
    {
        public void AddItem(TDHelpDownloadImage DownloadImage) { AddQueue(DownloadImage); }

        protected override void OnThreadWork()
        {
            TDHelpDownloadImage Job = (TDHelpDownloadImage)ThreadObject;
            try
            {
                byte[] Bytes;
                if (Job.Memory != null)
                {
                    Bytes = Job.Memory.ToArray();
                    if (Job.SavePath != null && !Job.Memory.SaveToFile(Job.SavePath)) Job.SavePath = null;
                }
                else Bytes = File.ReadAllBytes(Job.FilePath);
                TDHelpImage Item = Job.Item;
                double Zoom = Item.MyZoomFactor > 0 ? Item.MyZoomFactor : 1;
                using (Bitmap Bitmap = TDHelpMain.ScaleBitmap(Bytes, new Size(TDHelpFieldImageThread.Pixels(Item.ItemWidth, Zoom), TDHelpFieldImageThread.Pixels(Item.ItemHeight, Zoom))))
                    Job.Image = new TDDrawImage(Bitmap);
                Job.Mode = Job.Image.GetDrawMode();
            }
            catch (Exception)
            {
                // The result still carries an image so that the error is shown instead of the wait marker.
                Job.Error = true;
                Job.Image = new TDDrawImage(1, 1, false);
            }
        }
    }
}
