// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;

namespace TDDraw
{
    /// <summary>State of the colour dialog: the colour (ARGB) and the recently used colours, newest first.</summary>
    [Serializable]
    public class TDColorArgs
    {
        private const int MaxCount = 16;

        public uint Color { get; set; }
        internal List<uint> ColorList = new List<uint>();

        public void AddColor()
        {
            AddColor(Color);
        }

        public void AddColor(uint Color)
        {
            ColorList.Remove(Color);
            ColorList.Insert(0, Color);
            if (ColorList.Count > MaxCount) ColorList.RemoveAt(MaxCount);
        }
    }
}
