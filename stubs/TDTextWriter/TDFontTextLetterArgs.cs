// Stand-in for the TDTextWriter library, which can't be had: written from the calls of MiveTix.
using TDDraw;

namespace TDTextWriter
{
    /// <summary>The rich text the text editor works on (Memory) and the settings it starts from.</summary>
    public class TDFontTextLetterArgs
    {
        public uint BackColor { get; set; }
        public TDColorArgs ColorArgs { get; set; }
        public int ColorMax { get; set; }
        public double DisplayFactor { get; set; }
        public double DocumentFactor { get; set; }
        public TDFontArgs FontArgs { get; set; }
        public int FontMax { get; set; }
        public bool IsEmpty { get { return Memory == null || Memory.LetterCount == 0; } }
        public TDDrawTextLetterMemory Memory { get; set; }
        public object RestoreList { get; set; }
        public char Separator { get; set; }
        public TDDrawTextAlignment TextAlignment { get; set; }
        public int TextWidth { get; set; }
        public bool UseCompressMemory { get; set; }
        public bool UseSeparator { get; set; }
        public bool UseTextWidth { get; set; }
    }
}
