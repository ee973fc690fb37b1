/*
 * Renders a help page in read-only mode, scaling every stored size and offset by
 * MyReadOnlyZoomFactor and truncating it to int. DrawPageReadOnly walks the page's lines top to
 * bottom, DrawPageLineReadOnly walks each line's items left to right, and DrawPageItemReadOnly
 * draws one item box. For each box it draws the shadow, background and border, an optional
 * decoration image, the content by type (image, player or text) and an action hint.
 * MyHoverPageItem, MyPlayerPageItem and MyMouseDown decide the hover lift that box and content
 * shadows share. After all lines, the hover symbol strip and the player strip are drawn on top.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using TDDraw;
using TDDrawUser;
using TDMedia;

namespace MiveTix
{
	public partial class MiveTixPageControl
	{
		// ==========================================================================
		// Item
		// ==========================================================================

		/// <summary>
		/// Malt ein Item Bild im ReadOnly-Modus
		/// </summary>
		private void DrawPageItemImageReadOnly(TDHelpPageItem PageItem, TDHelpImage Item, int PosX, int PosY, int Width, int Height)
		{
			// With no Image, the box shows either the error image or the current wait-animation
			// frame, centered with a shadow at a fixed offset, and the method returns.
			TDDrawImage Image = Item.Image;
			if (Image == null)
			{
				// Lade-Anzeige

				if (Item.ImageMemory.Error)
				{
					// Fehler Bild

					PosX += (Width - MyPlayerErrorImage.Width) / 2;
					// The centering subtracts before halving; a 200 px box with a 48 px image
					// starts the image 76 px in.
					PosY += (Height - MyPlayerErrorImage.Height) / 2;
					DrawImageShadowAlphaColorAlpha(MyPlayerErrorImage, PosX + MyPlayerErrorShadowLocation.X, PosY + MyPlayerErrorShadowLocation.Y, 0x40808080);
					DrawImageAlpha(MyPlayerErrorImage, PosX, PosY);
				}
				else
				{
					// Wait Bild

					PosX += (Width - MyReadOnlyWaitImageSize.Width) / 2;
					PosY += (Height - MyReadOnlyWaitImageSize.Height) / 2;
					// Item.WaitIndex picks the frame. Frames sit side by side in
					// MyReadOnlyWaitImage, each MyReadOnlyWaitImageSize.Width wide.
					DrawImageShadowAlphaColorAlpha(PosX + MyReadOnlyWaitShadowLocation.X, PosY + MyReadOnlyWaitShadowLocation.Y, MyReadOnlyWaitImageSize.Width, MyReadOnlyWaitImageSize.Height, MyReadOnlyWaitImage, Item.WaitIndex * MyReadOnlyWaitImageSize.Width, 0, 0x40808080);
					DrawImageAlpha(PosX, PosY, MyReadOnlyWaitImageSize.Width, MyReadOnlyWaitImageSize.Height, MyReadOnlyWaitImage, Item.WaitIndex * MyReadOnlyWaitImageSize.Width, 0);
				}
				return;
			}

			// Bild aktiv

			int PosShadowX = (int)(PageItem.ShadowLocation.X * MyReadOnlyZoomFactor);
			int PosShadowY = (int)(PageItem.ShadowLocation.Y * MyReadOnlyZoomFactor);
			// Shadow offsets are scaled by zoom. A picture casts its own shadow only when the item
			// has no background; otherwise DrawPageItemReadOnly draws the shadow behind the box.
			bool UseShadow = PageItem.UseShadow && !PageItem.UseBackground;
			// Hover lift: the caller has already moved the item up-left by the hover offset, so
			// twice that offset is added here. With shadow 3 and hover 2, the picture sits at -2
			// and its shadow at +5, so the gap grows from 3 to 7.
			if ((UseShadow) && (MyHoverPageItem == PageItem) && (MyPlayerPageItem != PageItem) && (!MyMouseDown) && (PageItem.Various != null))
			{
				if (PageItem.Various.UseHover)
				{
					int PosHoverX = (int)(PageItem.Various.HoverX * MyReadOnlyZoomFactor);
					int PosHoverY = (int)(PageItem.Various.HoverY * MyReadOnlyZoomFactor);
					PosShadowX += PosHoverX * 2;
					PosShadowY += PosHoverY * 2;
				}
			}

			// Zeichne Bild

			if ((Image.Width != Width) || (Image.Height != Height))
			{
				// resize Image

				TDDrawMode Mode = Item.ImageMode;
				// If the picture's size differs from the zoomed target, it is drawn scaled to
				// Width by Height with the Fast routines, and the wait animation is then overlaid
				// at its center.
				if (Mode == TDDrawMode.Copy)
				{
					if (UseShadow)
					{
						FillRectangle(PosX + PosShadowX, PosY + PosShadowY, Width, Height, PageItem.ShadowColor);
					}
					DrawImageFast(Image, PosX, PosY, Width, Height);
				}
				else if (Mode == TDDrawMode.Transparent)
				{
					if (UseShadow)
					{
						DrawImageFastShadowTransparent(Image, PosX + PosShadowX, PosY + PosShadowY, Width, Height, PageItem.ShadowColor);
					}
					DrawImageFastTransparent(Image, PosX, PosY, Width, Height);
				}
				else if (Mode == TDDrawMode.Alpha)
				{
					if (UseShadow)
					{
						DrawImageFastShadowAlpha(Image, PosX + PosShadowX, PosY + PosShadowY, Width, Height, PageItem.ShadowColor);
					}
					DrawImageFastAlpha(Image, PosX, PosY, Width, Height);
				}

				// Wait Bild

				PosX += (Width - MyReadOnlyWaitImageSize.Width) / 2;
				PosY += (Height - MyReadOnlyWaitImageSize.Height) / 2;
				DrawImageShadowAlphaColorAlpha(PosX + MyReadOnlyWaitShadowLocation.X, PosY + MyReadOnlyWaitShadowLocation.Y, MyReadOnlyWaitImageSize.Width, MyReadOnlyWaitImageSize.Height, MyReadOnlyWaitImage, Item.WaitIndex * MyReadOnlyWaitImageSize.Width, 0, 0x40808080);
				DrawImageAlpha(PosX, PosY, MyReadOnlyWaitImageSize.Width, MyReadOnlyWaitImageSize.Height, MyReadOnlyWaitImage, Item.WaitIndex * MyReadOnlyWaitImageSize.Width, 0);

			}
			else
			{
				// draw Picture

				switch (Item.ImageMode)
				{
					// At exact size the picture is drawn unscaled. Image modes other than these
					// three draw nothing.
					case TDDrawMode.Copy:
						if (UseShadow)
						{
							FillRectangle(PosX + PosShadowX, PosY + PosShadowY, Image.Width, Image.Height, PageItem.ShadowColor);
						}
						DrawImage(Image, PosX, PosY);
						break;

					case TDDrawMode.Transparent:
						if (UseShadow)
						{
							DrawImageShadowTransparent(Image, PosX + PosShadowX, PosY + PosShadowY, PageItem.ShadowColor);
						}
						DrawImageTransparent(Image, PosX, PosY);
						break;

					case TDDrawMode.Alpha:
						if (UseShadow)
						{
							DrawImageShadowAlpha(Image, PosX + PosShadowX, PosY + PosShadowY, PageItem.ShadowColor);
						}
						DrawImageAlpha(Image, PosX, PosY);
						break;
				}

			}
		}

		/// <summary>
		/// Malt ein Item Player im ReadOnly-Modus
		/// </summary>
		private void DrawPageItemPlayerReadOnly(TDHelpPageItem PageItem, TDHelpPlayer Item, int PosX, int PosY, int Width, int Height)
		{
			TDHelpPlayerItem Active = Item.Item;
			// If this item is the one the player holds, the player image is drawn with this item's
			// shadow settings, and the method returns before the error overlay.
			if (MyPlayerItem == Active)
			{
				// zeichne Playerbild

				DrawPlayerImage(PageItem.UseShadow && !PageItem.UseBackground, (int)(PageItem.ShadowLocation.X * MyReadOnlyZoomFactor), (int)(PageItem.ShadowLocation.Y * MyReadOnlyZoomFactor));
				return;

			}
			else if (Item.Image != null)
			{
				// zeichne Item Bild

				DrawPageItemImageReadOnly(PageItem, Item.Image, PosX, PosY, Width, Height);

			}
			else
			{
				// zeichne ColorBox im Hintergrund

				if (PageItem.UseShadow && !PageItem.UseBackground)
				{
					// With no picture, a box in Active.Color is drawn. Its shadow follows the same
					// rules as a picture: only without a background, and shifted by twice the
					// hover offset.
					int PosShadowX = (int)(PageItem.ShadowLocation.X * MyReadOnlyZoomFactor);
					int PosShadowY = (int)(PageItem.ShadowLocation.Y * MyReadOnlyZoomFactor);
					if ((MyHoverPageItem == PageItem) && (MyPlayerPageItem != PageItem) && (!MyMouseDown) && (PageItem.Various != null))
					{
						if (PageItem.Various.UseHover)
						{
							int PosHoverX = (int)(PageItem.Various.HoverX * MyReadOnlyZoomFactor);
							int PosHoverY = (int)(PageItem.Various.HoverY * MyReadOnlyZoomFactor);
							PosShadowX += PosHoverX * 2;
							PosShadowY += PosHoverY * 2;
						}
					}
					FillRectangle(PosX + PosShadowX, PosY + PosShadowY, Width, Height, PageItem.ShadowColor);
				}
				FillRectangle(PosX, PosY, Width, Height, Active.Color);
			}

			// zeichne Error

			if (Active.Error)
			{
				// The error image is centered over whatever was drawn, whether a picture or a
				// color box.
				PosX += (Width - MyPlayerErrorImage.Width) / 2;
				PosY += (Height - MyPlayerErrorImage.Height) / 2;
				DrawImageShadowAlphaColorAlpha(MyPlayerErrorImage, PosX + MyPlayerErrorShadowLocation.X, PosY + MyPlayerErrorShadowLocation.Y, 0x40808080);
				DrawImageAlpha(MyPlayerErrorImage, PosX, PosY);
			}
		}

		/// <summary>
		/// Malt ein Item Text im ReadOnly-Modus
		/// </summary>
		private void DrawPageItemTextReadOnly(TDHelpPageItem PageItem, int Left, int Top, int PosX, int PosY, int Width, int Height)
		{
			// The cast relies on the caller, which reaches this method only for items of type
			// Text.
			TDHelpText Item = (TDHelpText)PageItem.Item;
			if (PageItem.UseShadow && !PageItem.UseBackground)
			{
				int PosShadowX = (int)(PageItem.ShadowLocation.X * MyReadOnlyZoomFactor);
				int PosShadowY = (int)(PageItem.ShadowLocation.Y * MyReadOnlyZoomFactor);
				if ((MyHoverPageItem == PageItem) && (MyPlayerPageItem != PageItem) && (!MyMouseDown) && (PageItem.Various != null))
				{
					if (PageItem.Various.UseHover)
					{
						int PosHoverX = (int)(PageItem.Various.HoverX * MyReadOnlyZoomFactor);
						int PosHoverY = (int)(PageItem.Various.HoverY * MyReadOnlyZoomFactor);
						PosShadowX += PosHoverX * 2;
						PosShadowY += PosHoverY * 2;
					}
				}
				// Left and Top place the text inside the box. The full box, including its margins,
				// is passed to both the shadow call and the text call.
				DrawImageLetterShadow(Item.DrawImageLetter, PosX + Left + PosShadowX, PosY + Top + PosShadowY, PosX, PosY, Width, Height, PageItem.ShadowColor);
			}
			DrawImageLetter(Item.DrawImageLetter, PosX + Left, PosY + Top, PosX, PosY, Width, Height);
		}

		// ==========================================================================
		// PageItem
		// ==========================================================================

		/// <summary>
		/// Malt ein Item Bild im ReadOnly-Modus
		/// </summary>
		private void DrawPageImageReadOnly(TDHelpPageItem Item, int PosX, int PosY, int Width, int Height)
		{
			// This draws the item's decoration image; with no DisplayImage, nothing is drawn.
			TDDrawImage Image = Item.ImageMemory.DisplayImage;
			if (Image == null) return;

			// Bild aktiv

			int SX = (int)(Item.ImageShadowLocation.X * MyReadOnlyZoomFactor);
			int SY = (int)(Item.ImageShadowLocation.Y * MyReadOnlyZoomFactor);
			// OX and OY are the zoomed offsets of the image inside the box.
			int OX = (int)(Item.ImagePosX * MyReadOnlyZoomFactor);
			int OY = (int)(Item.ImagePosY * MyReadOnlyZoomFactor);

			// Bild-Clipping

			int WD = Item.ImageMemory.DisplayItemWidth;
			// DisplayItemWidth is one frame's width, and ImageIndex selects the frame at x =
			// ImageIndex * WD in the strip.
			PosX += OX;
			PosY += OY;
			// Width is clipped to the box. It becomes the frame width if that fits after the
			// offset, otherwise what remains. With box 100 and OX 10, a 50 px frame draws 50 and a
			// 95 px frame draws 90. Height is clipped the same way against Image.Height.
			if (Width > OX + WD) Width = WD; else Width -= OX;
			if (Height > OY + Image.Height) Height = Image.Height; else Height -= OY;

			// zeichne Bild

			switch (Item.ImageMemory.DisplayImageMode)
			{
				case TDDrawMode.Copy:
					if (Item.UseImageShadow)
					{
						// A shadow color with top byte 0xFF uses the plain routine, and any lower
						// top byte uses the Alpha or ColorAlpha routine. Each mode below repeats
						// this split.
						if (Item.ImageShadowColor >= 0xFF000000U)
						{
							FillRectangle(PosX + SX, PosY + SY, Width, Height, Item.ImageShadowColor);
						}
						else
						{
							FillRectangleAlpha(PosX + SX, PosY + SY, Width, Height, Item.ImageShadowColor);
						}
					}
					DrawImage(PosX, PosY, Width, Height, Image, Item.ImageIndex * WD, 0);
					break;

				case TDDrawMode.Transparent:
					if (Item.UseImageShadow)
					{
						if (Item.ImageShadowColor >= 0xFF000000U)
						{
							DrawImageShadowTransparent(PosX + SX, PosY + SY, Width, Height, Image, Item.ImageIndex * WD, 0, Item.ImageShadowColor);
						}
						else
						{
							DrawImageShadowTransparentColorAlpha(PosX + SX, PosY + SY, Width, Height, Image, Item.ImageIndex * WD, 0, Item.ImageShadowColor);
						}
					}
					DrawImageTransparent(PosX, PosY, Width, Height, Image, Item.ImageIndex * WD, 0);
					break;

				case TDDrawMode.Alpha:
					if (Item.UseImageShadow)
					{
						if (Item.ImageShadowColor >= 0xFF000000U)
						{
							DrawImageShadowAlpha(PosX + SX, PosY + SY, Width, Height, Image, Item.ImageIndex * WD, 0, Item.ImageShadowColor);
						}
						else
						{
							DrawImageShadowAlphaColorAlpha(PosX + SX, PosY + SY, Width, Height, Image, Item.ImageIndex * WD, 0, Item.ImageShadowColor);
						}
					}
					DrawImageAlpha(PosX, PosY, Width, Height, Image, Item.ImageIndex * WD, 0);
					break;
			}
		}

		/// <summary>
		/// Malt ein PageLine-Item im ReadOnly-Modus
		/// </summary>
		private void DrawPageItemReadOnly(TDHelpPageItem Item, int PosX, int PosY, int Width, int Height)
		{
			// Padding, margins, item size and corner radii are stored unzoomed and scaled here.
			// Item size and radii are kept at least 1.
			int Left = (int)(Item.BorderPadding.Left * MyReadOnlyZoomFactor);
			int Right = (int)(Item.BorderPadding.Right * MyReadOnlyZoomFactor);
			int Top = (int)(Item.BorderPadding.Top * MyReadOnlyZoomFactor);
			int Bottom = (int)(Item.BorderPadding.Bottom * MyReadOnlyZoomFactor);
			int ItemLeft = (int)(Item.ItemLeft * MyReadOnlyZoomFactor);
			int ItemRight = (int)(Item.ItemRight * MyReadOnlyZoomFactor);
			int ItemTop = (int)(Item.ItemTop * MyReadOnlyZoomFactor);
			int ItemBottom = (int)(Item.ItemBottom * MyReadOnlyZoomFactor);
			// Left and Top alignment keep the item at the padding origin; only Center, Right and
			// Bottom move it.
			int PosItemX = PosX + Left;
			int PosItemY = PosY + Top;
			int ItemWidth = (int)(Item.Item.ItemWidth * MyReadOnlyZoomFactor);
			int ItemHeight = (int)(Item.Item.ItemHeight * MyReadOnlyZoomFactor);
			if (ItemWidth < 1) ItemWidth = 1;
			if (ItemHeight < 1) ItemHeight = 1;

			// Position Item

			int ItemTotalWidth = ItemWidth + ItemLeft + ItemRight;
			int ItemTotalHeight = ItemHeight + ItemTop + ItemBottom;
			switch (Item.AlignmentHorizontal)
			{
				case TDHelpPagePosition.Center: // TDDraw.AlignmentHCenter
					// This centers the item with its margins between the paddings. With Width 200,
					// Left and Right 10 and total 80, it gives PosX + 60; Right alignment gives
					// PosX + 110.
					PosItemX = PosX + Left + (Width - Left - Right - ItemTotalWidth) / 2;
					break;
				case TDHelpPagePosition.Right: // TDDraw.AlignmentRight
					PosItemX = PosX + Width - Right - ItemTotalWidth;
					break;
			}
			switch (Item.AlignmentVertical)
			{
				case TDHelpPagePosition.Center: // TDDraw.AlignmentVCenter
					// Vertical centering and Bottom alignment use the same arithmetic with Top,
					// Bottom and ItemTotalHeight.
					PosItemY = PosY + Top + (Height - Top - Bottom - ItemTotalHeight) / 2;
					break;
				case TDHelpPagePosition.Bottom: // TDDraw.AlignmentBottom
					PosItemY = PosY + Height - Bottom - ItemTotalHeight;
					break;
			}

			// Shadow, Roundsize

			int ShadowX = (int)(Item.ShadowLocation.X * MyReadOnlyZoomFactor);
			int ShadowY = (int)(Item.ShadowLocation.Y * MyReadOnlyZoomFactor);
			int BX = (int)(Item.RoundSize.Width * MyReadOnlyZoomFactor);
			int BY = (int)(Item.RoundSize.Height * MyReadOnlyZoomFactor);
			if (BX < 1) BX = 1;
			if (BY < 1) BY = 1;

			// Hover

			if ((MyHoverPageItem == Item) && (MyPlayerPageItem != Item) && (!MyMouseDown) && (Item.Various != null))
			{
				// A hovered item that is not the player item, with the mouse not pressed, moves
				// up-left by the hover offset, and its shadow offset gains twice that. The content
				// methods repeat this test for their own shadows.
				if (Item.Various.UseHover)
				{
					int PosHoverX = (int)(Item.Various.HoverX * MyReadOnlyZoomFactor);
					int PosHoverY = (int)(Item.Various.HoverY * MyReadOnlyZoomFactor);
					ShadowX += PosHoverX * 2;
					ShadowY += PosHoverY * 2;
					PosItemX -= PosHoverX;
					PosItemY -= PosHoverY;
				}
			}

			// Zeichen Schatten

			if (Item.UseShadow)
			{
				// The box shadow is filled when there is a background and only outlined when there
				// is just a border. With neither, nothing is drawn here and the content draws its
				// own shadow.
				if (Item.UseBackground)
				{
					if (Item.UseRound)
					{
						FillRectangleRound(PosItemX + ShadowX, PosItemY + ShadowY, ItemTotalWidth, ItemTotalHeight, BX, BY, Item.ShadowColor);
					}
					else
					{
						FillRectangle(PosItemX + ShadowX, PosItemY + ShadowY, ItemTotalWidth, ItemTotalHeight, Item.ShadowColor);
					}
				}
				else if (Item.UseBorder)
				{
					if (Item.UseRound)
					{
						// Border size 1 uses the single-pixel routines and larger sizes use the
						// sized ones. The box border below follows the same split.
						if (MyReadOnlyBorderSize == 1)
						{
							DrawRectangleRound(PosItemX + ShadowX, PosItemY + ShadowY, ItemTotalWidth, ItemTotalHeight, BX, BY, Item.ShadowColor);
						}
						else
						{
							DrawRectangleRoundSize(PosItemX + ShadowX, PosItemY + ShadowY, ItemTotalWidth, ItemTotalHeight, BX, BY, MyReadOnlyBorderSize, Item.ShadowColor);
						}
					}
					else
					{
						if (MyReadOnlyBorderSize == 1)
						{
							DrawRectangle(PosItemX + ShadowX, PosItemY + ShadowY, ItemTotalWidth, ItemTotalHeight, Item.ShadowColor);
						}
						else
						{
							DrawBorderLine(PosItemX + ShadowX, PosItemY + ShadowY, ItemTotalWidth, ItemTotalHeight, MyReadOnlyBorderSize, MyReadOnlyBorderSize, MyReadOnlyBorderSize, MyReadOnlyBorderSize, Item.ShadowColor);
						}
					}
				}
			}

			// zeichne Background

			if (Item.UseRound)
			{
				// The background comes first and the border over it, both above the shadow drawn
				// earlier.
				if (Item.UseBackground)
				{
					FillRectangleRound(PosItemX, PosItemY, ItemTotalWidth, ItemTotalHeight, BX, BY, Item.BackColor);
				}
				if (Item.UseBorder)
				{
					if (MyReadOnlyBorderSize == 1)
					{
						DrawRectangleRound(PosItemX, PosItemY, ItemTotalWidth, ItemTotalHeight, BX, BY, Item.BorderColor);
					}
					else
					{
						DrawRectangleRoundSize(PosItemX, PosItemY, ItemTotalWidth, ItemTotalHeight, BX, BY, MyReadOnlyBorderSize, Item.BorderColor);
					}
				}
			}
			else
			{
				if (Item.UseBackground)
				{
					FillRectangle(PosItemX, PosItemY, ItemTotalWidth, ItemTotalHeight, Item.BackColor);
				}
				if (Item.UseBorder)
				{
					if (MyReadOnlyBorderSize == 1)
					{
						DrawRectangle(PosItemX, PosItemY, ItemTotalWidth, ItemTotalHeight, Item.BorderColor);
					}
					else
					{
						DrawBorderLine(PosItemX, PosItemY, ItemTotalWidth, ItemTotalHeight, MyReadOnlyBorderSize, MyReadOnlyBorderSize, MyReadOnlyBorderSize, MyReadOnlyBorderSize, Item.BorderColor);
					}
				}
			}

			// zeichne Item Background Bild

			if ((Item.UseImage) && (!Item.UseImageForeground))
			{
				// The decoration image goes behind the content unless UseImageForeground is set;
				// in that case it is drawn after the content.
				DrawPageImageReadOnly(Item, PosItemX, PosItemY, ItemTotalWidth, ItemTotalHeight);
			}

			// zeichne Item

			switch (Item.Item.Type)
			{
				// Image and Player content get the inner rectangle inside the ItemLeft and ItemTop
				// margins. Text gets the whole box, with the margins passed as offsets.
				case TDHelpPageType.Image: DrawPageItemImageReadOnly(Item, (TDHelpImage)Item.Item, PosItemX + ItemLeft, PosItemY + ItemTop, ItemWidth, ItemHeight); break;
				case TDHelpPageType.Player: DrawPageItemPlayerReadOnly(Item, (TDHelpPlayer)Item.Item, PosItemX + ItemLeft, PosItemY + ItemTop, ItemWidth, ItemHeight); break;
				case TDHelpPageType.Text: DrawPageItemTextReadOnly(Item, ItemLeft, ItemTop, PosItemX, PosItemY, ItemTotalWidth, ItemTotalHeight); break;
			}

			// zeichne Item Foreground Bild

			if ((Item.UseImage) && (Item.UseImageForeground))
			{
				DrawPageImageReadOnly(Item, PosItemX, PosItemY, ItemTotalWidth, ItemTotalHeight);
			}

			// zeichne Action Hinweis

			if (Item.UseAction)
			{
				// The action hint is symbol 0 of the read-only strip, placed
				// MyReadOnlyActionLocation up-left of the box corner. It is drawn last so it stays
				// on top.
				int PosActionX = PosItemX - MyReadOnlyActionLocation.X;
				int PosActionY = PosItemY - MyReadOnlyActionLocation.Y;
				DrawImageAlpha(PosActionX, PosActionY, MyReadOnlyImageItemSize.Width, MyReadOnlyImageItemSize.Height, MyReadOnlyImageItemStrip, 0, 0);
			}
		}

		// ==========================================================================
		// PageLine
		// ==========================================================================

		/// <summary>
		/// Malt ein PageLine-Item im ReadOnly-Modus
		/// </summary>
		private void DrawPageLineReadOnly(TDHelpPageLine Item, int PosX, int PosY, int Width, int Height)
		{
			// Each item gets its zoomed width and the line's full height.
			List<TDHelpPageItem> List = Item.ItemList;
			for (int Loop = 0; Loop < List.Count; Loop++)
			{
				TDHelpPageItem Active = List[Loop];
				int AW = (int)(Active.Width * MyReadOnlyZoomFactor);
				// An item ending at or left of x 0 is skipped but still advances PosX. The loop
				// stops once PosX reaches Width; at zoom 0.5, widths 300 and 200 become 150 and
				// 100.
				if (PosX + AW > 0)
				{
					DrawPageItemReadOnly(Active, PosX, PosY, AW, Height);
				}
				PosX += AW;
				if (PosX >= Width) break;
			}
		}

		// ==========================================================================
		// Seite
		// ==========================================================================

		/// <summary>
		/// Malt ein Symbol für den Read-Only-Strip
		/// </summary>
		private void DrawVariousSymbol(int PosX, int PosY, int Symbol)
		{
			// Symbol indexes a frame in MyReadOnlyImageItemStrip, each frame
			// MyReadOnlyImageItemSize.Width wide.
			DrawImageAlpha(PosX, PosY, MyReadOnlyImageItemSize.Width, MyReadOnlyImageItemSize.Height, MyReadOnlyImageItemStrip, MyReadOnlyImageItemSize.Width * Symbol, 0);
		}

		/// <summary>
		/// Malt den Read-Only-Strip zur Seitenanzeige
		/// </summary>
		private void DrawVariousStrip()
		{
			// The symbols are counted first so the strip can be sized. The drawing below tests the
			// same conditions in the same order.
			int Count = 0;
			if (MyHoverVarious != null)
			{
				if (MyHoverVarious.UseTipText) Count++;
				if (MyHoverVarious.UseLinkPath) Count++;
				if (MyHoverVarious.ShowField) Count++;
			}
			// This method needs MyHoverPageItem set; DrawPageReadOnly checks that before calling.
			if (MyHoverPageItem.UseFullscreen) Count++;
			if (MyHoverPageItem.Item.Type == TDHelpPageType.Player) Count++;
			if (Count == 0) return;
			int SymbolSize = MyReadOnlyImageItemSize.Width;
			// Two 16 px symbols with distance 4 give WD 40. The strip is placed 4 px from the
			// top-right corner, but never left of MyPlayerStripEndX.
			int WD = Count * SymbolSize + MyReadOnlyButtonDistance * 2;
			int HG = MyReadOnlyButtonSize.Height;
			int PosX = MyWidth - MyReadOnlyButtonDistance - WD;
			int PosY = MyReadOnlyButtonDistance;
			if (PosX < MyPlayerStripEndX) PosX = MyPlayerStripEndX;
			// The shadow, color-array fill and border are drawn in that order, and the symbols are
			// then centered vertically within HG.
			FillRectangleRoundAlpha(PosX + MyReadOnlyButtonShadowLocation.X, PosY + MyReadOnlyButtonShadowLocation.Y, WD, HG, MyReadOnlyButtonRoundLocation.X, MyReadOnlyButtonRoundLocation.Y, 0x20808080);
			FillRectangleRoundXColorArray(PosX, PosY, WD, HG, MyReadOnlyButtonRoundLocation.X, MyReadOnlyButtonRoundLocation.Y, MyReadOnlyButtonDrawColor.ColorArray);
			DrawRectangleRoundSize(PosX, PosY, WD, HG, MyReadOnlyButtonRoundLocation.X, MyReadOnlyButtonRoundLocation.Y, MyReadOnlyBorderSize, MyReadOnlyButtonDrawColor.End);
			PosX += MyReadOnlyButtonDistance;
			PosY = PosY + (HG - MyReadOnlyImageItemSize.Height) / 2;
			if (MyHoverVarious != null)
			{
				// The symbol order in the strip is: tip text 1, link path 2, field 5, fullscreen
				// 4, player 3.
				if (MyHoverVarious.UseTipText)
				{
					DrawVariousSymbol(PosX, PosY, 1);
					PosX += SymbolSize;
				}
				if (MyHoverVarious.UseLinkPath)
				{
					DrawVariousSymbol(PosX, PosY, 2);
					PosX += SymbolSize;
				}
				if (MyHoverVarious.ShowField)
				{
					DrawVariousSymbol(PosX, PosY, 5);
					PosX += SymbolSize;
				}
			}
			if (MyHoverPageItem.UseFullscreen)
			{
				DrawVariousSymbol(PosX, PosY, 4);
				PosX += SymbolSize;
			}
			if (MyHoverPageItem.Item.Type == TDHelpPageType.Player)
			{
				DrawVariousSymbol(PosX, PosY, 3);
				PosX += SymbolSize;
			}
		}

		/// <summary>
		/// Malt ein TDHelpPage im ReadOnly-Modus
		/// </summary>
		private void DrawPageReadOnly()
		{
			// Without a page nothing is drawn, not even the overlay strips.
			if (MyPage == null) return;

			// Berechnung

			int PosW = MyWidth;
			int PosH = MyHeight;
			// This is the page origin after the padding, moved by scroll; each line's height is
			// then scaled by zoom.
			int PosX = MyReadOnlyPagePadding.Left - MyScroll.PosX;
			int PosY = MyReadOnlyPagePadding.Top - MyScroll.PosY;
			List<TDHelpPageLine> List = MyPage.ItemList;
			for (int Loop = 0; Loop < List.Count; Loop++)
			{
				TDHelpPageLine Active = List[Loop];
				int AH = (int)(Active.Height * MyReadOnlyZoomFactor);
				// A line entirely above the top edge is skipped but still advances PosY. The loop
				// stops at the first line starting at or below the bottom edge.
				if (PosY + AH > 0)
				{
					DrawPageLineReadOnly(Active, PosX, PosY, PosW, AH);
				}
				PosY += AH;
				if (PosY >= PosH) break;
			}

			// Variouscontrol

			if (MyHoverPageItem != null)
			{
				// The hover strip is drawn after all lines so it overlays the page.
				DrawVariousStrip();
			}

			// PlayerControl

			if (MyPlayerItem != null)
			{
				// The player strip is drawn last, above both the page and the hover strip.
				DrawPlayerStrip();
			}
		}

	}
}
