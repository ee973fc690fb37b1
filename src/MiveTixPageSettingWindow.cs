/*
 * Opens a modal window that edits the layout, style and picture settings of one page item carried
 * in MiveTixPageSettingArgs. One static instance is created on the first ShowDialog and reused.
 * Its panel is laid out once in the constructor by moving a shared cursor (MyLineX, MyLineY) and
 * tracking the largest extents (MyLineWidth, MyLineHeight), which then size the window. Install
 * binds new arguments and loads every control from the item. Each control carries an Index equal
 * to one of the Checked_, Value_ or Button_ constants, and its handler writes the change straight
 * into Arguments.Item and then calls Arguments.Update with the kind of change. Closing saves the
 * last picture path and the window height and clears Arguments.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using TDDraw;
using TDDrawUser;

namespace MiveTix
{
    public class MiveTixPageSettingWindow
    {
        //----
        //指定
        //----
        private const int Image_Open = 0;
        private const int Image_Edit = 1;
        private const int Image_Remove = 2;
        private const int Image_Info = 3;
        private const int Image_SettingInsert = 4;
        private const int Image_SettingCopy = 5;

        /// <summary>
        /// Index into MyCheckedArray and each checkbox's Index. The two alignment triples must stay
        /// consecutive in left/center/right and top/center/bottom order, because InstallValues and
        /// CheckedAlignment reach them as First + i with i from 0 to 2.
        /// </summary>
        private const int Checked_Round = 0;
        private const int Checked_Border = 1;
        private const int Checked_Background = 2;
        private const int Checked_Shadow = 3;
        private const int Checked_HorizontalLeft = 4;
        private const int Checked_HorizontalCenter = 5;
        private const int Checked_HorizontalRight = 6;
        private const int Checked_VerticalTop = 7;
        private const int Checked_VerticalCenter = 8;
        private const int Checked_VerticalBottom = 9;
        private const int Checked_ImageForeground = 10;
        private const int Checked_ImageShadow = 11;
        private const int Checked_Count = 12;

        /// <summary>
        /// Index into MyValueArray and each value control's Index. Value_ID is the only
        /// string-typed control; Value_ValueEvent casts every other value to Int32.
        /// </summary>
        private const int Value_ID = 0;
        private const int Value_Width = 1;
        private const int Value_DistanceLeft = 2;
        private const int Value_DistanceRight = 3;
        private const int Value_DistanceTop = 4;
        private const int Value_DistanceBottom = 5;
        private const int Value_FrameLeft = 6;
        private const int Value_FrameRight = 7;
        private const int Value_FrameTop = 8;
        private const int Value_FrameBottom = 9;
        private const int Value_RoundWidth = 10;
        private const int Value_RoundHeight = 11;
        private const int Value_ShadowX = 12;
        private const int Value_ShadowY = 13;
        private const int Value_ImageCount = 14;
        private const int Value_ImageStartTime = 15;
        private const int Value_ImageDisplayTime = 16;
        private const int Value_ImageX = 17;
        private const int Value_ImageY = 18;
        private const int Value_Count = 19;

        /// <summary>
        /// Index into MyButtonArray and each button's Index. Button_ClickEvent switches on it.
        /// </summary>
        private const int Button_SettingInsert = 0;
        private const int Button_SettingCopy = 1;
        private const int Button_ColorBorder = 2;
        private const int Button_ColorBackground = 3;
        private const int Button_ColorShadow = 4;
        private const int Button_ImageOpen = 5;
        private const int Button_ImageEdit = 6;
        private const int Button_ImageInfo = 7;
        private const int Button_ImageRemove = 8;
        private const int Button_ColorImageShadow = 9;
        private const int Button_Count = 10;

        // Left and Top are the default position 0; the three checkboxes of a row stand for these.
        private static readonly TDHelpPagePosition[] MyHorizontalArray = { 0,TDHelpPagePosition.Center,TDHelpPagePosition.Right };
        /// <summary>
        /// Entry i matches checkbox Checked_HorizontalLeft + i or Checked_VerticalTop + i, which
        /// ties a checkbox to the position stored in the item.
        /// </summary>
        private static readonly TDHelpPagePosition[] MyVerticalArray = { 0,TDHelpPagePosition.Center,TDHelpPagePosition.Bottom };
        /// <summary>
        /// Group_ClickEvent looks this array up by the group's Index, which SetGroupTop sets to the
        /// group's language index. Each group's language index therefore has to be its position in
        /// this array.
        /// </summary>
        private static readonly String[] MyGroupTopic = {
            "ID","Width","Setting","Distance","Edging","Round","Border","Background","Shadow","Horizontal","Vertical","Picture" };

        /// <summary>
        /// The one shared window. ShowDialog creates it on first use and reuses it afterwards.
        /// </summary>
        private static MiveTixPageSettingWindow MySettingWindow;
        //----
        //値
        //----
        private TDWindowUser MyWindow;
        private TDMainDialogControl MyMainControl;

        /// <summary>
        /// MyWindowSize starts as the panel content size from InstallPanelControl, and
        /// InstallMainControl grows it by the dialog border. The maximum is that full size and the
        /// minimum is the dialog's own minimum.
        /// </summary>
        private Size MyWindowSize;
        private Size MyWindowMinimumSize;
        private Size MyWindowMaximumSize;

        private TDPanelControl MyPanel;
        private TDGroupControl MyGroup;

        private TDCheckedControl[] MyCheckedArray;
        private TDValueControl[] MyValueArray;
        private TDButtonControl[] MyButtonArray;

        /// <summary>
        /// Layout cursor used only while the panel is built. MyLineX and MyLineY give the next
        /// control's position, MyGroupY is the top of the open group, and MyLineWidth and
        /// MyLineHeight are the largest right and bottom edges reached so far.
        /// </summary>
        private int MyLineX;
        private int MyLineY;
        private int MyGroupY;
        private int MyLineWidth;
        private int MyLineHeight;

        private Padding MyPadding;
        /// <summary>
        /// Gap on each side of the panel's center line that separates the left and right halves of
        /// a value pair.
        /// </summary>
        private Int32 MyCenterDistanceX;

        private TDDrawImage MySymbolImage;
        private Size MySymbolSize;

        /// <summary>
        /// Per-module setting store. It remembers FilePath, the last opened picture, and
        /// WindowHeight between sessions.
        /// </summary>
        private TDSetting MySetting;
        private String MyOpenPath;

        private String[] MyLanguage;

        //########
        //公開プロパティ
        //########
        public TDWindowUser WindowUser
        {
            get
            {
                return MyWindow;
            }
        }
        /// <summary>
        /// Set by Install and reset to null on close; every handler reads the item, line and main
        /// data through it.
        /// </summary>
        public MiveTixPageSettingArgs Arguments
        {
            get;
            set;
        }

        //##########
        //コンストラクタ
        //##########
        public MiveTixPageSettingWindow()
        {
            MyLanguage = MiveTixLanguage.HelpWriterPageSettingWindowText;

            // The setting store is read before the panel is built, so MyOpenPath is ready for the
            // first Open.
            MySetting = TDSetting.GetModuleAlways("MiveTixPageSettingWindow");
            // The folder of the last opened picture is where the next Open starts.
            MyOpenPath = MySetting.GetString("FilePath", String.Empty);

            // Panel first: InstallMainControl reads the MyWindowSize computed here and takes
            // MyPanel as its client control.
            InstallPanelControl();
            InstallMainControl();

            MyWindow = new TDWindowUser("");
            MyWindow.ShowIcon = false;
            MyWindow.ShowInTaskbar = false;

            // The window only hosts the main control; the size limits and region all come from
            // what InstallMainControl computed.
            MyWindow.Device.MainControl = MyMainControl;
            MyWindow.Device.MinimumSize = MyWindowMinimumSize;
            MyWindow.Device.MaximumSize = MyWindowMaximumSize;
            MyWindow.Device.Region = MyMainControl.Region;

            // Applies the size restored from settings.
            MyWindow.Device.ResizeWindow(0,0,MyWindowSize.Width,MyWindowSize.Height);
        }
        //#####
        //データ
        //#####
        //ByteSizeの文字列 取得
        private String GetByteString(Int64 ByteSize)
        {
            if (ByteSize <= 0) return "0 Byte";
            if (ByteSize < 1024L) return ByteSize.ToString() + " Bytes";
            if (ByteSize < (1024L*1024L)) return (ByteSize/1024.0d).ToString("#,#.#") + " KB";
            if (ByteSize < (1024L*1024L*1024L)) return (ByteSize/1048576.0d).ToString("#,#.#") + " MB";
            return (ByteSize/1073741824.0d).ToString("#,#.#") + " GB";
        }
        //#####
        //作成
        //#####
        //グループ 上部 作成
        private Int32 SetGroupTop(Int32 LanguageIndex)
        {
            MyGroup = new TDGroupControl(true,MyPadding.Left,MyLanguage[LanguageIndex],null,TDDrawColorStyle.ForeRectangle,TDDrawColor.GreenLight);
            MyGroup.TextColor = 0xFF008000;
            MyGroupY = MyLineY;
            MyGroup.ClickEvent += Group_ClickEvent;
            MyGroup.Index = LanguageIndex;
            MyLineX = MyGroup.Width + TDGlobalSetting.ZoomInt32(5);
            return MyLineY + MyGroup.BorderPadding.Top;
        }
        //グループ 下部 作成
        private Int32 SetGroupBottom(Int32 LanguageIndex)
        {
            // Starts a group whose contents begin below its caption. The returned y lies at the
            // group's initial height minus its bottom border, not beside the caption.
            SetGroupTop(LanguageIndex);
            return MyLineY + MyGroup.Height - MyGroup.BorderPadding.Bottom;
        }
        //グループ 終端 設定
        private Int32 SetGroupEnd(Int32 DistanceY)
        {
            // Stretches the open group from MyGroupY down to the current MyLineY, so the contents
            // must already have advanced MyLineY. It adds the group to the panel, extends
            // MyLineHeight, and returns the y for the next group.
            MyGroup.Height = MyLineY - MyGroupY;
            MyPanel.AddControl(true,0,MyGroup,new Point(0,MyGroupY),MyGroup.Height);
            if (MyLineHeight < MyGroupY + MyGroup.Height) MyLineHeight = MyGroupY + MyGroup.Height;
            return MyLineY + DistanceY;
        }
        //Checked 作成
        private TDCheckedControl MakeChecked(Int32 Index,Int32 LanguageIndex)
        {
            // Creates the checkbox and records it in MyCheckedArray and the extents without
            // placing it. The SetChecked variants choose the alignment.
            var CheckedControl = new TDCheckedControl(true,false,TDControlStyle.CenterLeft,MyLanguage[LanguageIndex],null);
            CheckedControl.ChangedEvent += Checked_Changed;
            CheckedControl.Index = Index;
            MyCheckedArray[Index] = CheckedControl;
            if (MyLineWidth < MyLineX + CheckedControl.Width) MyLineWidth = MyLineX + CheckedControl.Width;
            if (MyLineHeight < MyLineY + CheckedControl.Height) MyLineHeight = MyLineY + CheckedControl.Height;
            return CheckedControl;
        }
        //Checked 設定
        private Size SetChecked(Int32 Index,Int32 LanguageIndex)
        {
            var CheckedControl = MakeChecked(Index,LanguageIndex);
            MyPanel.AddControl(true,CheckedControl,new Point(MyLineX,MyLineY),CheckedControl.Size);
            return CheckedControl.Size;
        }
        //Checked ～中央揃え～ 設定
        private Size SetCheckedCenter(Int32 Index,Int32 LanguageIndex)
        {
            var CheckedControl = MakeChecked(Index,LanguageIndex);
            // Placed relative to the panel's center, shifted left by half its width so that it
            // sits centered.
            MyPanel.AddControl(true,TDHorizontalAlignment.Center,TDVerticalAlignment.Top,
                -CheckedControl.Width/2,MyLineY,
                CheckedControl,CheckedControl.Size);
            return CheckedControl.Size;
        }
        //Checked ～右揃え～ 設定
        private Size SetCheckedRight(Int32 Index,Int32 LanguageIndex)
        {
            var CheckedControl = MakeChecked(Index,LanguageIndex);
            // Anchored to the panel's right side, offset by the right padding plus its own width.
            MyPanel.AddControl(true,TDHorizontalAlignment.Right,TDVerticalAlignment.Top,
                MyPadding.Right + CheckedControl.Width,MyLineY,
                CheckedControl,CheckedControl.Size);
            return CheckedControl.Size;
        }
        //Button イメージ 設定
        private Size SetButtonImage(Int32 Index,Int32 ImageIndex,Int32 TipLanguageIndex)
        {
            // The icon is cell ImageIndex of the shared symbol strip. The tip text comes from the
            // language table.
            var ButtonControl = new TDButtonControl(true,MySymbolImage,MySymbolSize,ImageIndex);
            ButtonControl.TipText = MyLanguage[TipLanguageIndex];
            ButtonControl.ClickEvent += Button_ClickEvent;
            ButtonControl.Index = Index;
            MyButtonArray[Index] = ButtonControl;

            MyPanel.AddControl(true,ButtonControl,new Point(MyLineX,MyLineY),ButtonControl.Size);
            if (MyLineWidth < MyLineX + ButtonControl.Width) MyLineWidth = MyLineX + ButtonControl.Width;
            if (MyLineHeight < MyLineY + ButtonControl.Height) MyLineHeight = MyLineY + ButtonControl.Height;
            return ButtonControl.Size;
        }
        //Button 色 ～右揃え～ 設定
        private Size SetButtonColorRight(Int32 Index)
        {
            // The starting colors are replaced by the item's color in InstallValues. All color
            // buttons share the same tip text.
            var ButtonControl = new TDButtonControl(true,0xFFFF0000,0xFFF4F4F4,TDDrawColor.GrayLight);
            ButtonControl.TipText = MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowButtonTipColor];
            ButtonControl.ClickEvent += Button_ClickEvent;
            ButtonControl.Index = Index;
            MyButtonArray[Index] = ButtonControl;

            MyPanel.AddControl(true,TDHorizontalAlignment.Right,TDVerticalAlignment.Top,
                ButtonControl.Width+MyPadding.Right,MyLineY,
                ButtonControl,ButtonControl.Size);
            if (MyLineWidth < MyLineX + ButtonControl.Width) MyLineWidth = MyLineX + ButtonControl.Width;
            if (MyLineHeight < MyLineY + ButtonControl.Height) MyLineHeight = MyLineY + ButtonControl.Height;
            return ButtonControl.Size;
        }
        //Value 文字列 設定
        private Size SetValueText(Int32 Index,String Text)
        {
            var ValueControl = new TDValueControl();
            ValueControl.ValueEvent += Value_ValueEvent;
            ValueControl.Index = Index;
            // Text-typed value control with its side buttons hidden. It is placed at the cursor
            // and only MyLineWidth is updated here, not MyLineHeight.
            ValueControl.SetValue(true,false,false,TypeCode.String,Text,1000,null,null,null);
            ValueControl.SetButtonVisible(false,false,false,false,false);
            MyValueArray[Index] = ValueControl;

            MyPanel.AddControl(true,MyPadding.Right,ValueControl,new Point(MyLineX,MyLineY),ValueControl.Height);
            if (MyLineWidth < MyLineX + ValueControl.Width) MyLineWidth = MyLineX + ValueControl.Width;
            return ValueControl.Size;
        }
        //Value 数値 作成
        private TDValueControl MakeValue(Int32 Index,Int32 Min,Int32 Max)
        {
            // Integer value control with only the first side button shown. Both typed values and
            // steps are routed to ValueInt32.
            var ValueControl = new TDValueControl();
            ValueControl.ValueEvent += Value_ValueEvent;
            ValueControl.StepEvent += Value_StepEvent;
            ValueControl.Index = Index;
            ValueControl.SetValue(true,false,false,TypeCode.Int32,Max,Min,Max,0,1);
            ValueControl.SetButtonVisible(true,false,false,false,false);
            MyValueArray[Index] = ValueControl;
            return ValueControl;
        }
        //Value 数値 ～横並び サイズ 設定
        private Size SetValueRightSize(Int32 Index,Int32 LanguageIndex,Int32 TipLanguageIndex,Int32 Min,Int32 Max)
        {
            // A negative TipLanguageIndex means no tip; the Width row passes -1.
            var LabelControl = new TDLabelControl(true,TDControlStyle.CenterLeft,MyLanguage[LanguageIndex],
                TipLanguageIndex < 0 ? null : MyLanguage[TipLanguageIndex]);
            MyPanel.AddControl(true,LabelControl,new Point(MyLineX,MyLineY),LabelControl.Size);

            var ValueControl = MakeValue(Index,Min,Max);
            MyPanel.AddControl(true,MyPadding.Right,ValueControl,
                new Point(MyLineX+LabelControl.Width,MyLineY),ValueControl.Height);

            // The extents cover the label and value side by side from MyLineX, and the row height
            // is the label's height.
            if (MyLineWidth < MyLineX + ValueControl.Width + LabelControl.Width) MyLineWidth = MyLineX + ValueControl.Width + LabelControl.Width;
            if (MyLineHeight < MyLineY + LabelControl.Height) MyLineHeight = MyLineY + LabelControl.Height;
            return new Size(ValueControl.Width + LabelControl.Width,LabelControl.Height);
        }
        //Value 数値 左側 設定
        private Size SetValueLeft(Int32 Index,String Text,Int32 Min,Int32 Max)
        {
            var LabelControl = new TDLabelControl(true,TDControlStyle.CenterLeft,Text,null);
            // Left half of a pair: the label sits at the left padding and the value fills from
            // after the label up to MyCenterDistanceX left of center.
            MyPanel.AddControl(true,LabelControl,new Point(MyPadding.Left,MyLineY),LabelControl.Size);

            var ValueControl = MakeValue(Index,Min,Max);
            MyPanel.AddControl(true,TDHorizontalAlignment.Left,TDVerticalAlignment.Top,
                TDHorizontalAlignment.Center,TDVerticalAlignment.Bottom,
                MyPadding.Left+LabelControl.Width,MyLineY,
                -MyCenterDistanceX,0,
                ValueControl,ValueControl.Size);

            if (MyLineWidth < MyLineX + ValueControl.Width + LabelControl.Width) MyLineWidth = MyLineX + ValueControl.Width + LabelControl.Width;
            if (MyLineHeight < MyLineY + LabelControl.Height) MyLineHeight = MyLineY + LabelControl.Height;
            return new Size(ValueControl.Width + LabelControl.Width,LabelControl.Height);
        }
        //Value 数値 右側 設定
        private Size SetValueRight(Int32 Index,String Text,Int32 Min,Int32 Max)
        {
            var LabelControl = new TDLabelControl(true,TDControlStyle.CenterLeft,Text,null);
            // Right half of a pair: the label starts MyCenterDistanceX right of center and the
            // value stretches to the right padding.
            MyPanel.AddControl(true,TDHorizontalAlignment.Center,TDVerticalAlignment.Top,
                MyCenterDistanceX,MyLineY,
                LabelControl,LabelControl.Size);

            var ValueControl = MakeValue(Index,Min,Max);
            MyPanel.AddControl(true,TDHorizontalAlignment.Center,TDVerticalAlignment.Top,
                TDHorizontalAlignment.Right,TDVerticalAlignment.Bottom,
                MyCenterDistanceX+LabelControl.Width,MyLineY,
                MyPadding.Right,0,
                ValueControl,ValueControl.Size);

            if (MyLineWidth < MyLineX + ValueControl.Width + LabelControl.Width) MyLineWidth = MyLineX + ValueControl.Width + LabelControl.Width;
            if (MyLineHeight < MyLineY + LabelControl.Height) MyLineHeight = MyLineY + LabelControl.Height;
            return new Size(ValueControl.Width + LabelControl.Width,LabelControl.Height);
        }
        //Value 数値 左右一組 設定
        private Int32 SetValuePair(Int32 LeftIndex,String LeftText,Int32 RightIndex,String RightText,Int32 Min,Int32 Max)
        {
            // Resets X to the left padding, because pairs always span the whole row. It returns
            // the right half's height as the row height.
            MyLineX = MyPadding.Left;
            MyLineX += SetValueLeft(LeftIndex,LeftText,Min,Max).Width;
            return SetValueRight(RightIndex,RightText,Min,Max).Height;
        }
        //#####
        //実行
        //#####
        //Item 値コピー（Distance, Frame, Round, Border, Background, Shadow, Alignment, Colors）
        private static void CopySetting(TDHelpPageItem Source,TDHelpPageItem Item)
        {
            Item.BorderPadding = Source.BorderPadding;
            Item.ItemLeft = Source.ItemLeft;
            Item.ItemRight = Source.ItemRight;
            Item.ItemTop = Source.ItemTop;
            Item.ItemBottom = Source.ItemBottom;
            Item.UseRound = Source.UseRound;
            Item.RoundSize = Source.RoundSize;
            Item.UseBorder = Source.UseBorder;
            Item.BorderColor = Source.BorderColor;
            Item.UseBackground = Source.UseBackground;
            Item.BackColor = Source.BackColor;
            Item.UseShadow = Source.UseShadow;
            Item.ShadowColor = Source.ShadowColor;
            Item.ShadowLocation = Source.ShadowLocation;
            Item.AlignmentHorizontal = Source.AlignmentHorizontal;
            Item.AlignmentVertical = Source.AlignmentVertical;
            Item.ImageShadowColor = Source.ImageShadowColor;
        }
        //サイズ 更新
        private void UpdateSize(Boolean Ended)
        {
            // The item height follows the line height first, then the line resizes at the main
            // zoom factor. Ended selects SizeEnd, when a drag or typing has finished, or Size for
            // intermediate steps.
            Arguments.Item.UpdateHeight(Arguments.Line.Height);
            Arguments.Line.UpdateSize(Arguments.Main.ZoomFactor);
            Arguments.Update(Ended ? MiveTixPageSettingUpdate.SizeEnd : MiveTixPageSettingUpdate.Size);
        }
        //Enabled 設定
        private void SetEnabled(TDDrawControl Control,Boolean Enabled)
        {
            // Redraws at once, because the panel is not redrawn as a whole after these changes.
            Control.Enabled = Enabled;
            Control.DrawControl();
        }
        //ImageCount 検索：ImageWidth を割り切る Value 以上（Up）または以下の枚数
        private static Int32 FindImageCount(Int32 ImageWidth,Int32 Value,Boolean Up)
        {
            if (Value < 1) Value = 1;
            if (Value > ImageWidth) Value = ImageWidth;
            for (Int32 i = Value;i >= 1 && i <= ImageWidth;i += Up ? 1 : -1)
            {
                if (ImageWidth % i == 0) return i;
            }
            return Up ? ImageWidth : 1;
        }
        //#####
        //インストール
        //#####
        //メインコントロール 取付
        private void InstallMainControl()
        {
            // The border is added after the panel size is known, so the maximum window is the full
            // content plus the frame and the window can only shrink in height from there.
            MyMainControl = new TDMainDialogControl(true,false,false,false,true,false);
            MyMainControl.CloseEvent += MainControl_CloseEvent;
            MyMainControl.ClickEvent += MainControl_ClickEvent;

            MyMainControl.UseSizableTop = true;
            MyMainControl.UseSizableBottom = true;
            MyMainControl.ClientHeight = MyWindowSize.Height;

            MyWindowSize.Width += MyMainControl.BorderSize.Width;
            MyWindowSize.Height += MyMainControl.BorderSize.Height;
            MyWindowMaximumSize = MyWindowSize;
            MyWindowMinimumSize = MyMainControl.MinimumSize;

            // The saved height is read back bounded by the minimum and maximum heights, with the
            // full height as the default.
            MyWindowSize.Height = MySetting.GetInt32("WindowHeight",
                MyWindowMinimumSize.Height,MyWindowMaximumSize.Height,MyWindowSize.Height);

            MyWindowSize = TDWindowUser.GetReferenceWindowSize(MyWindowSize,MyWindowMinimumSize);

            MyMainControl.ClientControl = MyPanel;
        }
        //パネルコントロール 取付
        private void InstallPanelControl()
        {
            // The arrays are sized by the Count constants before any Make or Set method fills them
            // by index. The groups are then built strictly top to bottom, each opened, filled and
            // closed before the next.
            MyPanel = new TDPanelControl();
            MyCheckedArray = new TDCheckedControl[Checked_Count];
            MyValueArray = new TDValueControl[Value_Count];
            MyButtonArray = new TDButtonControl[Button_Count];

            // All symbol buttons share this one strip of 20x20 cells at the current zoom.
            MySymbolImage = TDGlobalSetting.ZoomImage(
                Properties.Resources.ImagePageSettingWindowSmall,
                Properties.Resources.ImagePageSettingWindowMiddle,
                Properties.Resources.ImagePageSettingWindowLarge,
                20,20);
            MySymbolSize = TDGlobalSetting.ZoomSize(20,20);

            MyPadding = TDGlobalSetting.ZoomPadding(10,5,10,5);
            MyCenterDistanceX = TDGlobalSetting.ZoomInt32(5);

            var DistanceX = TDGlobalSetting.ZoomInt32(5);
            var DistanceY = TDGlobalSetting.ZoomInt32(5);
            String Left = MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowLabelLeft];
            String Right = MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowLabelRight];
            String Top = MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowLabelTop];
            String Bottom = MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowLabelBottom];

            //####################
            MyLineX = MyPadding.Left;
            MyLineY = MyPadding.Top;
            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterPageSettingWindowGroupID);
            // The ID group takes a text field as wide as the row; its value is replaced from the
            // item in InstallValues.
            MyLineY += SetValueText(Value_ID,"12345678901234567890").Height + DistanceY;
            // An empty ID removes the field from the ID dictionary.
            MyValueArray[Value_ID].UseStringEmpty = true;
            MyValueArray[Value_ID].ChangedEvent += ValueID_ChangedEvent;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterPageSettingWindowGroupWidth);
            // The tip index -1 gives the width label no tip.
            MyLineY += SetValueRightSize(Value_Width,MiveTixLanguage.HelpWriterPageSettingWindowLabelWidth,-1,0,200000).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterPageSettingWindowGroupSetting);
            MyGroup.TipText = MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowMessageTipSetting];
            MyLineX += DistanceX;
            // The two setting buttons share one row: the first advances only X and the second
            // advances Y.
            MyLineX += SetButtonImage(Button_SettingInsert,Image_SettingInsert,MiveTixLanguage.HelpWriterPageSettingWindowButtonTipSettingInsert).Width;
            MyLineY += SetButtonImage(Button_SettingCopy,Image_SettingCopy,MiveTixLanguage.HelpWriterPageSettingWindowButtonTipSettingCopy).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            // Groups filled with value pairs start under their caption and add an extra gap.
            MyLineY = SetGroupBottom(MiveTixLanguage.HelpWriterPageSettingWindowGroupDistance) + DistanceY;
            MyLineY += SetValuePair(Value_DistanceLeft,Left,Value_DistanceRight,Right,0,10000) + DistanceY;
            MyLineY += SetValuePair(Value_DistanceTop,Top,Value_DistanceBottom,Bottom,0,10000) + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineY = SetGroupBottom(MiveTixLanguage.HelpWriterPageSettingWindowGroupFrame) + DistanceY;
            MyLineY += SetValuePair(Value_FrameLeft,Left,Value_FrameRight,Right,0,10000) + DistanceY;
            MyLineY += SetValuePair(Value_FrameTop,Top,Value_FrameBottom,Bottom,0,10000) + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterPageSettingWindowGroupRound);
            MyLineY += SetChecked(Checked_Round,MiveTixLanguage.HelpWriterPageSettingWindowCheckedUse).Height + DistanceY;
            // The round size range is 0 to 100, and these two fields are enabled only while Round
            // is checked.
            MyLineY += SetValuePair(Value_RoundWidth,"X",Value_RoundHeight,"Y",0,100) + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterPageSettingWindowGroupBorder);
            // The checkbox advances X and the right-aligned color button closes the row; the same
            // pattern repeats for Background and Shadow.
            MyLineX += SetChecked(Checked_Border,MiveTixLanguage.HelpWriterPageSettingWindowCheckedUse).Width;
            MyLineY += SetButtonColorRight(Button_ColorBorder).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterPageSettingWindowGroupBackground);
            MyLineX += SetChecked(Checked_Background,MiveTixLanguage.HelpWriterPageSettingWindowCheckedUse).Width;
            MyLineY += SetButtonColorRight(Button_ColorBackground).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterPageSettingWindowGroupShadow);
            MyLineX += SetChecked(Checked_Shadow,MiveTixLanguage.HelpWriterPageSettingWindowCheckedUse).Width;
            MyLineY += SetButtonColorRight(Button_ColorShadow).Height + DistanceY;
            MyLineY += SetValuePair(Value_ShadowX,"X",Value_ShadowY,"Y",0,1000) + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineY = SetGroupBottom(MiveTixLanguage.HelpWriterPageSettingWindowGroupHorizontal) + DistanceY;
            // Three checkboxes share one row, at the left padding, the center and the right edge.
            // Only the right one advances Y.
            MyLineX = MyPadding.Left;
            SetChecked(Checked_HorizontalLeft,MiveTixLanguage.HelpWriterPageSettingWindowCheckedHorizontalLeft);
            SetCheckedCenter(Checked_HorizontalCenter,MiveTixLanguage.HelpWriterPageSettingWindowCheckedHorizontalCenter);
            MyLineY += SetCheckedRight(Checked_HorizontalRight,MiveTixLanguage.HelpWriterPageSettingWindowCheckedHorizontalRight).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineY = SetGroupBottom(MiveTixLanguage.HelpWriterPageSettingWindowGroupVertical) + DistanceY;
            MyLineX = MyPadding.Left;
            SetChecked(Checked_VerticalTop,MiveTixLanguage.HelpWriterPageSettingWindowCheckedVerticalTop);
            SetCheckedCenter(Checked_VerticalCenter,MiveTixLanguage.HelpWriterPageSettingWindowCheckedVerticalCenter);
            MyLineY += SetCheckedRight(Checked_VerticalBottom,MiveTixLanguage.HelpWriterPageSettingWindowCheckedVerticalBottom).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterPageSettingWindowGroupPicture);
            MyLineX += SetButtonImage(Button_ImageOpen,Image_Open,MiveTixLanguage.HelpWriterPageSettingWindowButtonTipImageOpen).Width;
            MyLineX += SetButtonImage(Button_ImageEdit,Image_Edit,MiveTixLanguage.HelpWriterPageSettingWindowButtonTipImageEdit).Width;
            MyLineX += SetButtonImage(Button_ImageInfo,Image_Info,MiveTixLanguage.HelpWriterPageSettingWindowButtonTipImageInfo).Width;
            // After the four picture buttons plus a gap, the image count field continues on the
            // same row.
            MyLineX += SetButtonImage(Button_ImageRemove,Image_Remove,MiveTixLanguage.HelpWriterPageSettingWindowButtonTipImageRemove).Width + DistanceX;
            MyLineY += SetValueRightSize(Value_ImageCount,MiveTixLanguage.HelpWriterPageSettingWindowLabelImageCount,
                MiveTixLanguage.HelpWriterPageSettingWindowLabelTipImageCount,1,999).Height + DistanceY;
            // The following rows restart at the left padding.
            MyLineX = MyPadding.Left;
            MyLineY += SetValueRightSize(Value_ImageStartTime,MiveTixLanguage.HelpWriterPageSettingWindowLabelImageStartTime,
                MiveTixLanguage.HelpWriterPageSettingWindowLabelTipImageStartTime,0,3600000).Height + DistanceY;
            MyLineX = MyPadding.Left;
            MyLineY += SetValueRightSize(Value_ImageDisplayTime,MiveTixLanguage.HelpWriterPageSettingWindowLabelImageDisplayTime,
                MiveTixLanguage.HelpWriterPageSettingWindowLabelTipImageDisplayTime,0,3600000).Height + DistanceY;
            MyLineX = MyPadding.Left;
            MyLineY += SetChecked(Checked_ImageForeground,MiveTixLanguage.HelpWriterPageSettingWindowCheckedImageForeground).Height + DistanceY;
            MyLineX = MyPadding.Left;
            MyLineX += SetChecked(Checked_ImageShadow,MiveTixLanguage.HelpWriterPageSettingWindowCheckedImageShadow).Width;
            MyLineY += SetButtonColorRight(Button_ColorImageShadow).Height + DistanceY;
            // The picture offset is the only pair that allows negative values, from -10000 to
            // 10000.
            MyLineY += SetValuePair(Value_ImageX,"X",Value_ImageY,"Y",-10000,10000) + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyPanel.UpdatePanel();
            // Content size plus right and bottom padding. It is both the starting and the minimum
            // size until InstallMainControl adds the border.
            MyWindowSize = new Size(MyLineWidth + MyPadding.Right,MyLineHeight + MyPadding.Bottom);
            MyWindowMinimumSize = MyWindowSize;
        }
        //Value 取付
        private void InstallValues()
        {
            // A picture counts only when UseImage is set and ImageMemory exists. Without one the
            // count field shows 1 and the picture controls are disabled.
            TDHelpPageItem Item = Arguments.Item;
            Boolean UseImage = Item.UseImage && Item.ImageMemory != null;

            MyValueArray[Value_ID].Value = Item.ID ?? String.Empty;
            MyValueArray[Value_ID].Error = false;
            MyValueArray[Value_Width].Value = Item.Width;
            MyValueArray[Value_DistanceLeft].Value = Item.BorderPadding.Left;
            MyValueArray[Value_DistanceRight].Value = Item.BorderPadding.Right;
            MyValueArray[Value_DistanceTop].Value = Item.BorderPadding.Top;
            MyValueArray[Value_DistanceBottom].Value = Item.BorderPadding.Bottom;
            MyValueArray[Value_FrameLeft].Value = Item.ItemLeft;
            MyValueArray[Value_FrameRight].Value = Item.ItemRight;
            MyValueArray[Value_FrameTop].Value = Item.ItemTop;
            MyValueArray[Value_FrameBottom].Value = Item.ItemBottom;
            MyValueArray[Value_RoundWidth].Value = Item.RoundSize.Width;
            MyValueArray[Value_RoundHeight].Value = Item.RoundSize.Height;
            MyValueArray[Value_ShadowX].Value = Item.ShadowLocation.X;
            MyValueArray[Value_ShadowY].Value = Item.ShadowLocation.Y;
            MyValueArray[Value_ImageCount].Value = UseImage ? Item.ImageMemory.ItemCount : 1;
            MyValueArray[Value_ImageStartTime].Value = (Int32)Item.ImageStartTime;
            MyValueArray[Value_ImageDisplayTime].Value = (Int32)Item.ImageDisplayTime;
            MyValueArray[Value_ImageX].Value = Item.ImagePosX;
            MyValueArray[Value_ImageY].Value = Item.ImagePosY;

            MyCheckedArray[Checked_Round].Checked = Item.UseRound;
            MyCheckedArray[Checked_Border].Checked = Item.UseBorder;
            MyCheckedArray[Checked_Background].Checked = Item.UseBackground;
            MyCheckedArray[Checked_Shadow].Checked = Item.UseShadow;
            MyCheckedArray[Checked_ImageForeground].Checked = Item.UseImageForeground;
            MyCheckedArray[Checked_ImageShadow].Checked = Item.UseImageShadow;
            // Exactly the checkbox whose array entry equals the stored alignment is checked. A
            // stored position not in the arrays leaves all three unchecked.
            for (Int32 i = 0;i < 3;i++)
            {
                MyCheckedArray[Checked_HorizontalLeft + i].Checked = Item.AlignmentHorizontal == MyHorizontalArray[i];
                MyCheckedArray[Checked_VerticalTop + i].Checked = Item.AlignmentVertical == MyVerticalArray[i];
            }

            MyButtonArray[Button_ColorBorder].ButtonColor = Item.BorderColor;
            MyButtonArray[Button_ColorBackground].ButtonColor = Item.BackColor;
            MyButtonArray[Button_ColorShadow].ButtonColor = Item.ShadowColor;
            MyButtonArray[Button_ColorImageShadow].ButtonColor = Item.ImageShadowColor;

            // These set Enabled without redrawing; Install redraws the whole main control
            // afterwards.
            MyValueArray[Value_RoundWidth].Enabled = Item.UseRound;
            MyValueArray[Value_RoundHeight].Enabled = Item.UseRound;
            MyButtonArray[Button_ColorBorder].Enabled = Item.UseBorder;
            MyButtonArray[Button_ColorBackground].Enabled = Item.UseBackground;
            MyButtonArray[Button_ColorShadow].Enabled = Item.UseShadow;
            MyValueArray[Value_ShadowX].Enabled = Item.UseShadow;
            MyValueArray[Value_ShadowY].Enabled = Item.UseShadow;
            EnabledImage(UseImage);
        }
        //Image Enabled 設定
        private void EnabledImage(Boolean Enabled)
        {
            SetEnabled(MyButtonArray[Button_ImageEdit],Enabled);
            SetEnabled(MyButtonArray[Button_ImageInfo],Enabled);
            SetEnabled(MyButtonArray[Button_ImageRemove],Enabled);
            SetEnabled(MyValueArray[Value_ImageCount],Enabled);
            SetEnabled(MyValueArray[Value_ImageStartTime],Enabled);
            SetEnabled(MyValueArray[Value_ImageDisplayTime],Enabled);
            SetEnabled(MyValueArray[Value_ImageX],Enabled);
            SetEnabled(MyValueArray[Value_ImageY],Enabled);
            SetEnabled(MyCheckedArray[Checked_ImageForeground],Enabled);
            SetEnabled(MyCheckedArray[Checked_ImageShadow],Enabled);
            SetEnabled(MyButtonArray[Button_ColorImageShadow],Enabled && Arguments.Item.UseImageShadow);
        }
        //引数・Value 取付
        private void Install(MiveTixPageSettingArgs Args)
        {
            // Arguments must be set first, because InstallValues and EnabledImage read the item
            // through it.
            Arguments = Args;
            InstallValues();
            MyMainControl.DrawControl();
        }
        //#####
        //ボタン
        //#####
        //SettingInsert ボタン
        private void ButtonSettingInsert()
        {
            CopySetting(Arguments.Main.DefaultPageItem,Arguments.Item);
            InstallValues();
            MyPanel.DrawControl();
            UpdateSize(true);
            Arguments.Update(MiveTixPageSettingUpdate.Horizontal);
        }
        //Color ボタン
        private void ButtonColor(TDButtonControl Sender,TDColorArgs ColorArgs)
        {
            TDHelpPageItem Item = Arguments.Item;
            switch (Sender.Index)
            {
                case Button_ColorBorder:ColorArgs.Color = Item.BorderColor;break;
                case Button_ColorBackground:ColorArgs.Color = Item.BackColor;break;
                case Button_ColorShadow:ColorArgs.Color = Item.ShadowColor;break;
                default:ColorArgs.Color = Item.ImageShadowColor;break;
            }

            if (TDColorWindow.ShowDialog(ColorArgs) == false) return;
            ColorArgs.AddColor();

            switch (Sender.Index)
            {
                case Button_ColorBorder:Item.BorderColor = ColorArgs.Color;break;
                case Button_ColorBackground:Item.BackColor = ColorArgs.Color;break;
                case Button_ColorShadow:Item.ShadowColor = ColorArgs.Color;break;
                default:Item.ImageShadowColor = ColorArgs.Color;break;
            }
            Sender.ButtonColor = ColorArgs.Color;
            Sender.DrawControl();
            Arguments.Update(MiveTixPageSettingUpdate.Paint);
        }
        //Image 作成
        private void MakeImage(TDDrawMode ImageMode,Size ImageSize,byte[] ImageByteArray)
        {
            // The count typed before is kept when it divides the new width, otherwise the nearest
            // smaller count that does.
            Int32 ItemCount = FindImageCount(ImageSize.Width,(Int32)MyValueArray[Value_ImageCount].Value,false);
            Arguments.Update(MiveTixPageSettingUpdate.Image);
            Arguments.Item.UseImage = true;
            Arguments.Main.MakePageImage(Arguments.Item,ImageMode,ImageSize,ImageByteArray,ItemCount);
            Arguments.Main.RemovePageImage();
            MyValueArray[Value_ImageCount].Value = ItemCount;
            EnabledImage(true);
            Arguments.Update(MiveTixPageSettingUpdate.ImageTimer);
        }
        //ImageOpen ボタン
        private void ButtonImageOpen()
        {
            // Cancelling or choosing nothing leaves the item unchanged. The chosen file becomes
            // the start folder for next time even if loading fails.
            String[] FileArray = TDFileThumbnailWindow.ShowDialog(TDFileThumbnailAction.Open,MyOpenPath);
            if (FileArray == null || FileArray.Length == 0) return;
            MyOpenPath = FileArray[0];

            byte[] ImageByteArray = new byte[0];
            TDDrawImageFormat Format = TDDrawImageFormat.Unknow;
            TDDrawImage Image = TDDrawImage.FromFile(MyOpenPath,ref ImageByteArray,ref Format);
            if (Image == null)
            {
                TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowMessageErrorImageOpen],MyOpenPath);
                return;
            }
            // Each side may be at most 32000 pixels.
            if (Image.Width > 32000 || Image.Height > 32000)
            {
                TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowMessageErrorImageMaxSize],MyOpenPath);
                return;
            }
            // At 4 bytes per pixel the picture may use at most 100 MB (104,857,600 bytes). For
            // example, 5000x5000 gives 100,000,000 and passes, while 6000x5000 gives 120,000,000
            // and is refused. The Int64 cast keeps 32000x32000x4 from overflowing Int32.
            if ((Int64)Image.Width * Image.Height * 4 > 100L * 1024L * 1024L)
            {
                TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowMessageErrorImageMaxMemory],MyOpenPath);
                return;
            }
            MakeImage(Image.GetDrawMode(),Image.Size,ImageByteArray);
        }
        //ImageEdit ボタン
        private void ButtonImageEdit()
        {
            // The editor starts from the item's current picture bytes; this button is enabled only
            // while a picture exists. Cancel or an empty result keeps the old picture.
            var Args = new TDPicturePaint.TDPicturePaintArgs();
            Args.InstallImage(Arguments.Item.ImageMemory.ImageByteArray);
            if (TDPicturePaint.TDPicturePaintWindow.ShowDialog(Args) == false || Args.Image == null) return;
            MakeImage(Args.ImageMode,Args.Image.Size,Args.ImageByteArray);
        }
        //ImageInfo ボタン
        private void ButtonImageInfo()
        {
            // The display size uses the width of one frame (ItemWidth) and the full height, next
            // to the full size, the byte size, and the start and display times in milliseconds.
            var Item = Arguments.Item.ImageMemory;
            String Text =
                MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowMessageInfoImageSize] + ": " +
                Item.ImageSize.Width.ToString() + " x " + Item.ImageSize.Height.ToString() + "     " +
                MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowMessageInfoImageDisplaySize] + ": " +
                Item.ItemWidth.ToString() + " x " + Item.ImageSize.Height.ToString() + "     " +
                MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowMessageInfoImageByteSize] + ": " +
                GetByteString(Item.ImageByteArray.LongLength) + "     " +
                MyLanguage[MiveTixLanguage.HelpWriterPageSettingWindowMessageInfoImageTimeInterval] + ": " +
                Arguments.Item.ImageStartTime.ToString() + " / " + Arguments.Item.ImageDisplayTime.ToString() + "ms";
            TDMessageLineWindow.ShowInformation(Text);
        }
        //ImageRemove ボタン
        private void ButtonImageRemove()
        {
            // Only the UseImage flag is cleared; InstallValues already treats the item as having
            // no picture once this flag is false.
            Arguments.Item.UseImage = false;
            Arguments.Main.RemovePageImage();
            EnabledImage(false);
            Arguments.Update(MiveTixPageSettingUpdate.Image);
        }
        //#####
        //Value
        //#####
        //ID Value
        private void ValueID(TDValueControl Sender,String ID)
        {
            var Dictionary = Arguments.Main.PageItemDictionary;
            if (ID == String.Empty) ID = null;
            if (ID == Arguments.Item.ID) return;
            // An ID that another field holds is refused and the field keeps its own.
            if (ID != null && Dictionary.ContainsKey(ID))
            {
                Sender.Value = Arguments.Item.ID ?? String.Empty;
                Sender.Error = false;
                Sender.DrawControl();
                return;
            }
            if (Arguments.Item.ID != null) Dictionary.Remove(Arguments.Item.ID);
            Arguments.Item.ID = ID;
            if (ID != null) Dictionary.Add(ID,Arguments.Item);
        }
        //ImageCount Value
        private void ValueImageCount(TDValueControl Sender,Int32 Value,Boolean Ended)
        {
            var Item = Arguments.Item.ImageMemory;
            Int32 ItemCount = FindImageCount(Item.ImageSize.Width,Value,Item.ItemCount < Value);
            Sender.Value = ItemCount;
            if (!Ended || ItemCount == Item.ItemCount) return;

            Arguments.Update(MiveTixPageSettingUpdate.Image);
            Arguments.Main.MakePageImage(Arguments.Item,Item.ImageMode,Item.ImageSize,Item.ImageByteArray,ItemCount);
            Arguments.Main.RemovePageImage();
            Arguments.Update(MiveTixPageSettingUpdate.ImageTimer);
        }
        //Int32 Value
        private void ValueInt32(TDValueControl Sender,Int32 Value,Boolean Ended)
        {
            // Sizes, distances and frames resize the line and return. Round, shadow and picture
            // offsets only need a repaint and fall through to the Paint update. The times trigger
            // an ImageTimer update only once the change has ended.
            TDHelpPageItem Item = Arguments.Item;
            switch (Sender.Index)
            {
                case Value_Width:Item.Width = Value;UpdateSize(Ended);return;
                case Value_DistanceLeft:Item.BorderPadding.Left = Value;UpdateSize(Ended);return;
                case Value_DistanceRight:Item.BorderPadding.Right = Value;UpdateSize(Ended);return;
                case Value_DistanceTop:Item.BorderPadding.Top = Value;UpdateSize(Ended);return;
                case Value_DistanceBottom:Item.BorderPadding.Bottom = Value;UpdateSize(Ended);return;
                case Value_FrameLeft:Item.ItemLeft = Value;UpdateSize(Ended);return;
                case Value_FrameRight:Item.ItemRight = Value;UpdateSize(Ended);return;
                case Value_FrameTop:Item.ItemTop = Value;UpdateSize(Ended);return;
                case Value_FrameBottom:Item.ItemBottom = Value;UpdateSize(Ended);return;
                case Value_RoundWidth:Item.RoundSize = new Size(Value,Item.RoundSize.Height);break;
                case Value_RoundHeight:Item.RoundSize = new Size(Item.RoundSize.Width,Value);break;
                case Value_ShadowX:Item.ShadowLocation = new Point(Value,Item.ShadowLocation.Y);break;
                case Value_ShadowY:Item.ShadowLocation = new Point(Item.ShadowLocation.X,Value);break;
                case Value_ImageX:Item.ImagePosX = Value;break;
                case Value_ImageY:Item.ImagePosY = Value;break;
                case Value_ImageCount:ValueImageCount(Sender,Value,Ended);return;
                case Value_ImageStartTime:
                    Item.ImageStartTime = Value;
                    if (Ended) Arguments.Update(MiveTixPageSettingUpdate.ImageTimer);
                    return;
                case Value_ImageDisplayTime:
                    Item.ImageDisplayTime = Value;
                    if (Ended) Arguments.Update(MiveTixPageSettingUpdate.ImageTimer);
                    return;
            }
            Arguments.Update(MiveTixPageSettingUpdate.Paint);
        }
        //#####
        //Checked
        //#####
        //Alignment Checked：一組の中で一つだけ選択
        private void CheckedAlignment(Int32 First,Int32 Index)
        {
            for (Int32 i = First;i < First + 3;i++)
            {
                MyCheckedArray[i].Checked = i == Index;
                MyCheckedArray[i].DrawControl();
            }
            if (First == Checked_HorizontalLeft)
            {
                Arguments.Item.AlignmentHorizontal = MyHorizontalArray[Index - First];
                Arguments.Update(MiveTixPageSettingUpdate.Horizontal);
                return;
            }
            Arguments.Item.AlignmentVertical = MyVerticalArray[Index - First];
            Arguments.Update(MiveTixPageSettingUpdate.Vertical);
        }

        //##########
        //イベント
        //##########
        //MainControl CloseEvent
        private void MainControl_CloseEvent()
        {
            // Saves the path and height. Clearing Arguments leaves the instance unbound until the
            // next Install.
            MySetting.SetString("FilePath",MyOpenPath);
            MySetting.SetInt32("WindowHeight",MyWindow.Height);
            Arguments = null;
        }
        //MainControl ClickEvent
        private void MainControl_ClickEvent(Boolean Down,TDWindowFieldType FieldType)
        {
            // Help opens only on release over the help field of the window frame.
            if (Down || FieldType != TDWindowFieldType.Help) return;
            TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","FieldSettingWindow");
        }
        //Group ClickEvent
        private void Group_ClickEvent(TDGroupControl Sender)
        {
            TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","FieldSetting" + MyGroupTopic[Sender.Index]);
        }
        //Button イベント
        private void Button_ClickEvent(TDButtonControl Sender)
        {
            switch (Sender.Index)
            {
                case Button_SettingInsert:ButtonSettingInsert();return;
                // Copying into the default item changes nothing on the page, so no update or
                // redraw follows.
                case Button_SettingCopy:CopySetting(Arguments.Item,Arguments.Main.DefaultPageItem);return;
                case Button_ColorBorder:ButtonColor(Sender,Arguments.Main.BorderColorArgs);return;
                case Button_ColorBackground:ButtonColor(Sender,Arguments.Main.ColorArgsDirectoryBackground);return;
                case Button_ColorShadow:
                // Both shadow buttons share ShadowColorArgs; ButtonColor tells them apart by
                // Index.
                case Button_ColorImageShadow:ButtonColor(Sender,Arguments.Main.ShadowColorArgs);return;
                case Button_ImageOpen:ButtonImageOpen();return;
                case Button_ImageEdit:ButtonImageEdit();return;
                case Button_ImageInfo:ButtonImageInfo();return;
                case Button_ImageRemove:ButtonImageRemove();return;
            }
        }
        //ValueID ChangedEvent
        private void ValueID_ChangedEvent(Object Value,ref Boolean Error)
        {
            String ID = (String)Value;
            // Marks the field as an error while typing if another item already has the ID. An
            // empty text or the item's own ID is never an error.
            Error = ID != String.Empty && ID != Arguments.Item.ID && Arguments.Main.PageItemDictionary.ContainsKey(ID);
        }
        //Value イベント
        private void Value_ValueEvent(TDValueControl Sender,Object Value)
        {
            if (Sender.Index == Value_ID)
            {
                // Value_ID is the only string value; every other value arrives as Int32 and counts
                // as an ended change.
                ValueID(Sender,(String)Value);
                return;
            }
            ValueInt32(Sender,(Int32)Value,true);
        }
        //Value_Step イベント
        private void Value_StepEvent(Boolean Ended,TDValueControl Sender,Object Value)
        {
            // Step buttons pass their own Ended flag, so ValueInt32 sends intermediate Size
            // updates during a step and a final one at its end.
            ValueInt32(Sender,(Int32)Value,Ended);
        }
        //Checked イベント
        private void Checked_Changed(TDCheckedControl Sender,Boolean Checked)
        {
            // Each toggle stores the flag and enables its dependent controls. The alignment cases
            // return early because CheckedAlignment sends its own update; all the others end with
            // a Paint update.
            TDHelpPageItem Item = Arguments.Item;
            switch (Sender.Index)
            {
                case Checked_Round:
                    Item.UseRound = Checked;
                    SetEnabled(MyValueArray[Value_RoundWidth],Checked);
                    SetEnabled(MyValueArray[Value_RoundHeight],Checked);
                    break;
                case Checked_Border:
                    Item.UseBorder = Checked;
                    SetEnabled(MyButtonArray[Button_ColorBorder],Checked);
                    break;
                case Checked_Background:
                    Item.UseBackground = Checked;
                    SetEnabled(MyButtonArray[Button_ColorBackground],Checked);
                    break;
                case Checked_Shadow:
                    Item.UseShadow = Checked;
                    SetEnabled(MyButtonArray[Button_ColorShadow],Checked);
                    SetEnabled(MyValueArray[Value_ShadowX],Checked);
                    SetEnabled(MyValueArray[Value_ShadowY],Checked);
                    break;
                case Checked_ImageForeground:
                    Item.UseImageForeground = Checked;
                    break;
                case Checked_ImageShadow:
                    Item.UseImageShadow = Checked;
                    SetEnabled(MyButtonArray[Button_ColorImageShadow],Checked);
                    break;
                case Checked_HorizontalLeft:
                case Checked_HorizontalCenter:
                case Checked_HorizontalRight:
                    CheckedAlignment(Checked_HorizontalLeft,Sender.Index);
                    return;
                default:
                    CheckedAlignment(Checked_VerticalTop,Sender.Index);
                    return;
            }
            Arguments.Update(MiveTixPageSettingUpdate.Paint);
        }

        //#########
        //クラスメソッド
        //#########
        //ShowDialog
        public static Boolean ShowDialog(MiveTixPageSettingArgs Args)
        {
            // Null arguments return false without showing a window.
            if (Args == null) return false;
            if (MySettingWindow != null)
            {
                // On reuse, Manual start keeps the window where it was last placed.
                MySettingWindow.MyWindow.StartPosition = FormStartPosition.Manual;
                MySettingWindow.Install(Args);
            }
            else
            {
                MySettingWindow = new MiveTixPageSettingWindow();
                // KeepAlive is set only on the first creation, when the window is built.
                MySettingWindow.MyWindow.KeepAlive = true;
                MySettingWindow.Install(Args);
            }
            // True only when the dialog closes with OK.
            if (MySettingWindow.MyWindow.ShowDialog() != DialogResult.OK) return false;
            return true;
        }
    }
}
