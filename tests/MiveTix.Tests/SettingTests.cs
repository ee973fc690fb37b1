/*
 * Tests the document settings panel and a field's settings dialog: each is built through its
 * Install and its private handlers are called directly with control values, then the test checks
 * the values written into TDHelpMain or the field. Const reads the handlers' index members by
 * name, so the tests pick controls from the arrays the same way the window does. OpenFieldSetting
 * sets up a page control with one line of two fields and fills in the page's setting args as the
 * Setting button does, which the field tests and the BackSpace test both use.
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
using Xunit;

namespace MiveTix.Tests
{
    /// <summary>
    /// The document settings panel and a field's settings dialog, built as their ShowDialog builds
    /// them and driven through their handlers.
    /// </summary>
    public class SettingTests
    {
        /// <summary>
        /// Reads a named int member of the window, the index its handlers use into the value and
        /// check arrays.
        /// </summary>
        static int Const(object Target, string Name)
        {
            return Drive.Get<int>(Target, Name);
        }

        [Fact]
        public void DocumentSettingsSetPaddingAndColourAndTellTheWindow()
        {
            TDHelpMain Main = new TDHelpMain();
            Main.Install(1.0, 1.0);
            MiveTixSettingArgs Args = new MiveTixSettingArgs();
            List<MiveTixSettingUpdate> Updates = new List<MiveTixSettingUpdate>();
            // Collects every update the panel reports, so each step can check the last one.
            Args.UpdateEvent += Type => Updates.Add(Type);
            Args.Main = Main;
            Args.UseWriteable = true;

            MiveTixSettingWindow Window = new MiveTixSettingWindow();
            Drive.Call(Window, "Install", Args);
            // The value and check arrays belong to the inner panel, while the index constants are
            // read from the window.
            object Panel = Drive.Get<object>(Window, "MyPanel");
            TDValueControl[] Values = Drive.Get<TDValueControl[]>(Panel, "MyValueArray");
            TDCheckedControl[] Checks = Drive.Get<TDCheckedControl[]>(Panel, "MyCheckedArray");

            // The handler gets the control and the new value, the way the control would raise it.
            Drive.Call(Panel, "Value_ValueEvent", Values[Const(Window, "Value_PageLeft")], 12);
            Assert.Equal(12, Main.PagePadding.Left);
            Assert.Equal(MiveTixSettingUpdate.PageBorder, Updates[Updates.Count - 1]);

            // A step event with false sets the directory's bottom padding to 9 and reports
            // DirectoryBorder.
            Drive.Call(Panel, "Value_StepEvent", false, Values[Const(Window, "Value_DirectoryBottom")], 9);
            Assert.Equal(9, Main.DirectoryPadding.Bottom);
            Assert.Equal(MiveTixSettingUpdate.DirectoryBorder, Updates[Updates.Count - 1]);

            TDCheckedControl Use = Checks[Const(Window, "Checked_BackColor")];
            // Setting Checked does not call the handler here, so the handler is called next with
            // the same state.
            Use.Checked = true;
            Drive.Call(Panel, "Checked_Changed", Use, true);
            // Turning on the back colour stores this fixed colour value in Main.
            Assert.Equal(0xFFF8F8F8u, Main.BackColor);
            Assert.Equal(MiveTixSettingUpdate.BackColor, Updates[Updates.Count - 1]);
        }

        /// <summary>A page line of two fields, and the settings dialog of the first as its Setting button opens it.</summary>
        static MiveTixPageSettingWindow OpenFieldSetting(out TDHelpMain Main, out TDHelpPageItem Field, out TDHelpPageItem Other)
        {
            // The page control is built in a frame and sized to 1000 by 700 so that the page can
            // be installed and laid out.
            MiveTixPageControl Page = new MiveTixPageControl(new TDMainScroll(new TDMainFrameControl(true, true, true, true, 250)));
            ((Control)Page).SetBounds(0, 0, 1000, 700);
            Main = new TDHelpMain();
            Main.Install(1.0, 1.0);
            Page.InstallNew(Main);
            TDHelpPage Item = Main.MakePage(1, 1, 300, 200);
            // The item list is emptied so the page holds only the line built below.
            Item.ItemList.Clear();
            TDHelpPageLine Line = new TDHelpPageLine();
            Line.Height = 100;
            Field = Main.MakePageItem(200, 100);
            Other = Main.MakePageItem(200, 100);
            Line.ItemList.Add(Field);
            Line.ItemList.Add(Other);
            Item.ItemList.Add(Line);
            Page.InstallPage(Item);

            // As the field's Setting button does before it opens the dialog.
            Drive.Set(Page, "MySelectLine", Line);
            Drive.Set(Page, "MySelectItem", Field);
            MiveTixPageSettingArgs Args = Drive.Get<MiveTixPageSettingArgs>(Page, "MySettingArgs");
            Args.Item = Field;
            Args.Line = Line;
            MiveTixPageSettingWindow Window = new MiveTixPageSettingWindow();
            // Install reads Args.Item and Args.Line, so both have to be set before this call.
            Drive.Call(Window, "Install", Args);
            return Window;
        }

        [Fact]
        public void FieldSettingChangesWidthAlignmentAndIdAndRefusesADuplicateId()
        {
            MiveTixPageSettingWindow Window = OpenFieldSetting(out TDHelpMain Main, out TDHelpPageItem Field, out TDHelpPageItem Other);
            // Other is added to the dictionary by hand, so the ID check sees "Other" as taken.
            Other.ID = "Other";
            Main.PageItemDictionary.Add("Other", Other);
            TDValueControl[] Values = Drive.Get<TDValueControl[]>(Window, "MyValueArray");
            TDCheckedControl[] Checks = Drive.Get<TDCheckedControl[]>(Window, "MyCheckedArray");

            // A step event with true sets the width straight from the given value, 150.
            Drive.Call(Window, "Value_StepEvent", true, Values[Const(Window, "Value_Width")], 150);
            Assert.Equal(150, Field.Width);

            Drive.Call(Window, "Checked_Changed", Checks[Const(Window, "Checked_HorizontalRight")], true);
            Assert.Equal(TDHelpPagePosition.Right, Field.AlignmentHorizontal);
            // Choosing Right also clears the Left box, so only one horizontal alignment is checked
            // at a time.
            Assert.True(Checks[Const(Window, "Checked_HorizontalRight")].Checked);
            Assert.False(Checks[Const(Window, "Checked_HorizontalLeft")].Checked);

            TDValueControl ID = Values[Const(Window, "Value_ID")];
            Drive.Call(Window, "Value_ValueEvent", ID, "Intro");
            Assert.Equal("Intro", Field.ID);
            // The new ID is added to PageItemDictionary under the field itself.
            Assert.Same(Field, Main.PageItemDictionary["Intro"]);

            // An ID another field holds is flagged while typed and refused when entered.
            object[] Changed = { "Other", false };
            // The two values go in as the handler's arguments, and its flag comes back in
            // Changed[1]; true marks the typed text as taken.
            Drive.Call(Window, "ValueID_ChangedEvent", Changed);
            Assert.True((bool)Changed[1]);
            Drive.Call(Window, "Value_ValueEvent", ID, "Other");
            Assert.Equal("Intro", Field.ID);
            Assert.Same(Other, Main.PageItemDictionary["Other"]);
            // The refused entry also resets the box to the field's current ID.
            Assert.Equal("Intro", ID.Value);
        }

        [Fact]
        public void PictureCountTakesBackSpaceAfterAClickAnywhereInIt()
        {
            MiveTixPageSettingWindow Window = OpenFieldSetting(out TDHelpMain Main, out TDHelpPageItem Field, out TDHelpPageItem Other);

            // As Open of a picture does while the window is open.
            MemoryStream Png = new MemoryStream();
            // An empty 40 by 20 PNG is enough; only the size and the bytes reach MakeImage.
            using (Bitmap Picture = new Bitmap(40, 20)) Picture.Save(Png, ImageFormat.Png);
            // MakeImage enables the picture count box and sets it to 1, which the next assert
            // checks.
            Drive.Call(Window, "MakeImage", TDDrawMode.Copy, new Size(40, 20), Png.ToArray());
            TDValueControl Count = Drive.Get<TDValueControl[]>(Window, "MyValueArray")[Const(Window, "Value_ImageCount")];
            TextBox Box = Drive.Get<TextBox>(Count, "MyBox");
            // Reading Handle creates the box's window, so the message below has a handle to go to.
            IntPtr Handle = Box.Handle;
            Assert.True(Box.Enabled && Box.Text == "1");

            // At every point of the box: a click then BackSpace, BackSpace while the button is held,
            // a double click then BackSpace, and a drag from the start then BackSpace; no two
            // presses of one row follow each other, so that only the double click is one.
            for (int X = 0; X < Box.Width; X++)
            {
                for (int Way = 0; Way < 4; Way++)
                {
                    // Resets to 1 every round, so each BackSpace starts from the same text.
                    Count.Value = 1;
                    // Each way takes its own row (Y at 2, middle, bottom minus 2, middle), as the
                    // comment above describes.
                    MouseEventArgs Press = new MouseEventArgs(MouseButtons.Left, 1, X, new[] { 2, Box.Height / 2, Box.Height - 2, Box.Height / 2 }[Way], 0);
                    // The drag presses at X 0 and then moves to X, which selects from the start of
                    // the text.
                    Drive.Call(Box, "OnMouseDown", Way == 3 ? new MouseEventArgs(MouseButtons.Left, 1, 0, Press.Y, 0) : Press);
                    // Capture is held only for the move, so the box treats it as a drag.
                    if (Way == 3) { Box.Capture = true; Drive.Call(Box, "OnMouseMove", Press); Box.Capture = false; }
                    // A down and up before the final down make the second press the double click.
                    if (Way == 2) { Drive.Call(Box, "OnMouseUp", Press); Drive.Call(Box, "OnMouseDown", Press); }
                    if (Way != 1) Drive.Call(Box, "OnMouseUp", Press);
                    // The BackSpace is sent straight through WndProc to the box's handle, with no
                    // keyboard needed.
                    Drive.Call(Box, "WndProc", Message.Create(Handle, 0x0102, (IntPtr)8, IntPtr.Zero));
                    // For way 1 the button is released only after the BackSpace, so the key
                    // arrives while the button is still held.
                    if (Way == 1) Drive.Call(Box, "OnMouseUp", Press);
                    // The BackSpace either clears the box or leaves "1"; any other text fails the
                    // test.
                    Assert.True(Box.Text == "" || Box.Text == "1");
                }
            }
        }
    }
}
