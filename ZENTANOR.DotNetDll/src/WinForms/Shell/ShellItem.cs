using System;
using System.IO;
using System.Linq;

namespace ZENTANOR.DotNetDll.WinForms.Shell
{
    /// <summary>
    /// An entry of the file browser: the desktop, "my documents", "my computer", a drive, a
    /// folder or a file. It reads the file system directly.
    /// </summary>
    public class ShellItem
    {
        public const string MyComputerName = "我的电脑";
        public const string MyDocumentsName = "我的文档";
        private const string MyComputerPath = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";

        internal const int FolderImage = 0;
        internal const int FileImage = 1;

        private readonly bool isComputer;
        private bool foldersRead;
        private bool filesRead;

        internal ShellItem(string text, string path, bool isFolder, bool isComputer)
        {
            this.Text = text;
            this.Path = path;
            this.IsFolder = isFolder;
            this.isComputer = isComputer;
            this.SubFolders = new ShellItemCollection();
            this.SubFiles = new ShellItemCollection();
        }

        public static string MyDocumentsPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments); }
        }

        public string Text { get; private set; }

        public string Path { get; set; }

        public bool IsFolder { get; private set; }

        /// <summary>
        /// False only for "my computer", which is not a folder on disk.
        /// </summary>
        public bool IsFileSystem
        {
            get { return !isComputer; }
        }

        public int ImageIndex
        {
            get { return IsFolder ? FolderImage : FileImage; }
        }

        public int SelectedImageIndex
        {
            get { return ImageIndex; }
        }

        public ShellItemCollection SubFolders { get; private set; }

        public ShellItemCollection SubFiles { get; private set; }

        public bool HasSubfolder
        {
            get
            {
                if (isComputer)
                {
                    return true;
                }
                if (!IsFolder)
                {
                    return false;
                }
                try
                {
                    return Directory.EnumerateDirectories(GetRealPath(this)).Any();
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The path on disk; "my computer" has a fixed identifier, "my documents" its folder.
        /// </summary>
        public static string GetRealPath(ShellItem item)
        {
            if (item == null)
            {
                return string.Empty;
            }
            if (item.isComputer)
            {
                return MyComputerPath;
            }
            if (item.Path == MyDocumentsName)
            {
                return MyDocumentsPath;
            }
            return item.Path;
        }

        /// <summary>
        /// Reads the subfolders once; false when this is no folder or it cannot be read.
        /// </summary>
        public bool ExpandFolder()
        {
            if (!IsFolder)
            {
                return false;
            }
            if (foldersRead)
            {
                return true;
            }
            try
            {
                if (isComputer)
                {
                    foreach (DriveInfo drive in DriveInfo.GetDrives())
                    {
                        if (drive.IsReady)
                        {
                            SubFolders.Add(new ShellItem(drive.Name, drive.RootDirectory.FullName, true, false));
                        }
                    }
                }
                else
                {
                    foreach (string dir in Directory.GetDirectories(GetRealPath(this)).OrderBy(d => d))
                    {
                        SubFolders.Add(new ShellItem(System.IO.Path.GetFileName(dir), dir, true, false));
                    }
                }
            }
            catch (Exception)
            {
                SubFolders.Clear();
                return false;
            }
            foldersRead = true;
            return true;
        }

        /// <summary>
        /// Reads the files once; false when this is no folder on disk or it cannot be read.
        /// </summary>
        public bool ExpandFile()
        {
            if (!IsFolder || isComputer)
            {
                return false;
            }
            if (filesRead)
            {
                return true;
            }
            try
            {
                foreach (string file in Directory.GetFiles(GetRealPath(this)).OrderBy(f => f))
                {
                    SubFiles.Add(new ShellItem(System.IO.Path.GetFileName(file), file, false, false));
                }
            }
            catch (Exception)
            {
                SubFiles.Clear();
                return false;
            }
            filesRead = true;
            return true;
        }

        /// <summary>
        /// Reads the subfolders and files.
        /// </summary>
        public void Expand()
        {
            ExpandFolder();
            ExpandFile();
        }

        /// <summary>
        /// Forgets the subfolders, so the next ExpandFolder reads them again.
        /// </summary>
        public void ClearFolders()
        {
            SubFolders.Clear();
            foldersRead = false;
        }

        /// <summary>
        /// Entries are equal when they stand for the same place.
        /// </summary>
        public override bool Equals(object obj)
        {
            ShellItem other = obj as ShellItem;
            return other != null && string.Equals(GetRealPath(this), GetRealPath(other), StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return GetRealPath(this).ToUpperInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
