/*
 * Builds a scrollable panel of grouped controls for the help document's settings and writes every
 * edit straight into the TDHelpMain held by the settings arguments, then reports the kind of
 * change through MyArgs.Update. InstallPanelControl runs once in the constructor and lays out the
 * groups with a cursor (MyLineX, MyLineY), storing each interactive control in an array at its
 * constant index. InstallArgs must be called next to fill the controls from the document. After
 * that, every click, value or checkbox event is routed by the control's Index to a handler that
 * changes the document and refreshes the dependent labels and buttons.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using TDDraw;
using TDDrawUser;

namespace MiveTix
{
    public partial class MiveTixSettingWindow
    {
        /// <summary>
        /// Client panel of the settings dialog. It edits the document of the arguments and tells
        /// the main window through Update which setting changed. It uses the Image_, Checked_,
        /// Value_, Button_, Label_ and Group_ constants of the window.
        /// </summary>
        public class MiveTixSettingPanel : TDPanelControl
        {
            //----
            //指定
            //----
            private const int Checked_DocumentFactor = 6;
            private const int Checked_DocumentDirectoryImage = 7;
            private const int Checked_DocumentFieldImage = 8;
            private const int Checked_ProjectFileFontChanged = 9;
            /// <summary>
            /// Checked_PanelCount sizes MyCheckedArray, so every Checked_ index used by SetChecked,
            /// here or in the window, must be below it.
            /// </summary>
            private const int Checked_PanelCount = 10;

            private const int Value_DocumentFactor = 11;
            private const int Value_DisplayFactor = 12;
            /// <summary>
            /// Value_PanelCount sizes MyValueArray; the border values must take indices 0 to 7,
            /// because InstallBorders writes exactly those slots.
            /// </summary>
            private const int Value_PanelCount = 13;

            private const int Button_DocumentFactorApply = 8;
            private const int Button_SizeReset = 9;
            /// <summary>
            /// Button_PanelCount sizes MyButtonArray, so every Button_ index passed to SetButton
            /// must be below it.
            /// </summary>
            private const int Button_PanelCount = 10;

            /// <summary>
            /// Group indices also select the group heading, since SetGroupBottom reads
            /// MyLanguage[Index].
            /// </summary>
            private const int Group_DocumentFactor = 5;
            private const int Group_DisplayFactor = 6;
            private const int Group_ProjectFile = 7;
            //----
            //値
            //----
            private TDGroupControl MyGroup;
            /// <summary>
            /// Controls that handlers read or change later are kept here at their constant index;
            /// labels made with index -1 are not kept.
            /// </summary>
            private TDCheckedControl[] MyCheckedArray;
            private TDValueControl[] MyValueArray;
            private TDButtonControl[] MyButtonArray;
            private TDLabelControl[] MyLabelArray;
            private TDSliderBarControl MyPreviewSlider;

            /// <summary>
            /// Layout cursor: the position where the next control goes; rows advance X and the end
            /// of a row advances Y.
            /// </summary>
            private int MyLineX;
            private int MyLineY;
            /// <summary>
            /// Top of the group being built, set by SetGroupBottom and used by SetGroupEnd to
            /// compute the group height.
            /// </summary>
            private int MyGroupY;
            /// <summary>
            /// Furthest right and bottom edges reached so far; InstallPanelControl turns them into
            /// MinimumSize.
            /// </summary>
            private int MyLineWidth;
            private int MyLineHeight;

            private Padding MyPadding;
            private Int32 MyCenterDistanceX;

            /// <summary>
            /// One image holding the button symbols; each image button picks its symbol by an
            /// Image_ index at MySymbolSize.
            /// </summary>
            private TDDrawImage MySymbolImage;
            private Size MySymbolSize;
            private String[] MyLanguage;

            /// <summary>
            /// Null until InstallArgs runs, and every handler dereferences it, so no event may
            /// reach the panel before then.
            /// </summary>
            private MiveTixSettingArgs MyArgs;

            //########
            //公開プロパティ
            //########
            public new Size MinimumSize { get; private set; }

            //##########
            //コンストラクタ
            //##########
            public MiveTixSettingPanel()
            {
                // The text table must be set before InstallPanelControl, because every label, tip
                // and group heading is read from it.
                MyLanguage = MiveTixLanguage.HelpWriterSettingWindowText;
                InstallPanelControl();
            }
            //#####
            //データ
            //#####
            //ByteSizeの文字列 取得
            private String GetByteString(Int64 ByteSize)
            {
                // Picks the unit by magnitude; for example 1536 is not below 1024 but is below
                // 1048576, so it gives 1536/1024.0 = 1.5 and "1.5 KB".
                if (ByteSize <= 0) return "0 Byte";
                if (ByteSize < 1024L) return ByteSize.ToString() + " Bytes";
                if (ByteSize < (1024L*1024L)) return (ByteSize/1024.0d).ToString("#,#.#") + " KB";
                return (ByteSize/1048576.0d).ToString("#,#.#") + " MB";
            }
            //#####
            //作成
            //#####
            //グループ 作成
            private Int32 SetGroupBottom(Int32 Index)
            {
                // Starts a new group: the group control is created now but added only in
                // SetGroupEnd, once its height is known.
                MyGroup = new TDGroupControl(true,MyPadding.Left,MyLanguage[Index],null,TDDrawColorStyle.ForeRectangle,TDDrawColor.GreenLight);
                MyGroup.TextColor = 0xFF008000;
                MyGroupY = MyLineY;
                MyGroup.Index = Index;
                MyLineX = MyPadding.Left;
                // Returns the Y of the first row inside the group: the group's initial height less
                // its bottom border padding, plus a zoomed gap of 5.
                return MyLineY + MyGroup.Height - MyGroup.BorderPadding.Bottom + TDGlobalSetting.ZoomInt32(5);
            }
            //グループ 終端 設定
            private Int32 SetGroupEnd(Int32 DistanceY)
            {
                // The group spans everything placed since SetGroupBottom, so the caller must have
                // advanced MyLineY past its last row first.
                MyGroup.Height = MyLineY - MyGroupY;
                AddControl(true,0,MyGroup,new Point(0,MyGroupY),MyGroup.Height);
                // The group's bottom can lie below every child, so it also extends the height used
                // for MinimumSize.
                if (MyLineHeight < MyGroupY + MyGroup.Height) MyLineHeight = MyGroupY + MyGroup.Height;
                return MyLineY + DistanceY;
            }
            //Control 配置
            private Size SetControl(TDDrawControl Control)
            {
                // Places the control at the cursor without moving the cursor; callers add the
                // returned width or height themselves.
                AddControl(true,Control,new Point(MyLineX,MyLineY),Control.Size);
                if (MyLineWidth < MyLineX + Control.Width) MyLineWidth = MyLineX + Control.Width;
                if (MyLineHeight < MyLineY + Control.Height) MyLineHeight = MyLineY + Control.Height;
                return Control.Size;
            }
            //Label 設定
            private Size SetLabel(Int32 Index,String Text,Int32 TipLanguageIndex)
            {
                var LabelControl = new TDLabelControl(true,TDControlStyle.CenterLeft,Text,MyLanguage[TipLanguageIndex]);
                // Index -1 makes a label that is never updated later, so it is not stored.
                if (Index >= 0) MyLabelArray[Index] = LabelControl;
                return SetControl(LabelControl);
            }
            //Checked 設定
            private Size SetChecked(Int32 Index,Int32 LanguageIndex)
            {
                // Each checkbox starts unchecked; InstallArgs sets the real states.
                var CheckedControl = new TDCheckedControl(true,false,TDControlStyle.CenterLeft,MyLanguage[LanguageIndex],null);
                CheckedControl.ChangedEvent += Checked_Changed;
                CheckedControl.Index = Index;
                MyCheckedArray[Index] = CheckedControl;
                return SetControl(CheckedControl);
            }
            //Button イメージ 設定
            private Size SetButtonImage(Int32 Index,Int32 ImageIndex,Int32 TipLanguageIndex)
            {
                // Image buttons show no text, so the tip is their only description.
                var ButtonControl = new TDButtonControl(true,MySymbolImage,MySymbolSize,ImageIndex);
                ButtonControl.TipText = MyLanguage[TipLanguageIndex];
                return SetButton(Index,ButtonControl);
            }
            //Button 文字列 設定
            private Size SetButtonText(Int32 Index,Int32 LanguageIndex)
            {
                return SetButton(Index,new TDButtonControl(true,MyLanguage[LanguageIndex],15));
            }
            //Button 設定
            private Size SetButton(Int32 Index,TDButtonControl ButtonControl)
            {
                // The shared click handler tells buttons apart by the Index set here.
                ButtonControl.ClickEvent += Button_ClickEvent;
                ButtonControl.Index = Index;
                MyButtonArray[Index] = ButtonControl;
                return SetControl(ButtonControl);
            }
            //Value 作成
            private TDValueControl MakeValue(Int32 Index,TypeCode Type,Object Value,Object Min,Object Max)
            {
                var ValueControl = new TDValueControl();
                ValueControl.ValueEvent += Value_ValueEvent;
                ValueControl.StepEvent += Value_StepEvent;
                ValueControl.Index = Index;
                // String values get no step values and no spin buttons; numeric values step by 1
                // and show their spin buttons.
                Boolean Text = Type == TypeCode.String;
                ValueControl.SetValue(true,false,false,Type,Value,Min,Max,Text ? null : (Object)0,Text ? null : (Object)1);
                ValueControl.SetButtonVisible(!Text,false,false,false,false);
                MyValueArray[Index] = ValueControl;
                return ValueControl;
            }
            //Value 文字列 ～ラベル付き～ 設定
            private Size SetValueText(Int32 Index,Int32 LanguageIndex)
            {
                MyLineX = MyPadding.Left;
                // The label's tip text is expected at the entry after the label text in
                // MyLanguage.
                MyLineX += SetLabel(-1,MyLanguage[LanguageIndex],LanguageIndex + 1).Width + MyCenterDistanceX;
                // The sample text is overwritten by InstallArgs with the document's text.
                var ValueControl = MakeValue(Index,TypeCode.String,"123456789012345678901234567890",1000,null);
                ValueControl.UseStringEmpty = true;
                // Unlike SetControl, this uses the AddControl overload with MyPadding.Right and
                // only tracks the width; the group end covers the height.
                AddControl(true,MyPadding.Right,ValueControl,new Point(MyLineX,MyLineY),ValueControl.Height);
                if (MyLineWidth < MyLineX + ValueControl.Width) MyLineWidth = MyLineX + ValueControl.Width;
                return ValueControl.Size;
            }
            //Value 数値 設定
            private Size SetValue(Int32 Index,String Text,Int32 Min,Int32 Max)
            {
                // A null Text adds no label, so the value control starts at the current X.
                Int32 LabelWidth = Text == null ? 0 : SetControl(new TDLabelControl(true,TDControlStyle.CenterLeft,Text,null)).Width;
                MyLineX += LabelWidth;
                // The initial value is Max; InstallArgs later sets the document's value.
                var Size = SetControl(MakeValue(Index,TypeCode.Int32,Max,Min,Max));
                MyLineX += Size.Width + MyCenterDistanceX;
                // Moves X past the value plus a gap, so the next control on the row follows it.
                return new Size(LabelWidth + Size.Width,Size.Height);
            }
            //Value 数値 左右二組 設定
            private Int32 SetValueBorder(Int32 First)
            {
                Int32 Height = 0;
                // Lays four values out in two rows of two: i = 0 and 2 reset X to the left
                // padding, i = 1 and 3 end a row by moving Y down.
                for (Int32 i = 0;i < 4;i++)
                {
                    if (i % 2 == 0) MyLineX = MyPadding.Left;
                    // Value indices First to First + 3 are in left, right, top, bottom order,
                    // which Value_StepEvent relies on through Index % 4.
                    Height = SetValue(First + i,MyLanguage[MiveTixLanguage.HelpWriterSettingWindowValueLeft + i],0,10000).Height;
                    if (i % 2 == 1) MyLineY += Height + MyCenterDistanceX;
                }
                return Height;
            }
            //#####
            //インストール
            //#####
            //パネルコントロール 取付
            private void InstallPanelControl()
            {
                // The arrays must exist before any Set* call, because those calls store controls
                // into them.
                MyCheckedArray = new TDCheckedControl[Checked_PanelCount];
                MyValueArray = new TDValueControl[Value_PanelCount];
                MyButtonArray = new TDButtonControl[Button_PanelCount];
                MyLabelArray = new TDLabelControl[Label_Count];

                MySymbolImage = TDGlobalSetting.ZoomImage(
                    Properties.Resources.ImageWriterSettingWindowSmall,
                    Properties.Resources.ImageWriterSettingWindowMiddle,
                    Properties.Resources.ImageWriterSettingWindowLarge,
                    20,20);
                MySymbolSize = TDGlobalSetting.ZoomSize(20,20);
                // All layout sizes are zoomed, so the panel scales with the global zoom.
                MyPadding = TDGlobalSetting.ZoomPadding(10,5,10,5);
                MyCenterDistanceX = TDGlobalSetting.ZoomInt32(5);
                var DistanceX = TDGlobalSetting.ZoomInt32(5);
                var DistanceY = TDGlobalSetting.ZoomInt32(5);

                MyLineY = MyPadding.Top;
                // Each group follows the same pattern: SetGroupBottom sets the first row, the rows
                // advance MyLineY, and SetGroupEnd closes the group and leaves a gap.
                MyLineY = SetGroupBottom(Group_OutlineBorder);
                SetValueBorder(Value_DirectoryLeft);
                MyLineY = SetGroupEnd(DistanceY);

                MyLineY = SetGroupBottom(Group_PageBorder);
                SetValueBorder(Value_PageLeft);
                MyLineY = SetGroupEnd(DistanceY);

                MyLineY = SetGroupBottom(Group_Background);
                // The back color checkbox, color button and window color checkbox share one row;
                // only the last one moves Y down.
                MyLineX += SetChecked(Checked_BackColor,MiveTixLanguage.HelpWriterSettingWindowCheckedBackColor).Width + DistanceX;
                MyLineX += SetButton(Button_BackColor,new TDButtonControl(true,0xFFFF0000,0xFFF4F4F4,TDDrawColor.GrayLight)).Width + DistanceX;
                MyButtonArray[Button_BackColor].TipText = MyLanguage[MiveTixLanguage.HelpWriterSettingWindowButtonTipBackgroundColor];
                MyLineY += SetChecked(Checked_WindowColor,MiveTixLanguage.HelpWriterSettingWindowCheckedWindowColor).Height + DistanceY;
                MyLineY = SetGroupEnd(DistanceY);

                MyLineY = SetGroupBottom(Group_PreviewImage);
                MyLineX += SetChecked(Checked_PreviewDirectory,MiveTixLanguage.HelpWriterSettingWindowCheckedPreviewDirectory).Width + DistanceX;
                MyLineY += SetChecked(Checked_PreviewPage,MiveTixLanguage.HelpWriterSettingWindowCheckedPreviewPage).Height + DistanceY;
                MyLineX = MyPadding.Left;
                MyLineX += SetButtonText(Button_PreviewCreate,MiveTixLanguage.HelpWriterSettingWindowButtonPreviewCreate).Width + DistanceX;
                MyLineX += SetLabel(Label_PreviewSize,"00000 x 00000",MiveTixLanguage.HelpWriterSettingWindowLabelTipPreviewSize).Width + DistanceX;
                MyLineY += SetLabel(Label_PreviewByteSize,"0000.0 KB",MiveTixLanguage.HelpWriterSettingWindowLabelTipPreviewByteSize).Height + DistanceY;
                MyLineX = MyPadding.Left;
                MyLineX += SetChecked(Checked_PreviewPng,MiveTixLanguage.HelpWriterSettingWindowCheckedPreviewPng).Width + DistanceX;
                MyLineX += SetChecked(Checked_PreviewJpeg,MiveTixLanguage.HelpWriterSettingWindowCheckedPreviewJpeg).Width + DistanceX;
                // The slider value is passed as the JPEG setting when the preview is encoded.
                MyPreviewSlider = new TDSliderBarControl(true,80,20,100,TDControlStyle.Normal,TDGlobalSetting.ZoomInt32(80),
                    MyLanguage[MiveTixLanguage.HelpWriterSettingWindowSliderTipPreviewImage]);
                MyPreviewSlider.ChangedEvent += PreviewSlider_ChangedEvent;
                MyLineY += SetControl(MyPreviewSlider).Height + DistanceY;
                MyLineX = MyPadding.Left;
                // The three preview buttons sit next to each other with no gap between them.
                MyLineX += SetButtonImage(Button_PreviewImage,Image_ImagePreview,MiveTixLanguage.HelpWriterSettingWindowButtonTipPreviewImage).Width;
                MyLineX += SetButtonImage(Button_PreviewEdit,Image_Setting,MiveTixLanguage.HelpWriterSettingWindowButtonTipPreviewEdit).Width;
                MyLineY += SetButtonImage(Button_PreviewRemove,Image_Remove,MiveTixLanguage.HelpWriterSettingWindowButtonTipPreviewRemove).Height + DistanceY;
                MyLineY = SetGroupEnd(DistanceY);

                MyLineY = SetGroupBottom(Group_Producer);
                MyLineY += SetValueText(Value_InfoProducer,MiveTixLanguage.HelpWriterSettingWindowValueInfoProducer).Height + DistanceY;
                MyLineY += SetValueText(Value_InfoInternet,MiveTixLanguage.HelpWriterSettingWindowValueInfoInternet).Height + DistanceY;
                MyLineY += SetValueText(Value_InfoEMail,MiveTixLanguage.HelpWriterSettingWindowValueInfoEMail).Height + DistanceY;
                MyLineX = MyPadding.Left;
                MyLineX += SetLabel(-1,MyLanguage[MiveTixLanguage.HelpWriterSettingWindowLabelSymbol],MiveTixLanguage.HelpWriterSettingWindowLabelTipSymbol).Width + DistanceX;
                MyLineX += SetButtonImage(Button_IconEdit,Image_Setting,MiveTixLanguage.HelpWriterSettingWindowButtonTipIconEdit).Width;
                MyLineX += SetButtonImage(Button_IconInfo,Image_Info,MiveTixLanguage.HelpWriterSettingWindowButtonTipIconInfo).Width;
                MyLineX += SetButtonImage(Button_IconRemove,Image_Remove,MiveTixLanguage.HelpWriterSettingWindowButtonTipIconRemove).Width + DistanceX;
                MyLineY += SetLabel(Label_IconSize,"000 x 000",MiveTixLanguage.HelpWriterSettingWindowLabelTipIconSize).Height + DistanceY;
                MyLineY = SetGroupEnd(DistanceY);

                MyLineY = SetGroupBottom(Group_DocumentFactor);
                MyLineX += SetChecked(Checked_DocumentFactor,MiveTixLanguage.HelpWriterSettingWindowCheckedDocumentFactor).Width + DistanceX;
                // The document factor is edited in percent, from 10 to 1000, that is a factor of
                // 0.1 to 10.0.
                SetValue(Value_DocumentFactor,null,10,1000);
                MyLineY += SetButtonText(Button_DocumentFactorApply,MiveTixLanguage.HelpWriterSettingWindowButtonDocumentFactorApply).Height + DistanceY;
                MyLineX = MyPadding.Left;
                MyLineX += SetLabel(-1,MyLanguage[MiveTixLanguage.HelpWriterSettingWindowLabelDocumentImages],MiveTixLanguage.HelpWriterSettingWindowLabelTipDocumentImages).Width + DistanceX;
                MyLineX += SetChecked(Checked_DocumentDirectoryImage,MiveTixLanguage.HelpWriterSettingWindowCheckedDocumentDirectoryImage).Width + DistanceX;
                MyLineY += SetChecked(Checked_DocumentFieldImage,MiveTixLanguage.HelpWriterSettingWindowCheckedDocumentFieldImage).Height + DistanceY;
                MyLineY = SetGroupEnd(DistanceY);

                MyLineY = SetGroupBottom(Group_DisplayFactor);
                SetValue(Value_DisplayFactor,null,10,1000);
                MyLineY += SetButtonImage(Button_SizeReset,Image_Setting,MiveTixLanguage.HelpWriterSettingWindowButtonTipSizeReset).Height + DistanceY;
                MyLineY = SetGroupEnd(DistanceY);

                MyLineY = SetGroupBottom(Group_ProjectFile);
                MyLineY += SetChecked(Checked_ProjectFileFontChanged,MiveTixLanguage.HelpWriterSettingWindowCheckedProjectFileFontChanged).Height + DistanceY;
                MyLineY = SetGroupEnd(DistanceY);

                // MinimumSize is computed after the last group, so it covers every control placed.
                UpdatePanel();
                MinimumSize = new Size(MyLineWidth + MyPadding.Right,MyLineHeight + MyPadding.Bottom);
            }
            //引数 取付
            public void InstallArgs(MiveTixSettingArgs Args)
            {
                MyArgs = Args;
                TDHelpMain Main = Args.Main;
                // Borders go first, filling value slots 0 to 7 from the page and directory
                // paddings.
                InstallBorders(Main);
                MyValueArray[Value_InfoProducer].Value = Main.InfoProducer ?? String.Empty;
                MyValueArray[Value_InfoInternet].Value = Main.InfoInternet ?? String.Empty;
                MyValueArray[Value_InfoEMail].Value = Main.InfoEMail ?? String.Empty;
                // Factors are shown in percent; for example a factor of 1.25 gives 1.25 * 100 =
                // 125.
                MyValueArray[Value_DocumentFactor].Value = (Int32)Math.Round(Main.DocumentFactor * 100.0d);
                MyValueArray[Value_DisplayFactor].Value = (Int32)Math.Round(GetDisplayFactor() * 100.0d);

                // The color button shows BackColor if set, otherwise WindowColor, otherwise a
                // fixed default, while the checkboxes record which of the two are non-zero.
                MyButtonArray[Button_BackColor].ButtonColor = Main.BackColor != 0 ? Main.BackColor : Main.WindowColor != 0 ? Main.WindowColor : 0xFFF8F8F8;
                MyCheckedArray[Checked_BackColor].Checked = Main.BackColor != 0;
                MyCheckedArray[Checked_WindowColor].Checked = Main.WindowColor != 0;
                MyCheckedArray[Checked_PreviewDirectory].Checked = true;
                MyCheckedArray[Checked_PreviewPage].Checked = true;
                // A stored JPEG preview starts with the bytes FF D8, anything else is kept as PNG.
                Boolean Jpeg = Main.PreviewByteArray != null && Main.PreviewByteArray.Length > 1 && Main.PreviewByteArray[0] == 0xFF;
                MyCheckedArray[Checked_PreviewPng].Checked = !Jpeg;
                MyCheckedArray[Checked_PreviewJpeg].Checked = Jpeg;
                // The document factor always starts locked; EnabledDocumentFactor(false) below
                // disables its value, apply button and image checkboxes.
                MyCheckedArray[Checked_DocumentFactor].Checked = false;
                MyCheckedArray[Checked_DocumentDirectoryImage].Checked = Args.ChangedDocumentDirectoryImages;
                MyCheckedArray[Checked_DocumentFieldImage].Checked = Args.ChangedDocumentFieldImages;
                MyCheckedArray[Checked_ProjectFileFontChanged].Checked = Args.ChangedProjectFileFonts;
                // The document size can only be changed by the writer.
                MyCheckedArray[Checked_DocumentFactor].Enabled = Args.UseWriteable;
                EnabledDocumentFactor(false);
                // Encode is false so opening the dialog does not re-encode the stored preview
                // bytes; only the labels and buttons are refreshed.
                UpdatePreview(false);
                UpdateIcon();
            }
            //#####
            //実行
            //#####
            //DisplayFactor 取得
            private Double GetDisplayFactor()
            {
                // Writeable and read-only views keep separate display factors; UseWriteable picks
                // which one is read and written.
                return MyArgs.UseWriteable ? MyArgs.Main.DisplayFactorWriteable : MyArgs.Main.DisplayFactorReadOnly;
            }
            //DisplayFactor 設定
            private void SetDisplayFactor(Double Factor)
            {
                if (MyArgs.UseWriteable) MyArgs.Main.DisplayFactorWriteable = Factor;
                else MyArgs.Main.DisplayFactorReadOnly = Factor;
                MyArgs.Update(MiveTixSettingUpdate.DisplayFactor);
            }
            //DocumentFactor Enabled 設定
            private void EnabledDocumentFactor(Boolean Enabled)
            {
                // The factor value, the apply button and both image checkboxes are unlocked or
                // locked together.
                MyValueArray[Value_DocumentFactor].Enabled = Enabled;
                MyButtonArray[Button_DocumentFactorApply].Enabled = Enabled;
                MyCheckedArray[Checked_DocumentDirectoryImage].Enabled = Enabled;
                MyCheckedArray[Checked_DocumentFieldImage].Enabled = Enabled;
                DrawControl();
            }
            //Preview 更新：Encode が true なら PNG または JPEG に圧縮し直す
            private void UpdatePreview(Boolean Encode)
            {
                TDHelpMain Main = MyArgs.Main;
                Boolean Jpeg = MyCheckedArray[Checked_PreviewJpeg].Checked;
                // Re-encoding needs a loaded image; with none, the stored bytes stay as they are.
                if (Encode && Main.PreviewLoadImage != null)
                {
                    // JPEG uses the slider value and PNG takes no setting, so moving the slider
                    // only matters while JPEG is chosen.
                    Main.PreviewByteArray = Jpeg ?
                        Main.PreviewLoadImage.ToArrayJPGImage(MyPreviewSlider.Value) :
                        Main.PreviewLoadImage.ToArrayImage(ImageFormat.Png);
                }
                Boolean Exists = Main.PreviewLoadImage != null;
                MyLabelArray[Label_PreviewSize].Text = Exists ?
                    Main.PreviewLoadImage.Width.ToString() + " x " + Main.PreviewLoadImage.Height.ToString() : String.Empty;
                // The byte size needs both an image and encoded bytes; otherwise the label is
                // emptied.
                MyLabelArray[Label_PreviewByteSize].Text = Exists && Main.PreviewByteArray != null ?
                    GetByteString(Main.PreviewByteArray.LongLength) : String.Empty;
                MyButtonArray[Button_PreviewImage].Enabled = Exists;
                MyButtonArray[Button_PreviewEdit].Enabled = Exists;
                MyButtonArray[Button_PreviewRemove].Enabled = Exists;
                // The slider is enabled only for JPEG, whatever the image state.
                MyPreviewSlider.Enabled = Jpeg;
                DrawControl();
            }
            //Icon 更新
            private void UpdateIcon()
            {
                // The icon bytes are decoded on every refresh just to read the size; null bytes
                // clear the label.
                TDDrawImage Image = MyArgs.Main.IconByteArray == null ? null : TDDrawImage.FromByteArray(MyArgs.Main.IconByteArray);
                MyLabelArray[Label_IconSize].Text = Image == null ? String.Empty : Image.Width.ToString() + " x " + Image.Height.ToString();
                // Edit stays enabled without an icon so a new one can be made; only info and
                // remove need an existing icon.
                MyButtonArray[Button_IconInfo].Enabled = Image != null;
                MyButtonArray[Button_IconRemove].Enabled = Image != null;
                DrawControl();
            }
            //#####
            //ボタン
            //#####
            //BackColor ボタン
            private void ButtonBackColor()
            {
                // The color dialog is seeded with the button's current color; a cancelled dialog
                // leaves everything unchanged.
                TDColorArgs ColorArgs = MyArgs.Main.ColorArgsDirectoryBackground;
                ColorArgs.Color = MyButtonArray[Button_BackColor].ButtonColor;
                if (TDColorWindow.ShowDialog(ColorArgs) == false) return;
                ColorArgs.AddColor();
                MyButtonArray[Button_BackColor].ButtonColor = ColorArgs.Color;
                MyButtonArray[Button_BackColor].DrawControl();
                // The chosen color reaches the document only through the checkboxes: with neither
                // checked, it stays on the button only.
                CheckedBackColor();
            }
            //PreviewCreate ボタン：表示中のアウトラインとページのどちらか、または両方
            private void ButtonPreviewCreate()
            {
                Boolean Directory = MyCheckedArray[Checked_PreviewDirectory].Checked;
                Boolean Page = MyCheckedArray[Checked_PreviewPage].Checked;
                // With neither checkbox ticked there is nothing to capture, so no update is sent.
                if (!Directory && !Page) return;
                // Both ticked sends Image, otherwise DirectoryImage or PageImage; the preview is
                // then re-encoded from whatever PreviewLoadImage holds after the update.
                MyArgs.Update(Directory && Page ? MiveTixSettingUpdate.Image :
                    Directory ? MiveTixSettingUpdate.DirectoryImage : MiveTixSettingUpdate.PageImage);
                UpdatePreview(true);
            }
            //PreviewEdit ボタン
            private void ButtonPreviewEdit()
            {
                var Args = new TDPicturePaint.TDPicturePaintArgs();
                // The button is enabled only while an image is loaded, so PreviewLoadImage is not
                // null here.
                Args.InstallImage(MyArgs.Main.PreviewLoadImage.ToArrayImage(ImageFormat.Png));
                // A cancelled edit or an empty result keeps the current preview.
                if (TDPicturePaint.TDPicturePaintWindow.ShowDialog(Args) == false || Args.Image == null) return;
                // An edited preview is drawn centered, then re-encoded in the chosen format.
                MyArgs.Main.PreviewMode = TDDrawMode.Centering;
                MyArgs.Main.PreviewLoadImage = Args.Image;
                UpdatePreview(true);
            }
            //PreviewRemove ボタン
            private void ButtonPreviewRemove()
            {
                // Both the loaded image and its encoded bytes are cleared, so the labels empty and
                // the preview buttons disable.
                MyArgs.Main.PreviewLoadImage = null;
                MyArgs.Main.PreviewByteArray = null;
                UpdatePreview(false);
            }
            //IconEdit ボタン
            private void ButtonIconEdit()
            {
                var Args = new TDPicturePaint.TDPicturePaintArgs();
                // IconByteArray may be null here, because the edit button stays enabled without an
                // icon.
                Args.InstallImage(MyArgs.Main.IconByteArray);
                if (TDPicturePaint.TDPicturePaintWindow.ShowDialog(Args) == false || Args.Image == null) return;
                // An edited icon is always stored as PNG.
                MyArgs.Main.IconByteArray = Args.Image.ToArrayImage(ImageFormat.Png);
                UpdateIcon();
            }
            //IconInfo ボタン
            private void ButtonIconInfo()
            {
                // Reachable only while an icon exists, since UpdateIcon disables this button
                // otherwise.
                TDDrawImage Image = TDDrawImage.FromByteArray(MyArgs.Main.IconByteArray);
                // The symbol is shown at most 120 x 30, scaled down with its proportions kept.
                Double Factor = Math.Min(1.0d,Math.Min(120.0d / Image.Width,30.0d / Image.Height));
                TDMessageLineWindow.ShowInformation(
                    MyLanguage[MiveTixLanguage.HelpWriterSettingWindowMessageSymbolInfoImageSize] + ": " +
                    Image.Width.ToString() + " x " + Image.Height.ToString() + "     " +
                    MyLanguage[MiveTixLanguage.HelpWriterSettingWindowMessageSymbolInfoDisplaySize] + ": " +
                    ((Int32)(Image.Width * Factor)).ToString() + " x " + ((Int32)(Image.Height * Factor)).ToString() + "     " +
                    MyLanguage[MiveTixLanguage.HelpWriterSettingWindowMessageSymbolInfoMemorySize] + ": " +
                    GetByteString((Int64)Image.Width * Image.Height * 4) + "     " +
                    MyLanguage[MiveTixLanguage.HelpWriterSettingWindowMessageSymbolInfoPngSize] + ": " +
                    GetByteString(MyArgs.Main.IconByteArray.LongLength));
            }
            //Page and outline borders 取付
            private void InstallBorders(TDHelpMain Main)
            {
                Padding Page = Main.PagePadding;
                Padding Directory = Main.DirectoryPadding;
                // Slots 0 to 3 hold the page and 4 to 7 the directory, each in left, right, top,
                // bottom order, matching Value_StepEvent.
                Int32[] Values = {
                    Page.Left,Page.Right,Page.Top,Page.Bottom,
                    Directory.Left,Directory.Right,Directory.Top,Directory.Bottom };
                for (Int32 i = 0;i < Values.Length;i++) MyValueArray[i].Value = Values[i];
            }
            //DocumentFactorApply ボタン
            private void ButtonDocumentFactorApply()
            {
                // The percent value becomes the factor, for example 125 gives 1.25; it goes into
                // MyArgs, not Main, and Update applies it.
                MyArgs.DocumentFactor = (Int32)MyValueArray[Value_DocumentFactor].Value / 100.0d;
                MyArgs.Update(MiveTixSettingUpdate.DocumentFactor);
                // The borders are sizes of the document and changed with it.
                InstallBorders(MyArgs.Main);
                // After applying, the factor is locked again until the checkbox is ticked once
                // more.
                MyCheckedArray[Checked_DocumentFactor].Checked = false;
                EnabledDocumentFactor(false);
            }
            //#####
            //Checked
            //#####
            //BackColor / WindowColor Checked：0 は既定の色
            private void CheckedBackColor()
            {
                uint Color = MyButtonArray[Button_BackColor].ButtonColor;
                // Both flags share the one button color; for example with only the back color
                // checkbox ticked, BackColor gets the color and WindowColor becomes 0.
                MyArgs.Main.BackColor = MyCheckedArray[Checked_BackColor].Checked ? Color : 0;
                MyArgs.Main.WindowColor = MyCheckedArray[Checked_WindowColor].Checked ? Color : 0;
                // One BackColor update covers both the back color and the window color.
                MyArgs.Update(MiveTixSettingUpdate.BackColor);
            }
            //Png / Jpeg Checked：一つだけ選択
            private void CheckedPreviewFormat(Boolean Jpeg)
            {
                // PNG and JPEG are kept exclusive by setting both from a single flag, then the
                // preview is re-encoded in the new format.
                MyCheckedArray[Checked_PreviewPng].Checked = !Jpeg;
                MyCheckedArray[Checked_PreviewJpeg].Checked = Jpeg;
                UpdatePreview(true);
            }

            //##########
            //イベント
            //##########
            //Button イベント
            private void Button_ClickEvent(TDButtonControl Sender)
            {
                switch (Sender.Index)
                {
                    case Button_BackColor:ButtonBackColor();return;
                    case Button_PreviewCreate:ButtonPreviewCreate();return;
                    case Button_PreviewImage:
                        // Shows the encoded bytes rather than the loaded image, so the compression
                        // result is what is viewed.
                        TDPictureViewerWindow.ShowDialog(true,false,TDDrawImage.FromByteArray(MyArgs.Main.PreviewByteArray));
                        return;
                    case Button_PreviewEdit:ButtonPreviewEdit();return;
                    case Button_PreviewRemove:ButtonPreviewRemove();return;
                    case Button_IconEdit:ButtonIconEdit();return;
                    case Button_IconInfo:ButtonIconInfo();return;
                    case Button_IconRemove:MyArgs.Main.IconByteArray = null;UpdateIcon();return;
                    case Button_DocumentFactorApply:ButtonDocumentFactorApply();return;
                    case Button_SizeReset:
                        // Resets to the global zoom factor, for example 1.5 shown as 150, and
                        // redraws the value before applying it.
                        MyValueArray[Value_DisplayFactor].Value = (Int32)Math.Round(TDGlobalSetting.ZoomFactor * 100.0d);
                        MyValueArray[Value_DisplayFactor].DrawControl();
                        SetDisplayFactor(TDGlobalSetting.ZoomFactor);
                        return;
                }
            }
            //Value イベント
            private void Value_ValueEvent(TDValueControl Sender,Object Value)
            {
                TDHelpMain Main = MyArgs.Main;
                switch (Sender.Index)
                {
                    // Text values go straight into the document on each value event.
                    case Value_InfoProducer:Main.InfoProducer = (String)Value;return;
                    case Value_InfoInternet:Main.InfoInternet = (String)Value;return;
                    case Value_InfoEMail:Main.InfoEMail = (String)Value;return;
                    // The document factor is ignored here and applied only by the apply button.
                    case Value_DocumentFactor:return;
                    // Percent back to factor: 150 gives 150 / 100.0 = 1.5.
                    case Value_DisplayFactor:SetDisplayFactor((Int32)Value / 100.0d);return;
                }
                // Indices not handled above are borders, which are applied as an ended step.
                Value_StepEvent(true,Sender,Value);
            }
            //Value_Step イベント：Border は一歩ごとに反映
            private void Value_StepEvent(Boolean Ended,TDValueControl Sender,Object Value)
            {
                // Non-border values act only when the step ends, through Value_ValueEvent; borders
                // are applied at every step.
                if (Sender.Index > Value_DirectoryBottom)
                {
                    if (Ended) Value_ValueEvent(Sender,Value);
                    return;
                }
                // Page borders have the lower indices, as InstallBorders fills them; for example
                // index 6 is a directory border and 6 % 4 = 2 selects Top.
                Boolean Page = Sender.Index <= Value_PageBottom;
                // Padding is a struct, so the copy is changed and then assigned back for the
                // document to see the change.
                Padding Padding = Page ? MyArgs.Main.PagePadding : MyArgs.Main.DirectoryPadding;
                Int32 Int32Value = (Int32)Value;
                switch (Sender.Index % 4)
                {
                    case 0:Padding.Left = Int32Value;break;
                    case 1:Padding.Right = Int32Value;break;
                    case 2:Padding.Top = Int32Value;break;
                    default:Padding.Bottom = Int32Value;break;
                }
                if (Page) MyArgs.Main.PagePadding = Padding;
                else MyArgs.Main.DirectoryPadding = Padding;
                // The update names which border set changed, so only that one needs to be redrawn.
                MyArgs.Update(Page ? MiveTixSettingUpdate.PageBorder : MiveTixSettingUpdate.DirectoryBorder);
            }
            //PreviewSlider イベント
            private void PreviewSlider_ChangedEvent(TDSliderBarControl Sender,Int32 Value)
            {
                // Every slider move re-encodes the preview, so the byte size label follows the
                // slider.
                UpdatePreview(true);
            }
            //Checked イベント
            private void Checked_Changed(TDCheckedControl Sender,Boolean Checked)
            {
                switch (Sender.Index)
                {
                    case Checked_BackColor:
                    // Either color checkbox rewrites both document colors from the current button
                    // color.
                    case Checked_WindowColor:CheckedBackColor();return;
                    // Unchecking PNG selects JPEG, and checking it selects PNG.
                    case Checked_PreviewPng:CheckedPreviewFormat(!Checked);return;
                    case Checked_PreviewJpeg:CheckedPreviewFormat(Checked);return;
                    case Checked_DocumentFactor:
                        // The message is shown only when unlocking; locking is silent.
                        if (Checked) TDMessageLineWindow.ShowInformation(MyLanguage[MiveTixLanguage.HelpWriterSettingWindowMessageInfoDocumentFactor]);
                        EnabledDocumentFactor(Checked);
                        return;
                    // These flags are only stored in MyArgs; nothing in this panel acts on them.
                    case Checked_DocumentDirectoryImage:MyArgs.ChangedDocumentDirectoryImages = Checked;return;
                    case Checked_DocumentFieldImage:MyArgs.ChangedDocumentFieldImages = Checked;return;
                    case Checked_ProjectFileFontChanged:MyArgs.ChangedProjectFileFonts = Checked;return;
                }
            }
        }
    }
}
