// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;

namespace TDDrawUser
{
    /// <summary>Empty field: takes the room of its field.</summary>
    [Serializable]
    public class TDHelpEmpty : ITDHelpPageItem
    {
        public TDHelpEmpty(Size FieldSize)
        {
            ItemWidth = Math.Max(FieldSize.Width, 0);
            ItemHeight = Math.Max(FieldSize.Height, 0);
        }

        public int ItemHeight { get; private set; }
        public int ItemWidth { get; private set; }
        public TDHelpPageType Type { get { return TDHelpPageType.Empty; } }
        public bool UseFullscreen { get { return false; } }
        public bool UseLanguage { get { return false; } }
        public void Remove() { }

        internal void UpdateSize(int Width, int Height)
        {
            ItemWidth = Math.Max(Width, 0);
            ItemHeight = Math.Max(Height, 0);
        }
    }
}
