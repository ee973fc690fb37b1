// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TDDrawUser
{
    /// <summary>
    /// The program's arguments: Name=Value options, bare switches (Help, -Help) and one document path.
    /// </summary>
    public class TDCommandLine
    {
        private Dictionary<string, string> MyValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public TDCommandLine() : this(Environment.GetCommandLineArgs().Skip(1).ToArray()) { }

        private TDCommandLine(string[] Arguments)
        {
            foreach (string Argument in Arguments)
            {
                int Index = Argument.IndexOf('=');
                if (Index > 0)
                {
                    MyValues[Argument.Substring(0, Index).TrimStart('-', '/')] = Argument.Substring(Index + 1);
                }
                else if (FilePath == null && !Argument.StartsWith("-") && (File.Exists(Argument) || Path.HasExtension(Argument) || Argument.IndexOfAny(new char[] { '/', '\\' }) >= 0))
                {
                    FilePath = Path.GetFullPath(Argument);
                }
                else
                {
                    MyValues[Argument.TrimStart('-')] = null;
                }
            }
        }

        public string FilePath { get; private set; }

        public bool ContainsValue(string Name) { return MyValues.ContainsKey(Name); }

        public string GetValueString(string Name, string Default)
        {
            string Value;
            return MyValues.TryGetValue(Name, out Value) && Value != null ? Value : Default;
        }
    }
}
