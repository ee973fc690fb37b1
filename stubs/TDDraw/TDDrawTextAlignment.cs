// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
namespace TDDraw
{
    public enum TDDrawTextAlignment
    {
        Left,
    }
}
