/*
 * Holds setup and editing helpers for a page control that lays out help-page lines and items. The
 * install methods fill in colors, zoom-scaled sizes, a 15 ms timer and an internet cache folder.
 * MakeLineFields and MakeItemFields rebuild MyFieldArray, the clickable buttons and drag strips
 * around the selected line or item. The Open*Field methods run text, picture and media dialogs and
 * write the results back into the selected item through MyMainItem. Image rendering is queued on
 * two thread wrappers that must be started first, and InstallColor reads sizes that
 * InstallWriteable sets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TDDraw;
using TDDrawUser;
using TDPicturePaint;
using TDMedia;
using TDTextWriter;
using IOSystem;

namespace MiveTix
{
    public partial class MiveTixPageControl: TDDrawControl
    {
        // 색 정보
        private void InstallColor()
        {
            // 배경
            MyBackColor = 0xFFF8F8F8;

            // 일반 선택
            MySelectColor = 0xFF00FF00;
            MySelectAlphaColor = 0x2000FF00;
            MySelectBorderAlphaColor = 0x8000FF00;

            // 일반 선택 호버
            MySelectHoverColor = 0xFFA0B0FF;
            MySelectHoverAlphaColor = 0x40A0B0FF;

            // 일반 호버
            MyHoverColor = 0xFFF0F4FF;
            MyHoverAlphaColor = 0x40E0E8FF;
            MyHoverBorderColor = 0xFFE0E8FF;

            // 라인
            MyLineBackColor = 0xFFFFFFFF;
            MyLineBorderColor = 0xFFF0F0F0;

            // 이동 표시
            MyMoveAlphaColor = 0x800000FF;

            // 버튼
            MyButtonDrawColor = new TDDrawColor(TDDrawColorStyle.WholeRectangle, MyButtonSize.Height, TDDrawColor.GreenLight);
            // These gradients take their height from MyButtonSize.Height, which InstallWriteable
            // sets. If InstallColor ran first, that size would not yet hold its zoomed value, and
            // all three button states would be built for the wrong height.
            MyButtonDrawColorHover = new TDDrawColor(TDDrawColorStyle.WholeRectangleLight, MyButtonSize.Height, TDDrawColor.GreenLight);
            MyButtonDrawColorPress = new TDDrawColor(TDDrawColorStyle.WholeRectangleDark, MyButtonSize.Height, TDDrawColor.GreenLight);

            // 언어 버튼
            MyLanguageDrawColor = new TDDrawColor(TDDrawColorStyle.WholeRectangle, MyLanguageColumnHeight - 2, TDDrawColor.GreenLight);
            MyLanguageTextColor = 0xFF000000;
            MyLanguageBackColor = 0xFFFFFFFF;
            MyLanguageBorderColor = 0xFFF0F0F0;
            MyLanguageShadowColor = 0xFFEAEAEA;
            // The disabled text and select border colors come from the End color of the language
            // gradient, passed through GetColorU with offsets -50 and -20. Changing GreenLight
            // above also moves these two colors, so MyLanguageDrawColor must be assigned before
            // these lines.
            MyLanguageDisableTextColor = GetColorU(MyLanguageDrawColor.End, -50);
            MyLanguageSelectBorderColor = GetColorU(MyLanguageDrawColor.End, -20);
            MyLanguageHoverBorderColor = 0xFFFEA361;

            // 크기설정 박스
            MySizeBorderColor = 0xFF00FF00;
            MySizeBackColor = 0xFFD8F8D8;
            MySizeShadowColor = 0x10000000;
            MySizeTextColor = 0xFF000000;
        }

        // 수정가능 모드
        private void InstallWriteable()
        {
            // 테두리
            MyBorderSize = TDGlobalSetting.ZoomInt32Min(TDGlobalSetting.ZoomFactor, 1);

            // 버튼
            MyButtonSize = TDGlobalSetting.ZoomSize(24, 24);
            // Every size here goes through TDGlobalSetting, so one zoom factor scales the whole
            // editor. MyButtonDistance is the gap that MakeLineFields and MakeItemFields keep
            // between neighbouring buttons and between a button and the line or item edge.
            MyButtonDistance = TDGlobalSetting.ZoomInt32(4);
            MyButtonRoundLocation = TDGlobalSetting.ZoomPoint(5, 5);
            MyButtonShadowLocation = TDGlobalSetting.ZoomPoint(3, 3);
            MyButtonSymbolLocation = TDGlobalSetting.ZoomPoint(2, 2);

            // 심볼
            MyImageStrip = TDGlobalSetting.ZoomImage(Properties.Resources.ImagePageControlSmall, Properties.Resources.ImagePageControlMiddle, Properties.Resources.ImagePageControlLarge, 20, 20);
            MyImageItemSize = TDGlobalSetting.ZoomSize(20, 20);

            // 선택 선
            MySelectLinePos = TDGlobalSetting.ZoomInt32(3);
            // MySelectLinePos and MySelectLineSize place each drag strip across an edge. A strip
            // starts MySelectLinePos before the edge and is MySelectLineSize thick, so at zoom 1
            // it covers 3 units before the edge and 4 after it.
            MySelectLineSize = TDGlobalSetting.ZoomInt32(7);

            // 크기설정 박스
            MySizeLineWidth = TDGlobalSetting.ZoomInt32(80);
            // The size box is MySizeLineWidth by MySizeLineHeight. MakeLineFields reserves a field
            // two units smaller inside it, and OpenValueControl places the value editor at the
            // same spot with a one-unit border.
            MySizeLineHeight = TDGlobalSetting.ZoomInt32(24);
            MySizePadding = TDGlobalSetting.ZoomPadding(5, 4, 5, 4);

            // 여백
            MyPagePadding = TDGlobalSetting.ZoomPadding(40, 40, 185, 40);
            MyFullScreenPadding = TDGlobalSetting.ZoomPadding(20, 20, 20, 20);

            // 언어 목록
            MyLanguageListPadding = TDGlobalSetting.ZoomPadding(40, 80, 40, 40);
            MyLanguageRowHeight = TDGlobalSetting.ZoomInt32(26);
            MyLanguageTextPadding = TDGlobalSetting.ZoomPadding(28, 5, 5, 5);
            MyLanguageShadowLocation = TDGlobalSetting.ZoomPoint(5, 5);

            // 언어 제목과 버튼
            MyLanguageColumnHeight = TDGlobalSetting.ZoomInt32(30);
            MyLanguageColumnPadding = TDGlobalSetting.ZoomPadding(8, 7, 8, 7);
            // The title and the four button texts are measured with MyFont, so MyFont and
            // MyLanguage must be set before InstallWriteable runs.
            MyLanguageColumnText = MyLanguage[MiveTixLanguage.HelpWriterPageControlLanguageTitle];
            MyLanguageColumnWidth = GetTextWidth(MyFont, MyLanguageColumnText) + MyLanguageColumnPadding.Horizontal;
            MyLanguageButtonHeight = TDGlobalSetting.ZoomInt32(26);
            MyLanguageButtonPadding = TDGlobalSetting.ZoomPadding(28, 5, 8, 5);
            MyLanguageButtonRound = TDGlobalSetting.ZoomSize(5, 5);
            MyLanguageButtonDistance = TDGlobalSetting.ZoomInt32(5);
            MyLanguageButtonSymbolLocation = TDGlobalSetting.ZoomPoint(4, 3);
            MyLanguageButtonSymbolArray = new Int32[] { 1, 2, 8, 4 };
            MyLanguageButtonTextArray = new String[4];
            MyLanguageButtonWidthArray = new Int32[4];
            // The list width starts at the title column width and adds each of the four buttons
            // plus one gap. For example, a 100-wide title and four 60-wide buttons with gap 5 give
            // 100 + 4 × 65 = 360.
            MyLanguageListWidth = MyLanguageColumnWidth;
            for (Int32 Index = 0; Index < 4; Index++)
            {
                // Button text comes from MyLanguage entries 0 to 3. Each width is that text's
                // measured width plus the horizontal button padding, which is 28 + 8 at zoom 1.
                MyLanguageButtonTextArray[Index] = MyLanguage[Index];
                MyLanguageButtonWidthArray[Index] = GetTextWidth(MyFont, MyLanguage[Index]) + MyLanguageButtonPadding.Horizontal;
                MyLanguageListWidth += MyLanguageButtonWidthArray[Index] + MyLanguageButtonDistance;
            }
        }

        // 읽기전용 모드
        private void InstallReadOnly()
        {
            // 타이머
            MyTimer = new Timer();
            // MyTimer is a Windows Forms timer, so Timer_Tick runs on the UI thread. It is created
            // stopped, and the RunFieldImageThread overloads enable it, so InstallReadOnly must
            // run before any of them.
            MyTimer.Interval = 15;
            MyTimer.Tick += new EventHandler(Timer_Tick);

            // 타이머 목록
            MyTimerList = new List<TDHelpPageItem>();
        }

        // 재생기
        private void InstallPlayer()
        {
            // 필드목록
            MyPlayerFieldArray = new TDField[11];

            // 볼륨
            MyPlayerVolume = 1.0;

            // 재생상태
            MyPlayerState = TDPlayerState.Stop;

            // 오류 이미지
            MyPlayerErrorImage = TDSymbolImages.StopLarge;

            // 오류 그림자 좌표
            MyPlayerErrorShadowLocation = TDGlobalSetting.ZoomPoint(5, 5);
        }

        // 재생기
        private void InstallPlayer(double DisplayFactor)
        {
            // 버튼 그림자
            MyPlayerButtonShadow = TDGlobalSetting.ZoomPoint(DisplayFactor, 5, 5);

            // 버튼 호버 너비
            MyPlayerButtonHover = TDGlobalSetting.ZoomInt32Min(DisplayFactor, 1);

            // 버튼 간격
            MyPlayerButtonDistanceX = TDGlobalSetting.ZoomInt32(DisplayFactor, 5);

            // 버튼 좌표
            MyPlayerButtonLocation = TDGlobalSetting.ZoomPoint(DisplayFactor, 5, 5);

            // 최소 크기
            MyPlayerMinSize = TDGlobalSetting.ZoomSize(DisplayFactor, 50, 50);

            // 볼륨 항목 너비
            MyPlayerVolumeItemWidth = TDGlobalSetting.ZoomInt32(DisplayFactor, 10);

            // 볼륨 여백
            MyPlayerVolumePadding = TDGlobalSetting.ZoomPadding(DisplayFactor, 2);

            // 재생위치 최소 너비
            MyPlayerPositionMin = TDGlobalSetting.ZoomInt32(DisplayFactor, 25);

            // 재생위치 Y
            MyPlayerPositionY = TDGlobalSetting.ZoomInt32(DisplayFactor, 30);

            // 재생위치 높이
            MyPlayerPositionHeight = TDGlobalSetting.ZoomInt32(DisplayFactor, 20);

            // 재생위치 간격
            MyPlayerPositionDistance = TDGlobalSetting.ZoomInt32(DisplayFactor, 5);

            // 재생위치 여백
            MyPlayerPositionPadding = TDGlobalSetting.ZoomPadding(DisplayFactor, 2);

            // 시작
            PlayerMakeFieldButton(4, 12);

            // 중지
            PlayerMakeFieldButton(5, 6);

            // 일시정지
            PlayerMakeFieldButton(6, 8);

            // 처음으로 돌아가기
            PlayerMakeFieldButton(7, 4);

            // 재생
            PlayerMakeFieldButton(8, 9);
        }

        // 인터넷
        private void InstallInternet()
        {
            // 다운로드 이미지목록
            MyDownloadImageList = new List<TDHelpDownloadImage>();

            // 재생기 인터넷 목록
            MyPlayerInternetDictionary = new Dictionary<string, string>();

            // 재생기 인터넷 랜덤발생기
            MyPlayerInternetRandom = new Random((Int32)(IOSystem.IOTime.NanoTicks));

            // 재생기 인터넷 문자열
            MyPlayerInternetLetter = "0123456789ABCDEFGHIJKLMNOPQRSUVWXYZabcdefghijklmnopqrstuvwxyz";

            // 재생기 인터넷 주폴더
            string InternetCache = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
            // When the system reports an empty internet cache path, the temp path is used with
            // trailing slashes removed. Either way a MiveTix subfolder holds the player cache, and
            // GetPlayerFolder names a further subfolder beneath it.
            MyPlayerInternetMainFolder = System.IO.Path.Combine(InternetCache.Length == 0 ? System.IO.Path.GetTempPath().TrimEnd('/') : InternetCache, "MiveTix");

            // 재생기 인터넷 폴더
            MyPlayerInternetFolder = System.IO.Path.Combine(MyPlayerInternetMainFolder, GetPlayerFolder());
        }
        
        // 라인필드를 만든다
        private void MakeLineFields()
        {
            // Rebuilding the fields ends any move display that ShowMoveDisplay started; that
            // method had dropped MyFieldArray. The line layout always creates seven fields.
            MyMoveDisplay = false;
            MyFieldArray = new TDField[7];
            Int32 PosX = 0;
            Int32 PosY = MySelectPosY;
            // The line height is multiplied by MyWriteableZoomFactor and truncated to get screen
            // units, as every item size is in MakeItemFields.
            Int32 Height = (Int32)(MySelectLine.Height * MyWriteableZoomFactor);
            // TotalX centers the add-line buttons in the left page padding. With padding 40 and
            // button width 24 it is PosX + 8.
            Int32 TotalX = PosX + (MyPagePadding.Left - MyButtonSize.Width) / 2;
            Int32 TotalWidth = MyButtonSize.Width;
            Int32 TotalHeight = MyButtonSize.Height;
            // The insert-item button starts at the top edge of the line, and the remove-line
            // button ends at its bottom edge.
            Int32 TotalTop = PosY;
            Int32 TotalBottom = PosY + Height - TotalHeight;
            // If the line is too short to keep the two buttons a gap apart, they are stacked as a
            // pair centered on the line. Example with Height 30, button 24 and gap 4: TotalBottom
            // would be PosY + 6, which is less than PosY + 28. So TotalTop becomes PosY + (30 -
            // 52) / 2 = PosY - 11 and TotalBottom becomes PosY + 17, and the pair overhangs the
            // line.
            if ((TotalBottom) < (TotalTop + TotalHeight + MyButtonDistance))
            {
                TotalTop = PosY + (Height - TotalHeight * 2 - MyButtonDistance) / 2;
                TotalBottom = TotalTop + TotalHeight + MyButtonDistance;
            }

            // 조건을 계산한다
            Boolean UseInsertItem = MySelectLine.ItemList.Count < 1000;
            Boolean UseAddLine = MyPage.ItemList.Count < 1000;
            // Field 0 is the size box at the page's top-left. Fields 1 and 2 add a line above or
            // below, 3 inserts an item and 4 removes the line. Fields 5 and 6 are 15000-wide
            // strips lying across the line's top and bottom edges.
            Boolean UseRemoveLine = MyPage.ItemList.Count > 1;

            // 새로운 줄(Y) 텍스트입력 필드(▤)
            MyFieldArray[0] = new TDField(UseAddLine, true, true, HOVERLINEHEIGHT, MyPagePadding.Left + 6, 6, MySizeLineWidth - 2, MySizeLineHeight - 2, -1);

            // 위에 줄(Y)(▤)
            MyFieldArray[1] = new TDField(UseAddLine, true, false, HOVERLINEINSERTTOP, TotalX, PosY - TotalHeight - MyButtonDistance, TotalWidth, TotalHeight, 3);

            // 아래에 줄(Y)(▤)
            MyFieldArray[2] = new TDField(UseAddLine, true, false, HOVERLINEINSERTBOTTOM, TotalX, PosY + Height + MyButtonDistance, TotalWidth, TotalHeight, 0);

            // 선택(▤)
            MyFieldArray[3] = new TDField(UseInsertItem, true, false, HOVERLINEINSERTITEM, PosX + MyPagePadding.Left + MyButtonDistance, TotalTop, TotalWidth, TotalHeight, 2);

            // 줄 삭제(▤)
            MyFieldArray[4] = new TDField(UseRemoveLine, true, false, HOVERLINEREMOVE, PosX + MyPagePadding.Left + MyButtonDistance, TotalBottom, TotalWidth, TotalHeight, 4);

            // 왼쪽 크기조정(▤)
            MyFieldArray[5] = new TDField(true, true, false, HOVERLINESIZETOP, PosX, PosY - MySelectLinePos, 15000, MySelectLineSize, -1);

            // 오른쪽 크기조정(▤)
            MyFieldArray[6] = new TDField(true, true, false, HOVERLINESIZEBOTTOM, PosX, PosY + Height - MySelectLinePos, 15000, MySelectLineSize, -1);
        }

        // 항목필드를 만든다
        private void MakeItemFields()
        {
            // Rebuilding the fields ends any move display. The item layout always creates 13
            // fields: insert left and right, a top row of edit, setting, open and image-letter
            // buttons, remove at the bottom right, two outer size strips and four border strips.
            MyMoveDisplay = false;
            MyFieldArray = new TDField[13];
            Int32 PosX = MySelectPosX;
            Int32 PosY = MySelectPosY;

            // 항목 여백
            Int32 ItemPadLeft = (Int32)(MySelectItem.BorderPadding.Left * MyWriteableZoomFactor);
            // The border padding and item width are multiplied by MyWriteableZoomFactor and
            // truncated.
            Int32 ItemPadRight = (Int32)(MySelectItem.BorderPadding.Right * MyWriteableZoomFactor);
            Int32 ItemPadTop = (Int32)(MySelectItem.BorderPadding.Top * MyWriteableZoomFactor);
            Int32 ItemPadBottom = (Int32)(MySelectItem.BorderPadding.Bottom * MyWriteableZoomFactor);

            // 항목 크기
            Int32 ItemWidth = (Int32)(MySelectItem.Width * MyWriteableZoomFactor);
            // The item height is taken from the selected line, not from the item.
            Int32 ItemHeight = (Int32)(MySelectLine.Height * MyWriteableZoomFactor);

            // 항목 내부 크기
            Int32 InnerPosX = PosX + ItemPadLeft;
            Int32 InnerPosY = PosY + ItemPadTop;
            Int32 InnerWidth = ItemWidth - ItemPadLeft - ItemPadRight;
            Int32 InnerHeight = ItemHeight - ItemPadTop - ItemPadBottom;

            // 버튼 위치
            Int32 ButtonY = PosY + (ItemHeight - MyButtonSize.Height) / 2;

            // 조건을 계산한다
            Boolean UseInsertItem = MySelectLine.ItemList.Count < 1000;
            // Open is offered only for a non-empty item, and a null Item counts as empty here.
            // Image-letter is offered only for text whose DrawImageLetter has no multiple lines.
            Boolean UseEditItem = MySelectItem.Item != null && MySelectItem.Item.Type != TDHelpPageType.Empty;
            Boolean UseImageLetter = false;
            Int32 OpenSymbol = 9;
            Int32 ImageLetterSymbol = 12;
            Int32 ButtonCount = 2;
            // ButtonCount is the number of buttons in the row above the item: edit and setting,
            // plus open when the item is not empty, plus image-letter for single-line text. It
            // sets how far the right insert button is pushed out.
            if(UseEditItem)
            {
                ++ButtonCount;
                // Only text, image and player change the defaults. Any other non-empty type keeps
                // open symbol 9 and no image-letter button.
                switch(MySelectItem.Item.Type)
                {
                    case TDHelpPageType.Text:
                        {
                            OpenSymbol = 9;
                            TDHelpText Item = (TDHelpText)(MySelectItem.Item);
                            if (Item.DrawImageLetter.HasMultiLine == false)
                            {
                                UseImageLetter = true;
                                ++ButtonCount;
                            }
                            break;
                        }
                    case TDHelpPageType.Image:
                        OpenSymbol = 10;
                        break;
                    case TDHelpPageType.Player:
                        // A player with no still image uses one open symbol, and a player
                        // with an image uses the same symbol as an image item.
                        if (((TDHelpPlayer)(MySelectItem.Item)).Image == null)
                        {
                            OpenSymbol = 11;
                        }
                        else
                        {
                            OpenSymbol = 10;
                        }
                        break;
                }
            }

            // 버튼 X를 간격에 맞게 자동으로 고친다
            Int32 ButtonLeft = PosX + ItemWidth + MyButtonDistance;
            // ButtonLeft places the right insert button just past the item's right edge, and
            // ButtonRight places the remove button just inside it. The top row puts button k (0 to
            // 3) at PosX + k × width + (k + 1) × gap, one button height above the item. The insert
            // buttons sit level with the line's middle, and the vertical strips run 15000 tall
            // from y 0.
            Int32 ButtonRight = PosX + ItemWidth - MyButtonSize.Width - MyButtonDistance;
            // On a narrow item the right insert button is pushed past the top row. Example with
            // button 24, gap 4, ButtonCount 4 and item width 50: ButtonLeft starts at PosX + 54,
            // which is below PosX + 96 + 24. It moves to PosX + 120, eight units past the fourth
            // top button, which ends at PosX + 112.
            if(ButtonLeft < PosX + MyButtonSize.Width * ButtonCount + MyButtonDistance * (ButtonCount + 2))
            {
                ButtonLeft = PosX + MyButtonSize.Width * ButtonCount + MyButtonDistance * (ButtonCount + 2);
            }
            // Keeps the remove button inside the item's left edge when the item is narrower
            // than a button.
            if (ButtonRight < PosX + MyButtonDistance)
            {
                ButtonRight = PosX + MyButtonDistance;
            }

            // 항목 왼쪽 항목 추가(▤)
            MyFieldArray[0] = new TDField(UseInsertItem, true, false, Item_InsertLeft,
                PosX - MyButtonSize.Width - MyButtonDistance, ButtonY, MyButtonSize.Width, MyButtonSize.Height, 
                1);

            // 항목 오른쪽 항목 추가(▤)
            MyFieldArray[1] = new TDField(UseInsertItem, true, false, Item_InsertRight, 
                ButtonLeft, ButtonY, MyButtonSize.Width, MyButtonSize.Height, 2);

            // 항목 편집(▤)
            MyFieldArray[2] = new TDField(true, true, false, Item_Edit,
                PosX + MyButtonDistance, PosY - MyButtonSize.Height - MyButtonDistance, MyButtonSize.Width, MyButtonSize.Height,
                6);

            // 항목 설정(▤)
            MyFieldArray[3] = new TDField(true, true, false, HOVERITEMSETTING,
                PosX + MyButtonSize.Width + (MyButtonDistance * 2), PosY - MyButtonSize.Height - MyButtonDistance, MyButtonSize.Width, MyButtonSize.Height,
                5);

            // 이미지(▤)
            MyFieldArray[4] = new TDField(UseEditItem, true, false, HOVERITEMOPEN,
                PosX + MyButtonSize.Width * 2 + (MyButtonDistance * 3), PosY - MyButtonSize.Height - MyButtonDistance, MyButtonSize.Width, MyButtonSize.Height,
                OpenSymbol);

            // 영상문자 (▤)
            MyFieldArray[5] = new TDField(UseImageLetter, true, false, HOVERITEMEXTRA,
                PosX + MyButtonSize.Width * 3 + (MyButtonDistance * 4), PosY - MyButtonSize.Height - MyButtonDistance, MyButtonSize.Width, MyButtonSize.Height,
                ImageLetterSymbol);

            // 항목 삭제(▤)
            MyFieldArray[6] = new TDField(true, true, false, HOVERITEMREMOVE,
                ButtonRight, PosY + ItemHeight + MyButtonDistance, MyButtonSize.Width, MyButtonSize.Height,
                4);

            // 왼쪽 크기조정(▤)
            MyFieldArray[7] = new TDField(true, true, false, Item_SizeLeft,
                PosX - MySelectLineSize, 0, MySelectLineSize, 15000, -1);

            // 오른쪽 크기조정(▤)
            MyFieldArray[8] = new TDField(true, true, false, Item_SizeRight,
                PosX + ItemWidth, 0, MySelectLineSize, 15000, -1);

            // 테두리 왼쪽(▤)
            MyFieldArray[9] = new TDField(true, true, false, Item_BorderLeft,
                InnerPosX - MySelectLinePos, 0, MySelectLineSize, 15000, -1);

            // 테두리 오른쪽(▤)
            MyFieldArray[10] = new TDField(true, true, false, Item_BorderRight,
                InnerPosX + InnerWidth - MySelectLinePos, 0, MySelectLineSize, 15000, -1);

            // 테두리 위(▤)
            MyFieldArray[11] = new TDField(true, true, false, Item_BorderTop,
                0, InnerPosY - MySelectLinePos, 15000, MySelectLineSize, -1);

            // 테두리 아래(▤)
            MyFieldArray[12] = new TDField(true, true, false, Item_BorderBottom,
                0, InnerPosY + InnerHeight - MySelectLinePos, 15000, MySelectLineSize, -1);
        }

        // 값 컨트롤을 연다
        private void OpenValueControl()
        {
            // The value editor is created once and kept across CloseValueControl, so its handlers
            // are attached only here and never twice. A reused editor just takes the current line
            // height, and the range is 0 to Int32.MaxValue.
            if (MyValueControl == null)
            {
                MyValueControl = new TDValueControl(true, false, false, false, TypeCode.Int32, MySelectLine.Height, 0, 0x7FFFFFFF, null, null);
                MyValueControl.BackColor = 0xFFFFFFFF;
                MyValueControl.BorderColor = MySizeBorderColor;
                MyValueControl.LostFocusEvent += new TDValueControl.LostFocusHandler(ValueControl_LostFocus);
                MyValueControl.PaintEvent += new TDValueControl.PaintHandler(ValueControl_Paint);
            }
            else
            {
                MyValueControl.Value = MySelectLine.Height;
            }
            // Padding, font and height are set again on every open, so zoom or font changes since
            // the last open take effect.
            MyValueControl.BorderPadding = new Padding(1);
            MyValueControl.TextPadding = MySizePadding;
            MyValueControl.Font = MyFont;
            MyValueControl.Height = MySizeLineHeight;
            // The child list is replaced with one that holds only the editor; CloseValueControl
            // sets it back to null.
            MyChildList = new List<TDDrawControl>();
            MyChildList.Add(MyValueControl);
            // The editor sits 5 units right of the left page padding and 5 down from the display
            // origin, one unit outside field 0 of MakeLineFields. Width and height are cut when
            // the control is smaller. With padding 40, width 80 and MyWidth 100, 40 + 5 + 80 = 125
            // exceeds 100, so Width becomes 55.
            Int32 PosX = MyDisplayRect.X + MyPagePadding.Left + 5;
            Int32 PosY = MyDisplayRect.Y + 5;
            Int32 Width = MySizeLineWidth;
            Int32 Height = MySizeLineHeight;
            if (MyPagePadding.Left + 5 + Width > MyWidth)
            {
                Width = MyWidth - (MyPagePadding.Left + 5);
            }
            if (5 + Height > MyHeight)
            {
                Height = MyHeight - 5;
            }
            // Install hands the editor the drawing device before Zoom sets its bounds. The clip
            // rectangle pairs the possibly cut visible size with the full size box, and focus then
            // goes to the editor using the last mouse event.
            MyValueControl.Message(TDDrawMessage.Install, MyDevice);
            TDClipRectangle ClipRect = new TDClipRectangle(PosX, PosY, Width, Height, PosX, PosY, MySizeLineWidth, MySizeLineHeight);
            MyValueControl.Message(TDDrawMessage.Zoom, ClipRect);
            MyValueControl.SetFocus(MyMouseEventArgs);
        }

        // 값 컨트롤을 닫는다
        private void CloseValueControl()
        {
            // Closing reverses OpenValueControl: it drops the child list, clears the pressed mouse
            // button, and sends Install with null, while MyValueControl itself is kept. It needs
            // OpenValueControl to have created the editor first.
            MyChildList = null;
            MyMouseButton = MouseButtons.None;
            MyValueControl.Message(TDDrawMessage.Install, null);
        }

        // 이미지 크기를 구한다
        private Size GetImageSize(Int32 Width, Int32 Height, Int32 NewWidth, Int32 NewHeight)
        {
            // Fits a Width × Height source into NewWidth × NewHeight while keeping its aspect
            // ratio. Products are computed in long, and every computed side is at least 1. A
            // portrait source first tries full height: 100 × 200 into 50 × 50 gives 25 × 50.
            long NW = 0L;
            if(Width < Height)
            {
                NW = (long)Width * NewHeight / Height;
                if (NW == 0L)
                {
                    NW = 1L;
                }
                if(NW <= NewWidth)
                {
                    return new Size((Int32)NW, NewHeight);
                }
            }

            // Otherwise full width is tried: 300 × 100 into 60 × 60 gives height 20, so the result
            // is 60 × 20.
            long NH = (long)Height * NewWidth / Width;
            if (NH == 0L)
            {
                NH = 1L;
            }
            if (NH <= NewHeight)
            {
                return new Size(NewWidth, (Int32)NH);
            }
            // If full width gives too much height, as for a landscape source in a box that is
            // wider still, full height is used. For 200 × 100 into 300 × 100, NH is 150 > 100,
            // then NW is 200, so the result is 200 × 100.
            NW = (long)Width * NewHeight / Height;
            if (NW == 0L)
            {
                NW = 1L;
            }
            return new Size((Int32)NW, NewHeight);
        }

        // 이동 표시를 보여준다
        private void ShowMoveDisplay(Int32 Original, Int32 ValueMax)
        {
            // Enters move-display mode with the original and current values equal. The label width
            // is measured for the text "Original / ValueMax" plus padding, so 120 of 500 is sized
            // for "120 / 500". MyFieldArray stays null until MakeLineFields or MakeItemFields
            // rebuilds it and clears MyMoveDisplay.
            MyMoveDisplay = true;
            MyMoveDisplayOriginal = Original;
            MyMoveDisplayValue = Original;
            MyMoveDisplayWidth = GetTextWidth(MyFont, Original.ToString() + " / " + ValueMax.ToString()) + MySizePadding.Horizontal;
            MyFieldArray = null;
        }

        // 커서 팁 필드를 보여준다
        private void ShowCursorTipField(Cursor Cursor, Int32 Index, String Text)
        {
            // The tip item is created on first use and then reused. Field positions are in content
            // coordinates, so the display origin is added and the scroll offset subtracted before
            // converting to screen points. The tip covers the field's size and is shown for 1000
            // in TDTipWindow's units.
            if(MyTipItem == null)
            {
                MyTipItem = new TDTipItem();
            }
            TDField Item = MyFieldArray[Index];
            MyTipItem.ScreenPoint = MyDevice.PointToScreen(MyDisplayRect.X + Item.PosX - MyScroll.PosX, MyDisplayRect.Y + Item.PosY - MyScroll.PosY);
            MyTipItem.ScreenSize = Item.Size;
            MyTipItem.Text = Text;
            TDTipWindow.ShowTip(MyTipItem, 1000);
            MyDevice.Cursor = Cursor;
        }

        // 커서를 보여준다
        private void ShowCursor(Cursor Cursor)
        {
            // Hides any tip left by ShowCursorTipField before switching the cursor.
            TDTipWindow.HideTip();
            MyDevice.Cursor = Cursor;
        }

        // 필드이미지쓰레드를 시작한다
        private void StartFieldImageThread()
        {
            // Calling this again keeps the existing thread and its single ResultEvent
            // subscription.
            if (MyFieldImageThread != null)
            {
                return;
            }
            MyFieldImageThread = new TDHelpFieldImageThread();
            MyFieldImageThread.ResultEvent += new TDThread.ResultHandle(FieldImageThread_ResultEvent);
        }

        // 필드이미지쓰레드를 닫는다
        private void CloseFieldImageThread()
        {
            if (MyFieldImageThread == null)
            {
                return;
            }
            // Queued work is cleared before Close. The handler is removed through a new delegate,
            // which works because delegates compare equal by target and method. Nulling the field
            // lets StartFieldImageThread create a fresh thread later.
            MyFieldImageThread.Clear();
            MyFieldImageThread.Close();
            MyFieldImageThread.ResultEvent -= new TDThread.ResultHandle(FieldImageThread_ResultEvent);
            MyFieldImageThread = null;
        }

        // 필드이미지쓰레드를 실행한다
        private void RunFieldImageThread(Boolean UseUpdate, TDHelpImage ImageItem)
        {
            // Every RunFieldImageThread overload uses MyFieldImageThread and MyTimer, so
            // StartFieldImageThread and InstallReadOnly must have run. The image is queued at the
            // read-only or writeable zoom factor to match the current mode; then RunNext is called
            // and the timer is switched on.
            if (ImageItem == null)
            {
                return;
            }
            MyFieldImageThread.AddItem(UseUpdate, MyReadOnly ? MyReadOnlyZoomFactor : MyWriteableZoomFactor, ImageItem);
            MyFieldImageThread.RunNext();
            MyTimer.Enabled = true;
        }

        // 필드이미지쓰레드를 실행한다
        private void RunFieldImageThread(Boolean UseUpdate, TDHelpPageItem Item)
        {
            // Resolves the page item to its image item. An item with no image queues nothing and
            // leaves the timer as it is.
            TDHelpImage ImageItem = Item.GetImageItem();
            if (ImageItem == null)
            {
                return;
            }
            MyFieldImageThread.AddItem(UseUpdate, MyReadOnly ? MyReadOnlyZoomFactor : MyWriteableZoomFactor, ImageItem);
            MyFieldImageThread.RunNext();
            MyTimer.Enabled = true;
        }

        // 필드이미지쓰레드를 실행한다
        private void RunFieldImageThread(Boolean UseUpdate, List<TDHelpImage> ImageList)
        {
            // Queues a whole list in one call. This overload has no empty check, so an empty list
            // still calls RunNext and enables the timer.
            MyFieldImageThread.AddItemList(UseUpdate, MyReadOnly ? MyReadOnlyZoomFactor : MyWriteableZoomFactor, ImageList);
            MyFieldImageThread.RunNext();
            MyTimer.Enabled = true;
        }

        // 필드이미지쓰레드를 실행한다
        private void RunFieldImageThread(Boolean UseUpdate, TDHelpPageLine LineItem)
        {
            // Collects the line's images into a fresh list through AddImageItem and queues them
            // together.
            List<TDHelpImage> ImageList = new List<TDHelpImage>();
            LineItem.AddImageItem(ImageList);
            MyFieldImageThread.AddItemList(UseUpdate, MyReadOnly ? MyReadOnlyZoomFactor : MyWriteableZoomFactor, ImageList);
            MyFieldImageThread.RunNext();
            MyTimer.Enabled = true;
        }

        // 페이지이미지쓰레드를 시작한다
        private void StartPageImageThread()
        {
            // Like StartFieldImageThread, a second call keeps the existing page thread and its one
            // subscription.
            if (MyPageImageThread != null)
            {
                return;
            }
            MyPageImageThread = new TDHelpPageImageThread();
            MyPageImageThread.ResultEvent += new TDThread.ResultHandle(PageImageThread_ResultEvent);
        }

        // 페이지이미지쓰레드를 닫는다
        private void ClosePageImageThread()
        {
            if (MyPageImageThread == null)
            {
                return;
            }
            // Clears the queue, closes the thread and unsubscribes, then nulls the field so a
            // later start builds a new thread.
            MyPageImageThread.Clear();
            MyPageImageThread.Close();
            MyPageImageThread.ResultEvent -= new TDThread.ResultHandle(PageImageThread_ResultEvent);
            MyPageImageThread = null;
        }

        // 페이지이미지쓰레드를 실행한다
        private void RunPageImageThread(Boolean UseUpdate, List<TDHelpPageItem> PageList)
        {
            // Queues the page items at the current mode's zoom factor. Unlike the field-image
            // runs, this does not enable MyTimer, and it needs StartPageImageThread to have run.
            MyPageImageThread.AddItemList(UseUpdate, MyReadOnly ? MyReadOnlyZoomFactor : MyWriteableZoomFactor, PageList);
            MyPageImageThread.RunNext();
        }

        // 문자열 문자입력 인수를 만든다
        private TDFontTextLetterArgs MakeTextArgs(TDHelpPageItem PageItem)
        {
            // Builds the text dialog arguments from the selected text item and the document-wide
            // settings of MyMainItem. MakeTextField reads the same fields back after the dialog,
            // so the two methods must stay in step. The cast throws InvalidCastException if the
            // item is not a TDHelpText.
            TDHelpText Item = (TDHelpText)(PageItem.Item);

            // 문자열 문자입력 인수
            TDFontTextLetterArgs TextArgs = new TDFontTextLetterArgs();
                            
            // 메모리 압축을 사용한다
            TextArgs.UseCompressMemory = true;
                            
            // 배율
            TextArgs.DisplayFactor = MyMainItem.DisplayFactor;
                            
            // 문서 배율
            TextArgs.DocumentFactor = MyMainItem.DocumentFactor;
                            
            // 폰트인수
            TextArgs.FontArgs = MyMainItem.TextFontArgs;
                            
            // 색상인수
            TextArgs.ColorArgs = MyMainItem.TextColorArgs;
                            
            // 구분자를 사용한다
            TextArgs.UseSeparator = Item.UseSeparator;
                            
            // 구분자
            TextArgs.Separator = Item.SeparatorChar;
                            
            // 문자정렬방법
            TextArgs.TextAlignment = (TDDrawTextAlignment)(Byte)Item.TextAlignment;
                            
            // 문자열 너비를 사용한다
            TextArgs.UseTextWidth = true;
                            
            // 문자열 너비
            TextArgs.TextWidth = Item.ItemWidth;
                            
            // 배경색
            TextArgs.BackColor = PageItem.BackColor;

            // 문자열 메모리
            TDDrawTextLetterMemory Memory = new TDDrawTextLetterMemory();

            // 글꼴목록
            Memory.FontArray = Item.MakeFontArray();

            // 글꼴문자목록
            Memory.FontLetterArray = Item.LetterCharArray;

            // 색상목록
            Memory.ColorArray = Item.ColorArray;

            // 문자열 문자수
            Memory.LetterCount = Item.TextLength;

            // 항목 타입ID 목록
            Memory.LetterTypeIDArray = Item.InfoTypeArray;

            // 글꼴ID 목록
            Memory.FontIDArray = Item.InfoFontArray;

            // 색ID 목록
            Memory.ColorIDArray = Item.InfoColorArray;

            // 문자ID(행번호) 목록
            Memory.LetterIDArray = Item.InfoIndexArray;

            // 문자열 메모리
            TextArgs.Memory = Memory;

            // The memory carries the item's font, letter, color and per-letter ID arrays.
            // Alignment passes through Byte into TDDrawTextAlignment here and back to Int32 in
            // MakeTextField.
            return TextArgs;
        }

        // 문자열 필드를 만든다
        private void MakeTextField(TDFontTextLetterArgs TextArgs, TDHelpText Item)
        {
            // 메모리
            TDDrawTextLetterMemory Memory = TextArgs.Memory;

            // 참조
            Item.RemoveReference();

            // 문자정렬방법
            Item.TextAlignment = (Int32)(TextArgs.TextAlignment);

            // 구분자를 사용한다
            Item.UseSeparator = TextArgs.UseSeparator;

            // 구분자
            Item.SeparatorChar = TextArgs.Separator;

            // 문자열 문자수
            Item.TextLength = Memory.LetterCount;

            // 글꼴목록 문자열의 길이
            Int32 FontLength = Memory.FontArray.Length;

            // 구분자 사용
            if (Item.UseSeparator)
            {
                // When a separator is used, the separator letters get one slot per font entry,
                // filled in the loop below; otherwise the array is null. The font, letter and
                // separator arrays are all indexed by font position i, and each font is made
                // through Item.Library before Library.Update runs at the end.
                Item.SeparatorLetterArray = new TDDrawLetterItem[FontLength];
            }
            else
            {
                Item.SeparatorLetterArray = null;
            }

            // 색상목록
            Item.ColorArray = Memory.ColorArray;

            // 문자열초기화
            Item.FontArray = new TDDrawLetterFont[FontLength];

            // 글꼴문자초기화
            Item.LetterArray = new TDDrawLetterItem[FontLength][];

            // 글꼴문자 참조목록
            Item.LetterCharArray = Memory.FontLetterArray;

            // 항목 타입ID 참조목록
            Item.InfoTypeArray = Memory.LetterTypeIDArray;

            // 글꼴ID 참조목록
            Item.InfoFontArray = Memory.FontIDArray;

            // 색ID 참조목록
            Item.InfoColorArray = Memory.ColorIDArray;

            // 문자ID(행번호) 참조목록
            Item.InfoIndexArray = Memory.LetterIDArray;

            // 문자ID(행번호) 개수
            Item.InfoIndexCount = Memory.LetterMaxCount;

            // 글꼴문자를 만든다
            for(Int32 i=0; i<FontLength; ++i)
            {
                // 글꼴문자
                TDDrawLetterFont Font = Item.Library.MakeFont(Memory.FontArray[i]);

                // 글꼴문자참조목록
                Item.FontArray[i] = Font;

                // 글꼴문자참조문자열
                Item.LetterArray[i] = Font.MakeLetterArray(Item.Library, Memory.FontLetterArray[i]);

                // 구분자
                if (Item.UseSeparator)
                {
                    // The separator letter is built once per font entry, with that entry's font.
                    Item.SeparatorLetterArray[i] = Font.MakeLetter(Item.Library, Item.SeparatorChar);
                }
            }

            // 문자열 너비
            Item.Width = TextArgs.TextWidth;

            // 영상문자 필드를 업데이트한다
            Item.UpdateImageLetter();

            // 문서업데이트
            Item.Library.Update();
        }
        
        // 문자열 필드를 연다
        private Boolean OpenTextField()
        {
            // On cancel, the item fields are rebuilt, MySelectEdit is cleared and false is
            // returned, as in the other Open*Field cancel paths.
            TDFontTextLetterArgs TextArgs = MakeTextArgs(MySelectItem);
            if (TDFontTextLetterWindow.ShowDialog(TextArgs) == false)
            {
                MakeItemFields();
                MySelectEdit = false;
                return false;
            }
            TDHelpText Item = (TDHelpText)(MySelectItem.Item);
            // When the dialog ends with no text, the text item is removed and its library updated.
            // A TDHelpEmpty of the same item width and height takes its place, so the line keeps
            // its layout, and the method still returns true.
            if (TextArgs.IsEmpty)
            {
                Item.Remove();
                Item.Library.Update();
                MySelectItem.Item = new TDHelpEmpty(new Size(Item.ItemWidth, Item.ItemHeight));
                return true;
            }
            MakeTextField(TextArgs, Item);
            return true;
        }

        // 이미지 필드를 연다
        private Boolean OpenImageField(TDHelpImage Item)
        {
            // The picture editor opens on the original image bytes when they exist, else on the
            // current image bytes, so later edits start from the stored original.
            TDPicturePaintArgs PictureArgs = new TDPicturePaintArgs();

            // 이미지를 사용한다
            PictureArgs.UseImage = true;

            // 그림 이미지를 설치한다
            if (Item.OriginalMemory != null)
            {
                PictureArgs.InstallImage(Item.OriginalMemory.ImageByteArray);
            }
            else
            {
                PictureArgs.InstallImage(Item.ImageMemory.ImageByteArray);
            }

            // 그림 열기창을 연다
            if (TDPicturePaintWindow.ShowDialog(PictureArgs) == false)
            {
                // 항목필드를 만든다
                MakeItemFields();

                // 선택항목 편집
                MySelectEdit = false;
                return false;
            }

            // 커서
            MyDevice.Cursor = Cursors.WaitCursor;

            // 그림
            if (PictureArgs.Image == null)
            {
                // If the dialog returned bytes but no decoded image, the bytes are decoded here.
                // When decoding fails, the method returns false without rebuilding fields or
                // clearing MySelectEdit.
                PictureArgs.Image = TDDrawImage.FromByteArray(PictureArgs.ImageByteArray);
                if (PictureArgs.Image == null)
                {
                    return false;
                }
            }

            // 수정된 이미지를 사용한다(인터넷)
            Item.UseEdit = true;

            // 인터넷 이미지
            Item.UseDownload = false;
            // The edited image replaces any download source, so the download flag is cleared and
            // the old decoded Image is dropped.
            Item.Image = null;

            // 이미지 설정
            Item.ImageMode = TDDrawMode.Copy;

            // 이미지 포멧에 따른 압축형태
            switch (PictureArgs.ImageFormat)
            {
                // PNG and JPEG each set their own flag, with JPEG at quality 100; any other format
                // clears both flags.
                case TDDrawImageFormat.Png:
                    Item.UsePng = true;
                    Item.UseJpeg = false;
                    break;
                case TDDrawImageFormat.Jpeg:
                    Item.UsePng = false;
                    Item.UseJpeg = true;
                    Item.Quality = 100;
                    break;
                default:
                    Item.UseJpeg = false;
                    Item.UsePng = false;
                    break;
            }

            // 크기를 변경할 수 없다
            if (Item.UseSizeable == false)
            {
                // 새 크기를 구한다
                Size ItemSize = GetImageSize(PictureArgs.Image.Width, PictureArgs.Image.Height, Item.ItemWidth, Item.ItemHeight);
                // A fixed-size item gets the largest aspect-preserving size inside its current
                // box, computed by GetImageSize. Sizeable items keep their size.
                Item.Width = ItemSize.Width;
                Item.Height = ItemSize.Height;
            }

            // 변경된 이미지 메모리
            MyMainItem.MakeFieldImage(Item, PictureArgs.ImageMode, PictureArgs.Image.Size, PictureArgs.ImageByteArray);
            // The display memory and the original memory are both made from the same new bytes,
            // each followed by its Remove call. The next edit therefore opens this picture as its
            // source.
            MyMainItem.RemoveFieldImage();

            // 원본 이미지 메모리
            MyMainItem.MakeFieldImageOriginal(Item, PictureArgs.ImageMode, PictureArgs.Image.Size, PictureArgs.ImageByteArray);
            MyMainItem.RemoveFieldImageOriginal();
            return true;
        }

        // 재생기 필드를 연다
        private Boolean OpenPlayerField()
        {
            // 재생기 항목
            TDHelpPlayer PlayerItem = (TDHelpPlayer)(MySelectItem.Item);

            // 재생기가 정지된 경우 이미지를 그린다
            if (PlayerItem.Image != null)
            {
                // A player with a still image is edited as an image, and this method returns that
                // path's result.
                return OpenImageField(PlayerItem.Image);
            }

            // 멀티미디어 항목
            TDHelpPlayerItem MultiItem = PlayerItem.Item;

            // 그림 설정 인수
            TDPicturePaintArgs PictureArgs = new TDPicturePaintArgs();

            // 비디오를 사용한다
            PictureArgs.UseVideo = true;

            // 소리를 사용한다
            PictureArgs.UseSound = true;

            // 그림을 사용한다
            PictureArgs.UseGif = true;

            // 애니메이션을 사용한다
            PictureArgs.UseAnimation = true;

            // 재생기 메모리
            TDFileMemory PlayerMemory = null;
            // Stored bytes are used only when the media is not a download; a download is passed by
            // Url with null memory. If the stored bytes give no usable memory, the edit is
            // cancelled like a dialog cancel.
            if (MultiItem.PlayerMemory.ByteArray != null && MultiItem.UseDownload == false)
            {
                PlayerMemory = PictureArgs.MakeMemory(MultiItem.PlayerMemory.ByteArray);
                if(PlayerMemory == null || PlayerMemory.HasMemory == false)
                {
                    // 항목필드를 만든다
                    MakeItemFields();

                    // 선택항목 편집
                    MySelectEdit = false;
                    return false;
                }
            }

            // 이미지를 초기화하고 다시 만든다
            switch (MultiItem.PlayerMemory.Type)
            {
                // The first InstallMemory argument is the media code that comes back below in
                // PictureArgs.FileType. It is 1 for both video types, 2 for both audio types and 3
                // for GIF, while picture animations use InstallAnimation.
                case TDHelpPlayerType.Video:
                    PictureArgs.InstallMemory(1, MultiItem.Url, null, null,
                        PlayerMemory, MultiItem.PlayerMemory.Duration, MultiItem.PlayerMemory.Size);
                    break;
                case TDHelpPlayerType.VideoAudio:
                    PictureArgs.InstallMemory(1, MultiItem.Url, null, null,
                        PlayerMemory, MultiItem.PlayerMemory.Duration, MultiItem.PlayerMemory.Size);
                    break;
                case TDHelpPlayerType.Audio:
                    PictureArgs.InstallMemory(2, MultiItem.Url, null, null,
                        PlayerMemory, MultiItem.PlayerMemory.Duration, MultiItem.PlayerMemory.Size);
                    break;
                case TDHelpPlayerType.AudioImage:
                    PictureArgs.InstallMemory(2, MultiItem.Url, null, null,
                        PlayerMemory, MultiItem.PlayerMemory.Duration, MultiItem.PlayerMemory.Size);
                    break;
                case TDHelpPlayerType.Gif:
                    PictureArgs.InstallMemory(3, MultiItem.Url, null, null,
                        PlayerMemory, MultiItem.PlayerMemory.Duration, MultiItem.PlayerMemory.Size);
                    break;
                case TDHelpPlayerType.PictureAnimation:
                    PictureArgs.InstallAnimation(MultiItem.Url, null, null, PlayerMemory, MultiItem.PlayerMemory.Duration, 
                        MultiItem.PlayerMemory.Size);
                    break;
            }

            // 그림 열기창을 연다
            if (TDPicturePaintWindow.ShowDialog(PictureArgs) == false)
            {
                // 항목필드를 만든다
                MakeItemFields();

                // 선택항목 편집
                MySelectEdit = false;
                return false;
            }

            // 재생기 메모리
            if (PictureArgs.Memory == null || PictureArgs.Memory.HasMemory == false)
            {
                // 항목필드를 만든다
                MakeItemFields();

                // 선택항목 편집
                MySelectEdit = false;
                return false;
            }

            // 새로운 파일을 오픈한다면
            TDHelpPlayerType Type = TDHelpPlayerType.VideoAudio;
            // The stored type is set from the returned file code, with VideoAudio as the default.
            // A code outside 1 to 4, or a video that OpenSource cannot open, therefore stays
            // VideoAudio.
            switch (PictureArgs.FileType)
            {
                case 1:
                    TDVideoPlayer VideoPlayer = new TDVideoPlayer();
                    // The video is opened only to check for an audio track; a video without one
                    // becomes Video. Release runs only when OpenSource succeeded.
                    if (VideoPlayer.OpenSource(PictureArgs.Memory.Memory))
                    {
                        // 소리가 없다(영상전용)
                        if (VideoPlayer.HasAudio == false)
                        {
                            Type = TDHelpPlayerType.Video;
                        }
                        VideoPlayer.Release();
                    }
                    break;
                case 2:
                    // Sound with no picture becomes Audio, and sound with a picture becomes
                    // AudioImage.
                    if (PictureArgs.Image == null && PictureArgs.ImageByteArray == null)
                    {
                        Type = TDHelpPlayerType.Audio;
                    }
                    else
                    {
                        Type = TDHelpPlayerType.AudioImage;
                    }
                    break;
                case 3:
                    Type = TDHelpPlayerType.Gif;
                    break;
                case 4:
                    Type = TDHelpPlayerType.PictureAnimation;
                    break;
            }

            // 재생기 필드를 만든다
            MultiItem.UseDownload = false;
            MultiItem.Url = null;

            // 크기를 변경할 수 없다
            if (MultiItem.UseSizeable == false)
            {
                // 새 크기를 구한다
                Size ItemSize = GetImageSize(PictureArgs.DisplaySize.Width, PictureArgs.DisplaySize.Height, PlayerItem.ItemWidth, PlayerItem.ItemHeight);
                // A fixed-size player is fitted to its box by GetImageSize, using the display size
                // the dialog reports.
                MultiItem.Width = ItemSize.Width;
                MultiItem.Height = ItemSize.Height;
            }

            // 재생기 메모리를 설치한다
            MyMainItem.MakePlayerMemory(MultiItem, Type, PictureArgs.DisplaySize, PictureArgs.Memory.ToByteArray(), PictureArgs.Duration);

            // 재생기 메모리를 제거한다
            MyMainItem.RemovePlayerMemory();
            return true;
        }
        
        // 커서팁을 읽기전용 항목으로 보여준다
        private void ShowTipReadOnly(String Text, Int32 Time)
        {
            // 커서팁을 만든다
            if(MyTipItem == null)
            {
                // The tip is placed over MyHoverRect with only the display origin added; unlike
                // ShowCursorTipField, no scroll offset is subtracted. The caller chooses the
                // display time.
                MyTipItem = new TDTipItem();
            }

            // 커서팁 좌표
            MyTipItem.ScreenPoint = MyDevice.PointToScreen(
                MyDisplayRect.X + MyHoverRect.X,
                MyDisplayRect.Y + MyHoverRect 
                .Y);

            // 커서팁 크기
            MyTipItem.ScreenSize = MyHoverRect.Size;

            // 커서팁 문자열
            MyTipItem.Text = Text;

            // 팁을 보인다
            TDTipWindow.ShowTip(MyTipItem, Time);
        }
    }
}
