// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
namespace TDDrawUser
{
    public enum TDHelpPagePosition
    {
        Bottom = 3,
        Center = 1,
        Right = 2,
    }
}
