// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System.Collections.Generic;
using System.Drawing;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>Makes the display images of background (and outline) image strips at a zoom, one after the other in the background.</summary>
    public class TDHelpPageImageThread : TDThread
    {
        private TDHelpPageImage MyRunning;

        /// <summary>Queues the strip (UseUpdate: also when its display image is there already).</summary>
        public void AddItem(bool UseUpdate, double ZoomFactor, TDHelpImageMemory ImageMemory)
        {
            if (ImageMemory == null || ImageMemory.ImageByteArray == null) return;
            if (!UseUpdate && ImageMemory.DisplayImage != null) return;
            AddQueue(new TDHelpPageImage(ImageMemory, ZoomFactor));
        }

        public void AddItemList(bool UseUpdate, double ZoomFactor, List<TDHelpPageItem> PageList)
        {
            foreach (TDHelpPageItem Item in PageList) AddItem(UseUpdate, ZoomFactor, Item.ImageMemory);
        }

        public override void Clear()
        {
            base.Clear();
            if (MyRunning != null) MyRunning.Remove = true;
        }

        public override void RunNext()
        {
            base.RunNext();
            MyRunning = IsRunning ? (TDHelpPageImage)ThreadObject : null;
        }

        protected override void OnThreadWork()
        {
            TDHelpPageImage Job = (TDHelpPageImage)ThreadObject;
            int Count = Job.Item.ItemCount;
            int ItemWidth = TDHelpFieldImageThread.Pixels(Job.Item.ItemWidth, Job.ZoomFactor);
            int Height = TDHelpFieldImageThread.Pixels(Job.Item.ImageSize.Height, Job.ZoomFactor);
            using (Bitmap Bitmap = TDHelpMain.ScaleBitmap(Job.ByteArray, new Size(ItemWidth * Count, Height)))
                Job.Image = new TDDrawImage(Bitmap);
            Job.ItemWidth = ItemWidth;
        }
    }
}
