/*
 * Keeps a single settings window for the process and shows it modally for a given argument set.
 * The first ShowDialog call builds it: the constructor loads a stored settings module, wraps a
 * MiveTixSettingPanel in a dialog main control, and sizes the window from the panel's minimum size
 * plus the control's borders, with the height taken from storage. Later calls reuse the same
 * instance and only reinstall the arguments and redraw. Closing stores the window height and
 * clears Arguments, and clicking the option field opens a help page.
 */
using System.Windows.Forms;
using System.Drawing;
using TDDraw;
using TDDrawUser;

namespace MiveTix
{
    public partial class MiveTixSettingWindow
    {
        /// <summary>
        /// Index constants grouped by prefix; in each group with a _Count member, that member
        /// equals the number of entries before it, e.g. Checked_Count is 6 for indices 0 to 5.
        /// </summary>
        private const int Image_Setting = 0;
        private const int Image_Remove = 1;
        private const int Image_ImagePreview = 2;
        private const int Image_Info = 3;

        private const int Checked_BackColor = 0;
        private const int Checked_WindowColor = 1;
        private const int Checked_PreviewDirectory = 2;
        private const int Checked_PreviewPage = 3;
        private const int Checked_PreviewPng = 4;
        private const int Checked_PreviewJpeg = 5;
        private const int Checked_Count = 6;

        private const int Value_PageLeft = 0;
        private const int Value_PageRight = 1;
        private const int Value_PageTop = 2;
        private const int Value_PageBottom = 3;
        private const int Value_DirectoryLeft = 4;
        private const int Value_DirectoryRight = 5;
        private const int Value_DirectoryTop = 6;
        private const int Value_DirectoryBottom = 7;
        private const int Value_InfoProducer = 8;
        private const int Value_InfoInternet = 9;
        private const int Value_InfoEMail = 10;
        private const int Value_Count = 11;

        private const int Button_BackColor = 0;
        private const int Button_PreviewEdit = 1;
        private const int Button_PreviewRemove = 2;
        private const int Button_PreviewCreate = 3;
        private const int Button_PreviewImage = 4;
        private const int Button_IconEdit = 5;
        private const int Button_IconInfo = 6;
        private const int Button_IconRemove = 7;
        private const int Button_Count = 8;

        private const int Label_PreviewSize = 0;
        private const int Label_PreviewByteSize = 1;
        private const int Label_IconSize = 2;
        private const int Label_Count = 3;

        private const int Group_OutlineBorder = 0;
        private const int Group_PageBorder = 1;
        private const int Group_Background = 2;
        private const int Group_PreviewImage = 3;
        private const int Group_Producer = 4;

        /// <summary>
        /// Created once by ShowDialog and then reused for every later call.
        /// </summary>
        private static MiveTixSettingWindow MySettingWindow;

        private TDWindowUser MyWindow;
        private TDMainDialogControl MyMainControl;

        private Size MyWindowSize;
        private Size MyWindowMinimumSize;
        private Size MyWindowMaximumSize;
        private MiveTixSettingPanel MyPanel;
        private TDSetting MySetting;

        public static MiveTixSettingWindow Window
        {
            get
            {
                return MySettingWindow;
            }
        }
        public TDWindowUser WindowUser
        {
            get
            {
                return MyWindow;
            }
        }
        public MiveTixSettingArgs Arguments { get; set; }

        /// <summary>
        /// MyWindowSize must hold the panel's minimum size before InstallMainControl runs, because
        /// that method reads it for ClientHeight and grows it by the borders; MyWindow is created
        /// only afterwards because it needs MyMainControl and the computed sizes.
        /// </summary>
        public MiveTixSettingWindow()
        {
            MySetting = TDSetting.GetModuleAlways("MiveTixSettingWindow");
            MyPanel = new MiveTixSettingPanel();
            MyWindowSize = MyPanel.MinimumSize;
            InstallMainControl();
            MyWindow = new TDWindowUser("");
            MyWindow.ShowIcon = false;
            MyWindow.ShowInTaskbar = false;
            MyWindow.Device.MainControl = MyMainControl;
            MyWindow.Device.MinimumSize = MyWindowMinimumSize;
            MyWindow.Device.MaximumSize = MyWindowMaximumSize;
            MyWindow.Device.Region = MyMainControl.Region;
            MyWindow.Device.ResizeWindow(0, 0, MyWindowSize.Width, MyWindowSize.Height);
        }

        private void InstallMainControl()
        {
            //最上位コントロールの設定
            MyMainControl = new TDMainDialogControl(true, false, false, false, true, false);
            MyMainControl.CloseEvent += new TDMainDialogControl.CloseHandle(MainControl_CloseEvent);
            MyMainControl.ClickEvent += new TDMainDialogControl.ClickHandle(MainControl_ClickEvent);
            MyMainControl.UseSizableTop = true;
            MyMainControl.UseSizableBottom = true;
            MyMainControl.ClientHeight = MyWindowSize.Height;
            // For example, a panel minimum of 300x400 and borders of 10x40 give 310x440, which
            // becomes the maximum window size.
            MyWindowSize.Width += MyMainControl.BorderSize.Width;
            MyWindowSize.Height += MyMainControl.BorderSize.Height;
            MyWindowMaximumSize = MyWindowSize;
            MyWindowMinimumSize = MyMainControl.MinimumSize;
            // The stored height is read with the control's minimum and the full height as bounds,
            // and the full height as the fallback.
            MyWindowSize.Height = MySetting.GetInt32(
                "WindowHeight", MyWindowMinimumSize.Height,
                MyWindowMaximumSize.Height, MyWindowSize.Height);
            MyWindowSize = TDWindowUser.GetReferenceWindowSize(MyWindowSize, MyWindowMinimumSize);
            MyMainControl.ClientControl = MyPanel;
        }
        private void Install(MiveTixSettingArgs Args)
        {
            // Each call replaces the previous arguments, then redraws so the panel shows the new
            // ones.
            Arguments = Args;
            MyPanel.InstallArgs(Args);
            MyMainControl.DrawControl();
        }

        private void MainControl_CloseEvent()
        {
            // Saves the height so the next construction restores it.
            MySetting.SetInt32("WindowHeight", MyWindow.Height);
            Arguments = null;
        }
        private void MainControl_ClickEvent(bool Down, TDWindowFieldType FieldType)
        {
            // Reacts only when the option field is released; presses and other fields are ignored.
            if (Down || FieldType != TDWindowFieldType.Option) return;
            TDHelpReaderWindow.ShowDialog("HelpWriter", "HelpWriter.tdhr", "SettingWindow");
        }

        public static bool ShowDialog(MiveTixSettingArgs Args)
        {
            // A null argument set returns false without creating or showing a window.
            if (Args == null) return false;
            if (MySettingWindow != null)
            {
                // A reused window is placed manually at its existing location instead of being
                // positioned again.
                MySettingWindow.MyWindow.StartPosition = FormStartPosition.Manual;
                MySettingWindow.Install(Args);
            }
            else
            {
                MySettingWindow = new MiveTixSettingWindow();
                MySettingWindow.MyWindow.KeepAlive = true;
                MySettingWindow.Install(Args);
            }
            // Only an OK result counts as success; every other result returns false.
            if (MySettingWindow.MyWindow.ShowDialog() == DialogResult.OK) {
                return true;
            }
            return false;
        }
    }
}
