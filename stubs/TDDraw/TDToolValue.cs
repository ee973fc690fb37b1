// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;

namespace TDDraw
{
    /// <summary>Value of a toolbar text field: its type, a sample value that sizes the field, and the range.</summary>
    public class TDToolValue
    {
        public TDToolValue(TypeCode ValueType, int Value, int MinValue, int MaxValue)
        {
            Type = ValueType;
            this.Value = Value;
            this.MinValue = MinValue;
            this.MaxValue = MaxValue;
        }

        internal TypeCode Type;
        internal int Value;
        internal int MinValue;
        internal int MaxValue;
    }
}
