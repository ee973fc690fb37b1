// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TDDrawUser
{
    /// <summary>
    /// The save dialog: format, path, backup copy and split size of its args, with the size of the
    /// file the owner estimates for the chosen format. OK writes the choices back into the args.
    /// </summary>
    public static class TDThumbnailSaveWindow
    {
        /// <summary>When set, fills the args and gives the answer instead of the dialog.</summary>
        public static Func<TDThumbnailSaveArgs, bool> Answer;

        public static bool ShowDialog(TDThumbnailSaveArgs SaveArgs)
        {
            if (Answer != null) return Answer(SaveArgs) && SaveArgs.MakeBackup();
            bool German = TDFileThumbnailLanguage.TwoLetterISOLanguageName == "de";
            using (Form Window = new Form())
            {
                Window.Text = German ? "Speichern" : "Save";
                Window.FormBorderStyle = FormBorderStyle.FixedDialog;
                Window.StartPosition = FormStartPosition.CenterParent;
                Window.MinimizeBox = Window.MaximizeBox = false;
                Window.ClientSize = new Size(460, 200);

                ComboBox Format = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(110, 10, 340, 24) };
                foreach (string[] Item in SaveArgs.MyFormats) Format.Items.Add(Item[0] + " (" + Item[1] + ")");
                TextBox Path = new TextBox { Bounds = new Rectangle(110, 40, 300, 24) };
                Button Browse = new Button { Text = "...", Bounds = new Rectangle(415, 39, 35, 24) };
                CheckBox Backup = new CheckBox { Text = German ? "Sicherungskopie der alten Datei" : "Backup copy of the old file", Checked = SaveArgs.BackupSelect, Bounds = new Rectangle(110, 70, 340, 24) };
                CheckBox Split = new CheckBox { Text = German ? "Teilen ab MB:" : "Split at MB:", Checked = SaveArgs.SplitSelect, Enabled = SaveArgs.MyUseSplit, Bounds = new Rectangle(110, 100, 160, 24) };
                NumericUpDown SplitSize = new NumericUpDown { Minimum = 1, Maximum = 100000, Value = Math.Max(1, SaveArgs.SplitSize / 1048576), Bounds = new Rectangle(275, 100, 100, 24) };
                Label Size = new Label { Bounds = new Rectangle(110, 130, 340, 24) };
                Button OK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(290, 165, 75, 26) };
                Button Cancel = new Button { Text = German ? "Abbrechen" : "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(375, 165, 75, 26) };
                Window.Controls.AddRange(new Control[] {
                    new Label { Text = "Format", Bounds = new Rectangle(10, 13, 95, 24) }, Format,
                    new Label { Text = German ? "Datei" : "File", Bounds = new Rectangle(10, 43, 95, 24) }, Path, Browse,
                    Backup, Split, SplitSize, Size, OK, Cancel });
                Window.AcceptButton = OK;
                Window.CancelButton = Cancel;

                bool Renew = true;
                Format.SelectedIndexChanged += delegate
                {
                    string Extension = SaveArgs.MyFormats[Format.SelectedIndex][1];
                    if (Path.Text.Length > 0) Path.Text = System.IO.Path.ChangeExtension(Path.Text, Extension);
                    TDThumbnailSaveUpdate Update = SaveArgs.GetUpdate(Format.SelectedIndex, Renew);
                    Renew = false;
                    Size.Text = Update.UseFileSize ? (German ? "Größe: " : "Size: ") + (Update.FileSize / 1024.0).ToString("N1") + " KB" : "";
                    SplitSize.Enabled = Split.Enabled && Update.UseSplitSize;
                    if (SplitSize.Enabled) SplitSize.Minimum = Math.Max(1, (Update.SplitMinSize + 1048575) / 1048576);
                };
                Browse.Click += delegate
                {
                    using (SaveFileDialog Dialog = new SaveFileDialog())
                    {
                        string[] Item = SaveArgs.MyFormats[Format.SelectedIndex];
                        Dialog.Filter = Item[0] + " (*" + Item[1] + ")|*" + Item[1];
                        Dialog.FileName = Path.Text;
                        if (Dialog.ShowDialog(Window) == DialogResult.OK) Path.Text = Dialog.FileName;
                    }
                };

                string FilePath = SaveArgs.FilePath;
                if (string.IsNullOrEmpty(FilePath))
                {
                    string Folder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    if (!Directory.Exists(Folder)) Folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    FilePath = System.IO.Path.Combine(Folder, German ? "Dokument" : "Document");
                }
                Path.Text = System.IO.Path.ChangeExtension(FilePath, SaveArgs.MyFormats[Math.Min(SaveArgs.FormatIndex, SaveArgs.MyFormats.Count - 1)][1]);
                Format.SelectedIndex = Math.Min(SaveArgs.FormatIndex, SaveArgs.MyFormats.Count - 1);

                if (Window.ShowDialog() != DialogResult.OK || Path.Text.Trim().Length == 0) return false;

                SaveArgs.FormatIndex = Format.SelectedIndex;
                SaveArgs.FilePath = System.IO.Path.ChangeExtension(System.IO.Path.GetFullPath(Path.Text.Trim()), SaveArgs.MyFormats[Format.SelectedIndex][1]);
                SaveArgs.BackupSelect = Backup.Checked;
                SaveArgs.SplitSelect = Split.Checked;
                SaveArgs.SplitSize = (long)SplitSize.Value * 1048576;
                return SaveArgs.MakeBackup();
            }
        }
    }
}
