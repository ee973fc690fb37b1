/*
 * Supplies the help editor's user-interface text in German or English, as eight string arrays, one
 * per screen area, which callers index with the integer constants declared below. The active
 * language is a two-letter code taken from the current culture when the type is first touched.
 * Each array property builds its array on the first read after the code is set, by calling its
 * matching Set method. That method switches on the code: "de" fills German text, and any other
 * value, including null or a code with no branch, fills English. Assigning a new code drops all
 * eight arrays, so the next read of each property rebuilds it in the new language. Every constant
 * group restarts its numbering at 0, so a constant only has meaning with the array whose name
 * carries the same prefix.
 */
using System;

namespace MiveTix
{
	/// <summary>
	/// All members are static, so one language code and one set of cached arrays serve the whole
	/// process. The class declares no instance fields or methods, so an instance would carry no
	/// state of its own.
	/// </summary>
	public class MiveTixLanguage
	{
		/// <summary>
		/// Indices 0 through 48 into HelpWriterPageSettingWindowText. The same numbers recur in
		/// every other group, and they mean different things there. For example, 0 is "ID" here but
		/// "Image" in HelpWriterPageItemWindowText and "Edit Help" in HelpWriterWindowText. Passing
		/// a constant from one group to another group's array therefore gives a wrong but valid
		/// string rather than an error.
		/// </summary>
		public const int HelpWriterPageSettingWindowGroupID = 0;
		public const int HelpWriterPageSettingWindowGroupWidth = 1;
		public const int HelpWriterPageSettingWindowGroupSetting = 2;
		public const int HelpWriterPageSettingWindowGroupDistance = 3;
		public const int HelpWriterPageSettingWindowGroupFrame = 4;
		public const int HelpWriterPageSettingWindowGroupRound = 5;
		public const int HelpWriterPageSettingWindowGroupBorder = 6;
		public const int HelpWriterPageSettingWindowGroupBackground = 7;
		public const int HelpWriterPageSettingWindowGroupShadow = 8;
		public const int HelpWriterPageSettingWindowGroupHorizontal = 9;
		public const int HelpWriterPageSettingWindowGroupVertical = 10;
		public const int HelpWriterPageSettingWindowGroupPicture = 11;
		/// <summary>
		/// Slots 12 to 19 and 20 to 28 often share wording with the group slots above. For example,
		/// LabelLeft at 13 and CheckedHorizontalLeft at 21 both become "Left" or "Links". They are
		/// still separate slots, so each can be re-worded without touching the other.
		/// </summary>
		public const int HelpWriterPageSettingWindowLabelWidth = 12;
		public const int HelpWriterPageSettingWindowLabelLeft = 13;
		public const int HelpWriterPageSettingWindowLabelRight = 14;
		public const int HelpWriterPageSettingWindowLabelTop = 15;
		public const int HelpWriterPageSettingWindowLabelBottom = 16;
		public const int HelpWriterPageSettingWindowLabelImageCount = 17;
		public const int HelpWriterPageSettingWindowLabelImageStartTime = 18;
		public const int HelpWriterPageSettingWindowLabelImageDisplayTime = 19;
		public const int HelpWriterPageSettingWindowCheckedUse = 20;
		/// <summary>
		/// Slots 29 to 31 hold tooltip text for the count, start and display values at 17 to 19.
		/// Both languages state the start and display values in milliseconds, so any control bound
		/// to these slots should accept values in that unit.
		/// </summary>
		public const int HelpWriterPageSettingWindowCheckedHorizontalLeft = 21;
		public const int HelpWriterPageSettingWindowCheckedHorizontalCenter = 22;
		public const int HelpWriterPageSettingWindowCheckedHorizontalRight = 23;
		public const int HelpWriterPageSettingWindowCheckedVerticalTop = 24;
		public const int HelpWriterPageSettingWindowCheckedVerticalCenter = 25;
		public const int HelpWriterPageSettingWindowCheckedVerticalBottom = 26;
		public const int HelpWriterPageSettingWindowCheckedImageForeground = 27;
		public const int HelpWriterPageSettingWindowCheckedImageShadow = 28;
		public const int HelpWriterPageSettingWindowLabelTipImageCount = 29;
		public const int HelpWriterPageSettingWindowLabelTipImageStartTime = 30;
		public const int HelpWriterPageSettingWindowLabelTipImageDisplayTime = 31;
		/// <summary>
		/// Slots 32 to 39 are button tooltips. The two setting entries at 32 and 33 carry the same
		/// wording as slots 15 and 16 of the directory setting group, but they are filled
		/// separately in each Set method. Changing one does not change the other.
		/// </summary>
		public const int HelpWriterPageSettingWindowButtonTipSettingInsert = 32;
		public const int HelpWriterPageSettingWindowButtonTipSettingCopy = 33;
		public const int HelpWriterPageSettingWindowButtonTipImageOpen = 34;
		public const int HelpWriterPageSettingWindowButtonTipImageEdit = 35;
		public const int HelpWriterPageSettingWindowButtonTipImageInfo = 36;
		public const int HelpWriterPageSettingWindowButtonTipImageCut = 37;
		public const int HelpWriterPageSettingWindowButtonTipImageRemove = 38;
		public const int HelpWriterPageSettingWindowButtonTipColor = 39;
		/// <summary>
		/// Slot 48 is the highest index this group uses. HelpWriterPageSettingWindowText is
		/// allocated with 50 entries, so index 49 exists but is never filled and reads as null in
		/// either language.
		/// </summary>
		public const int HelpWriterPageSettingWindowMessageErrorImageOpen = 40;
		public const int HelpWriterPageSettingWindowMessageErrorImageMaxSize = 41;
		public const int HelpWriterPageSettingWindowMessageErrorImageMaxMemory = 42;
		public const int HelpWriterPageSettingWindowMessageQuestionImageCut = 43;
		public const int HelpWriterPageSettingWindowMessageInfoImageSize = 44;
		public const int HelpWriterPageSettingWindowMessageInfoImageDisplaySize = 45;
		public const int HelpWriterPageSettingWindowMessageInfoImageByteSize = 46;
		public const int HelpWriterPageSettingWindowMessageInfoImageTimeInterval = 47;
		public const int HelpWriterPageSettingWindowMessageTipSetting = 48;
		/// <summary>
		/// Indices 0 through 79 into HelpWriterPageItemWindowText. That array is allocated with 85
		/// entries, so indices 80 to 84 are in range but never assigned and return null. A new
		/// constant in this group can take 80 to 84 without resizing the array, as long as both
		/// language branches set it.
		/// </summary>
		public const int HelpWriterPageItemWindowGroupImage = 0;
		public const int HelpWriterPageItemWindowGroupPlayer = 1;
		public const int HelpWriterPageItemWindowGroupText = 2;
		public const int HelpWriterPageItemWindowGroupVarious = 3;
		public const int HelpWriterPageItemWindowButtonTipImageOpen = 4;
		public const int HelpWriterPageItemWindowButtonTipImageEdit = 5;
		public const int HelpWriterPageItemWindowButtonTipImageLanguage = 6;
		public const int HelpWriterPageItemWindowButtonTipImageRefresh = 7;
		public const int HelpWriterPageItemWindowButtonTipImagePreview = 8;
		public const int HelpWriterPageItemWindowButtonTipPlayerOpen = 9;
		public const int HelpWriterPageItemWindowButtonTipPlayerRun = 10;
		public const int HelpWriterPageItemWindowButtonTipPlayerLanguage = 11;
		public const int HelpWriterPageItemWindowButtonTipPlayerPreview = 12;
		public const int HelpWriterPageItemWindowButtonTipPlayerRefresh = 13;
		public const int HelpWriterPageItemWindowButtonTipTextEdit = 14;
		public const int HelpWriterPageItemWindowButtonTipTextLanguage = 15;
		public const int HelpWriterPageItemWindowButtonTipVariousDelete = 16;
		public const int HelpWriterPageItemWindowButtonTipVariousTip = 17;
		public const int HelpWriterPageItemWindowButtonTipVariousLink = 18;
		public const int HelpWriterPageItemWindowButtonTipPlayerColor = 19;
		/// <summary>
		/// Slots 20 and 21 hold plain button captions ("Apply"/"Übernehmen", "Cancel"/"Abbrechen")
		/// rather than tooltips. They sit in the middle of the tooltip and label ranges, so the
		/// numbering does not group entries by control kind.
		/// </summary>
		public const int HelpWriterPageItemWindowButtonApply = 20;
		public const int HelpWriterPageItemWindowButtonCancel = 21;
		public const int HelpWriterPageItemWindowLabelImageSize = 22;
		public const int HelpWriterPageItemWindowLabelTipImageSize = 23;
		public const int HelpWriterPageItemWindowLabelTipImageByteSize = 24;
		public const int HelpWriterPageItemWindowLabelImageCompress = 25;
		public const int HelpWriterPageItemWindowLabelTipImageOriginalSize = 26;
		public const int HelpWriterPageItemWindowLabelPlayerImageSize = 27;
		public const int HelpWriterPageItemWindowLabelTipPlayerImageSize = 28;
		public const int HelpWriterPageItemWindowLabelTipPlayerOriginalSize = 29;
		public const int HelpWriterPageItemWindowLabelPlayerOperation = 30;
		public const int HelpWriterPageItemWindowLabelVariousHover = 31;
		public const int HelpWriterPageItemWindowLabelTipVariousHover = 32;
		public const int HelpWriterPageItemWindowLabelVariousFullscreen = 33;
		public const int HelpWriterPageItemWindowLabelTipVariousFullscreen = 34;
		public const int HelpWriterPageItemWindowLabelVariousTip = 35;
		public const int HelpWriterPageItemWindowLabelTipVariousTip = 36;
		public const int HelpWriterPageItemWindowLabelVariousLink = 37;
		public const int HelpWriterPageItemWindowLabelTipVariousLink = 38;
		public const int HelpWriterPageItemWindowLabelVariousFieldID = 39;
		public const int HelpWriterPageItemWindowLabelTipVariousFieldID = 40;
		public const int HelpWriterPageItemWindowLabelTipImageUrl = 41;
		public const int HelpWriterPageItemWindowLabelTipImageOriginalByteSize = 42;
		public const int HelpWriterPageItemWindowLabelTipPlayerUrl = 43;
		public const int HelpWriterPageItemWindowLabelTipPlayerInfo = 44;
		/// <summary>
		/// Slots 45 to 58 are check-box and text captions. Several carry identical text in both
		/// languages, for example 45 and 48 ("set to"/"einstellen") and 55 and 56 ("Allow
		/// enlargement"). They stay separate entries so the image and player parts of the window
		/// can be re-worded independently.
		/// </summary>
		public const int HelpWriterPageItemWindowCheckedImageResize = 45;
		public const int HelpWriterPageItemWindowCheckedImagePng = 46;
		public const int HelpWriterPageItemWindowCheckedImageJpeg = 47;
		public const int HelpWriterPageItemWindowCheckedPlayerImageResize = 48;
		public const int HelpWriterPageItemWindowCheckedPlayerRepeat = 49;
		public const int HelpWriterPageItemWindowCheckedPlayerPosition = 50;
		public const int HelpWriterPageItemWindowCheckedPlayerVolume = 51;
		public const int HelpWriterPageItemWindowCheckedTextResize = 52;
		public const int HelpWriterPageItemWindowCheckedTipTextResize = 53;
		public const int HelpWriterPageItemWindowCheckedVariousShowHorizontal = 54;
		public const int HelpWriterPageItemWindowCheckedImageExpanded = 55;
		public const int HelpWriterPageItemWindowCheckedPlayerImageExpanded = 56;
		public const int HelpWriterPageItemWindowCheckedVariousFullscreen = 57;
		public const int HelpWriterPageItemWindowCheckedVariousShowVertical = 58;
		/// <summary>
		/// Slot 59 is the tooltip for the JPEG quality slider. Its text names a range of 20 to 100
		/// percent; this class only supplies that wording, and nothing here checks the slider's
		/// actual limits.
		/// </summary>
		public const int HelpWriterPageItemWindowSliderTipImageJpeg = 59;
		public const int HelpWriterPageItemWindowToolButtonTipEmpty = 60;
		public const int HelpWriterPageItemWindowToolButtonTipImage = 61;
		public const int HelpWriterPageItemWindowToolButtonTipPlayer = 62;
		public const int HelpWriterPageItemWindowToolButtonTipText = 63;
		public const int HelpWriterPageItemWindowToolButtonTipFieldSize = 64;
		public const int HelpWriterPageItemWindowToolValueTipFieldWidth = 65;
		public const int HelpWriterPageItemWindowToolValueTipFieldHeight = 66;
		/// <summary>
		/// Slots 67 to 79 hold message text. 67 to 72 are error messages and 73 to 79 are yes/no
		/// questions about deleting content. In English, 67 and 70 have the same wording while
		/// their German texts differ.
		/// </summary>
		public const int HelpWriterPageItemWindowMessageErrorImageLoad = 67;
		public const int HelpWriterPageItemWindowMessageErrorImageFormat = 68;
		public const int HelpWriterPageItemWindowMessageErrorImageDownload = 69;
		public const int HelpWriterPageItemWindowMessageErrorPlayerLoad = 70;
		public const int HelpWriterPageItemWindowMessageErrorPlayerFormat = 71;
		public const int HelpWriterPageItemWindowMessageErrorDownload = 72;
		public const int HelpWriterPageItemWindowMessageQuestionImage = 73;
		public const int HelpWriterPageItemWindowMessageQuestionPlayer = 74;
		public const int HelpWriterPageItemWindowMessageQuestionText = 75;
		public const int HelpWriterPageItemWindowMessageQuestionVarious = 76;
		public const int HelpWriterPageItemWindowMessageQuestionVariousInfo = 77;
		public const int HelpWriterPageItemWindowMessageQuestionVariousUrl = 78;
		public const int HelpWriterPageItemWindowMessageQuestionDelete = 79;
		/// <summary>
		/// Indices 0 through 43 into HelpWriterDirectorySettingWindowText. That array is allocated
		/// with 45 entries, so index 44 is reachable but always null. Group 0 here is "Text", not
		/// "ID", even though both this group and the page setting group describe similar distance,
		/// frame and border settings.
		/// </summary>
		public const int HelpWriterDirectorySettingWindowGroupText = 0;
		public const int HelpWriterDirectorySettingWindowGroupPage = 1;
		public const int HelpWriterDirectorySettingWindowGroupSetting = 2;
		public const int HelpWriterDirectorySettingWindowGroupDistance = 3;
		public const int HelpWriterDirectorySettingWindowGroupFrame = 4;
		public const int HelpWriterDirectorySettingWindowGroupRound = 5;
		public const int HelpWriterDirectorySettingWindowGroupBorder = 6;
		public const int HelpWriterDirectorySettingWindowGroupBackground = 7;
		public const int HelpWriterDirectorySettingWindowGroupShadow = 8;
		public const int HelpWriterDirectorySettingWindowGroupExpanded = 9;
		/// <summary>
		/// Slots 10 to 26 are button tooltips, including four colour buttons (text, border,
		/// background middle/begin/end, shadow). The background middle tip also covers the plain
		/// background colour, which suggests one colour button serves both modes.
		/// </summary>
		public const int HelpWriterDirectorySettingWindowButtonTipTextFont = 10;
		public const int HelpWriterDirectorySettingWindowButtonTipTextLanguage = 11;
		public const int HelpWriterDirectorySettingWindowButtonTipPageNew = 12;
		public const int HelpWriterDirectorySettingWindowButtonTipPageOpen = 13;
		public const int HelpWriterDirectorySettingWindowButtonTipPageRemove = 14;
		public const int HelpWriterDirectorySettingWindowButtonTipSettingInsert = 15;
		public const int HelpWriterDirectorySettingWindowButtonTipSettingCopy = 16;
		public const int HelpWriterDirectorySettingWindowButtonTipExpandedEdit = 17;
		public const int HelpWriterDirectorySettingWindowButtonTipExpandedRefresh = 18;
		public const int HelpWriterDirectorySettingWindowButtonTipExpandedInfo = 19;
		public const int HelpWriterDirectorySettingWindowButtonTipExpandedPlay = 20;
		public const int HelpWriterDirectorySettingWindowButtonTipTextColor = 21;
		public const int HelpWriterDirectorySettingWindowButtonTipBorderColor = 22;
		public const int HelpWriterDirectorySettingWindowButtonTipBackgroundColorMiddle = 23;
		public const int HelpWriterDirectorySettingWindowButtonTipBackgroundColorBegin = 24;
		public const int HelpWriterDirectorySettingWindowButtonTipBackgroundColorEnd = 25;
		public const int HelpWriterDirectorySettingWindowButtonTipShadowColor = 26;
		/// <summary>
		/// Slots 27 to 31 are check-box captions. Four of them (27, 28, 29, 31) carry the same
		/// "use"/"benutzen" text, so only the enclosing group caption tells them apart on screen.
		/// </summary>
		public const int HelpWriterDirectorySettingWindowCheckedRound = 27;
		public const int HelpWriterDirectorySettingWindowCheckedBorder = 28;
		public const int HelpWriterDirectorySettingWindowCheckedBackground = 29;
		public const int HelpWriterDirectorySettingWindowCheckedBackgroundStyle = 30;
		public const int HelpWriterDirectorySettingWindowCheckedShadow = 31;
		/// <summary>
		/// Slots 32 to 37 are value captions and one tooltip. 37 is the tooltip for the count at 36
		/// and says the number of animation images depends on the width.
		/// </summary>
		public const int HelpWriterDirectorySettingWindowValueLeft = 32;
		public const int HelpWriterDirectorySettingWindowValueRight = 33;
		public const int HelpWriterDirectorySettingWindowValueTop = 34;
		public const int HelpWriterDirectorySettingWindowValueBottom = 35;
		public const int HelpWriterDirectorySettingWindowValueExpandedCount = 36;
		public const int HelpWriterDirectorySettingWindowValueTipExpandedCount = 37;
		public const int HelpWriterDirectorySettingWindowMessageQuestionTextLanguage = 38;
		public const int HelpWriterDirectorySettingWindowMessageInfoImageSize = 39;
		public const int HelpWriterDirectorySettingWindowMessageInfoDisplaySize = 40;
		public const int HelpWriterDirectorySettingWindowMessageInfoMemorySize = 41;
		public const int HelpWriterDirectorySettingWindowMessageInfoAnimationsTime = 42;
		/// <summary>
		/// Slot 43 is the error shown when no animation count can be produced. Both languages quote
		/// the range 2 .. 999 as literal text; the range is not computed or checked by this class.
		/// </summary>
		public const int HelpWriterDirectorySettingWindowMessageErrorAnimationsCount = 43;
		/// <summary>
		/// Indices 0 through 50 into HelpWriterSettingWindowText. That array is allocated with 55
		/// entries, so indices 51 to 54 are never filled and read as null.
		/// </summary>
		public const int HelpWriterSettingWindowGroupFolderBorder = 0;
		public const int HelpWriterSettingWindowGroupPageBorder = 1;
		public const int HelpWriterSettingWindowGroupBackground = 2;
		public const int HelpWriterSettingWindowGroupPreview = 3;
		public const int HelpWriterSettingWindowGroupCompany = 4;
		public const int HelpWriterSettingWindowGroupDocumentFactor = 5;
		public const int HelpWriterSettingWindowGroupDisplayFactor = 6;
		public const int HelpWriterSettingWindowGroupProjectFile = 7;
		public const int HelpWriterSettingWindowValueLeft = 8;
		public const int HelpWriterSettingWindowValueRight = 9;
		public const int HelpWriterSettingWindowValueTop = 10;
		public const int HelpWriterSettingWindowValueBottom = 11;
		public const int HelpWriterSettingWindowCheckedBackColor = 12;
		public const int HelpWriterSettingWindowCheckedWindowColor = 13;
		public const int HelpWriterSettingWindowCheckedPreviewPng = 14;
		public const int HelpWriterSettingWindowCheckedPreviewJpeg = 15;
		public const int HelpWriterSettingWindowCheckedPreviewDirectory = 16;
		public const int HelpWriterSettingWindowCheckedPreviewPage = 17;
		public const int HelpWriterSettingWindowCheckedDocumentFactor = 18;
		public const int HelpWriterSettingWindowCheckedDocumentDirectoryImage = 19;
		public const int HelpWriterSettingWindowCheckedDocumentFieldImage = 20;
		public const int HelpWriterSettingWindowCheckedProjectFileFontChanged = 21;
		/// <summary>
		/// Slots 22 to 31 are button tooltips and captions mixed together. 26 ("Create") and 30
		/// ("Apply") are button captions, while the rest are hover tips.
		/// </summary>
		public const int HelpWriterSettingWindowButtonTipBackgroundColor = 22;
		public const int HelpWriterSettingWindowButtonTipPreviewEdit = 23;
		public const int HelpWriterSettingWindowButtonTipPreviewRemove = 24;
		public const int HelpWriterSettingWindowButtonTipPreviewImage = 25;
		public const int HelpWriterSettingWindowButtonPreviewCreate = 26;
		public const int HelpWriterSettingWindowButtonTipIconEdit = 27;
		public const int HelpWriterSettingWindowButtonTipIconInfo = 28;
		public const int HelpWriterSettingWindowButtonTipIconRemove = 29;
		public const int HelpWriterSettingWindowButtonDocumentFactorApply = 30;
		public const int HelpWriterSettingWindowButtonTipSizeReset = 31;
		/// <summary>
		/// Slots 32 to 39 are labels and their tooltips. 35 quotes a maximum symbol size of 120 x
		/// 30 as plain text, and 39 quotes an image quality range of 20 to 100 percent.
		/// </summary>
		public const int HelpWriterSettingWindowLabelTipPreviewSize = 32;
		public const int HelpWriterSettingWindowLabelTipPreviewByteSize = 33;
		public const int HelpWriterSettingWindowLabelSymbol = 34;
		public const int HelpWriterSettingWindowLabelTipSymbol = 35;
		public const int HelpWriterSettingWindowLabelTipIconSize = 36;
		public const int HelpWriterSettingWindowLabelDocumentImages = 37;
		public const int HelpWriterSettingWindowLabelTipDocumentImages = 38;
		public const int HelpWriterSettingWindowSliderTipPreviewImage = 39;
		/// <summary>
		/// Slots 40 to 45 come in caption/tooltip pairs for the producer name, internet address and
		/// contact entries: 40/41, 42/43, 44/45.
		/// </summary>
		public const int HelpWriterSettingWindowValueInfoProducer = 40;
		public const int HelpWriterSettingWindowValueTipInfoProducer = 41;
		public const int HelpWriterSettingWindowValueInfoInternet = 42;
		public const int HelpWriterSettingWindowValueTipInfoInternet = 43;
		public const int HelpWriterSettingWindowValueInfoEMail = 44;
		public const int HelpWriterSettingWindowValueTipInfoEMail = 45;
		/// <summary>
		/// Slots 46 to 50 are message text. 46 to 49 are the four field captions of a symbol
		/// information message, and 50 is a warning shown before the document size is changed.
		/// </summary>
		public const int HelpWriterSettingWindowMessageSymbolInfoImageSize = 46;
		public const int HelpWriterSettingWindowMessageSymbolInfoDisplaySize = 47;
		public const int HelpWriterSettingWindowMessageSymbolInfoMemorySize = 48;
		public const int HelpWriterSettingWindowMessageSymbolInfoPngSize = 49;
		public const int HelpWriterSettingWindowMessageInfoDocumentFactor = 50;
		/// <summary>
		/// Indices 0 through 23 into HelpWriterMemoryWindowText. That array is allocated with 25
		/// entries, so index 24 stays null.
		/// </summary>
		public const int HelpWriterMemoryWindowGroupMemory = 0;
		public const int HelpWriterMemoryWindowGroupField = 1;
		public const int HelpWriterMemoryWindowButtonTipFieldNext = 2;
		public const int HelpWriterMemoryWindowButtonTipFieldLast = 3;
		public const int HelpWriterMemoryWindowButtonTipReader = 4;
		public const int HelpWriterMemoryWindowButtonTipWriter = 5;
		public const int HelpWriterMemoryWindowButtonTipMemory = 6;
		public const int HelpWriterMemoryWindowLabelID = 7;
		/// <summary>
		/// Slots 8 to 16 are column headers of a table, and 17 to 23 are the row captions for the
		/// kinds of stored content (image, sound, video, animation, background, font, preview).
		/// </summary>
		public const int HelpWriterMemoryWindowColumnName = 8;
		public const int HelpWriterMemoryWindowColumnCount = 9;
		public const int HelpWriterMemoryWindowColumnSize = 10;
		public const int HelpWriterMemoryWindowColumnTipSize = 11;
		public const int HelpWriterMemoryWindowColumnDownload = 12;
		public const int HelpWriterMemoryWindowColumnPage = 13;
		public const int HelpWriterMemoryWindowColumnNumberRow = 14;
		public const int HelpWriterMemoryWindowColumnNumberColumn = 15;
		public const int HelpWriterMemoryWindowColumnLanguage = 16;
		public const int HelpWriterMemoryWindowRowImage = 17;
		public const int HelpWriterMemoryWindowRowSound = 18;
		public const int HelpWriterMemoryWindowRowVideo = 19;
		public const int HelpWriterMemoryWindowRowAnimation = 20;
		public const int HelpWriterMemoryWindowRowBackground = 21;
		public const int HelpWriterMemoryWindowRowFont = 22;
		public const int HelpWriterMemoryWindowRowPreview = 23;
		/// <summary>
		/// Indices 0 through 24 into HelpWriterWindowText. That array is allocated with 30 entries,
		/// so indices 25 to 29 are never assigned and return null.
		/// </summary>
		public const int HelpWriterWindowTitle = 0;
		public const int HelpWriterWindowInfoFileWriter = 1;
		public const int HelpWriterWindowInfoFileReader = 2;
		/// <summary>
		/// Slots 3 to 12 are toolbar tooltips, one per toolbar command, in the order new, open,
		/// save, copy, insert, setting, memory, read-only, language, jump back.
		/// </summary>
		public const int HelpWriterWindowToolTipNew = 3;
		public const int HelpWriterWindowToolTipOpen = 4;
		public const int HelpWriterWindowToolTipSave = 5;
		public const int HelpWriterWindowToolTipCopy = 6;
		public const int HelpWriterWindowToolTipInsert = 7;
		public const int HelpWriterWindowToolTipSetting = 8;
		public const int HelpWriterWindowToolTipMemory = 9;
		public const int HelpWriterWindowToolTipReadOnly = 10;
		public const int HelpWriterWindowToolTipLanguage = 11;
		public const int HelpWriterWindowToolTipJumpBack = 12;
		/// <summary>
		/// Slot 13 is "Neutral" in both branches. It is the one entry in this group whose text does
		/// not depend on the language code.
		/// </summary>
		public const int HelpWriterWindowLanguageNeutral = 13;
		/// <summary>
		/// Slots 14 to 21 are load errors, each for a different failure (open, key, size, memory,
		/// version, font type, font memory), with 21 as the general fallback. Slots 22 to 24 are
		/// the save errors, with 24 as the general fallback.
		/// </summary>
		public const int HelpWriterWindowMessageErrorLoadOpen = 14;
		public const int HelpWriterWindowMessageErrorLoadKey = 15;
		public const int HelpWriterWindowMessageErrorLoadSize = 16;
		public const int HelpWriterWindowMessageErrorLoadMemory = 17;
		public const int HelpWriterWindowMessageErrorLoadVersion = 18;
		public const int HelpWriterWindowMessageErrorLoadFontType = 19;
		public const int HelpWriterWindowMessageErrorLoadFontMemory = 20;
		public const int HelpWriterWindowMessageErrorLoadDefault = 21;
		public const int HelpWriterWindowMessageErrorSaveCreate = 22;
		public const int HelpWriterWindowMessageErrorSaveDiskFull = 23;
		public const int HelpWriterWindowMessageErrorSaveDefault = 24;
		/// <summary>
		/// Indices 0 through 6 into HelpWriterDirectoryControlText. That array is allocated with 10
		/// entries, so indices 7 to 9 are null.
		/// </summary>
		public const int HelpWriterDirectoryControlButtonTipRemove = 0;
		public const int HelpWriterDirectoryControlButtonTipSetting = 1;
		public const int HelpWriterDirectoryControlButtonTipOpen = 2;
		public const int HelpWriterDirectoryControlButtonTipInsertChild = 3;
		public const int HelpWriterDirectoryControlButtonTipInsertTop = 4;
		public const int HelpWriterDirectoryControlButtonTipInsertBottom = 5;
		/// <summary>
		/// Slot 6 is the default caption for a newly created outline entry rather than a tooltip.
		/// Changing the language after outlines exist does not rename them, because only the array
		/// is rebuilt.
		/// </summary>
		public const int HelpWriterDirectoryControlTextNewOutline = 6;
		/// <summary>
		/// Indices 0 through 26 into HelpWriterPageControlText. That array is allocated with 30
		/// entries, so indices 27 to 29 are never filled.
		/// </summary>
		public const int HelpWriterPageControlLanguageButtonInsert = 0;
		public const int HelpWriterPageControlLanguageButtonChoose = 1;
		public const int HelpWriterPageControlLanguageButtonDefault = 2;
		public const int HelpWriterPageControlLanguageButtonRemove = 3;
		public const int HelpWriterPageControlLanguageTitle = 4;
		public const int HelpWriterPageControlButtonTipRemove = 5;
		public const int HelpWriterPageControlButtonTipInsertItem = 6;
		public const int HelpWriterPageControlButtonTipInsertTop = 7;
		public const int HelpWriterPageControlButtonTipInsertBottom = 8;
		public const int HelpWriterPageControlButtonTipSetting = 9;
		public const int HelpWriterPageControlButtonTipOpen = 10;
		public const int HelpWriterPageControlButtonTipEdit = 11;
		public const int HelpWriterPageControlButtonTipInsertLeft = 12;
		public const int HelpWriterPageControlButtonTipInsertRight = 13;
		public const int HelpWriterPageControlButtonTipTextLine = 14;
		/// <summary>
		/// Slots 15 to 19 are the player tooltips, and 20 to 25 the fullscreen tooltips. Play,
		/// stop, sound and volume repeat with identical text in both sets, so the inline player and
		/// the fullscreen view can be worded apart later.
		/// </summary>
		public const int HelpWriterPageControlPlayerButtonTipPlay = 15;
		public const int HelpWriterPageControlPlayerButtonTipStop = 16;
		public const int HelpWriterPageControlPlayerButtonTipFullscreen = 17;
		public const int HelpWriterPageControlPlayerButtonTipSound = 18;
		public const int HelpWriterPageControlPlayerButtonTipVolume = 19;
		public const int HelpWriterPageControlFullscreenButtonTipClose = 20;
		public const int HelpWriterPageControlFullscreenButtonTipPlay = 21;
		public const int HelpWriterPageControlFullscreenButtonTipStop = 22;
		public const int HelpWriterPageControlFullscreenButtonTipBack = 23;
		public const int HelpWriterPageControlFullscreenButtonTipSound = 24;
		public const int HelpWriterPageControlFullscreenButtonTipVolume = 25;
		public const int HelpWriterPageControlMessageUrlOpen = 26;
		/// <summary>
		/// Holds the language code that every Set method switches on. The static constructor fills
		/// it from the current culture, and the TwoLetterISOLanguageName setter replaces it. Only
		/// the exact value "de" selects German; every other value selects English.
		/// </summary>
		static String MyTwoLetterISOLanguageName;
		/// <summary>
		/// Cached text for each screen area, one field per array property. A null field means "not
		/// built for the current language yet", and the property getter calls the matching Set
		/// method to fill it.
		/// </summary>
		static String[] MyHelpWriterPageSettingWindowText;
		static String[] MyHelpWriterPageItemWindowText;
		static String[] MyHelpWriterDirectorySettingWindowText;
		static String[] MyHelpWriterSettingWindowText;
		static String[] MyHelpWriterMemoryWindowText;
		static String[] MyHelpWriterWindowText;
		static String[] MyHelpWriterDirectoryControlText;
		static String[] MyHelpWriterPageControlText;

		/// <summary>
		/// Public access to the language code. Reading it returns the stored code; writing it
		/// changes the language for all eight arrays at once.
		/// </summary>
		public static String TwoLetterISOLanguageName
		{
			get
			{
				// Returns the code as stored, even when it has no branch of its own. For example,
				// after assigning "fr" this returns "fr" while every array is filled with English
				// text.
				return MyTwoLetterISOLanguageName;
			}
			// Accepts any string, including null or an empty string, without validation. Each of
			// those reaches the default branch of the switch and so produces English.
			set
			{
				// The value is stored exactly as given. Because a C# switch on strings compares
				// case-sensitively, "DE" or "de-DE" does not match case "de" and yields English;
				// only the lowercase two-letter form selects German.
				MyTwoLetterISOLanguageName = value;
				// Clearing all eight caches, even when the new code equals the old one, makes each
				// property rebuild on its next read. Arrays that callers already hold keep their
				// old text. The Set methods allocate a fresh array when the field is null, so
				// those older references are not overwritten.
				MyHelpWriterPageSettingWindowText = null;
				MyHelpWriterPageItemWindowText = null;
				MyHelpWriterDirectorySettingWindowText = null;
				MyHelpWriterSettingWindowText = null;
				MyHelpWriterMemoryWindowText = null;
				MyHelpWriterWindowText = null;
				MyHelpWriterDirectoryControlText = null;
				MyHelpWriterPageControlText = null;
			}
		}

		/// <summary>
		/// Returns the cached page setting text and builds it on the first read after construction
		/// or after a language change. The same array instance is returned on every read until the
		/// language changes again. A caller that writes into it therefore changes the text every
		/// other reader sees.
		/// </summary>
		public static String[] HelpWriterPageSettingWindowText
		{
			get
			{
				// Example: with the code "de", reading
				// HelpWriterPageSettingWindowText[HelpWriterPageSettingWindowGroupWidth] calls
				// SetHelpWriterPageSettingWindowText once, then returns "Breite". A second read
				// skips the call and returns the same array.
				if(MyHelpWriterPageSettingWindowText == null) SetHelpWriterPageSettingWindowText();
				return MyHelpWriterPageSettingWindowText;
			}
		}

		/// <summary>
		/// Builds on the first read and then returns the same cached array. It is indexed by the
		/// HelpWriterPageItemWindow constants; indices 80 to 84 read as null.
		/// </summary>
		public static String[] HelpWriterPageItemWindowText
		{
			get
			{
				if(MyHelpWriterPageItemWindowText == null) SetHelpWriterPageItemWindowText();
				return MyHelpWriterPageItemWindowText;
			}
		}

		/// <summary>
		/// Builds on the first read and then returns the cached array. It is indexed by the
		/// HelpWriterDirectorySettingWindow constants; index 44 reads as null.
		/// </summary>
		public static String[] HelpWriterDirectorySettingWindowText
		{
			get
			{
				if(MyHelpWriterDirectorySettingWindowText == null) SetHelpWriterDirectorySettingWindowText();
				return MyHelpWriterDirectorySettingWindowText;
			}
		}

		/// <summary>
		/// Builds on the first read and then returns the cached array. It is indexed by the
		/// HelpWriterSettingWindow constants; indices 51 to 54 read as null.
		/// </summary>
		public static String[] HelpWriterSettingWindowText
		{
			get
			{
				if(MyHelpWriterSettingWindowText == null) SetHelpWriterSettingWindowText();
				return MyHelpWriterSettingWindowText;
			}
		}

		/// <summary>
		/// Builds on the first read and then returns the cached array. It is indexed by the
		/// HelpWriterMemoryWindow constants; index 24 reads as null.
		/// </summary>
		public static String[] HelpWriterMemoryWindowText
		{
			get
			{
				if(MyHelpWriterMemoryWindowText == null) SetHelpWriterMemoryWindowText();
				return MyHelpWriterMemoryWindowText;
			}
		}

		/// <summary>
		/// Builds on the first read and then returns the cached array. It is indexed by the
		/// HelpWriterWindow constants. For example, index HelpWriterWindowTitle gives "Hilfe
		/// bearbeiten" under "de" and "Edit Help" otherwise.
		/// </summary>
		public static String[] HelpWriterWindowText
		{
			get
			{
				if(MyHelpWriterWindowText == null) SetHelpWriterWindowText();
				return MyHelpWriterWindowText;
			}
		}

		/// <summary>
		/// Builds on the first read and then returns the cached array. It is indexed by the
		/// HelpWriterDirectoryControl constants; indices 7 to 9 read as null.
		/// </summary>
		public static String[] HelpWriterDirectoryControlText
		{
			get
			{
				if(MyHelpWriterDirectoryControlText == null) SetHelpWriterDirectoryControlText();
				return MyHelpWriterDirectoryControlText;
			}
		}

		/// <summary>
		/// Builds on the first read and then returns the cached array. It is indexed by the
		/// HelpWriterPageControl constants; indices 27 to 29 read as null.
		/// </summary>
		public static String[] HelpWriterPageControlText
		{
			get
			{
				if(MyHelpWriterPageControlText == null) SetHelpWriterPageControlText();
				return MyHelpWriterPageControlText;
			}
		}

		/// <summary>
		/// Runs once, before the first use of any static member of this type. It only sets the
		/// language code, and all cache fields start as null. No text is built until a property is
		/// read.
		/// </summary>
		static MiveTixLanguage()
		{
			// The code is taken once from the culture current at that moment. Later changes to the
			// thread culture are not followed unless TwoLetterISOLanguageName is assigned. For
			// example, cultures "de-DE" and "de-AT" both give "de" and German, while "en-US" gives
			// "en" and falls through to the English branch.
			MyTwoLetterISOLanguageName = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
		}

		/// <summary>
		/// Fills the page setting array for the current language code. It allocates the array when
		/// the cache field is null and then writes every slot from 0 to 48 in the chosen branch.
		/// </summary>
		static void SetHelpWriterPageSettingWindowText()
		{
			String[] StringArrayInUse;

			// Starts from the cached field. When called through the property getter, this field is
			// null, because the getter calls this method only in that case.
			StringArrayInUse = MyHelpWriterPageSettingWindowText;

			// When no array exists, one is created and published to the field before any slot is
			// written. If an array did already exist, its entries would be overwritten in place,
			// changing text for anyone holding that reference.
			if(StringArrayInUse == null)
			{
				// The length 50 must stay above the largest constant of this group, currently 48.
				// Otherwise an assignment below would throw IndexOutOfRangeException. Adding a
				// constant of 50 or more requires raising this number.
				StringArrayInUse = new string[50];
				MyHelpWriterPageSettingWindowText = StringArrayInUse;
			}

			// String switch on the stored code. The German branch and the default branch must
			// assign the same set of slots; a slot set in only one branch stays null in the other
			// language.
			switch(MyTwoLetterISOLanguageName)
			{
				// German branch, reached only when the code equals "de" exactly.
				case "de":
					StringArrayInUse[HelpWriterPageSettingWindowGroupID] = "ID"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupWidth] = "Breite"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupSetting] = "Einstellung"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupDistance] = "Abstand"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupFrame] = "Rahmen"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupRound] = "Rundung"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupBorder] = "Rand"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupBackground] = "Hintergrund"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupShadow] = "Schatten"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupHorizontal] = "Horizontal"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupVertical] = "Vertikal"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupPicture] = "Bild"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowLabelWidth] = "Breite"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelLeft] = "Links"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelRight] = "Rechts"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelTop] = "Oben"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelBottom] = "Unten"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelImageCount] = "Anzahl"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelImageStartTime] = "Start"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelImageDisplayTime] = "Dauer"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedUse] = "benutzen"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedHorizontalLeft] = "Links"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedHorizontalCenter] = "Mitte"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedHorizontalRight] = "Rechts"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedVerticalTop] = "Oben"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedVerticalCenter] = "Mitte"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedVerticalBottom] = "Unten"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedImageForeground] = "Vordergrund"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedImageShadow] = "Schatten"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowLabelTipImageCount] = "Anzahl der Animationsbilder abhängig von der Bildbreite."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageSettingWindowLabelTipImageStartTime] = "Startzeit in Millisekunden."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageSettingWindowLabelTipImageDisplayTime] = "Anzeigedauer in Millisekunden."; /* Punktinformation */

					StringArrayInUse[HelpWriterPageSettingWindowButtonTipSettingInsert] = "Die Standardeinstellung einsetzen";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipSettingCopy] = "Als Standardeinstellung übernehmen";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipImageOpen] = "Bild, Icon, Cursor oder 2DPicture laden.";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipImageEdit] = "Bild bearbeiten";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipImageInfo] = "Bildinformation";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipImageCut] = "Bildrand einfügen oder entfernen.";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipImageRemove] = "Bild entfernen";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipColor] = "Farbe ändern";

					StringArrayInUse[HelpWriterPageSettingWindowMessageErrorImageOpen] = "Die Datei kann als Bild nicht geladen werden.";
					// The 32,000 pixel figure is part of the message text only. This method does
					// not check image sizes, and changing the figure here does not change any
					// limit.
					StringArrayInUse[HelpWriterPageSettingWindowMessageErrorImageMaxSize] = "Die Bildbreite oder Höhe ist größer als 32.000 Pixel.";
					// The 100MB figure appears only in the wording. The check it describes is not
					// made in this class.
					StringArrayInUse[HelpWriterPageSettingWindowMessageErrorImageMaxMemory] = "Das Bild wird größer als 100MB und kann nicht erstellt werden.";
					StringArrayInUse[HelpWriterPageSettingWindowMessageQuestionImageCut] = "Soll das innere Feld auch ausgeschnitten werden?";
					StringArrayInUse[HelpWriterPageSettingWindowMessageInfoImageSize] = "Bildgröße";
					StringArrayInUse[HelpWriterPageSettingWindowMessageInfoImageDisplaySize] = "Anzeigegröße";
					StringArrayInUse[HelpWriterPageSettingWindowMessageInfoImageByteSize] = "Speichergröße";
					StringArrayInUse[HelpWriterPageSettingWindowMessageInfoImageTimeInterval] = "Zeitintervall";
					// Slot 48 is a single comma-separated sentence listing setting kinds. It is
					// kept as one string, so translators must reorder it as a whole.
					StringArrayInUse[HelpWriterPageSettingWindowMessageTipSetting] = "Abstand, Rahmen, Rundung, Rand, Hintergrund, Schatten, Ausrichtungen und alle Farben";

					// Ends the German branch. Without the break, C# would reject the fall-through
					// into default at compile time.
					break;
				// English branch. It is taken for every code other than "de", including null, so
				// English is the fallback for all unsupported cultures.
				default:
					StringArrayInUse[HelpWriterPageSettingWindowGroupID] = "ID"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupWidth] = "Width"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupSetting] = "Setting"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupDistance] = "Distance"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupFrame] = "Frame"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupRound] = "Curve"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupBorder] = "Border"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupBackground] = "Background"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupShadow] = "Shadow"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupHorizontal] = "Horizontal"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupVertical] = "Vertical"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowGroupPicture] = "Picture"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageSettingWindowLabelWidth] = "Width"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelLeft] = "Left"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelRight] = "Right"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelTop] = "Top"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelBottom] = "Bottom"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelImageCount] = "Count"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelImageStartTime] = "Start"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowLabelImageDisplayTime] = "Display"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedUse] = "use"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedHorizontalLeft] = "Left"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedHorizontalCenter] = "Center"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedHorizontalRight] = "Right"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedVerticalTop] = "Top"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedVerticalCenter] = "Center"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedVerticalBottom] = "Bottom"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedImageForeground] = "Foreground"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowCheckedImageShadow] = "Shadow"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageSettingWindowLabelTipImageCount] = "Number of animation images depending on the image width."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageSettingWindowLabelTipImageStartTime] = "Start time in milliseconds."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageSettingWindowLabelTipImageDisplayTime] = "Display time in milliseconds."; /* Punktinformation */

					// The English texts follow the same slot order as the German branch above.
					// Checking both lists side by side is the simplest way to spot a slot filled
					// in only one language.
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipSettingInsert] = "Insert the default";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipSettingCopy] = "Set as default";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipImageOpen] = "Load image, icon, cursor or 2DPicture.";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipImageEdit] = "Edit picture";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipImageInfo] = "Picture information";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipImageCut] = "Insert or remove the picture border.";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipImageRemove] = "Remove picture ";
					StringArrayInUse[HelpWriterPageSettingWindowButtonTipColor] = "Change color";

					StringArrayInUse[HelpWriterPageSettingWindowMessageErrorImageOpen] = "The file can not be loaded as an image.";
					StringArrayInUse[HelpWriterPageSettingWindowMessageErrorImageMaxSize] = "The image width or height is greater than 32,000 pixels.";
					StringArrayInUse[HelpWriterPageSettingWindowMessageErrorImageMaxMemory] = "The image is larger than 100MB, and can not be created.";
					StringArrayInUse[HelpWriterPageSettingWindowMessageQuestionImageCut] = "If the inner field are also cut?";
					StringArrayInUse[HelpWriterPageSettingWindowMessageInfoImageSize] = "Image Size";
					StringArrayInUse[HelpWriterPageSettingWindowMessageInfoImageDisplaySize] = "Display Size";
					StringArrayInUse[HelpWriterPageSettingWindowMessageInfoImageByteSize] = "Memory Size";
					StringArrayInUse[HelpWriterPageSettingWindowMessageInfoImageTimeInterval] = "Time Interval";
					StringArrayInUse[HelpWriterPageSettingWindowMessageTipSetting] = "Distance, frame, round, border, background, shadow, alignments and all colors";

					// Ends the English branch; after this, slot 49 of the array is still null in
					// either language.
					break;

			}
		}

		/// <summary>
		/// Fills the page item array for the current language code, writing slots 0 through 79 in
		/// whichever branch the switch selects.
		/// </summary>
		static void SetHelpWriterPageItemWindowText()
		{
			String[] StringArrayInUse;

			// Reads the cache field; through the getter it is null here, so a new array is
			// allocated below.
			StringArrayInUse = MyHelpWriterPageItemWindowText;

			if(StringArrayInUse == null)
			{
				// The length 85 leaves indices 80 to 84 unused. The largest constant of this
				// group, 79, must stay below 85, or the assignments throw
				// IndexOutOfRangeException.
				StringArrayInUse = new string[85];
				MyHelpWriterPageItemWindowText = StringArrayInUse;
			}

			switch(MyTwoLetterISOLanguageName)
			{
				// German branch for the page item window, reached only for the exact code "de".
				case "de":
					StringArrayInUse[HelpWriterPageItemWindowGroupImage] = "Bild"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageItemWindowGroupPlayer] = "Player"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageItemWindowGroupText] = "Text"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageItemWindowGroupVarious] = "Sonstiges"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipImageOpen] = "Bild auswählen"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipImageEdit] = "Bild bearbeiten"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipImageLanguage] = "Sprachunterstützung aktivieren"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipImageRefresh] = "Original wiederherstellen"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipImagePreview] = "Bildvorschau"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipPlayerOpen] = "Video, Musik oder Animation auswählen"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipPlayerRun] = "Video, Musik oder Animation abspielen"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipPlayerLanguage] = "Sprachunterstützung aktivieren"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipPlayerPreview] = "Vorschaubild aktivieren"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipPlayerRefresh] = "Original wiederherstellen"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipTextEdit] = "Text bearbeiten"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipTextLanguage] = "Sprachunterstützung aktivieren"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipVariousDelete] = "Alle Aktionen zurücksetzten."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipVariousTip] = "Sprachunterstützung aktivieren"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipVariousLink] = "Sprachunterstützung aktivieren"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipPlayerColor] = "Hintergrundfarbe"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonApply] = "Übernehmen";
					StringArrayInUse[HelpWriterPageItemWindowButtonCancel] = "Abbrechen";
					StringArrayInUse[HelpWriterPageItemWindowLabelImageSize] = "Größe"; /* Beschriftungsfeld */
					// The 6000 x 6000 maximum is stated in text only. Nothing in this class limits
					// the width or height, and the same figure repeats in slot 28 at the next
					// matching assignment.
					StringArrayInUse[HelpWriterPageItemWindowLabelTipImageSize] = "Darstellungsgröße in Breite und Höhe mit einem Maximum von 6000 x 6000."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipImageByteSize] = "Speichergröße in Bytes"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelImageCompress] = "Komprimierung"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipImageOriginalSize] = "Bildgröße in Breite und Höhe"; /* Punktinformation */
					
					StringArrayInUse[HelpWriterPageItemWindowLabelPlayerImageSize] = "Größe"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipPlayerImageSize] = "Darstellungsgröße in Breite und Höhe mit einem Maximum von 6000 x 6000."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipPlayerOriginalSize] = "Bildgröße in Breite und Höhe"; /* Punktinformation */

					StringArrayInUse[HelpWriterPageItemWindowLabelPlayerOperation] = "Steuerung"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelVariousHover] = "Feld hervorheben"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipVariousHover] = "Ist der Mauszeiger über dem Feld, wird es in Xn und Yn Werte hervorgehoben."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelVariousFullscreen] = "Vollbild"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipVariousFullscreen] = "Beim Drücken auf das Feld, wird das Bild vergrößert dargestellt."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelVariousTip] = "Information"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipVariousTip] = "Die Information wird angezeigt, wenn der Mauszeiger über dem Feld steht."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelVariousLink] = "Url öffnen"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipVariousLink] = "Die Internetadresse oder der Dateipfad wird beim Drücken auf das Feld geöffnet."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelVariousFieldID] = "Feld ID"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipVariousFieldID] = "Beim Drücken auf das Feld wird das angegebenen Feld horizontal und vertikal zentriert anzeigt."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipImageUrl] = "Dateipfad oder Internetadresse"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipImageOriginalByteSize] = "Speichergröße in Bytes"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipPlayerUrl] = "Dateipfad oder Internetadresse"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipPlayerInfo] = "Format, Abspieldauer in Stunden, Minuten und Sekunden"; /* Punktinformation */
					// Slots 45 to 47 are the image resize and format check boxes. "Png" and "Jpeg"
					// are the same in both branches because they name file formats.
					StringArrayInUse[HelpWriterPageItemWindowCheckedImageResize] = "einstellen"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageItemWindowCheckedImagePng] = "Png"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageItemWindowCheckedImageJpeg] = "Jpeg"; /* Kontrollkästchen */
					
					StringArrayInUse[HelpWriterPageItemWindowCheckedPlayerImageResize] = "einstellen"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageItemWindowCheckedPlayerRepeat] = "Wiederholen"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageItemWindowCheckedPlayerPosition] = "Position"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageItemWindowCheckedPlayerVolume] = "Lautstärke"; /* Kontrollkästchen */

					StringArrayInUse[HelpWriterPageItemWindowCheckedTextResize] = "Textbreite anpassen"; /* Text */
					StringArrayInUse[HelpWriterPageItemWindowCheckedTipTextResize] = "Der Text wird der Feldbreite angepassen."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowCheckedVariousShowHorizontal] = "Horizontal"; /* Text */
					StringArrayInUse[HelpWriterPageItemWindowCheckedImageExpanded] = "Vergrößerung zulassen"; /* Text */
					StringArrayInUse[HelpWriterPageItemWindowCheckedPlayerImageExpanded] = "Vergrößerung zulassen"; /* Text */
					StringArrayInUse[HelpWriterPageItemWindowCheckedVariousFullscreen] = "benutzen"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageItemWindowCheckedVariousShowVertical] = "Vertikal"; /* Text */
					// The 20 to 100 percent range is part of the tooltip text. This method does
					// not set or check any slider limits.
					StringArrayInUse[HelpWriterPageItemWindowSliderTipImageJpeg] = "Bildqualität von 20 bis 100 Prozent";
					StringArrayInUse[HelpWriterPageItemWindowToolButtonTipEmpty] = "Leer"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowToolButtonTipImage] = "Bild"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowToolButtonTipPlayer] = "Player"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowToolButtonTipText] = "Text"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowToolButtonTipFieldSize] = "Darstellungsgröße im Feld in Breite und Höhe"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowToolValueTipFieldWidth] = "Feldbreite"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowToolValueTipFieldHeight] = "Feldhöhe"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowMessageErrorImageLoad] = "Die Datei konnte nicht geladen werden.";
					StringArrayInUse[HelpWriterPageItemWindowMessageErrorImageFormat] = "Die angegebene Datei enthält kein Bild.";
					StringArrayInUse[HelpWriterPageItemWindowMessageErrorImageDownload] = "Die Bildatei konnte nicht heruntergeladen werden.";
					StringArrayInUse[HelpWriterPageItemWindowMessageErrorPlayerLoad] = "Die angegebene Datei konnte nicht geladen werden.";
					StringArrayInUse[HelpWriterPageItemWindowMessageErrorPlayerFormat] = "Die angegebene Datei kann nicht abgespielt werden.";
					StringArrayInUse[HelpWriterPageItemWindowMessageErrorDownload] = "Die Datei konnte nicht heruntergeladen werden.";
					// Slots 73 to 79 are yes/no questions shown before contents are removed. Their
					// text only describes the deletion; the deletion itself happens elsewhere.
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionImage] = "Sollen alle Bilder für die installierten Sprachen gelöscht werden?";
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionPlayer] = "Sollen alle Abspieldateien für die installierten Sprachen gelöscht werden?";
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionText] = "Sollen alle Texte für die installierten Sprachen gelöscht werden?";
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionVarious] = "Sollen alle sonstigen Aktionen gelöscht werden?";
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionVariousInfo] = "Sollen alle sonstigen Informationen gelöscht werden?";
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionVariousUrl] = "Sollen alle sonstigen Urls gelöscht werden?";
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionDelete] = "Alle Inhalte werden gelöscht. Soll das Feld neutralisiert werden?";
					break;
				// English fallback for the page item window, used for any code other than "de",
				// including null.
				default:
					StringArrayInUse[HelpWriterPageItemWindowGroupImage] = "Image"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageItemWindowGroupPlayer] = "Player"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageItemWindowGroupText] = "Text"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageItemWindowGroupVarious] = "Various"; /* Gruppierung */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipImageOpen] = "Choose picture"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipImageEdit] = "Edit picture"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipImageLanguage] = "Activate language support"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipImageRefresh] = "Revert to original"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipImagePreview] = "Preview"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipPlayerOpen] = "Select video, music or animation"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipPlayerRun] = "Play video, music or animation"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipPlayerLanguage] = "Activate language support"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipPlayerPreview] = "Enable preview"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipPlayerRefresh] = "Revert to original"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipTextEdit] = "Edit text"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipTextLanguage] = "Activate language support"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipVariousDelete] = "Reset all actions."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipVariousTip] = "Activate language support"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipVariousLink] = "Activate language support"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonTipPlayerColor] = "Choose background color"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowButtonApply] = "Apply";
					StringArrayInUse[HelpWriterPageItemWindowButtonCancel] = "Cancel";
					StringArrayInUse[HelpWriterPageItemWindowLabelImageSize] = "Size"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipImageSize] = "Display size in width and height with a maximum of 6000 x 6000."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipImageByteSize] = "Memory size in bytes"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelImageCompress] = "Compression"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipImageOriginalSize] = "Image size in width and height"; /* Punktinformation */
					
					StringArrayInUse[HelpWriterPageItemWindowLabelPlayerImageSize] = "Size"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipPlayerImageSize] = "Display size in width and height with a maximum of 6000 x 6000."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipPlayerOriginalSize] = "Image size in width and height"; /* Punktinformation */

					StringArrayInUse[HelpWriterPageItemWindowLabelPlayerOperation] = "Operation"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelVariousHover] = "Hover field"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipVariousHover] = "If the cursor over the field, it is hover values in Xn and Yn."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelVariousFullscreen] = "Fullscreen"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipVariousFullscreen] = "Pressing on the field, the image is enlarged."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelVariousTip] = "Information"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipVariousTip] = "The information is displayed when the mouse pointer is over the field."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelVariousLink] = "Url open"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipVariousLink] = "The Internet address or the file path is opened when pressing on to the field."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelVariousFieldID] = "Field ID"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipVariousFieldID] = "Pressing on the field, the specified field is centered horizontally and vertically displays."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipImageUrl] = "File path or internet address"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipImageOriginalByteSize] = "Memory size in bytes"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipPlayerUrl] = "File path or internet address"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowLabelTipPlayerInfo] = "Format, playing time in hours, minutes and seconds"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowCheckedImageResize] = "set to"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageItemWindowCheckedImagePng] = "Png"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageItemWindowCheckedImageJpeg] = "Jpeg"; /* Kontrollkästchen */
					
					StringArrayInUse[HelpWriterPageItemWindowCheckedPlayerImageResize] = "set to"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageItemWindowCheckedPlayerRepeat] = "Repeat"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageItemWindowCheckedPlayerPosition] = "Position"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageItemWindowCheckedPlayerVolume] = "Volume"; /* Kontrollkästchen */

					StringArrayInUse[HelpWriterPageItemWindowCheckedTextResize] = "Adjust text width"; /* Text */
					StringArrayInUse[HelpWriterPageItemWindowCheckedTipTextResize] = "The text will adjust to the field width."; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowCheckedVariousShowHorizontal] = "Horizontal"; /* Text */
					StringArrayInUse[HelpWriterPageItemWindowCheckedImageExpanded] = "Allow enlargement"; /* Text */
					StringArrayInUse[HelpWriterPageItemWindowCheckedPlayerImageExpanded] = "Allow enlargement"; /* Text */
					StringArrayInUse[HelpWriterPageItemWindowCheckedVariousFullscreen] = "used"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterPageItemWindowCheckedVariousShowVertical] = "Vertical"; /* Text */
					StringArrayInUse[HelpWriterPageItemWindowSliderTipImageJpeg] = "Image quality of 20 to 100 percent";
					StringArrayInUse[HelpWriterPageItemWindowToolButtonTipEmpty] = "Empty"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowToolButtonTipImage] = "Image"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowToolButtonTipPlayer] = "Player"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowToolButtonTipText] = "Text"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowToolButtonTipFieldSize] = "Display size in the field in width and height"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowToolValueTipFieldWidth] = "Field width"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowToolValueTipFieldHeight] = "Field height"; /* Punktinformation */
					StringArrayInUse[HelpWriterPageItemWindowMessageErrorImageLoad] = "The file could not be loaded.";
					StringArrayInUse[HelpWriterPageItemWindowMessageErrorImageFormat] = "The specified file contains no image.";
					StringArrayInUse[HelpWriterPageItemWindowMessageErrorImageDownload] = "The image file could not be downloaded.";
					StringArrayInUse[HelpWriterPageItemWindowMessageErrorPlayerLoad] = "The file could not be loaded.";
					StringArrayInUse[HelpWriterPageItemWindowMessageErrorPlayerFormat] = "The specified file can not be played.";
					StringArrayInUse[HelpWriterPageItemWindowMessageErrorDownload] = "The file could not be downloaded.";
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionImage] = "If all images are deleted for the installed languages?";
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionPlayer] = "If all player data are deleted for the installed languages?";
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionText] = "If all texts are deleted for the installed languages?";
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionVarious] = "If all various actions are deleted?";
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionVariousInfo] = "If all various information is deleted?";
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionVariousUrl] = "If all various URLs are deleted?";
					// Last slot assigned in this branch; indices 80 to 84 remain null in English
					// too.
					StringArrayInUse[HelpWriterPageItemWindowMessageQuestionDelete] = "All contents are deleted. Should the field be neutralized?";
					break;
			}
		}

		/// <summary>
		/// Fills the directory setting array for the current language code, slots 0 through 43.
		/// </summary>
		static void SetHelpWriterDirectorySettingWindowText()
		{
			String[] StringArrayInUse;

			StringArrayInUse = MyHelpWriterDirectorySettingWindowText;

			if(StringArrayInUse == null)
			{
				// The length 45 is one more than the largest constant, 43, so index 44 exists but
				// is never filled.
				StringArrayInUse = new string[45];
				MyHelpWriterDirectorySettingWindowText = StringArrayInUse;
			}

			switch(MyTwoLetterISOLanguageName)
			{
				// German branch for the directory setting window.
				case "de":
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupText] = "Text"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupPage] = "Seite"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupSetting] = "Einstellung"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupDistance] = "Abstand"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupFrame] = "Umrandung"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupRound] = "Rundung"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupBorder] = "Rand"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupBackground] = "Hintergrund"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupShadow] = "Schatten"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupExpanded] = "Erweiterung"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipTextFont] = "Schrift ändern"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipTextLanguage] = "Sprachunterstützung aktivieren"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipPageNew] = "Neue Seite einfügen"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipPageOpen] = "Seite öffnen"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipPageRemove] = "Seite entfernen"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipSettingInsert] = "Die Standardeinstellung einsetzen";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipSettingCopy] = "Als Standardeinstellung übernehmen";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipExpandedEdit] = "Animation bearbeiten";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipExpandedRefresh] = "Animation wiederherstellen";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipExpandedInfo] = "Information über die Animation";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipExpandedPlay] = "Animation starten";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipTextColor] = "Textfarbe ändern";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipBorderColor] = "Randfarbe ändern";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipBackgroundColorMiddle] = "Mittlere Farbe oder Hintergrundfarbe ändern";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipBackgroundColorBegin] = "Obere Farbe ändern";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipBackgroundColorEnd] = "Untere Farbe ändern";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipShadowColor] = "Schattenfarbe ändern";
					StringArrayInUse[HelpWriterDirectorySettingWindowCheckedRound] = "benutzen"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterDirectorySettingWindowCheckedBorder] = "benutzen"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterDirectorySettingWindowCheckedBackground] = "benutzen"; /* Kontrollkästchen */
					// Slot 30 differs from the other check boxes of this group ("Randfarben
					// benutzen" rather than "benutzen"), because it switches between background
					// styles rather than turning a feature on.
					StringArrayInUse[HelpWriterDirectorySettingWindowCheckedBackgroundStyle] = "Randfarben benutzen"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterDirectorySettingWindowCheckedShadow] = "benutzen"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterDirectorySettingWindowValueLeft] = "Links"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowValueRight] = "Rechts"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowValueTop] = "Oben"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowValueBottom] = "Unten"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowValueExpandedCount] = "Anzahl"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowValueTipExpandedCount] = "Anzahl der Animationsbilder abhängig von der Breite"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowMessageQuestionTextLanguage] = "Sollen alle Sprachen gelöscht werden?";
					StringArrayInUse[HelpWriterDirectorySettingWindowMessageInfoImageSize] = "Bildgröße";
					StringArrayInUse[HelpWriterDirectorySettingWindowMessageInfoDisplaySize] = "Anzeigegröße";
					StringArrayInUse[HelpWriterDirectorySettingWindowMessageInfoMemorySize] = "Speichergröße";
					StringArrayInUse[HelpWriterDirectorySettingWindowMessageInfoAnimationsTime] = "Animationszeit";
					// The 2 .. 999 range is written into both language strings. A change to that
					// range must be made in both branches to keep them in step.
					StringArrayInUse[HelpWriterDirectorySettingWindowMessageErrorAnimationsCount] = "Es konnte keine gültige Anzahl (2 .. 999) für die Animation erstellt werden!";
					break;
				// English fallback for the directory setting window, used for every code but "de".
				default:
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupText] = "Text"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupPage] = "Page"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupSetting] = "Setting"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupDistance] = "Distance"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupFrame] = "Frame"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupRound] = "Curve"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupBorder] = "Border"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupBackground] = "Background"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupShadow] = "Shadow"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowGroupExpanded] = "Expanded"; /* Gruppierung */
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipTextFont] = "Change font"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipTextLanguage] = "Activate language support"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipPageNew] = "Insert new page"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipPageOpen] = "Open page"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipPageRemove] = "Remove page"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipSettingInsert] = "Insert the default";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipSettingCopy] = "Set as default";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipExpandedEdit] = "Edit animation";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipExpandedRefresh] = "Restore animation";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipExpandedInfo] = "Information about the animation";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipExpandedPlay] = "Start animation";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipTextColor] = "Change text color";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipBorderColor] = "Change border color";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipBackgroundColorMiddle] = "Change middle color or background color";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipBackgroundColorBegin] = "Change color top";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipBackgroundColorEnd] = "Change color bottom";
					StringArrayInUse[HelpWriterDirectorySettingWindowButtonTipShadowColor] = "Change shadow color";
					StringArrayInUse[HelpWriterDirectorySettingWindowCheckedRound] = "use"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterDirectorySettingWindowCheckedBorder] = "use"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterDirectorySettingWindowCheckedBackground] = "use"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterDirectorySettingWindowCheckedBackgroundStyle] = "Border color use"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterDirectorySettingWindowCheckedShadow] = "use"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterDirectorySettingWindowValueLeft] = "Left"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowValueRight] = "Right"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowValueTop] = "Top"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowValueBottom] = "Bottom"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowValueExpandedCount] = "Count"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowValueTipExpandedCount] = "Number of animation images depends on the width"; /* Punktinformation */
					StringArrayInUse[HelpWriterDirectorySettingWindowMessageQuestionTextLanguage] = "If all languages are deleted?";
					StringArrayInUse[HelpWriterDirectorySettingWindowMessageInfoImageSize] = "Image size";
					StringArrayInUse[HelpWriterDirectorySettingWindowMessageInfoDisplaySize] = "Display size";
					StringArrayInUse[HelpWriterDirectorySettingWindowMessageInfoMemorySize] = "Memory size";
					StringArrayInUse[HelpWriterDirectorySettingWindowMessageInfoAnimationsTime] = "Animation time";
					StringArrayInUse[HelpWriterDirectorySettingWindowMessageErrorAnimationsCount] = "No valid number (2 .. 999) could be created for the animation!";
					break;
			}
		}

		/// <summary>
		/// Fills the setting window array for the current language code, slots 0 through 50.
		/// </summary>
		static void SetHelpWriterSettingWindowText()
		{
			String[] StringArrayInUse;

			StringArrayInUse = MyHelpWriterSettingWindowText;

			if(StringArrayInUse == null)
			{
				// The length 55 leaves indices 51 to 54 unassigned. The largest constant, 50, must
				// stay below this length.
				StringArrayInUse = new string[55];
				MyHelpWriterSettingWindowText = StringArrayInUse;
			}

			switch(MyTwoLetterISOLanguageName)
			{
				// German branch for the setting window.
				case "de":
					StringArrayInUse[HelpWriterSettingWindowGroupFolderBorder] = "Gliederungsrand"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupPageBorder] = "Seitenrand"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupBackground] = "Hintergrund"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupPreview] = "Vorschaubild"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupCompany] = "Hersteller"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupDocumentFactor] = "Dokumentgröße"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupDisplayFactor] = "Darstellungsgröße"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupProjectFile] = "Projektdatei"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowValueLeft] = "Links"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterSettingWindowValueRight] = "Rechts"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterSettingWindowValueTop] = "Oben"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterSettingWindowValueBottom] = "Unten"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterSettingWindowCheckedBackColor] = "benutzen"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedWindowColor] = "Fenster"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedPreviewPng] = "Png"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedPreviewJpeg] = "Jpeg"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedPreviewDirectory] = "Gliederungsansicht"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedPreviewPage] = "Seitenansicht"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedDocumentFactor] = "ändern"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedDocumentDirectoryImage] = "Gliederungen"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedDocumentFieldImage] = "Felder"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedProjectFileFontChanged] = "Schriften austauschen"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowButtonTipBackgroundColor] = "Farbe ändern"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowButtonTipPreviewEdit] = "Bild bearbeiten"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowButtonTipPreviewRemove] = "Bild entfernen"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowButtonTipPreviewImage] = "Bildqualität anzeigen"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowButtonPreviewCreate] = "Erstellen";
					StringArrayInUse[HelpWriterSettingWindowButtonTipIconEdit] = "Bild bearbeiten"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowButtonTipIconInfo] = "Informationen über das Bild";
					StringArrayInUse[HelpWriterSettingWindowButtonTipIconRemove] = "Bild entfernen";
					StringArrayInUse[HelpWriterSettingWindowButtonDocumentFactorApply] = "Anwenden";
					StringArrayInUse[HelpWriterSettingWindowButtonTipSizeReset] = "Die eingestellte Standardgröße wiederherstellen.";
					StringArrayInUse[HelpWriterSettingWindowLabelTipPreviewSize] = "Breite und Höhe"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowLabelTipPreviewByteSize] = "Komprimierte Speichergröße"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowLabelSymbol] = "Symbol"; /* Beschriftungsfeld */
					// The 120 x 30 size appears only inside the tooltip text. No size is enforced
					// here.
					StringArrayInUse[HelpWriterSettingWindowLabelTipSymbol] = "Firmen oder Dokumentsymbol in der maximal darstellbaren Größe 120 x 30"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowLabelTipIconSize] = "Breite und Höhe"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowLabelDocumentImages] = "Bilder";
					StringArrayInUse[HelpWriterSettingWindowLabelTipDocumentImages] = "Bilder und Animationen werden an die neue Dokumentengröße angepasst."; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowSliderTipPreviewImage] = "Bildqualität von 20 bis 100 Prozent";
					StringArrayInUse[HelpWriterSettingWindowValueInfoProducer] = "Name"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowValueTipInfoProducer] = "Ein Firmen oder Herstellername.";
					StringArrayInUse[HelpWriterSettingWindowValueInfoInternet] = "Internet"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowValueTipInfoInternet] = "Eine vollständige Internetadresse.";
					StringArrayInUse[HelpWriterSettingWindowValueInfoEMail] = "Kontakt"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowValueTipInfoEMail] = "Eine E-Mail-Adresse für die Kontaktaufnahme bei weiteren Fragen.";
					StringArrayInUse[HelpWriterSettingWindowMessageSymbolInfoImageSize] = "Bildgröße";
					StringArrayInUse[HelpWriterSettingWindowMessageSymbolInfoDisplaySize] = "Anzeigegröße";
					StringArrayInUse[HelpWriterSettingWindowMessageSymbolInfoMemorySize] = "Speichergröße";
					StringArrayInUse[HelpWriterSettingWindowMessageSymbolInfoPngSize] = "Komprimierung";
					// Slot 50 is the longest message of this group and refers the reader to the
					// help for details before changing document size.
					StringArrayInUse[HelpWriterSettingWindowMessageInfoDocumentFactor] = "Das Ändern der Dokumentengröße kann zu abgerundeten Darstellungswerten führen. Lesen Sie vorher die Hinweise in der Hilfe.";
					break;
				// English fallback for the setting window, used for every code but "de".
				default:
					StringArrayInUse[HelpWriterSettingWindowGroupFolderBorder] = "Outline border"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupPageBorder] = "Page border"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupBackground] = "Background"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupPreview] = "Preview image"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupCompany] = "Producer"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupDocumentFactor] = "Document size"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupDisplayFactor] = "Display size"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowGroupProjectFile] = "Project file"; /* Gruppierung */
					StringArrayInUse[HelpWriterSettingWindowValueLeft] = "Left"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterSettingWindowValueRight] = "Right"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterSettingWindowValueTop] = "Top"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterSettingWindowValueBottom] = "Bottom"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterSettingWindowCheckedBackColor] = "use"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedWindowColor] = "Window"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedPreviewPng] = "Png"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedPreviewJpeg] = "Jpeg"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedPreviewDirectory] = "Outline view"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedPreviewPage] = "Page view"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedDocumentFactor] = "to change"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedDocumentDirectoryImage] = "Outlines"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedDocumentFieldImage] = "Fields"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowCheckedProjectFileFontChanged] = "exchange fonts"; /* Kontrollkästchen */
					StringArrayInUse[HelpWriterSettingWindowButtonTipBackgroundColor] = "Change color"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowButtonTipPreviewEdit] = "Edit picture"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowButtonTipPreviewRemove] = "Remove picture"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowButtonTipPreviewImage] = "Display image quality"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowButtonPreviewCreate] = "Create";
					StringArrayInUse[HelpWriterSettingWindowButtonTipIconEdit] = "Edit picture"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowButtonTipIconInfo] = "Information about the picture";
					StringArrayInUse[HelpWriterSettingWindowButtonTipIconRemove] = "Remove picture";
					StringArrayInUse[HelpWriterSettingWindowButtonDocumentFactorApply] = "Apply";
					StringArrayInUse[HelpWriterSettingWindowButtonTipSizeReset] = "Restore the size specified in the settings.";
					StringArrayInUse[HelpWriterSettingWindowLabelTipPreviewSize] = "Width and height"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowLabelTipPreviewByteSize] = "Compress memory size"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowLabelSymbol] = "Symbol"; /* Beschriftungsfeld */
					StringArrayInUse[HelpWriterSettingWindowLabelTipSymbol] = "Companies or document icon in the maximum displayable size 120 x 30"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowLabelTipIconSize] = "Width and height"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowLabelDocumentImages] = "Images";
					StringArrayInUse[HelpWriterSettingWindowLabelTipDocumentImages] = "Images and animations are adapted to the new document size."; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowSliderTipPreviewImage] = "Image quality of 20 to 100 percent";
					StringArrayInUse[HelpWriterSettingWindowValueInfoProducer] = "Name"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowValueTipInfoProducer] = "A company or manufacturer name.";
					StringArrayInUse[HelpWriterSettingWindowValueInfoInternet] = "Internet"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowValueTipInfoInternet] = "A complete Internet address";
					StringArrayInUse[HelpWriterSettingWindowValueInfoEMail] = "Contact"; /* Punktinformation */
					StringArrayInUse[HelpWriterSettingWindowValueTipInfoEMail] = "An email address for contacting with further questions.";
					StringArrayInUse[HelpWriterSettingWindowMessageSymbolInfoImageSize] = "Image size";
					StringArrayInUse[HelpWriterSettingWindowMessageSymbolInfoDisplaySize] = "Display size";
					StringArrayInUse[HelpWriterSettingWindowMessageSymbolInfoMemorySize] = "Memory size";
					StringArrayInUse[HelpWriterSettingWindowMessageSymbolInfoPngSize] = "Compression";
					StringArrayInUse[HelpWriterSettingWindowMessageInfoDocumentFactor] = "Changing the document size may result in rounded display values. Read the hints in the help first.";
					break;
			}
		}

		/// <summary>
		/// Fills the memory window array for the current language code, slots 0 through 23.
		/// </summary>
		static void SetHelpWriterMemoryWindowText()
		{
			String[] StringArrayInUse;

			StringArrayInUse = MyHelpWriterMemoryWindowText;

			if(StringArrayInUse == null)
			{
				// The length 25 is one more than the largest constant, 23, so index 24 is always
				// null.
				StringArrayInUse = new string[25];
				MyHelpWriterMemoryWindowText = StringArrayInUse;
			}

			switch(MyTwoLetterISOLanguageName)
			{
				// German branch for the memory window.
				case "de":
					StringArrayInUse[HelpWriterMemoryWindowGroupMemory] = "Speicher"; /* Gruppierung */
					StringArrayInUse[HelpWriterMemoryWindowGroupField] = "Feld anzeigen"; /* Gruppierung */
					StringArrayInUse[HelpWriterMemoryWindowButtonTipFieldNext] = "Vorheriges Feld";
					StringArrayInUse[HelpWriterMemoryWindowButtonTipFieldLast] = "Nächstes Feld";
					StringArrayInUse[HelpWriterMemoryWindowButtonTipReader] = "Dateigröße für den Reader";
					StringArrayInUse[HelpWriterMemoryWindowButtonTipWriter] = "Dateigröße für den Writer";
					StringArrayInUse[HelpWriterMemoryWindowButtonTipMemory] = "Arbeitsspeicher für die Darstellung einzelner Seiten";
					StringArrayInUse[HelpWriterMemoryWindowLabelID] = "ID";
					StringArrayInUse[HelpWriterMemoryWindowColumnName] = "Name";
					StringArrayInUse[HelpWriterMemoryWindowColumnCount] = "Anzahl";
					StringArrayInUse[HelpWriterMemoryWindowColumnSize] = "Größe";
					StringArrayInUse[HelpWriterMemoryWindowColumnTipSize] = "Breite und Höhe";
					StringArrayInUse[HelpWriterMemoryWindowColumnDownload] = "Download";
					StringArrayInUse[HelpWriterMemoryWindowColumnPage] = "Seite";
					StringArrayInUse[HelpWriterMemoryWindowColumnNumberRow] = "Zeile";
					StringArrayInUse[HelpWriterMemoryWindowColumnNumberColumn] = "Spalte";
					StringArrayInUse[HelpWriterMemoryWindowColumnLanguage] = "Sprache";
					StringArrayInUse[HelpWriterMemoryWindowRowImage] = "Bild";
					StringArrayInUse[HelpWriterMemoryWindowRowSound] = "Musik";
					StringArrayInUse[HelpWriterMemoryWindowRowVideo] = "Video";
					StringArrayInUse[HelpWriterMemoryWindowRowAnimation] = "Animation";
					StringArrayInUse[HelpWriterMemoryWindowRowBackground] = "Hintergrund";
					StringArrayInUse[HelpWriterMemoryWindowRowFont] = "Schrift";
					StringArrayInUse[HelpWriterMemoryWindowRowPreview] = "Vorschau";
					break;
				// English fallback for the memory window, used for every code but "de".
				default:
					StringArrayInUse[HelpWriterMemoryWindowGroupMemory] = "Memory"; /* Gruppierung */
					StringArrayInUse[HelpWriterMemoryWindowGroupField] = "View field"; /* Gruppierung */
					StringArrayInUse[HelpWriterMemoryWindowButtonTipFieldNext] = "Previous field";
					StringArrayInUse[HelpWriterMemoryWindowButtonTipFieldLast] = "Next field";
					StringArrayInUse[HelpWriterMemoryWindowButtonTipReader] = "File size on Reader";
					StringArrayInUse[HelpWriterMemoryWindowButtonTipWriter] = "File size on Writer";
					StringArrayInUse[HelpWriterMemoryWindowButtonTipMemory] = "Memory for the display of individual pages";
					StringArrayInUse[HelpWriterMemoryWindowLabelID] = "ID";
					StringArrayInUse[HelpWriterMemoryWindowColumnName] = "Name";
					StringArrayInUse[HelpWriterMemoryWindowColumnCount] = "Count";
					StringArrayInUse[HelpWriterMemoryWindowColumnSize] = "Size";
					StringArrayInUse[HelpWriterMemoryWindowColumnTipSize] = "Width and Height";
					StringArrayInUse[HelpWriterMemoryWindowColumnDownload] = "Download";
					StringArrayInUse[HelpWriterMemoryWindowColumnPage] = "Page";
					StringArrayInUse[HelpWriterMemoryWindowColumnNumberRow] = "Row";
					StringArrayInUse[HelpWriterMemoryWindowColumnNumberColumn] = "Column";
					StringArrayInUse[HelpWriterMemoryWindowColumnLanguage] = "Language";
					StringArrayInUse[HelpWriterMemoryWindowRowImage] = "Image";
					StringArrayInUse[HelpWriterMemoryWindowRowSound] = "Sound";
					StringArrayInUse[HelpWriterMemoryWindowRowVideo] = "Video";
					StringArrayInUse[HelpWriterMemoryWindowRowAnimation] = "Animation";
					StringArrayInUse[HelpWriterMemoryWindowRowBackground] = "Background";
					StringArrayInUse[HelpWriterMemoryWindowRowFont] = "Font";
					StringArrayInUse[HelpWriterMemoryWindowRowPreview] = "Preview";
					break;
			}
		}

		/// <summary>
		/// Fills the main window array for the current language code, slots 0 through 24. Unlike
		/// the methods above, it declares and initialises its local array in one statement, with
		/// the same effect.
		/// </summary>
		static void SetHelpWriterWindowText()
		{
			String[] StringArrayInUse = MyHelpWriterWindowText;

			if(StringArrayInUse == null)
			{
				// The length 30 leaves indices 25 to 29 unused. The largest constant, 24, must
				// stay below 30.
				StringArrayInUse = new string[30];
				MyHelpWriterWindowText = StringArrayInUse;
			}

			switch(MyTwoLetterISOLanguageName)
			{
				// German branch for the main window.
				case "de":
					StringArrayInUse[HelpWriterWindowTitle] = "Hilfe bearbeiten";
					StringArrayInUse[HelpWriterWindowInfoFileWriter] = "Dateiformat zum Bearbeiten eines Dokumentes";
					StringArrayInUse[HelpWriterWindowInfoFileReader] = "Dateiformat zum Lesen eines Dokumentes";

					StringArrayInUse[HelpWriterWindowToolTipNew] = "Neues Dokument anlegen";
					StringArrayInUse[HelpWriterWindowToolTipOpen] = "Dokument öffnen";
					StringArrayInUse[HelpWriterWindowToolTipSave] = "Dokument speichern";
					StringArrayInUse[HelpWriterWindowToolTipCopy] = "Gliederung, Seite, Zeile oder Feld in die Zwischenablage kopieren";
					StringArrayInUse[HelpWriterWindowToolTipInsert] = "Aus der Zwischenablage einfügen";
					StringArrayInUse[HelpWriterWindowToolTipSetting] = "Einstellungen";
					StringArrayInUse[HelpWriterWindowToolTipMemory] = "Speicherinformation";
					StringArrayInUse[HelpWriterWindowToolTipReadOnly] = "Lesemodus aktivieren";
					StringArrayInUse[HelpWriterWindowToolTipLanguage] = "Sprache auswählen";
					StringArrayInUse[HelpWriterWindowToolTipJumpBack] = "Zur letzten Seite zurückkehren";

					// Slot 13 gets "Neutral" in the German branch as well, so its text is the same
					// in both languages.
					StringArrayInUse[HelpWriterWindowLanguageNeutral] = "Neutral";

					StringArrayInUse[HelpWriterWindowMessageErrorLoadOpen] = "Die Datei kann zum Lesen nicht geöffnet werden.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadKey] = "Die Datei ist kein Dokument für dieses Programm.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadSize] = "Die Dateigröße entspricht nicht dem Inhalt des Dokuments.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadMemory] = "Die Datei kann voraussichtlich nicht vollständig in den Arbeitsspeicher geladen werden.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadVersion] = "Die Dateiversion kann mit dem Programm nicht geladen werden.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadFontType] = "Eine Schriftart kann nicht benutzt werden. Diese ist auf diesem System nicht vorhanden.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadFontMemory] = "Das Schriftbild kann nicht in den Arbeitsspeicher geladen werden.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadDefault] = "Die Datei konnte nicht geladen werden.";
					StringArrayInUse[HelpWriterWindowMessageErrorSaveCreate] = "Die Datei kann nicht zum Schreiben erstellt oder geöffnet werden.";
					StringArrayInUse[HelpWriterWindowMessageErrorSaveDiskFull] = "Die Datei kann nicht erstellt werden, weil das Laufwerk voll ist.";
					StringArrayInUse[HelpWriterWindowMessageErrorSaveDefault] = "Die Datei kann nicht erstellt werden, weil ein Systemfehler aufgetreten ist.";
					break;
				// English fallback for the main window, used for every code but "de".
				default:
					StringArrayInUse[HelpWriterWindowTitle] = "Edit Help";
					StringArrayInUse[HelpWriterWindowInfoFileWriter] = "File format to edit a document";
					StringArrayInUse[HelpWriterWindowInfoFileReader] = "File format for reading a document";

					StringArrayInUse[HelpWriterWindowToolTipNew] = "Create new document";
					StringArrayInUse[HelpWriterWindowToolTipOpen] = "Open document";
					StringArrayInUse[HelpWriterWindowToolTipSave] = "Save document";
					StringArrayInUse[HelpWriterWindowToolTipCopy] = "Copy outline, page, line or field to the clipboard";
					StringArrayInUse[HelpWriterWindowToolTipInsert] = "Paste from Clipboard";
					StringArrayInUse[HelpWriterWindowToolTipSetting] = "Settings";
					StringArrayInUse[HelpWriterWindowToolTipMemory] = "Memory information";
					StringArrayInUse[HelpWriterWindowToolTipReadOnly] = "Enable read mode";
					StringArrayInUse[HelpWriterWindowToolTipLanguage] = "Choose a language";
					StringArrayInUse[HelpWriterWindowToolTipJumpBack] = "Return to the last page";

					StringArrayInUse[HelpWriterWindowLanguageNeutral] = "Neutral";

					StringArrayInUse[HelpWriterWindowMessageErrorLoadOpen] = "The file can not be opened for reading.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadKey] = "The file is not a document for this program.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadSize] = "The file size does not match the content of the document.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadMemory] = "The file can not expected to be fully loaded into memory.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadVersion] = "The file version can not be loaded with the program.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadFontType] = "A font can not be used. This is not available on this system.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadFontMemory] = "The fontface can not be loaded into memory.";
					StringArrayInUse[HelpWriterWindowMessageErrorLoadDefault] = "The file could not be loaded.";
					StringArrayInUse[HelpWriterWindowMessageErrorSaveCreate] = "The file can not be created or opened for writing.";
					StringArrayInUse[HelpWriterWindowMessageErrorSaveDiskFull] = "The file can not be created because the disk is full.";
					StringArrayInUse[HelpWriterWindowMessageErrorSaveDefault] = "The file can not be created because a system error occurred.";
					break;
			}
		}

		/// <summary>
		/// Fills the directory control array for the current language code, slots 0 through 6.
		/// </summary>
		static void SetHelpWriterDirectoryControlText()
		{
			String[] StringArrayInUse = MyHelpWriterDirectoryControlText;

			if(StringArrayInUse == null)
			{
				// The length 10 is well above the largest constant, 6, so indices 7 to 9 are
				// always null.
				StringArrayInUse = new string[10];
				MyHelpWriterDirectoryControlText = StringArrayInUse;
			}

			switch(MyTwoLetterISOLanguageName)
			{
				// German branch for the directory control.
				case "de":
					StringArrayInUse[HelpWriterDirectoryControlButtonTipRemove] = "Gliederung entfernen";
					StringArrayInUse[HelpWriterDirectoryControlButtonTipSetting] = "Einstellungen öffnen";
					StringArrayInUse[HelpWriterDirectoryControlButtonTipOpen] = "Seite anzeigen";
					StringArrayInUse[HelpWriterDirectoryControlButtonTipInsertChild] = "Unterordner hinzufügen";
					StringArrayInUse[HelpWriterDirectoryControlButtonTipInsertTop] = "Gliederung oberhalb einfügen";
					StringArrayInUse[HelpWriterDirectoryControlButtonTipInsertBottom] = "Gliederung unterhalb einfügen";
					StringArrayInUse[HelpWriterDirectoryControlTextNewOutline] = "Neue Gliederung";
					break;
				// English fallback for the directory control, used for every code but "de".
				default:
					StringArrayInUse[HelpWriterDirectoryControlButtonTipRemove] = "Remove outline";
					StringArrayInUse[HelpWriterDirectoryControlButtonTipSetting] = "Open settings";
					StringArrayInUse[HelpWriterDirectoryControlButtonTipOpen] = "Display page";
					StringArrayInUse[HelpWriterDirectoryControlButtonTipInsertChild] = "Add subfolders";
					StringArrayInUse[HelpWriterDirectoryControlButtonTipInsertTop] = "Insert outline above";
					StringArrayInUse[HelpWriterDirectoryControlButtonTipInsertBottom] = "Insert outline below";
					StringArrayInUse[HelpWriterDirectoryControlTextNewOutline] = "New Outline";
					break;
			}
		}

		/// <summary>
		/// Fills the page control array for the current language code, slots 0 through 26.
		/// </summary>
		static void SetHelpWriterPageControlText()
		{
			String[] StringArrayInUse = MyHelpWriterPageControlText;

			if(StringArrayInUse == null)
			{
				// The length 30 leaves indices 27 to 29 unused. The largest constant, 26, must
				// stay below 30.
				StringArrayInUse = new string[30];
				MyHelpWriterPageControlText = StringArrayInUse;
			}

			switch(MyTwoLetterISOLanguageName)
			{
				// German branch for the page control.
				case "de":
					StringArrayInUse[HelpWriterPageControlLanguageButtonInsert] = "Hinzufügen";
					StringArrayInUse[HelpWriterPageControlLanguageButtonChoose] = "Auswählen";
					StringArrayInUse[HelpWriterPageControlLanguageButtonDefault] = "Standard";
					StringArrayInUse[HelpWriterPageControlLanguageButtonRemove] = "Entfernen";
					StringArrayInUse[HelpWriterPageControlLanguageTitle] = "Sprache";
					StringArrayInUse[HelpWriterPageControlButtonTipRemove] = "Entfernen";
					StringArrayInUse[HelpWriterPageControlButtonTipInsertItem] = "Feld einfügen";
					StringArrayInUse[HelpWriterPageControlButtonTipInsertTop] = "Eine neue Zeile oberhalb einfügen.";
					StringArrayInUse[HelpWriterPageControlButtonTipInsertBottom] = "Eine neue Zeile unterhalb einfügen.";
					StringArrayInUse[HelpWriterPageControlButtonTipSetting] = "Einstellungen";
					StringArrayInUse[HelpWriterPageControlButtonTipOpen] = "Feld öffnen";
					StringArrayInUse[HelpWriterPageControlButtonTipEdit] = "Feld bearbeiten";
					StringArrayInUse[HelpWriterPageControlButtonTipInsertLeft] = "Ein leeres Feld links einfügen.";
					StringArrayInUse[HelpWriterPageControlButtonTipInsertRight] = "Ein leeres Feld rechts einfügen.";
					StringArrayInUse[HelpWriterPageControlButtonTipTextLine] = "Das Feld wird als Textzeile angepassen.";
					StringArrayInUse[HelpWriterPageControlPlayerButtonTipPlay] = "Abspielen oder Pause";
					StringArrayInUse[HelpWriterPageControlPlayerButtonTipStop] = "Anhalten";
					StringArrayInUse[HelpWriterPageControlPlayerButtonTipFullscreen] = "Vollbild anzeigen";
					StringArrayInUse[HelpWriterPageControlPlayerButtonTipSound] = "Lautlose oder Musik hören";
					StringArrayInUse[HelpWriterPageControlPlayerButtonTipVolume] = "Lautstärke einstellen";
					StringArrayInUse[HelpWriterPageControlFullscreenButtonTipClose] = "Zurückkehren";
					StringArrayInUse[HelpWriterPageControlFullscreenButtonTipPlay] = "Abspielen oder Pause";
					StringArrayInUse[HelpWriterPageControlFullscreenButtonTipStop] = "Anhalten";
					StringArrayInUse[HelpWriterPageControlFullscreenButtonTipBack] = "In die Normalansicht zurück";
					StringArrayInUse[HelpWriterPageControlFullscreenButtonTipSound] = "Lautlose oder Musik hören";
					StringArrayInUse[HelpWriterPageControlFullscreenButtonTipVolume] = "Lautstärke einstellen";
					// Slot 26 is phrased as a question ("Url öffnen?" / "Open Url?"), so it is
					// presumably used as a confirmation prompt rather than a tooltip.
					StringArrayInUse[HelpWriterPageControlMessageUrlOpen] = "Url öffnen?";
					break;
				// English fallback for the page control, used for every code but "de". After this
				// branch, slots 27 to 29 of the array are still null.
				default:
					StringArrayInUse[HelpWriterPageControlLanguageButtonInsert] = "Add";
					StringArrayInUse[HelpWriterPageControlLanguageButtonChoose] = "Choose";
					StringArrayInUse[HelpWriterPageControlLanguageButtonDefault] = "Default";
					StringArrayInUse[HelpWriterPageControlLanguageButtonRemove] = "Remove";
					StringArrayInUse[HelpWriterPageControlLanguageTitle] = "Language";
					StringArrayInUse[HelpWriterPageControlButtonTipRemove] = "Remove";
					StringArrayInUse[HelpWriterPageControlButtonTipInsertItem] = "Insert field";
					StringArrayInUse[HelpWriterPageControlButtonTipInsertTop] = "Above to insert a new row.";
					StringArrayInUse[HelpWriterPageControlButtonTipInsertBottom] = "Below to insert a new row.";
					StringArrayInUse[HelpWriterPageControlButtonTipSetting] = "Setting";
					StringArrayInUse[HelpWriterPageControlButtonTipOpen] = "Open field";
					StringArrayInUse[HelpWriterPageControlButtonTipEdit] = "Edit field";
					StringArrayInUse[HelpWriterPageControlButtonTipInsertLeft] = "Insert a empty field to the left.";
					StringArrayInUse[HelpWriterPageControlButtonTipInsertRight] = "Insert a empty field to the right.";
					StringArrayInUse[HelpWriterPageControlButtonTipTextLine] = "The field is adapted as a text line.";
					StringArrayInUse[HelpWriterPageControlPlayerButtonTipPlay] = "Play or Pause";
					StringArrayInUse[HelpWriterPageControlPlayerButtonTipStop] = "Stop";
					StringArrayInUse[HelpWriterPageControlPlayerButtonTipFullscreen] = "View Full Screen";
					StringArrayInUse[HelpWriterPageControlPlayerButtonTipSound] = "Silent or listen to music";
					StringArrayInUse[HelpWriterPageControlPlayerButtonTipVolume] = "Adjusting the volume";
					StringArrayInUse[HelpWriterPageControlFullscreenButtonTipClose] = "Return";
					StringArrayInUse[HelpWriterPageControlFullscreenButtonTipPlay] = "Play or Pause";
					StringArrayInUse[HelpWriterPageControlFullscreenButtonTipStop] = "Stop";
					StringArrayInUse[HelpWriterPageControlFullscreenButtonTipBack] = "In the normal view return";
					StringArrayInUse[HelpWriterPageControlFullscreenButtonTipSound] = "Silent or listen to music";
					StringArrayInUse[HelpWriterPageControlFullscreenButtonTipVolume] = "Adjusting the volume";
					StringArrayInUse[HelpWriterPageControlMessageUrlOpen] = "Open Url?";
					break;
			}
		}

	}
}
