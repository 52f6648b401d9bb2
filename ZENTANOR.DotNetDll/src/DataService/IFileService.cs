/*
 * Declares a file-system service in three groups: files (existence, length, transfer, copy,
 * checksum, thumbnail), directories (create, delete, list, count) and shared folders with their
 * account permissions. File data crosses the interface as whole byte arrays, and many mutating
 * calls return a string while directory creation and deletion return bool.
 */
using System;

namespace ZENTANOR.DotNetDll.DataService
{
    /// <summary>
    /// 文件服务接口
    /// </summary>
    public interface IFileService
    {
        #region 文件操作
        bool ExistsFile(String strFullFileName);                                                        //文件是否存在
        long GetFileLength(String strFullFileName);                                                     //获取文件长度
        /// <summary>
        /// uploadMode is a plain int whose meaning lives in the implementation.
        /// </summary>
        String UploadFile(String strFullFileName, byte[] buffer, int uploadMode);                       //上传文件
        byte[] DownloadFile(String strFullFileName, int intReadCount);                                  //下载文件
        /// <summary>
        /// The Src pair has the same signatures as UploadFile and DownloadFile, so only the
        /// implementation tells them apart.
        /// </summary>
        String UploadFileSrc(String strFullFileName, byte[] buffer, int uploadMode);                    //上传原始文件
        byte[] DownloadFileSrc(String strFullFileName, int intReadCount);                               //下载原始文件
        String DeleteFile(String strFullFileName);                                                      //删除文件
        /// <summary>
        /// Drive space and file length come back as long, so sizes above int's 2,147,483,647 bytes
        /// still fit.
        /// </summary>
        long GetDriveSpace(String strDriveName);                                                        //获取驱动器空间
        String CopyFile(String strSrcFullFileName, String strTargetFullFileName);                       //复制文件
        String CopyFileEncryptToDecrypt(String strSrcFullFileName, String strTargetFullFileName);       //复制文件（加密到解密）
        String CopyFileDecryptToEncrypt(String strSrcFullFileName, String strTargetFullFileName);       //复制文件（解密到加密）
        #endregion
        #region 目录操作
        bool CreateDirectory(String strDirectoryName);                                                  //创建目录
        bool DeleteDirectory(String strDirectoryName);                                                  //删除目录
        String[] GetDirectories(String strDirectoryName);                                               //获取子目录
        String[] GetFiles(String strDirectoryName);                                                     //获取文件
        String[] GetAllDirectories(String strDirectoryName);                                            //获取全部子目录
        String[] GetAllFiles(String strDirectoryName);                                                  //获取全部文件
        int GetDirectoryCount(String strDirectoryName);                                                 //子目录个数
        int GetFileCount(String strDirectoryName);                                                      //文件个数
        int GetAllDirectoryCount(String strDirectoryName);                                              //全部子目录个数
        int GetAllFileCount(String strDirectoryName);                                                   //全部文件个数
        String ComputeFileMD5(String strFullFileName);                                                  //计算文件校验值
        byte[] GetFileThumb(String strFullFileName, int intWidth, int intHeight);                       //获取文件缩略图
        #endregion
        #region 共享操作
        /// <summary>
        /// Takes several accounts at once and returns a string array, where the single-account
        /// share calls return one string.
        /// </summary>
        String[] CreateShareFolder(String strDirectoryPath, String strDomain, String[] accounts);       //创建共享目录
        String RemoveShareFolder(String strDirectoryPath);                                              //移除共享目录
        String RemoveShareFolderByName(String strSharedName);                                           //按共享名移除共享
        /// <summary>
        /// The Full variant takes no mask, so the rights it sets are fixed inside the
        /// implementation.
        /// </summary>
        String SetShareFolderPermissionFull(String strDirectoryPath, String strDomain, String account, bool deny);                  //设置完全控制权限
        /// <summary>
        /// accessMask is a raw uint; AccessMasks flags can be combined and cast, e.g.
        /// (uint)(AccessMasks.FileReadData | AccessMasks.FileWriteData) is 0x0003.
        /// </summary>
        String SetShareFolderPermission(String strDirectoryPath, String strDomain, String account, uint accessMask, bool deny);     //设置共享权限
        String RemoveShareFolderACEntry(String strDirectoryPath, String strDomain, String account);     //移除共享访问项
        String[] GetDomainAccounts();                                                                   //获取域账户
        String[] GetDirectorySecurityInfos(String fileName);                                            //获取目录安全信息
        /// <summary>
        /// Domain and user name are passed separately, matching strDomain plus account in the
        /// permission calls.
        /// </summary>
        bool IsUserExists(String userDomain, String userName);                                          //用户是否存在
        #endregion
    }
}
