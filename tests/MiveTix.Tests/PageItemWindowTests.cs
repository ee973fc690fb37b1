/*
 * Drives the field editor without showing it: Open builds the editor and runs its Install
 * directly, then each test calls the private steps its buttons would call, and checks what
 * ButtonApply wrote into Args.Item.Item. Message boxes are replaced by a hook that records their
 * text in Messages and answers Yes, which lets the error tests compare the shown texts. Downloads
 * go to a small loopback HttpListener, and Wait pumps the window's messages until the download
 * thread field is cleared. Player previews and the real ShowDialog run inside their own modal
 * loops, so WinForms timers started beforehand do the watching and clicking.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using MiveTix;
using TDDraw;
using TDDrawUser;
using TDMedia;
using TDTextWriter;
using Xunit;

namespace MiveTix.Tests
{
    /// <summary>
    /// The field editor, made and installed as its ShowDialog does for the page control's "Edit"
    /// button; the steps behind its buttons are called as the buttons call them (the file dialogs
    /// are left out), and Apply writes the field into the args the page control handed on.
    /// </summary>
    public class PageItemWindowTests
    {
        /// <summary>The messages the dialog showed (in place of the message boxes).</summary>
        readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Every test starts here, so all message boxes go to Messages from the first step on; Args
        /// comes back so a test can read the field that Apply writes.
        /// </summary>
        MiveTixPageItemWindow Open(out MiveTixPageItemArgs Args)
        {
            // Each answer is Yes, so any prompt continues instead of blocking the test.
            TDMessageLineWindow.Answer = (Text, Detail) => { Messages.Add(Text); return DialogResult.Yes; };
            // Installs a WindowsFormsSynchronizationContext if the test thread has none, so work
            // posted through the current context runs when Wait or DoEvents pumps messages on this
            // thread.
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext)) SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            TDHelpMain Main = new TDHelpMain();
            Main.Install(1.0, 1.0);
            // Starts the field as a 200 by 100 page item of a freshly installed document; the
            // tests then check the item type Apply leaves in Item.Item.
            Args = new MiveTixPageItemArgs { Item = Main.MakePageItem(200, 100), Main = Main };
            MiveTixPageItemWindow Window = new MiveTixPageItemWindow();
            Window.WindowUser.KeepAlive = true;
            // Install is called with the same args as ShowDialog would pass, but no form is shown,
            // so the tests call the private step methods by name.
            Drive.Call(Window, "Install", Args);
            return Window;
        }

        /// <summary>Pumps the window's messages until Done holds or 10 s have passed.</summary>
        static bool Wait(Func<bool> Done)
        {
            // The loop runs at most 1000 rounds of pumping and a 10 ms sleep, so it gives up after
            // roughly 10 s plus pump time. Done is then checked once more so the result matches
            // the final state.
            for (int i = 0; i < 1000 && !Done(); i++) { Application.DoEvents(); Thread.Sleep(10); }
            return Done();
        }

        static string TempFile(string Extension, byte[] Content)
        {
            // A new GUID in the name keeps files apart across tests and runs; the files are not
            // deleted afterwards.
            string FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Extension);
            File.WriteAllBytes(FilePath, Content);
            return FilePath;
        }

        static byte[] Png(int Width, int Height)
        {
            using (Bitmap Bitmap = new Bitmap(Width, Height))
            using (MemoryStream Stream = new MemoryStream())
            {
                // Fills the whole bitmap with one colour so that it is a valid, non-empty PNG of
                // the requested size; the tests only use the size and the bytes.
                using (Graphics Graphics = Graphics.FromImage(Bitmap)) Graphics.Clear(Color.SteelBlue);
                Bitmap.Save(Stream, ImageFormat.Png);
                return Stream.ToArray();
            }
        }

        /// <summary>Image open/refresh goes on this way after the file was loaded.</summary>
        static void ShowImage(MiveTixPageItemWindow Window)
        {
            // The same order as after opening a file: enable the image controls, then set the size
            // boxes from the image, then redraw the image.
            Drive.Call(Window, "EnabledImage", true);
            Drive.Call(Window, "UpdateImageSize");
            Drive.Call(Window, "UpdateImage");
        }

        /// <summary>Types the text into the value box and presses Enter.</summary>
        static void TypeInto(TDValueControl Value, string Text)
        {
            // The private inner box is filled and then handed a key press of Enter, so the control
            // takes the text as if it were typed; a refused value leaves the control's value as it
            // was.
            TextBox Box = Drive.Get<TextBox>(Value, "MyBox");
            Box.Text = Text;
            Drive.Call(Value, "Box_KeyDown", Box, new KeyEventArgs(Keys.Enter));
        }

        /// <summary>Serves Files on a free loopback port (other paths answer 404) until disposed.</summary>
        sealed class Server : IDisposable
        {
            /// <summary>
            /// One listener per Server; Dispose stops it, which also ends the serving thread.
            /// </summary>
            readonly HttpListener MyListener = new HttpListener();
            public readonly string Url;
            public Server(params (string Name, byte[] Content)[] Files)
            {
                // Binding port 0 makes the system choose a free loopback port. It is read and then
                // released so that HttpListener can claim it through the prefix, with the small
                // chance that another process takes the port in between.
                TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
                Probe.Start();
                Url = "http://127.0.0.1:" + ((IPEndPoint)Probe.LocalEndpoint).Port + "/";
                Probe.Stop();
                MyListener.Prefixes.Add(Url);
                MyListener.Start();
                // Background thread, so a blocked GetContext never keeps the test process alive.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            // Blocks until a request arrives, and throws once Dispose stops the
                            // listener; the empty catch ends the loop quietly at that point.
                            HttpListenerContext Context = MyListener.GetContext();
                            // Array.Find returns the default tuple when no name matches, so
                            // Content is null and the path is answered with 404; a Server made
                            // with no files answers 404 to every path.
                            byte[] Content = Array.Find(Files, F => "/" + F.Name == Context.Request.Url.AbsolutePath).Content;
                            if (Content == null) Context.Response.StatusCode = 404;
                            else Context.Response.OutputStream.Write(Content, 0, Content.Length);
                            // Closing the response sends it; the body written above is the file's
                            // exact bytes.
                            Context.Response.Close();
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }
            public void Dispose() { MyListener.Stop(); MyListener.Close(); }
        }

        [Fact]
        public void TextFieldIsSetFromTheEditorsText()
        {
            // Sets the editor's text memory directly in place of typing in the text editor, then
            // switches to the text tool and applies it.
            MiveTixPageItemWindow Window = Open(out MiveTixPageItemArgs Args);
            TDFontTextLetterArgs Text = Drive.Get<TDFontTextLetterArgs>(Window, "MyTextArgs");
            // MakeMemory is a private static of the text window, reached through its type; the
            // text holds a line break between "Hi" and "you".
            Text.Memory = (TDDrawTextLetterMemory)Drive.Call(typeof(TDFontTextLetterWindow), "MakeMemory", "Hi\nyou", SystemFonts.DefaultFont, 0xFF0000FFu);
            Drive.Call(Window, "ToolText");
            Drive.Call(Window, "ButtonApply", false);

            TDHelpText Item = Assert.IsType<TDHelpText>(Args.Item.Item);
            // Six counts every character of "Hi\nyou", the line break included, while the first
            // letter row asserted next holds only the five letters.
            Assert.Equal(6, Item.TextLength);
            Assert.Equal("Hiyou", new string(Item.LetterCharArray[0]));
            Assert.Equal(0xFF0000FFu, Item.ColorArray[0]);
        }

        [Fact]
        public void ImageFieldFromAPngFile()
        {
            string FilePath = TempFile(".png", Png(40, 30));
            MiveTixPageItemWindow Window = Open(out MiveTixPageItemArgs Args);
            Drive.Call(Window, "ToolImage");
            // LoadImageFile returns true once the file has been read as an image; ShowImage then
            // does what the open button does after loading.
            Assert.True((bool)Drive.Call(Window, "LoadImageFile", FilePath));
            ShowImage(Window);
            Drive.Call(Window, "ButtonApply", false);

            TDHelpImage Item = Assert.IsType<TDHelpImage>(Args.Item.Item);
            Assert.Equal(File.ReadAllBytes(FilePath), Item.ImageMemory.ImageByteArray);
            // A local file is stored with its path as the Url and with UseDownload off, in
            // contrast to the address test below.
            Assert.Equal(FilePath, Item.ImageMemory.Url);
            Assert.True(Item.UsePng);
            Assert.False(Item.UseDownload);
        }

        [Fact]
        public void ImageFieldFromAnAddress()
        {
            byte[] Content = Png(20, 10);
            using (Server Server = new Server(("image.png", Content)))
            {
                MiveTixPageItemWindow Window = Open(out MiveTixPageItemArgs Args);
                Drive.Call(Window, "ToolImage");
                // The address is placed straight into the field the download reads, with no URL
                // box typed.
                Drive.Set(Window, "MyImageInternetUrl", Server.Url + "image.png");
                Drive.Call(Window, "StartImageInternet");
                // Finished means the download thread field has been cleared and an image is set;
                // Wait pumps messages so the completion can run on this thread.
                Assert.True(Wait(() => Drive.Get<TDInternetThread>(Window, "MyImageInternet") == null && Drive.Get<TDDrawImage>(Window, "MyImage") != null));
                Drive.Call(Window, "ButtonApply", false);

                TDHelpImage Item = Assert.IsType<TDHelpImage>(Args.Item.Item);
                Assert.True(Item.UseDownload);
                Assert.Equal(Server.Url + "image.png", Item.ImageMemory.Url);
                Assert.Equal(Content, Item.ImageMemory.ImageByteArray);
            }
        }

        /// <summary>Runs the player preview and counts the different pictures it shows within 5 s.</summary>
        static int RunPictures(MiveTixPageItemWindow Window)
        {
            // Each distinct picture seen adds one key, so Count above 1 means the preview changed
            // frames.
            HashSet<string> Pictures = new HashSet<string>();
            Stopwatch Time = Stopwatch.StartNew();
            // A WinForms timer ticks on this thread even inside the modal loop of the preview that
            // ButtonPlayerRun opens, so it can watch and close that preview.
            System.Windows.Forms.Timer Look = new System.Windows.Forms.Timer { Interval = 20 };
            Look.Tick += (Sender, E) =>
            {
                // Goes from the end because Close can remove a form from OpenForms while the loop
                // is still running.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form Preview = Application.OpenForms[i];
                    PictureBox Picture = Preview.Controls.OfType<PictureBox>().FirstOrDefault();
                    if (Picture == null) continue;
                    if (Picture.Image is Bitmap Shown)
                    {
                        string Key = "";
                        // The key is the colour of every 4th pixel along the middle row; for a
                        // 32-pixel wide frame that is 8 samples, enough to tell the moving test
                        // frames apart.
                        for (int x = 0; x < Shown.Width; x += 4) Key += Shown.GetPixel(x, Shown.Height / 2).ToArgb() + ",";
                        Pictures.Add(Key);
                    }
                    // Closes the preview when a second picture appears or 5 s have passed. If it
                    // never closes, ButtonPlayerRun does not return and the test hangs.
                    if (Pictures.Count > 1 || Time.ElapsedMilliseconds > 5000) Preview.Close();
                }
            };
            Look.Start();
            // Returns only once the preview has closed, after which the counted pictures are
            // final.
            Drive.Call(Window, "ButtonPlayerRun");
            // Disposing the timer stops it, so it cannot close forms opened later in the test.
            Look.Dispose();
            return Pictures.Count;
        }

        [Fact]
        public void PlayerFieldFromAGifFile()
        {
            // 0.5 s of a test picture at 10 frames a second: 5 frames of 100 ms.
            string FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gif");
            // Needs ffmpeg on the PATH. The lavfi testsrc source makes moving frames of 32 by 24
            // at rate 10; with -t 0.5 that is 5 frames.
            using (Process Tool = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -f lavfi -i testsrc=size=32x24:rate=10 -t 0.5 " + FilePath) { UseShellExecute = false }))
                Assert.True(Tool.WaitForExit(20000) && Tool.ExitCode == 0);
            TDGifPlayer Gif = new TDGifPlayer();
            Assert.True(Gif.OpenSource(FilePath));
            // The player is checked on its own first, so a bad GIF fails here and not inside the
            // editor.
            Assert.Equal(5, Gif.FrameCount);
            Assert.Equal(5000000L, Gif.Duration);
            // Releases the probe player so it no longer holds the file that the editor opens next.
            Gif.Release();

            MiveTixPageItemWindow Window = Open(out MiveTixPageItemArgs Args);
            Drive.Call(Window, "ToolPlayer");
            Assert.True((bool)Drive.Call(Window, "LoadPlayerFile", FilePath));
            // ButtonPlayerOpen goes on with these for a local file.
            Drive.Set(Window, "MyPlayerUrl", FilePath);
            // Converts the duration the load stored from ticks into the TimeSpan the player step
            // shows.
            Drive.Set(Window, "MyPlayerTimeSpan", new TimeSpan(Drive.Get<long>(Window, "MyPlayerDuration")));
            Drive.Call(Window, "EnabledPlayer", true);
            Drive.Call(Window, "UpdatePlayer");
            Assert.True(RunPictures(Window) > 1);
            // Downloaded from an address, Run plays it from there.
            using (Server Server = new Server(("anim.gif", File.ReadAllBytes(FilePath))))
            {
                Drive.Set(Window, "MyPlayerInternetUrl", Server.Url + "anim.gif");
                // The same window downloads the GIF again; when it finishes, MyPlayerUrl points at
                // the address instead of the temp file.
                Drive.Call(Window, "StartPlayerInternet");
                Assert.True(Wait(() => Drive.Get<TDInternetThread>(Window, "MyPlayerInternet") == null));
                Assert.Equal(Server.Url + "anim.gif", Drive.Get<string>(Window, "MyPlayerUrl"));
                Assert.True(RunPictures(Window) > 1);
            }
            Drive.Call(Window, "ButtonApply", false);

            TDHelpPlayer Item = Assert.IsType<TDHelpPlayer>(Args.Item.Item);
            // Type is stored as a number and cast back to the enum for comparison.
            Assert.Equal(TDHelpPlayerType.Gif, (TDHelpPlayerType)Item.Item.PlayerMemory.Type);
            Assert.Equal(5000000L, Item.Item.PlayerMemory.Duration);
            Assert.Equal(new Size(32, 24), Item.Item.PlayerMemory.Size);
            // The stored bytes equal the local file, which is also what the server sent.
            Assert.Equal(File.ReadAllBytes(FilePath), Item.Item.PlayerMemory.ByteArray);
        }

        /// <summary>
        /// Shows the dialog as the page control's "Edit" button does; once it is open, Steps runs
        /// on it (it must end with Apply or Cancel). Returns what ShowDialog returned.
        /// </summary>
        static bool ShowDialog(MiveTixPageItemArgs Args, Action<MiveTixPageItemWindow> Steps)
        {
            // An exception thrown in the timer handler would surface inside the modal loop, so it
            // is held here and rethrown after ShowDialog returns.
            Exception Error = null;
            System.Windows.Forms.Timer Timer = new System.Windows.Forms.Timer { Interval = 50 };
            Timer.Tick += (Sender, e) =>
            {
                // Stopped at once, so Steps runs only one time even when it pumps messages itself.
                Timer.Stop();
                // The open editor is read from the static MyPageWindow field, the one ShowDialog
                // shows.
                MiveTixPageItemWindow Window = (MiveTixPageItemWindow)typeof(MiveTixPageItemWindow).GetField("MyPageWindow", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
                // If a step fails, the window is closed so ShowDialog returns; otherwise the test
                // would block in the modal loop.
                try { Steps(Window); }
                catch (Exception Caught) { Error = Caught; Window.WindowUser.Close(); }
            };
            // Started before ShowDialog so its 50 ms tick falls inside the dialog's message loop,
            // after the dialog is open.
            Timer.Start();
            bool Result = MiveTixPageItemWindow.ShowDialog(Args);
            Timer.Dispose();
            // A failed step is rethrown here, so the test fails with the assert's own message
            // rather than the return value.
            if (Error != null) throw Error;
            return Result;
        }

        [Fact]
        public void TitleBarApplyKeepsTheFieldForALaterApplyOrCancel()
        {
            string FilePath = TempFile(".png", Png(40, 30));
            // Only Args is used; it is handed to ShowDialog twice, so the second dialog opens on
            // the field that the first applied.
            Open(out MiveTixPageItemArgs Args);

            // "..." then Apply: the dialog still holds the applied image, so Apply keeps it.
            Assert.True(ShowDialog(Args, Window =>
            {
                Drive.Call(Window, "ToolImage");
                Assert.True((bool)Drive.Call(Window, "LoadImageFile", FilePath));
                ShowImage(Window);
                // Clicks the title bar Option button ("...") before Apply; ButtonApply is passed
                // true here, but false in the direct tests.
                Drive.Call(Window, "MainControl_ClickEvent", false, TDWindowFieldType.Option);
                Drive.Call(Window, "ButtonApply", true);
            }));
            // No message box was raised by this path.
            Assert.Empty(Messages);
            Assert.Equal(File.ReadAllBytes(FilePath), Assert.IsType<TDHelpImage>(Args.Item.Item).ImageMemory.ImageByteArray);

            // "..." then Cancel: the page is told the field changed, so it shows the field again.
            Assert.True(ShowDialog(Args, Window =>
            {
                // The second dialog starts from the applied image and changes nothing before
                // Cancel.
                Drive.Call(Window, "MainControl_ClickEvent", false, TDWindowFieldType.Option);
                Drive.Call(Window, "ButtonCancel");
            }));
            // After Cancel the field still holds the image from the first dialog.
            Assert.Equal(File.ReadAllBytes(FilePath), Assert.IsType<TDHelpImage>(Args.Item.Item).ImageMemory.ImageByteArray);
        }

        [Fact]
        public void ErrorPathsLeaveTheFieldAsItWas()
        {
            // A single editor serves all three error cases, so each case starts from the state the
            // previous one left.
            MiveTixPageItemWindow Window = Open(out MiveTixPageItemArgs Args);
            Drive.Call(Window, "ToolImage");

            // A file that is no image is refused.
            Assert.False((bool)Drive.Call(Window, "LoadImageFile", TempFile(".png", new byte[] { 1, 2, 3 })));
            // A failed load leaves no image set.
            Assert.Null(Drive.Get<TDDrawImage>(Window, "MyImage"));
            // Only the refusal text of the bad file was shown; the index is the entry used for
            // this case in the language table.
            Assert.Equal(new[] { MiveTixLanguage.HelpWriterPageItemWindowText[67] }, Messages);

            // A size past the limit of the boxes (20000) is refused as typed; one within is taken.
            Assert.True((bool)Drive.Call(Window, "LoadImageFile", TempFile(".png", Png(40, 30))));
            ShowImage(Window);
            // Turns on the first check box in code, then calls its handler by hand, because
            // setting Checked alone does not run the handler here.
            TDCheckedControl Resize = Drive.Get<TDCheckedControl[]>(Window, "MyCheckedArray")[0];
            Resize.Checked = true;
            Drive.Call(Window, "Checked_Changed", Resize, true);
            // Records the width box after the check, so the refused entry can be compared with it.
            int Fitted = (int)Drive.Call(Window, "GetValueInt32", 0);
            TypeInto(Drive.Get<TDValueControl[]>(Window, "MyValueArray")[0], "20001");
            // 20001 is past the 20000 limit, so the box keeps the value it had.
            Assert.Equal(Fitted, (int)Drive.Call(Window, "GetValueInt32", 0));
            TypeInto(Drive.Get<TDValueControl[]>(Window, "MyValueArray")[0], "80");
            // The 40 by 30 image with a width of 80 gives a height of 80 × 30 / 40 = 60, the ratio
            // kept.
            Assert.Equal(60, (int)Drive.Call(Window, "GetValueInt32", 1));

            // A download that fails (404) ends the download and keeps the image before it.
            TDDrawImage Before = Drive.Get<TDDrawImage>(Window, "MyImage");
            // Made without files, so every path answers 404.
            using (Server Server = new Server())
            {
                Drive.Set(Window, "MyImageInternetUrl", Server.Url + "missing.png");
                Drive.Call(Window, "StartImageInternet");
                // Only waits for the thread field to clear, because the image is not expected to
                // change.
                Assert.True(Wait(() => Drive.Get<TDInternetThread>(Window, "MyImageInternet") == null));
            }
            // Same instance, not just equal: the failed download replaced nothing.
            Assert.Same(Before, Drive.Get<TDDrawImage>(Window, "MyImage"));
            // The last message is the download failure text, shown after the earlier refusal.
            Assert.Equal(MiveTixLanguage.HelpWriterPageItemWindowText[69], Messages[Messages.Count - 1]);
            Drive.Call(Window, "ButtonApply", false);
            TDHelpImage Item = Assert.IsType<TDHelpImage>(Args.Item.Item);
            Assert.False(Item.UseSizeable);
            // The size typed before the failed download is the one Apply stores.
            Assert.Equal(new Size(80, 60), new Size(Item.Width, Item.Height));
        }

        [Fact]
        public void ApplyAndCancelSitBelowTheGroupsAtTheBottom()
        {
            MiveTixPageItemArgs Args;
            MiveTixPageItemWindow Window = Open(out Args);
            // The panel is given the main control's client height and a 600 width, as if laid out
            // in the dialog.
            int Height = Drive.Get<TDMainDialogControl>(Window, "MyMainControl").ClientHeight;
            Drive.Get<TDPanelControl>(Window, "MyPanel").SetBounds(0, 0, 600, Height);
            int GroupBottom = 0;
            // The lowest bottom edge of all groups is the line the buttons must sit under.
            foreach (TDGroupControl Group in Drive.Get<TDGroupControl[]>(Window, "MyGroupArray")) GroupBottom = Math.Max(GroupBottom, Group.Bottom);
            TDButtonControl[] Buttons = Drive.Get<TDButtonControl[]>(Window, "MyButtonArray");
            // The first two buttons start at or below every group and end inside the height, so
            // both are fully visible.
            for (int i = 0; i < 2; i++) Assert.InRange(Buttons[i].Top, GroupBottom, Height - Buttons[i].Height);
        }
    }
}
