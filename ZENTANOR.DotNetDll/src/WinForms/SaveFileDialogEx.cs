/*
 * Wraps SaveFileDialog like the open-file wrapper but with its own registry value names, so save
 * and open locations are remembered separately. The constructor starts in the stored folder if it
 * still exists. Reading FileName stores the chosen file's folder, and registry errors are ignored.
 */
namespace ZENTANOR.DotNetDll.WinForms
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public class SaveFileDialogEx : IDisposable
    {
        private bool __Disposed;
        private SaveFileDialog dialog;
        private string flagGuid;

        public SaveFileDialogEx() : this(null)
        {
        }

        /// <summary>
        /// A non-empty flagGuid gives a per-caller name such as SaveFilePaths\abc; otherwise
        /// FileSaveDialogSelectedPath is shared.
        /// </summary>
        public SaveFileDialogEx(string flagGuid)
        {
            this.flagGuid = flagGuid;
            this.dialog = new SaveFileDialog();
            try
            {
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

        /// <summary>
        /// Disposes the inner dialog once; further calls do nothing.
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
        /// The file need not exist: any name with a directory part is stored, e.g. C:\out\new.txt
        /// stores C:\out, while a bare new.txt stores nothing. The folder is not checked here; the
        /// constructor skips it later if it no longer exists.
        /// </summary>
        public string FileName
        {
            get
            {
                string fileName = this.dialog.FileName;
                string directoryName = string.IsNullOrEmpty(fileName) ? null : Path.GetDirectoryName(fileName);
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
                return fileName;
            }
            set
            {
                this.dialog.FileName = value;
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

        private string REGISTRYKEYFLAG
        {
            get
            {
                if (string.IsNullOrEmpty(this.flagGuid))
                {
                    return "FileSaveDialogSelectedPath";
                }
                return ("SaveFilePaths\\" + this.flagGuid);
            }
        }
    }
}
