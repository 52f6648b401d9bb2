/*
 * Implements the data and file service interfaces directly against the local disk, so every file
 * upload or download is a read or write on a local path. Transfers are split into MAXFILESIZE
 * blocks: UploadFile appends one block and DownloadFile returns the block at a given index. The
 * helper overloads loop over those two methods, advancing the block index until an empty block
 * marks the end. Failures come back as return values (null, an empty string or an exception
 * message) rather than exceptions. Share and permission calls go to SharedDirectory, and the two
 * conversion copies stream through CryptoFileStream.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Imaging;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.DotNetDll.DataService
{
    /// <summary>
    /// 本地数据服务
    /// </summary>
    public class LocalDataService : IDataService, IFileOperate, IFileService, IDisposable
    {
        /// <summary>
        /// 单次读写的最大字节数
        /// </summary>
        public const int MAXFILESIZE = 1024 * 1024;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LocalDataService()
        {
            LocalSavePath = AppBaseInfo.AppLocalDbFamilyFilePath;
        }

        /// <summary>
        /// Opened
        /// </summary>
        public bool CanOpened()
        {
            // Always reports true; this local implementation has no connection step that could
            // fail.
            return true;
        }

        /// <summary>
        /// 获取ConnectString
        /// </summary>
        /// <param name="strValidate">CTRCoreService客户端验证字符串</param>
        /// <returns>数据库服务链接 ConnectString</returns>
        public string GetConnectString(string strValidate)
        {
            string strConnect = @"Data Source={0};Initial Catalog=sqlite;Integrated Security=True;Max Pool Size=10";
            string strBasePath = AppBaseInfo.AppRunPath;
            // A trailing backslash is added when missing so the DB subfolder joins correctly. A
            // run path ending in \App becomes \App\ before the subfolder and file name are
            // appended.
            if (!strBasePath.EndsWith(@"\")) { strBasePath += @"\"; }
            // 本地只使用light版
            string strDbFilePath = strBasePath + @"DB\ZENTANOR.LocalData.db";
            strConnect = string.Format(strConnect, strDbFilePath);
            return strConnect;
        }

        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <param name="strFullFileName">文件相对名称</param>
        /// <returns></returns>
        public bool ExistsFile(string strFullFileName)
        {
            // File.Exists resolves a relative name against the process's current directory.
            return File.Exists(strFullFileName);
        }

        /// <summary>
        /// 获取文件长度(字节)
        /// </summary>
        /// <param name="strFullFileName">文件相对名称</param>
        /// <returns></returns>
        public long GetFileLength(string strFullFileName)
        {
            // Returns -1 for a missing file so callers can tell it apart from an existing empty
            // file of length 0. The download helpers treat both as nothing to download.
            if (File.Exists(strFullFileName))
            {
                FileInfo f = new FileInfo(strFullFileName);
                return f.Length;
            }
            return -1;
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="strFullFileName">文件保存全名(带完整路径)</param>
        /// <param name="buffer">buffer数据(最大1M,1048576)</param>
        /// <param name="uploadMode">文件上传模式:1-rename重命名,其他-追加写入</param>
        /// <returns>具体异常信息</returns>
        public string UploadFileSrc(string strFullFileName, byte[] buffer, int uploadMode)
        {
            // Forwards unchanged to UploadFile, so the return rules are the same: a new file name,
            // an empty string or null.
            return this.UploadFile(strFullFileName, buffer, uploadMode);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="strFullFileName">文件全名(带完整路径)</param>
        /// <param name="intReadCount">文件读取次数, 默认为:0</param>
        /// <returns>文件buffer</returns>
        public byte[] DownloadFileSrc(string strFullFileName, int intReadCount)
        {
            // Forwards unchanged to DownloadFile, keeping its meaning of intReadCount as a block
            // index.
            return this.DownloadFile(strFullFileName, intReadCount);
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="strFullFileName">文件保存全名(带完整路径)</param>
        /// <param name="buffer">buffer数据(最大1M)</param>
        /// <param name="uploadMode">文件上传模式:1-rename重命名,其他-追加写入</param>
        /// <returns>具体异常信息</returns>
        public string UploadFile(string strFullFileName, byte[] buffer, int uploadMode)
        {
            try
            {
                // The target directory is created first so FileStream can open the file. For a
                // path with no existing parent, this builds the whole chain.
                string strDir = Path.GetDirectoryName(strFullFileName);
                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }
                string strChangedName = null;
                // In mode 1 an existing file is never appended to; a free name is searched for
                // instead. Any other mode value appends to the named file and creates it when
                // absent.
                if (uploadMode == 1 && File.Exists(strFullFileName))
                {
                    FileInfo f = new FileInfo(strFullFileName);
                    int intIndex = 1;
                    string strExt = string.Empty;
                    do
                    {
                        // Rebuilds the name from the original base name on each pass and inserts
                        // the counter before the extension. report.txt tries report1.txt, then
                        // report2.txt, until a name is free; a name without an extension just gets
                        // the number appended.
                        strChangedName = f.Name.Substring(0, f.Name.Length - f.Extension.Length);
                        strChangedName += intIndex;
                        intIndex++;
                        strExt = f.Extension;
                        if (strExt != null && strExt.Length > 0)
                        {
                            strChangedName += strExt;
                        }
                        strFullFileName = PubMethod.Combine(strDir, strChangedName);
                    } while (File.Exists(strFullFileName));
                }
                // UploadFile leaves every file it writes read-only. An existing file must
                // therefore have the flag cleared before the append below can open it for writing.
                FileAttribute fa = new FileAttribute(strFullFileName);
                if (fa.Exists)
                {
                    if (fa.IsReadOnly) { fa.IsReadOnly = false; }
                }
                // FileMode.Append creates a missing file and starts at the end of an existing one,
                // which lets repeated mode-0 calls build a file block by block. FileShare.None
                // keeps other openers out during the write.
                using (FileStream fs = new FileStream(strFullFileName, FileMode.Append, FileAccess.Write,
                    FileShare.None))
                {
                    fs.Write(buffer, 0, buffer.Length);
                }
                // The file is marked read-only again after every write, including each appended
                // block.
                fa.IsReadOnly = true;
                // When a rename happened, only the new file name is returned, without its
                // directory; otherwise an empty string is returned. Callers combine the name with
                // the directory themselves.
                if (strChangedName != null && strChangedName.Length > 0)
                {
                    return strChangedName;
                }
                return string.Empty;
            }
            catch
            {
                // Any exception, including a failed directory creation or write, is reported as
                // null rather than as a message.
                return null;
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="strFullFileName">文件全名(带完整路径)</param>
        /// <param name="intReadCount">文件读取次数, 默认为:0</param>
        /// <returns>文件buffer</returns>
        public byte[] DownloadFile(string strFullFileName, int intReadCount)
        {
            try
            {
                if (File.Exists(strFullFileName))
                {
                    byte[] buffer = null;
                    using (FileStream fs = new FileStream(strFullFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The block index is widened to long before multiplying so large files do
                        // not overflow int. Index 2048 times 1,048,576 is 2^31, one past
                        // int.MaxValue.
                        long position = (long)intReadCount * MAXFILESIZE;
                        // An empty file returns an empty array at once, which the helper loops
                        // read as the end of the data.
                        if (fs.Length == 0)
                        {
                            return new byte[0];
                        }
                        // For a 2,621,440-byte file, index 0 and index 1 give 1,048,576 bytes
                        // each. Index 2 gives the remaining 524,288, and index 3 falls through to
                        // the empty-array case.
                        if (position == 0)
                        {
                            buffer = new byte[Math.Min(fs.Length, MAXFILESIZE)];
                        }
                        else if (position < fs.Length)
                        {
                            long length = fs.Length - position;
                            buffer = new byte[Math.Min(length, MAXFILESIZE)];
                        }
                        else
                        {
                            // A position at or past the end yields an empty array, which signals
                            // that all blocks have been read.
                            return new byte[0];
                        }
                        fs.Position = position;
                        fs.Read(buffer, 0, buffer.Length);
                    }
                    return buffer;
                }
                // null means the file does not exist or reading failed. The helpers treat it as an
                // abort, unlike the empty array that marks the end.
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="strFullFileName">文件全名(带完整路径)</param>
        /// <returns>具体异常信息</returns>
        public string DeleteFile(string strFullFileName)
        {
            try
            {
                FileAttribute fa = new FileAttribute(strFullFileName);
                if (fa.Exists)
                {
                    // The read-only flag that UploadFile sets must be cleared first, because
                    // File.Delete refuses to remove a read-only file.
                    if (fa.IsReadOnly) { fa.IsReadOnly = false; }
                    File.Delete(strFullFileName);
                    // An empty string means deleted and the fixed text FileNotFound means nothing
                    // was there. Any other string is an exception message.
                    return string.Empty;
                }
                return "FileNotFound";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// 获取文件驱动器可用空间
        /// </summary>
        /// <param name="strDriveName">驱动器名</param>
        /// <returns>返回剩余空间(单位：字节)</returns>
        public long GetDriveSpace(string strDriveName)
        {
            // Returns the value of PubMethod.GetDriveFreeSpace unchanged.
            return PubMethod.GetDriveFreeSpace(strDriveName);
        }

        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="strSrcFullFileName">源文件全名(带完整路径)</param>
        /// <param name="strTargetFullFileName">目标文件全名(带完整路径)</param>
        /// <returns>具体异常信息</returns>
        public string CopyFile(string strSrcFullFileName, string strTargetFullFileName)
        {
            try
            {
                // File.Copy without the overwrite flag throws when the target exists, so an
                // existing target comes back as an error message instead of being replaced.
                File.Copy(strSrcFullFileName, strTargetFullFileName);
                return string.Empty;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="strDirectoryName">文件夹名称</param>
        /// <returns>创建文件夹成功标志</returns>
        public bool CreateDirectory(string strDirectoryName)
        {
            try
            {
                // A directory that already exists counts as success, so the call can be repeated.
                if (Directory.Exists(strDirectoryName))
                {
                    return true;
                }
                Directory.CreateDirectory(strDirectoryName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 删除物理文件夹
        /// </summary>
        /// <param name="strDirectoryName">物理文件夹名称</param>
        /// <returns>删除物理文件夹成功标志</returns>
        public bool DeleteDirectory(string strDirectoryName)
        {
            try
            {
                // A missing directory returns false, the same as a failed delete, so the result
                // alone cannot tell the two apart.
                if (!Directory.Exists(strDirectoryName))
                {
                    return false;
                }
                // Deletes recursively, removing all files and subfolders.
                Directory.Delete(strDirectoryName, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取子级文件夹列表
        /// </summary>
        /// <param name="strDirectoryName">文件夹名称</param>
        /// <returns>子级文件夹列表</returns>
        public string[] GetDirectories(string strDirectoryName)
        {
            // A missing directory gives null rather than an empty array; the count methods turn
            // that into 0.
            if (!Directory.Exists(strDirectoryName))
            {
                return null;
            }
            return Directory.GetDirectories(strDirectoryName);
        }

        /// <summary>
        /// 获取文件列表
        /// </summary>
        /// <param name="strDirectoryName">文件夹名称</param>
        /// <returns>文件列表</returns>
        public string[] GetFiles(string strDirectoryName)
        {
            if (!Directory.Exists(strDirectoryName))
            {
                return null;
            }
            return Directory.GetFiles(strDirectoryName);
        }

        /// <summary>
        /// 获取所有文件夹(递归)
        /// </summary>
        /// <param name="strDirectoryName">文件夹名称</param>
        /// <returns>文件列表</returns>
        public string[] GetAllDirectories(string strDirectoryName)
        {
            if (!Directory.Exists(strDirectoryName))
            {
                return null;
            }
            // Searches the whole tree below the folder; the starting directory itself is not in
            // the result.
            return Directory.GetDirectories(strDirectoryName, "*", SearchOption.AllDirectories);
        }

        /// <summary>
        /// 获取所有文件(递归)
        /// </summary>
        /// <param name="strDirectoryName">文件夹名称</param>
        /// <returns>文件列表</returns>
        public string[] GetAllFiles(string strDirectoryName)
        {
            if (!Directory.Exists(strDirectoryName))
            {
                return null;
            }
            return Directory.GetFiles(strDirectoryName, "*", SearchOption.AllDirectories);
        }

        /// <summary>
        /// 获取子级文件夹个数
        /// </summary>
        /// <param name="strDirectoryName">文件夹名称</param>
        /// <returns>子级文件夹个数</returns>
        public int GetDirectoryCount(string strDirectoryName)
        {
            // A missing directory and one with no subfolders both give 0.
            string[] directoris = this.GetDirectories(strDirectoryName);
            if (directoris != null)
            {
                return directoris.Length;
            }
            return 0;
        }

        /// <summary>
        /// 获取子级文件个数
        /// </summary>
        /// <param name="strDirectoryName">文件夹名称</param>
        /// <returns>子级文件个数</returns>
        public int GetFileCount(string strDirectoryName)
        {
            // Counts only files directly inside the folder; GetAllFileCount also counts
            // subfolders.
            string[] files = this.GetFiles(strDirectoryName);
            if (files != null)
            {
                return files.Length;
            }
            return 0;
        }

        /// <summary>
        /// 获取所有文件夹个数(递归)
        /// </summary>
        /// <param name="strDirectoryName">文件夹名称</param>
        /// <returns>所有文件夹个数</returns>
        public int GetAllDirectoryCount(string strDirectoryName)
        {
            string[] directoris = this.GetAllDirectories(strDirectoryName);
            if (directoris != null)
            {
                return directoris.Length;
            }
            return 0;
        }

        /// <summary>
        /// 获取所有文件个数(递归)
        /// </summary>
        /// <param name="strDirectoryName">文件夹名称</param>
        /// <returns>所有文件个数</returns>
        public int GetAllFileCount(string strDirectoryName)
        {
            string[] files = this.GetAllFiles(strDirectoryName);
            if (files != null)
            {
                return files.Length;
            }
            return 0;
        }

        /// <summary>
        /// 计算文件MD5
        /// </summary>
        /// <param name="strFullFileName">文件全名</param>
        /// <returns>文件MD5(如文件不存在返回string.Empty,MD5算法计算出错返回null)</returns>
        public string ComputeFileMD5(string strFullFileName)
        {
            try
            {
                // A missing file gives string.Empty and a failure while hashing gives null, so the
                // caller can tell the two cases apart.
                if (!File.Exists(strFullFileName))
                {
                    return string.Empty;
                }
                return HashHelper.ComputeMD5(strFullFileName);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取文件略图
        /// </summary>
        /// <param name="strFullFileName">文件全名(带完整路径)</param>
        /// <param name="intWidth">略图宽度</param>
        /// <param name="intHeight">略图高度</param>
        /// <returns>略图对象</returns>
        public byte[] GetFileThumb(string strFullFileName, int intWidth, int intHeight)
        {
            try
            {
                using (ShellThumbnail st = new ShellThumbnail())
                {
                    // The desired size is set before GetThumbnail is called so the thumbnail is
                    // requested at that size.
                    st.DesiredSize = new Size(intWidth, intHeight);
                    using (Bitmap bitmap = st.GetThumbnail(strFullFileName))
                    {
                        if (bitmap == null)
                        {
                            return null;
                        }
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // The thumbnail is returned as BMP-encoded bytes; null means no
                            // thumbnail or an error.
                            bitmap.Save(ms, ImageFormat.Bmp);
                            return ms.ToArray();
                        }
                    }
                }
            }
            catch
            {
                // On any failure, a garbage collection is forced before null is returned.
                GC.Collect();
                return null;
            }
        }

        /// <summary>
        /// 下载文档帮助程序方法
        /// </summary>
        /// <param name="strFullFileName">文件全名(带完整路径)</param>
        /// <param name="isEncryptDecrypt">是否加密解密</param>
        /// <returns>文件buffer</returns>
        public byte[] DownloadFileHelper(string strFullFileName, bool isEncryptDecrypt = true)
        {
            try
            {
                // A null or empty name gives null before any disk access.
                if (string.IsNullOrEmpty(strFullFileName))
                {
                    return null;
                }
                // GetFileLength returns -1 for a missing file, so a missing file and an empty file
                // both give null here.
                long length = this.GetFileLength(strFullFileName);
                if (length <= 0)
                {
                    return null;
                }
                else if (length > 100 * 1024 * 1024)
                {
                    // Files over 100 MB (104,857,600 bytes) return an empty array instead of null,
                    // which separates a file that is too large from one that is missing.
                    return new byte[0];
                }
                int intReadNumber = 0;
                int rCount = 0;
                // The stream is presized to the file length. The int cast holds because length is
                // at most 100 MB at this point.
                using (MemoryStream stream = new MemoryStream((int)length))
                {
                    // Reads blocks 0, 1, 2 and so on until DownloadFile returns an empty array. A
                    // 2.5 MB file takes three reads that return data and a fourth that returns
                    // nothing.
                    while (true)
                    {
                        byte[] buffer = this.DownloadFile(strFullFileName, rCount);
                        if (buffer == null)
                        {
                            // A null block means the file vanished or a read failed, and the whole
                            // result is abandoned.
                            return null;
                        }
                        if (buffer.Length <= 0)
                        {
                            break;
                        }
                        stream.Write(buffer, 0, buffer.Length);
                        stream.Flush();
                        intReadNumber += buffer.Length;
                        rCount++;
                    }
                    return stream.ToArray();
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 下载文档帮助程序方法
        /// </summary>
        /// <param name="strSavePath">本地保存路径</param>
        /// <param name="strFullFileName">文件全名(带完整路径)</param>
        /// <param name="isEncryptDecrypt">是否加密解密</param>
        /// <returns>导出文件全名</returns>
        public string DownloadFileHelper(string strSavePath, string strFullFileName, bool isEncryptDecrypt = true)
        {
            // Forwards with no client file name and no progress handler.
            return this.DownloadFileHelper(strSavePath, strFullFileName, null, null, true);
        }

        /// <summary>
        /// 下载文档帮助程序方法
        /// </summary>
        /// <param name="strSavePath">本地保存路径</param>
        /// <param name="strFullFileName">文件全名(带完整路径)</param>
        /// <param name="handler">处理方法</param>
        /// <param name="isEncryptDecrypt">是否加密解密</param>
        /// <returns>导出文件全名</returns>
        public string DownloadFileHelper(string strSavePath, string strFullFileName, ProcessingHandler handler, bool isEncryptDecrypt = true)
        {
            // Forwards with the handler and no client file name, so the saved file takes the
            // source file's name.
            return this.DownloadFileHelper(strSavePath, strFullFileName, null, handler, true);
        }

        /// <summary>
        /// 下载文档帮助程序方法
        /// </summary>
        /// <param name="strSavePath">本地保存路径</param>
        /// <param name="strFullFileName">文件全名(带完整路径)</param>
        /// <param name="strClientFileName">保存文件名称(包含地址，可空，为空则获取文件名称)</param>
        /// <param name="isEncryptDecrypt">是否加密解密</param>
        /// <returns>导出文件全名</returns>
        public string DownloadFileHelper(string strSavePath, string strFullFileName, 
            string strClientFileName, bool isEncryptDecrypt = true)
        {
            // Forwards with the client file name and no handler.
            return this.DownloadFileHelper(strSavePath, strFullFileName, strClientFileName, null, true);
        }

        /// <summary>
        /// 下载文档帮助程序方法
        /// </summary>
        /// <param name="strSavePath">本地保存路径</param>
        /// <param name="strFullFileName">文件全名(带完整路径)</param>
        /// <param name="strClientFileName">保存文件名称(包含地址，可空，为空则获取文件名称)</param>
        /// <param name="handler">处理方法</param>
        /// <param name="isEncryptDecrypt">是否加密解密</param>
        /// <returns>导出文件全名</returns>
        public string DownloadFileHelper(string strSavePath, string strFullFileName, 
            string strClientFileName, ProcessingHandler handler, bool isEncryptDecrypt = true)
        {
            // Both paths are required; if either is missing, the method returns null without
            // touching the disk.
            if (string.IsNullOrEmpty(strSavePath) || string.IsNullOrEmpty(strFullFileName))
            {
                return null;
            }
            if (!System.IO.Directory.Exists(strSavePath))
            {
                System.IO.Directory.CreateDirectory(strSavePath);
            }
            string strFullName = string.Empty;
            // Only the file-name part of strClientFileName is used. Any directory it contains is
            // discarded, and the file goes into strSavePath.
            if (!string.IsNullOrEmpty(strClientFileName))
            {
                strFullName = System.IO.Path.GetFileName(strClientFileName);
            }
            else
            {
                strFullName = System.IO.Path.GetFileName(strFullFileName);
            }
            string strFileName = PubMethod.Combine(strSavePath, strFullName);
            // An existing file in the save folder is never overwritten. A numbered name is tried
            // instead, starting from 0 after an underscore.
            if (File.Exists(strFileName))
            {
                int intFileIndex = 0;
                string newFileName = string.Empty;
                while (true)
                {
                    // The suffix goes before the last dot, so a.b.txt becomes a.b_0.txt and then
                    // a.b_1.txt. A name without a dot, such as readme, becomes readme_0.
                    if (strFullName.IndexOf(".") > -1)
                    {
                        newFileName = strFullName.Substring(0, strFullName.LastIndexOf(".")) + "_" + intFileIndex + strFullName.Substring(strFullName.LastIndexOf("."));
                    }
                    else
                    {
                        newFileName = strFullName + "_" + intFileIndex;
                    }
                    strFileName = System.IO.Path.Combine(strSavePath, newFileName);
                    if (!File.Exists(strFileName))
                    {
                        break;
                    }
                    intFileIndex++;
                }
            }
            int intReadCount = 0;
            try
            {
                long lengh = this.GetFileLength(strFullFileName);
                // A missing or empty source returns null before the target file is created.
                if (lengh <= 0)
                {
                    return null;
                }
                int intReadNumber = 0;
                // CreateNew throws if the chosen name has appeared since the check above, and that
                // exception goes to the catch.
                using (FileStream fsw = new FileStream(strFileName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                {
                    while (true)
                    {
                        // Pulls the source block by block through DownloadFile, with intReadCount
                        // as the block index.
                        byte[] bytes = this.DownloadFile(strFullFileName, intReadCount);
                        if (bytes == null)
                        {
                            return null;
                        }
                        if (bytes.Length <= 0)
                        {
                            break;
                        }
                        fsw.Write(bytes, 0, bytes.Length);
                        fsw.Flush();
                        intReadNumber += bytes.Length;
                        if (handler != null)
                        {
                            // The handler receives the source name, the total length and the bytes
                            // written so far, once per block. For a 2.5 MB file that is 1,048,576,
                            // then 2,097,152, then 2,621,440.
                            handler(strFullFileName, lengh, intReadNumber);
                        }
                        intReadCount++;
                    }
                }
                // Returns the full path actually written, which may carry a numbered suffix.
                return strFileName;
            }
            catch
            {
                // On an exception, the target file is deleted before null is returned.
                File.Delete(strFileName);
                return null;
            }
        }

        /// <summary>
        /// 上传文档帮助程序方法
        /// </summary>
        /// <param name="strClientFullFileName">本地文件全名(带完整路径)</param>
        /// <param name="strFullFileName">上传文件名,附件编号(库服务用作文件名称)</param>
        /// <param name="isEncryptDecrypt">是否加密解密</param>
        /// <returns>需要上传的文件名称</returns>
        public string UploadFileHelper(string strClientFullFileName, string strFullFileName, bool isEncryptDecrypt = true)
        {
            // Forwards with no progress handler.
            return this.UploadFileHelper(strClientFullFileName, strFullFileName, (ProcessingHandler)null, true);
        }

        /// <summary>
        /// 上传文档帮助程序方法
        /// </summary>
        /// <param name="strClientFullFileName">本地文件全名(带完整路径)</param>
        /// <param name="strFullFileName">上传文件名,附件编号(库服务用作文件名称)</param>
        /// <param name="handler">处理方法</param>
        /// <param name="isEncryptDecrypt">是否加密解密</param>
        /// <returns>需要上传的文件名称</returns>
        public string UploadFileHelper(string strClientFullFileName, string strFullFileName, ProcessingHandler handler,
            bool isEncryptDecrypt = true)
        {
            // A missing local source gives null.
            if (!File.Exists(strClientFullFileName))
            {
                return null;
            }
            // When the target already exists and PubMethod.CompareFile returns true for the pair,
            // nothing is written and an empty string is returned.
            if (File.Exists(strFullFileName) && PubMethod.CompareFile(strClientFullFileName, strFullFileName))
            {
                //没有修改
                return string.Empty;
            }
            // The source is opened for reading and closed when the stream overload returns.
            using (FileStream fs = File.OpenRead(strClientFullFileName))
            {
                return this.UploadFileHelper(fs, strFullFileName, handler, true);
            }
        }

        /// <summary>
        /// 上传文档帮助程序方法
        /// </summary>
        /// <param name="fs">文件流</param>
        /// <param name="strFullFileName">上传文件名,附件编号(库服务用作文件名称)</param>
        /// <param name="handler">处理方法</param>
        /// <param name="isEncryptDecrypt">是否加密解密</param>
        /// <returns>返回文件保存名</returns>
        public string UploadFileHelper(Stream fs, string strFullFileName, ProcessingHandler handler,
            bool isEncryptDecrypt = true)
        {
            // Blocks are read at MAXFILESIZE, the same block size DownloadFile uses.
            int intBufferSize = MAXFILESIZE;
            byte[] buffer = new byte[intBufferSize];
            // An empty stream reads 0 here, skips the loop and returns an empty string without
            // creating any file.
            int number = fs.Read(buffer, 0, buffer.Length);
            int index = 0;
            int length = number;
            string strSaveName = string.Empty;
            string strTargetName = strFullFileName;
            while (number > 0)
            {
                // Each block is copied into an array of exactly the bytes read, because UploadFile
                // writes its whole buffer. A short final block would otherwise append leftover
                // bytes from the previous read.
                byte[] bytes = new byte[number];
                Array.Copy(buffer, bytes, number);
                // The first block uses mode 1, so an existing target is not appended to. If
                // UploadFile picked a numbered name, strTargetName points to that file for all
                // later blocks.
                if (index == 0)
                {
                    strSaveName = this.UploadFile(strFullFileName, bytes, 1);
                    if (!string.IsNullOrEmpty(strSaveName))
                    {
                        strTargetName = PubMethod.Combine(Path.GetDirectoryName(strFullFileName), strSaveName);
                    }
                }
                else if (this.UploadFile(strTargetName, bytes, 0) == null)
                {
                    // Later blocks are appended with mode 0, and a null result from any of them
                    // aborts with null.
                    return null;
                }
                // A null from the first block means the upload failed, so the method returns
                // before reporting progress.
                if (strSaveName == null)
                {
                    return strSaveName;
                }
                if (handler != null)
                {
                    // Reading fs.Length requires a seekable stream. The handler gets the requested
                    // target name, the total size and the running byte count.
                    handler(strFullFileName, fs.Length, length);
                }
                number = fs.Read(buffer, 0, buffer.Length);
                length += number;
                index++;
            }
            // Returns an empty string when the requested name was used, otherwise the new file
            // name without its directory.
            return strSaveName;
        }

        /// <summary>
        /// 上传文档帮助程序方法
        /// </summary>
        /// <param name="buffer">文件buffer</param>
        /// <param name="strFullFileName">上传文件名,附件编号(库服务用作文件名称)</param>
        /// <param name="isEncryptDecrypt">是否加密解密</param>
        /// <returns>返回文件保存名</returns>
        public string UploadFileHelper(byte[] buffer, string strFullFileName, bool isEncryptDecrypt = true)
        {
            // The whole buffer is written in one rename-mode call, however large it is.
            return this.UploadFile(strFullFileName, buffer, 1);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
        }

        private string LocalSavePath;

        private const string FileNotFind = "文件不存在：";


        /// <summary>
        /// 创建Windows共享文件夹
        /// </summary>
        /// <param name="strDirectoryPath">文件夹路径</param>
        /// <param name="strDomain">域名</param>
        /// <param name="accounts">账户列表</param>
        /// <returns>创建结果</returns>
        public string[] CreateShareFolder(string strDirectoryPath, string strDomain, string[] accounts)
        {
            // This and the following share and account methods pass their arguments to the static
            // SharedDirectory helper and return its result unchanged.
            return SharedDirectory.CreateShareFolder(strDirectoryPath, strDomain, accounts);
        }

        /// <summary>
        /// 从Windows操作系统中删除共享文件夹
        /// </summary>
        /// <param name="strDirectoryPath">文件夹路径</param>
        /// <returns>删除结果</returns>
        public string RemoveShareFolder(string strDirectoryPath)
        {
            return SharedDirectory.RemoveShareFolder(strDirectoryPath);
        }

        /// <summary>
        /// 根据共享文件夹名称从Windows操作系统中删除共享文件夹
        /// </summary>
        /// <param name="strDirectoryPath">文件夹名</param>
        /// <returns>删除结果</returns>
        public string RemoveShareFolderByName(string strDirectoryPath)
        {
            return SharedDirectory.RemoveShareFolderByName(strDirectoryPath);
        }

        /// <summary>
        /// 设置操作系统共享文件夹四种权限(读取、更改、完整和没有)
        /// </summary>
        /// <param name="strDirectoryPath">文件夹名</param>
        /// <param name="strDomain">域名</param>
        /// <param name="account">账户</param>
        /// <param name="deny">标识是否允许(否)或者拒绝(是)</param>
        /// <returns>设置结果</returns>
        public string SetShareFolderPermissionFull(string strDirectoryPath, string strDomain, string account, bool deny)
        {
            return SharedDirectory.SetShareFolderPermissionFull(strDirectoryPath, strDomain, account, deny);
        }

        /// <summary>
        /// 设置操作系统共享文件夹权限
        /// </summary>
        /// <param name="strDirectoryPath">文件夹名</param>
        /// <param name="strDomain">域名</param>
        /// <param name="account">账户</param>
        /// <param name="accessMask">FileSystemRightEnum</param>
        /// <param name="deny">标识是否允许(否)或者拒绝(是)</param>
        /// <returns>设置结果</returns>
        public string SetShareFolderPermission(string strDirectoryPath, string strDomain, 
            string account, uint accessMask, bool deny)
        {
            // The raw uint mask is cast to AccessMasks so the interface can take a plain number.
            return SharedDirectory.SetShareFolderPermission(strDirectoryPath, strDomain, account, (AccessMasks)accessMask, deny);
        }

        /// <summary>
        /// 删除操作系统共享文件夹指定用户名称权限
        /// </summary>
        /// <param name="strDirectoryPath">文件夹路径</param>
        /// <param name="strDomain">域名</param>
        /// <param name="account">账户</param>
        /// <returns>删除结果</returns>
        public string RemoveShareFolderACEntry(string strDirectoryPath, string strDomain, string account)
        {
            return SharedDirectory.RemoveShareFolderACEntry(strDirectoryPath, strDomain, account);
        }

        /// <summary>
        /// 获取域中账户
        /// </summary>
        /// <returns>域账户</returns>
        public string[] GetDomainAccounts()
        {
            return SharedDirectory.GetDomainAccounts();
        }

        /// <summary>
        /// 获取目录信息(包括目录 SDDL及权限)
        /// </summary>
        /// <param name="strDirectoryPath">目录路径</param>
        /// <returns>目录信息</returns>
        public string[] GetDirectorySecurityInfos(string strDirectoryPath)
        {
            return SharedDirectory.GetDirectorySecurityInfos(strDirectoryPath);
        }

        /// <summary>
        /// 检查用户是否存在
        /// </summary>
        /// <param name="userDomain">用户域</param>
        /// <param name="userName">用户名称</param>
        /// <returns>存在标识</returns>
        public bool IsUserExists(string userDomain, string userName)
        {
            return SharedDirectory.IsUserExists(userDomain, userName);
        }

        /// <summary>
        /// 拷贝加密文件为解密文件
        /// </summary>
        /// <param name="strSrcFullFileName">源加密文件路径</param>
        /// <param name="strTargetFullFileName">目标解密文件路径</param>
        /// <returns></returns>
        public string CopyFileEncryptToDecrypt(string strSrcFullFileName, string strTargetFullFileName)
        {
            try
            {
                // A missing source returns a fixed message without creating the target.
                if (!File.Exists(strSrcFullFileName))
                {
                    return "源文件不存在";
                }
                byte[] buffer = new byte[1024 * 1024];
                // Source bytes are read through CryptoFileStream and written to an ordinary
                // FileStream. FileMode.Create replaces any existing target.
                using (CryptoFileStream cs = new CryptoFileStream(strSrcFullFileName, FileMode.Open, FileAccess.Read,
                    FileShare.Read))
                {
                    using (FileStream fs = new FileStream(strTargetFullFileName, FileMode.Create, FileAccess.Write,
                        FileShare.None))
                    {
                        int number = cs.Read(buffer, 0, buffer.Length);
                        while (number > 0)
                        {
                            // Only the count actually read is written, because the last read
                            // usually fills just part of the buffer.
                            fs.Write(buffer, 0, number);
                            number = cs.Read(buffer, 0, buffer.Length);
                        }
                        fs.Flush();
                        fs.Close();
                    }
                    cs.Close();
                }
                // An empty string means success; any exception yields its message.
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 拷贝解密文件为加密文件
        /// </summary>
        /// <param name="strSrcFullFileName">源解密文件路径</param>
        /// <param name="strTargetFullFileName">目标加密文件路径</param>
        /// <returns></returns>
        public string CopyFileDecryptToEncrypt(string strSrcFullFileName, string strTargetFullFileName)
        {
            try
            {
                if (!File.Exists(strSrcFullFileName))
                {
                    return "源文件不存在";
                }
                byte[] buffer = new byte[1024 * 1024];
                // Works in the opposite direction: a plain source stream is copied into a
                // CryptoFileStream opened on the target with FileMode.Create, which overwrites any
                // existing file.
                using (FileStream fs = new FileStream(strSrcFullFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (CryptoFileStream cs = new CryptoFileStream(strTargetFullFileName,
                        FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        int number = fs.Read(buffer, 0, buffer.Length);
                        while (number > 0)
                        {
                            // Writes only the bytes read in this pass, so a partial final block
                            // adds no leftover data.
                            cs.Write(buffer, 0, number);
                            number = fs.Read(buffer, 0, buffer.Length);
                        }
                        cs.Flush();
                        cs.Close();
                    }
                    fs.Close();
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
