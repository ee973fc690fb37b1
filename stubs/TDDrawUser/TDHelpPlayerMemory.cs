// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using TDMedia;

namespace TDDrawUser
{
    /// <summary>Stored media bytes shared by every player field playing the same media.</summary>
    [Serializable]
    public class TDHelpPlayerMemory
    {
        internal TDHelpPlayerMemory(string Key, TDHelpPlayerType Type, Size Size, byte[] ByteArray, long Duration)
        {
            this.Key = Key;
            this.Type = Type;
            this.Size = Size;
            this.ByteArray = ByteArray;
            this.Duration = Duration;
        }

        internal string Key { get; }
        public byte[] ByteArray { get; internal set; }
        public long Duration { get; }
        [NonSerialized] private TDFileMemory MyMemory;
        /// <summary>The media in native memory for the players, made once from ByteArray.</summary>
        public TDFileMemory Memory { get { if (MyMemory == null && ByteArray != null) MyMemory = TDFileMemory.FromByteArray(ByteArray); return MyMemory; } }
        public Size Size { get; }
        public TDHelpPlayerType Type { get; }
    }
}
