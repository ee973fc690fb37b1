/*
 * Paints the editable view of a page into the control. DrawPageWriteable stacks the page lines
 * from the top padding down, minus the scroll offset. Each line paints its left pad strip and then
 * its items from left to right. Each item paints, in order, its shadow, hover tint, background and
 * border, an optional page image behind or in front, and its content (image, player or text).
 * After the page, the selected item or line gets its guide lines and field buttons, then any move
 * in progress and the value box are painted. Item sizes are scaled by MyWriteableZoomFactor and
 * truncated to int, and later calls paint over earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using TDMedia;
using TDMediaPlayer;

namespace MiveTix
{
public partial class MiveTixPageControl : TDDrawControl
{
/// <summary>
/// Paints an image item inside its content box. With no image yet, it centres either the error
/// image or the current wait animation frame. With an image whose size differs from the box, it
/// stretches the image with the Fast* calls and then centres the wait frame over it. With an exact
/// size match, it draws unscaled. The item shadow is only painted here when the page item has no
/// background, because DrawPageItem already paints a background-shaped shadow.
/// </summary>
private void DrawPageItemImage(TDHelpPageItem PageItem, TDHelpImage Item, int PosX, int PosY, int Width, int Height)
{
TDDrawImage Image = Item.Image;
if (Image == null)
{
// A failed image load shows the error image. Otherwise the wait animation is shown, since the
// image is still missing.
if (Item.ImageMemory.Error)
{
//ERROR
PosX += (Width - MyPlayerErrorImage.Width) / 2;
// Centring example: a 200 wide box and a 48 wide error image give PosX += 76. An image larger than
// the box gives a negative offset, so it overhangs on both sides.
PosY += (Height - MyPlayerErrorImage.Height) / 2;
DrawImageShadowAlphaColorAlpha(MyPlayerErrorImage, PosX + MyPlayerErrorShadowLocation.X, PosY + MyPlayerErrorShadowLocation.Y, 1082163328);
DrawImageAlpha(MyPlayerErrorImage, PosX, PosY);
}
else
{
PosX += (Width - MyWriteableWaitImageSize.Width) / 2;
PosY += (Height - MyWriteableWaitImageSize.Height) / 2;
// The wait image is a horizontal strip of equal frames. WaitIndex picks the source x, so WaitIndex
// 3 with 32 wide frames reads from x = 96.
DrawImageShadowAlphaColorAlpha(PosX + MyWriteableWaitShadowLocation.X, PosY + MyWriteableWaitShadowLocation.Y, MyWriteableWaitImageSize.Width, MyWriteableWaitImageSize.Height, MyWriteableWaitImage, Item.WaitIndex * MyWriteableWaitImageSize.Width, 0, 1082163328);
DrawImageAlpha(PosX, PosY, MyWriteableWaitImageSize.Width, MyWriteableWaitImageSize.Height, MyWriteableWaitImage, Item.WaitIndex * MyWriteableWaitImageSize.Width, 0);
}
}
else
{
// The cast truncates toward zero, so a shadow offset of 3 at zoom 1.5 becomes 4 (4.5 truncated).
int ShadowLocX = (int)(PageItem.ShadowLocation.X * MyWriteableZoomFactor);
int ShadowLocY = (int)(PageItem.ShadowLocation.Y * MyWriteableZoomFactor);
// A size mismatch, for example at a zoom other than the image's own, takes the stretching path.
if (Image.Width != Width || Image.Height != Height)
{
switch (Item.ImageMode)
{
// The drawing mode picks the shadow shape. Copy shadows are a solid rectangle, while Transparent
// and Alpha shadows follow the image's own shape. A mode outside these three paints nothing in
// either branch.
case TDDrawMode.Copy:
if (PageItem.UseShadow && !PageItem.UseBackground)
{
FillRectangle(PosX + ShadowLocX, PosY + ShadowLocY, Width, Height, PageItem.ShadowColor);
}
DrawImageFast(Image, PosX, PosY, Width, Height);
break;
case TDDrawMode.Transparent:
if (PageItem.UseShadow && !PageItem.UseBackground)
{
DrawImageFastShadowTransparent(Image, PosX + ShadowLocX, PosY + ShadowLocY, Width, Height, PageItem.ShadowColor);
}
DrawImageFastTransparent(Image, PosX, PosY, Width, Height);
break;
case TDDrawMode.Alpha:
if (PageItem.UseShadow && !PageItem.UseBackground)
{
DrawImageFastShadowAlpha(Image, PosX + ShadowLocX, PosY + ShadowLocY, Width, Height, PageItem.ShadowColor);
}
DrawImageFastAlpha(Image, PosX, PosY, Width, Height);
break;
default: break;
}
// After the stretched draw, the wait frame is centred over the box with the same strip indexing as
// the no-image case.
PosX += (Width - MyWriteableWaitImageSize.Width) / 2;
PosY += (Height - MyWriteableWaitImageSize.Height) / 2;
DrawImageShadowAlphaColorAlpha(PosX + MyWriteableWaitShadowLocation.X, PosY + MyWriteableWaitShadowLocation.Y, MyWriteableWaitImageSize.Width, MyWriteableWaitImageSize.Height, MyWriteableWaitImage, Item.WaitIndex * MyWriteableWaitImageSize.Width, 0, 1082163328);
DrawImageAlpha(PosX, PosY, MyWriteableWaitImageSize.Width, MyWriteableWaitImageSize.Height, MyWriteableWaitImage, Item.WaitIndex * MyWriteableWaitImageSize.Width, 0);
}
else
{
// Sizes match here, so the calls without width and height draw the image at its own size.
switch (Item.ImageMode)
{
case TDDrawMode.Copy:
if (PageItem.UseShadow && !PageItem.UseBackground)
{
FillRectangle(PosX + ShadowLocX, PosY + ShadowLocY, Image.Width, Image.Height, PageItem.ShadowColor);
}
DrawImage(Image, PosX, PosY);
break;
case TDDrawMode.Transparent:
if (PageItem.UseShadow && !PageItem.UseBackground)
{
DrawImageShadowTransparent(Image, PosX + ShadowLocX, PosY + ShadowLocY, PageItem.ShadowColor);
}
DrawImageTransparent(Image, PosX, PosY);
break;
case TDDrawMode.Alpha:
if (PageItem.UseShadow && !PageItem.UseBackground)
{
DrawImageShadowAlpha(Image, PosX + ShadowLocX, PosY + ShadowLocY, PageItem.ShadowColor);
}
DrawImageAlpha(Image, PosX, PosY);
break;
default: break;
}
}
}
}
/// <summary>
/// Paints a player item. When this player is the one in MyPlayerItem, drawing goes to
/// DrawPlayerImage with the shadow flag and the zoomed shadow offset. Otherwise it paints the
/// item's preview image, or a filled rectangle in the player's colour when there is none, and
/// centres the error image on top when the player reports an error.
/// </summary>
private void DrawPageItemPlayer(TDHelpPageItem PageItem, TDHelpPlayer Item, int PosX, int PosY, int Width, int Height)
{
TDHelpPlayerItem PlayItem = Item.Item;
if (MyPlayerItem == PlayItem)
{
//DRAW PLAYING
DrawPlayerImage(PageItem.UseShadow && !PageItem.UseBackground, (int)(PageItem.ShadowLocation.X * MyWriteableZoomFactor), (int)(PageItem.ShadowLocation.Y * MyWriteableZoomFactor));
}
else
{
if (Item.Image != null)
{
DrawPageItemImage(PageItem, Item.Image, PosX, PosY, Width, Height);
// When the preview image itself failed, DrawPageItemImage has already centred the error image.
// Returning here avoids drawing it a second time for a player error.
if (Item.Image.ImageMemory.Error)
{
return;
}
}
else
{
if (PageItem.UseShadow && !PageItem.UseBackground)
{
int ShadowLocX = (int)(PageItem.ShadowLocation.X * MyWriteableZoomFactor);
int ShadowLocY = (int)(PageItem.ShadowLocation.Y * MyWriteableZoomFactor);
FillRectangle(PosX + ShadowLocX, PosY + ShadowLocY, Width, Height, PageItem.ShadowColor);
}
// With no preview image, the whole content box is filled with the player item's colour.
FillRectangle(PosX, PosY, Width, Height, PlayItem.Color);
}
if (PlayItem.Error)
{
PosX += (Width - MyPlayerErrorImage.Width) / 2;
PosY += (Height - MyPlayerErrorImage.Height) / 2;
DrawImageShadowAlphaColorAlpha(MyPlayerErrorImage, PosX + MyPlayerErrorShadowLocation.X, PosY + MyPlayerErrorShadowLocation.Y, 1082163328);
DrawImageAlpha(MyPlayerErrorImage, PosX, PosY);
}
}
}
/// <summary>
/// Paints a text item. Left and Top are the zoomed inner item offsets. PosX, PosY, Width and Height
/// describe the full box that is passed on to the letter drawing calls. The shadow copy is drawn
/// first, shifted by the zoomed shadow offset, so the text lands on top of it.
/// </summary>
private void DrawPageItemText(TDHelpPageItem PageItem, int Left, int Top, int PosX, int PosY, int Width, int Height)
{
TDHelpText Item = (TDHelpText)PageItem.Item;
if (PageItem.UseShadow && !PageItem.UseBackground)
{
int ShadowLocX = (int)(PageItem.ShadowLocation.X * MyWriteableZoomFactor);
int ShadowLocY = (int)(PageItem.ShadowLocation.Y * MyWriteableZoomFactor);
DrawImageLetterShadow(Item.DrawImageLetter, PosX + Left + ShadowLocX, PosY + Top + ShadowLocY, PosX, PosY, Width, Height, PageItem.ShadowColor);
}
DrawImageLetter(Item.DrawImageLetter, PosX + Left, PosY + Top, PosX, PosY, Width, Height);
}
/// <summary>
/// Paints the page item's decorative image inside the box given by DrawPageItem. DisplayImage is
/// read as a strip of frames each DisplayItemWidth wide, and ImageIndex picks the frame. Nothing is
/// drawn until the memory holds a display image.
/// </summary>
private void DrawPageImage(TDHelpPageItem Item, int PosX, int PosY, int Width, int Height)
{
TDHelpImageMemory Memory = Item.ImageMemory;
TDDrawImage DisplayImage = Memory.DisplayImage;
if (DisplayImage == null)
{
return;
}
// ImagePosX/Y and the shadow offset are zoomed. The display image dimensions are used as they are.
int ShadowLocX = (int)(Item.ImageShadowLocation.X * MyWriteableZoomFactor);
int ShadowLocY = (int)(Item.ImageShadowLocation.Y * MyWriteableZoomFactor);
int LocX = (int)(Item.ImagePosX * MyWriteableZoomFactor);
int LocY = (int)(Item.ImagePosY * MyWriteableZoomFactor);
int ItemWidth = Memory.DisplayItemWidth;
PosX += LocX;
PosY += LocY;
//CLIP POSITION TO CONTROL SIZE
if (Width > LocX + ItemWidth)
{
Width = ItemWidth;
}
else
{
Width -= LocX;
}
// Height is clipped the same way against the display image height.
if (Height > LocY + DisplayImage.Height)
{
Height = DisplayImage.Height;
}
else
{
Height -= LocY;
}
switch (Memory.DisplayImageMode)
{
case TDDrawMode.Copy:
if (Item.UseImageShadow)
{
// Shadow colours at or above 0xFF000000 use the plain shadow call. Lower values use the
// ...Alpha/ColorAlpha variant of the same shape.
if (Item.ImageShadowColor >= 0xFF000000u)
{
FillRectangle(PosX + ShadowLocX, PosY + ShadowLocY, Width, Height, Item.ImageShadowColor);
}
else
{
FillRectangleAlpha(PosX + ShadowLocX, PosY + ShadowLocY, Width, Height, Item.ImageShadowColor);
}
}
// The source x is ImageIndex * ItemWidth. For example, frame 2 of 40 wide frames starts at x = 80.
DrawImage(PosX, PosY, Width, Height, DisplayImage, Item.ImageIndex * ItemWidth, 0);
break;
case TDDrawMode.Transparent:
if (Item.UseImageShadow)
{
if (Item.ImageShadowColor >= 0xFF000000u)
{
DrawImageShadowTransparent(PosX + ShadowLocX, PosY + ShadowLocY, Width, Height, DisplayImage, Item.ImageIndex * ItemWidth, 0, Item.ImageShadowColor);
}
else
{
DrawImageShadowTransparentColorAlpha(PosX + ShadowLocX, PosY + ShadowLocY, Width, Height, DisplayImage, Item.ImageIndex * ItemWidth, 0, Item.ImageShadowColor);
}
}
DrawImageTransparent(PosX, PosY, Width, Height, DisplayImage, Item.ImageIndex * ItemWidth, 0);
break;
case TDDrawMode.Alpha:
if (Item.UseImageShadow)
{
if (Item.ImageShadowColor >= 0xFF000000u)
{
DrawImageShadowAlpha(PosX + ShadowLocX, PosY + ShadowLocY, Width, Height, DisplayImage, Item.ImageIndex * ItemWidth, 0, Item.ImageShadowColor);
}
else
{
DrawImageShadowAlphaColorAlpha(PosX + ShadowLocX, PosY + ShadowLocY, Width, Height, DisplayImage, Item.ImageIndex * ItemWidth, 0, Item.ImageShadowColor);
}
}
DrawImageAlpha(PosX, PosY, Width, Height, DisplayImage, Item.ImageIndex * ItemWidth, 0);
break;
default: break;
}
}
/// <summary>
/// Lays out and paints one page item within its column of the line (PosX, PosY, Width, Height). The
/// outer box is the zoomed content size plus the ItemLeft/Right/Top/Bottom insets, placed inside
/// the border padding according to the alignment. The order is shadow, hover, background/border,
/// back image, content, then foreground image.
/// </summary>
private void DrawPageItem(TDHelpPageItem Item, int PosX, int PosY, int Width, int Height)
{
int BorderPadLeft = (int)(Item.BorderPadding.Left * MyWriteableZoomFactor);
int BorderPadRight = (int)(Item.BorderPadding.Right * MyWriteableZoomFactor);
int BorderPadTop = (int)(Item.BorderPadding.Top * MyWriteableZoomFactor);
int BorderPadBottom = (int)(Item.BorderPadding.Bottom * MyWriteableZoomFactor);
int ItemLeft = (int)(Item.ItemLeft * MyWriteableZoomFactor);
int ItemRight = (int)(Item.ItemRight * MyWriteableZoomFactor);
int ItemTop = (int)(Item.ItemTop * MyWriteableZoomFactor);
int ItemBottom = (int)(Item.ItemBottom * MyWriteableZoomFactor);
int LocX = PosX + BorderPadLeft;
int LocY = PosY + BorderPadTop;
int ItemWidth = (int)(Item.Item.ItemWidth * MyWriteableZoomFactor);
int ItemHeight = (int)(Item.Item.ItemHeight * MyWriteableZoomFactor);
// Content sizes are kept at least 1, so a tiny item at a small zoom still has a box.
if (ItemWidth < 1) { ItemWidth = 1; }
if (ItemHeight < 1) { ItemHeight = 1; }
int TotalWidth = ItemWidth + ItemLeft + ItemRight;
int TotalHeight = ItemHeight + ItemTop + ItemBottom;
// Center and Right move the box; any other value keeps it at the left pad.
switch (Item.AlignmentHorizontal)
{
case TDHelpPagePosition.Center:
// Example: PosX 100, Width 200, pads 10 and 10, TotalWidth 80 gives LocX = 100 + 10 + (200 - 20 -
// 80) / 2 = 160. For Right the same numbers give 100 + 200 - 10 - 80 = 210. Integer division drops
// odd half pixels.
LocX = PosX + BorderPadLeft + (Width - BorderPadLeft - BorderPadRight - TotalWidth) / 2;
break;
case TDHelpPagePosition.Right:
LocX = PosX + Width - BorderPadRight - TotalWidth;
break;
default: break;
}
// Center and Bottom move the box; any other value keeps it at the top pad.
switch (Item.AlignmentVertical)
{
case TDHelpPagePosition.Center:
LocY = PosY + BorderPadTop + (Height - BorderPadTop - BorderPadBottom - TotalHeight) / 2;
break;
case TDHelpPagePosition.Bottom:
LocY = PosY + Height - BorderPadBottom - TotalHeight;
break;
default: break;
}
int ShadowLocX = (int)(Item.ShadowLocation.X * MyWriteableZoomFactor);
int ShadowLocY = (int)(Item.ShadowLocation.Y * MyWriteableZoomFactor);
int RoundSizeX = (int)(Item.RoundSize.Width * MyWriteableZoomFactor);
int RoundSizeY = (int)(Item.RoundSize.Height * MyWriteableZoomFactor);
// Round sizes are raised to at least 1 before they reach the rounded rectangle calls.
if (RoundSizeX < 1) { RoundSizeX = 1; }
if (RoundSizeY < 1) { RoundSizeY = 1; }
//DRAW SHADOW
if (Item.UseShadow)
{
// With a background, the shadow is a filled copy of the box. With only a border, it is an outlined
// copy. With neither, no box shadow is drawn here, and the content draw methods paint their own
// shadows instead.
if (Item.UseBackground)
{
if (Item.UseRound)
{
FillRectangleRound(LocX + ShadowLocX, LocY + ShadowLocY, TotalWidth, TotalHeight, RoundSizeX, RoundSizeY, Item.ShadowColor);
}
else
{
FillRectangle(LocX + ShadowLocX, LocY + ShadowLocY, TotalWidth, TotalHeight, Item.ShadowColor);
}
}
else if (Item.UseBorder)
{
if (Item.UseRound)
{
DrawRectangleRoundSize(LocX + ShadowLocX, LocY + ShadowLocY, TotalWidth, TotalHeight, RoundSizeX, RoundSizeY, MyWriteableBorderSize, Item.ShadowColor);
}
else
{
DrawBorderLine(LocX + ShadowLocX, LocY + ShadowLocY, TotalWidth, TotalHeight, MyWriteableBorderSize, MyWriteableBorderSize, MyWriteableBorderSize, MyWriteableBorderSize, Item.ShadowColor);
}
}
}
//DRAW HOVER
if (MySelectItem != Item && MyHoverItem == Item && MyHoverIndex == HOVERITEM)
{
//HOVER
FillRectangleAlpha(PosX, PosY, Width, Height, MyHoverAlphaColor);
// The hover tint covers the whole column, not just the aligned box, and is skipped for the
// selected item.
DrawRectangle(PosX, PosY, Width, Height, MyHoverBorderColor);
}
//DRAW BACKGROUND
if (Item.UseRound)
{
if (Item.UseBackground)
{
FillRectangleRound(LocX, LocY, TotalWidth, TotalHeight, RoundSizeX, RoundSizeY, Item.BackColor);
}
if (Item.UseBorder)
{
DrawRectangleRoundSize(LocX, LocY, TotalWidth, TotalHeight, RoundSizeX, RoundSizeY, MyWriteableBorderSize, Item.BorderColor);
}
}
else
{
if (Item.UseBackground)
{
FillRectangle(LocX, LocY, TotalWidth, TotalHeight, Item.BackColor);
}
if (Item.UseBorder)
{
DrawBorderLine(LocX, LocY, TotalWidth, TotalHeight, MyWriteableBorderSize, MyWriteableBorderSize, MyWriteableBorderSize, MyWriteableBorderSize, Item.BorderColor);
}
}
//DRAW IMAGE
if (Item.UseImage && !Item.UseImageForeground)
{
// With UseImageForeground off, the page image is painted before the content, so the content covers
// it. With it on, the image is painted after the content at the end of this method.
DrawPageImage(Item, LocX, LocY, TotalWidth, TotalHeight);
}
//DRAW ITEM
switch (Item.Item.Type)
{
// Image and player content get the box moved in by the insets, with the content size. Text gets
// the outer box plus the insets as separate values.
case TDHelpPageType.Image: DrawPageItemImage(Item, (TDHelpImage)Item.Item, LocX + ItemLeft, LocY + ItemTop, ItemWidth, ItemHeight); break;
case TDHelpPageType.Player: DrawPageItemPlayer(Item, (TDHelpPlayer)Item.Item, LocX + ItemLeft, LocY + ItemTop, ItemWidth, ItemHeight); break;
case TDHelpPageType.Text: DrawPageItemText(Item, ItemLeft, ItemTop, LocX, LocY, TotalWidth, TotalHeight); break;
default: break;
}
//DRAW IMAGE FOREGROUND
if (Item.UseImage && Item.UseImageForeground)
{
DrawPageImage(Item, LocX, LocY, TotalWidth, TotalHeight);
}
}
/// <summary>
/// Paints the selection guides for the selected item. The column edges, the padded box edges and
/// the rectangle are drawn, and the piece matching MyHoverIndex (the item body or a size or border
/// handle) uses its Hover variant. Then the visible field buttons are painted. In edit mode, alpha
/// guides are drawn around the outer padded box and again around the aligned content box.
/// </summary>
private void DrawPageItemSelect(TDHelpPageItem Item, int PosX, int PosY, int Height)
{
int BorderPadLeft = (int)(Item.BorderPadding.Left * MyWriteableZoomFactor);
int BorderPadRight = (int)(Item.BorderPadding.Right * MyWriteableZoomFactor);
int BorderPadTop = (int)(Item.BorderPadding.Top * MyWriteableZoomFactor);
int BorderPadBottom = (int)(Item.BorderPadding.Bottom * MyWriteableZoomFactor);
int Width = (int)(Item.Width * MyWriteableZoomFactor);
int LocX = PosX + BorderPadLeft;
int LocY = PosY + BorderPadTop;
// TotalWidth and TotalHeight here are the column less its border padding. Further down, edit mode
// reuses them for the content box.
int TotalWidth = Width - BorderPadLeft - BorderPadRight;
int TotalHeight = Height - BorderPadTop - BorderPadBottom;
// Each hover case draws the same set of guides with the hovered one moved to its Hover variant.
// That variant is painted last, so it lands on top.
switch (MyHoverIndex)
{
case HOVERITEM:
if (MyHoverItem == Item)
{
DrawLineLeftSelect(PosX);
DrawLineRightSelect(PosX + Width - 1);
DrawLineXSelect(LocY);
DrawLineXSelect(LocY + TotalHeight - 1);
DrawLineYSelect(LocX);
DrawLineYSelect(LocX + TotalWidth - 1);
DrawRectangleSelectHover(PosX, PosY, Width, Height);
}
else
{
DrawRectangleSelect(PosX, PosY, Width, Height);
DrawLineLeftSelect(PosX);
DrawLineRightSelect(PosX + Width - 1);
DrawLineXSelect(LocY);
DrawLineXSelect(LocY + TotalHeight - 1);
DrawLineYSelect(LocX);
DrawLineYSelect(LocX + TotalWidth - 1);
}
break;
case HOVERITEMSIZELEFT:
DrawRectangleSelect(PosX, PosY, Width, Height);
DrawLineRightSelect(PosX + Width - 1);
DrawLineXSelect(LocY);
DrawLineXSelect(LocY + TotalHeight - 1);
DrawLineYSelect(LocX);
DrawLineYSelect(LocX + TotalWidth - 1);
DrawLineLeftSelectHover(PosX);
break;
case HOVERITEMSIZERIGHT:
DrawRectangleSelect(PosX, PosY, Width, Height);
DrawLineLeftSelect(PosX);
DrawLineXSelect(LocY);
DrawLineXSelect(LocY + TotalHeight - 1);
DrawLineYSelect(LocX);
DrawLineYSelect(LocX + TotalWidth - 1);
DrawLineRightSelectHover(PosX + Width - 1);
break;
case HOVERITEMBORDERLEFT:
DrawRectangleSelect(PosX, PosY, Width, Height);
DrawLineLeftSelect(PosX);
DrawLineRightSelect(PosX + Width - 1);
DrawLineXSelect(LocY);
DrawLineXSelect(LocY + TotalHeight - 1);
DrawLineYSelect(LocX + TotalWidth - 1);
DrawLineYSelectHover(LocX);
break;
case HOVERITEMBORDERRIGHT:
DrawRectangleSelect(PosX, PosY, Width, Height);
DrawLineLeftSelect(PosX);
DrawLineRightSelect(PosX + Width - 1);
DrawLineXSelect(LocY);
DrawLineXSelect(LocY + TotalHeight - 1);
DrawLineYSelect(LocX);
DrawLineYSelectHover(LocX + TotalWidth - 1);
break;
case HOVERITEMBORDERTOP:
DrawRectangleSelect(PosX, PosY, Width, Height);
DrawLineLeftSelect(PosX);
DrawLineRightSelect(PosX + Width - 1);
DrawLineXSelect(LocY + TotalHeight - 1);
DrawLineYSelect(LocX);
DrawLineYSelect(LocX + TotalWidth - 1);
DrawLineXSelectHover(LocY);
break;
case HOVERITEMBORDERBOTTOM:
DrawRectangleSelect(PosX, PosY, Width, Height);
DrawLineLeftSelect(PosX);
DrawLineRightSelect(PosX + Width - 1);
DrawLineXSelect(LocY);
DrawLineYSelect(LocX);
DrawLineYSelect(LocX + TotalWidth - 1);
DrawLineXSelectHover(LocY + TotalHeight - 1);
break;
default:
if (MySelectEdit)
{
DrawRectangleAlpha(PosX, PosY, Width, Height, MySelectBorderAlphaColor);
// These guides start at coordinate 0 with a fixed length of 15000.
DrawLineXAlpha(0, LocY, 15000, MySelectBorderAlphaColor);
DrawLineXAlpha(0, LocY + TotalHeight - 1, 15000, MySelectBorderAlphaColor);
DrawLineYAlpha(LocX, 0, 15000, MySelectBorderAlphaColor);
DrawLineYAlpha(LocX + TotalWidth - 1, 0, 15000, MySelectBorderAlphaColor);
int ItemLeft = (int)(Item.ItemLeft * MyWriteableZoomFactor);
int ItemRight = (int)(Item.ItemRight * MyWriteableZoomFactor);
int ItemTop = (int)(Item.ItemTop * MyWriteableZoomFactor);
int ItemBottom = (int)(Item.ItemBottom * MyWriteableZoomFactor);
int ItemWidth = (int)(Item.Item.ItemWidth * MyWriteableZoomFactor);
int ItemHeight = (int)(Item.Item.ItemHeight * MyWriteableZoomFactor);
if (ItemWidth < 1) { ItemWidth = 1; }
if (ItemHeight < 1) { ItemHeight = 1; }
// The same alignment as in DrawPageItem is repeated, so the content guides line up with where the
// content was painted.
TotalWidth = ItemWidth + ItemLeft + ItemRight;
TotalHeight = ItemHeight + ItemTop + ItemBottom;
switch (Item.AlignmentHorizontal)
{
case TDHelpPagePosition.Center:
LocX = PosX + BorderPadLeft + (Width - BorderPadLeft - BorderPadRight - TotalWidth) / 2;
break;
case TDHelpPagePosition.Right:
LocX = PosX + Width - BorderPadRight - TotalWidth;
break;
default: break;
}
switch (Item.AlignmentVertical)
{
case TDHelpPagePosition.Center:
LocY = PosY + BorderPadTop + (Height - BorderPadTop - BorderPadBottom - TotalHeight) / 2;
break;
case TDHelpPagePosition.Bottom:
LocY = PosY + Height - BorderPadBottom - TotalHeight;
break;
default: break;
}
// The insets are added to reach the content origin, and the last two guide pairs mark the
// content's own width and height.
LocX += ItemLeft;
LocY += ItemTop;
DrawLineXAlpha(0, LocY, 15000, MySelectBorderAlphaColor);
DrawLineXAlpha(0, LocY + ItemHeight - 1, 15000, MySelectBorderAlphaColor);
DrawLineYAlpha(LocX, 0, 15000, MySelectBorderAlphaColor);
DrawLineYAlpha(LocX + ItemWidth - 1, 0, 15000, MySelectBorderAlphaColor);
}
else
{
DrawRectangleSelect(PosX, PosY, Width, Height);
DrawLineLeftSelect(PosX);
DrawLineRightSelect(PosX + Width - 1);
DrawLineXSelect(LocY);
DrawLineXSelect(LocY + TotalHeight - 1);
DrawLineYSelect(LocX);
DrawLineYSelect(LocX + TotalWidth - 1);
}
break;
}
//DRAW VALUE
if (MyFieldArray == null)
{
return;
}
// Field positions are stored unscrolled, so the scroll offset is subtracted here.
int ScrollX = MyScroll.PosX;
int ScrollY = MyScroll.PosY;
for (int i = 0; i < MyFieldArray.Length; i++)
{
TDField Field = MyFieldArray[i];
// A field whose Symbol is -1 ends this loop, so fields after it in the array are not drawn for an
// item.
if (Field.Symbol == -1)
{
break;
}
if (Field.Visible)
{
DrawButton(Field.ID, Field.PosX - ScrollX, Field.PosY - ScrollY, Field.Symbol);
}
}
}
/// <summary>
/// Paints the overlay for an item being moved. MyMoveIndex chooses which vertical edge of
/// MyMoveRect gets a guide: the right edge for 0 and 7, the left edge for 1 and 6. Any other index
/// adds no vertical guide. The horizontal guides, the centred symbol and the outline are drawn in
/// every case.
/// </summary>
private void DrawPageItemMove(TDHelpPageItem Item, int PosX, int PosY, int Height)
{
switch (MyMoveIndex)
{
case 0:
DrawLineYAlpha(MyMoveRect.Right, MyMoveRect.Y, MyMoveRect.Height, MyMoveAlphaColor);
break;
case 1:
DrawLineYAlpha(MyMoveRect.Left, MyMoveRect.Y, MyMoveRect.Height, MyMoveAlphaColor);
break;
case 6:
DrawLineYAlpha(MyMoveRect.Left, MyMoveRect.Y, MyMoveRect.Height, MyMoveAlphaColor);
break;
case 7:
DrawLineYAlpha(MyMoveRect.Right, MyMoveRect.Y, MyMoveRect.Height, MyMoveAlphaColor);
break;
}
// The symbol is centred in the left page padding and shifted by the horizontal scroll.
// MyMoveSymbolIndex picks its frame from MyImageItemSize-wide cells in MyImageStrip.
int SymbolPosX = (MyPagePadding.Left - MyImageItemSize.Width) / 2 - MyScroll.PosX;
int SymbolPosY = MyMoveRect.Y + (MyMoveRect.Height - MyImageItemSize.Height) / 2;
DrawLineXAlpha(0, MyMoveRect.Top, 15000, MyMoveAlphaColor);
DrawLineXAlpha(0, MyMoveRect.Bottom, 15000, MyMoveAlphaColor);
DrawImageTransparent(SymbolPosX, SymbolPosY, MyImageItemSize.Width, MyImageItemSize.Height, MyImageStrip, MyMoveSymbolIndex * MyImageItemSize.Width, 0);
DrawRectangleAlpha(PosX, PosY, Item.Width, Height, MyMoveAlphaColor);
}
/// <summary>
/// Paints one page line. When the pad strip is on screen and the view is not read-only, it paints
/// the left pad strip unless the line itself is selected with no item selected. Then the items are
/// placed from left to right after the pad, each in a column of its zoomed Width.
/// </summary>
private void DrawPageLine(bool UseMove, TDHelpPageLine Item, int PosX, int PosY, int Width, int Height)
{
int PadLeft = MyPagePadding.Left;
//DRAW LINE BACKGROUND
if (PadLeft + PosX > 0 && !MyReadOnly)
{
// A selected line skips this strip, because DrawPageLineSelect paints its own rectangle over that
// area.
if (MySelectLine != Item || MySelectItem != null)
{
if (MyHoverLine == Item && MyHoverIndex == HOVERLINE)
{
//HOVER
FillRectangle(PosX, PosY, PadLeft, Height, MyHoverColor);
DrawRectangle(PosX, PosY, PadLeft, Height, MyHoverBorderColor);
}
else
{
FillRectangle(PosX, PosY, PadLeft, Height, MyLineBackColor);
DrawRectangle(PosX, PosY, PadLeft, Height, MyLineBorderColor);
}
}
}
//DRAW LINE ITEMS
PosX += PadLeft;
List<TDHelpPageItem> ItemList = Item.ItemList;
for (int i = 0; i < ItemList.Count; i++)
{
TDHelpPageItem PageItem = ItemList[i];
int ItemWidth = (int)(PageItem.Width * MyWriteableZoomFactor);
// Items ending at or left of x 0 are skipped, but their width still advances PosX.
if (PosX + ItemWidth > 0)
{
DrawPageItem(PageItem, PosX, PosY, ItemWidth, Height);
}
PosX += ItemWidth;
// Once PosX reaches the control width, the remaining items would start off screen, so the loop
// stops.
if (PosX >= Width)
{
break;
}
}
}
/// <summary>
/// Paints the selection for a line: the pad rectangle and the top and bottom guides, with the one
/// under the hover index as its Hover variant. Then the visible field buttons are painted and a
/// size box showing the unzoomed line Height is drawn.
/// </summary>
private void DrawPageLineSelect(TDHelpPageLine Item, int PosX, int PosY, int Width)
{
int PadLeft = MyPagePadding.Left;
int Height = (int)(Item.Height * MyWriteableZoomFactor);
switch (MyHoverIndex)
{
case HOVERLINE:
if (MyHoverLine == Item)
{
//HOVER
DrawLineXSelect(PosY);
DrawLineXSelect(PosY + Height - 1);
DrawRectangleSelectHover(PosX, PosY, PadLeft, Height);
}
else
{
DrawRectangleSelect(PosX, PosY, PadLeft, Height);
DrawLineXSelect(PosY);
DrawLineXSelect(PosY + Height - 1);
}
break;
case HOVERLINESIZETOP:
DrawRectangleSelect(PosX, PosY, PadLeft, Height);
DrawLineXSelect(PosY + Height - 1);
DrawLineXSelectHover(PosY);
break;
case HOVERLINESIZEBOTTOM:
DrawRectangleSelect(PosX, PosY, PadLeft, Height);
DrawLineXSelect(PosY);
DrawLineXSelectHover(PosY + Height - 1);
break;
default:
DrawRectangleSelect(PosX, PosY, PadLeft, Height);
DrawLineXSelect(PosY);
DrawLineXSelect(PosY + Height - 1);
break;
}
//DRAW VALUE
if (MyFieldArray == null)
{
return;
}
int ScrollX = MyScroll.PosX;
int ScrollY = MyScroll.PosY;
// Unlike the item loop, fields with Symbol -1 are skipped here rather than ending the loop.
for (int i = 0; i < MyFieldArray.Length; i++)
{
TDField Field = MyFieldArray[i];
if (Field.Symbol != -1 && Field.Visible)
{
DrawButton(Field.ID, Field.PosX - ScrollX, Field.PosY - ScrollY, Field.Symbol);
}
}
//DRAW SIZE
Width = MySizeLineWidth;
Height = MySizeLineHeight;
PosX = MyPagePadding.Left + 5;
PosY = 5;
FillRectangleAlpha(PosX + 5, PosY + 5, Width, Height, MySizeShadowColor);
FillRectangle(PosX, PosY, Width, Height, MySizeBackColor);
DrawRectangle(PosX, PosY, Width, Height, MySizeBorderColor);
DrawTextLine(MyFont, Item.Height.ToString(), PosX + MySizePadding.Left, PosY + MySizePadding.Top, MySizeTextColor);
PosX += MySizeLineWidth + 5;
// Source x MyImageItemSize.Width selects the strip's second cell, centred vertically beside the
// size box.
DrawImageTransparent(PosX, PosY + (MySizeLineHeight - MyImageItemSize.Height) / 2, MyImageItemSize.Width, MyImageItemSize.Height, MyImageStrip, MyImageItemSize.Width, 0);
}
/// <summary>
/// Paints the overlay for a line being moved. MyMoveIndex 2 and 5 put a guide on the bottom of
/// MyMoveRect, 3 and 4 on the top, and other indexes add none. Then the centred symbol and the pad
/// outline are drawn.
/// </summary>
private void DrawPageLineMove(TDHelpPageLine Item, int PosX, int PosY)
{
switch (MyMoveIndex)
{
case 2:
DrawLineXAlpha(0, MyMoveRect.Bottom, 15000, MyMoveAlphaColor);
break;
case 3:
DrawLineXAlpha(0, MyMoveRect.Top, 15000, MyMoveAlphaColor);
break;
case 4:
DrawLineXAlpha(0, MyMoveRect.Top, 15000, MyMoveAlphaColor);
break;
case 5:
DrawLineXAlpha(0, MyMoveRect.Bottom, 15000, MyMoveAlphaColor);
break;
}
int SymbolPosX = (MyPagePadding.Left - MyImageItemSize.Width) / 2 - MyScroll.PosX;
int SymbolPosY = MyMoveRect.Y + (MyMoveRect.Height - MyImageItemSize.Height) / 2;
DrawImageTransparent(SymbolPosX, SymbolPosY, MyImageItemSize.Width, MyImageItemSize.Height, MyImageStrip, MyMoveSymbolIndex * MyImageItemSize.Width, 0);
DrawRectangleAlpha(PosX, PosY, MyPagePadding.Left, Item.Height, MyMoveAlphaColor);
}
/// <summary>
/// Paints one field button: a rounded alpha shadow, then a rounded gradient fill and border. The
/// pressed colour set applies when this button's HoverIndex is hovered and the mouse is down, the
/// hover set when it is only hovered, and the normal set otherwise. The symbol cell is taken from
/// MyImageStrip at Symbol * MyImageItemSize.Width.
/// </summary>
private void DrawButton(int HoverIndex, int PosX, int PosY, int Symbol)
{
int Width = MyButtonSize.Width;
int Height = MyButtonSize.Height;
FillRectangleRoundAlpha(PosX + MyButtonShadowLocation.X, PosY + MyButtonShadowLocation.Y, Width, Height, MyButtonRoundLocation.X, MyButtonRoundLocation.Y, 0x20000000);
if (MyHoverIndex == HoverIndex)
{
if (MyMouseDown)
{
FillRectangleRoundXColorArray(PosX, PosY, Width, Height, MyButtonRoundLocation.X, MyButtonRoundLocation.Y, MyButtonDrawColorPress.ColorArray);
DrawRectangleRoundSize(PosX, PosY, Width, Height, MyButtonRoundLocation.X, MyButtonRoundLocation.Y, MyBorderSize, MyButtonDrawColorPress.End);
}
else
{
FillRectangleRoundXColorArray(PosX, PosY, Width, Height, MyButtonRoundLocation.X, MyButtonRoundLocation.Y, MyButtonDrawColorHover.ColorArray);
DrawRectangleRoundSize(PosX, PosY, Width, Height, MyButtonRoundLocation.X, MyButtonRoundLocation.Y, MyBorderSize, MyButtonDrawColorHover.End);
}
}
else
{
FillRectangleRoundXColorArray(PosX, PosY, Width, Height, MyButtonRoundLocation.X, MyButtonRoundLocation.Y, MyButtonDrawColor.ColorArray);
DrawRectangleRoundSize(PosX, PosY, Width, Height, MyButtonRoundLocation.X, MyButtonRoundLocation.Y, MyBorderSize, MyButtonDrawColor.End);
}
DrawImageAlpha(PosX + MyButtonSymbolLocation.X, PosY + MyButtonSymbolLocation.Y, MyImageItemSize.Width, MyImageItemSize.Height, MyImageStrip, MyImageItemSize.Width * Symbol, 0);
}
/// <summary>
/// Paints the value box, centred horizontally, showing MyMoveDisplayOriginal and MyMoveDisplayValue
/// separated by " / ".
/// </summary>
private void DrawMoveDisplay()
{
int LocX = (MyWidth - MyMoveDisplayWidth) / 2;
int LocY = 5;
int LocHeight = MySizeLineHeight;
// If the mouse is over the box's top spot (Y less than 5 + height + 5), the box moves to the
// bottom. For example, MyHeight 600 and height 24 give LocY = 571.
if (MyMouseLocation.Y < LocY + LocHeight + 5)
{
LocY = MyHeight - LocHeight - LocY;
}
FillRectangleAlpha(LocX + 5, LocY + 5, MyMoveDisplayWidth, LocHeight, MySizeShadowColor);
FillRectangle(LocX, LocY, MyMoveDisplayWidth, LocHeight, MySizeBackColor);
DrawRectangle(LocX, LocY, MyMoveDisplayWidth, LocHeight, MySizeBorderColor);
DrawTextLine(MyFont, MyMoveDisplayOriginal + " / " + MyMoveDisplayValue, LocX + MySizePadding.Left, LocY + MySizePadding.Top, MySizeTextColor);
}
/// <summary>
/// Entry point for this view. It paints the lines, then the selection, then the move overlay, then
/// the value box, so each layer covers the ones before it. Nothing is drawn without a page.
/// </summary>
private void DrawPageWriteable()
{
if (MyPage == null)
{
return;
}
int Width = MyWidth;
int Height = MyHeight;
int PosX = -MyScroll.PosX;
// Lines start below the top page padding, and both scroll offsets are subtracted, so content
// scrolls left and up.
int PosY = MyPagePadding.Top - MyScroll.PosY;
//DRAW PAGE
List<TDHelpPageLine> ItemList = MyPage.ItemList;
for (int i = 0; i < ItemList.Count; i++)
{
TDHelpPageLine Item = ItemList[i];
int LineHeight = (int)(Item.Height * MyWriteableZoomFactor);
// Lines that end at or above the top edge are skipped, but their height still advances PosY. The
// loop stops once PosY passes the control height.
if (PosY + LineHeight > 0)
{
DrawPageLine(false, Item, PosX, PosY, Width, LineHeight);
}
PosY += LineHeight;
if (PosY >= Height)
{
break;
}
}
//DRAW SELECT
if (MySelectItem != null)
{
// An item selection takes precedence over a line selection. The item overlay uses the selected
// line's zoomed height as its column height.
DrawPageItemSelect(MySelectItem, MySelectPosX - MyScroll.PosX, MySelectPosY - MyScroll.PosY, (int)(MySelectLine.Height * MyWriteableZoomFactor));
} else if (MySelectLine != null)
{
DrawPageLineSelect(MySelectLine, PosX, MySelectPosY - MyScroll.PosY, Width);
}
//DRAW MOVE
if (MyMoveItem != null)
{
// The move overlay follows the mouse: MyMoveLocation is added to the current mouse location to get
// where the item or line is drawn.
DrawPageItemMove(MyMoveItem, MyMoveLocation.X + MyMouseLocation.X, MyMoveLocation.Y + MyMouseLocation.Y, MyMoveLine.Height);
}
else if (MyMoveLine != null)
{
DrawPageLineMove(MyMoveLine, PosX, MyMoveLocation.Y + MyMouseLocation.Y);
}
//DRAW MOVE DISPLAY
if (MyMoveDisplay)
{
DrawMoveDisplay();
}
}
}
}
