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
        /// <summary>Deletes the folder with its content, or only when it is empty (OnlyEmpty, as for a folder others may share).</summary>
        public static bool Remove(string Path, bool OnlyEmpty)
        {
            try { Directory.Delete(Path, !OnlyEmpty); return true; }
            catch (Exception) { return false; }
        }
    }
}
