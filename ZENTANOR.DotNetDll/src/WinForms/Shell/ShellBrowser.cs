using System;
using System.IO;

namespace ZENTANOR.DotNetDll.WinForms.Shell
{
    /// <summary>
    /// Root of the file browser: the desktop, holding "my documents", "my computer" and the
    /// desktop folder's own subfolders.
    /// </summary>
    public class ShellBrowser
    {
        public ShellBrowser()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            if (string.IsNullOrEmpty(desktop) || !Directory.Exists(desktop))
            {
                desktop = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            }
            this.DesktopItem = new ShellItem("桌面", desktop, true, false);
            this.DesktopItem.SubFolders.Add(new ShellItem(ShellItem.MyDocumentsName, ShellItem.MyDocumentsName, true, false));
            this.DesktopItem.SubFolders.Add(new ShellItem(ShellItem.MyComputerName, ShellItem.MyComputerName, true, true));
        }

        public ShellItem DesktopItem { get; private set; }

        /// <summary>
        /// Creates "新建文件夹" (with " (2)", " (3)"... when taken) in the parent folder and adds it
        /// to the parent's subfolders; null when the parent is not a folder on disk.
        /// </summary>
        public ShellItem CreateNewFolder(ShellItem parent)
        {
            if (parent == null || !parent.IsFolder || !parent.IsFileSystem)
            {
                return null;
            }
            string basePath = ShellItem.GetRealPath(parent);
            string name = "新建文件夹";
            string path = Path.Combine(basePath, name);
            for (int i = 2; Directory.Exists(path) || File.Exists(path); i++)
            {
                path = Path.Combine(basePath, name + " (" + i + ")");
            }
            Directory.CreateDirectory(path);
            ShellItem item = new ShellItem(Path.GetFileName(path), path, true, false);
            parent.SubFolders.Add(item);
            return item;
        }
    }
}
