/*
 * Wraps FolderBrowserDialog so the last chosen folder is remembered in the registry under a fixed
 * value name. The constructor preloads SelectedPath from that value when the folder still exists.
 * Reading SelectedPath writes the current non-empty path back, so showing the dialog alone saves
 * nothing. Registry errors are ignored in both directions.
 */
namespace ZENTANOR.DotNetDll.WinForms
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public class FolderBrowserDialogEx : IDisposable
    {
        private const string REGISTRYKEYFLAG = "FolderBrowserDialogSelectedPath";
        private bool __Disposed;
        private FolderBrowserDialog dialog;

        public FolderBrowserDialogEx()
        {
            this.dialog = new FolderBrowserDialog();
            try
            {
                // Same value name as REGISTRYKEYFLAG. A stored folder that no longer exists is
                // skipped, leaving SelectedPath unset.
                string keyValue = RegistryHelper.GetKeyValue("FolderBrowserDialogSelectedPath");
                if (!string.IsNullOrEmpty(keyValue) && Directory.Exists(keyValue))
                {
                    this.dialog.SelectedPath = keyValue;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes the inner dialog once; later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!this.__Disposed)
            {
                this.dialog.Dispose();
                this.__Disposed = true;
            }
        }

        public void Reset()
        {
            this.dialog.Reset();
        }

        public DialogResult ShowDialog()
        {
            return this.dialog.ShowDialog();
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return this.dialog.ShowDialog(owner);
        }

        public string Description
        {
            get
            {
                return this.dialog.Description;
            }
            set
            {
                this.dialog.Description = value;
            }
        }

        public Environment.SpecialFolder RootFolder
        {
            get
            {
                return this.dialog.RootFolder;
            }
            set
            {
                this.dialog.RootFolder = value;
            }
        }

        /// <summary>
        /// Each read saves the path, including one that was only assigned through the setter and
        /// never picked in the dialog.
        /// </summary>
        public string SelectedPath
        {
            get
            {
                string selectedPath = this.dialog.SelectedPath;
                if (!string.IsNullOrEmpty(selectedPath))
                {
                    try
                    {
                        RegistryHelper.SetKeyValue("FolderBrowserDialogSelectedPath", selectedPath);
                    }
                    catch
                    {
                    }
                }
                return selectedPath;
            }
            set
            {
                this.dialog.SelectedPath = value;
            }
        }

        public object Tag
        {
            get
            {
                return this.dialog.Tag;
            }
            set
            {
                this.dialog.Tag = value;
            }
        }

        public bool ShowNewFolderButton
        {
            get
            {
                return this.dialog.ShowNewFolderButton;
            }
            set
            {
                this.dialog.ShowNewFolderButton = value;
            }
        }
    }
}
