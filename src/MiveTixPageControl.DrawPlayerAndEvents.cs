/*
 * Draws the media-player area of the page and handles the callbacks that feed it, as part of the
 * partial TDDrawControl class. Drawing takes two routes. The full-screen view draws a zoomed image
 * or the player. The player itself shows an error image, a poster image, or the current frame,
 * with an optional wait overlay, then a strip of buttons, a position bar and a volume bar that all
 * read MyPlayerFieldArray slots 5 to 10. The event handlers (setting changes, the timer, the value
 * editor, the player threads and the background image threads) update shared fields such as
 * MyTimerList, the wait indexes and item images, and then usually call DrawControl to repaint. The
 * timer drives image slideshows and wait-animation frames, and it turns itself off once none of
 * them is active.
 */
namespace MiveTix
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using IOSystem;
    using TDDraw;
    using TDDrawUser;
    using TDMediaPlayer;

    public partial class MiveTixPageControl : TDDrawControl
    {
        /// <summary>
        /// Paints MyFullScreenImage in the draw mode stored in MyFullScreenMode. When zoomed, it
        /// draws the image at its own size, offset by the scroll position. Otherwise it scales the
        /// image into MyFullScreenRect without any scroll offset.
        /// </summary>
        void DrawFullScreenImage()
        {
            // In zoom mode only the rect's origin is used. An image larger than the view is panned
            // by subtracting MyScroll, so a rect at X 0 scrolled by 150 draws the image starting
            // at -150.
            if (MyFullScreenZoom)
            {
                int PosX = MyFullScreenRect.X - MyScroll.PosX;
                int PosY = MyFullScreenRect.Y - MyScroll.PosY;

                switch (MyFullScreenMode)
                {
                case TDDrawMode.Copy:

                    DrawImage(MyFullScreenImage, PosX, PosY);
                    break;
                case TDDrawMode.Transparent:

                    DrawImageTransparent(MyFullScreenImage, PosX, PosY);
                    break;
                case TDDrawMode.Alpha:

                    DrawImageAlpha(MyFullScreenImage, PosX, PosY);
                    break;
                }
            }
            else
            {
                // The unzoomed path resamples into the rect's width and height. Transparent and
                // Alpha both go through DrawImageQualityAlpha, while Copy passes its mode to
                // DrawImageQuality.
                switch (MyFullScreenMode)
                {
                case TDDrawMode.Copy:

                    DrawImageQuality(
                        TDDrawMode.Copy,
                        MyFullScreenRect.X,
                        MyFullScreenRect.Y,
                        MyFullScreenRect.Width,
                        MyFullScreenRect.Height,
                        MyFullScreenImage);
                    break;
                case TDDrawMode.Transparent:

                    DrawImageQualityAlpha(
                        MyFullScreenRect.X,
                        MyFullScreenRect.Y,
                        MyFullScreenRect.Width,
                        MyFullScreenRect.Height,
                        MyFullScreenImage);
                    break;
                case TDDrawMode.Alpha:

                    DrawImageQualityAlpha(
                        MyFullScreenRect.X,
                        MyFullScreenRect.Y,
                        MyFullScreenRect.Width,
                        MyFullScreenRect.Height,
                        MyFullScreenImage);
                    break;
                }
            }
        }

        /// <summary>
        /// Draws the full-screen view for the page item shown in full screen. Item types other than
        /// Image and Player draw nothing. The background uses the item's own color when
        /// UseBackground is set, and the control's MyBackColor otherwise.
        /// </summary>
        void DrawFullScreen()
        {
            switch (MyFullScreenPageItem.Type)
            {
            case TDHelpPageType.Image:

                if (MyFullScreenItem.UseBackground)
                {
                    FillBackground(MyFullScreenItem.BackColor);
                }
                else
                {
                    FillBackground(MyBackColor);
                }

                // The image is drawn first and the close control after it, so the close control
                // lands on top of the image.
                DrawFullScreenImage();
                DrawFullScreenClose();
                break;
            case TDHelpPageType.Player:

                if (MyFullScreenItem.UseBackground)
                {
                    FillBackground(MyFullScreenItem.BackColor);
                }
                else
                {
                    FillBackground(MyBackColor);
                }

                // The player is drawn with UseShadow false, so the zero offsets are never used.
                // The control strip is drawn over the frame afterwards.
                DrawPlayerImage(false, 0, 0);
                DrawPlayerStrip();
                break;
            }
        }

        /// <summary>
        /// Draws one rounded player button at PosX/PosY with a shadow, a color-array face and a
        /// border, then the icon cut from MyReadOnlyImageItemStrip. ID is compared with the hover
        /// and full-screen indexes to pick the normal, hover or pressed look. Symbol selects which
        /// cell of the icon strip is drawn.
        /// </summary>
        void DrawPlayerButton(
            int ID,
            int PosX,
            int PosY,
            int Symbol)
        {
            int PosW = MyReadOnlyButtonSize.Width;
            int PosH = MyReadOnlyButtonSize.Height;
            int ShadowX = MyPlayerButtonShadow.X;
            int ShadowY = MyPlayerButtonShadow.Y;

            // The button counts as active when the pointer hovers it or it holds the full-screen
            // index. Only then do MyMouseDown and MyPlayerButtonHover change its look.
            if (MyHoverPageIndex == ID ||
                MyFullScreenIndex == ID)
            {
                if (MyMouseDown)
                {
                    // When pressed, the face moves by +hover and the shadow offset shrinks by the
                    // same amount, so the shadow's absolute position stays put. With the button at
                    // X 100, hover 2 and shadow 3, the face moves to 102 and the shadow stays at
                    // 103, so the face appears to sink toward it.
                    PosX += MyPlayerButtonHover;
                    PosY += MyPlayerButtonHover;
                    ShadowX -= MyPlayerButtonHover;
                    ShadowY -= MyPlayerButtonHover;

                    FillRectangleRoundAlpha(
                        PosX + ShadowX,
                        PosY + ShadowY,
                        PosW,
                        PosH,
                        MyReadOnlyButtonRoundLocation.X,
                        MyReadOnlyButtonRoundLocation.Y,
                        0x20808080);

                    FillRectangleRoundXColorArray(
                        PosX,
                        PosY,
                        PosW,
                        MyReadOnlyButtonRoundLocation.X,
                        MyReadOnlyButtonRoundLocation.Y,
                        MyReadOnlyButtonDrawColorPress.ColorArray);

                    DrawRectangleRoundSize(
                        PosX,
                        PosY,
                        PosW,
                        PosH,
                        MyReadOnlyButtonRoundLocation.X,
                        MyReadOnlyButtonRoundLocation.Y,
                        MyReadOnlyBorderSize,
                        MyReadOnlyButtonDrawColorPress.End);
                }
                else
                {
                    // On hover without a press, the face moves the other way by hover while the
                    // shadow offset grows. With X 100, hover 2 and shadow 3, the face is at 98 and
                    // the shadow still at 103, so the button appears raised.
                    PosX -= MyPlayerButtonHover;
                    PosY -= MyPlayerButtonHover;
                    ShadowX += MyPlayerButtonHover;
                    ShadowY += MyPlayerButtonHover;

                    FillRectangleRoundAlpha(
                        PosX + ShadowX,
                        PosY + ShadowY,
                        PosW,
                        PosH,
                        MyReadOnlyButtonRoundLocation.X,
                        MyReadOnlyButtonRoundLocation.Y,
                        0x20808080);

                    FillRectangleRoundXColorArray(
                        PosX,
                        PosY,
                        PosW,
                        MyReadOnlyButtonRoundLocation.X,
                        MyReadOnlyButtonRoundLocation.Y,
                        MyReadOnlyButtonDrawColorHover.ColorArray);

                    DrawRectangleRoundSize(
                        PosX,
                        PosY,
                        PosW,
                        PosH,
                        MyReadOnlyButtonRoundLocation.X,
                        MyReadOnlyButtonRoundLocation.Y,
                        MyReadOnlyBorderSize,
                        MyReadOnlyButtonDrawColorHover.End);
                }
            }
            else
            {
                // The idle button uses the unshifted position and the base shadow offset, with the
                // plain MyReadOnlyButtonDrawColor colors.
                FillRectangleRoundAlpha(
                    PosX + ShadowX,
                    PosY + ShadowY,
                    PosW,
                    PosH,
                    MyReadOnlyButtonRoundLocation.X,
                    MyReadOnlyButtonRoundLocation.Y,
                    0x20808080);

                FillRectangleRoundXColorArray(
                    PosX,
                    PosY,
                    PosW,
                    MyReadOnlyButtonRoundLocation.X,
                    MyReadOnlyButtonRoundLocation.Y,
                    MyReadOnlyButtonDrawColor.ColorArray);

                DrawRectangleRoundSize(
                    PosX,
                    PosY,
                    PosW,
                    PosH,
                    MyReadOnlyButtonRoundLocation.X,
                    MyReadOnlyButtonRoundLocation.Y,
                    MyReadOnlyBorderSize,
                    MyReadOnlyButtonDrawColor.End);
            }

            // The icon is centered in the button, starting from the possibly shifted PosX/PosY so
            // it moves with the face. With a 24-pixel button and a 16-pixel icon, the icon sits 4
            // pixels in. Symbol 3 reads the strip at X 48 (16 × 3).
            PosW = MyReadOnlyImageItemSize.Width;
            PosH = MyReadOnlyImageItemSize.Height;
            PosX += (MyReadOnlyButtonSize.Width - PosW) / 2;
            PosY += (MyReadOnlyButtonSize.Height - PosH) / 2;

            DrawImageAlpha(
                PosX,
                PosY,
                PosW,
                PosH,
                MyReadOnlyImageItemStrip,
                PosW * Symbol,
                0);
        }

        /// <summary>
        /// Draws the visible buttons in field slots 8 down to 5. Because slot 5 is drawn last, it
        /// ends up on top wherever fields overlap.
        /// </summary>
        void DrawPlayerButtonStrip()
        {
            for (int i = 8; i >= 5; i--)
            {
                TDField Field = MyPlayerFieldArray[i];

                if (Field.Visible)
                {
                    DrawPlayerButton(
                        Field.ID,
                        Field.PosX,
                        Field.PosY,
                        Field.Symbol);
                }
            }
        }

        /// <summary>
        /// Draws the playback position bar in field slot 9. The bar has three fills: played,
        /// downloaded-but-unplayed, and the rest. A marker line shows either the pointer position
        /// while hovered or the current playback position.
        /// </summary>
        void DrawPlayerPosition()
        {
            TDField Field = MyPlayerFieldArray[9];

            if (Field.Visible == false)
            {
                return;
            }

            // The outer box is inset by MyPlayerPositionDistance on both the left and right. The
            // padding then shrinks it again to the inner track that the fills and the marker use.
            int PosX = Field.PosX + MyPlayerPositionDistance;
            int PosY = Field.PosY;
            int PosW = Field.Width - MyPlayerPositionDistance * 2;
            int PosH = Field.Height;
            int ItemX = PosX + MyPlayerPositionPadding.Left;
            int ItemY = PosY + MyPlayerPositionPadding.Top;
            int ItemW = PosW - MyPlayerPositionPadding.Horizontal;
            int ItemH = PosH - MyPlayerPositionPadding.Vertical;
            int Width = 0;
            int Buffer = 0;
            int Hover = 0;

            // With no known duration (zero or less), Width, Buffer and Hover all stay zero. The
            // track is drawn fully in the remaining color with the marker at its left edge, and no
            // division by zero happens.
            if (MyPlayerDuration > 0)
            {
                // Positions are scaled to the inner track width. At position 30 of 120 with ItemW
                // 200, Width is 50. At a download position of 90, Buffer is 150.
                Width = (int)(MyPlayerPosition * ItemW / MyPlayerDuration);
                Buffer = (int)(MyPlayerDownloadPosition * ItemW / MyPlayerDuration);

                if (MyHoverPageIndex == 9 ||
                    MyFullScreenIndex == 9)
                {
                    // While the bar is hovered, the marker follows the pointer and is clamped to
                    // the track. A pointer left of the track gives 0. One at or past the right end
                    // gives ItemW minus the border size, so the marker stays inside.
                    Hover = MyMouseLocation.X - ItemX;

                    if (Hover < 0)
                    {
                        Hover = 0;
                    }

                    if (Hover >= ItemW)
                    {
                        Hover = ItemW - MyReadOnlyBorderSize;
                    }
                }
                else
                {
                    // When the bar is not hovered, the marker shows the playback position.
                    Hover = Width;
                }
            }

            FillRectangleAlpha(
                PosX + MyPlayerButtonShadow.X,
                PosY + MyPlayerButtonShadow.Y,
                PosW,
                PosH,
                0x20808080);

            DrawBorderLine(
                PosX,
                PosY,
                PosW,
                PosH,
                MyReadOnlyBorderSize,
                MyReadOnlyBorderSize,
                MyReadOnlyBorderSize,
                MyReadOnlyBorderSize,
                0xFFA0F0A8);

            // The played part is filled from the left edge of the track, and only when it has a
            // positive width.
            if (Width > 0)
            {
                FillRectangle(
                    ItemX,
                    ItemY,
                    Width,
                    ItemH,
                    0xFFC0FFC8);
            }

            // Only the downloaded part past the played width gets its own color. If Buffer is not
            // ahead of Width, it is raised to Width so the next fill starts right after the played
            // part.
            if (Buffer > Width)
            {
                FillRectangle(
                    ItemX + Width,
                    ItemY,
                    Buffer - Width,
                    ItemH,
                    0xFFB0F8B8);
            }
            else
            {
                Buffer = Width;
            }

            // The remainder from Buffer to the track end is filled last. With Buffer 150 and ItemW
            // 200, that covers the last 50 pixels.
            FillRectangle(
                ItemX + Buffer,
                ItemY,
                ItemW - Buffer,
                ItemH,
                0xFFA0F0A8);

            // The marker is a one-pixel vertical line when the border size is 1, and a rectangle
            // as wide as the border otherwise. Either way it is drawn last so it sits on top of
            // all fills.
            if (MyReadOnlyBorderSize == 1)
            {
                DrawLineY(
                    ItemX + Hover,
                    ItemY,
                    ItemH,
                    0xFFD0D8FF);
            }
            else
            {
                FillRectangle(
                    ItemX + Hover,
                    ItemY,
                    MyReadOnlyBorderSize,
                    ItemH,
                    0xFFD0D8FF);
            }
        }

        /// <summary>
        /// Draws the five-segment volume bar in field slot 10. It lights as many segments as the
        /// volume level, or, while hovered, as many as the segment under the pointer.
        /// </summary>
        void DrawPlayerVolume()
        {
            TDField Field = MyPlayerFieldArray[10];

            if (Field.Visible == false)
            {
                return;
            }

            int PosX = Field.PosX;
            int PosY = Field.PosY;
            int PosW = Field.Width;
            int PosH = Field.Height;
            int ItemX = PosX + MyPlayerVolumePadding.Left;
            int ItemY = PosY + MyPlayerVolumePadding.Top;
            int ItemW = PosW - MyPlayerVolumePadding.Horizontal;
            int ItemH = PosH - MyPlayerVolumePadding.Vertical;
            // The volume is scaled to five segments and rounded by Convert.ToInt32, which rounds
            // ties to even. A volume of 0.6 gives 3 segments, and 0.5 gives 2 (2.5 rounds down to
            // even).
            int Width = Convert.ToInt32(MyPlayerVolume * 5.0);
            int Hover = 0;

            // When button slot 8 currently shows symbol 9, the bar is drawn with no lit segments,
            // whatever the stored volume.
            if (MyPlayerFieldArray[8].Symbol == 9)
            {
                Width = 0;
            }

            if (MyHoverPageIndex == 10 ||
                MyFullScreenIndex == 10)
            {
                // The hovered segment count is the pointer's offset divided by the segment pitch,
                // plus one, clamped to 1 to 5. With a pitch of 12, a pointer 30 pixels in gives 30
                // / 12 + 1 = 3. Offsets left of the track truncate toward zero and are then
                // clamped up to 1.
                Hover = (MyMouseLocation.X - ItemX) /
                    MyPlayerVolumeItemWidth + 1;

                if (Hover < 1)
                {
                    Hover = 1;
                }

                if (Hover > 5)
                {
                    Hover = 5;
                }
            }
            else
            {
                Hover = Width;
            }

            FillRectangleAlpha(
                PosX + MyPlayerButtonShadow.X,
                PosY + MyPlayerButtonShadow.Y,
                PosW,
                PosH,
                0x20808080);

            DrawBorderLine(
                PosX,
                PosY,
                PosW,
                PosH,
                MyReadOnlyBorderSize,
                MyReadOnlyBorderSize,
                MyReadOnlyBorderSize,
                MyReadOnlyBorderSize,
                0xFFA0F0A8);

            // Each segment is the pitch minus one border width, and ItemX advances by the full
            // pitch. This leaves a border-wide gap between neighbours: with pitch 12 and border 1,
            // segments are 11 wide, at 0, 12, 24 and so on.
            int SizeW = MyPlayerVolumeItemWidth - MyReadOnlyBorderSize;

            for (int i = 0; i < 5; i++)
            {
                if (Hover > i)
                {
                    FillRectangle(
                        ItemX,
                        ItemY,
                        SizeW,
                        ItemH,
                        0xFFB0F8B8);
                }
                else
                {
                    FillRectangle(
                        ItemX,
                        ItemY,
                        SizeW,
                        ItemH,
                        0xFFA0F0A8);
                }

                ItemX += SizeW + MyReadOnlyBorderSize;
            }
        }

        /// <summary>
        /// Draws the control strip only while the control is activated. Buttons are drawn first,
        /// then the position bar, then the volume bar.
        /// </summary>
        void DrawPlayerStrip()
        {
            if (MyActivated == false)
            {
                return;
            }

            DrawPlayerButtonStrip();
            DrawPlayerPosition();
            DrawPlayerVolume();
        }

        /// <summary>
        /// Draws the player's picture area at MyPlayerRect, shifted by the scroll position. There
        /// are three cases: the error image, the poster image when no frame exists yet, or the
        /// current frame. It then draws the wait overlay while MyPlayerInternetWait is set.
        /// UseShadow adds a shadow offset by ShadowX/ShadowY in MyPlayerPageItem.ShadowColor.
        /// </summary>
        void DrawPlayerImage(
            bool UseShadow,
            int ShadowX,
            int ShadowY)
        {
            int PosX = MyPlayerRect.X - MyScroll.PosX;
            int PosY = MyPlayerRect.Y - MyScroll.PosY;

            // The error state fills the rect with the player back color, centers
            // MyPlayerErrorImage in it and draws that image over its own offset shadow.
            if (MyPlayerError)
            {
                if (UseShadow)
                {
                    FillRectangle(
                        PosX + ShadowX,
                        PosY + ShadowY,
                        MyPlayerRect.Width,
                        MyPlayerRect.Height,
                        MyPlayerPageItem.ShadowColor);
                }

                FillRectangle(
                    PosX,
                    PosY,
                    MyPlayerRect.Width,
                    MyPlayerRect.Height,
                    MyPlayerBackColor);

                PosX += (MyPlayerRect.Width -
                    MyPlayerErrorImage.Width) / 2;
                PosY += (MyPlayerRect.Height -
                    MyPlayerErrorImage.Height) / 2;

                DrawImageShadowAlphaColorAlpha(
                    MyPlayerErrorImage,
                    PosX + MyPlayerErrorShadowLocation.X,
                    PosY + MyPlayerErrorShadowLocation.Y,
                    0x40808080);

                DrawImageAlpha(
                    MyPlayerErrorImage,
                    PosX,
                    PosY);

                // Returning here means the error view never gets the wait overlay or the download
                // bar.
                return;
            }
            else if (MyPlayerImage == null)
            {
                // With no frame yet, the poster image of the page item's TDHelpPlayer is shown.
                // The cast requires Item to be a TDHelpPlayer, or it throws.
                TDHelpImage Item =
                    ((TDHelpPlayer)MyPlayerPageItem.Item).Image;

                if (Item != null &&
                    Item.Image != null)
                {
                    TDDrawImage Image = Item.Image;
                    int ItemW = MyPlayerRect.Width;
                    int ItemH = MyPlayerRect.Height;
                    // GetImageSize gives the size the poster is drawn at within the rect. On each
                    // axis where that size is smaller than the rect, the drawing is centered and
                    // shrunk to it. A 200-wide fit in a 320-wide rect starts 60 pixels in.
                    Size FitSize = GetImageSize(
                        Image.Width,
                        Image.Height,
                        ItemW,
                        ItemH);

                    if (ItemW > FitSize.Width)
                    {
                        PosX += (ItemW - FitSize.Width) / 2;
                        ItemW = FitSize.Width;
                    }

                    if (ItemH > FitSize.Height)
                    {
                        PosY += (ItemH - FitSize.Height) / 2;
                        ItemH = FitSize.Height;
                    }

                    // A poster whose own size already equals the fitted size is drawn unscaled.
                    // Any other size goes through the DrawImageFast variants, scaled to ItemW ×
                    // ItemH.
                    if (Image.Size == FitSize)
                    {
                        switch (Item.ImageMode)
                        {
                        case TDDrawMode.Copy:

                            // For Copy mode the shadow is drawn as two strips instead of a full
                            // rectangle under the image. One strip is ShadowX wide along the right
                            // edge, starting ShadowY down. The other is ShadowY tall along the
                            // bottom, starting ShadowX across, together forming an L behind the
                            // opaque image.
                            if (UseShadow)
                            {
                                FillRectangle(
                                    PosX + ItemW,
                                    PosY + ShadowY,
                                    ShadowX,
                                    ItemH,
                                    MyPlayerPageItem.ShadowColor);

                                FillRectangle(
                                    PosX + ShadowX,
                                    PosY + ItemH,
                                    ItemW,
                                    ShadowY,
                                    MyPlayerPageItem.ShadowColor);
                            }

                            DrawImage(Image, PosX, PosY);
                            break;
                        case TDDrawMode.Transparent:

                            // Transparent and Alpha modes use shape-following shadow calls,
                            // because the image does not cover its whole rectangle.
                            if (UseShadow)
                            {
                                DrawImageShadowTransparent(
                                    Image,
                                    PosX + ShadowX,
                                    PosY + ShadowY,
                                    MyPlayerPageItem.ShadowColor);
                            }

                            DrawImageTransparent(Image, PosX, PosY);
                            break;
                        case TDDrawMode.Alpha:

                            if (UseShadow)
                            {
                                DrawImageShadowAlpha(
                                    Image,
                                    PosX + ShadowX,
                                    PosY + ShadowY,
                                    MyPlayerPageItem.ShadowColor);
                            }

                            DrawImageAlpha(Image, PosX, PosY);
                            break;
                        }
                    }
                    else
                    {
                        switch (Item.ImageMode)
                        {
                        case TDDrawMode.Copy:

                            if (UseShadow)
                            {
                                FillRectangle(
                                    PosX + ItemW,
                                    PosY + ShadowY,
                                    ShadowX,
                                    ItemH,
                                    MyPlayerPageItem.ShadowColor);

                                FillRectangle(
                                    PosX + ShadowX,
                                    PosY + ItemH,
                                    ItemW,
                                    ShadowY,
                                    MyPlayerPageItem.ShadowColor);
                            }

                            DrawImageFast(
                                Image,
                                PosX,
                                PosY,
                                ItemW,
                                ItemH);
                            break;
                        case TDDrawMode.Transparent:

                            if (UseShadow)
                            {
                                DrawImageFastShadowTransparent(
                                    Image,
                                    PosX + ShadowX,
                                    PosY + ShadowY,
                                    ItemW,
                                    ItemH,
                                    MyPlayerPageItem.ShadowColor);
                            }

                            DrawImageFastTransparent(
                                Image,
                                PosX,
                                PosY,
                                ItemW,
                                ItemH);
                            break;
                        case TDDrawMode.Alpha:

                            if (UseShadow)
                            {
                                DrawImageFastShadowAlpha(
                                    Image,
                                    PosX + ShadowX,
                                    PosY + ShadowY,
                                    ItemW,
                                    ItemH,
                                    MyPlayerPageItem.ShadowColor);
                            }

                            DrawImageFastAlpha(
                                Image,
                                PosX,
                                PosY,
                                ItemW,
                                ItemH);
                            break;
                        }
                    }
                }
                else
                {
                    // With no poster image either, the player area is filled with
                    // MyPlayerBackColor, plus a full rectangular shadow when asked for.
                    if (UseShadow)
                    {
                        FillRectangle(
                            PosX + ShadowX,
                            PosY + ShadowY,
                            MyPlayerRect.Width,
                            MyPlayerRect.Height,
                            MyPlayerPageItem.ShadowColor);
                    }

                    FillRectangle(
                        PosX,
                        PosY,
                        MyPlayerRect.Width,
                        MyPlayerRect.Height,
                        MyPlayerBackColor);
                }
            }
            else
            {
                // A current frame exactly the size of the rect is drawn unscaled in MyPlayerMode.
                // Any other size is scaled to the rect's full width and height, with no aspect
                // fitting, unlike the poster path.
                if (MyPlayerImage.Size == MyPlayerRect.Size)
                {
                    switch (MyPlayerMode)
                    {
                    case TDDrawMode.Copy:

                        if (UseShadow)
                        {
                            FillRectangle(
                                PosX + MyPlayerRect.Width,
                                PosY + ShadowY,
                                ShadowX,
                                MyPlayerRect.Height,
                                MyPlayerPageItem.ShadowColor);

                            FillRectangle(
                                PosX + ShadowX,
                                PosY + MyPlayerRect.Height,
                                MyPlayerRect.Width,
                                ShadowY,
                                MyPlayerPageItem.ShadowColor);
                        }

                        DrawImage(MyPlayerImage, PosX, PosY);
                        break;
                    case TDDrawMode.Transparent:

                        if (UseShadow)
                        {
                            DrawImageShadowTransparent(
                                MyPlayerImage,
                                PosX + ShadowX,
                                PosY + ShadowY,
                                MyPlayerPageItem.ShadowColor);
                        }

                        DrawImageTransparent(MyPlayerImage, PosX, PosY);
                        break;
                    case TDDrawMode.Alpha:

                        if (UseShadow)
                        {
                            DrawImageShadowAlpha(
                                MyPlayerImage,
                                PosX + ShadowX,
                                PosY + ShadowY,
                                MyPlayerPageItem.ShadowColor);
                        }

                        DrawImageAlpha(MyPlayerImage, PosX, PosY);
                        break;
                    }
                }
                else
                {
                    switch (MyPlayerMode)
                    {
                    case TDDrawMode.Copy:

                        if (UseShadow)
                        {
                            FillRectangle(
                                PosX + MyPlayerRect.Width,
                                PosY + ShadowY,
                                ShadowX,
                                MyPlayerRect.Height,
                                MyPlayerPageItem.ShadowColor);

                            FillRectangle(
                                PosX + ShadowX,
                                PosY + MyPlayerRect.Height,
                                MyPlayerRect.Width,
                                ShadowY,
                                MyPlayerPageItem.ShadowColor);
                        }

                        DrawImageFast(
                            MyPlayerImage,
                            PosX,
                            PosY,
                            MyPlayerRect.Width,
                            MyPlayerRect.Height);
                        break;
                    case TDDrawMode.Transparent:

                        if (UseShadow)
                        {
                            DrawImageFastShadowTransparent(
                                MyPlayerImage,
                                PosX + ShadowX,
                                PosY + ShadowY,
                                MyPlayerRect.Width,
                                MyPlayerRect.Height,
                                MyPlayerPageItem.ShadowColor);
                        }

                        DrawImageFastTransparent(
                            MyPlayerImage,
                            PosX,
                            PosY,
                            MyPlayerRect.Width,
                            MyPlayerRect.Height);
                        break;
                    case TDDrawMode.Alpha:

                        if (UseShadow)
                        {
                            DrawImageFastShadowAlpha(
                                MyPlayerImage,
                                PosX + ShadowX,
                                PosY + ShadowY,
                                MyPlayerRect.Width,
                                MyPlayerRect.Height,
                                MyPlayerPageItem.ShadowColor);
                        }

                        DrawImageFastAlpha(
                            MyPlayerImage,
                            PosX,
                            PosY,
                            MyPlayerRect.Width,
                            MyPlayerRect.Height);
                        break;
                    }
                }
            }

            // The code below only runs while the player waits on a network source. It draws an
            // optional download bar and then the animated wait icon.
            if (MyPlayerInternetWait == false)
            {
                return;
            }

            // The download bar is shown only while a download object exists. It spans the full
            // player width, with its bottom edge at PosY plus the player height.
            if (MyPlayerDownload != null)
            {
                int ItemW = MyPlayerRect.Width;
                int ItemH = MyPlayerRect.Height;

                // The bar is skipped when the area is narrower than 10 pixels or shorter than one
                // position-bar height. In that case the wait icon is still drawn.
                if (ItemW >= 10 &&
                    ItemH >= MyPlayerPositionHeight)
                {
                    ItemH = MyPlayerPositionHeight;

                    DrawBorderLine(
                        PosX,
                        PosY + MyPlayerRect.Height - ItemH,
                        ItemW,
                        ItemH,
                        MyReadOnlyBorderSize,
                        MyReadOnlyBorderSize,
                        MyReadOnlyBorderSize,
                        MyReadOnlyBorderSize,
                        0xFFA0F0A8);

                    ItemW -= MyPlayerPositionPadding.Horizontal;
                    ItemH -= MyPlayerPositionPadding.Vertical;

                    // The download progress is scaled to the inner width. With 250 of 1000 bytes
                    // and a 200-pixel inner width, 50 pixels are filled. A download of unknown
                    // size (Size zero) shows an empty bar.
                    int Position = MyPlayerDownload.Size == 0 ? 0 : (int)(MyPlayerDownload.Position *
                        ItemW / MyPlayerDownload.Size);

                    // The fill's top is the bar's top plus the top padding. With height 100, bar
                    // height 12 and vertical padding 2 + 2, ItemH becomes 8, the border box starts
                    // at PosY + 88, and the fill covers PosY + 90 to 98.
                    FillRectangle(
                        PosX + MyPlayerPositionPadding.Left,
                        PosY + MyPlayerRect.Height - ItemH -
                        MyPlayerPositionPadding.Top,
                        Position,
                        ItemH,
                        0xFFA0F0A8);
                }
            }

            // The wait icon is centered in the player rect, measured from the current PosX/PosY.
            PosX += (MyPlayerRect.Width -
                MyReadOnlyWaitImageSize.Width) / 2;
            PosY += (MyPlayerRect.Height -
                MyReadOnlyWaitImageSize.Height) / 2;

            // The icon frames sit side by side in MyReadOnlyWaitImage, and the current frame is
            // read at MyPlayerInternetWaitIndex × frame width. Timer_Tick keeps that index cycling
            // through 0 to 9, so frame 4 of a 32-pixel strip starts at X 128.
            DrawImageShadowAlphaColorAlpha(
                PosX + MyReadOnlyWaitShadowLocation.X,
                PosY + MyReadOnlyWaitShadowLocation.Y,
                MyReadOnlyWaitImageSize.Width,
                MyReadOnlyWaitImageSize.Height,
                MyReadOnlyWaitImage,
                MyPlayerInternetWaitIndex *
                MyReadOnlyWaitImageSize.Width,
                0,
                0x40808080);

            DrawImageAlpha(
                PosX,
                PosY,
                MyReadOnlyWaitImageSize.Width,
                MyReadOnlyWaitImageSize.Height,
                MyReadOnlyWaitImage,
                MyPlayerInternetWaitIndex *
                MyReadOnlyWaitImageSize.Width,
                0);
        }

        /// <summary>
        /// Applies a change reported by the settings editor to the selected line or item. Every
        /// case, including unknown types, ends with a redraw.
        /// </summary>
        void SettingArgs_UpdateEvent(MiveTixPageSettingUpdate Type)
        {
            switch (Type)
            {
            case MiveTixPageSettingUpdate.Size:

                UpdateList();
                break;
            // Size only rebuilds the list layout. SizeEnd also re-renders the selected line's
            // images on the field image thread.
            case MiveTixPageSettingUpdate.SizeEnd:

                UpdateList();

                RunFieldImageThread(
                    true,
                    MySelectLine);
                break;
            case MiveTixPageSettingUpdate.Horizontal:

                // A horizontal or vertical setting change resizes the selected line at the main
                // zoom factor. It then re-renders the selected item's image.
                MySelectLine.UpdateSize(
                    MyMainItem.ZoomFactor);

                RunFieldImageThread(
                    true,
                    MySelectItem.GetImageItem());
                break;
            case MiveTixPageSettingUpdate.Vertical:

                MySelectLine.UpdateSize(
                    MyMainItem.ZoomFactor);

                RunFieldImageThread(
                    true,
                    MySelectItem.GetImageItem());
                break;
            case MiveTixPageSettingUpdate.Image:

                // Changing the image stops any running slideshow: the index returns to the first
                // image and the timer list is emptied.
                if (MyTimerList.Count > 0)
                {
                    MySelectItem.ImageIndex = 0;
                    MyTimerList.Clear();
                }
 
                break;
            case MiveTixPageSettingUpdate.ImageTimer:

                // A slideshow runs only with more than one image and a positive display time. An
                // index left past the end, for example after images were removed, is reset to 0
                // first.
                if (MySelectItem.ImageMemory.ItemCount > 1 &&
                    MySelectItem.ImageDisplayTime > 0)
                {
                    if (MySelectItem.ImageIndex >=
                        MySelectItem.ImageMemory.ItemCount)
                    {
                        MySelectItem.ImageIndex = 0;
                    }

                    // The next change is scheduled one display time from now. With a display time
                    // of 2000, the first switch happens 2000 MilliTicks later.
                    MySelectItem.ImageTime =
                        IOTime.MilliTicks +
                        MySelectItem.ImageDisplayTime;

                    // The selected item is added and the timer enabled only when the list is
                    // empty. If other items are already listed, only the schedule above is
                    // updated.
                    if (MyTimerList.Count == 0)
                    {
                        MyTimerList.Add(MySelectItem);
                        MyTimer.Enabled = true;
                    }
                }
                else
                {
                    // Without enough images or with no display time, any running slideshow is
                    // stopped as in the Image case.
                    if (MyTimerList.Count > 0)
                    {
                        MySelectItem.ImageIndex = 0;
                        MyTimerList.Clear();
                    }
                }

                // The item's images are queued for rendering at the read-only or the writeable
                // zoom factor, depending on MyReadOnly. RunNext starts the queue.
                MyPageImageThread.AddItem(
                    true,
                    MyReadOnly ? 
                        MyReadOnlyZoomFactor :
                    MyWriteableZoomFactor,
                    MySelectItem.ImageMemory);

                MyPageImageThread.RunNext();
                break;
            }

            DrawControl();
        }

        /// <summary>
        /// Runs the slideshows and advances the wait animations. It redraws only when one of them
        /// changed, and disables the timer once nothing needs it.
        /// </summary>
        void Timer_Tick(object Sender, EventArgs e)
        {
            // The timer stops only when four things all hold: no slideshow is listed, no image is
            // downloading, the player is not waiting, and the field image thread is idle or
            // missing.
            if (MyTimerList.Count == 0 &&
                MyDownloadImage == null &&
                MyPlayerInternetWait == false)
            {
                if (MyFieldImageThread == null ||
                    MyFieldImageThread.RunItem == null)
                {
                    MyTimer.Enabled = false;

                    return;
                }
            }

            bool DrawUpdate = false;
            long MilliTicks = IOTime.MilliTicks;

            if (MyTimerList.Count > 0)
            {
                foreach (TDHelpPageItem Item in MyTimerList)
                {
                    // An item whose scheduled time has passed moves to its next image. Items not
                    // yet due are left untouched.
                    if (Item.ImageTime < MilliTicks)
                    {
                        Item.ImageIndex++;

                        // After the last image, the show wraps to the first and waits
                        // ImageStartTime instead of ImageDisplayTime. With 3 images at index 2,
                        // the index becomes 3, equals the count, and resets to 0.
                        if (Item.ImageIndex == Item.ImageMemory.ItemCount)
                        {
                            Item.ImageIndex = 0;
                            Item.ImageTime = MilliTicks + Item.ImageStartTime;
                        }
                        else
                        {
                            Item.ImageTime = MilliTicks + Item.ImageDisplayTime;
                        }

                        DrawUpdate = true;
                    }
                }
            }

            // While the field image thread is working, its wait animation frame advances at most
            // once every 120 MilliTicks, cycling 0 to 9.
            if (MyFieldImageThread != null &&
                MyFieldImageThread.RunItem != null &&
                MyFieldImageThread.WaitTime < MilliTicks)
            {
                MyFieldImageThread.WaitTime = MilliTicks + 120;

                TDHelpImage Image = MyFieldImageThread.RunItem.Item;

                if (++Image.WaitIndex == 10)
                {
                    Image.WaitIndex = 0;
                }

                DrawUpdate = true;
            }

            // The download wait animation advances on the same 120-tick, ten-frame cycle, using
            // its own WaitTime.
            if (MyDownloadImage != null &&
                MyDownloadImage.WaitTime < MilliTicks)
            {
                MyDownloadImage.WaitTime = MilliTicks + 120;

                TDHelpImage Image = MyDownloadImage.Item;

                if (++Image.WaitIndex == 10)
                {
                    Image.WaitIndex = 0;
                }

                DrawUpdate = true;
            }

            // The player's network wait frame uses the same cycle. It drives the icon offset that
            // DrawPlayerImage reads.
            if (MyPlayerInternetWait &&
                MyPlayerInternetWaitTime < MilliTicks)
            {
                MyPlayerInternetWaitTime = MilliTicks + 120;

                if (++MyPlayerInternetWaitIndex == 10)
                {
                    MyPlayerInternetWaitIndex = 0;
                }

                DrawUpdate = true;
            }

            // While an item is shown full screen, the counters above still advance, but this tick
            // does not redraw.
            if (MyFullScreenItem != null)
            {
                return;
            }

            if (DrawUpdate)
            {
                DrawControl();
            }
        }

        /// <summary>
        /// Handles the value editor closing. A confirmed value becomes the selected line's new
        /// height, clamped to 3 to 200000. The editor is then closed and mouse state refreshed.
        /// </summary>
        void ValueControl_LostFocus(
            bool NewValue,
            object Value)
        {
            if (NewValue && MySelectLine != null)
            {
                // Value must be a boxed int; the unboxing cast throws for any other type.
                int NewSize = (int)Value;

                // Out-of-range heights are clamped rather than rejected. 1 becomes 3, and 250000
                // becomes 200000.
                if (NewSize < 3)
                {
                    NewSize = 3;
                }

                if (NewSize > 200000)
                {
                    NewSize = 200000;
                }

                // The layout and images are rebuilt only when the height actually changed. The
                // order is list, then field images, then line fields.
                if (MySelectLine.Height != NewSize)
                {
                    MySelectLine.Height = NewSize;
                    UpdateList();
                    RunFieldImageThread(true, MySelectLine);
                    MakeLineFields();
                }
            }

            CloseValueControl();
            MyDevice.UpdateMouseMove();

            // The control redraws itself here only when the device reports a different control
            // under the mouse.
            if (MyDevice.MouseControl != this)
            {
                DrawControl();
            }
        }

        /// <summary>
        /// The value editor's paint request is passed on as UpdatePaint(true).
        /// </summary>
        void ValueControl_Paint()
        {
            UpdatePaint(true);
        }

        /// <summary>
        /// Routes video thread results by index: 0 closes, 1 to 3 open with an int from
        /// Message.Value, 10 updates the position and 15 paints. Other indexes are ignored.
        /// </summary>
        void VideoThread_ResultEvent(
            int Index,
            TDPlayerThread Sender,
            TDPlayerThreadMessage Message)
        {
            // Results that arrive after MyVideoThread has been cleared are dropped.
            if (MyVideoThread == null)
            {
                return;
            }

            switch (Index)
            {
            case 0:

                VideoResultClose();
                break;
            case 1:

                VideoResultOpen((int)Message.Value);
                break;
            case 2:

                VideoResultOpen((int)Message.Value);
                break;
            case 3:

                VideoResultOpen((int)Message.Value);
                break;
            case 10:

                VideoResultPosition(Message);
                break;
            case 15:

                VideoResultPaint(Message);
                break;
            }
        }

        /// <summary>
        /// Routes video thread messages and returns a flag to the thread. Run, ended and errors 4
        /// and 5 return true. Image messages and unknown indexes return false.
        /// </summary>
        bool VideoThread_MessageEvent(
            int Index,
            TDPlayerThread Sender,
            TDPlayerThreadMessage Message)
        {
            if (MyVideoThread == null)
            {
                return false;
            }

            switch (Index)
            {
            case 0:

                VideoMessageRun();
                return true;
            case 1:

                // This is the only handled video message that returns false.
                VideoMessageImage(Message);
                return false;
            case 2:

                VideoMessageEnded();
                return true;
            case 5:

                // Indexes 5 and 4 both go to VideoMessageError, which receives the index to tell
                // them apart.
                VideoMessageError(Index);
                return true;
            case 4:

                VideoMessageError(Index);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same result routing as the video thread, for the sound thread, guarded by MySoundThread.
        /// </summary>
        void SoundThread_ResultEvent(
            int Index,
            TDPlayerThread Thread,
            TDPlayerThreadMessage Message)
        {
            if (MySoundThread == null)
            {
                return;
            }

            switch (Index)
            {
            case 0:

                SoundResultClose();
                break;
            case 1:

                SoundResultOpen((int)Message.Value);
                break;
            case 2:

                SoundResultOpen((int)Message.Value);
                break;
            case 3:

                SoundResultOpen((int)Message.Value);
                break;
            case 10:

                SoundResultPosition(Message);
                break;
            case 15:

                SoundResultPaint(Message);
                break;
            }
        }

        /// <summary>
        /// Routes sound thread messages. Run is 0, trigger is 2 (with a long value), ended is 1 and
        /// the audio error is 3. All four return true; unknown indexes return false.
        /// </summary>
        bool SoundThread_MessageEvent(
            int Index,
            TDPlayerThread Thread,
            TDPlayerThreadMessage Message)
        {
            if (MySoundThread == null)
            {
                return false;
            }

            switch (Index)
            {
            case 0:

                SoundMessageRun();
                return true;
            case 2:

                SoundMessageTrigger((long)Message.Value);
                return true;
            case 1:

                SoundMessageEnded();
                return true;
            case 3:

                SoundMessageErrorAudio();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same result routing as the video thread, for the GIF thread, guarded by MyGifThread.
        /// </summary>
        void GifThread_ResultEvent(
            int Index,
            TDPlayerThread Thread,
            TDPlayerThreadMessage Message)
        {
            if (MyGifThread == null)
            {
                return;
            }

            switch (Index)
            {
            case 0:

                GifResultClose();
                break;
            case 1:

                GifResultOpen((int)Message.Value);
                break;
            case 2:

                GifResultOpen((int)Message.Value);
                break;
            case 3:

                GifResultOpen((int)Message.Value);
                break;
            case 10:

                GifResultPosition(Message);
                break;
            case 15:

                GifResultPaint(Message);
                break;
            }
        }

        /// <summary>
        /// Routes GIF thread messages 0 to 4 (run, image, ended, trigger with a long value, error
        /// release). Unlike the video and picture-animation threads, the image message also returns
        /// true.
        /// </summary>
        bool GifThread_MessageEvent(
            int Index,
            TDPlayerThread Thread,
            TDPlayerThreadMessage Message)
        {
            if (MyGifThread == null)
            {
                return false;
            }

            switch (Index)
            {
            case 0:

                GifMessageRun();
                return true;
            case 1:

                GifMessageImage(Message);
                return true;
            case 2:

                GifMessageEnded();
                return true;
            case 3:

                GifMessageTrigger((long)Message.Value);
                return true;
            case 4:

                GifMessageErrorRelease();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Routes picture-animation results the same way as the video thread, except that paint
        /// arrives on index 16 instead of 15.
        /// </summary>
        void PictureAnimationThread_ResultEvent(
            int Index,
            TDPlayerThread Thread,
            TDPlayerThreadMessage Message)
        {
            if (MyPictureAnimationThread == null)
            {
                return;
            }

            switch (Index)
            {
            case 0:

                PictureAnimationResultClose();
                break;
            case 1:

                PictureAnimationResultOpen((int)Message.Value);
                break;
            case 2:

                PictureAnimationResultOpen((int)Message.Value);
                break;
            case 3:

                PictureAnimationResultOpen((int)Message.Value);
                break;
            case 10:

                PictureAnimationResultPosition(Message);
                break;
            case 16:

                PictureAnimationResultPaint(Message);
                break;
            }
        }

        /// <summary>
        /// Routes picture-animation messages 0 to 4. The image message returns false. The error
        /// release passes Message.Value as an int.
        /// </summary>
        bool PictureAnimationThread_MessageEvent(
            int Index,
            TDPlayerThread Thread,
            TDPlayerThreadMessage Message)
        {
            if (MyPictureAnimationThread == null)
            {
                return false;
            }

            switch (Index)
            {
            case 0:

                PictureAnimationMessageRun();
                return true;
            case 1:

                PictureAnimationMessageImage(Message);
                return false;
            case 2:

                PictureAnimationMessageEnded();
                return true;
            case 3:

                PictureAnimationMessageTrigger((long)Message.Value);
                return true;
            case 4:

                PictureAnimationMessageErrorRelease((int)Message.Value);
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Applies a finished image download to its page item. On error it clears the file path and
        /// image and falls back to Copy mode; on success it stores the image, mode and any saved
        /// path.
        /// </summary>
        void DownloadImageThread_ResultEvent(
            TDThread Thread,
            object Object)
        {
            // The next queued download starts before this result is applied, so the queue keeps
            // moving even if applying it throws.
            MyDownloadImageThread.RunNext();

            TDHelpDownloadImage Image = (TDHelpDownloadImage)Object;

            // A result with neither an image nor an error leaves the item unchanged and causes no
            // redraw.
            if (Image.Image != null || Image.Error)
            {
                Image.Item.ImageMemory.Error = Image.Error;

                if (Image.Error)
                {
                    Image.Item.ImageMemory.FilePath = null;
                    Image.Item.ImageMode = TDDrawMode.Copy;
                    Image.Item.Image = null;
                }
                else
                {
                    // A null SavePath keeps the item's existing FilePath.
                    if (Image.SavePath != null)
                    {
                        Image.Item.ImageMemory.FilePath = Image.SavePath;
                    }

                    Image.Item.ImageMode = Image.Mode;
                    Image.Item.Image = Image.Image;
                }

                DrawControl();
            }
        }

        /// <summary>
        /// Applies a rendered field image after starting the next queued job. Results marked Remove
        /// are dropped.
        /// </summary>
        void FieldImageThread_ResultEvent(
            TDThread Thread, 
            object Object)
        {
            MyFieldImageThread.RunNext();

            TDHelpFieldImage FieldImage = (TDHelpFieldImage)Object;

            if (FieldImage.Remove)
            {
                return;
            }

            // The == on the arrays compares references. The result is applied only if the item
            // still holds the same byte array that was rendered, so output from content that has
            // since been replaced is discarded.
            if (FieldImage.Item.ImageMemory.ImageByteArray == FieldImage.ByteArray)
            {
                FieldImage.Item.ImageMode = FieldImage.Mode;
                FieldImage.Item.Image = FieldImage.Image;
                DrawControl();
            }
        }

        /// <summary>
        /// Applies a rendered page image after starting the next queued job. It uses the same
        /// Remove check and byte-array reference check as the field images.
        /// </summary>
        void PageImageThread_ResultEvent(
            TDThread Thread, 
            object Object)
        {
            MyPageImageThread.RunNext();

            TDHelpPageImage PageImage = (TDHelpPageImage)Object;

            if (PageImage.Remove)
            {
                return;
            }

            if (PageImage.Item.ImageByteArray == PageImage.ByteArray)
            {
                // The display image, its mode and the item width it was rendered for are stored
                // together before the redraw.
                PageImage.Item.DisplayImage = PageImage.Image;
                PageImage.Item.DisplayImageMode = PageImage.Mode;
                PageImage.Item.DisplayItemWidth = PageImage.ItemWidth;
                DrawControl();
            }
        }

        /// <summary>
        /// Routes internet image results: 0 closes and 2 opens over HTTP with the int value and the
        /// message. Other indexes are ignored.
        /// </summary>
        void ImageInternet_ResultEvent(
            int Index,
            TDPlayerThread Thread,
            TDPlayerThreadMessage Message)
        {
            if (MyImageInternet == null)
            {
                return;
            }

            switch (Index)
            {
            case 0:

                ImageInternetResultClose();
                break;
            case 2:

                ImageInternetResultOpenHttp((int)Message.Value, Message);
                break;
            }
        }

        /// <summary>
        /// Routes internet image messages. Run returns true. Ended and error both set Message.Send
        /// to false before handling and return false.
        /// </summary>
        bool ImageInternet_MessageEvent(
            int Index,
            TDPlayerThread Thread,
            TDPlayerThreadMessage Message)
        {
            if (MyImageInternet == null)
            {
                return false;
            }

            switch (Index)
            {
            case 0:

                ImageInternetMessageRun();
                return true;
            case 1:

                Message.Send = false;
                ImageInternetMessageEnded();
                return false;
            case 3:

                Message.Send = false;
                ImageInternetMessageErrorRelease();
                return false;
            }

            return false;
        }
    }
}
