// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>
    /// Virtual scroll state of a control: the content is MaxX x MaxY, shown from PosX/PosY; the
    /// positions stay within 0..Max-(control size). OnChanged runs after any change.
    /// </summary>
    public class TDScroll
    {
        private int MyPosX, MyPosY, MyMaxX, MyMaxY;
        private Timer MyTimer;
        private Rectangle MyAutoRect;
        private Point MyAutoMouse;
        private int MyAutoStep, MyAutoBorder;

        /// <summary>The control this scroll serves (set by the TDDrawControl(TDScroll) constructor).</summary>
        public TDDrawControl Control { get; internal set; }
        public int MaxX { get => MyMaxX; set { MyMaxX = value; Update(MyPosX, MyPosY); } }
        public int MaxY { get => MyMaxY; set { MyMaxY = value; Update(MyPosX, MyPosY); } }
        public int PosX { get => MyPosX; set => Update(value, MyPosY); }
        public int PosY { get => MyPosY; set => Update(MyPosX, value); }

        /// <summary>Called after the positions or sizes changed.</summary>
        protected virtual void OnChanged() { }

        /// <summary>Keeps the positions within range after the control's size changed.</summary>
        internal void Update() => Update(MyPosX, MyPosY);

        private void Update(int PosX, int PosY)
        {
            MyPosX = Math.Max(0, Math.Min(PosX, MyMaxX - (Control?.Width ?? 0)));
            MyPosY = Math.Max(0, Math.Min(PosY, MyMaxY - (Control?.Height ?? 0)));
            OnChanged();
        }

        /// <summary>
        /// Scrolls on a timer while the mouse (control coordinates) is within Border pixels of an
        /// edge of the area (or beyond it), Step pixels per tick and per pixel of depth / 4 (at least Step);
        /// each step calls the control's OnAutoScroll. Called again on every move; AutoStop ends it.
        /// </summary>
        public void AutoRun(int X, int Y, int Width, int Height, Point MouseLocation, int Step, int Border)
        {
            MyAutoRect = new Rectangle(X, Y, Width, Height);
            MyAutoMouse = MouseLocation;
            MyAutoStep = Step;
            MyAutoBorder = Border;
            if (MyTimer == null)
            {
                MyTimer = new Timer { Interval = 40 };
                MyTimer.Tick += (s, e) => AutoStep();
            }
            MyTimer.Start();
        }

        public void AutoStop()
        {
            MyTimer?.Stop();
        }

        private int AutoDelta(int Mouse, int Low, int High)
        {
            if (Mouse < Low + MyAutoBorder) return -MyAutoStep * Math.Max(1, (Low + MyAutoBorder - Mouse) / 4);
            if (Mouse >= High - MyAutoBorder) return MyAutoStep * Math.Max(1, (Mouse - High + MyAutoBorder + 1) / 4);
            return 0;
        }

        private void AutoStep()
        {
            int X = MyPosX, Y = MyPosY;
            Update(X + AutoDelta(MyAutoMouse.X, MyAutoRect.Left, MyAutoRect.Right), Y + AutoDelta(MyAutoMouse.Y, MyAutoRect.Top, MyAutoRect.Bottom));
            if (X != MyPosX || Y != MyPosY) Control?.RunAutoScroll();
        }
    }
}
