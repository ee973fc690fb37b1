// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;

namespace TDDraw
{
    /// <summary>
    /// A rich text as arrays. FontArray and ColorArray are the fonts and colours used;
    /// FontLetterArray[f] the distinct letters written in font f. Per letter i (0..LetterCount-1):
    /// LetterTypeIDArray[i] (0 = letter, 1 = line break), FontIDArray[i] (index in FontArray),
    /// ColorIDArray[i] (index in ColorArray), LetterIDArray[i] (index of the letter in
    /// FontLetterArray[FontIDArray[i]]).
    /// </summary>
    [Serializable]
    public class TDDrawTextLetterMemory
    {
        public uint[] ColorArray { get; set; }
        public int[] ColorIDArray { get; set; }
        public Font[] FontArray { get; set; }
        public int[] FontIDArray { get; set; }
        public char[][] FontLetterArray { get; set; }
        public int LetterCount { get; set; }
        public int[] LetterIDArray { get; set; }
        /// <summary>Length of the per-letter arrays.</summary>
        public int LetterMaxCount => LetterIDArray?.Length ?? 0;
        public int[] LetterTypeIDArray { get; set; }
    }
}
