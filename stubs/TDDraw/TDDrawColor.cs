// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;

namespace TDDraw
{
    /// <summary>
    /// Gradient colour scheme built from a preset colour: ColorArray holds one colour per row
    /// (Height rows, top to bottom), Begin/Middle its top and middle, End the darker border colour.
    /// </summary>
    [Serializable]
    public class TDDrawColor
    {
        public TDDrawColor(TDDrawColorStyle Style, int Height, uint Color)
        {
            // Whiteness at the top and bottom of the gradient, and darkness of the border.
            double Top = 0.6, Bottom = 0.0, Border = 0.35;
            switch (Style)
            {
                case TDDrawColorStyle.WholeRectangleLight:
                case TDDrawColorStyle.LeftHover:
                    Top = 0.8; Bottom = 0.3; Border = 0.25; break;
                case TDDrawColorStyle.WholeRectangleDark:
                case TDDrawColorStyle.LeftPress:
                    Top = -0.15; Bottom = 0.4; Border = 0.45; break;
                case TDDrawColorStyle.ForeRectangle:
                case TDDrawColorStyle.LineAll:
                    Top = 0.85; Bottom = 0.55; Border = 0.2; break;
            }
            ColorArray = new uint[Math.Max(1, Height)];
            for (int i = 0; i < ColorArray.Length; i++)
            {
                ColorArray[i] = Mix(Color, Top + (Bottom - Top) * i / Math.Max(1, ColorArray.Length - 1));
            }
            Begin = ColorArray[0];
            Middle = ColorArray[ColorArray.Length / 2];
            End = Mix(Color, -Border);
        }
        public uint Begin { get; }
        public uint[] ColorArray { get; }
        public uint End { get; }
        public uint Middle { get; }
        public static uint GrayLight => 0xFFD3D3D3;
        public static uint GreenLight => 0xFF90EE90;

        /// <summary>Moves the colour towards white (Factor &gt; 0) or black (Factor &lt; 0), keeping its alpha.</summary>
        internal static uint Mix(uint Color, double Factor)
        {
            uint Result = Color & 0xFF000000;
            for (int Shift = 0; Shift < 24; Shift += 8)
            {
                double Value = (Color >> Shift) & 0xFF;
                Value = Factor >= 0 ? Value + (255 - Value) * Factor : Value * (1 + Factor);
                Result |= (uint)Math.Max(0, Math.Min(255, (int)Math.Round(Value))) << Shift;
            }
            return Result;
        }
    }
}
