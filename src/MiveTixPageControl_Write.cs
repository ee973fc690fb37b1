/*
 * Handles mouse input and selection drawing for the page control in four modes: writeable editing,
 * read-only viewing, the language list and fullscreen view. Each mode has a GetHover step that
 * turns MyMouseLocation into a hovered object and an integer index. A MouseMove handler stores
 * that pair and changes the cursor and tip only when it differs from the stored one. MouseDown and
 * MouseUp handlers then switch on the stored index, so a move must have been handled before a
 * click is acted on. Hover state such as MyHoverPageItem, MyHoverVarious, MyLanguageHoverItem and
 * MyFullScreenIndex, and the MyScroll offsets, are shared across these handlers. Most handlers end
 * with UpdatePaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using MiveTix;
using TDMedia;
using TDPicturePaint;
using TDTextWriter;

namespace MiveTix
{
    public partial class MiveTixPageControl : TDDrawControl
    {
        /// <summary>
        /// Resizes the selected item from its content. A single-line text item stops being sizeable
        /// and takes its text width, for example 250000 becomes 200000 after the cap.
        /// MySelectItem.Width is set to 0 before the line is resized.
        /// </summary>
        private void MouseUpItemExtra()
        {
            // The field array is cleared and MySelectEdit raised before DrawControl, so the
            // control draws without item fields while the change runs; both are restored at the
            // end.
            this.MyFieldArray = null;
            this.MySelectEdit = true;
            this.DrawControl();
            switch (MySelectItem.Item.Type)
            {
                case TDHelpPageType.Text:
                    TDHelpText item = (TDHelpText)MySelectItem.Item;
                    if (!item.DrawImageLetter.HasMultiLine)
                    {
                        item.UseSizeable = false;
                        item.DrawImageLetter.SetSingleLine();
                        item.Width = item.DrawImageLetter.TextWidth;
                        // Caps the width at 200000 so a very long single-line text cannot produce
                        // a wider item.
                        if (item.Width > 200000) item.Width = 200000;
                        MySelectItem.Width = 0;

                        // The line height is zeroed only when every item on the line is text; the
                        // loop stops at the first item that is not text.
                        Boolean allText = true;
                        foreach (TDHelpPageItem element in MySelectLine.ItemList)
                        {
                            if (element.Item.Type != TDHelpPageType.Text) { allText = false; break; }
                        }

                        if (allText) MySelectLine.Height = 0;
                    }
                    break;
                case TDHelpPageType.Image:
                    break;
                case TDHelpPageType.Player:
                    break;
            }
            // Order matters: the line size is recomputed first, then the list, the line's field
            // images and the item fields are rebuilt from the new sizes, and only then is edit
            // mode left.
            this.MySelectLine.UpdateSize(MyMainItem.ZoomFactor);
            this.UpdateList();
            this.RunFieldImageThread(true, this.MySelectLine);
            this.MakeItemFields();
            this.MySelectEdit = false;

            // A full garbage collection is forced after every extra action.
            GC.Collect();
        }

        /// <summary>
        /// Opens the item dialog for the selected item. On OK, the line is resized and, when
        /// languages exist, each language's data is rebuilt for this line.
        /// </summary>
        private void MouseUpItemEdit()
        {
            this.MyFieldArray = null;
            this.MySelectEdit = true;
            this.DrawControl();

            MiveTixPageItemArgs Args = new MiveTixPageItemArgs();
            Args.Item = MySelectItem; 
            Args.Main = MyMainItem;

            // A false result means the dialog was cancelled. The fields cleared above must still
            // be rebuilt and the edit flag cleared, or the control would stay without item fields.
            if (!MiveTixPageItemWindow.ShowDialog(Args))
            {
                this.MakeItemFields();
                this.MySelectEdit = false;
                return;
            }

            this.MySelectLine.UpdateSize(MyMainItem.ZoomFactor);

            // Example with keys A and B and current letter A: MakeLanguage(A), then
            // UpdateLanguage(B), UpdateSize and MakeLanguage(B), and finally UpdateLanguage(A), so
            // the current language is active again afterwards.
            if (MyMainItem.LanguageDictionary.Count > 0)
            {
                this.MySelectLine.MakeLanguage(MyMainItem.LanguageLetter, MyMainItem.LanguageDictionary);
                foreach (String l in MyMainItem.LanguageDictionary.Keys)
                    if (l != MyMainItem.LanguageLetter)
                    {
                        this.MySelectLine.UpdateLanguage(l);
                        this.MySelectLine.UpdateSize(MyMainItem.ZoomFactor);
                        this.MySelectLine.MakeLanguage(l, MyMainItem.LanguageDictionary);
                    }
                this.MySelectLine.UpdateLanguage(MyMainItem.LanguageLetter);
            }

            this.UpdateList();
            this.RunFieldImageThread(true, this.MySelectLine);
            this.MakeItemFields();
            this.MySelectEdit = false;
        }

        /// <summary>
        /// Inserts a new item to the left of the selected one, only while insert field 0 is
        /// visible. The new item uses the writeable item width and the current line height.
        /// </summary>
        private void MouseUpItemInsertLeft()
        {
            if (!MyFieldArray[0].Visible) return;
            TDHelpPageItem Item = MyMainItem.MakePageItem(this.MyWriteablePageItemWidth, this.MySelectLine.Height);

            // Insert at the selected item's own index pushes the selected item one place to the
            // right.
            int index = this.MySelectLine.ItemList.IndexOf(this.MySelectItem);
            this.MySelectLine.ItemList.Insert(index, Item);
            this.MySelectLine.UpdateSize(MyMainItem.ZoomFactor);

            this.UpdateList();
            // The selection and horizontal scroll move by the new item's scaled width so the
            // selected item stays under the same screen position. For example, width 100 at zoom
            // 1.5 shifts both by 150.
            this.MySelectPosX += (int)(Item.Width * MyWriteableZoomFactor);
            this.MyScroll.PosX += (int)(Item.Width * MyWriteableZoomFactor);
            this.MakeItemFields();
        }

        /// <summary>
        /// Inserts a new item just after the selected one, only while insert field 1 is visible.
        /// Items to its left keep their positions, so no selection or scroll shift is applied.
        /// </summary>
        private void MouseUpItemInsertRight()
        {
            if (!MyFieldArray[1].Visible) return;

            TDHelpPageItem Item = MyMainItem.MakePageItem(this.MyWriteablePageItemWidth, this.MySelectLine.Height);

            int index = this.MySelectLine.ItemList.IndexOf(this.MySelectItem);
            this.MySelectLine.ItemList.Insert(index + 1, Item);
            this.MySelectLine.UpdateSize(MyMainItem.ZoomFactor);

            // Once a line holds 1000 or more items, both insert fields are hidden, and the
            // visibility guards at the top of both insert handlers then block further inserts.
            if (MySelectLine.ItemList.Count >= 1000)
            {
                MyFieldArray[0].Visible = false;
                MyFieldArray[1].Visible = false;
            }

            this.UpdateList();
        }

        /// <summary>
        /// Runs the action for the writeable hover index set during mouse move. HOVERNONE and
        /// HOVERLINEHEIGHT return without repainting; every other handled index repaints
        /// afterwards.
        /// </summary>
        private void MouseUpWriteable()
        {
            switch (this.MyHoverIndex)
            {
                case HOVERNONE: return;
                case HOVERLINE: this.MouseUpLine(); break;
                case HOVERLINEREMOVE: this.MouseUpLineRemove(); break;
                case HOVERLINEINSERTITEM: this.MouseUpLineInsertItem(); break;
                case HOVERLINEINSERTTOP: this.MouseUpLineInsertTop(); break;
                case HOVERLINEINSERTBOTTOM: this.MouseUpLineInsertBottom(); break;
                case HOVERLINESIZETOP: this.MouseUpLineSizeTop(); break;
                case HOVERLINESIZEBOTTOM: this.MouseUpLineSizeBottom(); break;
                case HOVERLINEHEIGHT: return;
                case HOVERITEM: this.MouseUpItem(); break;
                case HOVERITEMREMOVE: this.MouseUpItemRemove(); break;
                case HOVERITEMSETTING: this.MouseUpItemSetting(); break;
                case HOVERITEMOPEN: this.MouseUpItemOpen(); break;
                case HOVERITEMEXTRA: this.MouseUpItemExtra(); break;
                case HOVERITEMEDIT: this.MouseUpItemEdit(); break;
                case HOVERITEMINSERTLEFT: this.MouseUpItemInsertLeft(); break;
                case HOVERITEMINSERTRIGHT: this.MouseUpItemInsertRight(); break;
                case HOVERITEMSIZELEFT: this.MouseUpItemSizeLeft(); break;
                case HOVERITEMSIZERIGHT: this.MouseUpItemSizeRight(); break;
                case HOVERITEMBORDERLEFT: this.MouseUpItemBorderLeft(); break;
                case HOVERITEMBORDERRIGHT: this.MouseUpItemBorderRight(); break;
                case HOVERITEMBORDERTOP: this.MouseUpItemBorderTop(); break;
                case HOVERITEMBORDERBOTTOM: this.MouseUpItemBorderBottom(); break;
            }
            this.UpdatePaint();
        }

        /// <summary>
        /// Finds the page item under the mouse in read-only mode. Lines are walked downward from
        /// the top padding minus vertical scroll, adding each zoomed height; items in the found
        /// line are then walked rightward the same way. Example: top padding 10, no scroll, zoom 1
        /// and line heights 40 and 60 put Y=55 in the second line, which covers 50 to 109.
        /// </summary>
        private TDHelpPageItem GetHoverReadOnly()
        {
            if (MyPage == null) return null;

            int MouseY = this.MyMouseLocation.Y;
            int DrawY = MyReadOnlyPagePadding.Top - MyScroll.PosY;
            int DrawYMax = MyHeight;

            List<TDHelpPageLine> List = MyPage.ItemList;
            TDHelpPageLine Line = null;

            for (int i = 0; i < List.Count; i++)
            {
                TDHelpPageLine element = List[i];
                // The cast truncates, so zoomed heights are rounded down and the running DrawY
                // follows the same rounding as the per-line test.
                int ElementHeight = (int)(element.Height * MyReadOnlyZoomFactor);
                if (MouseY >= DrawY && MouseY < DrawY + ElementHeight)
                {
                    Line = element;
                    break;
                }
                DrawY += ElementHeight;
                // Lines starting at or below the control height are never tested.
                if (DrawY >= DrawYMax) break;
            }
            if (Line == null) return null;

            int MouseX = this.MyMouseLocation.X;
            int DrawX = MyReadOnlyPagePadding.Left - MyScroll.PosX;
            int DrawXMax = MyWidth;

            List<TDHelpPageItem> ListX = Line.ItemList;

            for (int i = 0; i < ListX.Count; i++)
            {
                TDHelpPageItem element = ListX[i];
                int ElementWidth = (int)(element.Width * MyReadOnlyZoomFactor);
                // The mouse lies in this item's column but must also lie inside the rectangle
                // GetItemRectangle returns. A miss there yields null rather than testing later
                // items. A hit also stores the rectangle in MyHoverRect.
                if (MouseX >= DrawX && MouseX < DrawX + ElementWidth)
                {
                    Rectangle rect = element.GetItemRectangle(MyReadOnlyZoomFactor, DrawX, DrawY, Line.Height);
                    if (MouseX >= rect.X && MouseX < rect.Right && MouseY >= rect.Y && MouseY < rect.Bottom)
                    {
                        MyHoverRect = rect;
                        return element;
                    }
                    else return null;
                }
                DrawX += ElementWidth;
                if (DrawX >= DrawXMax) return null;
            }

            return null;
        }

        /// <summary>
        /// Turns the hovered item into a read-only hover index. While a player is active, its
        /// control fields are tested first and any hit other than HOVERREADKEEP wins over the page
        /// item.
        /// </summary>
        private Int32 GetHoverIndexReadOnly(TDHelpPageItem Item)
        {
            if (MyPlayerItem != null)
            {
                Int32 PlayerHover= GetHoverPlayerField();
                if (PlayerHover != HOVERREADKEEP) return PlayerHover;
            }

            if (Item == null) return HOVERNONE;

            switch (Item.Item.Type)
            {
                case TDHelpPageType.Empty: if (Item.UseAction) return HOVERREADLINK; break;
                case TDHelpPageType.Image: if (Item.UseAction) return HOVERREADLINK; break;
                // A player item reports HOVERREADKEEP when it is the active player item and
                // HOVERREADLINK otherwise, with no UseAction check. Empty, image and text items
                // are links only when UseAction is set.
                case TDHelpPageType.Player: if (MyPlayerPageItem == Item) return HOVERREADKEEP; return HOVERREADLINK;
                case TDHelpPageType.Text: if (Item.UseAction) return HOVERREADLINK; break;
            }
            return HOVERNONE;
        }

        /// <summary>
        /// Returns the ID of the first visible player field containing the mouse, or HOVERREADKEEP
        /// when none does. Entries below index 5 are skipped, and the edges are half-open: PosX and
        /// PosY are inside, Right and Bottom are not.
        /// </summary>
        private Int32 GetHoverPlayerField()
        {
            int MouseX = this.MyMouseLocation.X;
            int MouseY = this.MyMouseLocation.Y;

            for (int i = 5; i < MyPlayerFieldArray.Length; i++)
            {
                TDField element = MyPlayerFieldArray[i];
                if (element.Visible)
                    if (MouseX >= element.PosX && MouseX < element.Right)
                        if (MouseY >= element.PosY && MouseY < element.Bottom) return element.ID;
            }

            return HOVERREADKEEP;
        }

        /// <summary>
        /// Updates read-only hover state from the mouse. When item and index are unchanged, nothing
        /// happens unless Activated is set, in which case the tip is hidden and the cursor reset.
        /// </summary>
        private void MouseMoveReadOnly(Boolean Activated)
        {
            TDHelpPageItem item = this.GetHoverReadOnly();
            Int32 index = this.GetHoverIndexReadOnly(item);
            if (MyHoverPageItem == item && MyHoverPageIndex == index)
            {
                if (!Activated) return;

                TDTipWindow.HideTip();
                MyDevice.Cursor = Cursors.Default;
                return;
            }

            MyHoverPageItem = item;
            MyHoverPageIndex = index;
            // MyHoverVarious is read later by MouseUpVarious to decide what a click does.
            if (item != null) MyHoverVarious = item.Various;

            switch (index)
            {
                case HOVERNONE: this.ShowCursor(Cursors.Default); break;
                case HOVERREADLINK:
                    this.ShowCursor(Cursors.Hand);
                    if (MyHoverVarious != null)
                        if (MyHoverVarious.UseTipText) this.ShowTipReadOnly(MyHoverVarious.TipText, 1000);
                    break;
                case HOVERREADKEEP: this.ShowCursor(Cursors.Default); break;
                case 5: this.ShowCursorTipPlayerField(Cursors.Hand, 5, MyLanguage[MiveTixLanguage.HelpWriterPageControlPlayerButtonTipPlay]); break;
                case 6: this.ShowCursorTipPlayerField(Cursors.Hand, 6, MyLanguage[MiveTixLanguage.HelpWriterPageControlPlayerButtonTipStop]); break;
                case 7: this.ShowCursorTipPlayerField(Cursors.Hand, 7, MyLanguage[MiveTixLanguage.HelpWriterPageControlPlayerButtonTipFullscreen]); break;
                case 8: this.ShowCursorTipPlayerField(Cursors.Hand, 8, MyLanguage[MiveTixLanguage.HelpWriterPageControlPlayerButtonTipSound]); break;
                // Field 9 is dragged rather than clicked: MouseMoveDownReadOnly calls
                // PlayerPosition while it is hovered, so it gets the split cursor and no tip.
                case 9: this.ShowCursor(Cursors.VSplit); break;
                case 10: this.ShowCursorTipPlayerField(Cursors.Hand, 10, MyLanguage[MiveTixLanguage.HelpWriterPageControlPlayerButtonTipVolume]); break;
            }

            this.UpdatePaint();
        }

        /// <summary>
        /// Clears hover state when the mouse leaves. Nothing is done when neither a page item is
        /// hovered nor a player is active.
        /// </summary>
        private void MouseLeaveReadOnly()
        {
            if (MyHoverPageItem == null && MyPlayerItem == null) return;

            TDTipWindow.HideTip();
            MyHoverPageItem = null;
            MyHoverVarious = null;
            MyHoverPageIndex = HOVERNONE;
            this.UpdatePaint();
        }

        /// <summary>
        /// Runs on mouse move with a button held; only a hover on field 9 moves the player
        /// position.
        /// </summary>
        private void MouseMoveDownReadOnly()
        {
            if (MyHoverPageIndex != 9) return;

            PlayerPosition();

            this.UpdatePaint();
        }

        /// <summary>
        /// Hides the tip on press. On field 9, playback is paused while positioning if it is
        /// playing; otherwise the position is just set. Field 10 and HOVERNONE return without
        /// repainting.
        /// </summary>
        private void MouseDownReadOnly()
        {
            TDTipWindow.HideTip();
            switch (this.MyHoverPageIndex)
            {
                case HOVERNONE: return;
                case 9:
                    if (MyPlayerState == TDPlayerState.Play)
                    {
                        PlayerPositionPause();
                    }
                    else
                    {
                        PlayerPosition();
                    }
                    break;
                case 10: return;
            }
            this.UpdatePaint();
        }

        /// <summary>
        /// Carries out a click on a read-only link. When the item has MyHoverVarious, an optional
        /// link path is opened first, then the first matching action runs: player start,
        /// fullscreen, the ShowFieldEvent callback, or the tip.
        /// </summary>
        private void MouseUpVarious()
        {
            if (MyHoverVarious != null)
            {
                TDHelpPageItem PageItem = MyHoverPageItem;
                TDHelpPageVarious Various = MyHoverVarious;
                if (MyHoverVarious.UseLinkPath)
                {
                    try
                    {
                        String LinkPath = MyHoverVarious.LinkPath;
                        // Every "..." in the link path is replaced by MyOpenPath, or by the
                        // application's startup path when MyOpenPath is null.
                        if (MyOpenPath == null) LinkPath = LinkPath.Replace("...", Application.StartupPath);
                        else LinkPath = LinkPath.Replace("...", MyOpenPath);

                        // Declining the question leaves the whole method, so none of the player,
                        // fullscreen, field or tip actions below run for that click.
                        if (TDMessageLineWindow.ShowQuestion(MyLanguage[MiveTixLanguage.HelpWriterPageControlMessageUrlOpen] + " " + LinkPath, null) != DialogResult.Yes) return;
                        System.Diagnostics.Process.Start(LinkPath);
                    }
                    catch (Exception Error) { TDMessageLineWindow.ShowError(Error.Message); }
                }

                // The hover values saved before the question window are written back. Handlers
                // such as MouseLeaveReadOnly set them to null, and they are read right after this.
                MyHoverPageItem = PageItem;
                MyHoverVarious = Various;

                if (MyHoverPageItem.Item.Type == TDHelpPageType.Player)
                {
                    PlayerBegin();
                    return;
                }
                if (MyHoverPageItem.Item.UseFullscreen)
                {
                    FullScreenBegin(MyHoverPageItem);
                    return;
                }
                if (MyHoverVarious.ShowField && ShowFieldEvent != null)
                {
                    ShowFieldEvent(MyHoverVarious.ShowFieldHorizontal, MyHoverVarious.ShowFieldVertical, MyHoverVarious.FieldID);
                    return;
                }
                if (MyHoverVarious.UseTipText) this.ShowTipReadOnly(MyHoverVarious.TipText, 0);

                return;
            }
            
            // Without MyHoverVarious, only a player item or a fullscreen-enabled item reacts to
            // the click.
            if (MyHoverPageItem.Item.Type == TDHelpPageType.Player)
            {
                PlayerBegin();
                return;
            }

            if (MyHoverPageItem.Item.UseFullscreen)
            {
                FullScreenBegin(MyHoverPageItem);
            }
        }

        /// <summary>
        /// Acts on a read-only click according to the hover index stored during mouse move. The
        /// player fields 5 to 10 map directly to player actions here.
        /// </summary>
        private void MouseUpReadOnly()
        {
            switch (this.MyHoverPageIndex)
            {
                case HOVERNONE: return;
                case HOVERREADLINK: this.MouseUpVarious(); break;
                case HOVERREADKEEP: return;

                // Field 5 toggles: when GetPlayerSymbol(5) returns 6 playback starts, otherwise it
                // pauses. Field 8 toggles sound in the same way, using symbol 9.
                case 5: if (GetPlayerSymbol(5) == 6) { PlayerPlay(); } else { PlayerPause(); } break;
                case 6: PlayerStop(); break;
                // The field 7 symbol is set to 11 before fullscreen starts for the active player
                // item.
                case 7: MyPlayerFieldArray[7].Symbol = 11; FullScreenBegin(MyPlayerPageItem); break;
                // Releasing field 9 resumes playback only if the player is in the Play state; a
                // drag while paused just leaves the new position.
                case 9: if (MyPlayerState == TDPlayerState.Play) { PlayerPositionPlay(); } break;
                case 8: if (GetPlayerSymbol(8) == 9) { PlayerSound(); } else { PlayerSoundless(); } break;
                case 10: PlayerVolume(); break;
            }

            this.UpdatePaint();
        }

        /// <summary>
        /// Finds the language row under the mouse. X is taken in content coordinates by adding
        /// horizontal scroll, and the row width is at least MyLanguageListWidth. Example: top
        /// padding 30, no scroll, row height 20 and Y=75 give (75-30)/20 = 2, the third row.
        /// </summary>
        private MiveTixLanguageItem GetHoverLanguage()
        {
            if (MyLanguageList.Count == 0) return null;

            int MouseY = this.MyMouseLocation.Y;
            if (MouseY < MyLanguageListPadding.Top) return null;

            int MouseX = this.MyMouseLocation.X + MyScroll.PosX;
            if (MouseX < MyLanguageListPadding.Left) return null;

            int Width = MyWidth - MyLanguageListPadding.Horizontal;
            if (Width < MyLanguageListWidth) Width = MyLanguageListWidth;
            if (MouseX > MyLanguageListPadding.Left + Width) return null;

            int Index = (MouseY - MyLanguageListPadding.Top + MyScroll.PosY) / MyLanguageRowHeight;
            if (Index >= MyLanguageList.Count) return null;

            return MyLanguageList[Index];
        }

        /// <summary>
        /// Returns HOVERLANGUAGEITEM for a row hit. Otherwise, and only when not read-only, it
        /// tests the button strip placed above the list, starting after the first column and
        /// shifted by horizontal scroll.
        /// </summary>
        private Int32 GetHoverIndexLanguage(MiveTixLanguageItem Item)
        {
            if (Item != null) return HOVERLANGUAGEITEM;
            else
            {
                if (MyReadOnly) return HOVERLANGUAGENONE; 
                
                int MouseX = this.MyMouseLocation.X;
                int MouseY = this.MyMouseLocation.Y;

                int DrawX = MyLanguageListPadding.Left - MyScroll.PosX + MyLanguageColumnWidth;
                int DrawY = MyLanguageListPadding.Top - MyLanguageColumnHeight + MyLanguageColumnPadding.Top - MyLanguageButtonPadding.Top;
                if (MouseY < DrawY || MouseY >= DrawY + MyLanguageButtonHeight) return HOVERLANGUAGENONE;

                // With no installed languages, only the first button is tested.
                int max = MyLanguageButtonWidthArray.Length;
                if (MyLanguageMainList.Count == 0) max = 1;

                // Buttons are laid out left to right with MyLanguageButtonDistance between them,
                // and the result is 1-based. Example: start 100, widths 60 and 80, distance 5:
                // X=150 returns 1, and X=170 falls in 165 to 244 and returns 2. The number is
                // later stored as MyLanguageSelectButtonIndex and compared with the HOVERLANGUAGE
                // constants.
                for (int i = 0; i < max; i++)
                {
                    if (MouseX >= DrawX && MouseX < DrawX + MyLanguageButtonWidthArray[i])
                    {
                        return (i + 1);
                    }
                    else
                    {
                        DrawX += (MyLanguageButtonWidthArray[i] + MyLanguageButtonDistance);
                    }
                }

                return HOVERLANGUAGENONE;
            }
        }

        /// <summary>
        /// Updates language hover state and cursor. Like the read-only handler, an unchanged hover
        /// only resets tip and cursor when Activated is set.
        /// </summary>
        private void MouseMoveLanguage(Boolean Activated)
        {
            MiveTixLanguageItem item = this.GetHoverLanguage();
            Int32 index = this.GetHoverIndexLanguage(item);
            if (MyLanguageHoverItem == item && MyLanguageHoverIndex == index)
            {
                if (!Activated) return;

                TDTipWindow.HideTip();
                MyDevice.Cursor = Cursors.Default;
                return;
            }

            MyLanguageHoverItem = item;
            MyLanguageHoverIndex = index;

            switch (index)
            {
                case HOVERLANGUAGENONE: this.ShowCursor(Cursors.Default); break;
                case HOVERLANGUAGEINSTALL: this.ShowCursor(Cursors.Hand); break;
                case HOVERLANGUAGEITEM: this.ShowCursor(Cursors.Hand); break;
                case HOVERLANGUAGEITEMCHOOSE: this.ShowCursor(Cursors.Hand); break;
                case HOVERLANGUAGEITEMDEFAULT: this.ShowCursor(Cursors.Hand); break;
                case HOVERLANGUAGEITEMREMOVE: this.ShowCursor(Cursors.Hand); break;
            }

            this.UpdatePaint();
        }

        /// <summary>
        /// Clears language hover state on leave; nothing is done if nothing was hovered.
        /// </summary>
        private void MouseLeaveLanguage()
        {
            if (MyLanguageHoverItem == null && MyLanguageHoverIndex == HOVERLANGUAGENONE) return;

            TDTipWindow.HideTip();
            MyLanguageHoverItem = null;
            MyLanguageHoverIndex = HOVERLANGUAGENONE;
            this.UpdatePaint();
        }

        /// <summary>
        /// On press, clicking a row in choose or default mode immediately marks it as the selected
        /// or default item for highlighting, and returns without repaint when it already is.
        /// Pressing a button stores it as the current mode.
        /// </summary>
        private void MouseDownLanguage()
        {
            TDTipWindow.HideTip();
            switch (this.MyLanguageHoverIndex)
            {
                case HOVERLANGUAGENONE: return;
                case HOVERLANGUAGEITEM:
                    switch (MyLanguageSelectButtonIndex)
                    {
                        case HOVERLANGUAGEITEMCHOOSE:
                            if (MyLanguageSelectItem == MyLanguageHoverItem) return;
                            MyLanguageSelectItem = MyLanguageHoverItem; 
                            break;
                        case HOVERLANGUAGEITEMDEFAULT:
                            if (MyLanguageDefaultItem == MyLanguageHoverItem) return;
                            MyLanguageDefaultItem = MyLanguageHoverItem; 
                            break;
                    }
                    break;
                default: MyLanguageSelectButtonIndex = MyLanguageHoverIndex; break;
            }

            this.UpdatePaint();
        }

        /// <summary>
        /// Installs the hovered language. The current language's data is saved with MakeLanguage
        /// before LanguageLetter changes. The first installed language also becomes the default.
        /// The item then moves from the install list to the main list and the list is rebuilt in
        /// the same button mode.
        /// </summary>
        private void MouseUpLanguageItemInstall()
        {
            if (MyMainItem.LanguageLetter != null) MyMainItem.MakeLanguage(MyMainItem.LanguageLetter);
            
            MyMainItem.LanguageDictionary[MyLanguageHoverItem.Letter] = true;
            MyMainItem.LanguageLetter = MyLanguageHoverItem.Letter;
            
            if (MyLanguageMainList.Count == 0) 
            {
                MyLanguageDefaultItem = MyLanguageHoverItem;
                MyMainItem.LanguageDefaultLetter = MyLanguageHoverItem.Letter;
            }
            MyLanguageSelectItem = MyLanguageHoverItem;

            if (LanguageDisplayEvent != null) LanguageDisplayEvent(MyLanguageHoverItem);

            MyLanguageMainList.Add(MyLanguageHoverItem);
            MyLanguageInstallList.Remove(MyLanguageHoverItem);
            this.UpdateLanguageList(true, true, MyLanguageSelectButtonIndex);
        }

        /// <summary>
        /// Switches the document to the selected language. The current language is saved and
        /// RemoveMemory is called before UpdateLanguage. The language view is then left by clearing
        /// MyUseLanguage, and the page is reinstalled, or the list updated when no page is open.
        /// </summary>
        private void MouseUpLanguageItemChoose()
        {
            if (MyMainItem.LanguageLetter != null)
            {
                MyMainItem.MakeLanguage(MyMainItem.LanguageLetter);
                MyMainItem.RemoveMemory();
            }
            MyMainItem.UpdateLanguage(MyLanguageSelectItem.Letter);
            if (LanguageChooseEvent != null) LanguageChooseEvent(MyLanguageSelectItem);

            MyLanguageHoverItem = null;
            MyLanguageHoverIndex = HOVERLANGUAGENONE;
            MyUseLanguage = false;
            if (MyPage == null)
            {
                UpdateList();
                return;
            }
            this.InstallPage(MyPage);
        }

        /// <summary>
        /// Uninstalls the hovered language and moves it back to the install list. If it was the
        /// selected or default language, the first remaining language takes its place, or null when
        /// none remain.
        /// </summary>
        private void MouseUpLanguageItemRemove()
        {
            MyMainItem.RemoveLanguage(MyLanguageHoverItem.Letter);
            MyLanguageInstallList.Add(MyLanguageHoverItem);
            MyLanguageMainList.Remove(MyLanguageHoverItem);

            if (MyLanguageSelectItem == MyLanguageHoverItem)
            {
                if (MyLanguageMainList.Count == 0)
                {
                    MyLanguageSelectItem = null;
                    MyMainItem.LanguageLetter = null;
                    if (LanguageRemoveEvent != null) LanguageRemoveEvent(null);
                }
                else
                {
                    MyLanguageSelectItem = MyLanguageMainList[0];
                    // The replacement language is made current before LanguageRemoveEvent, and the
                    // open page is reinstalled so it shows that language.
                    MyMainItem.UpdateLanguage(MyLanguageSelectItem.Letter);
                    if (LanguageRemoveEvent != null) LanguageRemoveEvent(MyLanguageSelectItem);

                    if (MyPage != null)
                        if (MyLanguageMainList.Count > 0)
                            this.InstallPage(MyPage);
                }
            }

            if (MyLanguageDefaultItem == MyLanguageHoverItem)
            {
                if (MyLanguageMainList.Count == 0)
                {
                    MyLanguageDefaultItem = null;
                    MyMainItem.LanguageDefaultLetter = null;
                }
                else
                {
                    MyLanguageDefaultItem = MyLanguageMainList[0];
                    MyMainItem.LanguageDefaultLetter = MyLanguageDefaultItem.Letter;
                }
            }

            // With no languages left, the list returns to install mode; otherwise the current
            // button mode is kept.
            if (MyLanguageMainList.Count == 0) UpdateLanguageList(true, true, HOVERLANGUAGEINSTALL); 
            else this.UpdateLanguageList(true, true, MyLanguageSelectButtonIndex);
        }

        /// <summary>
        /// Completes a language click. An install button click or any other button switches the
        /// list's mode. A row click performs the current mode's action: install, choose (skipped
        /// when the letter is already current), set default letter, or remove.
        /// </summary>
        private void MouseUpLanguage()
        {
            switch (this.MyLanguageHoverIndex)
            {
                case HOVERLANGUAGENONE: return;
                case HOVERLANGUAGEINSTALL: this.UpdateLanguageList(false, true, HOVERLANGUAGEINSTALL); break;
                case HOVERLANGUAGEITEM:
                    switch (MyLanguageSelectButtonIndex)
                    {
                        case HOVERLANGUAGEINSTALL: this.MouseUpLanguageItemInstall(); break;
                        case HOVERLANGUAGEITEMCHOOSE:
                            if (MyMainItem.LanguageLetter == MyLanguageHoverItem.Letter) return;
                            this.MouseUpLanguageItemChoose();
                            break;
                        case HOVERLANGUAGEITEMDEFAULT: MyMainItem.LanguageDefaultLetter = MyLanguageHoverItem.Letter; break;
                        case HOVERLANGUAGEITEMREMOVE: this.MouseUpLanguageItemRemove(); break;
                    }
                    break;
                default: this.UpdateLanguageList(false, true, MyLanguageHoverIndex); break;
            }

            this.UpdatePaint();
        }

        /// <summary>
        /// Fullscreen hover index. For an image, only field 4 is tested, and every other point
        /// returns 3, which shows the zoom cursor and toggles zoom on release. For a player, the
        /// player fields are tested; any other type gives HOVERNONE.
        /// </summary>
        private Int32 GetHoverFullScreenIndex()
        {
            switch (MyFullScreenPageItem.Type)
            {
                case TDHelpPageType.Image: 
                    int MouseX = this.MyMouseLocation.X;
                    int MouseY = this.MyMouseLocation.Y;
                    TDField Field = MyPlayerFieldArray[4];
                    if (Field.Visible)
                        if (MouseX >= Field.PosX && MouseX < Field.Right)
                            if (MouseY >= Field.PosY && MouseY < Field.Bottom) return Field.ID;
                    return 3;
                case TDHelpPageType.Player: return GetHoverPlayerField();
            }
            return HOVERNONE;
        }

        /// <summary>
        /// Same change-detection pattern as the other MouseMove handlers, but only the index is
        /// tracked because fullscreen has no hovered item.
        /// </summary>
        private void MouseMoveFullScreen(Boolean Activated)
        {
            Int32 index = this.GetHoverFullScreenIndex();
            if (MyFullScreenIndex == index)
            {
                if (!Activated) return;

                TDTipWindow.HideTip();
                MyDevice.Cursor = Cursors.Default;
                return;
            }
            MyFullScreenIndex = index;

            switch (index)
            {
                case HOVERNONE: this.ShowCursor(Cursors.Default); break;
                case 4: this.ShowCursorTipPlayerField(Cursors.Hand, 4, MyLanguage[MiveTixLanguage.HelpWriterPageControlFullscreenButtonTipClose]); break;
                case 2: this.ShowCursor(Cursors.Default); break;
                case 5:
                    this.ShowCursorTipPlayerField(Cursors.Hand, 5, MyLanguage[MiveTixLanguage.HelpWriterPageControlFullscreenButtonTipPlay]); break;
                case 6: this.ShowCursorTipPlayerField(Cursors.Hand, 6, MyLanguage[MiveTixLanguage.HelpWriterPageControlFullscreenButtonTipStop]); break;
                case 7: this.ShowCursorTipPlayerField(Cursors.Hand, 7, MyLanguage[MiveTixLanguage.HelpWriterPageControlFullscreenButtonTipBack]); break; 
                case 8: this.ShowCursorTipPlayerField(Cursors.Hand, 8, MyLanguage[MiveTixLanguage.HelpWriterPageControlFullscreenButtonTipSound]); break;
                case 9: this.ShowCursor(Cursors.VSplit); break;
                case 10: this.ShowCursorTipPlayerField(Cursors.Hand, 10, MyLanguage[MiveTixLanguage.HelpWriterPageControlFullscreenButtonTipVolume]); break;
                case 3: this.ShowCursor(TDSymbolCursors.Zoom); break;
            }

            this.UpdatePaint();
        }

        /// <summary>
        /// Resets the fullscreen index unconditionally, so the next move is always treated as a
        /// change.
        /// </summary>
        private void MouseLeaveFullScreen()
        {
            MyFullScreenIndex = HOVERNONE;

            TDTipWindow.HideTip();
            this.UpdatePaint();
        }

        /// <summary>
        /// Drag on field 9 repositions the player while the button is held, as in read-only mode.
        /// </summary>
        private void MouseMoveDownFullScreen()
        {
            if (MyFullScreenIndex != 9) return;

            PlayerPosition();

            this.UpdatePaint();
        }

        /// <summary>
        /// Index 2, 3 and 10 and HOVERNONE do nothing on press; zoom and volume act only on
        /// release.
        /// </summary>
        private void MouseDownFullScreen()
        {
            TDTipWindow.HideTip();
            switch (this.MyFullScreenIndex)
            {
                case HOVERNONE:
                case 2: return;
                case 9:
                    if (MyPlayerState == TDPlayerState.Play)
                    {
                        PlayerPositionPause();
                    }
                    else
                    {
                        PlayerPosition();
                    }
                    break;
                case 3:
                case 10: return;
            }
            this.UpdatePaint();
        }

        /// <summary>
        /// Toggles fullscreen zoom. When zoomed, the scroll range is the image size plus padding,
        /// for example a 1920x1080 image with 40 horizontal and vertical padding gives 1960x1120.
        /// When not zoomed, both maxima are 0. OnResize then applies the new range.
        /// </summary>
        private void MouseUpFullScreenZoom()
        {
            MyFullScreenZoom = !MyFullScreenZoom;
            if (MyFullScreenZoom)
            {
                MyScroll.MaxX = MyFullScreenImage.Width + MyFullScreenPadding.Horizontal;
                MyScroll.MaxY = MyFullScreenImage.Height + MyFullScreenPadding.Vertical;
            }
            else
            {
                MyScroll.MaxX = 0;
                MyScroll.MaxY = 0;
            }
            this.OnResize();
        }

        /// <summary>
        /// Releases in fullscreen. Close (4) and back (7) end fullscreen. Stop (6) ends fullscreen
        /// before stopping the player. The play, sound, position and volume fields behave as in
        /// read-only mode.
        /// </summary>
        private void MouseUpFullScreen()
        {
            switch (this.MyFullScreenIndex)
            {
                case HOVERNONE: return;
                case 4: FullScreenEnd(); break;
                case 2: return;
                case 5:
                    if (GetPlayerSymbol(5) == 6) { PlayerPlay(); } else { PlayerPause(); } break;
                case 6: FullScreenEnd(); PlayerStop(); break;
                case 7: FullScreenEnd(); break;
                case 9: if (MyPlayerState == TDPlayerState.Play) { PlayerPositionPlay(); } break;
                case 8: if (GetPlayerSymbol(8) == 9) { PlayerSound(); } else { PlayerSoundless(); } break;
                case 10: PlayerVolume(); break;
                case 3: MouseUpFullScreenZoom(); break;
            }

            this.UpdatePaint();
        }

        /// <summary>
        /// Horizontal hover marker: a translucent band MySelectLineSize high starting
        /// MySelectLinePos above PosY, then a solid line of MyBorderSize thickness at PosY, drawn
        /// with DrawLineX when that size is 1. The span length is fixed at 15000.
        /// </summary>
        private void DrawLineXSelectHover(int PosY)
        {
            this.FillRectangleAlpha(0, PosY - MySelectLinePos, 15000, MySelectLineSize, MySelectHoverAlphaColor);
            if (MyBorderSize == 1)
                this.DrawLineX(0, PosY, 15000, MySelectHoverColor);
            else
                this.FillRectangle(0, PosY, 15000, MyBorderSize, MySelectHoverColor);
        }

        /// <summary>
        /// Same as the hover marker but in the selected colors.
        /// </summary>
        private void DrawLineXSelect(int PosY)
        {
            this.FillRectangleAlpha(0, PosY - MySelectLinePos, 15000, MySelectLineSize, MySelectAlphaColor);
            if (MyBorderSize == 1)
                this.DrawLineX(0, PosY, 15000, MySelectColor);
            else
                this.FillRectangle(0, PosY, 15000, MyBorderSize, MySelectColor);
        }

        /// <summary>
        /// Vertical counterpart of the hover marker: the band starts MySelectLinePos left of PosX.
        /// </summary>
        private void DrawLineYSelectHover(int PosX)
        {
            this.FillRectangleAlpha(PosX - MySelectLinePos, 0, MySelectLineSize, 15000, MySelectHoverAlphaColor);
            if (MyBorderSize == 1)
                this.DrawLineY(PosX, 0, 15000, MySelectHoverColor);
            else
                this.FillRectangle(PosX, 0, MyBorderSize, 15000, MySelectHoverColor);
        }

        /// <summary>
        /// Vertical selected marker, same geometry as the vertical hover marker.
        /// </summary>
        private void DrawLineYSelect(int PosX)
        {
            this.FillRectangleAlpha(PosX - MySelectLinePos, 0, MySelectLineSize, 15000, MySelectAlphaColor);
            if (MyBorderSize == 1)
                this.DrawLineY(PosX, 0, 15000, MySelectColor);
            else
                this.FillRectangle(PosX, 0, MyBorderSize, 15000, MySelectColor);
        }

        /// <summary>
        /// Left-edge hover marker: the translucent band lies entirely left of PosX, ending at the
        /// line.
        /// </summary>
        private void DrawLineLeftSelectHover(int PosX)
        {
            this.FillRectangleAlpha(PosX - MySelectLineSize, 0, MySelectLineSize, 15000, MySelectHoverAlphaColor);
            if (MyBorderSize == 1)
                this.DrawLineY(PosX, 0, 15000, MySelectHoverColor);
            else
                this.FillRectangle(PosX, 0, MyBorderSize, 15000, MySelectHoverColor);
        }

        /// <summary>
        /// Left-edge selected marker with the same geometry as its hover form.
        /// </summary>
        private void DrawLineLeftSelect(int PosX)
        {
            this.FillRectangleAlpha(PosX - MySelectLineSize, 0, MySelectLineSize, 15000, MySelectAlphaColor);
            if (MyBorderSize == 1)
                this.DrawLineY(PosX, 0, 15000, MySelectColor);
            else
                this.FillRectangle(PosX, 0, MyBorderSize, 15000, MySelectColor);
        }

        /// <summary>
        /// Right-edge hover marker: the band starts at PosX and extends to the right.
        /// </summary>
        private void DrawLineRightSelectHover(int PosX)
        {
            this.FillRectangleAlpha(PosX, 0, MySelectLineSize, 15000, MySelectHoverAlphaColor);
            if (MyBorderSize == 1)
                this.DrawLineY(PosX, 0, 15000, MySelectHoverColor);
            else
                this.FillRectangle(PosX, 0, MyBorderSize, 15000, MySelectHoverColor);
        }

        /// <summary>
        /// Right-edge selected marker with the same geometry as its hover form.
        /// </summary>
        private void DrawLineRightSelect(int PosX)
        {
            this.FillRectangleAlpha(PosX, 0, MySelectLineSize, 15000, MySelectAlphaColor);
            if (MyBorderSize == 1)
                this.DrawLineY(PosX, 0, 15000, MySelectColor);
            else
                this.FillRectangle(PosX, 0, MyBorderSize, 15000, MySelectColor);
        }

        /// <summary>
        /// Outlines a rectangle in the hover color with MyBorderSize on all four sides.
        /// </summary>
        private void DrawRectangleSelectHover(int PosX, int PosY, int Width, int Height)
        {
            this.DrawBorderLine(PosX, PosY, Width, Height, MyBorderSize, MyBorderSize, MyBorderSize, MyBorderSize, MySelectHoverColor);
        }

        /// <summary>
        /// Outlines a rectangle in the selected color with MyBorderSize on all four sides.
        /// </summary>
        private void DrawRectangleSelect(int PosX, int PosY, int Width, int Height)
        {
            this.DrawBorderLine(PosX, PosY, Width, Height, MyBorderSize, MyBorderSize, MyBorderSize, MyBorderSize, MySelectColor);
        }
    }
}
