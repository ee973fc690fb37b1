// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>
    /// Edits a value of its TypeCode in a text box. While typing, the text is checked (type, range,
    /// string length, ChangedEvent) and the frame turns red on an error. Enter or leaving the box
    /// takes a valid value (ValueEvent; LostFocusEvent on leaving); an invalid one is dropped on
    /// leaving. The optional step buttons add or subtract Step within the range (StepEvent while
    /// pressed, and with Ended on release).
    /// </summary>
    public class TDValueControl : TDDrawControl
    {
        public delegate void ChangedHandler(object Value, ref bool Error);
        public delegate void LostFocusHandler(bool NewValue, object Value);
        public delegate void PaintHandler();
        public delegate void StepHandler(bool Ended, TDValueControl Sender, object Value);
        public delegate void ValueHandler(TDValueControl Sender, object Value);

        private TextBox MyBox;
        private TypeCode MyType = TypeCode.String;
        private object MyValue = "";
        private object MyMinValue;
        private object MyMaxValue;
        private object MyStep;
        private object MyEnterValue;
        private int MyTextWidth;
        private bool MyButtonVisible;
        private bool MyUpdating;
        private bool MyStepDown;
        private Font MyValueFont;
        private Padding MyTextPadding = new Padding(3, 2, 3, 2);

        public TDValueControl() : this(true, false, false, false, TypeCode.String, "", null, null, null, null) { }

        /// <summary>Value also sizes the box; for a string MaxValue is the longest length. Step is the step.</summary>
        public TDValueControl(bool P1, bool P2, bool P3, bool P4, TypeCode ValueType, object Value, object MinValue, object MaxValue, object P9, object Step)
        {
            MyBox = new ValueBox();
            MyBox.BorderStyle = BorderStyle.None;
            MyBox.TextChanged += Box_TextChanged;
            MyBox.KeyDown += Box_KeyDown;
            MyBox.Enter += (Sender, e) => MyEnterValue = MyValue;
            MyBox.Leave += Box_Leave;
            Controls.Add(MyBox);
            BorderColor = 0xFF808080;
            UseStringEmpty = true;
            SetValue(P1, P2, P3, ValueType, Value, MinValue, MaxValue, P9, Step);
        }

        public event TDValueControl.ChangedHandler ChangedEvent;
        public event TDValueControl.LostFocusHandler LostFocusEvent;
        public event TDValueControl.PaintHandler PaintEvent;
        public event TDValueControl.StepHandler StepEvent;
        public event TDValueControl.ValueHandler ValueEvent;

        public uint BorderColor { get; set; }
        public bool Error { get; set; }
        public bool UseStringEmpty { get; set; }

        public new Font Font
        {
            get { return MyValueFont ?? DefaultFont; }
            set { MyValueFont = value; MyBox.Font = Font; PlaceBox(); }
        }

        public Padding TextPadding
        {
            get { return MyTextPadding; }
            set { MyTextPadding = value; PlaceBox(); }
        }

        public object Value
        {
            get { return MyValue; }
            set
            {
                MyValue = ToType(value);
                Error = false;
                ShowText();
            }
        }

        /// <summary>Install puts the control on the device's control (null takes it off); Zoom places it at a TDClipRectangle.</summary>
        public void Message(TDDrawMessage Message, object Value)
        {
            if (Message == TDDrawMessage.Install)
            {
                if (Parent != null) Parent.Controls.Remove(this);
                Control Host = (Value as TDDrawDevice)?.Control;
                if (Host != null) Host.Controls.Add(this);
            }
            else if (Message == TDDrawMessage.Zoom && Value is TDClipRectangle Clip)
            {
                SetBounds(Clip.Rect.X, Clip.Rect.Y, Clip.Rect.Width, Clip.Rect.Height);
                BringToFront();
            }
        }

        /// <summary>ButtonVisible shows the step buttons.</summary>
        public void SetButtonVisible(bool ButtonVisible, bool P2, bool P3, bool P4, bool P5)
        {
            MyButtonVisible = ButtonVisible;
            Width = MyTextWidth + (ButtonVisible ? StepWidth : 0);
        }

        public void SetFocus(MouseEventArgs MouseEventArgs)
        {
            MyEnterValue = MyValue;
            MyBox.Focus();
            MyBox.SelectAll();
        }

        /// <summary>Value also sizes the box; for a string MinValue or MaxValue is the longest length; Step is the step of the buttons.</summary>
        public void SetValue(bool P1, bool P2, bool P3, TypeCode ValueType, object Value, object MinValue, object MaxValue, object P8, object Step)
        {
            MyType = ValueType;
            MyMinValue = MinValue;
            MyMaxValue = MaxValue;
            MyStep = Step ?? 1;
            MyValue = ToType(Value);
            MyTextWidth = TextRenderer.MeasureText(Format(MyValue) + "0", Font).Width + MyTextPadding.Horizontal + 2;
            Width = MyTextWidth + (MyButtonVisible ? StepWidth : 0);
            Height = Math.Max(DefaultFont.Height, 20) + 8;
            Error = false;
            ShowText();
        }

        protected override void OnPaint()
        {
            int W = Width, H = Height;
            MyBox.Enabled = Enabled;
            MyBox.BackColor = Enabled ? Color.FromArgb((int)(BackColor == 0 ? 0xFFFFFFFF : BackColor)) : Color.FromArgb(unchecked((int)0xFFF0F0F0));
            MyBox.ForeColor = Error ? Color.Red : Color.Black;
            FillBackground(Enabled ? (BackColor == 0 ? 0xFFFFFFFF : BackColor) : 0xFFF0F0F0);
            if (MyButtonVisible)
            {
                int X = W - StepWidth, Center = X + StepWidth / 2;
                FillRectangle(X, 0, StepWidth, H, 0xFFE4E4E4);
                DrawLineY(X, 0, H, 0xFFB0B0B0);
                DrawLineX(X, H / 2, StepWidth, 0xFFB0B0B0);
                for (int i = 0; i < 4; i++)
                {
                    DrawLineX(Center - i, H / 4 - 2 + i, 2 * i + 1, Enabled ? 0xFF404040 : 0xFFA0A0A0);
                    DrawLineX(Center - i, H * 3 / 4 + 1 - i, 2 * i + 1, Enabled ? 0xFF404040 : 0xFFA0A0A0);
                }
            }
            DrawRectangle(0, 0, W, H, Error ? 0xFFE00000 : BorderColor);
        }

        protected override void OnMouseDown(MouseButtons Button)
        {
            if (Button != MouseButtons.Left || !Enabled || !MyButtonVisible || MyType == TypeCode.String || MyMouseLocation.X < Width - StepWidth) return;
            MyStepDown = true;
            double Value = Convert.ToDouble(MyValue) + (MyMouseLocation.Y < Height / 2 ? 1 : -1) * Convert.ToDouble(MyStep);
            if (MyMinValue != null) Value = Math.Max(Value, Convert.ToDouble(MyMinValue));
            if (MyMaxValue != null) Value = Math.Min(Value, Convert.ToDouble(MyMaxValue));
            this.Value = Value;
            DrawControl();
            if (StepEvent != null) StepEvent(false, this, MyValue);
        }

        protected override void OnMouseUp(MouseButtons Button)
        {
            if (!MyStepDown) return;
            MyStepDown = false;
            if (StepEvent != null) StepEvent(true, this, MyValue);
        }

        protected override void OnResize()
        {
            PlaceBox();
        }

        private int StepWidth
        {
            get { return DefaultFont.Height + 4; }
        }

        private void PlaceBox()
        {
            if (MyBox == null) return;
            int BoxHeight = MyBox.PreferredHeight;
            MyBox.SetBounds(1 + MyTextPadding.Left, Math.Max(1, (Height - BoxHeight) / 2), Math.Max(0, Width - 2 - MyTextPadding.Horizontal - (MyButtonVisible ? StepWidth : 0)), BoxHeight);
        }

        private void ShowText()
        {
            MyUpdating = true;
            MyBox.Text = Format(MyValue);
            MyUpdating = false;
        }

        private string Format(object Value)
        {
            return Value == null ? "" : Convert.ToString(Value, System.Globalization.CultureInfo.CurrentCulture);
        }

        private object ToType(object Value)
        {
            if (Value == null || (Value is string Text && Text.Length == 0 && MyType != TypeCode.String)) return MyType == TypeCode.String ? "" : null;
            return Convert.ChangeType(Value, MyType, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>Parses the text; false when it is not a value of the type, out of range or rejected by ChangedEvent.</summary>
        private bool Check(out object Value)
        {
            string Text = MyBox.Text;
            bool Bad;
            Value = null;
            if (MyType == TypeCode.String)
            {
                Value = Text;
                object Length = MyMaxValue ?? MyMinValue;
                Bad = (!UseStringEmpty && Text.Length == 0) || (Length != null && Text.Length > Convert.ToInt32(Length));
            }
            else
            {
                try { Value = ToType(Text.Trim()); } catch (Exception) { }
                Bad = Value == null
                    || (MyMinValue != null && Convert.ToDouble(Value) < Convert.ToDouble(MyMinValue))
                    || (MyMaxValue != null && Convert.ToDouble(Value) > Convert.ToDouble(MyMaxValue));
            }
            if (!Bad && ChangedEvent != null) ChangedEvent(Value, ref Bad);
            return !Bad;
        }

        private void Box_TextChanged(object Sender, EventArgs e)
        {
            if (MyUpdating) return;
            object Value;
            Error = !Check(out Value);
            DrawControl();
            if (PaintEvent != null) PaintEvent();
        }

        private void Box_KeyDown(object Sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                object Value;
                Error = !Check(out Value);
                if (!Error)
                {
                    MyValue = Value;
                    if (ValueEvent != null) ValueEvent(this, Value);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Error = false;
                ShowText();
            }
            else
            {
                return;
            }
            DrawControl();
            if (PaintEvent != null) PaintEvent();
        }

        /// <summary>NewValue tells whether the value differs from the one the box had when it got the focus.</summary>
        private void Box_Leave(object Sender, EventArgs e)
        {
            object Value;
            if (Check(out Value) && !object.Equals(Value, MyValue))
            {
                MyValue = Value;
                if (ValueEvent != null) ValueEvent(this, Value);
            }
            Error = false;
            ShowText();
            DrawControl();
            if (LostFocusEvent != null) LostFocusEvent(!object.Equals(MyValue, MyEnterValue), MyValue);
        }

        /// <summary>
        /// A press or a drag exactly where a one-character text ends puts Mono's caret one place
        /// past the text, where a double click, BackSpace, Delete or a typed key throws; such a
        /// point is handed on one pixel further, where the caret goes to the end of the text.
        /// </summary>
        private class ValueBox : TextBox
        {
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(PastTheEnd(e));
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(PastTheEnd(e));
            }

            private MouseEventArgs PastTheEnd(MouseEventArgs e)
            {
                return e.X == GetPositionFromCharIndex(TextLength).X ? new MouseEventArgs(e.Button, e.Clicks, e.X + 1, e.Y, e.Delta) : e;
            }
        }
    }
}
