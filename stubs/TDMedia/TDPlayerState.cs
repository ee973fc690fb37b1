// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
namespace TDMedia
{
    public enum TDPlayerState
    {
        Stop,
        Play,
        Pause,
    }
}
