/*
 * Wraps SharpZipLib to compress and restore data in two forms: raw deflate data for byte arrays,
 * Base64 strings and memory streams, and zip archives for single files, lists of files and whole
 * folder trees. Each compress method has a matching decompress method that must read its output,
 * since the deflate, Base64 and UTF-16 layers are only undone by that partner. The archive writers
 * open the target with FileMode.Create, so an existing file is replaced, and they call Finish
 * before the file stream closes. The folder variant recurses through CompressFilesHelper and can
 * show a ProgressStatus window, which is finished in a finally block.
 */
using System;
using System.IO;
using ZENTANOR.DotNetDll.WinForms;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 表示压缩和解压缩文件的类
    /// 字符串及字节流，压缩文件
    /// 文件流放入内存进行压缩，返回文件流
    /// 文件夹及文件夹下的所有文件进行压缩和解压缩的实现
    /// </summary>
    public class CompressHelper
    {
        /// <summary>
        /// 1,048,576 bytes, or 1 MiB, is the chunk size for every copy loop here; each call
        /// allocates its own buffer, so nothing is shared between calls.
        /// </summary>
        public const int BUFFERSIZE = 1048576;

        /// <summary>
        /// 压缩字符串
        /// </summary>
        /// <param name="buffer">带压缩的字符数组</param>
        /// <returns>已压缩后的字符串</returns>
        public static string Compress(byte[] buffer)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // BEST_COMPRESSION favours size over speed; output from this method can be read
                // back only by DeCompress(string).
                Deflater def = new Deflater(Deflater.BEST_COMPRESSION);
                DeflaterOutputStream stream = new DeflaterOutputStream(ms, def);
                stream.Write(buffer, 0, buffer.Length);
                // Finish flushes the last compressed block into ms, so reading ms.ToArray() before
                // it would return truncated data.
                stream.Finish();
                // Base64 lets the result be stored as text, at about a third more size: 300
                // compressed bytes become 400 characters.
                return System.Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// 解压字符串
        /// </summary>
        /// <param name="strBase64String">已压缩的字符串</param>
        /// <returns>已解压的字符数组</returns>
        public static byte[] DeCompress(string strBase64String)
        {
            // Invalid Base64 text throws a FormatException here, before any stream is opened.
            byte[] buffer = System.Convert.FromBase64String(strBase64String);
            using (InflaterInputStream inf = new InflaterInputStream(new MemoryStream(buffer)))
            {
                using (System.IO.MemoryStream sb = new System.IO.MemoryStream())
                {
                    byte[] bytes = new byte[BUFFERSIZE];
                    // Read returns 0 only at the end of the inflated data, so the loop copies
                    // chunk by chunk until then; reads shorter than BUFFERSIZE are normal.
                    int len = inf.Read(bytes, 0, bytes.Length);
                    while (len > 0)
                    {
                        sb.Write(bytes, 0, len);
                        len = inf.Read(bytes, 0, bytes.Length);
                    }
                    buffer = sb.ToArray();
                    return buffer;
                }
            }
        }

        /// <summary>
        /// 压缩字符串
        /// </summary>
        /// <param name="strValue">被压缩的字符串</param>
        /// <returns>已压缩后的字符串</returns>
        public static string CompressString(string strValue)
        {
            // Encoding.Unicode is UTF-16 little-endian, two bytes per char ("ab" becomes 4 bytes),
            // so only DeCompressString, which decodes with the same encoding, gets the text back.
            byte[] buffer = System.Text.Encoding.Unicode.GetBytes(strValue);
            return Compress(buffer);
        }

        /// <summary>
        /// 解压字符串
        /// </summary>
        /// <param name="strBase64String">被解压的字符串</param>
        /// <returns>已解压后的字符串</returns>
        public static string DeCompressString(string strBase64String)
        {
            byte[] buffer = DeCompress(strBase64String);
            return System.Text.Encoding.Unicode.GetString(buffer);
        }

        /// <summary>
        /// 压缩文件流
        /// </summary>
        /// <param name="stream">被压缩的文件流</param>
        /// <returns>已压缩的文件流</returns>
        public static MemoryStream Compress(MemoryStream stream)
        {
            byte[] bytes;
            // The using block disposes the caller's stream; ToArray returns all of its bytes
            // whatever its Position, but the caller must not use the stream afterwards.
            using (stream)
            {
                bytes = stream.ToArray();
            }

            MemoryStream oStream = new MemoryStream();

            Deflater def = new Deflater(Deflater.BEST_COMPRESSION);
            // Same deflate settings as Compress(byte[]) but without Base64, so
            // DeCompress(MemoryStream) or DeCompressBytes can read the result.
            DeflaterOutputStream outStream = new DeflaterOutputStream(oStream, def, 6553600);
            outStream.Write(bytes, 0, bytes.Length);
            // Finish writes the remaining compressed data but leaves oStream open so it can be
            // returned.
            outStream.Finish();
            // Rewinding lets the caller read the compressed bytes from the start without seeking
            // first.
            oStream.Position = 0;
            return oStream;
        }

        /// <summary>
        /// 解压文件流
        /// </summary>
        /// <param name="stream">被解压的文件流</param>
        /// <returns>已解压的文件流</returns>
        public static MemoryStream DeCompress(MemoryStream stream)
        {
            // Inflation starts at the stream's current Position; a stream just returned by
            // Compress(MemoryStream) is already at 0.
            using (InflaterInputStream inf = new InflaterInputStream(stream))
            {
                MemoryStream oStream = new MemoryStream();
                byte[] bytes = new byte[BUFFERSIZE];
                int len = inf.Read(bytes, 0, bytes.Length);
                while (len > 0)
                {
                    oStream.Write(bytes, 0, len);
                    len = inf.Read(bytes, 0, bytes.Length);
                }
                // Rewound so the caller reads the inflated data from the start; the caller owns
                // the returned stream and must dispose it.
                oStream.Position = 0;
                return oStream;
            }
        }

        /// <summary>
        /// 压缩二进制字符串
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static byte[] CompressBytes(byte[] buffer)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Deflater def = new Deflater(Deflater.BEST_COMPRESSION);
                DeflaterOutputStream stream = new DeflaterOutputStream(ms, def, 6553600);
                stream.Write(buffer, 0, buffer.Length);
                stream.Finish();
                // Gives the same bytes that Compress(byte[]) produces before its Base64 step, for
                // callers that keep binary data.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 解压二进制字符串
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static byte[] DeCompressBytes(byte[] buffer)
        {
            // Counterpart of CompressBytes; it also reads the output of Compress(MemoryStream),
            // which uses the same format.
            using (InflaterInputStream inf = new InflaterInputStream(new MemoryStream(buffer)))
            {
                using (System.IO.MemoryStream sb = new System.IO.MemoryStream())
                {
                    byte[] bytes = new byte[BUFFERSIZE];
                    int len = inf.Read(bytes, 0, bytes.Length);
                    while (len > 0)
                    {
                        sb.Write(bytes, 0, len);
                        len = inf.Read(bytes, 0, bytes.Length);
                    }
                    return sb.ToArray();
                }
            }
        }

        /// <summary>
        /// 把文件压缩到指定的目标文件中
        /// </summary>
        /// <param name="strFileName">文件名称</param>
        /// <param name="strTargetFile">目标文件流</param>
        public static string CompressFile(string strFileName, string strTargetFile)
        {
            // Keeps the target name as given; no .zip is appended.
            return CompressFile(strFileName, strTargetFile, false);
        }

        /// <summary>
        /// 把文件压缩到指定的目标文件中
        /// </summary>
        /// <param name="strFileName">文件名称</param>
        /// <param name="strTargetFile">目标文件流</param>
        public static string CompressFile(string strFileName, string strTargetFile, bool boolZipExtend)
        {
            if (boolZipExtend)
            {
                // The check ignores case: "out.ZIP" is kept, while "out" becomes "out.zip".
                if (strTargetFile.ToLower().EndsWith(".zip") == false)//如果目标文件不是zip结尾的 
                {
                    strTargetFile += ".zip";
                }
            }

            // FileMode.Create replaces any existing target, and FileShare.None keeps others from
            // opening it while the archive is written.
            using (System.IO.Stream fsOut = System.IO.File.Open(strTargetFile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
            {
                ZipOutputStream outStream = new ZipOutputStream(fsOut);

                outStream.SetLevel(9);  // 压缩质量和压缩速度的平衡点。压缩级别数 1-9 
                byte[] bytes = new byte[BUFFERSIZE];
                //打开压缩文件        
                using (FileStream fsFile = System.IO.File.OpenRead(strFileName))
                {
                    // Only the file name is stored, so "C:\data\a.txt" is archived as "a.txt" with
                    // no folder part; the entry time is when compression runs, not the file's own
                    // time.
                    ZipEntry entry = new ZipEntry(System.IO.Path.GetFileName(strFileName));
                    entry.DateTime = System.DateTime.Now;
                    entry.Size = fsFile.Length;
                    outStream.PutNextEntry(entry);

                    int iLen = fsFile.Read(bytes, 0, bytes.Length);
                    while (iLen > 0)
                    {
                        outStream.Write(bytes, 0, iLen);
                        iLen = fsFile.Read(bytes, 0, bytes.Length);
                    }
                }
                // Finish writes the zip's closing directory into fsOut; it must run before the
                // using block closes the file, or the archive cannot be opened.
                outStream.Finish();
            }
            // Returns the name that may have been extended, so callers learn where the archive
            // went.
            return strTargetFile;
        }

        /// <summary>
        /// 解压缩文件
        /// </summary>
        /// <param name="strZipSourceFile">压缩文件完整路径名称</param>
        /// <param name="strTargetFile">解压缩文件完整路径名称</param>
        public static void DeCompressFile(string strZipSourceFile, string strTargetFile)
        {
            using (ZipInputStream zipFile = new ZipInputStream(System.IO.File.OpenRead(strZipSourceFile)))
            {
                //创建目录
                string strDirectory = System.IO.Path.GetDirectoryName(strTargetFile);
                // GetDirectoryName gives an empty string for a bare file name, which names the
                // current folder, so no folder is created then.
                if (!string.IsNullOrEmpty(strDirectory) && !System.IO.Directory.Exists(strDirectory))
                {
                    System.IO.Directory.CreateDirectory(strDirectory);
                }

                // Only the first entry is extracted, and it is written to strTargetFile whatever
                // its stored name; later entries are ignored, and an empty archive writes no file
                // although the folder is still created.
                if (zipFile.GetNextEntry() != null)
                {
                    using (System.IO.FileStream streamWriter = new System.IO.FileStream(strTargetFile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                    {
                        byte[] btContent = new byte[BUFFERSIZE];
                        int len = zipFile.Read(btContent, 0, btContent.Length);
                        while (len > 0)
                        {
                            streamWriter.Write(btContent, 0, len);
                            len = zipFile.Read(btContent, 0, btContent.Length);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 压缩文件夹及子文件夹里所有的文件流
        /// </summary>
        /// <param name="strSource">压缩文件夹，不包括子文件夹</param>
        /// <param name="strTargetFile">压缩后的目的文件名称</param>
        public static void CompressFiles(string strSource, string strTargetFile)
        {
            // No progress window is shown and the source is kept.
            CompressFiles(strSource, strTargetFile, null, false);
        }

        /// <summary>
        /// 压缩文件夹及子文件夹里所有的文件流
        /// </summary>
        /// <param name="strSource">压缩文件夹，不包括子文件夹</param>
        /// <param name="strTargetFile">压缩后的目的文件名称</param>
        public static void CompressFiles(string strSource, string strTargetFile, string progressMessage)
        {
            CompressFiles(strSource, strTargetFile, progressMessage, false);
        }

        /// <summary>
        /// 压缩文件夹及子文件夹里所有的文件流
        /// </summary>
        /// <param name="strSource">压缩文件夹，不包括子文件夹</param>
        /// <param name="strTargetFile">压缩后的目的文件名称</param>
        public static string CompressFiles(string strSource, string strTargetFile, string progressMessage, bool clearSource)
        {
            int intBaseDirectoryLength;
            string strClearSource = strSource;
            // A path that is not an existing folder is taken as a file, and its containing folder
            // becomes the root to archive, so every file beside it is packed too.
            if (System.IO.Directory.Exists(strSource) == false)
            {
                strSource = System.IO.Path.GetDirectoryName(strSource);
                // For "C:\data\a.txt" the root becomes "C:\data", the base length is 2 + 1 = 3,
                // and entry names start with "data\".
                intBaseDirectoryLength = strSource.LastIndexOf('\\') + 1;
            }
            else
            {
                // The base length cuts away everything before the root folder's own name:
                // "C:\data\logs" gives 7 + 1 = 8, so "C:\data\logs\a.txt" is stored as
                // "logs\a.txt". Only backslashes are looked for.
                intBaseDirectoryLength = strSource.LastIndexOf('\\') + 1;
            }
            Crc32 crc = new Crc32();
            using (System.IO.Stream fsOut = System.IO.File.Open(strTargetFile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
            {
                ZipOutputStream outStream = new ZipOutputStream(fsOut);

                outStream.SetLevel(9);  // 压缩质量和压缩速度的平衡点。压缩级别数 1-9 
                ProgressStatus progress = null;
                if (progressMessage != null && progressMessage.Length > 0)
                {
                    // Files are counted here only to set the progress maximum; CompressFilesHelper
                    // lists the tree again and sends one update per file.
                    var fileList = System.IO.Directory.GetFiles(strSource, "*", System.IO.SearchOption.AllDirectories);
                    progress = new ProgressStatus(fileList.Length, progressMessage);
                    progress.Show();
                }
                try
                {
                    // Finish runs only after every file has been added; if an exception escapes,
                    // the target is still closed by its using block but has no closing directory.
                    CompressFilesHelper(outStream, crc, strSource, intBaseDirectoryLength, progress);
                    outStream.Finish();
                }
                finally
                {
                    if(progress != null)
                        progress.Finish();
                }
            }
            // Deleting the source happens only after the archive is closed; any failure to delete
            // is ignored. For a file path only that file is deleted, not the archived folder.
            if (clearSource)
            {
                try
                {
                    if (System.IO.Directory.Exists(strClearSource))
                        System.IO.Directory.Delete(strClearSource, true);
                    else
                        System.IO.File.Delete(strClearSource);
                }
                catch { } //not important
            }
            return strTargetFile;
        }

        /// <summary>
        /// 解压文件夹及子文件夹里所有的文件流
        /// </summary>
        /// <param name="strZipSourceFile">解压文件所在的路径</param>
        /// <param name="strDestinationPath">解压后输出的目的文件夹</param>
        ///返回值：无
        public static void DeCompressFiles(string strZipSourceFile, string strDestinationPath)
        {
            DeCompressFiles(strZipSourceFile, strDestinationPath, null);
        }

        /// <summary>
        /// 解压文件夹及子文件夹里所有的文件流
        /// </summary>
        /// <param name="strZipSourceFile">解压文件所在的路径</param>
        /// <param name="strDestinationPath">解压后输出的目的文件夹</param>
        ///返回值：无
        public static void DeCompressFiles(string strZipSourceFile, string strDestinationPath, string progressMessage)
        {
            // The trailing backslash lets strDestinationPath + entry name form a path and makes
            // GetDirectoryName below return the folder itself: "C:\out\" gives "C:\out".
            if (strDestinationPath.EndsWith("\\") == false)
            {
                strDestinationPath = strDestinationPath + "\\";//使strTargetFile能够接续
            }

            ProgressStatus progress = null;
            using (ZipInputStream zipFile = new ZipInputStream(System.IO.File.OpenRead(strZipSourceFile)))
            {
                try
                {
                    if (progressMessage != null && progressMessage.Length > 0)
                    {
                        // The progress maximum is the archive's size in bytes, and each update
                        // passes the input stream's Position, so progress follows bytes read
                        // rather than files.
                        progress = new ProgressStatus((int)new System.IO.FileInfo(strZipSourceFile).Length, progressMessage);
                        progress.Show();
                    }
                    ZipEntry zipentry;
                    string strDirectory = System.IO.Path.GetDirectoryName(strDestinationPath); //创建目录
                    string strBasePath = System.IO.Path.GetFullPath(strDestinationPath);
                    string strFileName = string.Empty;
                    if (System.IO.Directory.Exists(strDirectory) == false)
                    {
                        System.IO.Directory.CreateDirectory(strDirectory);
                    }
                    while ((zipentry = zipFile.GetNextEntry()) != null)
                    {
                        strFileName = System.IO.Path.GetFileName(zipentry.Name);
                        // Entries with no file part, such as folder entries ending in a separator,
                        // are skipped; their folders are created from the file entries inside
                        // them.
                        if(strFileName.Length > 0)
                        {
                            string strTargetPath = System.IO.Path.GetFullPath(strDestinationPath + zipentry.Name);
                            // Each entry is resolved against the destination, and any whose full
                            // path falls outside strBasePath, such as "..\x.txt", is skipped
                            // without being read; the comparison ignores case.
                            if (!strTargetPath.StartsWith(strBasePath, StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            }
                            //创建不存在的文件夹
                            if(zipentry.Name.IndexOfAny(new char[] { '\\', '/' }) > 0)
                            {
                                strDirectory = strDestinationPath + zipentry.Name.Substring(0, zipentry.Name.LastIndexOfAny(new char[] { '\\', '/' }));
                                if (System.IO.Directory.Exists(strDirectory) == false)
                                {
                                    System.IO.Directory.CreateDirectory(strDirectory);
                                }
                            }
                            //写文件
                            using (System.IO.FileStream streamWriter = new System.IO.FileStream(strTargetPath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                            {
                                byte[] btContent = new byte[BUFFERSIZE];
                                // ZipInputStream.Read returns data for the current entry only and
                                // 0 at its end, so this loop stops at the entry boundary.
                                int len = zipFile.Read(btContent, 0, btContent.Length);
                                while (len > 0)
                                {
                                    streamWriter.Write(btContent, 0, len);
                                    len = zipFile.Read(btContent, 0, btContent.Length);
                                }
                                if (progress != null)
                                    progress.UpdateStatus((int)zipFile.Position);
                            }
                        }
                    }
                }
                finally
                {
                    if (progress != null)
                        progress.Finish();
                }
            }
        }

        /// <summary>
        /// 可以对多个文件进行压缩
        /// </summary>
        /// <param name="listFileNames"></param>
        /// <param name="strTargetFile"></param>
        public static void CompressFiles(string[] listFileNames, string strTargetFile)
        {
            // Entries are named from the source paths, and the sources are kept.
            CompressFiles(listFileNames, null, strTargetFile, false);
        }

        /// <summary>
        /// 可以对多个文件进行压缩
        /// </summary>
        /// <param name="listFileNames"></param>
        /// <param name="strTargetFile"></param>
        public static void CompressFiles(string[] listFileNames, string[] zipEntryNames, string strTargetFile, bool clearSourceFiles)
        {
            Crc32 crc = new Crc32();
            using (System.IO.Stream fsOut = System.IO.File.Open(strTargetFile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
            {
                ZipOutputStream outStream = new ZipOutputStream(fsOut);
                outStream.SetLevel(9);  // 压缩质量和压缩速度的平衡点 
                byte[] bytes = new byte[BUFFERSIZE];
                for (int i = 0; i < listFileNames.Length; i++)
                {
                    string itemFileName = listFileNames[i];

                    string zipFilePath = itemFileName;
                    // An entry name is used only when zipEntryNames is long enough and that slot
                    // is not empty; otherwise the source path names the entry.
                    if (zipEntryNames != null && i < zipEntryNames.Length && !PubMethod.IsNullOrEmpty(zipEntryNames[i]))
                        zipFilePath = zipEntryNames[i];

                    using (System.IO.FileStream fsFile = System.IO.File.OpenRead(itemFileName))
                    {
                        // Only the last path part is kept, so "docs\a.txt" becomes "a.txt"; a name
                        // ending in a separator has no file part and is used whole.
                        string strFileName = System.IO.Path.GetFileName(zipFilePath);
                        if (PubMethod.IsNullOrEmpty(strFileName))
                            strFileName = zipFilePath;
                        ZipEntry entry = new ZipEntry(strFileName);
                        entry.DateTime = System.DateTime.Now;
                        entry.Size = fsFile.Length;
                        outStream.PutNextEntry(entry);

                        int iLen = fsFile.Read(bytes, 0, bytes.Length);
                        while (iLen > 0)
                        {
                            outStream.Write(bytes, 0, iLen);
                            iLen = fsFile.Read(bytes, 0, bytes.Length);
                        }
                    }
                }
                outStream.Finish();
            }
            // Sources are deleted only after the archive is closed; a failure to delete one file
            // is ignored and the next file is still tried.
            if (clearSourceFiles)
            {
                foreach (string itemFileName in listFileNames)
                {
                    try
                    {
                        System.IO.File.Delete(itemFileName);
                    }
                    catch { } //not important
                }
            }
        }

        #region private CompressFilesHelper

        /// <summary>
        /// Each call writes the files directly in strSource and then recurses into each subfolder,
        /// so a folder's own files come before its subfolders' contents in the archive; a path that
        /// is not a folder is archived as a single file.
        /// </summary>
        private static void CompressFilesHelper(ZipOutputStream zipOutStream, Crc32 crc, string strSource, int intBaseDirectoryLength, ProgressStatus progress)
        {
            string[] fileNames = null;
            string[] folderArray = null;//保存所有的文件夹名称
            if (System.IO.Directory.Exists(strSource))//如果确认为文件夹则进行压缩
            {
                fileNames = System.IO.Directory.GetFiles(strSource);//获取当前文件夹所有文件名称
                folderArray = System.IO.Directory.GetDirectories(strSource);//获取当前文件夹所有文件夹名称
            }
            else //如果不是文件夹不是文件夹则进行压缩
            {
                fileNames = new string[] { strSource };
            }
            byte[] bytes = new byte[BUFFERSIZE];
            foreach (string strFileName in fileNames)
            {
                using (System.IO.FileStream fsFile = System.IO.File.OpenRead(strFileName))
                {
                    // The entry name is the full path minus the root's parent prefix, keeping
                    // backslashes as folder separators.
                    ZipEntry entry = new ZipEntry(strFileName.Substring(intBaseDirectoryLength));
                    entry.DateTime = System.DateTime.Now;
                    entry.Size = fsFile.Length;
                    zipOutStream.PutNextEntry(entry);
                    int iLen = fsFile.Read(bytes, 0, bytes.Length);
                    while (iLen > 0)
                    {
                        zipOutStream.Write(bytes, 0, iLen);
                        iLen = fsFile.Read(bytes, 0, bytes.Length);
                    }
                }
                // One status step per file, matching the file count taken in CompressFiles.
                if(progress != null)
                    progress.UpdateStatus();
            }
            if (folderArray != null)
            {
                foreach (string folderName in folderArray)//压缩这个文件夹的下级文件夹
                {
                    CompressFilesHelper(zipOutStream, crc, folderName, intBaseDirectoryLength, progress);
                }
            }
        }
        #endregion
    }
}
