/*
 * Wraps a remote data service behind one object that picks its transport once, at construction: it
 * first tries a .NET Remoting TCP proxy and, only if that cannot open, falls back to an ASMX web
 * service client on the same host. The chosen transport is recorded in serviceType, and every
 * interface method is a switch that forwards the call unchanged to that backend, or throws
 * InvalidOperationException when neither connected. Helper methods build chunked transfers on top:
 * downloads request numbered chunks until an empty one arrives, uploads send fixed-size blocks,
 * the first overwriting and the rest appending.
 */
#region Using Directives

using System;
using System.IO;

using ZENTANOR.DataServiceWebTests.ZENTANORWebDataServiceWeb;
using ZENTANOR.DotNetDll.DataService.Remote;

using System.Runtime.Remoting;

#endregion

namespace ZENTANOR.DotNetDll.DataService
{
    /// <summary>
    /// Implements the service interfaces by delegation: after construction at most one of
    /// serviceRemote and serviceWeb is non-null, and serviceType names which one the forwarding
    /// methods use.
    /// </summary>
    public class RemoteDataService : IDataService, IFileOperate, IFileService, IExtendService, IDisposable
    {
        /// <summary>
        /// Identifies the backend every forwarding method dispatches to; only the constructor ever
        /// assigns it.
        /// </summary>
        private enum ServiceTypes
        {
            /// <summary>
            /// Default value of the field, so an instance where both connection attempts failed
            /// stays here and all forwarding methods throw InvalidOperationException.
            /// </summary>
            None,

            /// <summary>
            /// Calls go through the remoting proxy held in serviceRemote.
            /// </summary>
            Remote,

            /// <summary>
            /// Calls go through the web client held in serviceWeb; chosen only when the remoting
            /// attempt produced no usable proxy.
            /// </summary>
            Web
        }

        /// <summary>
        /// Selected backend, read by the switch in every forwarding method.
        /// </summary>
        private ServiceTypes serviceType;

        /// <summary>
        /// Remoting proxy; null when the remoting attempt failed, when the web backend was chosen,
        /// or after Dispose.
        /// </summary>
        private DataServiceImpl serviceRemote;

        /// <summary>
        /// Web client; created only when remoting failed, and null again if it could not open or
        /// after Dispose.
        /// </summary>
        private ZENTANOR.DataServiceWebTests.ZENTANORWebDataServiceWeb.ZENTANORDataService serviceWeb;

        /// <summary>
        /// Set in Dispose's finally block, so it becomes true even when releasing a backend threw.
        /// </summary>
        private bool __Disposed;

        /// <summary>
        /// Tries remoting first and the web service second. With throwException false the
        /// constructor never throws and leaves serviceType at None when both fail; with true it
        /// rethrows the first captured exception, preferring the remoting one.
        /// </summary>
        public RemoteDataService(string strServer,bool throwException=false)
        {
            // 优先使用Remote模式，若采用Web模式，大文件处理时可能会有问题

            #region remoting

            Exception remotingException = null;

            // Any exception in this block, including a connection error raised by CanOpened, is
            // caught so the web fallback still runs.
            try
            {
                // Starts as an empty string rather than null, so after a clean remoting connect
                // callers can test it with string.IsNullOrEmpty.
                LastErrorMessage = string.Empty;

                // 初始化Remote服务对象
                string strServiceRemote = "tcp://" + strServer + ":8036/ZENTANORDataService";

                // Activator.GetObject only builds a transparent proxy for the URL; nothing is sent
                // to the server until the first method call, so CanOpened below is the real
                // connection test and is where an unreachable host throws.
                serviceRemote = (Activator.GetObject(typeof(DataServiceImpl), strServiceRemote, WellKnownObjectMode.Singleton) as DataServiceImpl);

                // A reachable server that reports it cannot open is treated like a failure: the
                // proxy is released and nulled so the web branch below runs.
                if (!serviceRemote.CanOpened())
                {
                    serviceRemote.Dispose();
                    serviceRemote = null;
                }
                else
                {
                    // Only a successful CanOpened selects remoting; in that case the web client is
                    // never created.
                    serviceType = ServiceTypes.Remote;
                }
            }
            catch (Exception ex)
            {
                // Kept for callers that construct without throwException and need to know why no
                // backend is available.
                LastErrorMessage = ex.Message;

                // Nulling here routes control into the web fallback, even if the proxy had already
                // been created before the failing call.
                serviceRemote = null;

                // Held so it can be rethrown after the web attempt if that also fails and the
                // caller asked for exceptions.
                remotingException = ex;
            }

            #endregion remoting

            #region web service

            // Runs only when remoting produced no working proxy, whether it threw or CanOpened
            // returned false.
            if (serviceRemote == null)
            {
                try
                {
                    // Same host as the remoting URL, addressed over plain HTTP at a fixed virtual
                    // path.
                    string strServiceWeb = "http://" + strServer + "/ZENTANOR.DataService/ZENTANORDataService.asmx";

                    // 初始化Web服务类
                    serviceWeb = new ZENTANOR.DataServiceWebTests.ZENTANORWebDataServiceWeb.ZENTANORDataService(strServiceWeb);

                    // As with remoting, this call decides whether the web backend is kept; a false
                    // result releases the client and leaves serviceType unset.
                    if (!serviceWeb.CanOpened())
                    {
                        serviceWeb.Dispose();
                        serviceWeb = null;
                    }
                    else
                    {
                        serviceType = ServiceTypes.Web;
                    }
                }
                catch (Exception ex)
                {
                    // Overwrites any remoting message, so after a double failure LastErrorMessage
                    // describes the web error while the exception rethrown below is the remoting
                    // one.
                    LastErrorMessage = ex.Message;

                    serviceWeb = null;

                    // The remoting exception keeps priority; the web exception is stored only when
                    // remoting failed quietly through CanOpened returning false.
                    if (remotingException == null)
                    {
                        remotingException = ex;
                    }
                }
            }

            #endregion web service

            // Neither backend is available. When both failures were CanOpened returning false, no
            // exception was captured, so nothing is thrown even with throwException set.
            if (serviceRemote == null && serviceWeb == null)
            {
                if (throwException && remotingException != null)
                {
                    throw remotingException;
                }
                else
                {
                    // No backend: every forwarding method, CanOpened included, will throw
                    // InvalidOperationException on this instance.
                    serviceType = ServiceTypes.None;
                }
            }
        }

        /// <summary>
        /// 返回上一次异常的错误信息
        /// </summary>
        public string LastErrorMessage { get; private set; }

        /// <summary>
        /// Asks the connected backend again on every call instead of reusing the constructor's
        /// result, so it reflects the server's current state; on a None instance it throws rather
        /// than returning false.
        /// </summary>
        public bool CanOpened()
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.CanOpened();
                case ServiceTypes.Web:
                    return serviceWeb.CanOpened();
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// No checking of strValidate happens here; the string is passed to the selected backend
        /// unchanged.
        /// </summary>
        public string GetConnectString(string strValidate)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetConnectString(strValidate);
                case ServiceTypes.Web:
                    return serviceWeb.GetConnectString(strValidate);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Paths are handed over unchanged; the helpers below treat names passed to these file
        /// methods as server-side paths.
        /// </summary>
        public bool ExistsFile(string strFullFileName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.ExistsFile(strFullFileName);
                case ServiceTypes.Web:
                    return serviceWeb.ExistsFile(strFullFileName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The download helpers rely on this value: zero or negative is read as a missing or empty
        /// file, and the byte-array helper also compares it against its size cap.
        /// </summary>
        public long GetFileLength(string strFullFileName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetFileLength(strFullFileName);
                case ServiceTypes.Web:
                    return serviceWeb.GetFileLength(strFullFileName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Convenience overload that passes 0 as the upload mode to the three-argument form.
        /// </summary>
        public string UploadFile(string strFullFileName, byte[] buffer)
        {
            return UploadFile(strFullFileName, buffer, 0);
        }

        /// <summary>
        /// Buffer and mode reach the backend as-is; UploadFileHelper drives this method with
        /// Overwrite for the first block of a stream and Append for every later block.
        /// </summary>
        public string UploadFile(string strFullFileName, byte[] buffer, int uploadMode)
        {
            if (serviceType == ServiceTypes.None)
            {
                throw new InvalidOperationException();
            }

            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.UploadFile(strFullFileName, buffer, uploadMode);
                case ServiceTypes.Web:
                    return serviceWeb.UploadFile(strFullFileName, buffer, uploadMode);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Returns one chunk per call. The helpers pass a zero-based chunk number as intReadCount,
        /// stop at the first empty array, and treat null as failure.
        /// </summary>
        public byte[] DownloadFile(string strFullFileName, int intReadCount)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.DownloadFile(strFullFileName, intReadCount);
                case ServiceTypes.Web:
                    return serviceWeb.DownloadFile(strFullFileName, intReadCount);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Same contract as UploadFile; the upload helper picks this one when isEncryptDecrypt is
        /// false.
        /// </summary>
        public string UploadFileSrc(string strFullFileName, byte[] buffer, int uploadMode)
        {
            if (serviceType == ServiceTypes.None)
            {
                throw new InvalidOperationException();
            }

            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.UploadFileSrc(strFullFileName, buffer, uploadMode);
                case ServiceTypes.Web:
                    return serviceWeb.UploadFileSrc(strFullFileName, buffer, uploadMode);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Counterpart of DownloadFile with the same chunk protocol, chosen by the download helpers
        /// when isEncryptDecrypt is false.
        /// </summary>
        public byte[] DownloadFileSrc(string strFullFileName, int intReadCount)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.DownloadFileSrc(strFullFileName, intReadCount);
                case ServiceTypes.Web:
                    return serviceWeb.DownloadFileSrc(strFullFileName, intReadCount);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The string result comes straight from the backend; nothing is deleted or checked on this
        /// side.
        /// </summary>
        public string DeleteFile(string strFullFileName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.DeleteFile(strFullFileName);
                case ServiceTypes.Web:
                    return serviceWeb.DeleteFile(strFullFileName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The drive name is forwarded unchanged and the backend's number is returned as-is.
        /// </summary>
        public long GetDriveSpace(string strDriveName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetDriveSpace(strDriveName);
                case ServiceTypes.Web:
                    return serviceWeb.GetDriveSpace(strDriveName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// No file content passes through this class; only the two names are sent to the backend.
        /// </summary>
        public string CopyFile(string strSrcFullFileName, string strTargetFullFileName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.CopyFile(strSrcFullFileName, strTargetFullFileName);
                case ServiceTypes.Web:
                    return serviceWeb.CopyFile(strSrcFullFileName, strTargetFullFileName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Like CopyFile, only the two names are forwarded; the conversion named by the method is
        /// left entirely to the backend.
        /// </summary>
        public string CopyFileEncryptToDecrypt(string strSrcFullFileName, string strTargetFullFileName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.CopyFileEncryptToDecrypt(strSrcFullFileName, strTargetFullFileName);
                case ServiceTypes.Web:
                    return serviceWeb.CopyFileEncryptToDecrypt(strSrcFullFileName, strTargetFullFileName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Mirror of CopyFileEncryptToDecrypt with the same pass-through of both names.
        /// </summary>
        public string CopyFileDecryptToEncrypt(string strSrcFullFileName, string strTargetFullFileName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.CopyFileDecryptToEncrypt(strSrcFullFileName, strTargetFullFileName);
                case ServiceTypes.Web:
                    return serviceWeb.CopyFileDecryptToEncrypt(strSrcFullFileName, strTargetFullFileName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Returns the backend's bool directly; no local directory is touched.
        /// </summary>
        public bool CreateDirectory(string strDirectoryName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.CreateDirectory(strDirectoryName);
                case ServiceTypes.Web:
                    return serviceWeb.CreateDirectory(strDirectoryName);
                default:
                    throw new InvalidOperationException();
            }
        }

        public bool DeleteDirectory(string strDirectoryName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.DeleteDirectory(strDirectoryName);
                case ServiceTypes.Web:
                    return serviceWeb.DeleteDirectory(strDirectoryName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Returns the backend's array as-is; this wrapper adds no sorting and no replacement of a
        /// null result.
        /// </summary>
        public string[] GetDirectories(string strDirectoryName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetDirectories(strDirectoryName);
                case ServiceTypes.Web:
                    return serviceWeb.GetDirectories(strDirectoryName);
                default:
                    throw new InvalidOperationException();
            }
        }

        public string[] GetFiles(string strDirectoryName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetFiles(strDirectoryName);
                case ServiceTypes.Web:
                    return serviceWeb.GetFiles(strDirectoryName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The All variants are forwarded the same way as their single-level counterparts; this
        /// class does no recursion of its own.
        /// </summary>
        public string[] GetAllDirectories(string strDirectoryName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetAllDirectories(strDirectoryName);
                case ServiceTypes.Web:
                    return serviceWeb.GetAllDirectories(strDirectoryName);
                default:
                    throw new InvalidOperationException();
            }
        }

        public string[] GetAllFiles(string strDirectoryName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetAllFiles(strDirectoryName);
                case ServiceTypes.Web:
                    return serviceWeb.GetAllFiles(strDirectoryName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Count comes from the backend, so it need not match the length of a separately fetched
        /// GetDirectories result if the server changed in between.
        /// </summary>
        public int GetDirectoryCount(string strDirectoryName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetDirectoryCount(strDirectoryName);
                case ServiceTypes.Web:
                    return serviceWeb.GetDirectoryCount(strDirectoryName);
                default:
                    throw new InvalidOperationException();
            }
        }

        public int GetFileCount(string strDirectoryName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetFileCount(strDirectoryName);
                case ServiceTypes.Web:
                    return serviceWeb.GetFileCount(strDirectoryName);
                default:
                    throw new InvalidOperationException();
            }
        }

        public int GetAllDirectoryCount(string strDirectoryName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetAllDirectoryCount(strDirectoryName);
                case ServiceTypes.Web:
                    return serviceWeb.GetAllDirectoryCount(strDirectoryName);
                default:
                    throw new InvalidOperationException();
            }
        }

        public int GetAllFileCount(string strDirectoryName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetAllFileCount(strDirectoryName);
                case ServiceTypes.Web:
                    return serviceWeb.GetAllFileCount(strDirectoryName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The hash is computed by the backend from the path, so the file is not downloaded to get
        /// it.
        /// </summary>
        public string ComputeFileMD5(string strFullFileName)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.ComputeFileMD5(strFullFileName);
                case ServiceTypes.Web:
                    return serviceWeb.ComputeFileMD5(strFullFileName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Width and height are passed through without range checks; the returned bytes are
        /// whatever the backend produces.
        /// </summary>
        public byte[] GetFileThumb(string strFullFileName, int intWidth, int intHeight)
        {
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetFileThumb(strFullFileName, intWidth, intHeight);
                case ServiceTypes.Web:
                    return serviceWeb.GetFileThumb(strFullFileName, intWidth, intHeight);
                default:
                    throw new InvalidOperationException();
            }
        }

        #region Helper

        /// <summary>
        /// 以二进制方式下载文件（适合大文件），下载文件，若文件不存在或发生异常，返回null值
        /// </summary>
        /// <param name="strFullFileName">服务器端的全路径文件名</param>
        /// <param name="isEncryptDecrypt">是否对内部文件执行加解密操作</param>
        /// <returns>返回服务器端源文件的二进制字节流</returns>
        public byte[] DownloadFileHelper(string strFullFileName, bool isEncryptDecrypt = true)
        {
            // Every failure here yields null, including exceptions from the backend; a file over
            // the size cap yields an empty array instead, so callers can tell the two apart.
            try
            {
                if (string.IsNullOrEmpty(strFullFileName))
                {
                    return null;
                }

                // Queried first so an absent file (length 0 or less) ends the call before any
                // chunk is requested, and so the buffer can be sized.
                long lngFileLength = GetFileLength(strFullFileName);

                if (lngFileLength <= 0)
                {
                    return null;
                }

                // Files above 104857600 bytes are not fetched at all; the zero-length result is
                // distinct from the null used for errors. The cap also keeps the int cast below in
                // range.
                if (lngFileLength > 104857600L)// 100M
                {
                    return new byte[0];
                }

                // 块大小
                int intReadCount = 0;
                // Zero-based chunk number sent to the server, not a byte offset.
                int intReadIndex = 0;
                byte[] srcBuffer;

                // Pre-sized to the reported length so the expected amount never forces a
                // reallocation; the stream still grows if the server returns more.
                using (MemoryStream memSrcStream = new MemoryStream((int)lngFileLength))
                {
                    while (true)
                    {
                        srcBuffer = null;
                        // isEncryptDecrypt picks between DownloadFile and DownloadFileSrc; both
                        // follow the same chunk protocol.
                        if (isEncryptDecrypt)
                        {
                            srcBuffer = DownloadFile(strFullFileName, intReadIndex);
                        }
                        else
                        {
                            srcBuffer = DownloadFileSrc(strFullFileName, intReadIndex);
                        }

                        // A null chunk means the backend failed mid-transfer; the bytes gathered
                        // so far are discarded rather than returned as a partial file.
                        if (srcBuffer == null)
                        {
                            return null;
                        }
                        // An empty chunk is the end signal: a three-chunk file is read as indexes
                        // 0, 1 and 2, and the request for index 3 returns the empty array that
                        // ends the loop.
                        if (srcBuffer.Length <= 0)
                        {
                            break;
                        }

                        memSrcStream.Write(srcBuffer, 0, srcBuffer.Length);
                        memSrcStream.Flush();
                        intReadCount += srcBuffer.Length;

                        // 加 ++
                        intReadIndex++;
                    }

                    // ToArray returns exactly the bytes written, not the whole pre-sized capacity.
                    return memSrcStream.ToArray();
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 以二进制方式下载文件（适合大文件），下载文件，若文件不存在或发生异常，返回null值
        /// </summary>
        /// <param name="strFullFileName">服务器端的全路径文件名</param>
        /// <param name="strSavePath">客户端文件保存路径</param>
        /// <param name="isEncryptDecrypt">是否对内部文件执行加解密操作</param>
        /// <returns>返回客户端保存的全路径文件名</returns>
        public string DownloadFileHelper(string strSavePath, string strFullFileName, bool isEncryptDecrypt = true)
        {
            // Delegates with no client file name and no progress callback. Here the first argument
            // is the save directory, unlike the byte-array overload whose first argument is the
            // server path.
            return DownloadFileHelper(strSavePath, strFullFileName, null, null, isEncryptDecrypt);
        }

        /// <summary>
        /// 以二进制方式下载文件（适合大文件），下载文件，若文件不存在或发生异常，返回null值
        /// </summary>
        /// <param name="strSavePath">客户端文件保存路径</param>
        /// <param name="strFullFileName">服务器端的全路径文件名</param>
        /// <param name="handler">下载文件的进度执行函数</param>
        /// <param name="isEncryptDecrypt">是否对内部文件执行加解密操作</param>
        /// <returns>返回客户端保存的全路径文件名</returns>
        public string DownloadFileHelper(string strSavePath, string strFullFileName, ProcessingHandler handler, bool isEncryptDecrypt = true)
        {
            // Delegates with the progress handler and no client file name.
            return DownloadFileHelper(strSavePath, strFullFileName, null, handler, isEncryptDecrypt);
        }

        /// <summary>
        /// 以二进制方式下载文件（适合大文件），下载文件，若文件不存在或发生异常，返回null值
        /// </summary>
        /// <param name="strSavePath">客户端文件保存路径</param>
        /// <param name="strFullFileName">服务器端的全路径文件名</param>
        /// <param name="strClientFileName">若不为空，则作为客户端保存的文件名</param>
        /// <param name="isEncryptDecrypt">是否对内部文件执行加解密操作</param>
        /// <returns>返回客户端保存的全路径文件名</returns>
        public string DownloadFileHelper(string strSavePath, string strFullFileName, string strClientFileName, bool isEncryptDecrypt = true)
        {
            // Delegates with a client file name and no progress callback.
            return DownloadFileHelper(strSavePath, strFullFileName, strClientFileName, null, isEncryptDecrypt);
        }

        /// <summary>
        /// 以二进制方式下载文件（适合大文件），下载文件，若文件不存在或发生异常，返回null值
        /// </summary>
        /// <param name="strSavePath">客户端文件保存路径</param>
        /// <param name="strFullFileName">服务器端的全路径文件名</param>
        /// <param name="strClientFileName">若不为空，则作为客户端保存的文件名</param>
        /// <param name="handler">下载文件的进度执行函数</param>
        /// <param name="isEncryptDecrypt">是否对内部文件执行加解密操作</param>
        /// <returns>返回客户端保存的全路径文件名</returns>
        public string DownloadFileHelper(string strSavePath, string strFullFileName, string strClientFileName, ProcessingHandler handler, bool isEncryptDecrypt = true)
        {
            // Both paths are required; missing either returns null before anything touches the
            // local disk.
            if (string.IsNullOrEmpty(strSavePath)
                || string.IsNullOrEmpty(strFullFileName))
            {
                return null;
            }

            // The save directory is created on demand and remains even if the download later
            // fails.
            if (!System.IO.Directory.Exists(strSavePath))
            {
                System.IO.Directory.CreateDirectory(strSavePath);
            }

            #region 构造保存的全路径文件名

            string strFileName = string.Empty;

            // A supplied client name contributes only its final path segment, so the file always
            // lands directly in strSavePath.
            if (!string.IsNullOrEmpty(strClientFileName))
            {
                strFileName = Path.GetFileName(strClientFileName);
            }
            else
            {
                strFileName = Path.GetFileName(strFullFileName);
            }

            string strFullFileNameTarget = Path.Combine(strSavePath, strFileName);

            // Existing files are never overwritten: an _N suffix goes before the last dot, trying
            // N = 0, 1, 2 until a free name is found. With report.pdf present the first try is
            // report_0.pdf; a.b.c becomes a.b_0.c, and a name without a dot becomes name_0.
            if (File.Exists(strFullFileNameTarget))
            {
                int intIndex = 0;
                string strTempName = string.Empty;

                while (true)
                {
                    // IndexOf only tests whether a dot exists; the split point is the last dot, so
                    // a leading-dot name such as .cfg becomes _0.cfg.
                    if (strFileName.IndexOf(".") > -1)
                    {
                        strTempName = strFileName.Substring(0, strFileName.LastIndexOf(".")) + "_" + intIndex + strFileName.Substring(strFileName.LastIndexOf("."));
                    }
                    else
                    {
                        strTempName = strFileName + "_" + intIndex;
                    }

                    strFullFileNameTarget = Path.Combine(strSavePath, strTempName);

                    if (!File.Exists(strFullFileNameTarget))
                    {
                        break;
                    }

                    intIndex++;
                }
            }

            #endregion construct filename

            // Zero-based chunk number for the download calls, advanced after every non-empty
            // chunk.
            int intFileSetp = 0;

            // Only the transfer is inside the try; exceptions from directory creation or name
            // probing above reach the caller instead of becoming null.
            try
            {
                // Checked before the target file is created, so a missing or empty server file
                // leaves nothing new on disk.
                long lngFileLength = GetFileLength(strFullFileName);

                if (lngFileLength <= 0)
                {
                    return null;
                }

                // 已下载文件大小(累积量)
                int total = 0;

                // CreateNew refuses to open a file that already exists instead of truncating it,
                // and FileShare.None keeps other processes from opening the target while it is
                // written.
                using (FileStream fileStream = new FileStream(strFullFileNameTarget, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                {
                    byte[] srcBuffer;

                    while (true)
                    {
                        srcBuffer = null;
                        if (isEncryptDecrypt)
                        {
                            srcBuffer = DownloadFile(strFullFileName, intFileSetp);
                        }
                        else
                        {
                            srcBuffer = DownloadFileSrc(strFullFileName, intFileSetp);
                        }

                        // A null chunk ends the download with null, the documented failure result.
                        if (srcBuffer == null)
                        {
                            return null;
                        }
                        // An empty chunk marks end of file and is the only way this loop finishes
                        // with success.
                        if (srcBuffer.Length <= 0)
                        {
                            break;
                        }

                        fileStream.Write(srcBuffer, 0, srcBuffer.Length);
                        // Flushing after each chunk pushes the data to the file before the
                        // progress callback runs.
                        fileStream.Flush();
                        total += srcBuffer.Length;

                        // 调用进度回调函数
                        if (handler != null)
                        {
                            // Called synchronously between chunks with the server path, the length
                            // reported before the transfer and the running byte count; for a
                            // 1000-byte file arriving as 600 then 400 bytes it sees (name, 1000,
                            // 600) then (name, 1000, 1000).
                            handler(strFullFileName, lngFileLength, total);
                        }

                        // 加 ++
                        intFileSetp++;
                    }
                }

                // The name actually used, which may carry an _N suffix, so callers should use this
                // value rather than rebuilding the path.
                return strFullFileNameTarget;
            }
            catch
            {
                // On any exception the target path is deleted before null is returned.
                File.Delete(strFullFileNameTarget);
                return null;
            }
        }

        /// <summary>
        /// 以二进制方式上传文件（适合大文件），上传本地文件，若文件不存在或发生异常，返回null值
        /// </summary>
        /// <param name="strClientFullFileName">客户端的全路径文件名</param>
        /// <param name="strFullFileName">服务器端的全路径文件名</param>
        /// <param name="isEncryptDecrypt">是否对内部文件执行加解密操作</param>
        /// <returns>返回服务器端的全路径文件名</returns>
        public string UploadFileHelper(string strClientFullFileName, string strFullFileName, bool isEncryptDecrypt = true)
        {
            // Delegates without a progress callback.
            return UploadFileHelper(strClientFullFileName, strFullFileName, null, isEncryptDecrypt);
        }

        /// <summary>
        /// 以二进制方式上传文件（适合大文件），上传本地文件，若文件不存在或发生异常，返回null值
        /// </summary>
        /// <param name="strClientFullFileName">客户端的全路径文件名</param>
        /// <param name="strFullFileName">服务器端的全路径文件名</param>
        /// <param name="handler">上传文件的进度执行函数</param>
        /// <param name="isEncryptDecrypt">是否对内部文件执行加解密操作</param>
        /// <returns>返回服务器端的全路径文件名</returns>
        public string UploadFileHelper(string strClientFullFileName, string strFullFileName, ProcessingHandler handler,bool isEncryptDecrypt = true)
        {
            // A missing local file returns null without contacting the server.
            if (!File.Exists(strClientFullFileName))
            {
                return null;
            }

            // The local file stays open for the whole chunked upload and is closed when the stream
            // overload returns or throws.
            using (FileStream fileStream = File.OpenRead(strClientFullFileName))
            {
                return UploadFileHelper(fileStream, strFullFileName, handler,isEncryptDecrypt);
            }
        }

        /// <summary>
        /// 以二进制方式上传文件（适合大文件），上传文件，若文件不存在或发生异常，返回null值
        /// </summary>
        /// <param name="buffer">客户端文件的二进制字节流</param>
        /// <param name="strFullFileName">服务器端的全路径文件名</param>
        /// <param name="isEncryptDecrypt">是否对内部文件执行加解密操作</param>
        /// <returns>返回服务器端的全路径文件名</returns>
        public string UploadFileHelper(byte[] buffer, string strFullFileName, bool isEncryptDecrypt = true)
        {
            // MemoryStream wraps the array without copying it, and the same chunk loop uploads it;
            // a null buffer throws from the MemoryStream constructor.
            using (MemoryStream fileStream = new MemoryStream(buffer))
            {
                return UploadFileHelper(fileStream, strFullFileName, null, isEncryptDecrypt);
            }
        }

        /// <summary>
        /// 以二进制方式上传文件（适合大文件），上传文件，若文件不存在或发生异常，返回null值
        /// </summary>
        /// <param name="fs">客户端文件的二进制流</param>
        /// <param name="strFullFileName">服务器端的全路径文件名</param>
        /// <param name="handler">上传文件的进度执行函数</param>
        /// <param name="isEncryptDecrypt">是否对内部文件执行加解密操作</param>
        /// <returns>返回服务器端的全路径文件名</returns>
        public string UploadFileHelper(Stream fs, string strFullFileName, ProcessingHandler handler, bool isEncryptDecrypt = true)
        {
            // Each request carries at most this many bytes, so the block size sets how many round
            // trips a file needs.
            int BufferLength = 6291456;// 6M

            byte[] buff = new byte[BufferLength];

            #region 上传文件

            // Reading starts at the stream's current position; a stream already at its end uploads
            // nothing, and the method then returns string.Empty rather than null.
            int intRead = fs.Read(buff, 0, buff.Length);

            // 文件指针位置
            int intPosition = 0;

            // Starts at the first block's size so the callback after each send reports the bytes
            // sent including that block.
            int total = intRead;

            string strReturn = string.Empty;

            while (intRead > 0)
            {
                // A right-sized copy is needed because the last read is usually shorter than buff,
                // and the backend receives the whole array it is given.
                byte[] fileBuff = new byte[intRead];

                System.Array.Copy(buff, fileBuff, intRead);

                // The first block overwrites the server file and every later block appends, so the
                // file is rebuilt in order. For 13631488 bytes the calls are 6291456 bytes with
                // Overwrite, 6291456 with Append, then 1048576 with Append.
                if (intPosition == 0)
                {
                    if (isEncryptDecrypt)
                    {
                        // 此处的Overwrite用于指示是否覆盖文件内容（Server端也会判断，若目录已存在指定文件名，将会自动重命名）
                        strReturn = UploadFile(strFullFileName, fileBuff, (int)UploadFileMode.Overwrite);
                    }
                    else
                    {
                        strReturn = UploadFileSrc(strFullFileName, fileBuff, (int)UploadFileMode.Overwrite);
                    }
                }
                else
                {
                    if (isEncryptDecrypt)
                    {
                        strReturn = UploadFile(strFullFileName, fileBuff, (int)UploadFileMode.Append);
                    }
                    else
                    {
                        strReturn = UploadFileSrc(strFullFileName, fileBuff, (int)UploadFileMode.Append);
                    }
                }

                // A null result from the backend stops the upload at once and becomes the method's
                // result.
                if (strReturn == null)
                {
                    return null;
                }

                // 调用进度回调函数
                if (handler != null)
                {
                    // fs.Length is read on every callback, so a stream that cannot report its
                    // length throws here whenever a handler is supplied.
                    handler(strFullFileName, fs.Length, total);
                }

                // read data
                intRead = fs.Read(buff, 0, buff.Length);
                // The read before the next send means the final pass adds 0, leaving total equal
                // to the bytes read once the loop ends.
                total += intRead;

                // move next position
                intPosition++;
            }

            #endregion 上传文件

            // Only the last call's string survives; results of earlier blocks are overwritten each
            // pass.
            return strReturn;
        }

        #endregion Helper

        #region WindowsService

        /// <summary>
        /// 启动指定名称的系服务程序
        /// </summary>
        public bool StartService(string strServiceName)
        {
            // Returns the backend's bool; the service name is not checked on this side.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.StartService(strServiceName);
                case ServiceTypes.Web:
                    return serviceWeb.StartService(strServiceName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 停止指定名称的系服务程序
        /// 停止服务必须在服务程序允许停止的情况下方可执行成功
        /// </summary>
        public bool StopService(string strServiceName)
        {
            // Forwarded unchanged; a false result comes from the backend, not from any local
            // check.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.StopService(strServiceName);
                case ServiceTypes.Web:
                    return serviceWeb.StopService(strServiceName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 重启指定名称的系服务程序
        /// </summary>
        public bool ResetService(string strServiceName)
        {
            // A single forwarded call; no separate stop and start requests are made from here.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.ResetService(strServiceName);
                case ServiceTypes.Web:
                    return serviceWeb.ResetService(strServiceName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 启动指定路径和名称的程序
        /// 路径可以是相对地址，如：rundll32.exe user32.dll,LockWorkStation （锁屏功能的程序）
        /// </summary>
        public bool StartProgram(string strFileName)
        {
            // The command string is forwarded unchanged, with no quoting or splitting on this
            // side.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.StartProgram(strFileName);
                case ServiceTypes.Web:
                    return serviceWeb.StartProgram(strFileName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 关闭指定名称的程序
        /// strProcessName：系统进程的唯一标识（使用任务管理器查看进程）
        /// </summary>
        public bool StopProgram(string strProcessName)
        {
            // The process name is passed as-is; matching it to a running process is left to the
            // backend.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.StopProgram(strProcessName);
                case ServiceTypes.Web:
                    return serviceWeb.StopProgram(strProcessName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 在服务器端生成高级权限接口文件(仅2014+版本支持)
        /// </summary>
        /// <returns></returns>
        public string[] CreateServerRpds()
        {
            // Takes no arguments and returns the backend's array directly.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.CreateServerRpds();
                case ServiceTypes.Web:
                    return serviceWeb.CreateServerRpds();
                default:
                    throw new InvalidOperationException();
            }
        }

        #endregion WindowsService

        /// <summary>
        /// Reads the flag set at the end of Dispose; the forwarding methods do not consult it.
        /// </summary>
        public bool Disposed
        {
            get
            {
                return __Disposed;
            }
        }

        /// <summary>
        /// Repeated calls only repeat the null checks, since both references are cleared the first
        /// time through.
        /// </summary>
        public void Dispose()
        {
            // Any exception while releasing a backend is discarded, so Dispose never throws.
            try
            {
                if (serviceRemote != null)
                {
                    serviceRemote.Dispose();
                }
                if (serviceWeb != null)
                {
                    serviceWeb.Dispose();
                }
            }
            catch
            {
            }
            finally
            {
                // Runs even after a discarded exception, so the references are dropped and
                // Disposed reports true regardless.
                serviceRemote = null;
                serviceWeb = null;

                __Disposed = true;
            }
        }

        #region 共享文件和权限管理（仅2014+版本支持）

        /// <summary>
        /// 创建指定目录共享文件夹，返回目录共享名称（仅2014+版本支持）
        /// </summary>
        /// <param name="strDirectoryPath">指定目录</param>
        /// <param name="strDomain">域名称</param>
        /// <param name="accounts">域账户列表</param>
        /// <returns></returns>
        public string[] CreateShareFolder(string strDirectoryPath, string strDomain, string[] accounts)
        {
            // The domain and the account list are passed through unchanged; the backend's array is
            // returned as-is.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.CreateShareFolder(strDirectoryPath, strDomain, accounts);
                case ServiceTypes.Web:
                    return serviceWeb.CreateShareFolder(strDirectoryPath, strDomain, accounts);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 移除指定目录共享文件夹
        /// </summary>
        /// <param name="strDirectoryPath">指定的目录路径</param>
        /// <returns></returns>
        public string RemoveShareFolder(string strDirectoryPath)
        {
            // Removes by directory path; RemoveShareFolderByName below does the same by share
            // name.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.RemoveShareFolder(strDirectoryPath);
                case ServiceTypes.Web:
                    return serviceWeb.RemoveShareFolder(strDirectoryPath);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 移除指定共享名称的共享文件夹
        /// </summary>
        /// <param name="strSharedName">目录共享名称</param>
        /// <returns></returns>
        public string RemoveShareFolderByName(string strSharedName)
        {
            // Takes the share name, such as one returned by CreateShareFolder, and forwards it
            // unchanged.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.RemoveShareFolderByName(strSharedName);
                case ServiceTypes.Web:
                    return serviceWeb.RemoveShareFolderByName(strSharedName);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 设置文件夹 增删改Create | Delete | Modify FULL权限
        /// </summary>
        /// <param name="strDirectoryPath">指定的目录路径</param>
        /// <param name="strDomain">域名称</param>
        /// <param name="account">域账户</param>
        /// <param name="deny">拒绝访问</param>
        /// <returns></returns>
        public string SetShareFolderPermissionFull(string strDirectoryPath, string strDomain, string account, bool deny)
        {
            // Forwards all four values unchanged; deny is sent as given rather than inverted or
            // combined here.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.SetShareFolderPermissionFull(strDirectoryPath, strDomain, account, deny);
                case ServiceTypes.Web:
                    return serviceWeb.SetShareFolderPermissionFull(strDirectoryPath, strDomain, account, deny);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 设置文件夹 指定权限模式
        /// </summary>
        /// <param name="strDirectoryPath">指定的目录路径</param>
        /// <param name="strDomain">域名称</param>
        /// <param name="account">域账户</param>
        /// <param name="accessMask">权限模式（可进行组合操作） 1：Read | 2：Create | 4：Delete | 8：Modify | 16：Rename | 31：Full</param>
        /// <param name="deny">拒绝访问</param>
        /// <returns></returns>
        public string SetShareFolderPermission(string strDirectoryPath, string strDomain, string account, uint accessMask, bool deny)
        {
            // accessMask is forwarded as a raw uint: by the documented bits, Read plus Create is 1
            // | 2 = 3, and no check against the value 31 happens on this side.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.SetShareFolderPermission(strDirectoryPath, strDomain, account, accessMask, deny);
                case ServiceTypes.Web:
                    return serviceWeb.SetShareFolderPermission(strDirectoryPath, strDomain, account, accessMask, deny);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 删除指定的域账户在文件夹的访问权限
        /// </summary>
        /// <param name="strDirectoryPath">指定的目录路径</param>
        /// <param name="strDomain">域名称</param>
        /// <param name="account">域账户</param>
        /// <returns></returns>
        public string RemoveShareFolderACEntry(string strDirectoryPath, string strDomain, string account)
        {
            // Domain and account are forwarded separately, not joined into one string here.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.RemoveShareFolderACEntry(strDirectoryPath, strDomain, account);
                case ServiceTypes.Web:
                    return serviceWeb.RemoveShareFolderACEntry(strDirectoryPath, strDomain, account);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 获取域用户账户列表
        /// </summary>
        /// <returns></returns>
        public string[] GetDomainAccounts()
        {
            // Takes no filter; the backend decides which accounts are listed.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetDomainAccounts();
                case ServiceTypes.Web:
                    return serviceWeb.GetDomainAccounts();
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 获取指定目录的权限信息
        /// </summary>
        /// <param name="strDirectoryPath">指定的目录路径</param>
        /// <returns></returns>
        public string[] GetDirectorySecurityInfos(string strDirectoryPath)
        {
            // The backend's array is returned unchanged, with no parsing of its entries on this
            // side.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.GetDirectorySecurityInfos(strDirectoryPath);
                case ServiceTypes.Web:
                    return serviceWeb.GetDirectorySecurityInfos(strDirectoryPath);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 获取指定域账账户名是否存在
        /// </summary>
        /// <param name="userDomain"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public bool IsUserExists(string userDomain, string userName)
        {
            // Returns the backend's answer directly; on a None instance it throws instead of
            // returning false.
            switch (serviceType)
            {
                case ServiceTypes.Remote:
                    return serviceRemote.IsUserExists(userDomain, userName);
                case ServiceTypes.Web:
                    return serviceWeb.IsUserExists(userDomain, userName);
                default:
                    throw new InvalidOperationException();
            }
        }

        #endregion
    }
}
