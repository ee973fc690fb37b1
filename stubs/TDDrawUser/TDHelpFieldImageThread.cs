// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>Makes the images of fields at the display size, one after the other in the background.</summary>
    public class TDHelpFieldImageThread : TDThread
    {
        /// <summary>The job being worked on (null when idle).</summary>
        public TDHelpFieldImage RunItem { get; private set; }
        /// <summary>Time (IOTime.MilliTicks) of the next step of the wait animation.</summary>
        public long WaitTime { get; set; }

        /// <summary>Queues the image (UseUpdate: also when one of the right size is there already).</summary>
        public void AddItem(bool UseUpdate, double ZoomFactor, TDHelpImage ImageItem)
        {
            if (ImageItem == null || ImageItem.ImageMemory == null || ImageItem.ImageMemory.ImageByteArray == null) return;
            ImageItem.MyZoomFactor = ZoomFactor;
            TDDrawImage Image = ImageItem.Image;
            if (!UseUpdate && Image != null && Image.Width == Pixels(ImageItem.ItemWidth, ZoomFactor) && Image.Height == Pixels(ImageItem.ItemHeight, ZoomFactor)) return;
            ImageItem.WaitIndex = 0;
            AddQueue(new TDHelpFieldImage(ImageItem, ZoomFactor));
        }

        public void AddItemList(bool UseUpdate, double ZoomFactor, List<TDHelpImage> ImageList)
        {
            foreach (TDHelpImage Image in ImageList) AddItem(UseUpdate, ZoomFactor, Image);
        }

        public override void Clear()
        {
            base.Clear();
            if (RunItem != null) RunItem.Remove = true;
        }

        public override void RunNext()
        {
            base.RunNext();
            RunItem = IsRunning ? (TDHelpFieldImage)ThreadObject : null;
        }

        protected override void OnThreadWork()
        {
            TDHelpFieldImage Job = (TDHelpFieldImage)ThreadObject;
            using (Bitmap Bitmap = TDHelpMain.ScaleBitmap(Job.ByteArray, new Size(Pixels(Job.Item.ItemWidth, Job.ZoomFactor), Pixels(Job.Item.ItemHeight, Job.ZoomFactor))))
                Job.Image = new TDDrawImage(Bitmap);
        }

        internal static int Pixels(int Size, double ZoomFactor) { return Math.Max((int)(Size * ZoomFactor), 1); }
    }
}
