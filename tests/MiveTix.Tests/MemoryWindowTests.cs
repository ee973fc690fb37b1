/*
 * Tests the memory window against a one-page document whose first line holds two PNG images and a
 * GIF player, each built from a small bitmap encoded to bytes. Open hooks the update event to a
 * per-test list, sets the install index and calls Install directly, so the column rows are filled
 * without showing a dialog. Rows then reads those rows back. The tests check the listed kinds and
 * byte counts, that a click on the player row raises one Player update naming that field, and that
 * an unknown ID marks an error and raises nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using Xunit;

namespace MiveTix.Tests
{
    /// <summary>The memory window, filled and clicked the way the main window's memory tool opens it.</summary>
    public class MemoryWindowTests
    {
        /// <summary>
        /// Each raised update is stored as a pair of update type and object. xUnit creates a new
        /// class instance for every test, so updates never carry over from one test to the next.
        /// </summary>
        private readonly List<object[]> MyUpdateList = new List<object[]>();

        /// <summary>
        /// Encodes a Width by 20 bitmap in the given format. The single red pixel keeps the picture
        /// from being blank, and the width makes each field's bytes differ.
        /// </summary>
        private static byte[] Encode(int Width, ImageFormat Format)
        {
            using (Bitmap Picture = new Bitmap(Width, 20))
            using (MemoryStream Stream = new MemoryStream())
            {
                Picture.SetPixel(0, 0, Color.Red);
                Picture.Save(Stream, Format);
                return Stream.ToArray();
            }
        }

        /// <summary>One page: two images of different data and a GIF player.</summary>
        private static TDHelpMain MakeDocument()
        {
            TDHelpMain Main = new TDHelpMain();
            TDHelpDirectoryItem Directory = new TDHelpDirectoryItem();
            // The code below reads this page as a first line holding at least three fields,
            // indexed 0 to 2.
            Directory.Page = Main.MakePage(1, 3, 120, 80);
            Main.DirectoryList.Add(Directory);
            Main.Directory = Directory;
            List<TDHelpPageItem> Fields = Directory.Page.ItemList[0].ItemList;
            for (int i = 0; i < 2; i++)
            {
                TDHelpImage Image = new TDHelpImage(new Size(100, 60));
                // The field size and the encoded width both move with i, so image 0 is 30 wide and
                // image 1 is 31 wide.
                Main.MakeFieldImage(Image, TDDrawMode.Copy, new Size(30 + i, 20), Encode(30 + i, ImageFormat.Png));
                Fields[i].Item = Image;
            }
            TDHelpPlayer Player = new TDHelpPlayer { Item = new TDHelpPlayerItem(new Size(100, 60)) };
            Main.MakePlayerMemory(Player.Item, TDHelpPlayerType.Gif, new Size(40, 20), Encode(40, ImageFormat.Gif), 100);
            Fields[2].Item = Player;
            return Main;
        }

        /// <summary>Builds and fills the window as ShowDialog does, in the reader view, without showing it.</summary>
        private MiveTixMemoryWindow Open(TDHelpMain Main)
        {
            MiveTixMemoryArgs Args = new MiveTixMemoryArgs { Main = Main };
            Args.UpdateEvent += (Type, Object) => MyUpdateList.Add(new[] { Type, Object });
            MiveTixMemoryWindow Window = new MiveTixMemoryWindow();
            // The index is set before Install is called, so Install sees it when it fills the
            // rows.
            Drive.Set(Window, "MyInstallIndex", 0);
            Drive.Call(Window, "Install", Args);
            return Window;
        }

        private static List<TDRowItem> Rows(MiveTixMemoryWindow Window)
        {
            // The rows sit in the column control's MyRowList, reached by name through the window's
            // MyColumn field.
            return Drive.Get<List<TDRowItem>>(Drive.Get<TDColumnControl>(Window, "MyColumn"), "MyRowList");
        }

        [Fact]
        public void ImagesAndGifPlayerAreListedWithTheirByteSizes()
        {
            TDHelpMain Main = MakeDocument();
            // Rows with a null Tag are dropped, so only item rows remain and exactly the three
            // fields are expected.
            List<TDRowItem> Rows = MemoryWindowTests.Rows(Open(Main)).Where(Row => Row.Tag != null).ToList();

            Assert.Equal(3, Rows.Count);
            List<TDHelpPageItem> Fields = Main.Directory.Page.ItemList[0].ItemList;
            // Expected sizes come from the byte arrays the document holds after MakeFieldImage and
            // MakePlayerMemory, not from the buffers Encode returned.
            long[] Sizes =
            {
                ((TDHelpImage)Fields[0].Item).ImageMemory.ImageByteArray.LongLength,
                ((TDHelpImage)Fields[1].Item).ImageMemory.ImageByteArray.LongLength,
                ((TDHelpPlayer)Fields[2].Item).Item.PlayerMemory.ByteArray.LongLength,
            };
            string[] Names = { "Image", "Image", "Animation" };
            for (int i = 0; i < 3; i++)
            {
                // Column 1 holds the kind and column 4 the size, both as text and as a long Tag.
                // For example, a 300-byte PNG must show "300 Bytes" with Tag 300.
                Assert.Equal(Names[i], Rows[i].ItemList[1].Text);
                Assert.Equal(Sizes[i] + " Bytes", Rows[i].ItemList[4].Text);
                Assert.Equal(Sizes[i], (long)Rows[i].ItemList[4].Tag);
            }
        }

        [Fact]
        public void ChoosingARowRaisesTheUpdateWithThatField()
        {
            TDHelpMain Main = MakeDocument();
            MiveTixMemoryWindow Window = Open(Main);
            TDColumnControl Column = Drive.Get<TDColumnControl>(Window, "MyColumn");
            // The player row is found by its Tag type rather than by its position.
            int Index = Rows(Window).FindIndex(Row => Row.Tag is List<TDHelpPlayerItem>);

            // The y value passes the header, then Index rows, then half a row. For example, with
            // header 20, row height 16 and index 2, y is 20 + 32 + 8 = 60.
            Drive.Click(Column, 40, Column.ColumnHeight + Index * Column.RowHeight + Column.RowHeight / 2);

            object[] Update = Assert.Single(MyUpdateList);
            Assert.Equal(MiveTixMemoryUpdate.Player, Update[0]);
            TDHelpPlayer Player = (TDHelpPlayer)Main.Directory.Page.ItemList[0].ItemList[2].Item;
            Assert.Same(Player.Item, Update[1]);
            // GetDirectory maps the raised item back to the directory that owns it, which ties the
            // update to a field of this document.
            Assert.Same(Main.Directory, Main.GetDirectory((ITDHelpPageItem)Update[1]));
        }

        [Fact]
        public void UnknownFieldIDFindsNothing()
        {
            MiveTixMemoryWindow Window = Open(MakeDocument());
            TDValueControl Value = Drive.Get<TDValueControl>(Window, "MyValueID");

            // The text goes straight into the value control's inner box, and the key handler is
            // called with a null sender and Enter, the way a typed ID is committed.
            Drive.Get<TextBox>(Value, "MyBox").Text = "NoSuchField";
            Drive.Call(Value, "Box_KeyDown", null, new KeyEventArgs(Keys.Enter));

            Assert.True(Value.Error);
            Assert.Empty(MyUpdateList);
        }
    }
}
