/*
 * Tests the page control as the main window creates it. Make installs a help document at a chosen
 * zoom, then a page of Lines lines, each 100 high and holding Fields fields 200 wide. Helpers
 * click, drag through the control's own mouse handlers, find visible handles by ID, and pump
 * messages until a condition holds. In writer mode the tests select, insert, remove, move and
 * resize lines and fields through their handles. In read-only mode they start GIF, video and audio
 * players, some fed at a set pace by a local server, and they check drawing and the cache of
 * downloaded images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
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
    /// Page jobs of the page control, created and installed as the main window does. Writer mode
    /// lays the page out from the padding 40/40 at zoom 1, so line i spans y 40+100i..140+100i and
    /// field j spans x 40+200j..240+200j.
    /// </summary>
    public class PageControlTests
    {
        static MiveTixPageControl Make(int Lines, int Fields, out TDHelpMain Main, double Zoom = 1.0)
        {
            // Bounds of 1000 by 700 keep every line, field and handle that the tests click inside
            // the control.
            MiveTixPageControl Page = new MiveTixPageControl(new TDMainScroll(new TDMainFrameControl(true, true, true, true, 250)));
            ((Control)Page).SetBounds(0, 0, 1000, 700);
            Main = new TDHelpMain();
            Main.Install(Zoom, 1.0);
            Page.InstallNew(Main);
            TDHelpPage Item = Main.MakePage(1, 1, 300, 200);
            // Any lines MakePage created are dropped, so the page holds exactly the requested
            // grid.
            Item.ItemList.Clear();
            for (int i = 0; i < Lines; i++)
            {
                TDHelpPageLine Line = new TDHelpPageLine();
                Line.Height = 100;
                for (int j = 0; j < Fields; j++)
                {
                    Line.ItemList.Add(Main.MakePageItem(200, 100));
                }
                Item.ItemList.Add(Line);
            }
            // The page is installed only after all lines are built, so the control lays out the
            // finished grid.
            Page.InstallPage(Item);
            return Page;
        }

        static List<TDHelpPageLine> Lines(MiveTixPageControl Page)
        {
            return Drive.Get<TDHelpPage>(Page, "MyPage").ItemList;
        }

        /// <summary>The visible handle with that ID, or null.</summary>
        static TDField? Handle(MiveTixPageControl Page, int ID)
        {
            // The array has a slot for every handle, hidden or not. Only visible ones count, so
            // null means the control does not offer that action now.
            foreach (TDField Field in Drive.Get<TDField[]>(Page, "MyFieldArray"))
            {
                if (Field.ID == ID && Field.Visible) return Field;
            }
            return null;
        }

        static void ClickHandle(MiveTixPageControl Page, int ID)
        {
            // Value throws when the handle is hidden, so the test fails at this click rather than
            // at a later assertion.
            TDField Field = Handle(Page, ID).Value;
            Drive.Click(Page, Field.PosX + Field.Width / 2, Field.PosY + Field.Height / 2);
        }

        static void Drag(MiveTixPageControl Page, int X1, int Y1, int X2, int Y2)
        {
            // A drag is press at the start, then one held-move step with the stored mouse location
            // set straight to the end point, then release. The motion is one jump, not a path.
            Drive.Move(Page, X1, Y1);
            Drive.Call(Page, "OnMouseDown", MouseButtons.Left);
            Drive.Set(Page, "MyMouseLocation", new Point(X2, Y2));
            Drive.Call(Page, "OnMouseMoveDown");
            Drive.Call(Page, "OnMouseUp", MouseButtons.Left);
        }

        /// <summary>Pumps messages until the condition holds, as the running program would.</summary>
        static void Wait(Func<bool> Done)
        {
            // Checks every 10 ms for up to 10 seconds. DoEvents runs queued messages, including
            // work that player and download threads post back. The final assert fails the test on
            // timeout.
            for (DateTime End = DateTime.Now.AddSeconds(10); !Done() && DateTime.Now < End; )
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(Done());
        }

        static byte[] Picture(ImageFormat Format, Color Fill, int Width, int Height)
        {
            using (Bitmap Image = new Bitmap(Width, Height))
            using (MemoryStream Stream = new MemoryStream())
            {
                // The Graphics object is disposed before Save, so the fill is finished before
                // encoding.
                using (Graphics Surface = Graphics.FromImage(Image)) Surface.Clear(Fill);
                Image.Save(Stream, Format);
                return Stream.ToArray();
            }
        }

        /// <summary>Clicks the middle of the first field in read-only mode.</summary>
        static void ClickReadOnly(MiveTixPageControl Page, TDHelpMain Main)
        {
            TDHelpPageLine Line = Lines(Page)[0];
            // The rectangle comes from the item itself with the current zoom, padding and line
            // height, so the click stays correct in either mode and at any zoom.
            Rectangle Field = Line.ItemList[0].GetItemRectangle(Main.ZoomFactor, Main.PagePadding.Left, Main.PagePadding.Top, Line.Height);
            Drive.Click(Page, Field.X + Field.Width / 2, Field.Y + Field.Height / 2);
        }

        [Fact]
        public void ClickingALineHeaderSelectsAndDeselectsIt()
        {
            MiveTixPageControl Page = Make(2, 1, out TDHelpMain Main);
            List<bool> Events = new List<bool>();
            Page.SelectEvent += Select => Events.Add(Select);

            Drive.Click(Page, 20, 190);
            Assert.Same(Lines(Page)[1], Page.SelectLine);
            Assert.Null(Page.SelectItem);
            Drive.Click(Page, 20, 190);
            Assert.Null(Page.SelectLine);
            Assert.Equal(new[] { true, false }, Events);
        }

        [Fact]
        public void ClickingAFieldSelectsIt()
        {
            MiveTixPageControl Page = Make(1, 2, out TDHelpMain Main);
            Drive.Click(Page, 340, 90);
            Assert.Same(Lines(Page)[0].ItemList[1], Page.SelectItem);
            Assert.NotNull(Handle(Page, 14));
        }

        [Fact]
        public void InsertAboveAddsALineOfTheSameHeight()
        {
            MiveTixPageControl Page = Make(2, 0, out TDHelpMain Main);
            TDHelpPageLine Old = Lines(Page)[0];
            Old.Height = 80;
            Page.UpdateList();
            Drive.Click(Page, 20, 60);
            ClickHandle(Page, 4);
            Assert.Equal(3, Lines(Page).Count);
            Assert.Equal(80, Lines(Page)[0].Height);
            Assert.Same(Old, Lines(Page)[1]);
            Assert.Same(Old, Page.SelectLine);
        }

        [Fact]
        public void InsertStopsAt1000Lines()
        {
            MiveTixPageControl Page = Make(1000, 1, out TDHelpMain Main);
            // At 1000 lines neither insert handle 4 nor 5 is offered. A click at y 20, in the top
            // padding, must not add a line either.
            Drive.Click(Page, 20, 90);
            Assert.Null(Handle(Page, 4));
            Assert.Null(Handle(Page, 5));
            Drive.Click(Page, 20, 20);
            Assert.Equal(1000, Lines(Page).Count);
        }

        [Fact]
        public void RemoveTakesTheSelectedLine()
        {
            MiveTixPageControl Page = Make(2, 1, out TDHelpMain Main);
            TDHelpPageLine Keep = Lines(Page)[0];
            Drive.Click(Page, 20, 190);
            ClickHandle(Page, 2);
            Assert.Equal(new[] { Keep }, Lines(Page));
        }

        [Fact]
        public void TheLastLineCannotBeRemoved()
        {
            MiveTixPageControl Page = Make(1, 1, out TDHelpMain Main);
            Drive.Click(Page, 20, 90);
            // With a single line the remove handle 2 is never offered.
            Assert.Null(Handle(Page, 2));
            Assert.Single(Lines(Page));
        }

        /// <summary>At zoom 2 the lines are 200 pixels high, so y 400 is the lower half of the second.</summary>
        [Theory]
        [InlineData(1.0, 300, new[] { 1, 2, 0 })]
        [InlineData(2.0, 400, new[] { 1, 0, 2 })]
        public void DraggingALineHeaderMovesTheLine(double Zoom, int Y, int[] Order)
        {
            MiveTixPageControl Page = Make(3, 1, out TDHelpMain Main, Zoom);
            TDHelpPageLine[] Old = Lines(Page).ToArray();
            Drag(Page, 20, 90, 20, Y);
            // ConvertAll turns the index order into the original line objects, so the check is on
            // identity, not just count.
            Assert.Equal(Array.ConvertAll(Order, i => Old[i]), Lines(Page));
        }

        [Fact]
        public void DraggingTheBottomEdgeSetsTheLineHeight()
        {
            MiveTixPageControl Page = Make(2, 1, out TDHelpMain Main);
            Drive.Click(Page, 20, 90);
            // Handle 7 is the selected line's bottom edge. Dragging its middle 50 pixels down at
            // zoom 1 gives 100 + 50 = 150.
            TDField Edge = Handle(Page, 7).Value;
            Drag(Page, 10, Edge.PosY + Edge.Height / 2, 10, Edge.PosY + Edge.Height / 2 + 50);
            Assert.Equal(150, Lines(Page)[0].Height);
        }

        [Fact]
        public void ATypedLineHeightIsDrawnWhileTheMouseStaysOverThePage()
        {
            MiveTixPageControl Page = Make(2, 1, out TDHelpMain Main);
            Drive.Click(Page, 20, 90);
            // Handle 8 opens the height entry. The lost-focus handler is then called with true and
            // 150, the way a confirmed typed value arrives.
            ClickHandle(Page, 8);
            TDDrawDevice Device = Drive.Get<TDDrawDevice>(Page, "MyDevice");
            // The device's mouse control points at the page only while the value is committed, as
            // if the pointer rests over it, and is cleared afterwards.
            Drive.Set(Device, "MyMouseControl", Page);
            Drive.Call(Page, "ValueControl_LostFocus", true, 150);
            Drive.Set(Device, "MyMouseControl", null);
            Assert.Equal(150, Lines(Page)[0].Height);
            // The shown buffer is the one a fresh paint gives.
            Bitmap Shown = (Bitmap)Drive.Get<Bitmap>(Page, "MyBuffer").Clone();
            Page.DrawControl();
            Bitmap Fresh = Drive.Get<Bitmap>(Page, "MyBuffer");
            // The column at x 140 runs the full 700 pixels through both fields and the moved line
            // boundary, so any stale strip shows up as a differing pixel.
            for (int y = 0; y < 700; y++) Assert.Equal(Fresh.GetPixel(140, y), Shown.GetPixel(140, y));
        }

        [Fact]
        public void InsertFieldPutsAnEmptyFieldFirstInTheLine()
        {
            MiveTixPageControl Page = Make(1, 1, out TDHelpMain Main);
            TDHelpPageItem Old = Lines(Page)[0].ItemList[0];
            Drive.Click(Page, 20, 90);
            // Handle 3 puts a new empty field at index 0, which pushes the old field to index 1.
            ClickHandle(Page, 3);
            Assert.Equal(2, Lines(Page)[0].ItemList.Count);
            Assert.Same(Old, Lines(Page)[0].ItemList[1]);
        }

        /// <summary>At zoom 2 the fields are 400 pixels wide, so x 700 is the right half of the second.</summary>
        [Theory]
        [InlineData(1.0, 400, new[] { 1, 0, 2 })]
        [InlineData(2.0, 700, new[] { 1, 0, 2 })]
        public void DraggingAFieldMovesItBehindAnother(double Zoom, int X, int[] Order)
        {
            MiveTixPageControl Page = Make(1, 3, out TDHelpMain Main, Zoom);
            TDHelpPageItem[] Old = Lines(Page)[0].ItemList.ToArray();
            // The drag starts mid field 0 at x 140. At zoom 1, x 400 is the right half of field 1
            // (240 to 440). At zoom 2, field 1 spans 440 to 840 and x 700 is its right half. Both
            // give 1, 0, 2.
            Drag(Page, 140, 90, X, 110);
            Assert.Equal(Array.ConvertAll(Order, i => Old[i]), Lines(Page)[0].ItemList);
        }

        [Fact]
        public void DraggingTheRightGuideSetsTheFieldWidth()
        {
            MiveTixPageControl Page = Make(1, 1, out TDHelpMain Main);
            Drive.Click(Page, 140, 90);
            // Handle 18 is the selected field's right guide. Moving it 50 pixels right at y 10, in
            // the top padding, gives 200 + 50 = 250.
            TDField Guide = Handle(Page, 18).Value;
            int X = Guide.PosX + Guide.Width / 2;
            Drag(Page, X, 10, X + 50, 10);
            Assert.Equal(250, Lines(Page)[0].ItemList[0].Width);
        }

        [Fact]
        public void RemoveTakesTheSelectedField()
        {
            MiveTixPageControl Page = Make(1, 2, out TDHelpMain Main);
            TDHelpPageItem Keep = Lines(Page)[0].ItemList[1];
            Drive.Click(Page, 140, 90);
            // Handle 10 removes the selected field 0, leaving the original field 1 alone.
            ClickHandle(Page, 10);
            Assert.Equal(new[] { Keep }, Lines(Page)[0].ItemList);
        }

        [Fact]
        public void ReadOnlyClickOnAFieldWithAnIDRaisesShowField()
        {
            MiveTixPageControl Page = Make(1, 1, out TDHelpMain Main);
            TDHelpPageItem Item = Lines(Page)[0].ItemList[0];
            // Various is consulted only with UseVarious on. The event passes the vertical flag and
            // the ID, which format as "True Target".
            Item.UseVarious = true;
            Item.Various = new TDHelpPageVarious();
            Item.Various.ShowField = true;
            Item.Various.ShowFieldVertical = true;
            Item.Various.FieldID = "Target";
            string Shown = null;
            Page.ShowFieldEvent += (Horizontal, Vertical, ID) => Shown = Vertical + " " + ID;

            // Only read-only mode turns a click into ShowField. In writer mode the same click
            // selects the field.
            Page.ReadOnly = true;
            ClickReadOnly(Page, Main);
            Assert.Equal("True Target", Shown);
        }
    

        [Fact]
        public void ReadOnlyPlayerFieldStartsAndStops()
        {
            MiveTixPageControl Page = Make(1, 1, out TDHelpMain Main);
            TDHelpPlayerItem Media = new TDHelpPlayerItem(new Size(200, 100));
            // A GIF of two 1x1 frames shown 100 ms each.
            byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAA//8AACH/C05FVFNDQVBFMi4wAwEAAAAh+QQACgAAACwAAAAAAQABAAACAkQBACH5BAAKAAAALAAAAAABAAEAAAICTAEAOw==");
            Main.MakePlayerMemory(Media, TDHelpPlayerType.Gif, new Size(1, 1), Gif, 2000000);
            TDHelpPlayer Player = new TDHelpPlayer();
            Player.Item = Media;
            Lines(Page)[0].ItemList[0].Item = Player;

            Page.ReadOnly = true;
            ClickReadOnly(Page, Main);
            // UsePlayer is set by the click itself. The strip's stop button, entry 6, becomes
            // visible only after the player thread has opened the medium, hence the wait.
            Assert.True(Page.UsePlayer);
            // The strip appears once the thread has opened the media.
            Wait(() => Drive.Get<TDField[]>(Page, "MyPlayerFieldArray")[6].Visible);
            TDField Stop = Drive.Get<TDField[]>(Page, "MyPlayerFieldArray")[6];
            Drive.Click(Page, Stop.PosX + Stop.Width / 2, Stop.PosY + Stop.Height / 2);
            Assert.False(Page.UsePlayer);
        }

        /// <summary>A medium made with ffmpeg from its lavfi source.</summary>
        static byte[] Media(string Source, string Output)
        {
            // The output extension tells ffmpeg which container to write. A Guid name keeps
            // parallel runs apart, -y allows overwrite and -v quiet keeps the log empty.
            string FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Output);
            // ffmpeg is started from the PATH without the shell, and its exit is awaited before
            // the file is read.
            using (System.Diagnostics.Process Tool = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ffmpeg", "-v quiet -y -f lavfi -i " + Source + " " + FilePath) { UseShellExecute = false }))
                Tool.WaitForExit();
            byte[] Bytes = File.ReadAllBytes(FilePath);
            // The temporary file is removed once its bytes are in memory.
            File.Delete(FilePath);
            return Bytes;
        }

        /// <summary>A player field with the medium in read-only mode, clicked to start it.</summary>
        static MiveTixPageControl StartPlayer(TDHelpPlayerType Type, byte[] Bytes, long Duration, string Url = null)
        {
            MiveTixPageControl Page = Make(1, 1, out TDHelpMain Main);
            // Download mode is on only when a URL is given, and position display is always on.
            TDHelpPlayerItem Media = new TDHelpPlayerItem(new Size(200, 100)) { UseDownload = Url != null, Url = Url, UsePosition = true };
            Main.MakePlayerMemory(Media, Type, new Size(64, 48), Bytes, Duration);
            Lines(Page)[0].ItemList[0].Item = new TDHelpPlayer { Item = Media };
            Page.ReadOnly = true;
            ClickReadOnly(Page, Main);
            return Page;
        }

        [Fact]
        public void ReadOnlyVideoFieldShowsItsPicturesAndPlaysAgainAfterTheEnd()
        {
            // A one-second 64x48 red clip.
            MiveTixPageControl Page = StartPlayer(TDHelpPlayerType.Video, Media("color=red:s=64x48:d=1", ".mp4"), 10000000);
            try
            {
                // MyPlayerImage is null until the first picture arrives. The lifted comparison is
                // false until then, so the wait ends on a red frame.
                Wait(() => Drive.Get<TDDrawImage>(Page, "MyPlayerImage")?.Bitmap.GetPixel(30, 20).R > 200);
                // The one-second clip ends by itself, which returns the state to Stop.
                Wait(() => Drive.Get<TDPlayerState>(Page, "MyPlayerState") == TDPlayerState.Stop);
                // Entry 5 is the play button. A small positive position afterwards shows playback
                // restarted from the start rather than staying at the end.
                TDField Play = Drive.Get<TDField[]>(Page, "MyPlayerFieldArray")[5];
                Drive.Click(Page, Play.PosX + Play.Width / 2, Play.PosY + Play.Height / 2);
                Wait(() => Drive.Get<long>(Page, "MyPlayerPosition") is long Position && Position > 0 && Position < 5000000);
            }
            finally { Page.ReadOnly = false; }
        }

        /// <summary>
        /// Serves the bytes once over HTTP 1.0, with their length or without: those up to Limit[0]
        /// at once, and meanwhile 20 bytes every 20 ms.
        /// </summary>
        static string Serve(System.Net.Sockets.TcpListener Server, byte[] Bytes, string Output, int[] Limit, bool Length)
        {
            // The listener starts before the task, so the port exists when the URL is returned.
            Server.Start();
            System.Threading.Tasks.Task.Run(() =>
            {
                using (System.Net.Sockets.TcpClient Client = Server.AcceptTcpClient())
                using (System.Net.Sockets.NetworkStream Stream = Client.GetStream())
                {
                    // The request is read once and not parsed.
                    Stream.Read(new byte[4096], 0, 4096);
                    // Content-Length is sent only when Length is true. Without it, HTTP 1.0 ends
                    // the body when the connection closes.
                    byte[] Header = System.Text.Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\n" + (Length ? "Content-Length: " + Bytes.Length + "\r\n" : "") + "\r\n");
                    Stream.Write(Header, 0, Header.Length);
                    for (int Sent = 0, Piece; Sent < Bytes.Length; Sent += Piece)
                    {
                        // Each piece is whatever remains below the limit, but at least 20 bytes,
                        // capped by the bytes left. With limit 520000, the first piece is 520000,
                        // then 20 at a time. The array is read on every round, so raising Limit[0]
                        // releases the next burst.
                        Piece = Math.Min(Math.Max(Limit[0] - Sent, 20), Bytes.Length - Sent);
                        Stream.Write(Bytes, Sent, Piece);
                        System.Threading.Thread.Sleep(20);
                    }
                }
            });
            // The path ends with the medium's extension.
            return "http://127.0.0.1:" + ((System.Net.IPEndPoint)Server.LocalEndpoint).Port + "/m" + Output;
        }

        [Theory]
        [InlineData(TDHelpPlayerType.Audio, "sine=r=8000:d=80 -c:a pcm_u8", ".wav", 520000)]
        [InlineData(TDHelpPlayerType.Video, "color=red:s=64x48:d=6[a];color=blue:s=64x48:d=2[b];[a][b]concat[out0] -b:v 3M -minrate 3M -maxrate 3M -bufsize 1M -x264-params nal-hrd=cbr -movflags +faststart", ".mp4", 2100000)]
        public void ADownloadThatStartsPlayingEarlyPlaysOnFromASeekToItsEnd(TDHelpPlayerType Type, string Source, string Output, int First)
        {
            // The first bytes are served at once, all but the last 4000 once playing, and those after
            // the seek.
            byte[] Bytes = Media(Source, Output);
            long Duration = Type == TDHelpPlayerType.Audio ? 800000000 : 80000000;
            int[] Limit = { First };
            System.Net.Sockets.TcpListener Server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            // No bytes are stored, so the medium comes only over the network.
            MiveTixPageControl Page = StartPlayer(Type, null, Duration, Serve(Server, Bytes, Output, Limit, true));
            try
            {
                // The wait ends once playback runs on the first burst.
                Wait(() => Drive.Get<long>(Page, "MyPlayerPosition") > 0);
                Limit[0] = Bytes.Length - 4000;
                // Waits until the download position reaches the same share of the duration as the
                // bytes released. For video that is 80000000 times (N - 4000) / N.
                Wait(() => Drive.Get<long>(Page, "MyPlayerDownloadPosition") >= Duration * Limit[0] / Bytes.Length);
                // The seek target lies 50000000 below the downloaded point.
                long Seek = Drive.Get<long>(Page, "MyPlayerDownloadPosition") - 50000000L;
                TDField Bar = Drive.Get<TDField[]>(Page, "MyPlayerFieldArray")[9];
                // Entry 9 is the position bar. A click 95 percent across jumps near the end, and
                // the wait requires the position to get at least as far as Seek.
                Drive.Click(Page, Bar.PosX + Bar.Width * 95 / 100, Bar.PosY + Bar.Height / 2);
                Wait(() => Drive.Get<long>(Page, "MyPlayerPosition") >= Seek);
                Limit[0] = Bytes.Length;
                long Last = 0;
                // Last keeps the largest position seen, so the check still holds if the position
                // drops when playback stops.
                Wait(() => (Last = Math.Max(Last, Drive.Get<long>(Page, "MyPlayerPosition"))) > Seek && Drive.Get<TDPlayerState>(Page, "MyPlayerState") == TDPlayerState.Stop);
                // Playback must reach within 2000000 of the duration.
                Assert.True(Last > Duration - 2000000, "played to " + Last);
                // The clip's last part is blue, so the final frame shown must be blue.
                if (Type == TDHelpPlayerType.Video) Assert.True(Drive.Get<TDDrawImage>(Page, "MyPlayerImage").Bitmap.GetPixel(30, 20).B > 200);
            }
            finally
            {
                Page.ReadOnly = false;
                Server.Stop();
            }
        }

        [Fact]
        public void ADownloadOfUnknownLengthShowsItsWaitBarAndPlaysOnceItHasArrived()
        {
            // With no length to estimate from, past the 500000 bytes that a start needs, the page
            // keeps waiting and drawing its bar until the rest has arrived.
            byte[] Bytes = Media("sine=r=8000:d=80 -c:a pcm_u8", ".wav");
            // No Content-Length is sent, and the first burst stops at this limit.
            int[] Limit = { 520000 };
            System.Net.Sockets.TcpListener Server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            MiveTixPageControl Page = StartPlayer(TDHelpPlayerType.Audio, null, 800000000, Serve(Server, Bytes, ".wav", Limit, false));
            try
            {
                // MyPlayerDownload is null until the download begins. The null comparison is
                // false, so the wait ends only once the burst has arrived.
                Wait(() => Drive.Get<TDDownloadMemory>(Page, "MyPlayerDownload")?.Position >= Limit[0]);
                DateTime Until = DateTime.Now.AddSeconds(1.2);
                Wait(() => DateTime.Now > Until);
                // After a further 1.2 s, position 0 shows playback has not begun.
                Assert.Equal(0, Drive.Get<long>(Page, "MyPlayerPosition"));
                Limit[0] = Bytes.Length;
                // Releasing the rest lets the download finish, and playback must then start.
                Wait(() => Drive.Get<long>(Page, "MyPlayerPosition") > 0);
            }
            finally
            {
                Page.ReadOnly = false;
                Server.Stop();
            }
        }

        /// <summary>True when some pixel of the area is dark, as black text is.</summary>
        static bool HasDark(Bitmap Shot, Rectangle Area)
        {
            // Scans every pixel of the area and stops at the first one with brightness below 0.3.
            for (int y = Area.Top; y < Area.Bottom; y++)
                for (int x = Area.Left; x < Area.Right; x++)
                    if (Shot.GetPixel(x, y).GetBrightness() < 0.3f) return true;
            return false;
        }

        [Fact]
        public void APageWithTextAndImageFieldsDrawsInBothModes()
        {
            MiveTixPageControl Page = Make(2, 1, out TDHelpMain Main);
            TDHelpImage Image = new TDHelpImage(new Size(200, 100));
            Main.MakeFieldImage(Image, TDDrawMode.Copy, new Size(200, 100), Picture(ImageFormat.Png, Color.Red, 200, 100));
            Lines(Page)[0].ItemList[0].Item = Image;
            // The text goes in as the text editor hands it back: one font, one colour.
            TDHelpText Text = new TDHelpText();
            Text.Library = Main.Library;
            Text.DrawImageLetter = new TDDrawImageLetter(Text.Library);
            TDFontTextLetterArgs Args = new TDFontTextLetterArgs();
            Args.TextWidth = 200;
            // Every index array holds zeros, so both letters point at the first entry of each
            // table: the 30-point sans-serif font, the single 'H' and opaque black.
            Args.Memory = new TDDrawTextLetterMemory
            {
                FontArray = new[] { new Font(FontFamily.GenericSansSerif, 30) }, FontLetterArray = new[] { new[] { 'H' } }, ColorArray = new[] { 0xFF000000u },
                LetterCount = 2, LetterTypeIDArray = new int[2], FontIDArray = new int[2], ColorIDArray = new int[2], LetterIDArray = new int[2]
            };
            // MakeTextField, called by name, builds the text field's drawing from Args into Text.
            Drive.Call(Page, "MakeTextField", Args, Text);
            Lines(Page)[1].ItemList[0].Item = Text;
            // Installing the same page again makes the control lay out the newly set items.
            Page.InstallPage(Drive.Get<TDHelpPage>(Page, "MyPage"));
            // The image is prepared in the background, so drawing waits until Image is set.
            Wait(() => Image.Image != null);

            Page.DrawControl();
            Bitmap Shot = Page.MakePreviewImage(null, 0, 0).Bitmap;
            Assert.Equal(Color.Red.ToArgb(), Shot.GetPixel(140, 90).ToArgb());
            Assert.True(HasDark(Shot, new Rectangle(45, 145, 190, 90)));
            Page.ReadOnly = true;
            // Switching to read-only prepares the image again, so the wait is repeated.
            Wait(() => Image.Image != null);
            Page.DrawControl();
            Shot = Page.MakePreviewImage(null, 0, 0).Bitmap;
            // The read-only layout is taken from the item's own rectangle rather than assumed from
            // writer mode.
            Rectangle Field = Lines(Page)[0].ItemList[0].GetItemRectangle(Main.ZoomFactor, Main.PagePadding.Left, Main.PagePadding.Top, 100);
            Assert.Equal(Color.Red.ToArgb(), Shot.GetPixel(Field.X + Field.Width / 2, Field.Y + Field.Height / 2).ToArgb());
            Assert.True(HasDark(Shot, new Rectangle(Main.PagePadding.Left, Main.PagePadding.Top + 100, 200, 100)));
        }

        [Fact]
        public void ReopenedPageShowsItsCachedDownloadImagesBesideAFailedOne()
        {
            // Binding port 0 and stopping at once yields a free port, which HttpListener needs in
            // its fixed prefix.
            System.Net.Sockets.TcpListener Free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            Free.Start();
            string Url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)Free.LocalEndpoint).Port + "/";
            Free.Stop();
            System.Net.HttpListener Server = new System.Net.HttpListener();
            Server.Prefixes.Add(Url);
            Server.Start();
            byte[] Png = Picture(ImageFormat.Png, Color.Red, 20, 10);
            System.Threading.Tasks.Task.Run(() =>
            {
                while (Server.IsListening)
                {
                    System.Net.HttpListenerContext Call;
                    // GetContext throws once the server is closed, and returning ends the loop.
                    try { Call = Server.GetContext(); } catch (Exception) { return; }
                    // missing.png gets a 404, and every other path gets the same red PNG.
                    if (Call.Request.Url.AbsolutePath == "/missing.png") Call.Response.StatusCode = 404;
                    else Call.Response.OutputStream.Write(Png, 0, Png.Length);
                    Call.Response.Close();
                }
            });
            MiveTixPageControl Page = Make(1, 3, out TDHelpMain Main);
            TDHelpImage[] Images = new TDHelpImage[3];
            string[] Names = { "a.png", "b.png", "missing.png" };
            for (int i = 0; i < 3; i++)
            {
                Images[i] = new TDHelpImage(new Size(200, 100)) { UseDownload = true };
                Main.MakeDownloadImage(Images[i], Url + Names[i], TDDrawMode.Copy, new Size(20, 10), Png);
                Lines(Page)[0].ItemList[i].Item = Images[i];
            }
            try
            {
                Page.ReadOnly = true;
                // Waits until both good images are loaded and the third has failed.
                Wait(() => Images[0].Image != null && Images[1].Image != null && Images[2].ImageMemory.Error);
                // Back on the page, a.png and b.png come from the cache while missing.png is fetched again.
                Page.OpenPage(Drive.Get<TDHelpPage>(Page, "MyPage"));
                Wait(() => Images[0].Image != null && Images[1].Image != null);
                string Folder = Drive.Get<string>(Page, "MyPlayerInternetFolder");
                // Every cached file lies in the page's one cache folder. Only the two successful
                // downloads are stored there.
                foreach (string Saved in Drive.Get<Dictionary<string, string>>(Page, "MyPlayerInternetDictionary").Values) Assert.Equal(Folder, Path.GetDirectoryName(Saved));
                Assert.Equal(2, Directory.GetFiles(Folder).Length);
                // Leaving read mode deletes the cache.
                Page.ReadOnly = false;
                Assert.False(Directory.Exists(Folder));
            }
            finally
            {
                // Read-only is turned off again here, so the cache is removed on the failure path
                // too. Closing the server ends the serving loop.
                Page.ReadOnly = false;
                Server.Close();
            }
        }
    }
}
