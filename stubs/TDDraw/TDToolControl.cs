// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>
    /// Toolbar of symbol fields (cells of SymbolImage, drawn pressed while Selected), spaces and
    /// text fields. A click on a symbol field raises ItemGroupSelect on press and release; a value
    /// taken in a text field raises ItemValueChanged.
    /// </summary>
    public class TDToolControl : TDDrawControl
    {
        public delegate void ItemGroupSelectHandler(bool Down, int Index, TDToolItem Item);
        public delegate void ItemValueChangedHandler(TDToolItem Item, object Value);

        private List<TDToolItem> MyItemList = new List<TDToolItem>();
        private int MyRight;
        private int MyHoverIndex = -1;
        private int MyDownIndex = -1;

        /// <summary>A toolbar Height pixels high.</summary>
        public TDToolControl(bool P1, int Height)
        {
            this.Height = Height;
        }

        public event TDToolControl.ItemGroupSelectHandler ItemGroupSelect;
        public event TDToolControl.ItemValueChangedHandler ItemValueChanged;
        public TDDrawImage SymbolImage { get; set; }
        public Size SymbolSize { get; set; }

        public void AddEmptyField(bool P1, int Width)
        {
            MyRight += Width;
        }

        /// <summary>A symbol field Width wide after a gap of LeftGap.</summary>
        public TDToolItem AddImageField(bool P1, bool P2, bool P3, bool P4, TDToolAction Action, int ImageIndex, sbyte LeftGap, int Width, int P9, string TipText, object Tag)
        {
            return AddImageField(P1, P2, P3, P4, Action, ImageIndex, LeftGap, Width, TipText, Tag);
        }

        public TDToolItem AddImageField(bool P1, bool P2, bool P3, bool P4, TDToolAction Action, int ImageIndex, sbyte LeftGap, int Width, string TipText, object Tag)
        {
            TDToolItem Item = new TDToolItem { Action = Action, ImageIndex = ImageIndex, TipText = TipText, Tag = Tag, Left = MyRight + LeftGap, Width = Width };
            MyRight = Item.Left + Item.Width;
            MyItemList.Add(Item);
            return Item;
        }

        /// <summary>A text field for ToolValue's type and range, after a gap of LeftGap and before one of RightGap.</summary>
        public TDToolItem AddValueTextField(bool P1, bool P2, bool P3, bool P4, TDToolAction Action, TDToolValue ToolValue, sbyte LeftGap, sbyte RightGap, string TipText, object Tag)
        {
            TDValueControl Control = new TDValueControl(true, false, false, false, ToolValue.Type, ToolValue.Value, ToolValue.MinValue, ToolValue.MaxValue, null, null);
            TDToolItem Item = new TDToolItem { Action = Action, TipText = TipText, Tag = Tag, Left = MyRight + LeftGap, Width = Control.Width, ValueControl = Control };
            Control.TipText = TipText;
            Control.ValueEvent += (Sender, Value) => { if (ItemValueChanged != null) ItemValueChanged(Item, Value); };
            Controls.Add(Control);
            MyRight = Item.Left + Item.Width + RightGap;
            MyItemList.Add(Item);
            return Item;
        }

        public void UpdateValue(TDToolItem Item, object Value)
        {
            if (Item.ValueControl != null) Item.ValueControl.Value = Value;
        }

        public void UpdateValue(TDToolItem Item, int Width)
        {
            UpdateValue(Item, (object)Width);
        }

        /// <summary>Places the text fields and widens the toolbar to its fields.</summary>
        public override void UpdateList()
        {
            foreach (TDToolItem Item in MyItemList)
                if (Item.ValueControl != null) Item.ValueControl.SetBounds(Item.Left, (Height - Item.ValueControl.Height) / 2, Item.Width, Item.ValueControl.Height);
            if (Width < MyRight) Width = MyRight;
            DrawControl();
        }

        protected override void OnPaint()
        {
            FillBackground(0xFFECF0F4);
            for (int i = 0; i < MyItemList.Count; i++)
            {
                TDToolItem Item = MyItemList[i];
                if (Item.ValueControl != null)
                {
                    Item.ValueControl.Enabled = Item.Enabled;
                    Item.ValueControl.DrawControl();
                    continue;
                }
                bool Button = Item.Action != TDToolAction.None && Item.Enabled;
                if (Item.Selected || (Button && i == MyHoverIndex))
                {
                    FillRectangleRound(Item.Left, 1, Item.Width, Height - 2, 4, 4, Item.Selected || i == MyDownIndex ? 0xFFC4D8F0 : 0xFFE2ECF8);
                    DrawRectangleRound(Item.Left, 1, Item.Width, Height - 2, 4, 4, 0xFF7090C0);
                }
                if (SymbolImage == null) continue;
                int X = Item.Left + (Item.Width - SymbolSize.Width) / 2, Y = (Height - SymbolSize.Height) / 2;
                DrawImageAlpha(X, Y, SymbolSize.Width, SymbolSize.Height, SymbolImage, Item.ImageIndex * SymbolSize.Width, 0);
                if (!Item.Enabled) FillRectangleAlpha(X, Y, SymbolSize.Width, SymbolSize.Height, 0xA0ECF0F4);
            }
        }

        protected override void OnMouseMove(bool Activated)
        {
            int Index = GetItemAt();
            if (Index == MyHoverIndex) return;
            MyHoverIndex = Index;
            TipText = Index < 0 ? null : MyItemList[Index].TipText;
            DrawControl();
        }

        protected override void OnMouseLeave()
        {
            MyHoverIndex = MyDownIndex = -1;
            DrawControl();
        }

        protected override void OnMouseDown(MouseButtons Button)
        {
            MyDownIndex = Button == MouseButtons.Left ? GetItemAt() : -1;
            if (MyDownIndex < 0) return;
            DrawControl();
            if (ItemGroupSelect != null) ItemGroupSelect(true, MyDownIndex, MyItemList[MyDownIndex]);
        }

        protected override void OnMouseUp(MouseButtons Button)
        {
            int Index = MyDownIndex;
            MyDownIndex = -1;
            if (Index < 0) return;
            // A toggle-select field becomes the selected one of its group.
            if (Index == GetItemAt() && MyItemList[Index].Action == TDToolAction.ToggleSelect)
                foreach (TDToolItem Item in MyItemList) if (Item.Action == TDToolAction.ToggleSelect) Item.Selected = Item == MyItemList[Index];
            DrawControl();
            if (Index == GetItemAt() && ItemGroupSelect != null) ItemGroupSelect(false, Index, MyItemList[Index]);
        }

        private int GetItemAt()
        {
            for (int i = 0; i < MyItemList.Count; i++)
            {
                TDToolItem Item = MyItemList[i];
                if (Item.ValueControl == null && Item.Action != TDToolAction.None && Item.Enabled && MyMouseLocation.X >= Item.Left && MyMouseLocation.X < Item.Left + Item.Width && MyMouseLocation.Y >= 0 && MyMouseLocation.Y < Height) return i;
            }
            return -1;
        }
    }
}
