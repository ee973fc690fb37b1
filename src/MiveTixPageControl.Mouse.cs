/*
 * Handles mouse input for the page editor and decides when streamed media starts playing.
 * GetHoverLine, GetHoverItem and GetHoverIndex fill the shared hover state (MyHoverLine,
 * MyHoverItem, MyHoverIndex, MyHoverPosX and MyHoverPosY), which the cursor, press and drag code
 * then reads. A press dispatches on MyHoverIndex to select, to start a resize by saving the start
 * point and value in the MyMouseDown fields, or to open a value control. Moves while pressed
 * dispatch on the same index, so a press handler must run before its move handler. Release
 * handlers commit reorders, inserts and removals and rebuild the field buttons.
 */
namespace MiveTix {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using TDDraw;

    using TDDrawUser;

    using IOSystem;

    public partial class MiveTixPageControl : TDDrawControl {
        /// <summary>
        /// Starts playback once the download is expected to finish before the media would run out,
        /// and while playing it tracks how far the download has reached. Position is the number of
        /// bytes received so far and must be greater than zero before the division below. Each case
        /// returns early until a minimum number of bytes has arrived: 500000 for Audio, 1000000
        /// for AudioImage and 2000000 for both video types. A download of unknown size gives
        /// nothing to estimate or map, so its media starts when the download has ended.
        /// </summary>
        private void PlayerInternetMessageTrigger(long Position) {
            // Besides skipping downloads with no size, returning here keeps the divisions by
            // MyPlayerDownload.Size below from dividing by zero.
            if (MyPlayerDownload.Size == 0)
                return;

            // Both audio types start StartSoundThread and both video types start StartVideoThread;
            // the four cases differ only in that thread and in their byte threshold.
            switch (MyPlayerItem.PlayerMemory.Type) {
                case TDHelpPlayerType.Audio:
                    if (Position < 500000)
                        return;

                    if (!MyPlayerThreadRun) {
                        // Estimates how long the rest takes at the average rate so far, with the
                        // threshold added to the remaining bytes as a margin. With 1000000 of
                        // 5000000 bytes received after 2000 units of IOTime.MilliTicks, VDuration
                        // = 4500000 * 2000 / 1000000 = 9000.
                        long VDuration = (MyPlayerDownload.Size - Position + 500000) * (IOTime.MilliTicks - MyPlayerInternetTime) / Position;

                        if (MyPlayerDuration / 10000 > VDuration) {
                            // Setting the flag before starting the thread sends every later call
                            // into the progress branch, so the thread is started once.
                            MyPlayerThreadRun = true;
                            StartSoundThread();
                        }
                    } else {
                        // Maps received bytes onto the play duration: with a duration of
                        // 600000000, 1000000 of 5000000 bytes gives 120000000, one fifth of the
                        // way.
                        MyPlayerDownloadPosition = MyPlayerDuration * Position / MyPlayerDownload.Size;
                        DrawControl();
                    }
                    break;

                case TDHelpPlayerType.AudioImage:
                    if (Position < 1000000)
                        return;

                    if (!MyPlayerThreadRun) {
                        long VDuration = (MyPlayerDownload.Size - Position + 1000000) * (IOTime.MilliTicks - MyPlayerInternetTime) / Position;

                        if (MyPlayerDuration / 10000 > VDuration) {
                            MyPlayerThreadRun = true;
                            StartSoundThread();
                        }
                    } else {
                        MyPlayerDownloadPosition = MyPlayerDuration * Position / MyPlayerDownload.Size;
                        DrawControl();
                    }
                    break;

                case TDHelpPlayerType.Video:
                    if (Position < 2000000)
                        return;

                    if (!MyPlayerThreadRun) {
                        long VDuration = (MyPlayerDownload.Size - Position + 2000000) * (IOTime.MilliTicks - MyPlayerInternetTime) / Position;

                        if (MyPlayerDuration / 10000 > VDuration) {
                            MyPlayerThreadRun = true;
                            StartVideoThread();
                        }
                    } else {
                        MyPlayerDownloadPosition = MyPlayerDuration * Position / MyPlayerDownload.Size;
                        DrawControl();
                    }
                    break;

                case TDHelpPlayerType.VideoAudio:
                    if (Position < 2000000)
                        return;

                    if (!MyPlayerThreadRun) {
                        long VDuration = (MyPlayerDownload.Size - Position + 2000000) * (IOTime.MilliTicks - MyPlayerInternetTime) / Position;

                        if (MyPlayerDuration / 10000 > VDuration) {
                            MyPlayerThreadRun = true;
                            StartVideoThread();
                        }
                    } else {
                        MyPlayerDownloadPosition = MyPlayerDuration * Position / MyPlayerDownload.Size;
                        DrawControl();
                    }
                    break;
            }
        }

        private void PlayerInternetMessageErrorRelease() {
            PlayerError();
        }

        private TDHelpPageLine GetHoverLine() {
            if(MyPage == null)
                return null;

            int VHoverNowY = MyMouseLocation.Y;
            int VHoverPosY = MyPagePadding.Top - MyScroll.PosY;
            int VHeight = MyHeight;
            List<TDHelpPageLine> VItemList = MyPage.ItemList;

            for(int i = 0; i < VItemList.Count; i++) {
                TDHelpPageLine VLine = VItemList[i];
                int LLineHeight = (int) (VLine.Height * MyWriteableZoomFactor);

                if(VHoverNowY >= VHoverPosY && VHoverNowY < (VHoverPosY + LLineHeight)) {
                    // MyHoverPosY is the line's top in control coordinates; MouseDownLine,
                    // MouseDownItem and the drag start threshold read it.
                    MyHoverPosY = VHoverPosY;
                    return VLine;
                }

                VHoverPosY += LLineHeight;
                // Lines below the control's visible height can't be under the pointer, so the walk
                // stops there.
                if(VHoverPosY >= VHeight)
                    break;
            }

            return null;
        }

        /// <summary>
        /// Same walk as GetHoverLine but across the given line's items, with zoomed widths from the
        /// left padding minus horizontal scroll, storing the hit item's left edge in MyHoverPosX.
        /// </summary>
        private TDHelpPageItem GetHoverItem(TDHelpPageLine Line) {
            if(Line == null)
                return null;

            int VHoverNowX = MyMouseLocation.X;
            int VHoverPosX = MyPagePadding.Left - MyScroll.PosX;
            int VWidth = MyWidth;
            List<TDHelpPageItem> VItemList = Line.ItemList;

            for(int i = 0; i < VItemList.Count; i++) {
                TDHelpPageItem VItem = VItemList[i];
                int LItemWidth = (int) (VItem.Width * MyWriteableZoomFactor);

                if((VHoverNowX >= VHoverPosX) && (VHoverNowX < (VHoverPosX + LItemWidth))) {
                    MyHoverPosX = VHoverPosX;
                    return VItem;
                }

                VHoverPosX += LItemWidth;
                if(VHoverPosX >= VWidth)
                    break;
            }

            return null;
        }

        /// <summary>
        /// Returns a hover code shared with the HOVER constants: the ID of the first visible field
        /// under the pointer, in array order, wins over the line or item. Without fields only
        /// HOVERNONE, HOVERLINE or HOVERITEM can result.
        /// </summary>
        private int GetHoverIndex(TDHelpPageLine Line, TDHelpPageItem Item) {
            if(MyFieldArray == null) {
                if(Line == null)
                    return HOVERNONE;

                if(Item == null)
                    return HOVERLINE;

                return HOVERITEM;
            }

            // Fields that are not Select are tested in page coordinates (pointer plus scroll);
            // Select fields are tested directly against the pointer in control coordinates.
            int VHoverLocationX = MyMouseLocation.X + MyScroll.PosX;
            int VHoverLocationY = MyMouseLocation.Y + MyScroll.PosY;

            for(int i = 0; i < MyFieldArray.Length; i++) {
                TDField VField = MyFieldArray[i];

                if(VField.Visible) {
                    if(VField.Select) {
                        if((MyMouseLocation.X >= VField.PosX) && (MyMouseLocation.X < VField.Right) && (MyMouseLocation.Y >= VField.PosY) && (MyMouseLocation.Y < VField.Bottom))
                            return VField.ID;
                    } else {
                        if((VHoverLocationX >= VField.PosX) && (VHoverLocationX < VField.Right) && (VHoverLocationY >= VField.PosY) && (VHoverLocationY < VField.Bottom))
                            return VField.ID;
                    }
                }
            }

            if(Line == null)
                return HOVERNONE;

            if(Item == null)
                return HOVERLINE;

            return HOVERITEM;
        }

        /// <summary>
        /// Recomputes the hover state on each pointer move and only changes the cursor, tip and
        /// painting when the line, item or code differ from the stored ones.
        /// </summary>
        private void MouseMoveWriteable(bool Activated) {
            TDHelpPageLine VHoverLine = GetHoverLine();
            TDHelpPageItem VHoverItem = GetHoverItem(VHoverLine);
            int VHoverIndex = GetHoverIndex(VHoverLine, VHoverItem);

            // When nothing changed no repaint is done; with Activated set, the tip is still hidden
            // and the cursor reset.
            if((VHoverLine == MyHoverLine) && (VHoverItem == MyHoverItem) && (VHoverIndex == MyHoverIndex)) {
                if(Activated) {
                    TDTipWindow.HideTip();
                    MyDevice.Cursor = Cursors.Default;
                }

                return;
            }

            // The new state is stored before the switch so MouseDownWriteable and
            // MouseMoveDownWriteable act on what the cursor now shows.
            MyHoverLine = VHoverLine;
            MyHoverItem = VHoverItem;
            MyHoverIndex = VHoverIndex;

            switch(VHoverIndex) {
                case HOVERNONE:
                    ShowCursor(Cursors.Default);
                    break;

                case HOVERLINE:
                    ShowCursor(Cursors.Hand);
                    break;

                case HOVERLINEREMOVE:
                    ShowCursorTipField(Cursors.Hand, 4, MyLanguage[MiveTixLanguage.HelpWriterPageControlButtonTipRemove]);
                    break;

                case HOVERLINEINSERTITEM:
                    ShowCursorTipField(Cursors.Hand, 3, MyLanguage[MiveTixLanguage.HelpWriterPageControlButtonTipInsertItem]);
                    break;

                case HOVERLINEINSERTTOP:
                    // For the line fields the number matches the slot in MyFieldArray that the
                    // insert handlers check: 1 for insert top, 2 for insert bottom, 3 for insert
                    // item.
                    ShowCursorTipField(Cursors.Hand, 1, MyLanguage[MiveTixLanguage.HelpWriterPageControlButtonTipInsertTop]);
                    break;

                case HOVERLINEINSERTBOTTOM:
                    ShowCursorTipField(Cursors.Hand, 2, MyLanguage[MiveTixLanguage.HelpWriterPageControlButtonTipInsertBottom]);
                    break;

                case HOVERLINESIZETOP:
                    ShowCursor(Cursors.HSplit);
                    break;

                case HOVERLINESIZEBOTTOM:
                    ShowCursor(Cursors.HSplit);
                    break;

                case HOVERLINEHEIGHT:
                    ShowCursor(Cursors.IBeam);
                    break;

                case HOVERITEM:
                    ShowCursor(Cursors.Hand);
                    break;

                case HOVERITEMREMOVE:
                    ShowCursorTipField(Cursors.Hand, 6, MyLanguage[MiveTixLanguage.HelpWriterPageControlButtonTipRemove]);
                    break;

                case HOVERITEMSETTING:
                    ShowCursorTipField(Cursors.Hand, 3, MyLanguage[MiveTixLanguage.HelpWriterPageControlButtonTipSetting]);
                    break;

                case HOVERITEMOPEN:
                    ShowCursorTipField(Cursors.Hand, 4, MyLanguage[MiveTixLanguage.HelpWriterPageControlButtonTipOpen]);
                    break;

                case HOVERITEMEXTRA:
                    ShowCursorTipField(Cursors.Hand, 5, MyLanguage[MiveTixLanguage.HelpWriterPageControlButtonTipTextLine]);
                    break;

                case HOVERITEMEDIT:
                    ShowCursorTipField(Cursors.Hand, 2, MyLanguage[MiveTixLanguage.HelpWriterPageControlButtonTipEdit]);
                    break;

                case HOVERITEMINSERTLEFT:
                    ShowCursorTipField(Cursors.Hand, 0, MyLanguage[MiveTixLanguage.HelpWriterPageControlButtonTipInsertLeft]);
                    break;

                case HOVERITEMINSERTRIGHT:
                    ShowCursorTipField(Cursors.Hand, 1, MyLanguage[MiveTixLanguage.HelpWriterPageControlButtonTipInsertRight]);
                    break;

                case HOVERITEMSIZELEFT:
                    ShowCursor(Cursors.VSplit);
                    break;

                case HOVERITEMSIZERIGHT:
                    ShowCursor(Cursors.VSplit);
                    break;

                case HOVERITEMBORDERLEFT:
                    ShowCursor(Cursors.VSplit);
                    break;

                case HOVERITEMBORDERRIGHT:
                    ShowCursor(Cursors.VSplit);
                    break;

                case HOVERITEMBORDERTOP:
                    ShowCursor(Cursors.HSplit);
                    break;

                case HOVERITEMBORDERBOTTOM:
                    ShowCursor(Cursors.HSplit);
                    break;
            }

            UpdatePaint(true);
        }

        /// <summary>
        /// Returns early when the hover state is already empty so leaving a blank area causes no
        /// repaint.
        /// </summary>
        private void MouseLeaveWriteable() {
            if((MyHoverLine == null) && (MyHoverItem == null) && (MyHoverIndex == HOVERNONE))
                return;

            TDTipWindow.HideTip();

            MyHoverLine = null;
            MyHoverItem = null;
            MyHoverIndex = HOVERNONE;

            UpdatePaint(true);
        }

        /// <summary>
        /// Finds the drop target line for a dragged line and sets MyMoveIndex and MyMoveRect. Index
        /// 2 means above the first line. Index 4 or 5 means the upper or lower half of a line.
        /// Index 3 means after the last line. Heights are zoomed, as in GetHoverLine.
        /// </summary>
        private TDHelpPageLine GetHoverMoveLine() {
            // Unlike GetHoverLine this walk does not stop at the control's height, so the result
            // is set even when the pointer is below the visible area during autoscroll.
            int VScrollX = MyScroll.PosX;
            int VScrollY = MyScroll.PosY;

            int VDrawY = MyMouseLocation.Y;

            int VMoveX = MyPagePadding.Left - VScrollX;
            int VMoveY = MyPagePadding.Top - VScrollY;

            if(VDrawY < VMoveY) {
                // The rectangle covers the top padding band just above the first line.
                MyMoveIndex = 2;
                MyMoveRect = new Rectangle(VMoveX, VMoveY - MyPagePadding.Top, 0, MyPagePadding.Top);
                return null;
            }

            List<TDHelpPageLine> VItemList = MyPage.ItemList;

            for(int i = 0; i < VItemList.Count; i++) {
                TDHelpPageLine VLine = VItemList[i];

                int LLineHeight = (int) (VLine.Height * MyWriteableZoomFactor);

                if((VDrawY >= VMoveY) && (VDrawY < (VMoveY + LLineHeight))) {
                    // The half is chosen by the midpoint: a line drawn from 110 with zoomed height
                    // 150 gives index 4 for Y 110 to 184 and index 5 from 185.
                    MyMoveIndex = 4;

                    if(VDrawY >= (VMoveY + LLineHeight / 2))
                        MyMoveIndex = 5;

                    MyMoveRect = new Rectangle(VMoveX, VMoveY, 0, LLineHeight);
                    return VLine;
                }

                VMoveY += LLineHeight;
            }

            // Past the last line the rectangle covers the bottom padding band below it.
            MyMoveIndex = 3;
            MyMoveRect = new Rectangle(VMoveX, VMoveY, 0, MyPagePadding.Bottom);
            return null;
        }

        /// <summary>
        /// Must run right after GetHoverMoveLine: it uses MyMoveHoverLine and overwrites
        /// MyMoveIndex, but changes only X and Width of MyMoveRect, keeping the Y and Height set
        /// for the line.
        /// </summary>
        private TDHelpPageItem GetHoverMoveItem() {
            if(MyMoveHoverLine == null)
                return null;

            int VDrawX = MyMouseLocation.X;

            int VScrollX = MyScroll.PosX;

            int VMoveX = MyPagePadding.Left - VScrollX;

            if(VDrawX < VMoveX) {
                // Index 0 means before the first item of the target line; the rectangle spans the
                // left padding band, whose left edge is -VScrollX.
                MyMoveIndex = 0;
                MyMoveRect.X = -VScrollX;
                MyMoveRect.Width = MyPagePadding.Left;
                return null;
            }

            List<TDHelpPageItem> VItemList = MyMoveHoverLine.ItemList;

            for(int i = 0; i < VItemList.Count; i++) {
                TDHelpPageItem VItem = VItemList[i];

                int LItemWidth = (int) (VItem.Width * MyWriteableZoomFactor);

                if((VDrawX >= VMoveX) && (VDrawX < (VMoveX + LItemWidth))) {
                    // As with lines, 6 or 7 is the left or right half of the item, split at its
                    // zoomed midpoint; 1 means after the last item.
                    MyMoveIndex = 6;

                    if(VDrawX >= (VMoveX + LItemWidth / 2))
                        MyMoveIndex = 7;

                    MyMoveRect.X = VMoveX;
                    MyMoveRect.Width = LItemWidth;
                    return VItem;
                }

                VMoveX += LItemWidth;
            }

            MyMoveIndex = 1;
            MyMoveRect.X = VMoveX;
            MyMoveRect.Width = MyPagePadding.Right;

            return null;
        }

        /// <summary>
        /// Symbol 7 means no move: there is no target line, or the pointer is on the dragged item
        /// itself. MouseUpItem reads 7 to cancel the drop; 2 marks a real move.
        /// </summary>
        private int GetHoverMoveItemSymbol() {
            if(MyMoveHoverLine == null)
                return 7;

            if(MyMoveItem == MyMoveHoverItem)
                return 7;

            return 2;
        }

        /// <summary>
        /// A line drag starts only after the pointer leaves a 5-pixel band around the press point.
        /// MyMoveLocation.Y was set to the line's top minus the press Y, so adding the current Y
        /// gives the press line top shifted by the movement. Pressing at 130 on a line at 110
        /// stores -20; at 133 the value 113 is inside 105 to 115, at 136 the value 116 starts the
        /// drag.
        /// </summary>
        private void MouseMoveDownLine() {
            if(MyMoveLine == null) {
                int VMouseLocationValue = MyMoveLocation.Y + MyMouseLocation.Y;

                if((VMouseLocationValue > (MyHoverPosY - 5)) && (VMouseLocationValue < (MyHoverPosY + 5)))
                    return;

                // Starting a drag drops the selection and its fields and clears MySelectRemove, so
                // releasing ends in a move and not in a deselect.
                MyMoveLine = MyHoverLine;
                MySelectLine = null;
                MySelectRemove = false;
                MyFieldArray = null;

                if(SelectEvent != null)
                    SelectEvent(false);
            }

            MyMoveHoverLine = GetHoverMoveLine();
            // Same symbol codes as GetHoverMoveItemSymbol: 7 while the target is the dragged line
            // itself, 2 otherwise.
            MyMoveSymbolIndex = (MyMoveLine != MyMoveHoverLine) ? 2 : 7;

            // Scrolls the view while the pointer is near the control's edges during the drag;
            // MouseUpLine and MouseUpItem stop it with AutoStop.
            MyScroll.AutoRun(0, 0, MyWidth, MyHeight, MyMouseLocation, 1, 30);
        }

        private void MouseMoveDownLineSizeTop() {
            // The pixel delta is divided by the zoom to get unzoomed units; dragging up makes the
            // delta negative and the height larger. At zoom 2, moving up 20 pixels adds 10 units.
            int VHeight = MyMouseDownValue - (int) ((MyMouseLocation.Y - MyMouseDownLocation.Y) / MyWriteableZoomFactor);
            if(VHeight > 200000)
                VHeight = 200000;

            if(VHeight < 3)
                VHeight = 3;

            // Skipping equal heights avoids a relayout on moves that don't change the clamped
            // value.
            if(MySelectLine.Height == VHeight)
                return;

            MySelectLine.Height = VHeight;
            MySelectLine.UpdateSize(MyWriteableZoomFactor);

            UpdateList();
            MyMoveDisplayValue = MySelectLine.Height;
            // Scrolling by the same pixel amount keeps the line's bottom edge still on screen
            // while its top follows the pointer: moving up 20 pixels grows the zoomed height by 20
            // and raises PosY by 20.
            MyScroll.PosY = MyMouseDownScrollY - MyMouseLocation.Y + MyMouseDownLocation.Y;
        }

        private void MouseMoveDownLineSizeBottom() {
            // The top edge stays put when the bottom grows, so no scroll correction is needed
            // here.
            int VHeight = MyMouseDownValue + (int) ((MyMouseLocation.Y - MyMouseDownLocation.Y) / MyWriteableZoomFactor);
            if(VHeight > 200000)
                VHeight = 200000;

            if(VHeight < 3)
                VHeight = 3;

            if(MySelectLine.Height == VHeight)
                return;

            MySelectLine.Height = VHeight;
            MySelectLine.UpdateSize(MyWriteableZoomFactor);

            UpdateList();
            MyMoveDisplayValue = MySelectLine.Height;
        }

        private void MouseMoveDownItem() {
            if(MyMoveLine == null) {
                int VMouseLocationXValue = MyMoveLocation.X + MyMouseLocation.X;
                int VMouseLocationYValue = MyMoveLocation.Y + MyMouseLocation.Y;

                if((VMouseLocationXValue > (MyHoverPosX - 5)) && (VMouseLocationXValue < (MyHoverPosX + 5)) && (VMouseLocationYValue > (MyHoverPosY - 5)) && (VMouseLocationYValue < (MyHoverPosY + 5)))
                    return;

                MyMoveLine = MyHoverLine;
                MyMoveItem = MyHoverItem;
                MySelectLine = null;
                MySelectItem = null;
                MySelectRemove = false;
                MyFieldArray = null;

                if(SelectEvent != null)
                    SelectEvent(false);
            }

            MyMoveHoverLine = GetHoverMoveLine();
            MyMoveHoverItem = GetHoverMoveItem();
            MyMoveSymbolIndex = GetHoverMoveItemSymbol();

            MyScroll.AutoRun(0, 0, MyWidth, MyHeight, MyMouseLocation, 1, 30);
        }

        /// <summary>
        /// The width is clamped to the range 0 to 200000, as in the field's setting dialog, so a
        /// drag far to the right gives no negative width.
        /// </summary>
        private void MouseMoveDownItemSizeLeft() {
            int VWidth = MyMouseDownValue - (int) ((MyMouseLocation.X - MyMouseDownLocation.X) / MyWriteableZoomFactor);
            if(VWidth > 200000)
                VWidth = 200000;

            if(VWidth < 0)
                VWidth = 0;

            MySelectItem.Width = VWidth;
            MySelectLine.UpdateSize(MyWriteableZoomFactor);
            MyMoveDisplayValue = MySelectItem.Width;

            UpdateList();

            // As in MouseMoveDownLineSizeTop, shifting PosX by the pointer's movement keeps the
            // item's right edge still while its left edge follows the pointer.
            MyScroll.PosX = MyMouseDownScrollX - MyMouseLocation.X + MyMouseDownLocation.X;
        }

        private void MouseMoveDownItemSizeRight() {
            int VWidth = MyMouseDownValue + (int) ((MyMouseLocation.X - MyMouseDownLocation.X) / MyWriteableZoomFactor);
            if(VWidth > 200000)
                VWidth = 200000;

            if(VWidth < 0)
                VWidth = 0;

            MySelectItem.Width = VWidth;
            MySelectLine.UpdateSize(MyWriteableZoomFactor);
            MyMoveDisplayValue = MySelectItem.Width;

            UpdateList();
        }

        /// <summary>
        /// The left border is clamped to 0 to 10000 and may not enlarge the item: if the item width
        /// grows after UpdateHeight, the old width is restored and the border is cut to what fits.
        /// With width 300, right border 20 and ItemWidth 250, the left border becomes at most 30.
        /// </summary>
        private void MouseMoveDownItemBorderLeft() {
            int VWidth = MyMouseDownValue + (int) ((MyMouseLocation.X - MyMouseDownLocation.X) / MyWriteableZoomFactor);
            if(VWidth > 10000)
                VWidth = 10000;

            if(VWidth < 0)
                VWidth = 0;

            if(MySelectItem.BorderPadding.Left == VWidth)
                return;

            int LItemWidth = MySelectItem.Width;

            MySelectItem.BorderPadding.Left = VWidth;
            // UpdateHeight recomputes the item's sizes from the new padding, so Width afterwards
            // shows whether the border pushed the item wider.
            MySelectItem.UpdateHeight(MySelectLine.Height);

            if(MySelectItem.Width > LItemWidth) {
                MySelectItem.Width = LItemWidth;
                VWidth = LItemWidth - MySelectItem.BorderPadding.Right - MySelectItem.ItemWidth;
            }

            MySelectItem.BorderPadding.Left = VWidth;
            // UpdateSize runs after the final padding is set so the line's layout matches the
            // capped value shown in MyMoveDisplayValue.
            MySelectLine.UpdateSize(MyWriteableZoomFactor);
            MyMoveDisplayValue = VWidth;

            UpdateList();
        }

        /// <summary>
        /// Mirror of MouseMoveDownItemBorderLeft: dragging left widens the right border, and the
        /// cap subtracts the left border and ItemWidth from the kept width.
        /// </summary>
        private void MouseMoveDownItemBorderRight() {
            int VWidth = MyMouseDownValue - (int) ((MyMouseLocation.X - MyMouseDownLocation.X) / MyWriteableZoomFactor);
            if(VWidth > 10000)
                VWidth = 10000;

            if(VWidth < 0)
                VWidth = 0;

            if(MySelectItem.BorderPadding.Right == VWidth)
                return;

            int LItemWidth = MySelectItem.Width;

            MySelectItem.BorderPadding.Right = VWidth;
            MySelectItem.UpdateHeight(MySelectLine.Height);

            if(MySelectItem.Width > LItemWidth) {
                MySelectItem.Width = LItemWidth;
                VWidth = LItemWidth - MySelectItem.BorderPadding.Left - MySelectItem.ItemWidth;
            }

            MySelectItem.BorderPadding.Right = VWidth;
            MySelectLine.UpdateSize(MyWriteableZoomFactor);
            MyMoveDisplayValue = VWidth;

            UpdateList();
        }

        /// <summary>
        /// Top border works on the line instead of the item: if the line's height grows, that
        /// height is restored and the top border is cut to the line height minus the bottom border
        /// and ItemHeight.
        /// </summary>
        private void MouseMoveDownItemBorderTop() {
            int VHeight = MyMouseDownValue + (int) ((MyMouseLocation.Y - MyMouseDownLocation.Y) / MyWriteableZoomFactor);
            if(VHeight > 10000)
                VHeight = 10000;

            if(VHeight < 0)
                VHeight = 0;

            if(MySelectItem.BorderPadding.Top == VHeight)
                return;

            int LLineHeight = MySelectLine.Height;

            MySelectItem.BorderPadding.Top = VHeight;
            MySelectLine.UpdateSize(MyWriteableZoomFactor);

            if(MySelectLine.Height > LLineHeight) {
                MySelectLine.Height = LLineHeight;
                VHeight = LLineHeight - MySelectItem.BorderPadding.Bottom - MySelectItem.ItemHeight;
            }

            MySelectItem.BorderPadding.Top = VHeight;
            // The second UpdateSize applies the capped border, since the first one ran with the
            // uncapped value.
            MySelectLine.UpdateSize(MyWriteableZoomFactor);
            MyMoveDisplayValue = VHeight;

            UpdateList();
        }

        /// <summary>
        /// Mirror of MouseMoveDownItemBorderTop: dragging up widens the bottom border, capped
        /// against the kept line height.
        /// </summary>
        private void MouseMoveDownItemBorderBottom() {
            int VHeight = MyMouseDownValue - (int) ((MyMouseLocation.Y - MyMouseDownLocation.Y) / MyWriteableZoomFactor);
            if(VHeight > 10000)
                VHeight = 10000;

            if(VHeight < 0)
                VHeight = 0;

            if(MySelectItem.BorderPadding.Bottom == VHeight)
                return;

            int LLineHeight = MySelectLine.Height;

            MySelectItem.BorderPadding.Bottom = VHeight;
            MySelectLine.UpdateSize(MyWriteableZoomFactor);

            if(MySelectLine.Height > LLineHeight) {
                MySelectLine.Height = LLineHeight;
                VHeight = LLineHeight - MySelectItem.BorderPadding.Top - MySelectItem.ItemHeight;
            }

            MySelectItem.BorderPadding.Bottom = VHeight;
            MySelectLine.UpdateSize(MyWriteableZoomFactor);
            MyMoveDisplayValue = VHeight;

            UpdateList();
        }

        /// <summary>
        /// Dispatches pressed pointer moves on the hover code fixed at press time; codes without a
        /// drag action return without repainting.
        /// </summary>
        private void MouseMoveDownWriteable() {
            switch(MyHoverIndex) {
                case HOVERLINE:
                    MouseMoveDownLine();
                    break;

                case HOVERLINESIZETOP:
                    MouseMoveDownLineSizeTop();
                    break;

                case HOVERLINESIZEBOTTOM:
                    MouseMoveDownLineSizeBottom();
                    break;

                case HOVERITEM:
                    MouseMoveDownItem();
                    break;

                case HOVERITEMSIZELEFT:
                    MouseMoveDownItemSizeLeft();
                    break;

                case HOVERITEMSIZERIGHT:
                    MouseMoveDownItemSizeRight();
                    break;

                case HOVERITEMBORDERLEFT:
                    MouseMoveDownItemBorderLeft();
                    break;

                case HOVERITEMBORDERRIGHT:
                    MouseMoveDownItemBorderRight();
                    break;

                case HOVERITEMBORDERTOP:
                    MouseMoveDownItemBorderTop();
                    break;

                case HOVERITEMBORDERBOTTOM:
                    MouseMoveDownItemBorderBottom();
                    break;

                default:
                    return;
            }

            UpdatePaint();
        }

        /// <summary>
        /// A press on empty space clears the selection and its field buttons.
        /// </summary>
        private void MouseDownNothing() {
            MySelectLine = null;
            MySelectItem = null;
            MyFieldArray = null;
        }

        private void MouseDownLine() {
            // Stores the offset from the pointer to the line's top so MouseMoveDownLine can
            // measure how far the pointer moved.
            MyMoveLocation.Y = MyHoverPosY - MyMouseLocation.Y;

            // A second press on the line already selected alone only marks it for deselection,
            // which MouseUpLine carries out unless a drag starts first.
            if((MySelectLine == MyHoverLine) && (MySelectItem == null)) {
                MySelectRemove = true;
                return;
            }

            MySelectLine = MyHoverLine;
            MySelectItem = null;

            // MySelectPosY is kept in page coordinates (adding scroll) so the selection stays
            // attached to the line when the view scrolls.
            MySelectPosY = MyHoverPosY + MyScroll.PosY;
            MakeLineFields();

            if(SelectEvent != null)
                SelectEvent(true);
        }

        /// <summary>
        /// Saves the press point, the starting height and the vertical scroll;
        /// MouseMoveDownLineSizeTop measures from these on each move.
        /// </summary>
        private void MouseDownLineSizeTop() {
            MyMouseDownLocation = MyMouseLocation;
            MyMouseDownValue = MySelectLine.Height;
            MyMouseDownScrollY = MyScroll.PosY;

            ShowMoveDisplay(MySelectLine.Height, 200000);
        }

        /// <summary>
        /// Only the top resize corrects scrolling, so the bottom resize does not save the scroll
        /// position.
        /// </summary>
        private void MouseDownLineSizeBottom() {
            MyMouseDownLocation = MyMouseLocation;
            MyMouseDownValue = MySelectLine.Height;

            ShowMoveDisplay(MySelectLine.Height, 200000);
        }

        /// <summary>
        /// Both offsets are stored because MouseMoveDownItem tests movement in both directions
        /// before starting a drag.
        /// </summary>
        private void MouseDownItem() {
            MyMoveLocation.X = MyHoverPosX - MyMouseLocation.X;
            MyMoveLocation.Y = MyHoverPosY - MyMouseLocation.Y;

            // Pressing the item already selected marks it for deselection on release, as in
            // MouseDownLine.
            if(MySelectItem == MyHoverItem) {
                MySelectRemove = true;
                return;
            }

            MySelectLine = MyHoverLine;
            MySelectItem = MyHoverItem;

            MySelectPosX = MyHoverPosX + MyScroll.PosX;
            MySelectPosY = MyHoverPosY + MyScroll.PosY;
            MakeItemFields();

            if(SelectEvent != null)
                SelectEvent(true);
        }

        /// <summary>
        /// Saves the start width and horizontal scroll for MouseMoveDownItemSizeLeft, which shifts
        /// the view as the left edge moves.
        /// </summary>
        private void MouseDownItemSizeLeft() {
            MyMouseDownLocation = MyMouseLocation;
            MyMouseDownValue = MySelectItem.Width;
            MyMouseDownScrollX = MyScroll.PosX;

            ShowMoveDisplay(MySelectItem.Width, 200000);
        }

        private void MouseDownItemSizeRight() {
            MyMouseDownLocation = MyMouseLocation;
            MyMouseDownValue = MySelectItem.Width;

            ShowMoveDisplay(MySelectItem.Width, 200000);
        }

        /// <summary>
        /// Each border press saves the pointer and the current border value; the move handlers add
        /// or subtract the scaled pointer delta from it.
        /// </summary>
        private void MouseDownItemBorderLeft() {
            MyMouseDownLocation = MyMouseLocation;
            MyMouseDownValue = MySelectItem.BorderPadding.Left;

            ShowMoveDisplay(MySelectItem.BorderPadding.Left, 10000);
        }

        private void MouseDownItemBorderRight() {
            MyMouseDownLocation = MyMouseLocation;
            MyMouseDownValue = MySelectItem.BorderPadding.Right;
            MyMouseDownScrollX = MyScroll.PosX;

            ShowMoveDisplay(MySelectItem.BorderPadding.Right, 10000);
        }

        private void MouseDownItemBorderTop() {
            MyMouseDownLocation = MyMouseLocation;
            MyMouseDownValue = MySelectItem.BorderPadding.Top;

            ShowMoveDisplay(MySelectItem.BorderPadding.Top, 10000);
        }

        private void MouseDownItemBorderBottom() {
            MyMouseDownLocation = MyMouseLocation;
            MyMouseDownValue = MySelectItem.BorderPadding.Bottom;
            MyMouseDownScrollY = MyScroll.PosY;

            ShowMoveDisplay(MySelectItem.BorderPadding.Bottom, 10000);
        }

        /// <summary>
        /// Any press hides the tip first so it doesn't stay over a drag or a selection change.
        /// </summary>
        private void MouseDownWriteable() {
            TDTipWindow.HideTip();

            switch(MyHoverIndex) {
                case HOVERNONE:
                    MouseDownNothing();
                    break;

                case HOVERLINE:
                    MouseDownLine();
                    break;

                case HOVERLINESIZETOP:
                    MouseDownLineSizeTop();
                    break;

                case HOVERLINESIZEBOTTOM:
                    MouseDownLineSizeBottom();
                    break;

                case HOVERLINEHEIGHT:
                    // Opening the value control returns before UpdatePaint, unlike the other
                    // cases.
                    OpenValueControl();
                    return;

                case HOVERITEM:
                    MouseDownItem();
                    break;

                case HOVERITEMSIZELEFT:
                    MouseDownItemSizeLeft();
                    break;

                case HOVERITEMSIZERIGHT:
                    MouseDownItemSizeRight();
                    break;

                case HOVERITEMBORDERLEFT:
                    MouseDownItemBorderLeft();
                    break;

                case HOVERITEMBORDERRIGHT:
                    MouseDownItemBorderRight();
                    break;

                case HOVERITEMBORDERTOP:
                    MouseDownItemBorderTop();
                    break;

                case HOVERITEMBORDERBOTTOM:
                    MouseDownItemBorderBottom();
                    break;
            }

            UpdatePaint();
        }

        /// <summary>
        /// Either ends a pending deselect or commits a line drag; a release with no drag started
        /// changes nothing.
        /// </summary>
        private void MouseUpLine() {
            if(MySelectRemove) {
                MySelectRemove = false;

                MySelectLine = null;
                MyFieldArray = null;

                if(SelectEvent != null)
                    SelectEvent(false);

                return;
            }

            if(MyMoveLine == null)
                return;

            // Autoscroll is stopped before any early return so the view stops moving once the
            // button is released.
            MyScroll.AutoStop();

            if(MyMoveLine == MyMoveHoverLine) {
                MyMoveLine = null;
                MyMoveHoverLine = null;
                return;
            }

            // The line is removed before the target index is looked up so IndexOf already reflects
            // the shorter list. With lines A, B and C, dropping A on the lower half of C removes
            // A, finds C at 1 and inserts at 2, giving B, C, A.
            MyPage.ItemList.Remove(MyMoveLine);

            switch(MyMoveIndex) {
                case 2:
                    // Index 2 and 3 come with no target line, so they insert at the start and end
                    // instead of next to a line.
                    MyPage.ItemList.Insert(0, MyMoveLine);
                    break;

                case 3:
                    MyPage.ItemList.Add(MyMoveLine);
                    break;

                case 4:
                    MyPage.ItemList.Insert(MyPage.ItemList.IndexOf(MyMoveHoverLine), MyMoveLine);
                    break;

                case 5:
                    MyPage.ItemList.Insert(MyPage.ItemList.IndexOf(MyMoveHoverLine) + 1, MyMoveLine);
                    break;
            }

            MyMoveLine = null;
            MyMoveHoverLine = null;
        }

        /// <summary>
        /// After a line resize the field images are refreshed and fields rebuilt. Clearing
        /// MyHoverLine makes the next MouseMoveWriteable call see a change over any line, so the
        /// cursor and tip get set again.
        /// </summary>
        private void MouseUpLineSizeEnd() {
            RunFieldImageThread(true, MySelectLine);
            MakeLineFields();
            MyHoverLine = null;

            if(SelectEvent != null)
                SelectEvent(true);
        }

        private void MouseUpLineSizeTop() {
            MouseUpLineSizeEnd();
        }

        private void MouseUpLineSizeBottom() {
            MouseUpLineSizeEnd();
        }

        /// <summary>
        /// Acts only while the insert-top button in slot 1 is visible. A new line copies the
        /// selected line's height and goes just above it.
        /// </summary>
        private void MouseUpLineInsertTop() {
            if(!MyFieldArray[1].Visible)
                return;

            int VIndex = MyPage.ItemList.IndexOf(MySelectLine);

            TDHelpPageLine VLine = new TDHelpPageLine();
            VLine.Height = MySelectLine.Height;

            MyPage.ItemList.Insert(VIndex, VLine);
            UpdateList();

            // The new line pushes the selection down by its zoomed height; the selection position
            // and the scroll move by the same amount so the selected line stays in place on
            // screen.
            MySelectPosY += (int)(VLine.Height * MyWriteableZoomFactor);
            MakeLineFields();

            MyScroll.PosY += (int)(VLine.Height * MyWriteableZoomFactor);
        }

        private void MouseUpLineInsertBottom() {
            if(!MyFieldArray[2].Visible)
                return;

            int VIndex = MyPage.ItemList.IndexOf(MySelectLine);

            TDHelpPageLine VLine = new TDHelpPageLine();
            VLine.Height = MySelectLine.Height;

            MyPage.ItemList.Insert(VIndex + 1, VLine);

            // At 1000 lines or more both insert buttons are hidden so no further line can be added
            // through them.
            if(MyPage.ItemList.Count >= 1000) {
                MyFieldArray[1].Visible = false;
                MyFieldArray[2].Visible = false;
            }

            UpdateList();
        }

        /// <summary>
        /// Removes the selected line from the page, then clears the selection and fields because
        /// they referred to it.
        /// </summary>
        private void MouseUpLineRemove() {
            MyPage.Remove(MySelectLine);

            MyMainItem.RemovePageItem();
            MyMainItem.RemoveMemory();

            MySelectLine = null;
            MyFieldArray = null;

            UpdateList();
        }

        private void MouseUpLineInsertItem() {
            if(!MyFieldArray[3].Visible)
                return;

            // A new item with the configured default width and the line's height is put at the
            // start of the selected line.
            TDHelpPageItem VItem = MyMainItem.MakePageItem(MyWriteablePageItemWidth, MySelectLine.Height);

            MySelectLine.ItemList.Insert(0, VItem);
            MySelectLine.UpdateSize(MyMainItem.ZoomFactor);

            // At 1000 items in the line the insert-item button in slot 3 is hidden.
            if(MySelectLine.ItemList.Count >= 1000)
                MyFieldArray[3].Visible = false;

            UpdateList();
        }

        /// <summary>
        /// Ends either a pending deselect or an item drag; a drag is only committed when MyMoveItem
        /// was set by MouseMoveDownItem.
        /// </summary>
        private void MouseUpItem() {
            if(MySelectRemove) {
                MySelectRemove = false;

                MySelectLine = null;
                MySelectItem = null;
                MyFieldArray = null;

                if(SelectEvent != null)
                    SelectEvent(false);

                return;
            }

            if(MyMoveItem == null)
                return;

            MyScroll.AutoStop();

            // Symbol 7 cancels the drop: the pointer was over no line or over the dragged item
            // itself.
            if(MyMoveSymbolIndex == 7) {
                MyMoveLine = null;
                MyMoveItem = null;

                MyMoveHoverLine = null;
                MyMoveHoverItem = null;

                return;
            }

            // Past the symbol check MyMoveHoverLine is set and MyMoveIndex is 0, 1, 6 or 7. The
            // item is removed first so IndexOf gives positions in the list without it, as in
            // MouseUpLine.
            MyMoveLine.ItemList.Remove(MyMoveItem);

            switch(MyMoveIndex) {
                case 0:
                    MyMoveHoverLine.ItemList.Insert(0, MyMoveItem);
                    break;

                case 1:
                    MyMoveHoverLine.ItemList.Add(MyMoveItem);
                    break;

                case 6:
                    MyMoveHoverLine.ItemList.Insert(MyMoveHoverLine.ItemList.IndexOf(MyMoveHoverItem), MyMoveItem);
                    break;

                case 7:
                    MyMoveHoverLine.ItemList.Insert(MyMoveHoverLine.ItemList.IndexOf(MyMoveHoverItem) + 1, MyMoveItem);
                    break;
            }

            // A reorder within one line ends here with the drag state cleared and no UpdateList or
            // RunFieldImageThread call.
            if(MyMoveLine == MyMoveHoverLine) {
                MyMoveLine = null;
                MyMoveItem = null;

                MyMoveHoverLine = null;
                MyMoveHoverItem = null;

                return;
            }

            // A move to another line relayouts the page and refreshes the field images of the line
            // that received the item.
            UpdateList();
            RunFieldImageThread(true, MyMoveHoverLine);

            MyMoveLine = null;
            MyMoveItem = null;
            MyMoveHoverLine = null;

            MyMoveHoverItem = null;
        }

        /// <summary>
        /// Shared end of the six item resize and border drags: refreshes the item's field image,
        /// rebuilds its fields and clears MyHoverLine so the next pointer move resets the cursor.
        /// </summary>
        private void MouseUpItemSizeEnd() {
            RunFieldImageThread(true, MySelectItem);
            MakeItemFields();
            MyHoverLine = null;
        }

        private void MouseUpItemSizeLeft() {
            MouseUpItemSizeEnd();
        }

        private void MouseUpItemSizeRight() {
            MouseUpItemSizeEnd();
        }

        private void MouseUpItemBorderLeft() {
            MouseUpItemSizeEnd();
        }

        private void MouseUpItemBorderRight() {
            MouseUpItemSizeEnd();
        }

        private void MouseUpItemBorderTop() {
            MouseUpItemSizeEnd();
        }

        private void MouseUpItemBorderBottom() {
            MouseUpItemSizeEnd();
        }

        /// <summary>
        /// The item's ID, when it has one, is also taken out of MyMainItem.PageItemDictionary
        /// before the item leaves its line.
        /// </summary>
        private void MouseUpItemRemove() {
            if(MySelectItem.ID != null)
                MyMainItem.PageItemDictionary.Remove(MySelectItem.ID);

            MySelectLine.ItemList.Remove(MySelectItem);
            MySelectItem.Remove();

            MyMainItem.RemoveMemory();

            MySelectLine = null;
            MySelectItem = null;
            MyFieldArray = null;

            UpdateList();
        }

        /// <summary>
        /// MySelectEdit is set and the control redrawn without field buttons before the modal
        /// settings dialog blocks, so the page is shown in edit state while the dialog is open.
        /// </summary>
        private void MouseUpItemSetting() {
            MyFieldArray = null;

            MySelectEdit = true;
            DrawControl();

            MySettingArgs.Item = MySelectItem;
            MySettingArgs.Line = MySelectLine;

            MiveTixPageSettingWindow.ShowDialog(MySettingArgs);

            // If timers were collected, the item's image index goes back to 0 and the timer list
            // is emptied before the relayout.
            if(MyTimerList.Count > 0) {
                MySelectItem.ImageIndex = 0;
                MyTimerList.Clear();
            }

            UpdateList();
            MakeItemFields();

            MySelectEdit = false;
        }

        /// <summary>
        /// Opens the editor matching the item's content type. A false result restores the fields
        /// and returns without relayout; on success the line is resized, the page relaid out and
        /// its images refreshed. GC.Collect runs on every exit path.
        /// </summary>
        private void MouseUpItemOpen() {
            MyFieldArray = null;

            MySelectEdit = true;
            DrawControl();

            switch (MySelectItem.Item.Type) {
                case TDHelpPageType.Image:
                    if (!OpenImageField((TDHelpImage)MySelectItem.Item)) {
                        MakeItemFields();
                        MySelectEdit = false;

                        GC.Collect();
                        return;
                    }
                    break;

                case TDHelpPageType.Player:
                    if (!OpenPlayerField()) {
                        MakeItemFields();
                        MySelectEdit = false;

                        GC.Collect();
                        return;
                    }
                    break;

                case TDHelpPageType.Text:
                    if(!OpenTextField()) {
                        MakeItemFields();
                        MySelectEdit = false;

                        GC.Collect();
                        return;
                    }
                    break;
            }
            
            MySelectLine.UpdateSize(MyMainItem.ZoomFactor);
            UpdateList();
            RunFieldImageThread(true, MySelectLine);

            MakeItemFields();
            MySelectEdit = false;

            GC.Collect();
        }
    }
}
