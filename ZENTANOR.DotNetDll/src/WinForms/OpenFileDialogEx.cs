/*
 * Wraps OpenFileDialog so the folder of the last opened file is remembered in the registry. It
 * uses one shared value name, or a per-caller name when a flag string is given. The constructor
 * starts the dialog in the stored folder if it still exists, and reading FileName or FileNames
 * stores the folder of an existing chosen file. Registry failures are ignored, and the wrapper
 * disposes the dialog once.
 */
namespace ZENTANOR.DotNetDll.WinForms
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public class OpenFileDialogEx : IDisposable
    {
        private bool __Disposed;
        private OpenFileDialog dialog;
        private string flagGuid;

        /// <summary>
        /// Uses the shared registry value name.
        /// </summary>
        public OpenFileDialogEx() : this(null)
        {
        }

        /// <summary>
        /// flagGuid keeps a separate remembered folder per caller; null or empty falls back to the
        /// shared name.
        /// </summary>
        public OpenFileDialogEx(string flagGuid)
        {
            this.flagGuid = flagGuid;
            this.dialog = new OpenFileDialog();
            try
            {
                // REGISTRYKEYFLAG depends on flagGuid, so flagGuid must be assigned before this
                // lookup.
                string keyValue = RegistryHelper.GetKeyValue(this.REGISTRYKEYFLAG);
                if (!string.IsNullOrEmpty(keyValue) && Directory.Exists(keyValue))
                {
                    this.dialog.InitialDirectory = keyValue;
                }
            }
            catch
            {
            }
        }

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

        public bool CheckFileExists
        {
            get
            {
                return this.dialog.CheckFileExists;
            }
            set
            {
                this.dialog.CheckFileExists = value;
            }
        }

        public string DefaultExt
        {
            get
            {
                return this.dialog.DefaultExt;
            }
            set
            {
                this.dialog.DefaultExt = value;
            }
        }

        public string Filter
        {
            get
            {
                return this.dialog.Filter;
            }
            set
            {
                this.dialog.Filter = value;
            }
        }

        /// <summary>
        /// Saves the file's folder only when the file exists on disk, so a typed name for a missing
        /// file leaves the stored folder unchanged.
        /// </summary>
        public string FileName
        {
            get
            {
                string fileName = this.dialog.FileName;
                if (File.Exists(fileName))
                {
                    string directoryName = Path.GetDirectoryName(fileName);
                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        try
                        {
                            RegistryHelper.SetKeyValue(this.REGISTRYKEYFLAG, directoryName);
                        }
                        catch
                        {
                        }
                    }
                }
                return fileName;
            }
            set
            {
                this.dialog.FileName = value;
            }
        }

        /// <summary>
        /// Only the folder of the first selected file is saved, and only if that file exists; the
        /// full array is returned either way.
        /// </summary>
        public string[] FileNames
        {
            get
            {
                if ((this.dialog.FileNames != null) && (this.dialog.FileNames.Length > 0))
                {
                    string fileName = this.dialog.FileNames[0];
                    if (File.Exists(fileName))
                    {
                        string directoryName = Path.GetDirectoryName(fileName);
                        if (!string.IsNullOrEmpty(directoryName))
                        {
                            try
                            {
                                RegistryHelper.SetKeyValue(this.REGISTRYKEYFLAG, directoryName);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return this.dialog.FileNames;
            }
        }

        public bool Multiselect
        {
            get
            {
                return this.dialog.Multiselect;
            }
            set
            {
                this.dialog.Multiselect = value;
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

        public string Title
        {
            get
            {
                return this.dialog.Title;
            }
            set
            {
                this.dialog.Title = value;
            }
        }

        /// <summary>
        /// Chooses between the shared name FileBrowserDialogSelectedPath and a per-caller name
        /// under OpenFilePaths, e.g. OpenFilePaths\abc for flagGuid abc.
        /// </summary>
        private string REGISTRYKEYFLAG
        {
            get
            {
                if (string.IsNullOrEmpty(this.flagGuid))
                {
                    return "FileBrowserDialogSelectedPath";
                }
                return ("OpenFilePaths\\" + this.flagGuid);
            }
        }
    }
}
