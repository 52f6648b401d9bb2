/*
 * Adds convenience transfer methods on top of IFileService: downloads return bytes or a path
 * string, uploads take a client file, a byte array or a stream, and the optional ProcessingHandler
 * receives the file name, total length and current length.
 */
using System;
using System.IO;

namespace ZENTANOR.DotNetDll.DataService
{
    /// <summary>
    /// 文件操作接口
    /// </summary>
    public interface IFileOperate : IFileService
    {
        /// <summary>
        /// Every overload defaults isEncryptDecrypt to true; default values on interface members
        /// apply only when the call is made through an IFileOperate reference.
        /// </summary>
        byte[] DownloadFileHelper(String strFullFileName, bool isEncryptDecrypt = true);
        String DownloadFileHelper(String strSavePath, String strFullFileName, bool isEncryptDecrypt = true);
        String DownloadFileHelper(String strSavePath, String strFullFileName, ProcessingHandler handler, bool isEncryptDecrypt = true);
        String DownloadFileHelper(String strSavePath, String strFullFileName, String strClientFileName, bool isEncryptDecrypt = true);
        String DownloadFileHelper(String strSavePath, String strFullFileName, String strClientFileName, ProcessingHandler handler, bool isEncryptDecrypt = true);
        String UploadFileHelper(String strClientFullFileName, String strFullFileName, bool isEncryptDecrypt = true);
        String UploadFileHelper(String strClientFullFileName, String strFullFileName, ProcessingHandler handler, bool isEncryptDecrypt = true);
        String UploadFileHelper(byte[] buffer, String strFullFileName, bool isEncryptDecrypt = true);
        String UploadFileHelper(Stream fs, String strFullFileName, ProcessingHandler handler, bool isEncryptDecrypt = true);
    }
}
