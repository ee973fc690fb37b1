// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TDDraw
{
    /// <summary>
    /// Layout panel. AddControl adds a child control with its place: each edge is anchored to the
    /// panel's left/top, centre or right/bottom, and the stretched edges follow the panel's size.
    /// Drawing the panel draws its children too.
    /// </summary>
    public class TDPanelControl : TDDrawControl
    {
        private class Place
        {
            public TDDrawControl Control;
            public TDHorizontalAlignment Horizontal1, Horizontal2;
            public TDVerticalAlignment Vertical1;
            public int X1, Y1, X2, Y2;
            public bool UseRight, UseBottom;
            public Size Size;
        }

        private List<Place> MyPlaceList = new List<Place>();

        /// <summary>At Location with Size.</summary>
        public void AddControl(bool P1, TDDrawControl Control, Point Location, Size Size)
        {
            Add(new Place { Control = Control, X1 = Location.X, Y1 = Location.Y, Size = Size });
        }

        /// <summary>Left and top edges at X/Y from the given side (from the right/bottom X/Y is the distance of the left/top edge).</summary>
        public void AddControl(bool P1, TDHorizontalAlignment Horizontal, TDVerticalAlignment Vertical, int X, int Y, TDDrawControl Control, Size Size)
        {
            Add(new Place { Control = Control, Horizontal1 = Horizontal, Vertical1 = Vertical, X1 = X, Y1 = Y, Size = Size });
        }

        /// <summary>Left/top edge placed as above, right edge at X2 from Horizontal2; the height stays Size.Height.</summary>
        public void AddControl(bool P1, TDHorizontalAlignment Horizontal1, TDVerticalAlignment Vertical1, TDHorizontalAlignment Horizontal2, TDVerticalAlignment Vertical2, int X1, int Y1, int X2, int Y2, TDDrawControl Control, Size Size)
        {
            Add(new Place { Control = Control, Horizontal1 = Horizontal1, Vertical1 = Vertical1, Horizontal2 = Horizontal2, X1 = X1, Y1 = Y1, X2 = X2, UseRight = true, Size = Size });
        }

        /// <summary>Stretched with the given distances to the four edges.</summary>
        public void AddControl(bool P1, int Left, int Top, int Right, int Bottom, TDDrawControl Control)
        {
            Add(new Place { Control = Control, X1 = Left, Y1 = Top, Horizontal2 = TDHorizontalAlignment.Right, X2 = Right, Y2 = Bottom, UseRight = true, UseBottom = true });
        }

        /// <summary>At Location with Height, stretched to Right from the right edge.</summary>
        public void AddControl(bool P1, int Right, TDDrawControl Control, Point Location, int Height)
        {
            Add(new Place { Control = Control, X1 = Location.X, Y1 = Location.Y, Horizontal2 = TDHorizontalAlignment.Right, X2 = Right, UseRight = true, Size = new Size(0, Height) });
        }

        public void UpdatePanel()
        {
            foreach (Place Item in MyPlaceList) PlaceControl(Item);
            DrawControl();
        }

        protected override void OnPaint()
        {
            FillBackground(0xFFF4F4F4);
            foreach (Place Item in MyPlaceList) Item.Control.DrawControl();
        }

        protected override void OnResize()
        {
            foreach (Place Item in MyPlaceList) PlaceControl(Item);
        }

        private void Add(Place Item)
        {
            MyPlaceList.Add(Item);
            Controls.Add(Item.Control);
            PlaceControl(Item);
        }

        // Until the panel has a size only the fixed places are applied, so the children keep
        // their own sizes for the caller's layout.
        private void PlaceControl(Place Item)
        {
            int W = Width, H = Height;
            if ((W <= 0 || H <= 0) && (Item.UseRight || Item.UseBottom || Item.Horizontal1 != TDHorizontalAlignment.Left || Item.Vertical1 == TDVerticalAlignment.Middle || Item.Vertical1 == TDVerticalAlignment.Bottom)) return;
            int Left = GetPos(Item.Horizontal1, Item.X1, W);
            int Top = Item.Vertical1 == TDVerticalAlignment.Bottom ? H - Item.Y1 : (Item.Vertical1 == TDVerticalAlignment.Middle ? H / 2 + Item.Y1 : Item.Y1);
            int Right = Item.UseRight ? GetPos(Item.Horizontal2, Item.X2, W) : Left + Item.Size.Width;
            int Bottom = Item.UseBottom ? H - Item.Y2 : Top + Item.Size.Height;
            Item.Control.SetBounds(Left, Top, Math.Max(0, Right - Left), Math.Max(0, Bottom - Top));
        }

        private static int GetPos(TDHorizontalAlignment Alignment, int X, int Width)
        {
            return Alignment == TDHorizontalAlignment.Right ? Width - X : (Alignment == TDHorizontalAlignment.Center ? Width / 2 + X : X);
        }
    }
}
