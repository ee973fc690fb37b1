/*
 * Tests for the outline control. Each test builds the control inside a main frame with a new
 * one-entry document, then works it as a user would, with mouse clicks placed by the rectangles
 * and button fields the control keeps privately. It then checks the document's DirectoryList, the
 * selection, the events raised and where entries are laid out. Drive does the reflection.
 * MakeControl ends with DrawControl, so the rectangle lists already hold a layout when the first
 * box is read. The setting tests call the setting window's private handlers directly instead of
 * showing the window.
 */
using System.Collections.Generic;
using System.Drawing;
using MiveTix;
using TDDraw;
using TDDrawUser;
using Xunit;

namespace MiveTix.Tests
{
    public class DirectoryControlTests
    {
        // The outline as the window makes it, with a new document of one entry.
        static MiveTixDirectoryControl MakeControl(out TDHelpMain Main)
        {
            var frame = new TDMainFrameControl(true, true, true, true, 250);
            // The control scrolls inside a TDSpliterScroll over the frame, and the next line hands
            // the control back to the frame, so each refers to the other.
            var control = new MiveTixDirectoryControl(new TDSpliterScroll(frame));
            frame.SpliterControl = control;
            // The fixed 500 x 400 size is what lets the first test click at (490, 390) and hit
            // empty space beyond the only entry.
            control.Width = 500;
            control.Height = 400;
            Main = new TDHelpMain();
            Main.Install(TDGlobalSetting.ZoomFactor, TDGlobalSetting.ZoomFactor);
            // Gives the control the document built on the line above; the tests expect it to hold
            // one entry titled "New Outline", which is also the current Directory.
            control.InstallNew(Main);
            control.DrawControl();
            return control;
        }

        /// <summary>
        /// MyItemList and MyRectList are read as parallel lists: the item's index in one picks its
        /// rectangle in the other. An item that is not laid out gives IndexOf -1, and the list
        /// indexer then throws ArgumentOutOfRangeException.
        /// </summary>
        static Rectangle Box(MiveTixDirectoryControl Control, TDHelpDirectoryItem Item)
        {
            var items = Drive.Get<List<TDHelpDirectoryItem>>(Control, "MyItemList");
            return Drive.Get<List<Rectangle>>(Control, "MyRectList")[items.IndexOf(Item)];
        }

        static void ClickItem(MiveTixDirectoryControl Control, TDHelpDirectoryItem Item)
        {
            Rectangle box = Box(Control, Item);
            // Clicks 2 pixels inside the right edge, halfway down; a box at X 10, Y 20, 200 wide
            // and 30 high is clicked at (208, 35).
            Drive.Click(Control, box.Right - 2, box.Y + box.Height / 2);
        }

        static void ClickButton(MiveTixDirectoryControl Control, int Button)
        {
            // The button-tip constants of MiveTixLanguage serve as indexes into MyFieldArray, and
            // the click lands in the field's centre.
            TDField field = Drive.Get<TDField[]>(Control, "MyFieldArray")[Button];
            Drive.Click(Control, field.PosX + field.Width / 2, field.PosY + field.Height / 2);
        }

        [Fact]
        public void ClickSelectsEntryAndRaisesSelectEvent()
        {
            var control = MakeControl(out TDHelpMain main);
            var selects = new List<bool>();
            // Each SelectEvent argument is recorded, so the assertion below checks both how many
            // events were raised and their values.
            control.SelectEvent += selects.Add;
            TDHelpDirectoryItem first = main.DirectoryList[0];
            Assert.Same(first, main.Directory);
            Assert.Equal("New Outline", first.TextString);

            ClickItem(control, first);
            Assert.Same(first, control.SelectItem);
            Assert.Equal(new[] { true }, selects);

            // Clicking empty space away from every entry clears the selection.
            Drive.Click(control, 490, 390);
            Assert.Null(control.SelectItem);
        }

        [Fact]
        public void AddChildShowsItBelowItsParent()
        {
            var control = MakeControl(out TDHelpMain main);
            TDHelpDirectoryItem first = main.DirectoryList[0];
            ClickItem(control, first);
            // Inserting a child selects the new entry and expands its parent; both are checked
            // below.
            ClickButton(control, MiveTixLanguage.HelpWriterDirectoryControlButtonTipInsertChild);

            TDHelpDirectoryItem child = Assert.Single(first.ItemList);
            Assert.Same(child, control.SelectItem);
            Assert.True(first.Expanded);
            // The child's box lies right of and below its parent's, so it is drawn indented under
            // it.
            Assert.True(Box(control, child).X > Box(control, first).X);
            Assert.True(Box(control, child).Y > Box(control, first).Y);
        }

        [Fact]
        public void InsertAboveAndBelowTheSelectedEntry()
        {
            var control = MakeControl(out TDHelpMain main);
            TDHelpDirectoryItem first = main.DirectoryList[0];
            ClickItem(control, first);
            ClickButton(control, MiveTixLanguage.HelpWriterDirectoryControlButtonTipInsertTop);
            TDHelpDirectoryItem above = control.SelectItem;
            // The first entry is selected again because the insertion above moved the selection to
            // the new entry.
            ClickItem(control, first);
            ClickButton(control, MiveTixLanguage.HelpWriterDirectoryControlButtonTipInsertBottom);
            TDHelpDirectoryItem below = control.SelectItem;

            // The list order shows that Insert Top goes before the selected entry and Insert
            // Bottom after it, and the boxes below show the same order on screen.
            Assert.Equal(new[] { above, first, below }, main.DirectoryList);
            Assert.True(Box(control, above).Bottom <= Box(control, first).Y);
            Assert.True(Box(control, first).Bottom <= Box(control, below).Y);
        }

        [Fact]
        public void RemoveTakesTheEntryAndShowsTheNextPage()
        {
            var control = MakeControl(out TDHelpMain main);
            TDHelpDirectoryItem first = main.DirectoryList[0];
            ClickItem(control, first);
            ClickButton(control, MiveTixLanguage.HelpWriterDirectoryControlButtonTipInsertBottom);
            TDHelpDirectoryItem second = control.SelectItem;
            var pages = new List<TDHelpPage>();
            // Subscribed only now, so the insertion above adds nothing to pages and only the
            // removal's page display is counted.
            control.PageEvent += pages.Add;

            ClickItem(control, first);
            ClickButton(control, MiveTixLanguage.HelpWriterDirectoryControlButtonTipRemove);

            // After removing the current entry, the remaining one becomes both the document's
            // Directory and the selection.
            Assert.Equal(new[] { second }, main.DirectoryList);
            Assert.Same(second, main.Directory);
            Assert.Same(second, control.SelectItem);
            Assert.Single(pages);
            // The last entry can't be removed.
            Assert.False(Drive.Get<TDField[]>(control, "MyFieldArray")[MiveTixLanguage.HelpWriterDirectoryControlButtonTipRemove].Visible);
        }

        [Fact]
        public void DisplayPageRaisesPageEvent()
        {
            var control = MakeControl(out TDHelpMain main);
            TDHelpDirectoryItem first = main.DirectoryList[0];
            ClickItem(control, first);
            ClickButton(control, MiveTixLanguage.HelpWriterDirectoryControlButtonTipInsertChild);
            TDHelpDirectoryItem child = control.SelectItem;
            // The arguments of MakePage are passed as they stand; the test only needs the child to
            // have a page of its own.
            child.Page = main.MakePage(1, 1, 300, 200);
            var pages = new List<TDHelpPage>();
            control.PageEvent += pages.Add;

            // Open acts on the selected entry, which is still the child selected by the insertion.
            ClickButton(control, MiveTixLanguage.HelpWriterDirectoryControlButtonTipOpen);
            Assert.Equal(new[] { child.Page }, pages);
            Assert.Same(child, main.Directory);
        }

        [Fact]
        public void ReadOnlyClickOpensPageAndExpands()
        {
            var control = MakeControl(out TDHelpMain main);
            TDHelpDirectoryItem first = main.DirectoryList[0];
            ClickItem(control, first);
            ClickButton(control, MiveTixLanguage.HelpWriterDirectoryControlButtonTipInsertChild);
            TDHelpDirectoryItem child = control.SelectItem;
            child.Page = main.MakePage(1, 1, 300, 200);
            // Collapsed first, so the click below has to expand it.
            first.Expanded = false;
            control.ReadOnly = true;
            // Switching to read-only clears the selection.
            Assert.Null(control.SelectItem);
            var opened = new List<TDHelpPage>();
            control.OpenEvent += opened.Add;

            // In read-only mode one click both expands the entry and opens its page, and selects
            // nothing.
            ClickItem(control, first);
            Assert.True(first.Expanded);
            ClickItem(control, child);
            // The pages open in click order: the parent's page first, then the child's. The child
            // also becomes the document's Directory.
            Assert.Equal(new[] { first.Page, child.Page }, opened);
            Assert.Same(child, main.Directory);
            Assert.Null(control.SelectItem);
        }

        [Fact]
        public void SettingDialogChangesTextAndPaddings()
        {
            var control = MakeControl(out TDHelpMain main);
            TDHelpDirectoryItem first = main.DirectoryList[0];
            ClickItem(control, first);
            Rectangle before = Box(control, first);

            // As ShowDialog does, without showing the window.
            var args = Drive.Get<MiveTixDirectorySettingArgs>(control, "MySettingArgs");
            args.Item = first;
            var window = new MiveTixDirectorySettingWindow();
            Drive.Call(window, "Install", args);
            var values = Drive.Get<TDValueControl[]>(window, "MyValueArray");
            // In this test, value 0 is the text, value 1 the left border padding and value 5 the
            // left text padding.
            Drive.Call(window, "Value_ValueEvent", values[0], "Contents of the whole document");
            Drive.Call(window, "Value_ValueEvent", values[1], first.BorderPadding.Left + 12);
            Drive.Call(window, "Value_StepEvent", false, values[5], first.TextPadding.Left + 30);

            Assert.Equal("Contents of the whole document", first.TextString);
            Rectangle after = Box(control, first);
            // Only the border padding moves the box, by exactly the 12 added.
            Assert.Equal(before.X + 12, after.X);
            // The extra text padding and the longer text widen the box by more than 20.
            Assert.True(after.Width > before.Width + 20);
        }

        [Fact]
        public void RestoredExpandedStripRelaysTheEntryAtItsLastFrame()
        {
            var control = MakeControl(out TDHelpMain main);
            TDHelpDirectoryItem first = main.DirectoryList[0];
            ClickItem(control, first);
            ClickButton(control, MiveTixLanguage.HelpWriterDirectoryControlButtonTipInsertChild);
            // This is the width with the default frames, kept to compare against once the strip is
            // restored.
            int width = Box(control, first).Width;
            var args = Drive.Get<MiveTixDirectorySettingArgs>(control, "MySettingArgs");
            args.Item = first;
            var window = new MiveTixDirectorySettingWindow();
            Drive.Call(window, "Install", args);

            // Half the frames make them twice as wide; the restored strip is the one the child shares.
            Drive.Call(window, "Value_ValueEvent", Drive.Get<TDValueControl[]>(window, "MyValueArray")[13], 5);
            Assert.True(Box(control, first).Width > width);
            // Restoring the strip brings back the earlier width and leaves ExpandedIndex at 9.
            Drive.Call(window, "ButtonExpandedRefresh");
            Assert.Equal(width, Box(control, first).Width);
            Assert.Equal(9, first.ExpandedIndex);
        }
    }
}
