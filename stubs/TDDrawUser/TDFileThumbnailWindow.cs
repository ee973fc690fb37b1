// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System.IO;
using System.Windows.Forms;

namespace TDDrawUser
{
    /// <summary>The open-file dialog: documents (.tdhw, .tdhr) or any file; returns the chosen paths or null.</summary>
    public static class TDFileThumbnailWindow
    {
        public static string[] ShowDialog(TDFileThumbnailAction Action, string LoadPath)
        {
            bool German = TDFileThumbnailLanguage.TwoLetterISOLanguageName == "de";
            using (OpenFileDialog Dialog = new OpenFileDialog())
            {
                Dialog.Title = German ? "Datei öffnen" : "Open file";
                Dialog.Filter = Action == TDFileThumbnailAction.LoadDocument
                    ? (German ? "Hilfedokumente" : "Help documents") + " (*.tdhw;*.tdhr)|*.tdhw;*.tdhr|" + (German ? "Alle Dateien" : "All files") + " (*.*)|*.*"
                    : (German ? "Alle Dateien" : "All files") + " (*.*)|*.*";
                Dialog.Multiselect = Action == TDFileThumbnailAction.Open;
                // A typed address (http://, https://, ftp://) is handed back as it is.
                Dialog.CheckFileExists = Action != TDFileThumbnailAction.Open;
                if (!string.IsNullOrEmpty(LoadPath))
                {
                    Dialog.InitialDirectory = Directory.Exists(LoadPath) ? LoadPath : Path.GetDirectoryName(LoadPath);
                    if (File.Exists(LoadPath)) Dialog.FileName = Path.GetFileName(LoadPath);
                }
                if (Dialog.ShowDialog() != DialogResult.OK) return null;
                string[] Names = Dialog.FileNames;
                for (int i = 0; i < Names.Length; i++)
                {
                    int At = Names[i].IndexOf("://");
                    if (At > 0) Names[i] = Names[i].Substring(Names[i].LastIndexOf('/', At - 1) + 1);
                }
                return Names;
            }
        }
    }
}
