// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
namespace TDDrawUser
{
    /// <summary>
    /// One message between a player thread and its owner. A handler that sets Send hands the
    /// message (with its Value and Extra) back to the thread as the next command of the same kind.
    /// </summary>
    public class TDPlayerThreadMessage
    {
        public object Extra { get; set; }
        public bool Repeat { get; set; }
        public bool Send { get; set; }
        public object Value { get; set; }
        internal int Command;
    }
}
