/*
 * Describes one stored family file, identified by Family_ID plus SerialNo, with the names of its
 * file, alias and three preview images relative to SavePath. Five read-only properties turn those
 * names into full paths. For records whose XDataType is Local, the SavePath-relative path is
 * joined under AppBaseInfo.AppLocalDbFamilyFilePath; otherwise SavePath and the name are joined on
 * their own. Any exception while building a path yields an empty string instead of propagating.
 */
using System;
using ZENTANOR.DotNetDll;


namespace ZENTANOR.RevitBaseDll.Componets
{
    public class DbFamilyFile : BaseEntity,IEquatable<DbFamilyFile>
    {

        /// <summary>
        /// 族GUID
        /// </summary>
        public string Family_ID { get; set; }

        /// <summary>
        /// 序列号
        /// </summary>
        public int SerialNo { get; set; }

        /// <summary>
        /// 文件名，带后缀
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 缩写
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// 文件大小，单位：KB
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// 存储路径，相对路径
        /// </summary>
        public string SavePath { get; set; }

        /// <summary>
        /// 2D图片
        /// </summary>
        public string Picture2d { get; set; }

        /// <summary>
        /// 3D图片
        /// </summary>
        public string Picture3d { get; set; }

        /// <summary>
        /// 小图片
        /// </summary>
        public string PictureSm { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// For Local records the result is AppLocalDbFamilyFilePath joined with (SavePath joined
        /// with FileName). For any other XDataType it is SavePath joined with FileName.
        /// </summary>
        public string FullFileName
        {
            get
            {
                try
                {
                    // XDataType comes from BaseEntity. Only the Local value prepends the
                    // application's local family folder.
                    if (XDataType == XDataTypes.Local)
                    {
                        string path1 = PubMethod.Combine(SavePath, FileName);
                        return PubMethod.Combine(AppBaseInfo.AppLocalDbFamilyFilePath, path1);
                    }
                    else
                    {
                        return PubMethod.Combine(SavePath, FileName);                        
                    }
                }
                catch (Exception)
                {
                    // Callers get an empty string rather than an exception when the path cannot be
                    // built, so an empty result means no usable path.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// This follows the same scheme as FullFileName, with Alias as the last segment.
        /// </summary>
        public string FullAlias
        {
            get
            {
                try
                {
                    if (XDataType == XDataTypes.Local)
                    {
                        string path1 = PubMethod.Combine(SavePath, Alias);
                        return PubMethod.Combine(AppBaseInfo.AppLocalDbFamilyFilePath, path1);
                    }
                    else
                    {
                        return PubMethod.Combine(SavePath, Alias);
                    }
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// This follows the same scheme as FullFileName. It and the next two properties differ only
        /// in which picture name ends the path.
        /// </summary>
        public string FullPicture2d
        {
            get
            {
                try
                {
                    if (XDataType == XDataTypes.Local)
                    {
                        string path1 = PubMethod.Combine(SavePath, Picture2d);
                        return PubMethod.Combine(AppBaseInfo.AppLocalDbFamilyFilePath, path1);
                    }
                    else
                    {
                        return PubMethod.Combine(SavePath, Picture2d);
                    }
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        public string FullPicture3d
        {
            get
            {
                try
                {
                    if (XDataType == XDataTypes.Local)
                    {
                        string path1 = PubMethod.Combine(SavePath, Picture3d);
                        return PubMethod.Combine(AppBaseInfo.AppLocalDbFamilyFilePath, path1);
                    }
                    else
                    {
                        return PubMethod.Combine(SavePath, Picture3d);
                    }
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        public string FullPictureSm
        {
            get
            {
                try
                {
                    if (XDataType == XDataTypes.Local)
                    {
                        string path1 = PubMethod.Combine(SavePath, PictureSm);
                        return PubMethod.Combine(AppBaseInfo.AppLocalDbFamilyFilePath, path1);
                    }
                    else
                    {
                        return PubMethod.Combine(SavePath, PictureSm);
                    }
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DbFamilyFile);
        }

        public bool Equals(DbFamilyFile other)
        {
            if (other == null)
            {
                return false;
            }

            // Identity is Family_ID plus SerialNo. Two records with the same pair are equal even
            // if FileName, SavePath or pictures differ, and records with different serial numbers
            // of one family stay distinct.
            return this.Family_ID == other.Family_ID && this.SerialNo == other.SerialNo;
        }

        public override string ToString()
        {
            return FileName;
        }
    }
}
