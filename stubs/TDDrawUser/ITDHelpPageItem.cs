// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
namespace TDDrawUser
{
    /// <summary>Content of a page field: TDHelpImage, TDHelpText, TDHelpPlayer (with TDHelpPlayerItem) or TDHelpEmpty.</summary>
    public interface ITDHelpPageItem
    {
        int ItemHeight { get; }
        int ItemWidth { get; }
        TDHelpPageType Type { get; }
        bool UseFullscreen { get; }
        bool UseLanguage { get; }
        void Remove();
    }
}
