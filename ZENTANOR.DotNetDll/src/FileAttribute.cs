/*
 * Wraps one file path and exposes the file's existence, attribute flags, timestamps and hashes as
 * properties. Nothing is cached, so each read or write goes straight to System.IO.File or
 * HashHelper. The ReadOnly, System, Hidden and Archive properties all use GetAttributes and
 * SetAttributes, which test or change one bit of the current mask and leave the other flags as
 * they are. ResetNormal is the exception, because it replaces the whole mask.
 */
using System;
using System.IO;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 文件扩展类
    /// </summary>
    public class FileAttribute
    {
        /// <summary>
        /// The path is stored as given and not checked here, so a missing or invalid file only
        /// shows up as an error from the File calls that use it.
        /// </summary>
        private string file;
        public FileAttribute(string file)
        {
            this.file = file;
        }

        /// <summary>
        /// 指定的文件是否存在
        /// </summary>
        public bool Exists
        {
            get { return File.Exists(file); }
        }

        /// <summary>
        /// 重新设置为正常档案
        /// </summary>
        public void ResetNormal()
        {
            // This overwrites the entire mask, clearing ReadOnly, Hidden, System and Archive in
            // one call instead of one flag at a time.
            File.SetAttributes(file, FileAttributes.Normal);
        }

        /// <summary>
        /// 文件是否唯读
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return GetAttributes(FileAttributes.ReadOnly);
            }
            set
            {
                SetAttributes(FileAttributes.ReadOnly, value);
            }
        }

        /// <summary>
        /// 文件是否系统文件
        /// </summary>
        public bool IsSystem
        {
            get
            {
                return GetAttributes(FileAttributes.System);
            }
            set
            {
                SetAttributes(FileAttributes.System, value);
            }
        }

        /// <summary>
        /// 文件是否隐藏文件
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return GetAttributes(FileAttributes.Hidden);
            }
            set
            {
                SetAttributes(FileAttributes.Hidden, value);
            }
        }

        /// <summary>
        /// 获取文件是否为档案文件
        /// </summary>
        public bool IsArchive
        {
            get
            {
                return GetAttributes(FileAttributes.Archive);
            }

            set
            {
                SetAttributes(FileAttributes.Archive, value);
            }
        }

        /// <summary>
        /// 文件创建时间
        /// </summary>
        public System.DateTime CreateDateTime
        {
            get
            {
                // File.GetCreationTime reports local time, and the setter treats the assigned
                // value as local time as well.
                return File.GetCreationTime(file);
            }
            set
            {
                File.SetCreationTime(file, value);
            }
        }

        /// <summary>
        /// 获取文件上次访问时间
        /// </summary>
        public System.DateTime LastAccessTime
        {
            get
            {
                return File.GetLastAccessTime(file);
            }
            set
            {
                File.SetLastAccessTime(file, value);
            }
        }

        /// <summary>
        /// 文件上次编辑时间
        /// </summary>
        public System.DateTime LastWriteTime
        {
            get
            {
                return File.GetLastWriteTime(file);
            }
            set
            {
                File.SetLastWriteTime(file, value);
            }
        }

        /// <summary>
        /// 计算文件MD5值
        /// </summary>
        public string MD5
        {
            get
            {
                // Each read hashes the file again through HashHelper, and SHA1 and CRC32 below
                // behave the same way.
                return HashHelper.ComputeMD5(file);
            }
        }

        /// <summary>
        /// 计算文件SHA1值
        /// </summary>
        public string SHA1
        {
            get
            {
                return HashHelper.ComputeSHA1(file);
            }
        }

        /// <summary>
        /// 计算文件CRC32值
        /// </summary>
        public string CRC32
        {
            get

            {
                return HashHelper.ComputeCRC32(file);
            }
        }

        /// <summary>
        /// 获取文件属性
        /// </summary>
        private bool GetAttributes(FileAttributes attribute)
        {
            // The check masks out one bit, so for ReadOnly|Archive (1|32 = 33), testing ReadOnly
            // gives 33 & 1 = 1, which is true, while testing Hidden gives 33 & 2 = 0, which is
            // false.
            return (File.GetAttributes(file) & attribute) == attribute;
        }

        /// <summary>
        /// 为文件设置属性
        /// </summary>
        private void SetAttributes(FileAttributes attribute, bool yesno)
        {
            // The setter reads the current mask and writes it back with one bit added by OR or
            // removed by AND NOT, so 33 with ReadOnly cleared becomes 32 and Archive is kept.
            if (yesno)
            {
                File.SetAttributes(file, attribute | File.GetAttributes(file));
            }
            else
            {
                File.SetAttributes(file, (~attribute) & File.GetAttributes(file));
            }
        }

    }
}
