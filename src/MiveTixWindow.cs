/*
 * Builds and runs the main window of a two-dimensional help document editor: a directory control
 * in the splitter area and a page control in the main area, both bound to the single TDHelpMain
 * document held in MyMainItem. Run sets up the UI language, then either shows a help message or
 * builds the window, calls Install with the command line to load or create a document, and runs
 * the message loop. Toolbar clicks reach MainControl_ToolClickEvent and are routed by symbol ID to
 * the Tool methods, while the setting, memory and save dialogs call back through the UpdateEvent
 * of their args objects. Copy and Insert move directories, pages, lines and items through the
 * clipboard together with the source document's language dictionary, which Insert reconciles with
 * the current document's languages. Preferences such as paths, save choices, splitter factors and
 * window size are kept in the MySetting module.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TDDraw;
using TDDrawUser;
using TDPicturePaint;
using TDMediaPlayer;
using IOSystem;

namespace MiveTix
{
    public class MiveTixWindow
    {
        /// <summary>
        /// Tool identifiers, each passed as both ID arguments when its button is created and
        /// matched again in MainControl_ToolClickEvent. The values must stay unique; the order of
        /// buttons on the toolbar comes from the call order in InstallMain, not from these numbers.
        /// </summary>
        private const int Symbol_New = 0;
        private const int Symbol_Open = 1;
        private const int Symbol_Save = 2;
        private const int Symbol_Copy = 3;
        private const int Symbol_Insert = 4;
        private const int Symbol_ReadOnly = 5;
        private const int Symbol_Setting = 6;
        private const int Symbol_Memory = 7;
        private const int Symbol_Language = 8;
        private const int Symbol_JumpBack = 9;

        /// <summary>
        /// Outer window, created in the constructor only after InstallMain, because its device is
        /// handed MyMainControl as its main control.
        /// </summary>
        private TDWindowUser MyWindow;
        /// <summary>
        /// Frame hosting the toolbar, the page control as main control and the directory control as
        /// splitter control.
        /// </summary>
        private TDMainFrameControl MyMainControl;

        /// <summary>
        /// Button handles are kept so their Enabled state can be switched later by EnabledWriter,
        /// ToolReadOnly, RemoveJumpBack and MainControl_ClipboardEvent.
        /// </summary>
        private TDMainToolItem MyToolNew;
        private TDMainToolItem MyToolOpen;
        private TDMainToolItem MyToolSave;
        private TDMainToolItem MyToolCopy;
        private TDMainToolItem MyToolInsert;
        private TDMainToolItem MyToolSetting;
        private TDMainToolItem MyToolMemory;
        private TDMainToolItem MyToolReadOnly;
        private TDMainToolItem MyToolJumpBack;
        private TDMainToolItem MyToolLanguage;

        /// <summary>
        /// Settings module "MiveTixWindow": read in the constructor, InstallMain and InstallSize,
        /// written by ToolOpen, ToolSave and MainControl_CloseEvent.
        /// </summary>
        private TDSetting MySetting;

        private MiveTixDirectoryControl MyDirectory;
        private MiveTixPageControl MyPage;

        /// <summary>
        /// The document being edited. LoadFile and ToolNew replace it as a whole, and nearly every
        /// Tool, Setting and event method reads it, so Install must have set it before any user
        /// event can run.
        /// </summary>
        private TDHelpMain MyMainItem;

        /// <summary>
        /// Save dialog state; its FilePath follows the last successfully loaded file, and the
        /// choices made in it are written back to the settings in ToolSave.
        /// </summary>
        private TDThumbnailSaveArgs MySaveArgs;
        /// <summary>
        /// Last path chosen in the open dialog or given on the command line; starts as the stored
        /// value or the personal folder.
        /// </summary>
        private string MyLoadPath;

        /// <summary>
        /// Shared with the setting dialog: ToolSetting fills Main and UseWriteable before showing
        /// it, and its UpdateEvent drives the Setting methods of this class while the dialog is
        /// open.
        /// </summary>
        private MiveTixSettingArgs MySettingArgs;
        /// <summary>
        /// Shared with the memory dialog; ToolMemory fills Main, and selections made in the dialog
        /// come back through MemoryArgs_UpdateEvent.
        /// </summary>
        private MiveTixMemoryArgs MyMemoryArgs;

        /// <summary>
        /// Localized texts addressed by position: index 0 is the window title, 1 and 2 describe the
        /// file formats, 3 to 12 are tool tips, 13 is the neutral language label, 14 to 21 are load
        /// errors and 22 to 24 are save errors.
        /// </summary>
        private string[] MyLanguage;
        private string MyLanguageNeutral;

        /// <summary>
        /// Jump-back target: Page_ShowFieldEvent stores the current directory and scroll position
        /// here before navigating to a field, ToolJumpBack returns to them, and RemoveJumpBack
        /// clears the item and disables the button.
        /// </summary>
        private TDHelpDirectoryItem MyJumpBackDirectoryItem;
        private Point MyJumpBackScrollPos;

        /// <summary>
        /// Gives access to the outer window built by the constructor.
        /// </summary>
        public TDWindowUser WindowUser
        {
            get
            {
                return MyWindow;
            }
        }

        /// <summary>
        /// The order of steps matters: texts come first because format names and tool tips use
        /// them, the settings module before the save args that read saved choices, InstallMain
        /// before the window because the window device takes MyMainControl, and InstallSize last
        /// since it sizes that device. No document exists after construction; Install must be
        /// called before the window runs.
        /// </summary>
        public MiveTixWindow()
        {
            MyLanguage = MiveTixLanguage.HelpWriterWindowText;
            // Label shown on the language button whenever no language is active.
            MyLanguageNeutral = MyLanguage[13];

            MySetting = TDSetting.GetModuleAlways("MiveTixWindow");
            // Falls back to the user's personal folder when no load path has been stored yet.
            MyLoadPath = MySetting.GetString("LoadPath" , System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));

            MySaveArgs = new TDThumbnailSaveArgs();
            // The handler measures the document size on demand while the save dialog is open.
            MySaveArgs.UpdateEvent += new TDThumbnailSaveArgs.UpdateHandle(SaveArgs_UpdateEvent);
            // The order of AddFormat calls fixes FormatIndex: 0 for .tdhw and 1 for .tdhr, which
            // ToolSave and SaveArgs_UpdateEvent turn into the writer flag.
            MySaveArgs.AddFormat("Two Dimensional Help Writer" , ".tdhw" , MyLanguage[1]);
            MySaveArgs.AddFormat("Two Dimensional Help Reader" , ".tdhr" , MyLanguage[2]);
            // Restores split, backup and save path choices that ToolSave stored; missing values
            // take the defaults written here.
            MySaveArgs.Install(
                MySetting.GetBoolean("SplitSelect" , true) ,
                true ,
                MySetting.GetBoolean("BackupSelect" , true) ,
                MySetting.GetString("BackupText" , null) ,
                TDThumbnailSaveDefault.ComputerTop ,
                null ,
                0 ,
                MySetting.GetString("SavePath" , null)
                );

            MySettingArgs = new MiveTixSettingArgs();
            // Font flag persisted in MainControl_CloseEvent and passed to TDHelpMain.Load by
            // LoadFile.
            MySettingArgs.ChangedProjectFileFonts = MySetting.GetBoolean("SettingProjectFileFontChanged" , false);
            MySettingArgs.UpdateEvent += new MiveTixSettingArgs.UpdateHandle(SettingArgs_UpdateEvent);

            MyMemoryArgs = new MiveTixMemoryArgs();
            MyMemoryArgs.UpdateEvent += new MiveTixMemoryArgs.UpdateHandle(MemoryArgs_UpdateEvent);

            InstallMain();

            MyWindow = new TDWindowUser(MyLanguage[0]);
            MyWindow.Icon = Properties.Resources.IconHelpWriterWindow;

            MyWindow.ShowIcon = true;
            MyWindow.ShowInTaskbar = true;
            // With the clipboard viewer on, the frame raises ClipboardEvent, which switches the
            // Insert button on or off.
            MyWindow.Device.UseClipboardViewer = true;
            MyWindow.Device.MainControl = MyMainControl;

            InstallSize();
        }

        /// <summary>
        /// Builds the frame, toolbar and both content controls and wires their events. The toolbar
        /// layout follows the call order: New, Open, Save, a gap, Copy, Insert, Setting, Memory, a
        /// gap, then ReadOnly, JumpBack and the language button.
        /// </summary>
        private void InstallMain()
        {
            MyMainControl = new TDMainFrameControl(true , true , true , true , 250);
            MyMainControl.CloseEvent += new TDMainFrameControl.CloseHandle(MainControl_CloseEvent);
            MyMainControl.ClickEvent += new TDMainFrameControl.ClickHandle(MainControl_ClickEvent);
            MyMainControl.ToolClickEvent += new TDMainFrameControl.ToolClickHandle(MainControl_ToolClickEvent);
            MyMainControl.ClipboardEvent += new TDMainFrameControl.ClipboardHandle(MainControl_ClipboardEvent);

            MyMainControl.UseButtonApply = false;
            // The application image is picked from three resolutions by the global zoom.
            MyMainControl.MainImage = TDGlobalSetting.ZoomImage(Properties.Resources.ImageSoftwareSmall , Properties.Resources.ImageSoftwareMiddle , Properties.Resources.ImageSoftwareLarge , 120 , 29);
            MyMainControl.MainImageMode = MyMainControl.MainImage.GetDrawMode();
            MyMainControl.ToolImage = TDGlobalSetting.ZoomImage(Properties.Resources.ImageHelpWriterWindowSmall , Properties.Resources.ImageHelpWriterWindowMiddle , Properties.Resources.ImageHelpWriterWindowLarge , 20 , 20);
            MyMainControl.ToolImageSize = TDGlobalSetting.ZoomSize(20 , 20);

            MyMainControl.InfoArgs.AddProgramInfo("MiveTix" , "98cc4b99-8821-47aa-ba39-efdccc6de1a3");
            MyMainControl.InfoArgs.AddFileExtension("Two Dimensional Help Writer" , ".tdhw" , MyLanguage[1]);
            MyMainControl.InfoArgs.AddFileExtension("Two Dimensional Help Reader" , ".tdhr" , MyLanguage[2]);

            MyToolNew = MyMainControl.AddToolImageButton(true , false , Symbol_New , Symbol_New , MyLanguage[3]);
            MyToolOpen = MyMainControl.AddToolImageButton(true , false , Symbol_Open , Symbol_Open , MyLanguage[4]);
            MyToolSave = MyMainControl.AddToolImageButton(true , false , Symbol_Save , Symbol_Save , MyLanguage[5]);
            MyMainControl.AddToolEmpty();
            MyToolCopy = MyMainControl.AddToolImageButton(true , false , Symbol_Copy , Symbol_Copy , MyLanguage[6]);
            MyToolInsert = MyMainControl.AddToolImageButton(true , false , Symbol_Insert , Symbol_Insert , MyLanguage[7]);
            MyToolSetting = MyMainControl.AddToolImageButton(true , false , Symbol_Setting , Symbol_Setting , MyLanguage[8]);
            MyToolMemory = MyMainControl.AddToolImageButton(true , false , Symbol_Memory , Symbol_Memory , MyLanguage[9]);
            MyMainControl.AddToolEmpty();
            // ReadOnly and the language button are created with the second flag true; their Select
            // state is what MainControl_ToolClickEvent hands to ToolReadOnly and ToolLanguage.
            MyToolReadOnly = MyMainControl.AddToolImageButton(true , true , Symbol_ReadOnly , Symbol_ReadOnly , MyLanguage[10]);
            MyToolJumpBack = MyMainControl.AddToolImageButton(true , false , Symbol_JumpBack , Symbol_JumpBack , MyLanguage[12]);
            // The language button carries text as well as an image; it starts with the neutral
            // label and ToolUpdateLanguage later swaps in a language name.
            MyToolLanguage = MyMainControl.AddToolImageTextButton(true , true , Symbol_Language , Symbol_Language , MyLanguageNeutral , 4292106004u , MyLanguage[11]);

            // The directory scrolls inside the splitter area, while the page uses the frame's main
            // scroll, whose position ToolJumpBack and Page_ShowFieldEvent read and restore.
            MyDirectory = new MiveTixDirectoryControl(new TDSpliterScroll(MyMainControl));
            MyDirectory.SelectEvent += new MiveTixDirectoryControl.SelectHandle(Directory_SelectEvent);
            MyDirectory.PageEvent += new MiveTixDirectoryControl.PageHandle(Directory_PageEvent);
            MyDirectory.OpenEvent += new MiveTixDirectoryControl.OpenHandle(Directory_OpenEvent);

            MyPage = new MiveTixPageControl(new TDMainScroll(MyMainControl));
            MyPage.SelectEvent += new MiveTixPageControl.SelectHandle(Page_SelectEvent);
            MyPage.ShowFieldEvent += new MiveTixPageControl.ShowFieldHandle(Page_ShowFieldEvent);
            MyPage.LanguageChooseEvent += new MiveTixPageControl.LanguageHandle(Page_LanguageChooseEvent);
            MyPage.LanguageDisplayEvent += new MiveTixPageControl.LanguageHandle(Page_LanguageDisplayEvent);
            MyPage.LanguageRemoveEvent += new MiveTixPageControl.LanguageHandle(Page_LanguageRemoveEvent);

            // Both factors are read with bounds 0.0 and 1.0 and a default of 0.3, and
            // MainControl_CloseEvent writes them back.
            MyMainControl.SpliterFactor = MySetting.GetDouble("SpliterFactor" , 0.0 , 1.0 , 0.3);
            MyMainControl.SpliterFactorLast = MySetting.GetDouble("SpliterFactorLast" , 0.0 , 1.0 , 0.3);

            MyMainControl.MainControl = MyPage;
            MyMainControl.SpliterControl = MyDirectory;
        }

        /// <summary>
        /// Starts from a reference size with 50 pixel padding around the frame's minimum size, lets
        /// the stored width and height replace it with bounds from the minimum up to 16000, passes
        /// the result through GetReferenceWindowSize once more with 20, and resizes the device at
        /// position 0,0 with the frame's region.
        /// </summary>
        private void InstallSize()
        {
            Size MinSize = MyMainControl.MinimumSize;
            Size NewSize = TDWindowUser.GetReferenceWindowSize(new Padding(50 , 50 , 50 , 50) , MinSize);
            NewSize.Width = MySetting.GetInt32("WindowWidth" , MinSize.Width , 16000 , NewSize.Width);
            NewSize.Height = MySetting.GetInt32("WindowHeight" , MinSize.Height , 16000 , NewSize.Height);
            NewSize = TDWindowUser.GetReferenceWindowSize(NewSize , MinSize , 20);

            MyWindow.Device.MinimumSize = MinSize;
            MyWindow.Device.Region = MyMainControl.Region;
            MyWindow.Device.ResizeWindow(0 , 0 , NewSize.Width , NewSize.Height);
        }

        /// <summary>
        /// With a file path given, a successful LoadFile installs everything and the method returns
        /// early; a missing path or a failed load falls through to an empty new document with
        /// JumpBack disabled. On both routes, when ShowWindow is set, the OpenEvent handler is
        /// attached and the window device is made modal.
        /// </summary>
        private void Install(TDCommandLine Command)
        {
            if (Command.FilePath != null)
            {
                if (LoadFile(Command.FilePath) == true)
                {
                    // The path becomes both the start folder of the next open dialog and the save
                    // default, but unlike ToolOpen it is not written to the settings here.
                    MyLoadPath = Command.FilePath;
                    MySaveArgs.FilePath = MyLoadPath;

                    if (TDGlobalSetting.ShowWindow == true)
                    {
                        MyMainControl.OpenEvent += new TDMainFrameControl.OpenHandle(MainControl_OpenEvent);

                        MyWindow.Device.UseModal = true;
                    }

                    return;
                }
            }

            // New document with the global zoom factor for both arguments, the same as ToolNew
            // uses.
            MyMainItem = new TDHelpMain();
            MyMainItem.Install(TDGlobalSetting.ZoomFactor , TDGlobalSetting.ZoomFactor);

            MyDirectory.InstallNew(MyMainItem);
            MyPage.InstallNew(MyMainItem);
            MyToolJumpBack.Enabled = false;

            MyMainControl.DrawControl();

            if (TDGlobalSetting.ShowWindow == true)
            {
                MyMainControl.OpenEvent += new TDMainFrameControl.OpenHandle(MainControl_OpenEvent);

                MyWindow.Device.UseModal = true;
            }
        }

        /// <summary>
        /// Takes an item from the "MiveTixItem" clipboard format, binds it to the current document,
        /// fits its languages and inserts it into the page. The language branches are shared with
        /// the three Insert methods below: a current document without languages removes all of them
        /// with null; an empty dictionary with HasLanguage means both sides had the same set, so
        /// only the current letter is switched to; an empty dictionary without HasLanguage means
        /// the copied content had no languages, so the current letter is created.
        /// </summary>
        private void InsertPageItem(bool HasLanguage , Dictionary<string , bool> LanguageDictionary)
        {
            TDHelpPageItem MyItem = (TDHelpPageItem)Clipboard.GetData("MiveTixItem");

            // Bound to the current document before its languages are adjusted against
            // MyMainItem.LanguageDictionary.
            MyItem.UpdateMain(MyMainItem);

            if (MyMainItem.LanguageDictionary.Count == 0)
            {
                MyItem.RemoveLanguage(null);
            }
            else
            {
                if (LanguageDictionary.Count == 0)
                {
                    if (HasLanguage == true)
                    {
                        MyItem.UpdateLanguage(MyMainItem.LanguageLetter);
                    }
                    else
                    {
                        MyItem.MakeLanguage(MyMainItem.LanguageLetter , MyMainItem.LanguageDictionary);
                    }
                }
                else
                {
                    // Entries prepared by ToolInsert: a true value removes that language from the
                    // item, a false value creates it with the current document's dictionary.
                    foreach (KeyValuePair<string , bool> Pair in LanguageDictionary)
                    {
                        if (Pair.Value == true)
                        {
                            MyItem.RemoveLanguage(Pair.Key);
                        }
                        else
                        {
                            MyItem.MakeLanguage(Pair.Key , MyMainItem.LanguageDictionary);
                        }
                    }

                    // After the loop the item is switched to the language currently shown in the
                    // document.
                    MyItem.UpdateLanguage(MyMainItem.LanguageLetter);
                }
            }

            MyPage.InsertItem(MyItem);
            MyPage.DrawControl();
        }

        /// <summary>
        /// Same language reconciliation as InsertPageItem, applied to a line read from the
        /// "MiveTixLine" format and inserted through MyPage.InsertLine.
        /// </summary>
        private void InsertPageLine(bool HasLanguage , Dictionary<string , bool> LanguageDictionary)
        {
            TDHelpPageLine MyLine = (TDHelpPageLine)Clipboard.GetData("MiveTixLine");

            MyLine.UpdateMain(MyMainItem);

            if (MyMainItem.LanguageDictionary.Count == 0)
            {
                MyLine.RemoveLanguage(null);
            }
            else
            {
                if (LanguageDictionary.Count == 0)
                {
                    if (HasLanguage == true)
                    {
                        MyLine.UpdateLanguage(MyMainItem.LanguageLetter);
                    }
                    else
                    {
                        MyLine.MakeLanguage(MyMainItem.LanguageLetter , MyMainItem.LanguageDictionary);
                    }
                }
                else
                {
                    foreach (KeyValuePair<string , bool> Pair in LanguageDictionary)
                    {
                        if (Pair.Value == true)
                        {
                            MyLine.RemoveLanguage(Pair.Key);
                        }
                        else
                        {
                            MyLine.MakeLanguage(Pair.Key , MyMainItem.LanguageDictionary);
                        }
                    }

                    MyLine.UpdateLanguage(MyMainItem.LanguageLetter);
                }
            }

            MyPage.InsertLine(MyLine);
            MyPage.DrawControl();
        }

        /// <summary>
        /// Same language reconciliation as InsertPageItem, applied to a whole page read from the
        /// "MiveTixPage" format and inserted through MyPage.InsertPage.
        /// </summary>
        private void InsertPage(bool HasLanguage , Dictionary<string , bool> LanguageDictionary)
        {
            TDHelpPage MyPageItem = (TDHelpPage)Clipboard.GetData("MiveTixPage");

            MyPageItem.UpdateMain(MyMainItem);

            if (MyMainItem.LanguageDictionary.Count == 0)
            {
                MyPageItem.RemoveLanguage(null);
            }
            else
            {
                if (LanguageDictionary.Count == 0)
                {
                    if (HasLanguage == true)
                    {
                        MyPageItem.UpdateLanguage(MyMainItem.LanguageLetter);
                    }
                    else
                    {
                        MyPageItem.MakeLanguage(MyMainItem.LanguageLetter , MyMainItem.LanguageDictionary);
                    }
                }
                else
                {
                    foreach (KeyValuePair<string , bool> Pair in LanguageDictionary)
                    {
                        if (Pair.Value == true)
                        {
                            MyPageItem.RemoveLanguage(Pair.Key);
                        }
                        else
                        {
                            MyPageItem.MakeLanguage(Pair.Key , MyMainItem.LanguageDictionary);
                        }
                    }

                    MyPageItem.UpdateLanguage(MyMainItem.LanguageLetter);
                }
            }

            MyPage.InsertPage(MyPageItem);
            MyPage.DrawControl();
        }

        /// <summary>
        /// Same language reconciliation as InsertPageItem, applied to a directory item from the
        /// "MiveTixDirectory" format, which goes into the directory control instead of the page.
        /// </summary>
        private void InsertDirectory(bool HasLanguage , Dictionary<string , bool> LanguageDictionary)
        {
            TDHelpDirectoryItem MyDirectoryItem = (TDHelpDirectoryItem)Clipboard.GetData("MiveTixDirectory");

            MyDirectoryItem.UpdateMain(MyMainItem);

            if (MyMainItem.LanguageDictionary.Count == 0)
            {
                MyDirectoryItem.RemoveLanguage(null);
            }
            else
            {
                if (LanguageDictionary.Count == 0)
                {
                    if (HasLanguage == true)
                    {
                        MyDirectoryItem.UpdateLanguage(MyMainItem.LanguageLetter);
                    }
                    else
                    {
                        MyDirectoryItem.MakeLanguage(MyMainItem.LanguageLetter , MyMainItem.LanguageDictionary);
                    }
                }
                else
                {
                    foreach (KeyValuePair<string , bool> Pair in LanguageDictionary)
                    {
                        if (Pair.Value == true)
                        {
                            MyDirectoryItem.RemoveLanguage(Pair.Key);
                        }
                        else
                        {
                            MyDirectoryItem.MakeLanguage(Pair.Key , MyMainItem.LanguageDictionary);
                        }
                    }

                    MyDirectoryItem.UpdateLanguage(MyMainItem.LanguageLetter);
                }
            }

            MyDirectory.InsertItem(MyDirectoryItem);
            MyDirectory.DrawControl();
        }

        /// <summary>
        /// Applies a document's UseWriter flag after a load, and true for a new document: New and
        /// Open always stay enabled, while ReadOnly, Save, Copy, Insert, Memory and Setting follow
        /// the flag, so a document without writer use can only be viewed and replaced.
        /// </summary>
        private void EnabledWriter(bool Enabled)
        {
            MyToolReadOnly.Enabled = Enabled;

            MyToolNew.Enabled = true;
            MyToolOpen.Enabled = true;
            MyToolSave.Enabled = Enabled;
            MyToolCopy.Enabled = Enabled;
            MyToolInsert.Enabled = Enabled;
            MyToolMemory.Enabled = Enabled;
            MyToolSetting.Enabled = Enabled;
        }

        /// <summary>
        /// Called whenever the stored target may no longer fit: after a load, a new document, a
        /// read-only toggle, a jump back, or opening another page from the directory.
        /// </summary>
        private void RemoveJumpBack()
        {
            MyToolJumpBack.Enabled = false;

            MyJumpBackDirectoryItem = null;
        }

        /// <summary>
        /// Loads the file with the font setting; on error 0 it replaces MyMainItem, applies the
        /// document's colors and writer state, installs both controls and returns true. Any other
        /// code shows a message and returns false, leaving the current document and controls as
        /// they were.
        /// </summary>
        private bool LoadFile(string FilePath)
        {
            MyWindow.Cursor = Cursors.WaitCursor;
            TDHelpMain MyItem = TDHelpMain.Load(false , MySettingArgs.ChangedProjectFileFonts , FilePath);
            // The cursor returns to Hand before any error dialog can appear.
            MyWindow.Cursor = Cursors.Hand;

            int ErrorNumber = MyItem.Error;
            // Error text suffix, for example error 12 shows MyLanguage[16] followed by three
            // spaces and "(12)".
            string ErrorText = "   (" + ErrorNumber + ")";

            switch (ErrorNumber)
            {
                case 0:
                    {
                        // A stored color of 0 counts as unset and is replaced by the fixed
                        // fallback color, the same rule SettingBackColor applies to a document
                        // already open.
                        if (MyItem.BackColor == 0)
                        {
                            MyDirectory.BackColor = 4294506744u;
                            MyPage.BackColor = 4294506744u;
                        }
                        else
                        {
                            MyDirectory.BackColor = MyItem.BackColor;
                            MyPage.BackColor = MyItem.BackColor;
                        }

                        if (MyItem.WindowColor == 0)
                        {
                            MyMainControl.MainColor = 4294506744u;
                        }
                        else
                        {
                            MyMainControl.MainColor = MyItem.WindowColor;
                        }

                        // Writer tools are set from the loaded document before it replaces
                        // MyMainItem.
                        EnabledWriter(MyItem.UseWriter);

                        MyMainItem = MyItem;
                        // The active language is reset to the document's default letter before the
                        // controls are installed.
                        MyMainItem.UpdateLanguage(MyMainItem.LanguageDefaultLetter);

                        MyDirectory.InstallMain(MyItem);
                        // OpenPath is the folder containing the loaded file and is set before
                        // InstallMain; ToolNew sets it to null.
                        MyPage.OpenPath = IOFile.GetDirectoryName(FilePath);
                        MyPage.InstallMain(MyItem);
                        RemoveJumpBack();

                        // Border, slider and scroll are refreshed after the main color changed,
                        // the same sequence SettingBackColor uses.
                        MyMainControl.UpdateBorder();
                        MyMainControl.UpdateSlider();
                        MyMainControl.UpdateScroll();
                        MyMainControl.DrawControl();

                        return true;
                    }
                // Codes 10 to 14, 5 and 3 each have their own message text; every other nonzero
                // code uses MyLanguage[21].
                case 10:
                    {
                        TDMessageLineWindow.ShowError(MyLanguage[14] + ErrorText , FilePath);

                        break;
                    }
                case 11:
                    {
                        TDMessageLineWindow.ShowError(MyLanguage[15] + ErrorText , FilePath);

                        break;
                    }
                case 12:
                    {
                        TDMessageLineWindow.ShowError(MyLanguage[16] + ErrorText , FilePath);

                        break;
                    }
                case 13:
                    {
                        TDMessageLineWindow.ShowError(MyLanguage[17] + ErrorText , FilePath);

                        break;
                    }
                case 14:
                    {
                        TDMessageLineWindow.ShowError(MyLanguage[18] + ErrorText , FilePath);

                        break;
                    }
                case 5:
                    {
                        TDMessageLineWindow.ShowError(MyLanguage[19] + ErrorText , FilePath);

                        break;
                    }
                case 3:
                    {
                        TDMessageLineWindow.ShowError(MyLanguage[20] + ErrorText , FilePath);

                        break;
                    }
                default:
                    {
                        TDMessageLineWindow.ShowError(MyLanguage[21] + ErrorText , FilePath);

                        break;
                    }
            }

            return false;
        }

        /// <summary>
        /// Switches the document to its read-only or writeable display factor, passes the flag to
        /// both controls and refreshes the page's language, then disables New, Open, Save, Copy,
        /// Insert and Memory while read-only is selected. Setting keeps its state in both modes,
        /// and any jump-back target is dropped.
        /// </summary>
        private void ToolReadOnly(bool Selected)
        {
            if (Selected == true)
            {
                MyMainItem.UpdateDisplay(MyMainItem.DisplayFactorReadOnly);
            }
            else
            {
                MyMainItem.UpdateDisplay(MyMainItem.DisplayFactorWriteable);
            }

            MyDirectory.ReadOnly = Selected;
            MyDirectory.DrawControl();
            MyPage.ReadOnly = Selected;
            MyPage.UpdateLanguage();
            MyPage.DrawControl();

            bool Enabled = !Selected;

            MyToolNew.Enabled = Enabled;
            MyToolOpen.Enabled = Enabled;
            MyToolSave.Enabled = Enabled;
            MyToolCopy.Enabled = Enabled;
            MyToolInsert.Enabled = Enabled;
            MyToolMemory.Enabled = Enabled;
            RemoveJumpBack();
        }

        /// <summary>
        /// The language button's selected state turns the page's language mode on or off;
        /// Page_LanguageChooseEvent deselects the button again after a choice is made.
        /// </summary>
        private void ToolLanguage(bool Selected)
        {
            MyPage.UseLanguage = Selected;
            MyPage.DrawControl();
        }

        /// <summary>
        /// In read-only mode a fullscreen player is closed, in write mode both selections are
        /// removed, then the frame redraws before the modal setting dialog opens. UseWriteable is
        /// the inverse of the page's read-only flag and later chooses the factor in
        /// SettingDisplayFactor.
        /// </summary>
        private void ToolSetting()
        {
            if (MyPage.ReadOnly == true)
            {
                MyPage.ClosePlayerFullscreen();
            }
            else
            {
                MyDirectory.RemoveSelect(false);
                MyPage.RemoveSelect(false);
            }

            MyMainControl.DrawControl();

            MySettingArgs.Main = MyMainItem;
            MySettingArgs.UseWriteable = !MyPage.ReadOnly;

            MiveTixSettingWindow.ShowDialog(MySettingArgs);
        }

        /// <summary>
        /// The memory dialog receives the current document; items picked there are shown through
        /// MemoryArgs_UpdateEvent.
        /// </summary>
        private void ToolMemory()
        {
            MyMemoryArgs.Main = MyMainItem;

            MiveTixMemoryWindow.ShowDialog(MyMemoryArgs);
        }

        /// <summary>
        /// Replaces the document with an empty one, takes both controls out of read-only mode,
        /// clears OpenPath, applies the new document's colors through SettingBackColor, re-enables
        /// the writer tools and drops any jump-back target.
        /// </summary>
        private void ToolNew()
        {
            MyMainItem = new TDHelpMain();
            MyMainItem.Install(TDGlobalSetting.ZoomFactor , TDGlobalSetting.ZoomFactor);

            MyDirectory.ReadOnly = false;
            MyPage.ReadOnly = false;
            MyDirectory.InstallNew(MyMainItem);
            MyPage.OpenPath = null;
            MyPage.InstallNew(MyMainItem);
            SettingBackColor();
            EnabledWriter(true);
            RemoveJumpBack();

            MyMainControl.DrawControl();
            // An explicit collection is requested once the previous document is no longer
            // referenced by MyMainItem.
            System.GC.Collect();
        }

        /// <summary>
        /// Opens the thumbnail file dialog at the last path; a cancelled or empty selection returns
        /// at once, and only the first selected file is loaded.
        /// </summary>
        private void ToolOpen()
        {
            string[] FileList = TDFileThumbnailWindow.ShowDialog(TDFileThumbnailAction.LoadDocument , MyLoadPath);

            if (FileList == null || FileList.Length == 0)
            {
                return;
            }

            MyLoadPath = FileList[0];
            // The path is stored before loading, so it is kept even when LoadFile fails.
            MySetting.SetString("LoadPath" , MyLoadPath);

            if (LoadFile(MyLoadPath) == true)
            {
                // The save default follows the file only after a successful load.
                MySaveArgs.FilePath = MyLoadPath;
            }
        }

        /// <summary>
        /// Shows the save dialog, maps its choices to the Save arguments, persists them and reports
        /// any failure with the path.
        /// </summary>
        private void ToolSave()
        {
            if (TDThumbnailSaveWindow.ShowDialog(MySaveArgs) == false)
            {
                return;
            }

            MyWindow.Cursor = Cursors.WaitCursor;

            bool UseWriter;

            // FormatIndex 0 is the .tdhw format and saves as writer; any other index saves as
            // reader.
            if (MySaveArgs.FormatIndex == 0)
            {
                UseWriter = true;
            }
            else
            {
                UseWriter = false;
            }

            long SplitSize;

            // When splitting is not chosen, the fixed limit 2000000000 is passed as the split
            // size.
            if (MySaveArgs.UseSplitSize == true)
            {
                SplitSize = MySaveArgs.SplitSize;
            }
            else
            {
                SplitSize = 2000000000L;
            }

            string SavePath = MySaveArgs.FilePath;

            // Save choices are written to the settings before saving, so they persist even if the
            // save fails.
            MySetting.SetString("SavePath" , SavePath);
            MySetting.SetString("BackupText" , MySaveArgs.BackupText);
            MySetting.SetBoolean("BackupSelect" , MySaveArgs.BackupSelect);
            MySetting.SetBoolean("SplitSelect" , MySaveArgs.SplitSelect);

            // The second argument is false for a real save; SaveArgs_UpdateEvent passes true with
            // a null path only to measure the size.
            int Result = MyMainItem.Save(UseWriter , false , SavePath , SplitSize);

            MyWindow.Cursor = Cursors.Hand;

            // Result 0 means success and shows nothing; 9 has its own message; any other result R
            // falls through and shows MyLanguage[23] if the last binary write ran out of disk
            // space, otherwise MyLanguage[24], each followed by two spaces and "(R)".
            switch (Result)
            {
                case 0:
                    {
                        return;
                    }
                case 9:
                    {
                        TDMessageLineWindow.ShowError(MyLanguage[22] + "  (" + Result + ")" , SavePath);

                        return;
                    }
            }

            if (IOBinaryWriter.IsLastErrorDiskFull == true)
            {
                TDMessageLineWindow.ShowError(MyLanguage[23] + "  (" + Result + ")" , SavePath);
            }
            else
            {
                TDMessageLineWindow.ShowError(MyLanguage[24] + "  (" + Result + ")" , SavePath);
            }
        }

        /// <summary>
        /// Every copy puts the document's language dictionary under "MiveTixLanguage", which Insert
        /// and the clipboard handler test for, plus one content format chosen by priority: the
        /// selected directory item, else the whole current page when no line is selected, else the
        /// selected line when no item is selected, else the selected item. With no directory
        /// selection, no line and no page, nothing reaches the clipboard.
        /// </summary>
        private void ToolCopy()
        {
            if (MyMainItem.LanguageDictionary.Count > 0)
            {
                // The current language letter is passed to MakeLanguage before the dictionary is
                // placed on the clipboard.
                MyMainItem.MakeLanguage(MyMainItem.LanguageLetter);
            }

            DataObject MyCopyObject = new DataObject();
            MyCopyObject.SetData("MiveTixLanguage" , MyMainItem.LanguageDictionary);

            if (MyDirectory.SelectItem != null)
            {
                MyCopyObject.SetData("MiveTixDirectory" , MyDirectory.SelectItem);
                // The true argument keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(MyCopyObject , true);

                return;
            }

            if (MyPage.SelectLine == null)
            {
                if (MyPage.HasPage == false)
                {
                    return;
                }

                MyCopyObject.SetData("MiveTixPage" , MyMainItem.Directory.Page);
                Clipboard.SetDataObject(MyCopyObject , true);

                return;
            }

            if (MyPage.SelectItem == null)
            {
                MyCopyObject.SetData("MiveTixLine" , MyPage.SelectLine);
                Clipboard.SetDataObject(MyCopyObject , true);

                return;
            }

            MyCopyObject.SetData("MiveTixItem" , MyPage.SelectItem);
            Clipboard.SetDataObject(MyCopyObject , true);
        }

        /// <summary>
        /// Reads the language dictionary copied with the content, reconciles it with the current
        /// document's languages, then inserts the first content format found. MustSave is set as
        /// soon as the language format exists, even if none of the four content formats follows.
        /// </summary>
        private void ToolInsert()
        {
            if (Clipboard.ContainsData("MiveTixLanguage") == false)
            {
                return;
            }

            MyMainItem.MustSave = true;

            Dictionary<string , bool> MyLanguageDictionary = (Dictionary<string , bool>)Clipboard.GetData("MiveTixLanguage");
            bool MyHasLanguage = false;

            // Only when both sides have languages: shared keys are removed and keys only in the
            // current document are added as false. Example: current {de, en} and clipboard {en,
            // fr} leave {fr: copied value, de: false}, so de is created and fr is removed or
            // created by its value. Identical sets leave an empty dictionary with HasLanguage
            // true, which only switches the letter.
            if (MyMainItem.LanguageDictionary.Count > 0 && MyLanguageDictionary.Count > 0)
            {
                MyHasLanguage = true;

                foreach (string Key in MyMainItem.LanguageDictionary.Keys)
                {
                    if (MyLanguageDictionary.ContainsKey(Key) == true)
                    {
                        MyLanguageDictionary.Remove(Key);
                    }
                    else
                    {
                        MyLanguageDictionary.Add(Key , false);
                    }
                }
            }

            // Formats are tested in the same priority ToolCopy uses to write them, and ToolCopy
            // writes only one content format per copy; RemoveMemory follows each insert.
            if (Clipboard.ContainsData("MiveTixDirectory") == true)
            {
                InsertDirectory(MyHasLanguage , MyLanguageDictionary);
                MyMainItem.RemoveMemory();

                return;
            }

            if (Clipboard.ContainsData("MiveTixPage") == true)
            {
                InsertPage(MyHasLanguage , MyLanguageDictionary);
                MyMainItem.RemoveMemory();

                return;
            }

            if (Clipboard.ContainsData("MiveTixLine") == true)
            {
                InsertPageLine(MyHasLanguage , MyLanguageDictionary);
                MyMainItem.RemoveMemory();

                return;
            }

            if (Clipboard.ContainsData("MiveTixItem") == true)
            {
                InsertPageItem(MyHasLanguage , MyLanguageDictionary);
                MyMainItem.RemoveMemory();

                return;
            }
        }

        /// <summary>
        /// Restores the directory, page and scroll position stored by Page_ShowFieldEvent, then
        /// clears the target. The button is enabled only in Page_ShowFieldEvent, right after the
        /// target is stored.
        /// </summary>
        private void ToolJumpBack()
        {
            MyDirectory.ShowDirectory(MyJumpBackDirectoryItem);
            MyPage.OpenPage(MyJumpBackDirectoryItem.Page);

            MyMainControl.ScrollMainPosX = MyJumpBackScrollPos.X;
            MyMainControl.ScrollMainPosY = MyJumpBackScrollPos.Y;

            RemoveJumpBack();
            MyMainControl.DrawControl();
        }

        /// <summary>
        /// The button text is replaced first, then the tool widths are recomputed, the frame
        /// repainted and the tool clip updated, so the layout fits the new text length.
        /// </summary>
        private void ToolUpdateLanguage(string Text)
        {
            MyMainControl.UpdateToolImageText(MyToolLanguage , Text);
            MyMainControl.UpdateToolWidth();
            MyMainControl.UpdatePaint(false);
            MyMainControl.UpdateToolClip();
        }

        /// <summary>
        /// The directory border padding is applied only in read-only mode; in write mode the method
        /// returns without changing the control.
        /// </summary>
        private void SettingDirectoryBorder()
        {
            if (MyDirectory.ReadOnly == false)
            {
                return;
            }

            MyDirectory.ReadOnlyBorderPadding = MyMainItem.DirectoryPadding;
            MyDirectory.UpdateList();
            MyDirectory.DrawControl();
        }

        /// <summary>
        /// Builds a preview from the directory alone; when the control returns no image, the
        /// document keeps its previous preview.
        /// </summary>
        private void SettingDirectoryImage()
        {
            TDDrawImage MyPreview = MyDirectory.MakePreviewImage(null , 0 , 0);

            if (MyPreview == null)
            {
                return;
            }

            MyMainItem.PreviewMode = TDDrawMode.Centering;
            MyMainItem.PreviewLoadImage = MyPreview;
        }

        /// <summary>
        /// The page border padding is applied only in read-only mode and only while neither
        /// fullscreen nor the player is active.
        /// </summary>
        private void SettingPageBorder()
        {
            if (MyPage.ReadOnly == false)
            {
                return;
            }

            if (MyPage.UseFullscreen == true)
            {
                return;
            }

            if (MyPage.UsePlayer == true)
            {
                return;
            }

            MyPage.ReadOnlyPagePadding = MyMainItem.PagePadding;
            MyPage.UpdateList();
            MyPage.DrawControl();
        }

        /// <summary>
        /// Same as SettingDirectoryImage, but the preview comes from the page control.
        /// </summary>
        private void SettingPageImage()
        {
            TDDrawImage MyPreview = MyPage.MakePreviewImage(null , 0 , 0);

            if (MyPreview == null)
            {
                return;
            }

            MyMainItem.PreviewMode = TDDrawMode.Centering;
            MyMainItem.PreviewLoadImage = MyPreview;
        }

        /// <summary>
        /// Combines both controls into one preview: widths are added and the smaller height is
        /// used, and the page is drawn right of the directory. Example: directory 250x600 and page
        /// 700x580 give a 950x580 image with the page drawn at x 250. A zero width or height leaves
        /// the preview unchanged.
        /// </summary>
        private void SettingImage()
        {
            int Width = MyDirectory.Width + MyPage.Width;
            int Height;

            if (MyDirectory.Height < MyPage.Height)
            {
                Height = MyDirectory.Height;
            }
            else
            {
                Height = MyPage.Height;
            }

            if (Width == 0 || Height == 0)
            {
                return;
            }

            TDDrawImage MyPreview = new TDDrawImage(Width , Height , false);

            if (MyPreview == null)
            {
                return;
            }

            MyDirectory.MakePreviewImage(MyPreview , 0 , 0);
            MyPage.MakePreviewImage(MyPreview , MyDirectory.Width , 0);

            MyMainItem.PreviewMode = TDDrawMode.Centering;
            MyMainItem.PreviewLoadImage = MyPreview;
        }

        /// <summary>
        /// Applies the document's back color to both controls and its window color to the frame,
        /// using the fixed fallback wherever the document stores 0, then refreshes border, slider
        /// and scroll.
        /// </summary>
        private void SettingBackColor()
        {
            uint Color;

            if (MyMainItem.BackColor == 0)
            {
                Color = 4294506744u;
            }
            else
            {
                Color = MyMainItem.BackColor;
            }

            MyDirectory.BackColor = Color;
            MyPage.BackColor = Color;

            if (MyMainItem.WindowColor == 0)
            {
                Color = 4294506744u;
            }
            else
            {
                Color = MyMainItem.WindowColor;
            }

            MyMainControl.MainColor = Color;
            MyMainControl.UpdateBorder();
            MyMainControl.UpdateSlider();
            MyMainControl.UpdateScroll();
            MyMainControl.DrawControl();
        }

        /// <summary>
        /// The factor follows the mode recorded in MySettingArgs.UseWriteable when the dialog
        /// opened, not the current read-only toggle.
        /// </summary>
        private void SettingDisplayFactor()
        {
            if (MySettingArgs.UseWriteable == true)
            {
                MyMainItem.UpdateDisplay(MyMainItem.DisplayFactorWriteable);
            }
            else
            {
                MyMainItem.UpdateDisplay(MyMainItem.DisplayFactorReadOnly);
            }

            MyDirectory.UpdateDisplayFactor();
            MyPage.UpdateDisplayFactor();
            MyMainControl.DrawControl();
        }

        /// <summary>
        /// Counts the images that will be reworked so the progress window gets a total. Example:
        /// changed directory images with 3 entries and unchanged field images with 5 entries give a
        /// total of 3; a total of 0 shows no progress window.
        /// </summary>
        private void SettingDocumentFactor()
        {
            int ProgressTotal = 0;

            if (MySettingArgs.ChangedDocumentDirectoryImages == true && MyMainItem.DirectoryImageList.Count > 0)
            {
                ProgressTotal = ProgressTotal + MyMainItem.DirectoryImageList.Count;
            }

            if (MySettingArgs.ChangedDocumentFieldImages == true && MyMainItem.PageImageList.Count > 0)
            {
                ProgressTotal = ProgressTotal + MyMainItem.PageImageList.Count;
            }

            if (ProgressTotal > 0)
            {
                // The progress window is owned by the setting window, which is open while this
                // runs.
                TDProgressWindow.Show(MiveTixSettingWindow.Window.WindowUser , null , null);
                TDProgressWindow.Count = ProgressTotal;
            }

            MyMainItem.UpdateDocument(MySettingArgs.ChangedDocumentDirectoryImages , MySettingArgs.ChangedDocumentFieldImages , MySettingArgs.DocumentFactor);
            MyDirectory.UpdateDisplayFactor();
            MyPage.UpdateDisplayFactor();
            MyMainControl.DrawControl();
        }

        /// <summary>
        /// Shows the program info dialog when the frame opens; if UseRestart is set afterwards, the
        /// window is closed right away.
        /// </summary>
        private void MainControl_OpenEvent()
        {
            TDMainInfoWindow.ShowDialog(MyMainControl.InfoArgs);

            if (TDGlobalSetting.UseRestart == true)
            {
                MyWindow.Device.CloseWindow();
            }
        }

        /// <summary>
        /// Closes the picture paint dialog, persists font flag, splitter factors and window size,
        /// then closes both controls.
        /// </summary>
        private void MainControl_CloseEvent()
        {
            TDPicturePaintWindow.RemoveDialog(true);

            MySetting.SetBoolean("SettingProjectFileFontChanged" , MySettingArgs.ChangedProjectFileFonts);
            MySetting.SetDouble("SpliterFactor" , MyMainControl.SpliterFactor);
            MySetting.SetDouble("SpliterFactorLast" , MyMainControl.SpliterFactorLast);

            // Size is stored only in the normal state, so a maximized or minimized size never
            // replaces the saved one.
            if (MyWindow.Device.WindowState == FormWindowState.Normal)
            {
                MySetting.SetInt32("WindowWidth" , MyWindow.Width);
                MySetting.SetInt32("WindowHeight" , MyWindow.Height);
            }

            MyDirectory.Close();
            MyPage.Close();
        }

        /// <summary>
        /// Acts on release over the help reader field only, opening the program's own help file.
        /// </summary>
        private void MainControl_ClickEvent(bool Down , TDWindowFieldType FieldType)
        {
            if (Down == true || FieldType != TDWindowFieldType.HelpReader)
            {
                return;
            }

            TDHelpReaderWindow.ShowDialog("HelpWriter" , "HelpWriter.tdhr" , null);
        }

        /// <summary>
        /// Tool commands run on release only; press events are ignored.
        /// </summary>
        private void MainControl_ToolClickEvent(bool Down , TDMainToolItem Item , int ID)
        {
            if (Down == true)
            {
                return;
            }

            switch (ID)
            {
                case Symbol_New:
                    {
                        ToolNew();
                        break;
                    }
                case Symbol_Open:
                    {
                        ToolOpen();
                        break;
                    }
                case Symbol_Save:
                    {
                        ToolSave();
                        break;
                    }
                case Symbol_Copy:
                    {
                        ToolCopy();
                        break;
                    }
                case Symbol_Insert:
                    {
                        ToolInsert();
                        break;
                    }
                case Symbol_Setting:
                    {
                        ToolSetting();
                        break;
                    }
                case Symbol_Memory:
                    {
                        ToolMemory();
                        break;
                    }
                case Symbol_ReadOnly:
                    {
                        ToolReadOnly(Item.Select);
                        break;
                    }
                case Symbol_Language:
                    {
                        ToolLanguage(Item.Select);
                        break;
                    }
                case Symbol_JumpBack:
                    {
                        ToolJumpBack();
                        break;
                    }
            }
        }

        /// <summary>
        /// Insert is enabled exactly when the clipboard holds "MiveTixLanguage", the format every
        /// copy writes.
        /// </summary>
        private void MainControl_ClipboardEvent()
        {
            if (Clipboard.ContainsData("MiveTixLanguage") == true)
            {
                MyToolInsert.Enabled = true;
            }
            else
            {
                MyToolInsert.Enabled = false;
            }

            MyMainControl.DrawControl();
        }

        /// <summary>
        /// Selecting in the directory marks the document as changed and clears the page selection,
        /// so only one control holds a selection at a time.
        /// </summary>
        private void Directory_SelectEvent(bool Select)
        {
            if (Select == false)
            {
                return;
            }

            MyMainItem.MustSave = true;

            MyPage.RemoveSelect(true);
        }

        /// <summary>
        /// Shows the page without touching the jump-back target, unlike Directory_OpenEvent.
        /// </summary>
        private void Directory_PageEvent(TDHelpPage PageItem)
        {
            MyPage.InstallPage(PageItem);
            MyPage.DrawControl();
        }

        /// <summary>
        /// Opening a page from the directory drops any stored jump-back target.
        /// </summary>
        private void Directory_OpenEvent(TDHelpPage PageItem)
        {
            MyPage.OpenPage(PageItem);

            if (MyToolJumpBack.Enabled == true)
            {
                RemoveJumpBack();
            }

            MyMainControl.DrawControl();
        }

        /// <summary>
        /// Mirror of Directory_SelectEvent: marks the document as changed and clears the directory
        /// selection.
        /// </summary>
        private void Page_SelectEvent(bool Select)
        {
            if (Select == false)
            {
                return;
            }

            MyMainItem.MustSave = true;

            MyDirectory.RemoveSelect(true);
        }

        /// <summary>
        /// Resolves the field ID to its directory and page item and jumps there; if either lookup
        /// fails, nothing is stored and the view stays.
        /// </summary>
        private void Page_ShowFieldEvent(bool UseHorizontal , bool UseVertical , string ID)
        {
            TDHelpDirectoryItem DirectoryItem = MyMainItem.GetDirectory(ID);

            if (DirectoryItem == null)
            {
                return;
            }

            TDHelpPageItem MyPageItem = DirectoryItem.Page.GetPageItem(ID);

            if (MyPageItem == null)
            {
                return;
            }

            // The current directory and scroll position are saved before navigating, since opening
            // the new page changes both.
            MyJumpBackDirectoryItem = MyMainItem.Directory;
            MyJumpBackScrollPos.X = MyMainControl.ScrollMainPosX;
            MyJumpBackScrollPos.Y = MyMainControl.ScrollMainPosY;

            MyDirectory.ShowDirectory(DirectoryItem);
            MyPage.OpenPage(DirectoryItem.Page);
            MyPage.ShowItem(UseHorizontal , UseVertical , MyPageItem);
            MyToolJumpBack.Enabled = true;

            MyMainControl.DrawControl();
        }

        /// <summary>
        /// After a language is chosen the language button is deselected, its label updated, and the
        /// directory redrawn without selection.
        /// </summary>
        private void Page_LanguageChooseEvent(MiveTixLanguageItem Item)
        {
            MyToolLanguage.Select = false;

            ToolUpdateLanguage(Item.Name);
            MyDirectory.RemoveSelect(false);
            MyDirectory.UpdateList();
            MyDirectory.DrawControl();
        }

        /// <summary>
        /// A null item shows the neutral label on the language button.
        /// </summary>
        private void Page_LanguageDisplayEvent(MiveTixLanguageItem Item)
        {
            if (Item == null)
            {
                ToolUpdateLanguage(MyLanguageNeutral);
            }
            else
            {
                ToolUpdateLanguage(Item.Name);
            }
        }

        /// <summary>
        /// With no remaining language the label turns neutral and the directory is left alone;
        /// otherwise the directory list is rebuilt like in Page_LanguageChooseEvent.
        /// </summary>
        private void Page_LanguageRemoveEvent(MiveTixLanguageItem Item)
        {
            if (Item == null)
            {
                ToolUpdateLanguage(MyLanguageNeutral);

                return;
            }

            ToolUpdateLanguage(Item.Name);

            MyDirectory.RemoveSelect(false);
            MyDirectory.UpdateList();
            MyDirectory.DrawControl();
        }

        /// <summary>
        /// Dispatches each change reported by the setting dialog to its Setting method; unknown
        /// types do nothing.
        /// </summary>
        private void SettingArgs_UpdateEvent(MiveTixSettingUpdate Type)
        {
            switch (Type)
            {
                case MiveTixSettingUpdate.DirectoryBorder:
                    {
                        SettingDirectoryBorder();

                        break;
                    }
                case MiveTixSettingUpdate.DirectoryImage:
                    {
                        SettingDirectoryImage();

                        break;
                    }
                case MiveTixSettingUpdate.PageBorder:
                    {
                        SettingPageBorder();

                        break;
                    }
                case MiveTixSettingUpdate.PageImage:
                    {
                        SettingPageImage();

                        break;
                    }
                case MiveTixSettingUpdate.Image:
                    {
                        SettingImage();

                        break;
                    }
                case MiveTixSettingUpdate.BackColor:
                    {
                        SettingBackColor();

                        break;
                    }
                case MiveTixSettingUpdate.DisplayFactor:
                    {
                        SettingDisplayFactor();

                        break;
                    }
                case MiveTixSettingUpdate.DocumentFactor:
                    {
                        SettingDocumentFactor();

                        break;
                    }
            }
        }

        /// <summary>
        /// Resolves the object picked in the memory dialog to a directory and page item, by page
        /// item, by ITDHelpPageItem for images and players, or by field ID, and shows it.
        /// </summary>
        private void MemoryArgs_UpdateEvent(MiveTixMemoryUpdate Type , object Object)
        {
            TDHelpDirectoryItem MyDirectoryItem = null;
            TDHelpPageItem MyPageItem = null;

            switch (Type)
            {
                case MiveTixMemoryUpdate.Page:
                    {
                        MyDirectoryItem = MyMainItem.GetDirectory((TDHelpPageItem)Object);

                        if (MyDirectoryItem != null)
                        {
                            MyPageItem = MyDirectoryItem.Page.GetPageItem((TDHelpPageItem)Object);
                        }

                        break;
                    }
                case MiveTixMemoryUpdate.Image:
                    {
                        MyDirectoryItem = MyMainItem.GetDirectory((ITDHelpPageItem)Object);

                        if (MyDirectoryItem != null)
                        {
                            MyPageItem = MyDirectoryItem.Page.GetPageItem((ITDHelpPageItem)Object);
                        }

                        break;
                    }
                case MiveTixMemoryUpdate.Player:
                    {
                        MyDirectoryItem = MyMainItem.GetDirectory((ITDHelpPageItem)Object);

                        if (MyDirectoryItem != null)
                        {
                            MyPageItem = MyDirectoryItem.Page.GetPageItem((ITDHelpPageItem)Object);
                        }

                        break;
                    }
                case MiveTixMemoryUpdate.FieldID:
                    {
                        string ID = (string)Object;
                        MyDirectoryItem = MyMainItem.GetDirectory(ID);

                        if (MyDirectoryItem == null)
                        {
                            return;
                        }

                        MyPageItem = MyDirectoryItem.Page.GetPageItem(ID);
                        break;
                    }
            }

            // Unmatched types, or an object whose directory or item is not found, end here without
            // changing the view.
            if (MyDirectoryItem == null || MyPageItem == null)
            {
                return;
            }

            MyDirectory.ShowDirectory(MyDirectoryItem);
            MyDirectory.DrawControl();

            MyPage.InstallPage(MyDirectoryItem.Page);
            MyPage.ShowItem(true , MyPageItem);
            MyPage.DrawControl();
        }

        /// <summary>
        /// Fills size information for the save dialog; once FileSize is nonzero it is kept and no
        /// new measurement is made.
        /// </summary>
        private void SaveArgs_UpdateEvent(TDThumbnailSaveUpdate Args)
        {
            Args.UseFileSize = true;
            Args.UseSplitSize = true;

            if (Args.FileSize != 0)
            {
                return;
            }

            bool UseWriter;

            if (Args.FormatIndex == 0)
            {
                UseWriter = true;
            }
            else
            {
                UseWriter = false;
            }

            // A measuring save with the second argument true and no path; any nonzero result hides
            // both the size and the split options.
            if (MyMainItem.Save(UseWriter , true , null , 0) != 0)
            {
                Args.UseFileSize = false;
                Args.UseSplitSize = false;

                return;
            }

            Args.FileSize = MyMainItem.FileSize;
            // The smallest allowed split size is the document's preview file position.
            Args.SplitMinSize = MyMainItem.PreviewFilePosition;
        }

        /// <summary>
        /// Entry point: loads global settings, applies the UI language from the command line or the
        /// display language, then shows either the help message or the editor window.
        /// </summary>
        public static void Run()
        {
            TDGlobalSetting.LoadValues();

            TDCommandLine Command = new TDCommandLine();
            string MultiLanguage;

            // With MultiLanguage=Save, the language XML for German and English is written from all
            // modules and the program ends without opening a window.
            if (Command.GetValueString("MultiLanguage" , null) == "Save")
            {
                TDMultiLanguage.SaveBeginXml("de,en" , "en");

                TDMultiLanguage.SaveModule(typeof(TDDrawControlLanguage));
                TDMultiLanguage.SaveModule(typeof(TDFileThumbnailLanguage));
                TDMultiLanguage.SaveModule(typeof(TDPicturePaintLanguage));
                TDMultiLanguage.SaveModule(typeof(TDMediaLanguage));
                TDMultiLanguage.SaveModule(typeof(MiveTixLanguage));
                TDMultiLanguage.SaveModule(typeof(TDTextWriter.TDTextWriterLanguage));

                TDMultiLanguage.SaveEndXml();

                return;
            }
            else
            {
                // When the language XML loads, each module takes its texts for the chosen language
                // from it; otherwise every module's TwoLetterISOLanguageName is set directly.
                if (TDMultiLanguage.LoadBeginXml() == true)
                {
                    MultiLanguage = Command.GetValueString("MultiLanguage" , TDGlobalSetting.DisplayISOLanguage);

                    TDMultiLanguage.LoadModule(typeof(TDDrawControlLanguage) , MultiLanguage);
                    TDMultiLanguage.LoadModule(typeof(TDFileThumbnailLanguage) , MultiLanguage);
                    TDMultiLanguage.LoadModule(typeof(TDPicturePaintLanguage) , MultiLanguage);
                    TDMultiLanguage.LoadModule(typeof(TDMediaLanguage) , MultiLanguage);
                    TDMultiLanguage.LoadModule(typeof(MiveTixLanguage) , MultiLanguage);
                    TDMultiLanguage.LoadModule(typeof(TDTextWriter.TDTextWriterLanguage) , MultiLanguage);

                    TDMultiLanguage.LoadEndXml();
                }
                else
                {
                    MultiLanguage = Command.GetValueString("MultiLanguage" , TDGlobalSetting.DisplayISOLanguage);

                    TDDrawControlLanguage.TwoLetterISOLanguageName = MultiLanguage;
                    TDFileThumbnailLanguage.TwoLetterISOLanguageName = MultiLanguage;
                    TDPicturePaintLanguage.TwoLetterISOLanguageName = MultiLanguage;
                    TDMediaLanguage.TwoLetterISOLanguageName = MultiLanguage;
                    MiveTixLanguage.TwoLetterISOLanguageName = MultiLanguage;
                    TDTextWriter.TDTextWriterLanguage.TwoLetterISOLanguageName = MultiLanguage;
                }
            }

            // With a Help value on the command line, only the help message window is shown and the
            // method returns.
            if (Command.ContainsValue("Help") == true)
            {
                TDHelpMessageWindow MyHelp = new TDHelpMessageWindow();

                MyHelp.UseFilePath = true;
                MyHelp.FileName = "Document.tdhw";
                MyHelp.FileExtension = ".tdhw .tdhr";
                MyHelp.Install();

                MyHelp.Show();

                return;
            }
            else
            {
                MiveTixWindow MyWriter = new MiveTixWindow();
                MyWriter.Install(Command);

                // Application.Run blocks until the editor window closes.
                Application.Run(MyWriter.MyWindow);
            }

            // Reached only after the message loop ends; the Save mode and Help branches return
            // before saving the global values.
            TDGlobalSetting.SaveValues();
        }
    }
}
