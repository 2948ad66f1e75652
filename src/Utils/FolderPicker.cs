using System.Windows.Forms;

namespace IxteRia.Utils
{
    /// <summary>
    /// Folder choice through the Windows Forms dialog, since WPF has none. The dialog starts at
    /// InputPath; the chosen folder ends up in ResultPath.
    /// </summary>
    class FolderPicker
    {
        public string InputPath { get; set; }
        public string ResultPath { get; set; }

        /// <summary>
        /// Returns true with the chosen folder in ResultPath, false when cancelled. A null owner
        /// makes the active window the owner.
        /// </summary>
        public bool? ShowDialog(IWin32Window owner, bool showNewFolderButton)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = InputPath;
                dialog.ShowNewFolderButton = showNewFolderButton;
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return false;
                ResultPath = dialog.SelectedPath;
                return true;
            }
        }
    }
}
