// Stand-in for the IOSystem library, which can't be had: written from the calls of MiveTix.
using System.IO;

namespace IOSystem
{
    public static class IOFile
    {
        public static string GetDirectoryName(string FilePath) => Path.GetDirectoryName(FilePath);
    }
}
