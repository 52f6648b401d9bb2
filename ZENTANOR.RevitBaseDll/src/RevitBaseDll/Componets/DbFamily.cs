/*
 * Holds one family record from the family library and turns its file references into files and
 * images the program can use. The thumbnail and RFA path properties either use the local paths in
 * FileInfo or fetch the file through FileOperateHelper.DowloadFile into a work or cache folder,
 * and the GetImage methods build on those paths. Parameter definitions and types live in lists
 * that are created on first use. The CreateTypeParams overloads turn either those definitions or a
 * name-to-value dictionary matched against them into DbFamilyTypeParamV values. Two families count
 * as equal when their Family_ID strings match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using ZENTANOR.DotNetDll;
using ZENTANOR.FamilyDB.Componets;

namespace ZENTANOR.RevitBaseDll.Componets
{
    public class DbFamily : BaseEntity, IEquatable<DbFamily>
    {
        /// <summary>
        /// Backing list for Parameters; it stays null until the getter first runs.
        /// </summary>
        private List<DbFamilyParamDef> m_Parameters;

        /// <summary>
        /// Backing list for Types; it is created on first read.
        /// </summary>
        private List<DbFamilyType> m_Types;

        /// <summary>
        /// Identity key: Equals and GetHashCode use only this value.
        /// </summary>
        public string Family_ID { get; set; }

        public string FamilyName { get; set; }

        public string DisplayName { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// 族类型判定规则
        /// </summary>
        public string TypeNameRegex { get; set; }

        /// <summary>
        /// /族所属的大类
        /// </summary>
        public BuiltInCategory InCategory { get; set; }

        public bool IsShow { get; set; }

        public bool IsDefault { get; set; }

        public int DataOrder { get; set; }

        public string Spec_ID { get; set; }

        public DbClass ClassInfo { get; set; }

        public DbFamilyFile FileInfo { get; set; }

        public List<DbFamilyParamDef> Parameters
        {
            get
            {
                // The list is created on first access, so Parameters is never null and every read
                // returns the same list. Callers add definitions to it directly.
                if (m_Parameters == null)
                {
                    m_Parameters = new List<DbFamilyParamDef>();
                }
                return m_Parameters;
            }
        }

        public List<DbFamilyType> Types
        {
            get
            {
                // Same lazy creation as Parameters, so callers get one shared list that is never
                // null.
                if (m_Types == null)
                {
                    m_Types = new List<DbFamilyType>();
                }
                return m_Types;
            }
        }

        /// <summary>
        /// 获取二维缩略图路径
        /// </summary>
        public string ImageFile2d
        {
            get
            {
                // Without file info there is nothing to locate. The empty string means no image,
                // and GetImage2d turns that into null.
                if (FileInfo == null)
                    return string.Empty;
                DbFamilyFile theFile = FileInfo;
                // Local files are used in place with no copy. Otherwise the picture is fetched
                // with DowloadFile into AppBaseInfo.WorkPath, and the client path is returned only
                // when that call reports success. Each read repeats this check and, for non-local
                // files, the download call.
                if (theFile.XDataType == XDataTypes.Local)
                    return theFile.FullPicture2d;

                DownloadResult result = FileOperateHelper.DowloadFile(AppBaseInfo.WorkPath, theFile.Picture2d, theFile.FullPicture2d, false);
                if (result.Succeeded)
                    return result.ClientFullFileName;
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取三维缩略图路径
        /// </summary>
        public string ImageFile3d
        {
            get
            {
                if (FileInfo == null)
                    return string.Empty;
                DbFamilyFile theFile = FileInfo;
                // Same local-or-download choice as ImageFile2d, using the 3d picture fields.
                if (theFile.XDataType == XDataTypes.Local)
                    return theFile.FullPicture3d;
                DownloadResult result = FileOperateHelper.DowloadFile(AppBaseInfo.WorkPath, theFile.Picture3d, theFile.FullPicture3d, false);
                if (result.Succeeded)
                    return result.ClientFullFileName;
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取小缩略图路径
        /// </summary>
        public string ImageFileSm
        {
            get
            {
                if (FileInfo == null)
                    return string.Empty;
                DbFamilyFile theFile = FileInfo;
                // Same local-or-download choice as ImageFile2d, using the small picture fields.
                if (theFile.XDataType == XDataTypes.Local)
                    return theFile.FullPictureSm;
                DownloadResult result = FileOperateHelper.DowloadFile(AppBaseInfo.WorkPath, theFile.PictureSm, theFile.FullPictureSm, false);
                if (result.Succeeded)
                    return result.ClientFullFileName;
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取RFA名
        /// </summary>
        public string RfaFileName
        {
            get
            {
                if (FileInfo == null)
                    return string.Empty;
                DbFamilyFile theFile = FileInfo;
                // Local RFA files are not handed out in place. They are copied to
                // AppBaseInfo.FamilyCachePath under FileName, and the path of the cache copy is
                // returned.
                if (theFile.XDataType == XDataTypes.Local)
                {
                    string cacheFile = PubMethod.Combine(AppBaseInfo.FamilyCachePath, theFile.FileName);
                    // The first copy runs outside any try, so if it fails the exception reaches
                    // the caller.
                    if (!File.Exists(cacheFile))
                    {
                        File.Copy(theFile.FullAlias, cacheFile, true);
                    }
                    else
                    {
                        FileInfo fileBase = new FileInfo(theFile.FullAlias);
                        FileInfo fileCache = new FileInfo(cacheFile);
                        // The cache counts as stale when its size or last write time differs from
                        // the source. For example, a source edited after caching has a new write
                        // time, which forces a recopy.
                        if (fileBase.Length != fileCache.Length || fileBase.LastWriteTime != fileCache.LastWriteTime)
                        {
                            try
                            {
                                // The read-only flag is cleared before deleting, because
                                // File.Delete fails on read-only files. Errors here and in the
                                // copy below are swallowed, so the old cache path is still
                                // returned if the refresh fails.
                                FileAttribute fileAttribute = new FileAttribute(cacheFile);
                                fileAttribute.IsReadOnly = false;
                                File.Delete(cacheFile);
                            }
                            catch
                            { }
                            try
                            {
                                File.Copy(theFile.FullAlias, cacheFile, true);
                            }
                            catch
                            { }
                        }
                    }
                    return cacheFile;
                }
                // Non-local files go through DowloadFile into the cache folder, and the result is
                // the empty string when that call does not succeed.
                DownloadResult result = FileOperateHelper.DowloadFile(AppBaseInfo.FamilyCachePath, theFile.FileName, theFile.FullAlias, false);
                if (result.Succeeded)
                    return result.ClientFullFileName;
                return string.Empty;
            }
        }

        /// <summary>
        /// 从文件加载二维缩略图
        /// </summary>
        /// <returns></returns>
        public Image GetImage2d()
        {
            // An empty path means there is no file info or the download failed, so null is
            // returned.
            string filename = ImageFile2d;
            if (string.IsNullOrEmpty(filename))
                return null;
            try
            {
                // The bytes are read into memory first so the image does not depend on the file
                // staying open. Any read or decode error gives null.
                MemoryStream mem = new MemoryStream(File.ReadAllBytes(filename));
                return Image.FromStream(mem);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 从文件加载三维缩略图
        /// </summary>
        /// <returns></returns>
        public Image GetImage3d()
        {
            // Same loading rules as GetImage2d, applied to the 3d thumbnail path.
            string filename = ImageFile3d;
            if (string.IsNullOrEmpty(filename))
                return null;
            try
            {
                MemoryStream mem = new MemoryStream(File.ReadAllBytes(filename));
                return Image.FromStream(mem);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 从文件加载小缩略图
        /// </summary>
        /// <returns></returns>
        public Image GetImageSm()
        {
            // Same loading rules as GetImage2d, applied to the small thumbnail path.
            string filename = this.ImageFileSm;
            if (string.IsNullOrEmpty(filename))
                return null;
            try
            {
                MemoryStream mem = new MemoryStream(File.ReadAllBytes(filename));
                return Image.FromStream(mem);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 从文件加载二维 小 (默认)缩略图
        /// </summary>
        /// <returns></returns>
        public Image GetImage2dSmDefault()
        {
            // Falls back in order from the 2d thumbnail to the small thumbnail to the application
            // icon. Each of the first two steps may start a download through the path properties.
            Image image = this.GetImage2d();
            if (image == null)
                image = this.GetImageSm();
            if (image == null)
                image = this.GetImageDefault();
            return image;
        }

        public Image GetImageDefault()
        {
            // The icon is cloned so that the conversion works on a copy rather than on the shared
            // AppBaseInfo.AppIcon, and each call returns a new bitmap.
            Icon icon = (Icon)AppBaseInfo.AppIcon.Clone();
            return icon.ToBitmap();
        }

        /// <summary>
        /// 根据参数定义生成默认的 DbFamilyTypeParamV 类型的参数列表
        /// </summary>
        /// <returns></returns>
        public List<DbFamilyTypeParamV> CreateTypeParams()
        {
            // Builds one unset value per definition, in Parameters order. HasValue is false,
            // StorageValue starts at the definition's DefaultValue and FamilyType_ID is left null.
            // With no definitions the list is empty.
            List<DbFamilyTypeParamV> listParams = new List<DbFamilyTypeParamV>();
            foreach (DbFamilyParamDef paramDef in this.Parameters)
            {
                DbFamilyTypeParamV tempParamV = new DbFamilyTypeParamV();
                tempParamV.ParamDef_ID = paramDef.ParamDef_ID;
                tempParamV.Definition = paramDef;
                tempParamV.HasValue = false;
                tempParamV.StorageValue = paramDef.DefaultValue;
                tempParamV.StorageValueString = null;
                listParams.Add(tempParamV);
            }
            return listParams;
        }

        /// <summary>
        /// <para>根据外部参数字典生成类型参数，字典中的每一项表示 ：参数名 - 参数值（为ParamValuePair类型，该类型包括StorageType和StorageValue）</para>
        /// <para>#注意#：字典中指定的参数必须在定义中存在，如果没有则将报错。</para>
        /// </summary>
        /// <param name="pairParameters">参数名，参数值对</param>
        /// <returns>包含参数信息的DbFamilyTypeParamV列表</returns>
        public List<DbFamilyTypeParamV> CreateTypeParams(Dictionary<string, ParamValuePair> pairParameters)
        {
            // Same as the two-argument overload with no family type ID, so FamilyType_ID stays
            // null on every result.
            return this.CreateTypeParams(null, pairParameters);
        }

        /// <summary>
        /// <para>根据外部参数字典生成类型参数，字典中的每一项表示 ：参数名 - 参数值（为ParamValuePair类型，该类型包括StorageType和StorageValue）</para>
        /// <para>#注意#：字典中指定的参数必须在定义中存在，如果没有则将报错。</para>
        /// </summary>
        /// <param name="strFamilyTypeID">族类型ID</param>
        /// <param name="pairParameters">参数名，参数值对</param>
        /// <returns>包含参数信息的DbFamilyTypeParamV列表</returns>
        public List<DbFamilyTypeParamV> CreateTypeParams(string strFamilyTypeID, Dictionary<string, ParamValuePair> pairParameters)
        {
            List<DbFamilyTypeParamV> listParams = new List<DbFamilyTypeParamV>();
            // One result is made per dictionary entry, in the dictionary's enumeration order.
            // Definitions not named in the dictionary get no entry.
            foreach (KeyValuePair<string, ParamValuePair> pairParam in pairParameters)
            {
                // Keys are matched against DisplayName, and Find takes the first match if two
                // definitions share a name. An unknown key throws ArgumentException and the partly
                // built list is dropped.
                DbFamilyParamDef paramDef = this.Parameters.Find((p) => p.DisplayName == pairParam.Key);
                if (paramDef == null)
                {
                    throw new ArgumentException("参数 " + pairParam.Key + " 在定义中不存在");
                }
                DbFamilyTypeParamV tempParamV = new DbFamilyTypeParamV();
                tempParamV.ParamDef_ID = paramDef.ParamDef_ID;
                tempParamV.FamilyType_ID = strFamilyTypeID;
                tempParamV.Definition = paramDef;
                // A null pair means no value at all. Otherwise HasValue follows whether
                // StorageValue is set, and the value is kept as its ToString text (an int 3
                // becomes "3"). StorageValueString is copied as given.
                if (pairParam.Value == null)
                {
                    tempParamV.HasValue = false;
                    tempParamV.StorageValue = null;
                    tempParamV.StorageValueString = null;
                }
                else
                {
                    tempParamV.HasValue = pairParam.Value.StorageValue != null;
                    tempParamV.StorageValue = pairParam.Value.StorageValue == null ? null : pairParam.Value.StorageValue.ToString();
                    tempParamV.StorageValueString = pairParam.Value.StorageValueString;
                }
                listParams.Add(tempParamV);
            }
            return listParams;
        }

        #region IEquatable<DbFamily> Members

        public override bool Equals(object obj)
        {
            return Equals(obj as DbFamily);
        }

        public bool Equals(DbFamily other)
        {
            // Only Family_ID is compared, so two records with the same ID but different names or
            // versions are equal, and so are two records whose IDs are both null.
            if (other == null)
                return false;
            return this.Family_ID == other.Family_ID;
        }

        #endregion

        /// <summary>
        /// DisplayName is shown in lists.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing Family_ID, with 0 for a null ID.
            return Family_ID == null ? 0 : Family_ID.GetHashCode();
        }
    }
}
