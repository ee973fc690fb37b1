// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System.Collections.Generic;

namespace TDDrawUser
{
    /// <summary>What the about box shows: the program with its id and the file extensions it handles.</summary>
    public class TDMainInfoArgs
    {
        internal List<string> LineList = new List<string>();

        public void AddFileExtension(string Name, string Extension, string Description)
        {
            LineList.Add(Extension + "    " + Name + " - " + Description);
        }

        public void AddProgramInfo(string Name, string Guid)
        {
            LineList.Insert(0, Name + "    {" + Guid + "}");
        }
    }
}
