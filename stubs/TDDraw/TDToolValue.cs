// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;

namespace TDDraw
{
    /// <summary>Value of a toolbar text field: its type, a sample value that sizes the field, and the range.</summary>
    public class TDToolValue
    {
        public TDToolValue(TypeCode P1, int P2, int P3, int P4)
        {
            Type = P1;
            Value = P2;
            MinValue = P3;
            MaxValue = P4;
        }

        internal TypeCode Type;
        internal int Value;
        internal int MinValue;
        internal int MaxValue;
    }
}
