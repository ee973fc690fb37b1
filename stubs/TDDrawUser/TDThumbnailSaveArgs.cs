// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.IO;

namespace TDDrawUser
{
    /// <summary>
    /// What the save dialog shows and returns: the formats, the path, the backup copy of the file
    /// that is overwritten, and the size at which the file is split.
    /// </summary>
    public class TDThumbnailSaveArgs
    {
        public delegate void UpdateHandle(TDThumbnailSaveUpdate Args);
        public event TDThumbnailSaveArgs.UpdateHandle UpdateEvent;

        internal List<string[]> MyFormats = new List<string[]>();
        private TDThumbnailSaveUpdate[] MyUpdates;
        internal bool MyUseSplit;
        internal TDThumbnailSaveDefault MyDefault;

        public bool BackupSelect { get; internal set; }
        /// <summary>The ending added to the name of the backup copy (".bak" when empty).</summary>
        public string BackupText { get; internal set; }
        public string FilePath { get; set; }
        public int FormatIndex { get; internal set; }
        public bool SplitSelect { get; internal set; }
        public long SplitSize { get; internal set; } = 700L * 1024 * 1024;
        public bool UseSplitSize { get { return MyUseSplit && SplitSelect; } }

        /// <summary>Name, extension (".tdhw") and description of a format.</summary>
        public void AddFormat(string Name, string Extension, string Description)
        {
            MyFormats.Add(new string[] { Name, Extension, Description });
            MyUpdates = null;
        }

        public void Install(bool SplitSelect, bool UseSplit, bool BackupSelect, string BackupText, TDThumbnailSaveDefault Default, object Owner, int FormatIndex, string FilePath)
        {
            this.SplitSelect = SplitSelect;
            MyUseSplit = UseSplit;
            this.BackupSelect = BackupSelect;
            this.BackupText = BackupText;
            MyDefault = Default;
            this.FormatIndex = FormatIndex;
            this.FilePath = FilePath;
        }

        /// <summary>Asks the owner for the size estimate of a format (asked once per format and dialog).</summary>
        internal TDThumbnailSaveUpdate GetUpdate(int Index, bool Renew)
        {
            if (MyUpdates == null || Renew) MyUpdates = new TDThumbnailSaveUpdate[MyFormats.Count];
            if (MyUpdates[Index] == null)
            {
                MyUpdates[Index] = new TDThumbnailSaveUpdate(Index);
                UpdateEvent?.Invoke(MyUpdates[Index]);
            }
            return MyUpdates[Index];
        }

        /// <summary>Copies the file about to be overwritten when the backup is chosen; false (after telling why) when the copy fails.</summary>
        internal bool MakeBackup()
        {
            if (!BackupSelect || !File.Exists(FilePath)) return true;
            string BackupPath = FilePath + (string.IsNullOrEmpty(BackupText) ? ".bak" : BackupText);
            try { File.Copy(FilePath, BackupPath, true); }
            catch (Exception Error)
            {
                TDMessageLineWindow.ShowError(Error.Message, BackupPath);
                return false;
            }
            return true;
        }
    }
}
