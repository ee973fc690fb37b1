// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>
    /// Owner-drawn control. It keeps a back buffer (MyBuffer) of its size; DrawControl() runs the
    /// virtual OnPaint(), in which the protected primitives draw into the buffer (colours are ARGB
    /// uint), and then shows the buffer. Mouse and size events of the window set the protected
    /// state (MyMouseLocation, MyMouseButton, ...) and call the virtual hooks OnMouseMove(bool),
    /// OnMouseDown(MouseButtons), ... OnResize(). Plain primitives copy the colour or image into
    /// the buffer; "Alpha" ones blend by alpha, "Transparent" ones draw the image's non-clear
    /// pixels opaque; "Shadow" ones draw the image's alpha (Transparent: its non-clear pixels) in
    /// a colour, "ColorAlpha" also weighting by the colour's alpha; "Fast" ones scale to the given
    /// size, "Quality" ones scale smoothly.
    /// </summary>
    public class TDDrawControl : Control
    {
        /// <summary>The back buffer the primitives draw into.</summary>
        protected Bitmap MyBuffer;
        private Graphics MyGraphics;
        private bool MyDrawn;

        protected bool MyActivated;
        protected List<TDDrawControl> MyChildList;
        protected TDDrawDevice MyDevice;
        protected Rectangle MyDisplayRect;
        protected Font MyFont = Control.DefaultFont;
        protected MouseButtons MyMouseButton;
        protected MouseEventArgs MyMouseEventArgs = new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0);
        protected Point MyMouseLocation;
        protected int MyMouseWheelXDelta;
        protected int MyMouseWheelYDelta;
        protected TDScroll MyScroll;

        public TDDrawControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
            MyDevice = new TDDrawDevice(this);
        }
        public TDDrawControl(TDScroll Scroll) : this()
        {
            MyScroll = Scroll;
            if (Scroll != null) Scroll.Control = this;
        }

        public new uint BackColor { get; set; } = 0xFFFFFFFF;
        public Padding BorderPadding { get; set; }
        public int Index { get; set; }
        /// <summary>The tip shown on hover; a change takes the shown tip away.</summary>
        public string TipText
        {
            get { return MyTipText; }
            set { if (MyTipText != null && value != MyTipText) TDTipWindow.HideTip(); MyTipText = value; }
        }
        private string MyTipText;

        //#####
        // Drawing
        //#####
        /// <summary>Paints the control into its buffer and shows it.</summary>
        public void DrawControl()
        {
            PaintBuffer();
            if (IsHandleCreated) Invalidate();
        }
        public void UpdatePaint() => UpdatePaint(true);
        /// <summary>Repaints; true also shows the result at once.</summary>
        public void UpdatePaint(bool Value)
        {
            DrawControl();
            if (Value && IsHandleCreated) Update();
        }
        /// <summary>Lays the control out again (OnResize) and repaints it.</summary>
        public virtual void UpdateList()
        {
            OnResize();
            DrawControl();
        }

        private void PaintBuffer()
        {
            MakeBuffer();
            OnPaint();
            MyDrawn = true;
        }

        private Graphics G
        {
            get
            {
                if (MyGraphics == null) MakeBuffer();
                return MyGraphics;
            }
        }

        private void MakeBuffer()
        {
            int Width = Math.Max(1, ClientSize.Width), Height = Math.Max(1, ClientSize.Height);
            if (MyBuffer != null && MyBuffer.Width == Width && MyBuffer.Height == Height) return;
            MyGraphics?.Dispose();
            MyBuffer?.Dispose();
            MyBuffer = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            MyGraphics = Graphics.FromImage(MyBuffer);
            MyDrawn = false;
        }

        private static Color C(uint Color) => System.Drawing.Color.FromArgb(unchecked((int)Color));

        private void Fill(int PosX, int PosY, int Width, int Height, uint Color, bool Blend)
        {
            if (Width <= 0 || Height <= 0) return;
            G.CompositingMode = Blend ? CompositingMode.SourceOver : CompositingMode.SourceCopy;
            using (SolidBrush Brush = new SolidBrush(C(Color))) G.FillRectangle(Brush, PosX, PosY, Width, Height);
        }

        private static GraphicsPath RoundPath(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY)
        {
            GraphicsPath Path = new GraphicsPath();
            int DX = Math.Min(RoundX * 2, Width), DY = Math.Min(RoundY * 2, Height);
            if (DX <= 0 || DY <= 0)
            {
                Path.AddRectangle(new Rectangle(PosX, PosY, Width, Height));
                return Path;
            }
            Path.AddArc(PosX, PosY, DX, DY, 180, 90);
            Path.AddArc(PosX + Width - DX, PosY, DX, DY, 270, 90);
            Path.AddArc(PosX + Width - DX, PosY + Height - DY, DX, DY, 0, 90);
            Path.AddArc(PosX, PosY + Height - DY, DX, DY, 90, 90);
            Path.CloseFigure();
            return Path;
        }

        private void FillRound(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, uint Color, bool Blend)
        {
            if (Width <= 0 || Height <= 0) return;
            G.CompositingMode = Blend ? CompositingMode.SourceOver : CompositingMode.SourceCopy;
            using (GraphicsPath Path = RoundPath(PosX, PosY, Width, Height, RoundX, RoundY))
            using (SolidBrush Brush = new SolidBrush(C(Color))) G.FillPath(Brush, Path);
        }

        /// <summary>Draws a rounded frame Size pixels wide, inside the rectangle.</summary>
        private void FrameRound(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, int Size, uint Color, bool Blend)
        {
            if (Width <= 0 || Height <= 0 || Size <= 0) return;
            G.CompositingMode = Blend ? CompositingMode.SourceOver : CompositingMode.SourceCopy;
            // One path with the inner outline added fills the ring (alternate fill); a region
            // would be rasterised whole, which fails for very tall or wide frames.
            using (GraphicsPath Outer = RoundPath(PosX, PosY, Width, Height, RoundX, RoundY))
            using (GraphicsPath Inner = RoundPath(PosX + Size, PosY + Size, Width - Size * 2, Height - Size * 2, RoundX - Size, RoundY - Size))
            using (SolidBrush Brush = new SolidBrush(C(Color)))
            {
                if (Width > Size * 2 && Height > Size * 2) Outer.AddPath(Inner, false);
                G.FillPath(Brush, Outer);
            }
        }

        /// <summary>Rows of the rectangle in the colours of the array (row i gets entry i * length / height), inside the rounded outline.</summary>
        private void FillRows(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, uint[] ColorArray)
        {
            if (Width <= 0 || Height <= 0 || ColorArray == null || ColorArray.Length == 0) return;
            using (GraphicsPath Path = RoundPath(PosX, PosY, Width, Height, RoundX, RoundY)) G.SetClip(Path);
            for (int i = 0; i < Height; i++) Fill(PosX, PosY + i, Width, 1, ColorArray[(int)((long)i * ColorArray.Length / Height)], false);
            G.ResetClip();
        }

        /// <summary>Image pixel filters for Blit.</summary>
        private enum Filter { None, Transparent, Shadow, ShadowColorAlpha, ShadowTransparent, ShadowTransparentColorAlpha, Color }

        /// <summary>Draws the Source part of the image (filtered) into Dest; Copy writes the pixels as they are.</summary>
        private void Blit(TDDrawImage Image, Rectangle Dest, Rectangle Source, Filter Mode, uint Color, bool Copy, InterpolationMode Interpolation)
        {
            if (Image == null || Dest.Width <= 0 || Dest.Height <= 0) return;
            if (Dest.Size == Source.Size)
            {
                // Unscaled: only the part of the source that exists is drawn.
                Rectangle Part = Rectangle.Intersect(Source, new Rectangle(Point.Empty, Image.Size));
                if (Part.Width <= 0 || Part.Height <= 0) return;
                Dest = new Rectangle(Dest.X + Part.X - Source.X, Dest.Y + Part.Y - Source.Y, Part.Width, Part.Height);
                Source = Part;
                Interpolation = InterpolationMode.NearestNeighbor;
            }
            Bitmap Bitmap = Mode == Filter.None ? Image.Bitmap : MakeFilter(Image.Bitmap, ref Source, Mode, Color);
            G.CompositingMode = Copy ? CompositingMode.SourceCopy : CompositingMode.SourceOver;
            G.InterpolationMode = Interpolation;
            G.PixelOffsetMode = PixelOffsetMode.Half;
            if (Dest.Size == Source.Size) G.DrawImage(Bitmap, Dest, Source, GraphicsUnit.Pixel);
            else using (ImageAttributes Attributes = new ImageAttributes())
            {
                // Scaled draws take the whole image; the edge pixels are mirrored, not faded.
                Attributes.SetWrapMode(WrapMode.TileFlipXY);
                G.DrawImage(Bitmap, Dest, Source.X, Source.Y, Source.Width, Source.Height, GraphicsUnit.Pixel, Attributes);
            }
            G.PixelOffsetMode = PixelOffsetMode.Default;
            if (Bitmap != Image.Bitmap) Bitmap.Dispose();
        }

        private static Bitmap MakeFilter(Bitmap Image, ref Rectangle Source, Filter Mode, uint Color)
        {
            Source = Rectangle.Intersect(Source, new Rectangle(Point.Empty, Image.Size));
            int Width = Math.Max(1, Source.Width), Height = Math.Max(1, Source.Height);
            int[] Pixels = new int[Width * Height];
            if (Source.Width > 0 && Source.Height > 0)
            {
                BitmapData Data = Image.LockBits(Source, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < Height; y++) Marshal.Copy(Data.Scan0 + y * Data.Stride, Pixels, y * Width, Width);
                Image.UnlockBits(Data);
            }
            uint ColorAlpha = Color >> 24, ColorRGB = Color & 0xFFFFFF;
            for (int i = 0; i < Pixels.Length; i++)
            {
                uint Pixel = (uint)Pixels[i], Alpha = Pixel >> 24;
                switch (Mode)
                {
                    case Filter.Transparent: Pixel = Alpha == 0 ? 0 : Pixel | 0xFF000000; break;
                    case Filter.Shadow: Pixel = Alpha << 24 | ColorRGB; break;
                    case Filter.ShadowColorAlpha: Pixel = Alpha * ColorAlpha / 255 << 24 | ColorRGB; break;
                    case Filter.ShadowTransparent: Pixel = Alpha == 0 ? 0 : 0xFF000000 | ColorRGB; break;
                    case Filter.ShadowTransparentColorAlpha: Pixel = Alpha == 0 ? 0 : ColorAlpha << 24 | ColorRGB; break;
                    case Filter.Color:
                        uint Result = Alpha * ColorAlpha / 255 << 24;
                        for (int Shift = 0; Shift < 24; Shift += 8) Result |= ((Pixel >> Shift) & 0xFF) * ((Color >> Shift) & 0xFF) / 255 << Shift;
                        Pixel = Result;
                        break;
                }
                Pixels[i] = unchecked((int)Pixel);
            }
            Bitmap Filtered = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            BitmapData Out = Filtered.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < Height; y++) Marshal.Copy(Pixels, y * Width, Out.Scan0 + y * Out.Stride, Width);
            Filtered.UnlockBits(Out);
            Source = new Rectangle(0, 0, Width, Height);
            return Filtered;
        }

        private void Blit(TDDrawImage Image, int PosX, int PosY, Filter Mode, uint Color, bool Copy)
        {
            if (Image != null) Blit(Image, new Rectangle(PosX, PosY, Image.Width, Image.Height), new Rectangle(Point.Empty, Image.Size), Mode, Color, Copy, InterpolationMode.NearestNeighbor);
        }
        private void Blit(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY, Filter Mode, uint Color, bool Copy)
        {
            Blit(Image, new Rectangle(PosX, PosY, Width, Height), new Rectangle(ImageX, ImageY, Width, Height), Mode, Color, Copy, InterpolationMode.NearestNeighbor);
        }
        private void Scale(TDDrawImage Image, int PosX, int PosY, int Width, int Height, Filter Mode, uint Color, bool Copy, InterpolationMode Interpolation)
        {
            if (Image != null) Blit(Image, new Rectangle(PosX, PosY, Width, Height), new Rectangle(Point.Empty, Image.Size), Mode, Color, Copy, Interpolation);
        }

        protected void FillBackground(uint Color) => G.Clear(C(Color));
        protected void FillRectangle(int PosX, int PosY, int Width, int Height, uint Color) => Fill(PosX, PosY, Width, Height, Color, false);
        protected void FillRectangleAlpha(int PosX, int PosY, int Width, int Height, uint Color) => Fill(PosX, PosY, Width, Height, Color, true);
        protected void FillRectangleRound(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, uint Color) => FillRound(PosX, PosY, Width, Height, RoundX, RoundY, Color, false);
        protected void FillRectangleRoundAlpha(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, uint Color) => FillRound(PosX, PosY, Width, Height, RoundX, RoundY, Color, true);
        protected void FillRectangleRoundXColorArray(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, uint[] ColorArray) => FillRows(PosX, PosY, Width, Height, RoundX, RoundY, ColorArray);
        /// <summary>As above, one row per colour.</summary>
        protected void FillRectangleRoundXColorArray(int PosX, int PosY, int Width, int RoundX, int RoundY, uint[] ColorArray) => FillRows(PosX, PosY, Width, ColorArray?.Length ?? 0, RoundX, RoundY, ColorArray);
        protected void DrawRectangle(int PosX, int PosY, int Width, int Height, uint Color) => FrameRound(PosX, PosY, Width, Height, 0, 0, 1, Color, false);
        protected void DrawRectangleAlpha(int PosX, int PosY, int Width, int Height, uint Color) => FrameRound(PosX, PosY, Width, Height, 0, 0, 1, Color, true);
        protected void DrawRectangleRound(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, uint Color) => FrameRound(PosX, PosY, Width, Height, RoundX, RoundY, 1, Color, false);
        protected void DrawRectangleRoundSize(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, int Size, uint Color) => FrameRound(PosX, PosY, Width, Height, RoundX, RoundY, Size, Color, false);
        /// <summary>Borders Left/Top/Right/Bottom pixels wide inside the rectangle.</summary>
        protected void DrawBorderLine(int PosX, int PosY, int Width, int Height, int Left, int Top, int Right, int Bottom, uint Color)
        {
            Fill(PosX, PosY, Width, Top, Color, false);
            Fill(PosX, PosY + Height - Bottom, Width, Bottom, Color, false);
            Fill(PosX, PosY + Top, Left, Height - Top - Bottom, Color, false);
            Fill(PosX + Width - Right, PosY + Top, Right, Height - Top - Bottom, Color, false);
        }
        protected void DrawLineX(int PosX, int PosY, int Width, uint Color) => Fill(PosX, PosY, Width, 1, Color, false);
        protected void DrawLineXAlpha(int PosX, int PosY, int Width, uint Color) => Fill(PosX, PosY, Width, 1, Color, true);
        /// <summary>One line of Width per colour, downwards from PosY.</summary>
        protected void DrawLineXColorArray(int PosX, int PosY, int Width, uint[] ColorArray) => FillRows(PosX, PosY, Width, ColorArray?.Length ?? 0, 0, 0, ColorArray);
        protected void DrawLineY(int PosX, int PosY, int Height, uint Color) => Fill(PosX, PosY, 1, Height, Color, false);
        protected void DrawLineYAlpha(int PosX, int PosY, int Height, uint Color) => Fill(PosX, PosY, 1, Height, Color, true);

        protected void DrawImage(TDDrawImage Image, int PosX, int PosY) => Blit(Image, PosX, PosY, Filter.None, 0, true);
        protected void DrawImage(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY) => Blit(PosX, PosY, Width, Height, Image, ImageX, ImageY, Filter.None, 0, true);
        protected void DrawImageAlpha(TDDrawImage Image, int PosX, int PosY) => Blit(Image, PosX, PosY, Filter.None, 0, false);
        protected void DrawImageAlpha(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY) => Blit(PosX, PosY, Width, Height, Image, ImageX, ImageY, Filter.None, 0, false);
        /// <summary>Blends the image tinted by the colour (channels multiplied).</summary>
        protected void DrawImageAlphaColor(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY, uint Color) => Blit(PosX, PosY, Width, Height, Image, ImageX, ImageY, Filter.Color, Color, false);
        protected void DrawImageTransparent(TDDrawImage Image, int PosX, int PosY) => Blit(Image, PosX, PosY, Filter.Transparent, 0, false);
        protected void DrawImageTransparent(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY) => Blit(PosX, PosY, Width, Height, Image, ImageX, ImageY, Filter.Transparent, 0, false);
        protected void DrawImageShadowAlpha(TDDrawImage Image, int PosX, int PosY, uint Color) => Blit(Image, PosX, PosY, Filter.Shadow, Color, false);
        protected void DrawImageShadowAlpha(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY, uint Color) => Blit(PosX, PosY, Width, Height, Image, ImageX, ImageY, Filter.Shadow, Color, false);
        protected void DrawImageShadowAlphaColorAlpha(TDDrawImage Image, int PosX, int PosY, uint Color) => Blit(Image, PosX, PosY, Filter.ShadowColorAlpha, Color, false);
        protected void DrawImageShadowAlphaColorAlpha(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY, uint Color) => Blit(PosX, PosY, Width, Height, Image, ImageX, ImageY, Filter.ShadowColorAlpha, Color, false);
        protected void DrawImageShadowTransparent(TDDrawImage Image, int PosX, int PosY, uint Color) => Blit(Image, PosX, PosY, Filter.ShadowTransparent, Color, false);
        protected void DrawImageShadowTransparent(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY, uint Color) => Blit(PosX, PosY, Width, Height, Image, ImageX, ImageY, Filter.ShadowTransparent, Color, false);
        protected void DrawImageShadowTransparentColorAlpha(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY, uint Color) => Blit(PosX, PosY, Width, Height, Image, ImageX, ImageY, Filter.ShadowTransparentColorAlpha, Color, false);
        protected void DrawImageFast(TDDrawImage Image, int PosX, int PosY, int Width, int Height) => Scale(Image, PosX, PosY, Width, Height, Filter.None, 0, true, InterpolationMode.NearestNeighbor);
        protected void DrawImageFastAlpha(TDDrawImage Image, int PosX, int PosY, int Width, int Height) => Scale(Image, PosX, PosY, Width, Height, Filter.None, 0, false, InterpolationMode.NearestNeighbor);
        protected void DrawImageFastTransparent(TDDrawImage Image, int PosX, int PosY, int Width, int Height) => Scale(Image, PosX, PosY, Width, Height, Filter.Transparent, 0, false, InterpolationMode.NearestNeighbor);
        protected void DrawImageFastShadowAlpha(TDDrawImage Image, int PosX, int PosY, int Width, int Height, uint Color) => Scale(Image, PosX, PosY, Width, Height, Filter.Shadow, Color, false, InterpolationMode.NearestNeighbor);
        protected void DrawImageFastShadowTransparent(TDDrawImage Image, int PosX, int PosY, int Width, int Height, uint Color) => Scale(Image, PosX, PosY, Width, Height, Filter.ShadowTransparent, Color, false, InterpolationMode.NearestNeighbor);
        /// <summary>Scales smoothly; Alpha blends, Transparent draws the non-clear pixels, any other mode copies.</summary>
        protected void DrawImageQuality(TDDrawMode Mode, int PosX, int PosY, int Width, int Height, TDDrawImage Image) =>
            Scale(Image, PosX, PosY, Width, Height, Mode == TDDrawMode.Transparent ? Filter.Transparent : Filter.None, 0, Mode != TDDrawMode.Alpha && Mode != TDDrawMode.Transparent, InterpolationMode.HighQualityBicubic);
        protected void DrawImageQualityAlpha(int PosX, int PosY, int Width, int Height, TDDrawImage Image) => Scale(Image, PosX, PosY, Width, Height, Filter.None, 0, false, InterpolationMode.HighQualityBicubic);

        /// <summary>Draws the laid-out text at (PosX, PosY), cut to the clip rectangle.</summary>
        protected void DrawImageLetter(TDDrawImageLetter Letter, int PosX, int PosY, int ClipX, int ClipY, int ClipWidth, int ClipHeight)
        {
            G.CompositingMode = CompositingMode.SourceOver;
            Letter?.Draw(G, PosX, PosY, new Rectangle(ClipX, ClipY, ClipWidth, ClipHeight), null);
        }
        /// <summary>As DrawImageLetter, all in one colour.</summary>
        protected void DrawImageLetterShadow(TDDrawImageLetter Letter, int PosX, int PosY, int ClipX, int ClipY, int ClipWidth, int ClipHeight, uint Color)
        {
            G.CompositingMode = CompositingMode.SourceOver;
            Letter?.Draw(G, PosX, PosY, new Rectangle(ClipX, ClipY, ClipWidth, ClipHeight), Color);
        }
        protected void DrawTextLine(Font Font, string Text, int PosX, int PosY, uint Color)
        {
            if (string.IsNullOrEmpty(Text)) return;
            G.CompositingMode = CompositingMode.SourceOver;
            using (SolidBrush Brush = new SolidBrush(C(Color))) G.DrawString(Text, Font, Brush, PosX, PosY, TDDrawLetterLibrary.Format);
        }
        protected int GetTextWidth(Font Font, string Text) => TDDrawLetterLibrary.MeasureWidth(Font, Text);
        /// <summary>The colour with Delta added to its red, green and blue (kept within 0..255).</summary>
        protected uint GetColorU(uint Color, int Delta)
        {
            uint Result = Color & 0xFF000000;
            for (int Shift = 0; Shift < 24; Shift += 8) Result |= (uint)Math.Max(0, Math.Min(255, (int)((Color >> Shift) & 0xFF) + Delta)) << Shift;
            return Result;
        }
        /// <summary>Copies a part of the buffer into the image at (ImageX, ImageY).</summary>
        protected void CopyToImage(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY)
        {
            MakeBuffer();
            using (Graphics Graphics = Graphics.FromImage(Image.Bitmap))
            {
                Graphics.CompositingMode = CompositingMode.SourceCopy;
                Graphics.DrawImage(MyBuffer, new Rectangle(ImageX, ImageY, Width, Height), PosX, PosY, Width, Height, GraphicsUnit.Pixel);
            }
        }

        //#####
        // Hooks
        //#####
        protected virtual void OnPaint() { }
        protected virtual void OnResize() { }
        protected virtual void OnMouseMove(bool Activated) { }
        protected virtual void OnMouseMoveDown() { }
        protected virtual void OnMouseDown(MouseButtons Button) { }
        protected virtual void OnMouseUp(MouseButtons Button) { }
        protected virtual void OnMouseLeave() { }
        protected virtual void OnMouseWheelX() { }
        protected virtual void OnMouseWheelY() { }
        /// <summary>MyScroll moved while auto-scrolling; repaints unless overridden.</summary>
        protected virtual void OnAutoScroll() => DrawControl();

        internal void RunAutoScroll() => OnAutoScroll();

        /// <summary>The mouse is over the control.</summary>
        private protected bool MouseInside() => MyMouseLocation.X >= 0 && MyMouseLocation.Y >= 0 && MyMouseLocation.X < Width && MyMouseLocation.Y < Height;

        /// <summary>A mouse move where the mouse is now, for TDDrawDevice.UpdateMouseMove.</summary>
        internal void MouseMoveUpdate()
        {
            if (IsHandleCreated) MyMouseLocation = PointToClient(Cursor.Position);
            OnMouseMove(false);
        }

        //#####
        // Window events
        //#####
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!MyDrawn || MyBuffer == null || MyBuffer.Size != ClientSize) PaintBuffer();
            e.Graphics.DrawImage(MyBuffer, 0, 0, MyBuffer.Width, MyBuffer.Height);
            base.OnPaint(e);
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            MyDisplayRect = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
            MakeBuffer();
            MyScroll?.Update();
            OnResize();
            DrawControl();
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            DrawControl();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool Activated = !MyActivated;
            MyActivated = true;
            TDDrawDevice.MyMouseControl = this;
            MyMouseLocation = e.Location;
            MyMouseEventArgs = e;
            if (e.Button != MouseButtons.None) OnMouseMoveDown();
            else OnMouseMove(Activated);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!string.IsNullOrEmpty(TipText)) TDTipWindow.HideTip();
            // The focus brings the wheel to this control.
            if (CanFocus) Focus();
            MyMouseLocation = e.Location;
            MyMouseEventArgs = e;
            MyMouseButton = e.Button;
            OnMouseDown(e.Button);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MyMouseLocation = e.Location;
            MyMouseEventArgs = e;
            OnMouseUp(e.Button);
            MyMouseButton = MouseButtons.None;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MyActivated = false;
            if (TDDrawDevice.MyMouseControl == this) TDDrawDevice.MyMouseControl = null;
            if (!string.IsNullOrEmpty(TipText)) TDTipWindow.HideTip();
            OnMouseLeave();
        }
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            // Not after a click that disabled the control or opened a modal window.
            if (!string.IsNullOrEmpty(TipText) && Enabled) TDTipWindow.ShowTip(new TDTipItem { ScreenPoint = PointToScreen(Point.Empty), ScreenSize = Size, Text = TipText }, 0);
        }
        /// <summary>The wheel scrolls down by positive steps; with Shift held it scrolls sideways.</summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int Delta = -e.Delta / 120;
            if (Delta == 0) Delta = -Math.Sign(e.Delta);
            if ((ModifierKeys & Keys.Shift) != 0)
            {
                MyMouseWheelXDelta = Delta;
                OnMouseWheelX();
                return;
            }
            MyMouseWheelYDelta = Delta;
            OnMouseWheelY();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MyGraphics?.Dispose();
                MyBuffer?.Dispose();
                MyGraphics = null;
                MyBuffer = null;
            }
            base.Dispose(disposing);
        }
    }
}
