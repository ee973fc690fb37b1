// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
namespace TDDraw
{
    public enum TDDrawMode
    {
        Copy,
        Transparent,
        Alpha,
        Stretch,
        Centering,
        MaskCopy,
    }
}
