/*
 * Fetches family files and their picture variants from a remote or local data service into a
 * folder, and reports each outcome as a DownloadResult that holds either a saved path or an error
 * message. Calls narrow step by step: the array overload loops over single family records, each
 * record overload maps a DowloadOptions value to a server path and a local name, and the
 * four-argument overload decides whether to download, keep or refresh the local copy. The byte
 * overloads skip the disk and feed DowloadImage, which decodes the bytes into a Bitmap. The
 * service is chosen per call from XDataType or the isLocal flag.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 下载文件结果集
    /// </summary>
    public class DownloadResult
    {
        /// <summary>
        /// 创建一个持有错误信息的DownloadResult实例
        /// </summary>
        /// <param name="strErrorMessage">错误消息</param>
        /// <returns></returns>
        public static DownloadResult CreateError(string strErrorMessage)
        {
            // Error results carry an empty path rather than null, so callers can read
            // ClientFullFileName without a null check.
            return new DownloadResult()
            {
                Succeeded = false,
                ErrorMessage = strErrorMessage,
                ClientFullFileName = string.Empty
            };
        }

        /// <summary>
        /// 创建一个持有成功下载的文件的路径的DownloadResult实例
        /// </summary>
        /// <param name="strClientFullFileName">文件的路径</param>
        /// <returns></returns>
        public static DownloadResult CreateSuccess(string strClientFullFileName)
        {
            // Success results carry an empty message rather than null, mirroring the error
            // factory.
            return new DownloadResult()
            {
                ClientFullFileName = strClientFullFileName,
                Succeeded = true,
                ErrorMessage = string.Empty
            };
        }

        /// <summary>
        /// 本地文件路径
        /// </summary>
        public string ClientFullFileName { get; private set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Succeeded { get; private set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage { get; private set; }
    }

    /// <summary>
    /// 文件操作的帮助方法
    /// </summary>
    public static class FileOperateHelper
    {
        /// <summary>
        /// 是否存在下载的文件
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="strSavePath">存储路径</param>
        /// <param name="option">状态</param>
        public static bool ExistsLocalFile(DbFamilyFileData data, string strSavePath, DowloadOptions option)
        {
            // Stays empty when the option matches no case or the selected field is empty;
            // File.Exists returns false for an empty path, so the method then reports that no file
            // exists.
            string fileName = string.Empty;
            switch (option)
            {
                case DowloadOptions.File:
                    // The File case tests Alias but builds the path from FileName, the same
                    // pairing the record overload of DowloadFile uses for the local file name.
                    if (!string.IsNullOrEmpty(data.Alias))
                    {
                        fileName = PubMethod.Combine(strSavePath, data.FileName);
                    }
                    break;
                case DowloadOptions.File2d:
                    if (!string.IsNullOrEmpty(data.Picture2d))
                    {
                        fileName = PubMethod.Combine(strSavePath, data.Picture2d);
                    }
                    break;
                case DowloadOptions.File3d:
                    if (!string.IsNullOrEmpty(data.Picture3d))
                    {
                        fileName = PubMethod.Combine(strSavePath, data.Picture3d);
                    }
                    break;
                case DowloadOptions.FileSm:
                    if (!string.IsNullOrEmpty(data.PictureSm))
                    {
                        fileName = PubMethod.Combine(strSavePath, data.PictureSm);
                    }
                    break;
            }
            return File.Exists(fileName);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="datas">族数据集合</param>
        /// <param name="strSavePath">保存路径</param>
        /// <param name="option">下载文件的状态</param>
        public static bool DowloadFile(DbFamilyFile[] datas, string strSavePath, DowloadOptions option)
        {
            // Defaults to showing the progress form.
            return FileOperateHelper.DowloadFile(datas, strSavePath, option, true);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="datas">族数据集合</param>
        /// <param name="strSavePath">保存路径</param>
        /// <param name="option">下载文件的状态</param>
        /// <param name="showProgress">是否显示进度</param>
        public static bool DowloadFile(DbFamilyFile[] datas, string strSavePath, DowloadOptions option, bool showProgress)
        {

            // Stays null when progress is hidden; every later use is guarded by a null check.
            ProgressStatus frmProgressStatus = null;
            if (showProgress)
            {
                // The form's total is the number of records, so a null array throws here when
                // progress is shown.
                frmProgressStatus = new ProgressStatus(datas.Length, "正在下载文件，请稍候...");
            }
            for (int i = 0; i < datas.Length; i++)
            {
                DbFamilyFile data = datas[i];
                DownloadResult result = null;
                // Any exception from a single download is swallowed and leaves result null, which
                // the check below treats as a failure.
                try
                {
                    result = FileOperateHelper.DowloadFile(data, strSavePath, option);
                }
                catch
                {
                }
                // A null result or a DownloadResult with Succeeded false stops the loop as a
                // failure. The progress form is closed before returning.
                if (result == null || !result.Succeeded)
                {
                    if (frmProgressStatus != null) { frmProgressStatus.Finish(); }
                    return false;
                }
                if (frmProgressStatus != null)
                {
                    // Reports the count of finished records, e.g. 3 after the third of 5 files.
                    frmProgressStatus.UpdateStatus(i + 1);
                }
            }
            // Reached only when every record succeeded; an empty array returns true without
            // downloading anything.
            if (frmProgressStatus != null) { frmProgressStatus.Finish(); }
            return true;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="data">族数据属性</param>
        /// <param name="strSavePath">存储路径</param>
        /// <param name="option">下载文件的状态</param>
        public static DownloadResult DowloadFile(DbFamilyFile data, string strSavePath, DowloadOptions option)
        {
            // Creating the folder first lets the download write into it; the four-argument
            // overload repeats the same check.
            if (!Directory.Exists(strSavePath))
            {
                Directory.CreateDirectory(strSavePath);
            }

            string serverFullFileName = string.Empty;
            string clientFullFileName = string.Empty;
            string clientFileName = string.Empty;
            // Each option picks a server path property and a local file name; e.g. File3d with
            // Picture3d set to a.png downloads FullPicture3d and saves it as a.png under
            // strSavePath.
            switch (option)
            {
                case DowloadOptions.File:
                    if (!string.IsNullOrEmpty(data.Alias))
                    {
                        serverFullFileName = data.FullAlias;
                        clientFullFileName = PubMethod.Combine(strSavePath, data.FileName);
                        clientFileName = data.FileName;
                    }
                    break;
                case DowloadOptions.File2d:
                    if (!string.IsNullOrEmpty(data.Picture2d))
                    {
                        serverFullFileName = data.FullPicture2d;
                        clientFullFileName = PubMethod.Combine(strSavePath, data.Picture2d);
                        clientFileName = data.Picture2d;
                    }
                    break;
                case DowloadOptions.File3d:
                    if (!string.IsNullOrEmpty(data.Picture3d))
                    {
                        serverFullFileName = data.FullPicture3d;
                        clientFullFileName = PubMethod.Combine(strSavePath, data.Picture3d);
                        clientFileName = data.Picture3d;
                    }
                    break;
                case DowloadOptions.FileSm:
                    if (!string.IsNullOrEmpty(data.PictureSm))
                    {
                        serverFullFileName = data.FullPictureSm;
                        clientFullFileName = PubMethod.Combine(strSavePath, data.PictureSm);
                        clientFileName = data.PictureSm;
                    }
                    break;
            }
            // An option outside the four cases or an empty selected field leaves the server name
            // empty and ends in an error result without contacting any service.
            if (string.IsNullOrEmpty(serverFullFileName))
            {
                return DownloadResult.CreateError("目标文件不存在");
            }
            // Records whose XDataType is Local are served by the local data service, all others by
            // the remote one.
            return FileOperateHelper.DowloadFile(strSavePath, clientFileName, serverFullFileName, (data.XDataType == XDataTypes.Local));
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="strSavePath">保存路径</param>
        ///<param name="strClientFileName">保存文件名</param>
        /// <param name="strServerFullFileName">需要下载的文件全名称（服务器上的地址）</param>
        /// <param name="isLocal">是否本地数据库</param>
        public static DownloadResult DowloadFile(string strSavePath, string strClientFileName,
            string strServerFullFileName, bool isLocal)
        {
            if (!Directory.Exists(strSavePath))
            {
                Directory.CreateDirectory(strSavePath);
            }
            //本地文件名
            if (strClientFileName == null || strClientFileName.Trim().Length <= 0)
            {
                // A null, empty or whitespace name falls back to the last segment of the server
                // path, e.g. families\door.rfa gives door.rfa.
                strClientFileName = Path.GetFileName(strServerFullFileName);
            }
            // This combined path is both the one checked for an existing copy and the one returned
            // when no download runs.
            string strClientFullFile = Path.Combine(strSavePath, strClientFileName);
            //判断文件存在情况
            if (!File.Exists(strClientFullFile))
            {
                //文件不存在，需要下载
                //下载文件
                ZENTANOR.DotNetDll.DataService.IFileOperate fo = null;
                // With no local copy, the file is always downloaded, through the local or remote
                // service as isLocal selects, and the returned path replaces strClientFullFile.
                if (!isLocal)
                {
                    fo = ManageObjects.DataService;
                }
                else
                {
                    fo = ManageObjects.DataServiceLocal;
                }
                strClientFullFile = fo.DownloadFileHelper(strSavePath, strServerFullFileName, strClientFileName,true);
            }
            else if (isLocal)
            {
                //本地数据库
                if (PubMethod.CompareFile(strClientFullFile, strServerFullFileName))
                {
                    // For a local database the existing copy is kept when PubMethod.CompareFile
                    // reports a match; otherwise the local service downloads it again.
                    return DownloadResult.CreateSuccess(strClientFullFile);
                }
                //重新下载文件
                strClientFullFile = ManageObjects.DataServiceLocal.DownloadFileHelper(strSavePath, strServerFullFileName, strClientFileName, true);
            }
            else
            {
                //文件存在 比较md5码
                string localMd5 = HashHelper.ComputeMD5(strClientFullFile);
                // For remote data the two MD5 strings are compared; a new download happens only
                // when both are non-empty and differ, so a missing hash on either side keeps the
                // existing copy.
                string serverMd5 = ManageObjects.DataService.ComputeFileMD5(strServerFullFileName);
                if (localMd5 != null && localMd5.Length > 0 &&
                  serverMd5 != null && serverMd5.Length > 0 &&
                  localMd5 != serverMd5)
                {
                    //两个文件不一样，需要重新下载
                    strClientFullFile = ManageObjects.DataService.DownloadFileHelper(strSavePath, strServerFullFileName, strClientFileName,true);
                }
            }
            // The downloader's return value is taken as the saved path, so null or empty means
            // failure; when no download ran, the combined path is still set and success follows.
            if (strClientFullFile == null || strClientFullFile.Length <= 0)
            {
                return DownloadResult.CreateError("文件下载失败");
            }
            return DownloadResult.CreateSuccess(strClientFullFile);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="strServerFullFileName">需要下载的文件全名称（服务器上的地址）</param>
        /// <param name="isLocal">是否本地数据库</param>
        public static Byte[] DowloadFile(string strServerFullFileName, bool isLocal)
        {
            // Returns the content as bytes instead of writing a file, with isLocal choosing the
            // service as in the file overload.
            ZENTANOR.DotNetDll.DataService.IFileOperate fo = null;
            if (!isLocal)
            {
                fo = ManageObjects.DataService;
            }
            else
            {
                fo = ManageObjects.DataServiceLocal;
            }
            return fo.DownloadFileHelper(strServerFullFileName, true);
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="data">族数据属性</param>
        /// <param name="option">下载文件的状态</param>
        public static byte[] DowloadFile(DbFamilyFile data, DowloadOptions option)
        {
            string serverFullFileName = string.Empty;
            string clientFileName = string.Empty;
            // Same option mapping as the path overload, but without a local name; an unmatched
            // option or empty field gives null instead of an error result.
            switch (option)
            {
                case DowloadOptions.File:
                    if (!string.IsNullOrEmpty(data.Alias))
                    {
                        serverFullFileName = data.FullAlias;
                    }
                    break;
                case DowloadOptions.File2d:
                    if (!string.IsNullOrEmpty(data.Picture2d))
                    {
                        serverFullFileName = data.FullPicture2d;
                    }
                    break;
                case DowloadOptions.File3d:
                    if (!string.IsNullOrEmpty(data.Picture3d))
                    {
                        serverFullFileName = data.FullPicture3d;
                    }
                    break;
                case DowloadOptions.FileSm:
                    if (!string.IsNullOrEmpty(data.PictureSm))
                    {
                        serverFullFileName = data.FullPictureSm;
                    }
                    break;
            }
            if (string.IsNullOrEmpty(serverFullFileName))
            {
                return null;
            }
            return FileOperateHelper.DowloadFile(serverFullFileName, (data.XDataType == XDataTypes.Local));
        }

        /// <summary>
        /// 创建一个Image
        /// </summary>
        /// <param name="strServerFullFileName">需要下载的文件全名称（服务器上的地址）</param>
        /// <param name="isLocal">是否本地数据库</param>
        public static Image DowloadImage(string strServerFullFileName, bool isLocal)
        {
            // Any failure from download to decoding is swallowed and yields null, as does a null
            // or empty byte array.
            try
            {
                Byte[] imgByte = DowloadFile(strServerFullFileName, (isLocal));
                if (imgByte != null && imgByte.Length > 0)
                {
                    using (MemoryStream ms = new MemoryStream(imgByte))
                    {
                        // The image is copied, so it does not depend on the stream disposed here.
                        using (Image result = Image.FromStream(ms))
                            return new Bitmap(result);
                    }
                }
            }
            catch { }
            return null;
        }
        /// <summary>
        /// 创建一个Image
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="option">下载文件的状态</param>
        public static Image DowloadImage(DbFamilyFile data, DowloadOptions option)
        {

            // Same decoding as the path overload, with the server path chosen from the family data
            // and option.
            try
            {
                Byte[] imgByte = DowloadFile(data, option);
                if (imgByte != null && imgByte.Length > 0)
                {
                    using (MemoryStream ms = new MemoryStream(imgByte))
                    {
                        // The image is copied, so it does not depend on the stream disposed here.
                        using (Image result = Image.FromStream(ms))
                            return new Bitmap(result);
                    }
                }
            }
            catch { }
            return null;
        }
    }
}
