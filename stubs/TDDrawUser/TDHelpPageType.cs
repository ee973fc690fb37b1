// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
namespace TDDrawUser
{
    public enum TDHelpPageType
    {
        Empty,
        Text,
        Image,
        Player,
    }
}
