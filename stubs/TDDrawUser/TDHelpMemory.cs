// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System.Collections.Generic;

namespace TDDrawUser
{
    /// <summary>
    /// What the document holds, grouped by shared data: for each stored image, original, background
    /// image and media, the fields (in every language) using it.
    /// </summary>
    public class TDHelpMemory
    {
        public Dictionary<string, List<TDHelpImage>> FieldImageDictionary { get; } = new Dictionary<string, List<TDHelpImage>>();
        public Dictionary<string, List<TDHelpImage>> FieldImageOriginalDictionary { get; } = new Dictionary<string, List<TDHelpImage>>();
        public Dictionary<string, List<TDHelpPageItem>> PageImageDictionary { get; } = new Dictionary<string, List<TDHelpPageItem>>();
        public Dictionary<string, List<TDHelpPlayerItem>> PlayerMemoryDictionary { get; } = new Dictionary<string, List<TDHelpPlayerItem>>();

        internal static void Add<T>(Dictionary<string, List<T>> Dictionary, string Key, T Item)
        {
            List<T> List;
            if (!Dictionary.TryGetValue(Key, out List)) Dictionary[Key] = List = new List<T>();
            if (!List.Contains(Item)) List.Add(Item);
        }
    }
}
