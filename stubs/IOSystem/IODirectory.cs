// Stand-in for the IOSystem library, which can't be had: written from the calls of MiveTix.
using System;
using System.IO;

namespace IOSystem
{
    /// <summary>Directory helpers that answer with success instead of throwing.</summary>
    public static class IODirectory
    {
        public static bool Create(string Path)
        {
            try { Directory.CreateDirectory(Path); return true; }
            catch (Exception) { return false; }
        }
        public static bool Exists(string Path) => Directory.Exists(Path);
        public static bool Remove(string Path, bool Recursive)
        {
            try { Directory.Delete(Path, Recursive); return true; }
            catch (Exception) { return false; }
        }
    }
}
