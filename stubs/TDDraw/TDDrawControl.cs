// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using IOSystem;
using TDDraw;
using TDDrawUser;
using TDMedia;
using TDMediaPlayer;
using TDPicturePaint;
using TDTextWriter;

namespace TDDraw
{
    public class TDDrawControl
    {
        public TDDrawControl() { }
        public TDDrawControl(TDScroll Scroll) { }
        public uint BackColor { get; set; }
        public Padding BorderPadding { get; set; }
        public bool Enabled { get; set; }
        public int Height { get; set; }
        public int Index { get; set; }
        public Size MinimumSize { get; }
        protected bool MyActivated;
        protected List<TDDrawControl> MyChildList;
        protected TDDrawDevice MyDevice;
        protected Rectangle MyDisplayRect;
        protected Font MyFont;
        protected MouseButtons MyMouseButton;
        protected MouseEventArgs MyMouseEventArgs;
        protected Point MyMouseLocation;
        protected int MyMouseWheelXDelta;
        protected int MyMouseWheelYDelta;
        protected TDScroll MyScroll;
        public Region Region { get; }
        public Size Size { get; }
        public string TipText { get; set; }
        public int Width { get; set; }
        protected void CopyToImage(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY) { }
        protected void DrawBorderLine(int PosX, int PosY, int Width, int Height, int Left, int Top, int Right, int Bottom, uint Color) { }
        public void DrawControl() { }
        protected void DrawImage(TDDrawImage Image, int PosX, int PosY) { }
        protected void DrawImage(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY) { }
        protected void DrawImageAlpha(TDDrawImage Image, int PosX, int PosY) { }
        protected void DrawImageAlpha(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY) { }
        protected void DrawImageAlphaColor(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY, uint Color) { }
        protected void DrawImageFast(TDDrawImage Image, int PosX, int PosY, int Width, int Height) { }
        protected void DrawImageFastAlpha(TDDrawImage Image, int PosX, int PosY, int Width, int Height) { }
        protected void DrawImageFastShadowAlpha(TDDrawImage Image, int PosX, int PosY, int Width, int Height, uint Color) { }
        protected void DrawImageFastShadowTransparent(TDDrawImage Image, int PosX, int PosY, int Width, int Height, uint Color) { }
        protected void DrawImageFastTransparent(TDDrawImage Image, int PosX, int PosY, int Width, int Height) { }
        protected void DrawImageLetter(TDDrawImageLetter Letter, int PosX, int PosY, int ClipX, int ClipY, int ClipWidth, int ClipHeight) { }
        protected void DrawImageLetterShadow(TDDrawImageLetter Letter, int PosX, int PosY, int ClipX, int ClipY, int ClipWidth, int ClipHeight, uint Color) { }
        protected void DrawImageQuality(TDDrawMode Mode, int PosX, int PosY, int Width, int Height, TDDrawImage Image) { }
        protected void DrawImageQualityAlpha(int PosX, int PosY, int Width, int Height, TDDrawImage Image) { }
        protected void DrawImageShadowAlpha(TDDrawImage Image, int PosX, int PosY, uint Color) { }
        protected void DrawImageShadowAlpha(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY, uint Color) { }
        protected void DrawImageShadowAlphaColorAlpha(TDDrawImage Image, int PosX, int PosY, uint Color) { }
        protected void DrawImageShadowAlphaColorAlpha(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY, uint Color) { }
        protected void DrawImageShadowTransparent(TDDrawImage Image, int PosX, int PosY, uint Color) { }
        protected void DrawImageShadowTransparent(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY, uint Color) { }
        protected void DrawImageShadowTransparentColorAlpha(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY, uint Color) { }
        protected void DrawImageTransparent(TDDrawImage Image, int PosX, int PosY) { }
        protected void DrawImageTransparent(int PosX, int PosY, int Width, int Height, TDDrawImage Image, int ImageX, int ImageY) { }
        protected void DrawLineX(int PosX, int PosY, int Width, uint Color) { }
        protected void DrawLineXAlpha(int PosX, int PosY, int Width, uint Color) { }
        protected void DrawLineXColorArray(int PosX, int PosY, int Width, uint[] ColorArray) { }
        protected void DrawLineY(int PosX, int PosY, int Height, uint Color) { }
        protected void DrawLineYAlpha(int PosX, int PosY, int Height, uint Color) { }
        protected void DrawRectangle(int PosX, int PosY, int Width, int Height, uint Color) { }
        protected void DrawRectangleAlpha(int PosX, int PosY, int Width, int Height, uint Color) { }
        protected void DrawRectangleRound(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, uint Color) { }
        protected void DrawRectangleRoundSize(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, int Size, uint Color) { }
        protected void DrawTextLine(Font Font, string Text, int PosX, int PosY, uint Color) { }
        protected void FillBackground(uint Color) { }
        protected void FillRectangle(int PosX, int PosY, int Width, int Height, uint Color) { }
        protected void FillRectangleAlpha(int PosX, int PosY, int Width, int Height, uint Color) { }
        protected void FillRectangleRound(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, uint Color) { }
        protected void FillRectangleRoundAlpha(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, uint Color) { }
        protected void FillRectangleRoundXColorArray(int PosX, int PosY, int Width, int Height, int RoundX, int RoundY, uint[] ColorArray) { }
        protected void FillRectangleRoundXColorArray(int PosX, int PosY, int Width, int RoundX, int RoundY, uint[] ColorArray) { }
        protected uint GetColorU(uint Color, int Delta) { throw new NotImplementedException(); }
        protected int GetTextWidth(Font Font, string Text) { throw new NotImplementedException(); }
        protected virtual void OnAutoScroll() { }
        protected virtual void OnMouseDown(MouseButtons Button) { }
        protected virtual void OnMouseLeave() { }
        protected virtual void OnMouseMove(bool Activated) { }
        protected virtual void OnMouseMoveDown() { }
        protected virtual void OnMouseUp(MouseButtons Button) { }
        protected virtual void OnMouseWheelX() { }
        protected virtual void OnMouseWheelY() { }
        protected virtual void OnPaint() { }
        protected virtual void OnResize() { }
        public void UpdateList() { }
        public void UpdatePaint() { }
        public void UpdatePaint(bool Value) { }
    }
}
