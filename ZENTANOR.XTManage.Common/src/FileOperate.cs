using System.IO;
using ZENTANOR.DotNetDll.DataService;
using ZENTANOR.XTManage.Common.DataModel;

namespace ZENTANOR.XTManage.Common
{
    /// <summary>
    /// File work on a project's storage folders.
    /// </summary>
    public static class FileOperate
    {
        /// <summary>
        /// Copies the local file into the folder under the name <paramref name="strFileName"/>,
        /// creating the folder when needed and replacing a file of that name.
        /// </summary>
        public static void UploadFile(string strLocalFile, string strFolder, string strFileName)
        {
            Directory.CreateDirectory(strFolder);
            File.Copy(strLocalFile, Path.Combine(strFolder, strFileName), true);
        }

        /// <summary>
        /// Copies the file of the server's storage to the local file, replacing it; false when the
        /// server holds no such file.
        /// </summary>
        public static bool DownLoadFile(string strServerFile, string strLocalFile, ServerData serverData)
        {
            if (!File.Exists(strServerFile))
                return false;
            File.Copy(strServerFile, strLocalFile, true);
            return true;
        }

        /// <summary>Stops sharing the folder, when it exists.</summary>
        public static void DeleteShareFolder(string strFolder)
        {
            if (Directory.Exists(strFolder))
                SharedDirectory.RemoveShareFolder(strFolder);
        }

        /// <summary>Deletes the folder with everything in it, when it exists.</summary>
        public static void DeleteFolder(string strFolder)
        {
            if (Directory.Exists(strFolder))
                Directory.Delete(strFolder, true);
        }
    }
}
