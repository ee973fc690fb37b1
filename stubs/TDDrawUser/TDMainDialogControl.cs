// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>
    /// Dialog frame: a caption bar with Help, Option and Close fields above the ClientControl,
    /// inside a thin border. Help/Option raise ClickEvent on press and release; Close closes the
    /// window, and closing the window by any way raises CloseEvent. When the window is lower than
    /// ClientHeight, a scroll bar moves the client.
    /// </summary>
    public class TDMainDialogControl : TDDrawControl
    {
        public delegate void ClickHandle(bool Down, TDWindowFieldType FieldType);
        public delegate void CloseHandle();

        private const int Border = 1;
        private const int Field_Close = -1;
        private TDDrawControl MyClientControl;
        private List<int> MyFieldList = new List<int>();
        private int MyCaptionHeight;
        private int MyFieldWidth;
        private int MyHoverField = -2;
        private int MyDownField = -2;
        private Form MyForm;
        private VScrollBar MyScrollBar = new VScrollBar { Visible = false };
        private Panel MyView = new Panel();

        /// <summary>UseHelpOption shows the Help and Option fields; the Close field is always there.</summary>
        public TDMainDialogControl(bool P1, bool P2, bool P3, bool P4, bool UseHelpOption, bool P6)
        {
            MyCaptionHeight = Math.Max(DefaultFont.Height, 16) + 10;
            MyFieldWidth = MyCaptionHeight + 4;
            if (UseHelpOption)
            {
                MyFieldList.Add((int)TDWindowFieldType.Help);
                MyFieldList.Add((int)TDWindowFieldType.Option);
            }
            MyFieldList.Add(Field_Close);
            MyScrollBar.ValueChanged += (Sender, e) => PlaceClient();
            Controls.Add(MyScrollBar);
            Controls.Add(MyView);
        }

        public event TDMainDialogControl.ClickHandle ClickEvent;
        public event TDMainDialogControl.CloseHandle CloseEvent;

        /// <summary>The room the frame takes around the client control.</summary>
        public Size BorderSize
        {
            get { return new Size(2 * Border, MyCaptionHeight + 2 * Border); }
        }

        public TDDrawControl ClientControl
        {
            get { return MyClientControl; }
            set
            {
                if (MyClientControl != null) MyView.Controls.Remove(MyClientControl);
                MyClientControl = value;
                if (value != null) MyView.Controls.Add(value);
                PlaceClient();
            }
        }

        /// <summary>Height of the client's content.</summary>
        public int ClientHeight { get; set; }
        public bool UseSizableBottom { get; set; }
        public bool UseSizableRight { get; set; }
        public bool UseSizableTop { get; set; }

        /// <summary>The frame with the caption fields and at most three lines of the client.</summary>
        public new Size MinimumSize
        {
            get { return new Size(BorderSize.Width + MyFieldWidth * (MyFieldList.Count + 2), BorderSize.Height + Math.Min(ClientHeight, MyCaptionHeight * 3)); }
        }

        public Size GetMinimumSize(Size WindowMinimumSize)
        {
            return new Size(Math.Max(WindowMinimumSize.Width, BorderSize.Width + MyFieldWidth * (MyFieldList.Count + 2)), Math.Max(WindowMinimumSize.Height, BorderSize.Height));
        }

        protected override void OnPaint()
        {
            int W = Width;
            FillBackground(0xFFF4F4F4);
            FillRectangle(0, 0, W, MyCaptionHeight, 0xFFDCE6F2);
            string[] Text = TDDrawControlLanguage.ControlText;
            for (int i = 0; i < MyFieldList.Count; i++)
            {
                Rectangle Field = GetField(i);
                if (i == MyHoverField) FillRectangle(Field.X, Field.Y, Field.Width, Field.Height, i == MyDownField ? 0xFFA8C4E4 : 0xFFC4D8F0);
                string Symbol = MyFieldList[i] == Field_Close ? "X" : (MyFieldList[i] == (int)TDWindowFieldType.Help ? "?" : "...");
                DrawTextLine(DefaultFont, Symbol, Field.X + (Field.Width - TextRenderer.MeasureText(Symbol, DefaultFont).Width) / 2, Field.Y + (Field.Height - DefaultFont.Height) / 2, 0xFF203040);
            }
            DrawRectangle(0, 0, W, Height, 0xFF8090A0);
            if (MyClientControl != null) MyClientControl.DrawControl();
        }

        protected override void OnMouseMove(bool Activated)
        {
            int Field = GetFieldAt();
            if (Field == MyHoverField) return;
            MyHoverField = Field;
            TipText = Field < 0 ? null : TDDrawControlLanguage.ControlText[MyFieldList[Field] == Field_Close ? TDDrawControlLanguage.Close : (MyFieldList[Field] == (int)TDWindowFieldType.Help ? TDDrawControlLanguage.Help : TDDrawControlLanguage.Option)];
            DrawControl();
        }

        protected override void OnMouseLeave()
        {
            MyHoverField = MyDownField = -2;
            DrawControl();
        }

        protected override void OnMouseDown(MouseButtons Button)
        {
            MyDownField = Button == MouseButtons.Left ? GetFieldAt() : -2;
            if (MyDownField < 0) return;
            DrawControl();
            if (MyFieldList[MyDownField] != Field_Close && ClickEvent != null) ClickEvent(true, (TDWindowFieldType)MyFieldList[MyDownField]);
        }

        protected override void OnMouseUp(MouseButtons Button)
        {
            int Field = MyDownField;
            MyDownField = -2;
            if (Field < 0) return;
            DrawControl();
            if (Field != GetFieldAt()) return;
            if (MyFieldList[Field] != Field_Close)
            {
                if (ClickEvent != null) ClickEvent(false, (TDWindowFieldType)MyFieldList[Field]);
            }
            else if (FindForm() != null)
            {
                FindForm().Close();
            }
            else if (CloseEvent != null)
            {
                CloseEvent();
            }
        }

        protected override void OnResize()
        {
            PlaceClient();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Form Window = FindForm();
            if (Window == null || Window == MyForm) return;
            MyForm = Window;
            Window.FormClosing += (Sender, Args) => { if (CloseEvent != null) CloseEvent(); };
        }

        private void PlaceClient()
        {
            int Width = this.Width - 2 * Border, Height = this.Height - MyCaptionHeight - 2 * Border;
            if (MyClientControl == null || Width <= 0 || Height <= 0) return;
            bool Scroll = ClientHeight > Height;
            int ViewWidth = Scroll ? Width - MyScrollBar.Width : Width;
            MyScrollBar.Visible = Scroll;
            MyView.SetBounds(Border, MyCaptionHeight + Border, ViewWidth, Height);
            if (!Scroll)
            {
                MyClientControl.SetBounds(0, 0, Width, Height);
                return;
            }
            MyScrollBar.SetBounds(Border + ViewWidth, MyCaptionHeight + Border, MyScrollBar.Width, Height);
            MyScrollBar.Maximum = ClientHeight;
            MyScrollBar.LargeChange = Height;
            MyScrollBar.SmallChange = MyCaptionHeight;
            MyScrollBar.Value = Math.Min(MyScrollBar.Value, ClientHeight - Height);
            MyClientControl.SetBounds(0, -MyScrollBar.Value, ViewWidth, ClientHeight);
        }

        private Rectangle GetField(int Index)
        {
            return new Rectangle(Width - Border - (MyFieldList.Count - Index) * MyFieldWidth, Border, MyFieldWidth, MyCaptionHeight - Border);
        }

        private int GetFieldAt()
        {
            for (int i = 0; i < MyFieldList.Count; i++)
                if (GetField(i).Contains(MyMouseLocation)) return i;
            return -2;
        }
    }
}
