/*
 * Public surface of a control that edits or displays a page made of lines, where each line holds
 * items. The insert methods add an item, a line or a whole page at the current selection, or at
 * the page top when nothing is selected. After inserting they recompute the scroll extents through
 * UpdateList and queue image work. InstallNew, InstallMain, InstallPage and OpenPage switch the
 * shown page: they clear pending image threads, resize the page and reset scrolling. The paint and
 * mouse overrides dispatch to language, read-only, full-screen or writeable handlers, in that
 * order of priority, based on MyUseLanguage, MyReadOnly and MyFullScreenItem. MyPage, the
 * selection fields (MySelectLine, MySelectItem, MySelectPosX, MySelectPosY) and MyScroll are
 * shared by all of these methods.
 */
using TDDraw;
using TDDrawUser;
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

namespace MiveTix
{
    public partial class MiveTixPageControl : TDDrawControl
    {
        public delegate void LanguageHandle( MiveTixLanguageItem Item );
        public delegate void ShowFieldHandle( bool UseHorizontal, bool UseVertical, string ID );
        public delegate void SelectHandle( bool Select );

        /// <summary>
        /// Returns false only when no page is loaded. With an item selected, the new item goes in
        /// front of it. With only a line selected, it goes at the start of that line. With no
        /// selection, it gets a new line at the top of the page. Each branch then rebuilds the item
        /// fields for the new selection.
        /// </summary>
        public bool InsertItem( TDHelpPageItem Item )
        {
            if ( MyPage == null ) {
                return false;
            }

            if ( MySelectItem != null ) {
                // Inserting at the selected item's index pushes that item one place right; for
                // example, selected at index 2, the new item takes 2 and the old one moves to 3.
                // This relies on MySelectItem being an element of MySelectLine.ItemList.
                int i = MySelectLine.ItemList.IndexOf( MySelectItem );
                MySelectLine.ItemList.Insert( i, Item );
                // MySelectPosX and MySelectPosY are left as they are, because the new item now
                // occupies the slot and x offset the old selection had.
                MySelectItem = Item;
                UpdateList();
                MakeItemFields();
                RunFieldImageThread( false, Item );
                return true;
            }
            if ( MySelectLine != null ) {
                MySelectLine.ItemList.Insert( 0, Item );
                MySelectItem = Item;
                // The item is first in its line, so its x offset is the left padding; MySelectPosY
                // is kept because the line itself does not move.
                MySelectPosX = MyPagePadding.Left;

                UpdateList();
                MakeItemFields();
                RunFieldImageThread( false, Item );

                // The select event is raised with true after the selection changes; the branch
                // with a selected item does not raise it.
                if ( SelectEvent != null ) {        
                    SelectEvent( true );
                }       
                return true;    
            }
            
            TDHelpPageLine line = new TDHelpPageLine();
            line.Height = 300;
            line.ItemList.Add( Item );
            MySelectLine = line;
            MySelectItem = Item;
            MySelectPosX = MyPagePadding.Left;
            MySelectPosY = MyPagePadding.Top;
            MyPage.ItemList.Insert( 0, line );

            UpdateList();
            MakeItemFields();
            RunFieldImageThread( false, Item );

            if ( SelectEvent != null ) {        
                SelectEvent( true );
            }       
            return true;
        }

        /// <summary>
        /// Inserts the line before the selected line, or at the top of the page when no line is
        /// selected. The new line is selected with no item, and MakeLineFields rebuilds the line
        /// fields.
        /// </summary>
        public bool InsertLine( TDHelpPageLine Item )
        {
            if ( MyPage == null ) {
                return false;
            }

            if ( MySelectLine != null ) {
                // The index is read before MySelectLine is reassigned; looking up the new line
                // instead would not find it in the page.
                int i = MyPage.ItemList.IndexOf( MySelectLine );
                MySelectLine = Item;
                MySelectItem = null;
                MySelectPosX = MyPagePadding.Left;
                MyPage.ItemList.Insert( i, Item );                                

                UpdateList();
                MakeLineFields();
                RunFieldImageThread( false, Item );

                if ( SelectEvent != null ) {        
                    SelectEvent( true );
                }       
                return true;
            }
            
            MySelectLine = Item;
            MySelectItem = null;
            MySelectPosX = MyPagePadding.Left;
            MySelectPosY = MyPagePadding.Top;
            MyPage.ItemList.Insert( 0, Item );

            UpdateList();
            MakeLineFields();
            RunFieldImageThread( false, Item );

            if ( SelectEvent != null ) {        
                SelectEvent( true );
            }       
            return true;
        }

        /// <summary>
        /// Splices every line of another page into this one. When a line is selected without an
        /// item, the lines go before it and the first inserted line becomes the selection, which
        /// assumes Item has at least one line. Otherwise, including when an item is selected, the
        /// lines are appended at the end and the selection is dropped without raising the select
        /// event.
        /// </summary>
        public bool InsertPage( TDHelpPage Item )
        {
            if ( MyPage == null ) {
                return false;
            }
            if ( MySelectLine != null && MySelectItem == null ) {
                int i = MyPage.ItemList.IndexOf( MySelectLine );
                MySelectLine = Item.ItemList[ 0 ];
                MySelectItem = null;
                MyPage.ItemList.InsertRange( i, Item.ItemList );                                

                UpdateList();
                MakeLineFields();
                foreach ( TDHelpPageLine line in Item.ItemList ) {
                    RunFieldImageThread( false, line );
                }
                
                if ( SelectEvent != null ) {        
                    SelectEvent( true );
                }       
                return true;
            }
            
            MyPage.ItemList.AddRange( Item.ItemList );

            UpdateList();
            foreach ( TDHelpPageLine line in Item.ItemList ) {
                RunFieldImageThread( false, line );
            }

            RemoveSelect( false );
            return true;
        }

        /// <summary>
        /// Binds a new main item and shows its directory page for editing. UpdateDisplay runs
        /// before MakePage so that MyWriteablePageItemSize reflects this main item's display factor
        /// when a missing page has to be created. In language mode, the hover state depends on
        /// whether any language exists yet. Without a directory, only UpdateList and the scroll
        /// reset run.
        /// </summary>
        public void InstallNew( TDHelpMain MainItem )
        {
            // 페이지 편집
            RemoveSelect( false );
            MyMainItem = MainItem;
            MySettingArgs.Main = MainItem;

            InstallLanguageList();
            UpdateDisplay();

            if ( MyUseLanguage ) {
                if ( MyLanguageMainList.Count == 0 ) {
                    UpdateLanguageList( true, false, HOVERLANGUAGEINSTALL );
                }
                else {
                    UpdateLanguageList( true, false, HOVERLANGUAGEITEMCHOOSE );
                }
            }
            if ( MainItem.Directory == null ) {
                UpdateList();
                MyScroll.PosX = 0;
                MyScroll.PosY = 0;
                return;        
            }
            if ( MainItem.Directory.Page == null ) {
                MainItem.Directory.Page = MainItem.MakePage( 1, 1, MyWriteablePageItemSize.Width, MyWriteablePageItemSize.Height );
            }
            MyPage = MainItem.Directory.Page;    
            if ( MyPage != null ) {
                MyPage.UpdateSize( MyMainItem.ZoomFactor );
            }
            UpdateList();
            MyScroll.PosX = 0;
            MyScroll.PosY = 0;
        }

        /// <summary>
        /// MyReadOnly is set from UseWriter before UpdateDisplay, because UpdateDisplay picks the
        /// read-only or writeable metric set from that flag. Writer mode takes the zoomed padding
        /// and goes through InstallPage; reader mode goes through OpenPage. A missing directory
        /// passes a null page, which leaves an empty view.
        /// </summary>
        public void InstallMain( TDHelpMain MainItem )
        {
            MyMainItem = MainItem;
            MySettingArgs.Main = MainItem;

            MyReadOnly = !MainItem.UseWriter;

            InstallLanguageList();
            UpdateDisplay();
            
            if ( MainItem.UseWriter ) {
                MyPagePadding = TDGlobalSetting.ZoomPadding( 40, 40, 185, 40 );
                if ( MainItem.Directory == null ) {
                    InstallPage( null );
                    return;
                }
                InstallPage( MainItem.Directory.Page );
            }
            else {
                if ( MainItem.Directory == null ) {
                    OpenPage( null );
                    return;
                }
                OpenPage( MainItem.Directory.Page );
            }
        }

        /// <summary>
        /// Pending field and page image work of the old page is cleared before MyPage is replaced.
        /// Scroll is reset to the origin, and the new page's field and page images are then queued.
        /// A null page ends with zero scroll extents and no image work.
        /// </summary>
        public void InstallPage( TDHelpPage PageItem )
        {
            RemoveSelect( false );

            if ( MyPage != null ) {
                MyFieldImageThread.Clear();
                MyPageImageThread.Clear();
            }

            MyPage = PageItem;    
            if ( MyPage != null ) {
                MyPage.UpdateSize( MyMainItem.ZoomFactor );
            }
            UpdateList();
            MyScroll.PosX = 0;
            MyScroll.PosY = 0;

            if ( MyPage == null ) {
                return;
            }
            
            RunFieldImageThread( false, MyPage.GetImageList() );
            RunPageImageThread( false, MyPage.GetPageImageList() );
        }

        /// <summary>
        /// Reader-mode page switch: the image download, full screen and player are all stopped
        /// before MyPage changes, and the download restarts afterwards for the new page.
        /// </summary>
        public void OpenPage( TDHelpPage PageItem )
        {
            CloseImageDownload();

            FullScreenEnd();
            PlayerEnd();

            if ( MyPage != null ) {
                MyFieldImageThread.Clear();
                MyPageImageThread.Clear();
            }

            MyPage = PageItem;
            UpdateList();
            MyScroll.PosX = 0;
            MyScroll.PosY = 0;

            StartImageDownload();
        }

        /// <summary>
        /// Sets the scroll extents from the current mode. The language view uses its layout size
        /// and no page gives 0. Otherwise the page size at the mode's zoom is used plus the padding
        /// on both sides; for example, a width of 800 with Left 30 and Right 30 gives MaxX 860.
        /// OnResize then refreshes the cached viewport size.
        /// </summary>
        public void UpdateList()
        {
            if ( MyUseLanguage ) {
                MyScroll.MaxX = MyLanguageSize.Width;    
                MyScroll.MaxY = MyLanguageSize.Height;
                OnResize();          
                return;
            }
            if ( MyPage == null ) {
                MyScroll.MaxX = 0;    
                MyScroll.MaxY = 0;
                OnResize();          
                return;
            }
            
            if ( MyReadOnly ) {
                Size size = MyPage.UpdateSize( MyReadOnlyZoomFactor );
                MyScroll.MaxX = size.Width + MyReadOnlyPagePadding.Horizontal;
                MyScroll.MaxY = size.Height + MyReadOnlyPagePadding.Vertical;
            }
            else {
                Size size = MyPage.UpdateSize( MyWriteableZoomFactor );
                MyScroll.MaxX = size.Width + MyPagePadding.Horizontal;
                MyScroll.MaxY = size.Height + MyPagePadding.Vertical;
            }
            OnResize();            
        }

        /// <summary>
        /// Clears the backing field before assigning the UseLanguage property, so the property
        /// setter sees a change from false to true. When the language view is off, nothing happens.
        /// </summary>
        public void UpdateLanguage()
        {
            if ( MyUseLanguage ) {
                MyUseLanguage = false;
                UseLanguage = true;
            }
        }

        /// <summary>
        /// The zoom factor, and in reader mode the padding, are refreshed on every call. The zoomed
        /// sizes, images and colours are rebuilt only when the display factor differs from the
        /// cached one, so repeated calls with the same factor skip that work.
        /// </summary>
        public void UpdateDisplay()
        {
            if ( MyReadOnly ) {
                MyReadOnlyZoomFactor = MyMainItem.ZoomFactor;
                MyReadOnlyPagePadding = TDGlobalSetting.ZoomPadding( MyMainItem.ZoomFactor, MyMainItem.PagePadding );
                if ( MyReadOnlyDisplayFactor != MyMainItem.DisplayFactor ) {
                    MyReadOnlyDisplayFactor = MyMainItem.DisplayFactor;
                    MyReadOnlyBorderSize = TDGlobalSetting.ZoomInt32Min( MyReadOnlyDisplayFactor, 1 );
                    MyReadOnlyActionLocation = TDGlobalSetting.ZoomPoint( MyReadOnlyDisplayFactor, 8, 8 );
                    MyReadOnlyImageItemStrip = TDGlobalSetting.ZoomImage( MyReadOnlyDisplayFactor, Properties.Resources.ImagePageItemSmall, Properties.Resources.ImagePageItemMiddle, Properties.Resources.ImagePageItemLarge, 20, 20 );
                    MyReadOnlyImageItemSize = TDGlobalSetting.ZoomSize( MyReadOnlyDisplayFactor, 20, 20 );
                    MyReadOnlyWaitImage = TDGlobalSetting.ZoomImage( MyReadOnlyDisplayFactor, Properties.Resources.ImageDownloadSmall, Properties.Resources.ImageDownloadMiddle, Properties.Resources.ImageDownloadLarge, 30, 30 );
                    MyReadOnlyWaitImageSize = TDGlobalSetting.ZoomSize( MyReadOnlyDisplayFactor, 30, 30 );
                    MyReadOnlyWaitShadowLocation = TDGlobalSetting.ZoomPoint( MyReadOnlyDisplayFactor, 5, 5 );
                    MyReadOnlyButtonSize = TDGlobalSetting.ZoomSize( MyReadOnlyDisplayFactor, 31, 30 );
                    MyReadOnlyButtonRoundLocation = TDGlobalSetting.ZoomPoint( MyReadOnlyDisplayFactor, 5, 6 );
                    MyReadOnlyButtonShadowLocation = TDGlobalSetting.ZoomPoint( MyReadOnlyDisplayFactor, 8, 8 );
                    MyReadOnlyButtonDistance = TDGlobalSetting.ZoomInt32( MyReadOnlyDisplayFactor, 5 );
                    // These colours use MyReadOnlyButtonSize.Height, so the button size has to be
                    // computed above them first.
                    MyReadOnlyButtonDrawColor = new TDDrawColor( TDDrawColorStyle.LeftNormal, MyReadOnlyButtonSize.Height, TDDrawColor.GreenLight );
                    MyReadOnlyButtonDrawColorHover = new TDDrawColor( TDDrawColorStyle.LeftHover, MyReadOnlyButtonSize.Height, TDDrawColor.GreenLight );
                    MyReadOnlyButtonDrawColorPress = new TDDrawColor( TDDrawColorStyle.LeftPress, MyReadOnlyButtonSize.Height, TDDrawColor.GreenLight );
                    InstallPlayer( MyReadOnlyDisplayFactor );
                }
            }
            else {
                MyWriteableZoomFactor = MyMainItem.ZoomFactor;
                if ( MyWriteableDisplayFactor != MyMainItem.DisplayFactor ) {
                    MyWriteableDisplayFactor = MyMainItem.DisplayFactor;
                    MyWriteableBorderSize = TDGlobalSetting.ZoomInt32Min( MyWriteableDisplayFactor, 1 );
                    MyWriteablePageItemWidth = TDGlobalSetting.ZoomInt32Min( MyWriteableDisplayFactor, 100 );
                    MyWriteablePageItemSize = TDGlobalSetting.ZoomSize( MyWriteableDisplayFactor, 300, 200 );
                    MyWriteableWaitImage = TDGlobalSetting.ZoomImage( MyWriteableDisplayFactor, Properties.Resources.ImageDownloadSmall, Properties.Resources.ImageDownloadMiddle, Properties.Resources.ImageDownloadLarge, 30, 30 );
                    MyWriteableWaitImageSize = TDGlobalSetting.ZoomSize( MyWriteableDisplayFactor, 30, 30 );
                    MyWriteableWaitShadowLocation = TDGlobalSetting.ZoomPoint( MyWriteableDisplayFactor, 5, 5 );
                }
            }
        }

        /// <summary>
        /// Keeps the view anchored after a display-factor change by scaling the scroll position by
        /// the new factor over the old one. For example, going from 1.0 to 1.5 with PosX 200 gives
        /// 300. The old factor is read before UpdateDisplay overwrites it, and the image threads
        /// are cleared and then requeued so images are rebuilt at the new scale.
        /// </summary>
        public void UpdateDisplayFactor()
        {
            if ( MyPage == null ) {
                UpdateDisplay();
                return;
            }

            int posx = MyScroll.PosX;
            int posy = MyScroll.PosY;

            double oldFactor = MyReadOnly ? MyReadOnlyDisplayFactor : MyWriteableDisplayFactor;
            
            MyFieldImageThread.Clear();
            MyPageImageThread.Clear();

            UpdateDisplay();
            // UpdateList runs before the positions are restored, so the new scroll extents are
            // already in place.
            UpdateList();

            double scale = MyReadOnly ? MyReadOnlyDisplayFactor / oldFactor : MyWriteableDisplayFactor / oldFactor;

            MyScroll.PosX = (int) ( posx * scale );
            MyScroll.PosY = (int) ( posy * scale );

            RunFieldImageThread( false, MyPage.GetImageList() );
            RunPageImageThread( false, MyPage.GetPageImageList() );
        }

        /// <summary>
        /// Returns 0 when no line is selected. Otherwise the height is applied and read back from
        /// the line rather than echoing the argument, and the line's images and fields are
        /// refreshed.
        /// </summary>
        public int UpdateLineHeight( int Height )
        {
            if ( MySelectLine == null ) {
                return 0;
            }

            MySelectLine.Height = Height;
            UpdateList();

            RunFieldImageThread( true, MySelectLine );
            MakeLineFields();

            return MySelectLine.Height;
        }

        /// <summary>
        /// Finds Item by reference in the writer layout and centres the view on it; MyPage must be
        /// loaded. For example, with line heights of 100 and 150 at zoom 1.0, a third-line item
        /// after items of widths 50 and 70 sits at (120, 250) before padding. An item that is not
        /// found leaves everything unchanged.
        /// </summary>
        public void ShowItem( bool Select, TDHelpPageItem Item )
        {
            if ( Item == null ) {
                return;
            }

            TDHelpPageLine found = null;
            int left = 0;
            int top = 0;
            foreach ( TDHelpPageLine line in MyPage.ItemList ) {
                left = 0;
                foreach ( TDHelpPageItem item in line.ItemList ) {
                    if ( item == Item ) {
                        found = line;
                        break;
                    }
                    // left is the item's x offset in its line and top is the line's y offset, both
                    // scaled by the writer zoom.
                    left += (int) ( item.Width * MyWriteableZoomFactor );
                }
                if ( found != null ) {
                    break;
                }
                top += (int) ( line.Height * MyWriteableZoomFactor );
            }    
            if ( found == null ) {
                return;
            }
            left += MyPagePadding.Left;
            top += MyPagePadding.Top;

            if ( Select ) {
                MySelectLine = found;        
                MySelectItem = Item;        
                MySelectPosX = left;        
                MySelectPosY = top;        
            }
            else {
                RemoveSelect( false );
            }

            if ( !MyUseLanguage ) {
                // Centring subtracts half the spare viewport; for example, left 500, MyWidth 800
                // and an item width of 200 give PosX 500 − 300 = 200.
                MyScroll.PosX = left - ( MyWidth - (int) ( Item.Width * MyWriteableZoomFactor ) ) / 2;
                MyScroll.PosY = top - ( MyHeight - (int) ( found.Height * MyWriteableZoomFactor ) ) / 2;
            }

            // The fields are built only after the selection fields above have been set.
            if ( Select ) {
                MakeItemFields();
            }
        }

        /// <summary>
        /// Reader-mode variant using the read-only zoom and padding, and it always clears the
        /// selection. Each axis is either centred or, when its flag is false, aligned so the item's
        /// edge meets the viewport edge. In the language view it returns after clearing the
        /// selection, without scrolling.
        /// </summary>
        public void ShowItem( bool UseHorizontal, bool UseVertical, TDHelpPageItem Item )
        {
            if ( Item == null ) {
                return;
            }

            TDHelpPageLine found = null;
            int left = 0;
            int top = 0;
            foreach ( TDHelpPageLine line in MyPage.ItemList ) {
                left = 0;
                foreach ( TDHelpPageItem item in line.ItemList ) {
                    if ( item == Item ) {
                        found = line;
                        break;
                    }
                    left += (int) ( item.Width * MyReadOnlyZoomFactor );
                }
                if ( found != null ) {
                    break;
                }
                top += (int) ( line.Height * MyReadOnlyZoomFactor );
            }    
            if ( found == null ) {
                return;
            }
            left += MyReadOnlyPagePadding.Left;
            top += MyReadOnlyPagePadding.Top;
            RemoveSelect( false );

            if ( MyUseLanguage ) {
                return;
            }
            if ( UseHorizontal ) {
                left -= ( MyWidth - (int) ( Item.Width * MyReadOnlyZoomFactor ) ) / 2;
            }
            if ( UseVertical ) {
                top -= ( MyHeight - (int) ( found.Height * MyReadOnlyZoomFactor ) ) / 2;
            }
            MyScroll.PosX = left;
            MyScroll.PosY = top;
        }

        protected override void OnResize()
        {
            MyWidth = MyDisplayRect.Width;
            MyHeight = MyDisplayRect.Height;

            // While an item is shown full screen, only that layout is recomputed; the player strip
            // is rebuilt only when it is not.
            if ( MyFullScreenItem != null ) {
                FullScreenResize();
                return;
            }
            if ( MyPlayerItem != null ) {
                PlayerMakeStrip();
            }
        }

        protected override void OnPaint()
        {
            // Priority is the language view, then read-only mode, then writer mode; the
            // full-screen path skips FillBackground.
            if ( UseLanguage ) {
                FillBackground( MyBackColor );
                DrawLanguage();
                return;
            }
            if ( MyReadOnly ) {
                if ( MyFullScreenItem == null ) {
                    FillBackground( MyBackColor );
                    DrawPageReadOnly();
                    return;
                }

                DrawFullScreen();
                return;
            }
            FillBackground( MyBackColor );
            DrawPageWriteable();
        }

        /// <summary>
        /// The mouse overrides below follow the same priority as OnPaint: language, then read-only
        /// with full screen taking precedence, then writeable.
        /// </summary>
        protected override void OnMouseMove( bool Activated )
        {
            if ( MyUseLanguage ) {
                MouseMoveLanguage( Activated );
                return;
            }
            if ( MyReadOnly ) {
                if ( MyFullScreenItem == null ) {
                    MouseMoveReadOnly( Activated );
                    return;
                }
                MouseMoveFullScreen( Activated );
                return;
            }
            MouseMoveWriteable( Activated );
        }

        protected override void OnMouseLeave()
        {
            if ( MyUseLanguage ) {
                MouseLeaveLanguage();
                return;
            }
            if ( MyReadOnly ) {
                if ( MyFullScreenItem == null ) {
                    MouseLeaveReadOnly();
                    return;
                }
                MouseLeaveFullScreen();
                return;
            }
            MouseLeaveWriteable();
        }

        protected override void OnMouseMoveDown()
        {
            // Drag handling runs only while the left button is held, as tracked by MyMouseDown,
            // and the language view has no drag handler.
            if ( !MyMouseDown ) {
                return;
            }
            if ( MyUseLanguage ) {
                return;
            }
            if ( MyReadOnly ) {
                if ( MyFullScreenItem == null ) {
                    MouseMoveDownReadOnly();
                    return;
                }
                MouseMoveDownFullScreen();
                return;
            }                
            MouseMoveDownWriteable();
        }

        protected override void OnMouseDown( MouseButtons Button )
        {
            // Only the left button counts; MyMouseDown is set before dispatch, so the handlers
            // already see the button as pressed.
            if ( Button != MouseButtons.Left ) {
                return;
            }

            MyMouseDown = true;

            if ( MyUseLanguage ) {
                MouseDownLanguage();
                return;
            }
            if ( MyReadOnly ) {
                if ( MyFullScreenItem == null ) {
                    MouseDownReadOnly();
                    return;
                }
                MouseDownFullScreen();
                return;
            }                
            MouseDownWriteable();
        }

        protected override void OnMouseUp( MouseButtons Button )
        {
            if ( Button != MouseButtons.Left ) {
                return;
            }

            // MyMouseDown is cleared before dispatch, so the up handlers see the button as
            // released.
            MyMouseDown = false;

            if ( MyUseLanguage ) {
                MouseUpLanguage();
                return;
            }
            if ( MyReadOnly ) {
                if ( MyFullScreenItem == null ) {
                    MouseUpReadOnly();
                    return;
                }
                MouseUpFullScreen();
                return;
            }                
            MouseUpWriteable();
        }

        protected override void OnMouseWheelX()
        {
            // The horizontal wheel moves 10 pixels per step, while the vertical wheel moves
            // 20 pixels per step.
            MyScroll.PosX += MyMouseWheelXDelta * 10;
            UpdatePaint( false );
        }

        protected override void OnMouseWheelY()
        {
            MyScroll.PosY += MyMouseWheelYDelta * 20;
            UpdatePaint( false );
        }

        /// <summary>
        /// During auto-scroll the content moves under a still pointer, so the hover targets of an
        /// item or line drag are recomputed on each call before repainting.
        /// </summary>
        protected override void OnAutoScroll()
        {
            if ( MyMoveItem != null ) {
                MyMoveHoverLine = GetHoverMoveLine();
                MyMoveHoverItem = GetHoverMoveItem();
                MyMoveSymbolIndex = GetHoverMoveItemSymbol();

                UpdatePaint( false );
                return;
            }
            if ( MyMoveLine != null ) {
                MyMoveHoverLine = GetHoverMoveLine();

                MyMoveSymbolIndex = MyMoveLine == MyMoveHoverLine ? 7 : 2; 

                UpdatePaint( false );
                return;
            }
        }
        
        /// <summary>
        /// Copies the visible area into Image at PosX, PosY, allocating a viewport-sized image when
        /// none is passed. Returns null when the viewport has zero width or height, leaving the
        /// caller's image untouched.
        /// </summary>
        public TDDrawImage MakePreviewImage( TDDrawImage Image, int PosX, int PosY )
        {
            int width = MyWidth;
            int height = MyHeight;
            if ( width == 0 || height == 0 ) {
                return null;
            }
            if ( Image == null ) {
                Image = new TDDrawImage( width, height, false );
            }
            CopyToImage( 0, 0, width, height, Image, PosX, PosY );
            return Image;
        }

        /// <summary>
        /// Does nothing when no line is selected; in the shown code an item is never selected
        /// without its line. MySelectPosX and MySelectPosY are not reset, and Paint true redraws at
        /// once.
        /// </summary>
        public void RemoveSelect( bool Paint )
        {
            if ( MySelectLine == null ) {
                return;
            }
            MySelectRemove = false;

            MySelectLine = null;
            MySelectItem = null;
            MyFieldArray = null;
            if ( Paint ) {
                DrawControl();
            }
        }

        /// <summary>
        /// Results arriving after MyPlayerInternet is gone are ignored. Index 1 has no handler, and
        /// index 2 passes Message.Value cast to int.
        /// </summary>
        private void PlayerInternet_ResultEvent( int Index, TDPlayerThread Thread, TDPlayerThreadMessage Message )
        {
            if ( MyPlayerInternet == null ) {
                return;
            }
            switch ( Index ) {
                case 0 :              // Close
                    PlayerInternetResultClose();
                    break;
                case 1 :              // Open
                    break;
                case 2 :              // OpenHttp
                    PlayerInternetResultOpenHttp( (int) Message.Value, Message );
                    break;
            }
        }

        /// <summary>
        /// Returns true for Run and Trigger, and false for Ended, ErrorRelease, unknown indexes or
        /// a missing player. Ended and ErrorRelease set Message.Send to false before their handler
        /// runs.
        /// </summary>
        private bool PlayerInternet_MessageEvent( int Index, TDPlayerThread Thread, TDPlayerThreadMessage Message )
        {
            if ( MyPlayerInternet == null ) {
                return false;
            }
            switch ( Index ) {
                case 0 :              // Run
                    PlayerInternetMessageRun();
                    return true;
                case 1 :              // Ended
                    Message.Send = false;
                    PlayerInternetMessageEnded();
                    return false;
                case 2 :              // Trigger
                    PlayerInternetMessageTrigger( (long) Message.Value );
                    return true;
                case 3 :              // ErrorRelease
                    Message.Send = false;
                    PlayerInternetMessageErrorRelease();
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Full screen is ended before the player, the same order OpenPage uses.
        /// </summary>
        public void ClosePlayerFullscreen()
        {
            FullScreenEnd();
            PlayerEnd();
        }

        /// <summary>
        /// The timer is disabled before the image threads and the player are shut down, and
        /// PlayerRemoveFolder runs only after PlayerEnd.
        /// </summary>
        public void Close()
        {
            MyTimer.Enabled = false;
            CloseImageInternet();
            CloseDownloadImageThread();
            CloseFieldImageThread();
            ClosePageImageThread();
            PlayerEnd();
            PlayerRemoveFolder();
        }
    }
}
