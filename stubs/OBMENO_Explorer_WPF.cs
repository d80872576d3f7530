// Stand-in for the maker's file explorer OBMENO_Explorer_WPF (not to be had here):
// it hands on to WPF's own OpenFileDialog and SaveFileDialog.
using System.IO;
using Microsoft.Win32;

namespace OBMENO_Explorer_WPF
{
    /// <summary>
    /// ShowDialog opens an OpenFileDialog or SaveFileDialog according to LoadSave; only on a true
    /// result does it set FileComplete to the full path, FileName to the bare name, and
    /// FileDirectory and SelectedPath to its folder.
    /// </summary>
    public enum DialogType
    {
        Load,
        Save
    }

    public class Transfer
    {
        public DialogType LoadSave { get; set; }
        public string Title { get; set; }
        public bool AddExtension { get; set; }
        public string DefaultExt { get; set; }
        public string InitialDirectory { get; set; }
        public string Filter { get; set; }
        public bool PreviewWindow { get; set; }

        /// <summary>
        /// Nach OK nur der Dateiname.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Nach OK der volle Pfad.
        /// </summary>
        public string FileComplete { get; private set; }

        public string FileDirectory { get; private set; }
        public string SelectedPath { get; private set; }

        public bool? ShowDialog()
        {
            FileDialog dialog;
            if (LoadSave == DialogType.Load)
            {
                dialog = new OpenFileDialog();
            }
            else
            {
                dialog = new SaveFileDialog();
            }

            dialog.Title = Title;
            dialog.AddExtension = AddExtension;
            dialog.DefaultExt = DefaultExt;
            dialog.InitialDirectory = InitialDirectory;
            dialog.FileName = FileName;
            dialog.Filter = Filter;

            bool? ergebnis = dialog.ShowDialog();
            if (ergebnis == true)
            {
                FileComplete = dialog.FileName;
                FileName = Path.GetFileName(dialog.FileName);
                FileDirectory = Path.GetDirectoryName(dialog.FileName);
                SelectedPath = FileDirectory;
            }

            return ergebnis;
        }
    }
}
