/*
 * End-to-end tests of the editor's main window. Start builds the window from a command line, as
 * the program does, and the tests then press toolbar buttons through its click handler, load and
 * save real files in a temporary folder per test, and answer message boxes and the save dialog
 * through static hooks. A few tests start the built program as a separate mono process and look
 * for its window title on the X display through libX11; these need mono and a running display. The
 * static constructor points XDG_CONFIG_HOME at a folder under the test output before any window
 * starts, so settings and language files are written there.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MiveTix;
using TDDraw;
using TDDrawUser;
using Xunit;

// The tests share the clipboard, the message-box answer and the settings folder, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiveTix.Tests
{
    /// <summary>
    /// The main window as MiveTixWindow.Run builds it (new MiveTixWindow, then Install with the
    /// command line), driven through its toolbar handler. Settings go to a temporary folder.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Home is shared by every test. Folder is unique per instance through a GUID in "N" format
        /// (32 hex digits, no dashes), and xUnit makes a new instance for each test.
        /// </summary>
        static readonly string Home = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MainWindowTests");
        readonly string Folder = Path.Combine(Home, Guid.NewGuid().ToString("N"));

        static MainWindowTests()
        {
            // Runs once, before the first test instance. Child processes started by Program get
            // their own value instead.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
        }

        public MainWindowTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            // A folder that cannot be deleted does not fail the test; only IOException is
            // swallowed.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        static MiveTixWindow Start(params string[] Args)
        {
            TDGlobalSetting.LoadValues();
            // TDCommandLine is built through its non-public constructor. The string array is
            // wrapped as the single element of the argument array, so it reaches the constructor
            // as one parameter.
            var command = (TDCommandLine)Activator.CreateInstance(typeof(TDCommandLine), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { Args }, null);
            var writer = new MiveTixWindow();
            Drive.Call(writer, "Install", command);
            return writer;
        }

        /// <summary>Presses and releases a toolbar button; a toggle flips on release, as the frame does.</summary>
        static void Click(MiveTixWindow Writer, string Tool, int ID)
        {
            // The handler is called twice, for the press (true) and the release (false). Only the
            // two toggle tools have Select flipped between the calls; the other tools keep theirs.
            var item = Drive.Get<TDMainToolItem>(Writer, Tool);
            Drive.Call(Writer, "MainControl_ToolClickEvent", true, item, ID);
            if (Tool == "MyToolReadOnly" || Tool == "MyToolLanguage") item.Select = !item.Select;
            Drive.Call(Writer, "MainControl_ToolClickEvent", false, item, ID);
        }

        static TDHelpMain Main(MiveTixWindow Writer) => Drive.Get<TDHelpMain>(Writer, "MyMainItem");
        static MiveTixPageControl Page(MiveTixWindow Writer) => Drive.Get<MiveTixPageControl>(Writer, "MyPage");
        static bool Enabled(MiveTixWindow Writer, string Tool) => Drive.Get<TDMainToolItem>(Writer, Tool).Enabled;
        static bool Load(MiveTixWindow Writer, string Path) => (bool)Drive.Call(Writer, "LoadFile", Path);

        /// <summary>
        /// Saves the blank document of a freshly started window. Writer true writes an editable
        /// writer file and false a reader file, as the load tests show. Save must return 0.
        /// </summary>
        string SaveNew(string Name, bool Writer)
        {
            string path = Path.Combine(Folder, Name);
            Assert.Equal(0, Main(Start()).Save(Writer, false, path, 2000000000L));
            return path;
        }

        /// <summary>Runs the action with the message boxes answered here; returns the messages (text, file).</summary>
        static List<string[]> Messages(Action Action)
        {
            // The hook records each (text, detail) pair and answers OK. The earlier hook is put
            // back in finally, so a failing action cannot leave the hook behind for later tests.
            var messages = new List<string[]>();
            Func<string, string, DialogResult> saved = TDMessageLineWindow.Answer;
            TDMessageLineWindow.Answer = (Text, Detail) => { messages.Add(new[] { Text, Detail }); return DialogResult.OK; };
            try { Action(); }
            finally { TDMessageLineWindow.Answer = saved; }
            return messages;
        }

        static Process Program(string Arguments, string Config)
        {
            // Runs the built assembly under mono, with its path quoted in case it contains spaces.
            // UseShellExecute must be false for EnvironmentVariables to apply to the child.
            var info = new ProcessStartInfo("mono", "\"" + typeof(MiveTixWindow).Assembly.Location + "\" " + Arguments) { UseShellExecute = false };
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Config;
            return Process.Start(info);
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr Name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr Display);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr Display);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr Display, IntPtr Window, out IntPtr Root, out IntPtr Parent, out IntPtr Children, out int Count);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr Display, IntPtr Window, out IntPtr Name);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr Data);

        /// <summary>The titles of the windows on the display.</summary>
        static List<string> Windows()
        {
            var names = new List<string>();
            // A zero name makes Xlib open the display named by the DISPLAY environment variable.
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            try { Collect(display, XDefaultRootWindow(display), names); }
            finally { XCloseDisplay(display); }
            return names;
        }

        static void Collect(IntPtr Display, IntPtr Window, List<string> Names)
        {
            // XFetchName returns nonzero and a name allocated by Xlib only for windows that have a
            // title. That name is copied into a string and then freed.
            if (XFetchName(Display, Window, out IntPtr name) != 0 && name != IntPtr.Zero)
            {
                Names.Add(Marshal.PtrToStringAnsi(name));
                XFree(name);
            }
            // XQueryTree returns 0 on failure, and then the children are not walked. Otherwise the
            // child ids are read as pointer-sized entries and visited depth first, so windows
            // under an untitled parent are still found. The array is freed afterwards.
            if (XQueryTree(Display, Window, out _, out _, out IntPtr children, out int count) == 0) return;
            for (int i = 0; i < count; i++) Collect(Display, Marshal.ReadIntPtr(children, i * IntPtr.Size), Names);
            if (children != IntPtr.Zero) XFree(children);
        }

        [Fact]
        public void StartsWithBlankDocument()
        {
            MiveTixWindow writer = Start();
            // A blank start shows the editor title, has a page to edit, and has no jump to go back
            // to.
            Assert.Equal(MiveTixLanguage.HelpWriterWindowText[0], writer.WindowUser.Text);
            Assert.NotNull(Main(writer).Directory.Page);
            Assert.False(Page(writer).ReadOnly);
            Assert.True(Enabled(writer, "MyToolSave"));
            Assert.False(Enabled(writer, "MyToolJumpBack"));
        }

        [Fact]
        public void StartsWithTheFileOfTheCommandLine()
        {
            // The command-line file is a reader file, so the window opens it read-only and
            // remembers it as both the load path and the save path.
            string path = SaveNew("Start.tdhr", false);
            MiveTixWindow writer = Start(path);
            Assert.Equal(path, Drive.Get<string>(writer, "MyLoadPath"));
            Assert.Equal(path, Drive.Get<TDThumbnailSaveArgs>(writer, "MySaveArgs").FilePath);
            Assert.True(Page(writer).ReadOnly);
        }

        [Fact]
        public void StartsBlankWhenTheFileOfTheCommandLineCannotBeOpened()
        {
            string path = Path.Combine(Folder, "Missing.tdhw");
            MiveTixWindow writer = null;
            List<string[]> messages = Messages(() => writer = Start(path));
            // The first message is text 14 followed by three spaces and the code 10, as in "...
            // (10)", with the path as detail. The window then falls back to an editable blank
            // document.
            Assert.Equal(new[] { MiveTixLanguage.HelpWriterWindowText[14] + "   (10)", path }, messages[0]);
            Assert.False(Page(writer).ReadOnly);
            Assert.NotNull(Main(writer).Directory.Page);
        }

        [Fact]
        public void MultiLanguageSaveWritesTheLanguageXml()
        {
            string config = Path.Combine(Folder, "config");
            // The MultiLanguage=Save argument makes the program write its language table and exit
            // with code 0 within 60 seconds. The file lands under config/MiveTix.
            using (Process process = Program("MultiLanguage=Save", config))
            {
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }
            string xml = File.ReadAllText(Path.Combine(config, "MiveTix", "MultiLanguage.xml"));
            Assert.Contains("<Table Name=\"HelpWriterWindowText\">", xml);
            Assert.Contains("de=\"Hilfe bearbeiten\" en=\"Edit Help\"", xml);
        }

        /// <summary>Starts the program and waits for a window of that title; the program is ended afterwards.</summary>
        List<string> ShowsWindow(string Arguments, string Title)
        {
            // Checks once, then up to 60 more times, 500 ms apart, so about 30 seconds. The last
            // list is returned whether or not the title appeared, and the caller asserts on it.
            // The process is killed in finally in either case.
            using (Process process = Program(Arguments, Path.Combine(Folder, "config")))
            {
                try
                {
                    List<string> windows = Windows();
                    for (int i = 0; i < 60 && !windows.Contains(Title); i++)
                    {
                        Thread.Sleep(500);
                        windows = Windows();
                    }
                    return windows;
                }
                finally
                {
                    process.Kill();
                }
            }
        }

        [Fact]
        public void MultiLanguageDeStartsInGerman()
        {
            Assert.Contains("Hilfe bearbeiten", ShowsWindow("MultiLanguage=de", "Hilfe bearbeiten"));
        }

        [Fact]
        public void HelpShowsTheCommandLineHelpInsteadOfTheEditor()
        {
            // The Help argument shows a window titled MiveTix and never the editor's title.
            List<string> windows = ShowsWindow("Help", "MiveTix");
            Assert.Contains("MiveTix", windows);
            Assert.DoesNotContain(MiveTixLanguage.HelpWriterWindowText[0], windows);
        }

        [Fact]
        public void NewAfterAReaderFileGivesAnEditableDocument()
        {
            MiveTixWindow writer = Start();
            Assert.True(Load(writer, SaveNew("Reader.tdhr", false)));
            TDHelpMain reader = Main(writer);
            // New replaces the loaded document and re-enables the editing tools that the reader
            // file had turned off.
            Click(writer, "MyToolNew", 0);
            Assert.NotSame(reader, Main(writer));
            Assert.False(Page(writer).ReadOnly);
            foreach (string tool in new[] { "MyToolSave", "MyToolCopy", "MyToolInsert", "MyToolMemory", "MyToolSetting", "MyToolReadOnly" })
                Assert.True(Enabled(writer, tool), tool);
        }

        [Fact]
        public void OpensWriterFilesEditableAndReaderFilesReadOnly()
        {
            MiveTixWindow writer = Start();
            Assert.True(Load(writer, SaveNew("Writer.tdhw", true)));
            Assert.True(Main(writer).UseWriter);
            Assert.False(Page(writer).ReadOnly);
            Assert.True(Load(writer, SaveNew("Reader.tdhr", false)));
            Assert.False(Main(writer).UseWriter);
            Assert.True(Page(writer).ReadOnly);
            // A reader file turns Save off but leaves Open on.
            Assert.False(Enabled(writer, "MyToolSave"));
            Assert.True(Enabled(writer, "MyToolOpen"));
        }

        [Fact]
        public void EachLoadErrorHasItsMessage()
        {
            MiveTixWindow writer = Start();
            TDHelpMain blank = Main(writer);
            byte[] data = File.ReadAllBytes(SaveNew("Good.tdhw", true));
            string empty = Path.Combine(Folder, "Empty.tdhw"), foreign = Path.Combine(Folder, "Foreign.tdhw");
            string cut = Path.Combine(Folder, "Cut.tdhw"), version = Path.Combine(Folder, "Version.tdhw");
            File.WriteAllBytes(empty, new byte[0]);
            File.WriteAllText(foreign, "<html>not a help document at all</html>");
            // The cut case is the good file without its last 10 bytes.
            File.WriteAllBytes(cut, data.Take(data.Length - 10).ToArray());
            // Changes one byte of the good file to make the case the test names Version.
            data[8] = 99;
            File.WriteAllBytes(version, data);
            string huge = Path.Combine(Folder, "Huge.tdhw");
            // SetLength makes a file of 3L << 30 = 3,221,225,472 bytes without writing any data.
            using (FileStream file = File.Create(huge)) file.SetLength(3L << 30);
            // Each tuple holds a path, a window-text index and an error code. The empty and
            // foreign files share text 15 and code 11; the other cases run from 14/10 to 18/14.
            var cases = new[] { Tuple.Create(Path.Combine(Folder, "Missing.tdhw"), 14, 10), Tuple.Create(empty, 15, 11),
                Tuple.Create(foreign, 15, 11), Tuple.Create(cut, 16, 12), Tuple.Create(huge, 17, 13), Tuple.Create(version, 18, 14) };
            foreach (var item in cases)
            {
                bool loaded = true;
                List<string[]> messages = Messages(() => loaded = Load(writer, item.Item1));
                Assert.False(loaded);
                // Exactly one message per failure, with the text, three spaces and the code in
                // parentheses, and the path as detail.
                Assert.Equal(new[] { MiveTixLanguage.HelpWriterWindowText[item.Item2] + "   (" + item.Item3 + ")", item.Item1 }, messages.Single());
            }
            // After every failed load the window still holds the same blank document.
            Assert.Same(blank, Main(writer));
        }

        /// <summary>Clicks Save with the save dialog answered: the path and the format index.</summary>
        static List<string[]> Save(MiveTixWindow Writer, string Path, int Format)
        {
            // The save dialog is answered with the path and with FormatIndex, which is private: 0
            // writes a writer file and 1 a reader file in the test below. The hook is reset to
            // null afterwards.
            TDThumbnailSaveWindow.Answer = Args => { Args.FilePath = Path; Drive.Set(Args, "FormatIndex", Format); return true; };
            try { return Messages(() => Click(Writer, "MyToolSave", 2)); }
            finally { TDThumbnailSaveWindow.Answer = null; }
        }

        [Fact]
        public void SavesWriterAndReaderFilesWithTheirSizeEstimate()
        {
            MiveTixWindow writer = Start();
            // The update is built through its non-public constructor, and the window's handler
            // fills it with the size estimate.
            var update = (TDThumbnailSaveUpdate)Activator.CreateInstance(typeof(TDThumbnailSaveUpdate), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { 0 }, null);
            Drive.Call(writer, "SaveArgs_UpdateEvent", update);
            Assert.True(update.UseFileSize);
            string path = Path.Combine(Folder, "Saved.tdhw");
            Assert.Empty(Save(writer, path, 0));
            // The estimated size must equal the length of the file actually written.
            Assert.Equal(update.FileSize, new FileInfo(path).Length);
            Assert.True(TDHelpMain.Load(false, false, path).UseWriter);
            Assert.Empty(Save(writer, Path.ChangeExtension(path, ".tdhr"), 1));
            Assert.False(TDHelpMain.Load(false, false, Path.ChangeExtension(path, ".tdhr")).UseWriter);
        }

        [Fact]
        public void SaveIntoAFolderThatCannotBeWrittenFails()
        {
            string path = "/proc/MiveTix.tdhw";
            // Saving under /proc fails with text 22, two spaces and code 9, as in "...  (9)", with
            // the path as detail.
            Assert.Equal(new[] { MiveTixLanguage.HelpWriterWindowText[22] + "  (9)", path }, Save(Start(), path, 0).Single());
        }

        [Fact]
        public void CopiesAndInsertsThroughTheClipboard()
        {
            MiveTixWindow writer = Start();
            TDHelpMain main = Main(writer);
            MiveTixPageControl page = Page(writer);
            TDHelpPage content = main.Directory.Page;
            TDHelpPageLine line = content.ItemList[0];

            // Outline entry
            Drive.Set(Drive.Get<MiveTixDirectoryControl>(writer, "MyDirectory"), "MySelectItem", main.DirectoryList[0]);
            Click(writer, "MyToolCopy", 3);
            Assert.True(Clipboard.ContainsData("MiveTixDirectory"));
            Click(writer, "MyToolInsert", 4);
            Assert.Equal(2, main.DirectoryList.Count);
            // With the outline selection cleared and no line selected, Copy takes the whole page,
            // and Insert adds its line to the page.
            Drive.Set(Drive.Get<MiveTixDirectoryControl>(writer, "MyDirectory"), "MySelectItem", null);

            // Page: nothing selected
            Click(writer, "MyToolCopy", 3);
            Assert.True(Clipboard.ContainsData("MiveTixPage"));
            Click(writer, "MyToolInsert", 4);
            Assert.Equal(2, content.ItemList.Count);

            // Line
            Drive.Set(page, "MySelectLine", line);
            Click(writer, "MyToolCopy", 3);
            Assert.True(Clipboard.ContainsData("MiveTixLine"));
            Click(writer, "MyToolInsert", 4);
            Assert.Equal(3, content.ItemList.Count);

            // Field
            Drive.Set(page, "MySelectLine", line);
            Drive.Set(page, "MySelectItem", line.ItemList[0]);
            Click(writer, "MyToolCopy", 3);
            Assert.True(Clipboard.ContainsData("MiveTixItem"));
            Click(writer, "MyToolInsert", 4);
            Assert.Equal(2, line.ItemList.Count);
            Assert.True(main.MustSave);
        }

        [Fact]
        public void ReadOnlyToggleShowsTheReaderView()
        {
            MiveTixWindow writer = Start();
            // Read-only (ID 5) switches the page to the reader view and turns New off; a second
            // click reverses both.
            Click(writer, "MyToolReadOnly", 5);
            Assert.True(Page(writer).ReadOnly);
            Assert.False(Enabled(writer, "MyToolNew"));
            Click(writer, "MyToolReadOnly", 5);
            Assert.False(Page(writer).ReadOnly);
            Assert.True(Enabled(writer, "MyToolNew"));
        }

        [Fact]
        public void LanguageToggleShowsTheLanguageTable()
        {
            MiveTixWindow writer = Start();
            // The language toggle (ID 8) turns the page's language table on and off.
            Click(writer, "MyToolLanguage", 8);
            Assert.True(Page(writer).UseLanguage);
            Click(writer, "MyToolLanguage", 8);
            Assert.False(Page(writer).UseLanguage);
        }

        [Fact]
        public void JumpsBackAfterAFieldLink()
        {
            MiveTixWindow writer = Start();
            TDHelpMain main = Main(writer);
            TDHelpPageItem field = main.Directory.Page.ItemList[0].ItemList[0];
            // Giving the field an ID and registering it in PageItemDictionary lets the link event
            // find it by name.
            field.ID = "Target";
            main.PageItemDictionary["Target"] = field;
            Drive.Call(writer, "Page_ShowFieldEvent", true, true, "Target");
            Assert.True(Enabled(writer, "MyToolJumpBack"));
            // The jump-back target is the outline entry shown before the jump. Jump back (ID 9)
            // clears it and turns the tool off again.
            Assert.Same(main.Directory, Drive.Get<TDHelpDirectoryItem>(writer, "MyJumpBackDirectoryItem"));
            Click(writer, "MyToolJumpBack", 9);
            Assert.False(Enabled(writer, "MyToolJumpBack"));
            Assert.Null(Drive.Get<TDHelpDirectoryItem>(writer, "MyJumpBackDirectoryItem"));
        }

        [Fact]
        public void SettingsGiveTheFrameTheWindowColour()
        {
            MiveTixWindow writer = Start();
            // Both colours are ARGB values with a full alpha byte. WindowColor goes to the frame's
            // MainColor and BackColor to the page.
            Main(writer).BackColor = 0xFF102030;
            Main(writer).WindowColor = 0xFF405060;
            Drive.Call(writer, "SettingArgs_UpdateEvent", MiveTixSettingUpdate.BackColor);
            Assert.Equal(0xFF405060, Drive.Get<TDMainFrameControl>(writer, "MyMainControl").MainColor);
            Assert.Equal(0xFF102030, Page(writer).BackColor);
        }

        [Fact]
        public void DocumentSizeKeepsThePageAsShownAndIsSaved()
        {
            MiveTixWindow writer = Start();
            TDScroll scroll = Drive.Get<TDScroll>(Page(writer), "MyScroll");
            // The page's scroll extents and the first line's height are kept before the document
            // factor changes.
            int width = scroll.MaxX, height = scroll.MaxY, line = Main(writer).Directory.Page.ItemList[0].Height;
            Drive.Get<MiveTixSettingArgs>(writer, "MySettingArgs").DocumentFactor = 1.5;
            Drive.Call(writer, "SettingArgs_UpdateEvent", MiveTixSettingUpdate.DocumentFactor);
            string path = Path.Combine(Folder, "Size.tdhw");
            Assert.Equal(0, Main(writer).Save(true, false, path, 2000000000L));
            Assert.True(Load(writer, path));
            Assert.Equal(1.5, Main(writer).DocumentFactor);
            // A line height h becomes h × 1.5 rounded; 20 becomes 30. The value is read from the
            // reloaded file.
            Assert.Equal((int)Math.Round(line * 1.5), Main(writer).Directory.Page.ItemList[0].Height);
            scroll = Drive.Get<TDScroll>(Page(writer), "MyScroll");
            // The scroll extents stay within 2 pixels of the earlier ones, even though the lines
            // are taller.
            Assert.InRange(scroll.MaxX - width, -2, 2);
            Assert.InRange(scroll.MaxY - height, -2, 2);
        }

        [Fact]
        public void ClosingSavesTheWindowSettings()
        {
            MiveTixWindow writer = Start();
            Drive.Get<TDMainFrameControl>(writer, "MyMainControl").SpliterFactor = 0.45;
            // Closing writes the splitter factor and window width to the MiveTixWindow settings
            // module, where they are read back below.
            Drive.Call(writer, "MainControl_CloseEvent");
            TDSetting setting = TDSetting.GetModuleAlways("MiveTixWindow");
            Assert.Equal(0.45, setting.GetDouble("SpliterFactor", 0.0, 1.0, 0.3));
            Assert.Equal(writer.WindowUser.Width, setting.GetInt32("WindowWidth", 0, 16000, 0));
        }
    }
}
