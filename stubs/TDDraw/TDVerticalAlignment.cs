// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
namespace TDDraw
{
    /// <summary>None leaves the position as given, like Top.</summary>
    public enum TDVerticalAlignment
    {
        Top,
        Middle,
        Bottom,
        None,
    }
}
