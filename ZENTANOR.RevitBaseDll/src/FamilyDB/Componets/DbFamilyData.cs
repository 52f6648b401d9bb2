/*
 * Holds one family record's fields as strings and normalizes some of them as they are set or read.
 * The two date setters parse their input and store it in one fixed text format. HistoryCount
 * always reads back as an integer string, IsLocked turns the Locked text into a bool, and
 * OperCnName never reads back empty. FullPictureSm and FullPicture2d build image paths from
 * SavePath and the relative picture paths, and add the local library root only when the inherited
 * XDataType is XDataTypes.Local.
 */
using System;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 族构件类
    /// </summary>
    public class DbFamilyData : DbFamily
    {

        /// <summary>
        /// 族类别ID
        /// </summary>
        public string Class_ID { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 操作员ID。。。
        /// </summary>
        public string OperUsrID { get; set; }
        /// <summary>
        /// Backing store for OperDate; it holds either null or text already in the yyyy-MM-dd
        /// HH:mm:ss form.
        /// </summary>
        private string m_OperDate;
        /// <summary>
        /// 操作日期
        /// </summary>
        public string OperDate
        {
            set
            {
                if (value != null && value.Length > 0)
                {
                    // Convert.ToDateTime parses with the current culture and throws
                    // FormatException on text it cannot read, so a bad date makes the assignment
                    // fail instead of being stored.
                    DateTime Time = Convert.ToDateTime(value);
                    // The format has no fractional seconds, so two inputs that differ only in
                    // milliseconds are stored as the same text.
                    m_OperDate = Time.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    // Null and empty input are both stored as null, so the getter never returns an
                    // empty string.
                    m_OperDate = null;
                }
            }
            get { return m_OperDate; }
        }
        /// <summary>
        /// 更新人ID
        /// </summary>
        public string UpdateUsrID { get; set; }
        private string m_UpdateDate;
        /// <summary>
        /// 更新日期
        /// </summary>
        public string UpdateDate
        {
            set
            {
                if (value != null && value.Length > 0)
                {
                    // Parses and reformats the same way as OperDate; an unparsable value throws
                    // out of the setter.
                    DateTime Time = Convert.ToDateTime(value);
                    m_UpdateDate = Time.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    m_UpdateDate = null;
                }
            }
            get { return m_UpdateDate; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 类别名称
        /// </summary>
        public string ClassName { get; set; }
        /// <summary>
        /// Keeps whatever was assigned without checking it; the getter does the normalizing.
        /// </summary>
        private string m_HistoryCount =string.Empty;
        /// <summary>
        /// 历史数量
        /// </summary>
        public string HistoryCount
        {
            set
            {
                m_HistoryCount = value;
            }
            get
            {
                int IntValue;
                if (m_HistoryCount == null)
                {
                    // The getter writes back to the field, turning a stored null into an empty
                    // string.
                    m_HistoryCount = string.Empty;
                }
                // Returns the integer in its plain form: " 12" reads back as "12", while empty,
                // null, "abc" or a value beyond the Int32 range all read back as "0".
                if (Int32.TryParse(m_HistoryCount, out IntValue))
                {
                    return IntValue.ToString();
                }
                return "0";
            }
        }
        /// <summary >SrcFamily_ID</summary>
        public string SrcFamily_ID { get; set; }
        /// <summary>XData的类型，用于区别公共族库和私有族库
        /// 0=公共族库，1=私有族库，2=本地族库</summary>
        public string DbXDataType { get; set; }


        /// <summary>下载次数，以下摄的次数为准</summary>
        public string DownloadTimes { get; set; }

        #region 行锁定字段
        /// <summary>是否锁定，1=锁定，0=未锁定</summary>
        public string Locked { get; set; }
        /// <summary>true=锁定，false=未锁定</summary>
        public bool IsLocked
        {
            get
            {
                // Only the exact text "1" counts as locked; "0", null, " 1" or "true" all give
                // false.
                if ((this.Locked != null )&& (this.Locked == "1"))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>锁定时的系统时间，精确到毫秒</summary>
        public string BeginTime { get; set; }
        /// <summary>锁定人的ID</summary>
        public string LockUsrID { get; set; }
        /// <summary>锁定备注</summary>
        public string LockedRemark { get; set; }

        #endregion

        private string m_OperCnName = string.Empty;
        /// <summary>追加操作人姓名，避免修改时显示为空</summary>
        public string OperCnName
        {
            get
            {
                if (m_OperCnName==null  || m_OperCnName.Length <= 0)
                {
                    // A null or empty name reads back as this fixed placeholder, so display code
                    // never gets an empty name even though the stored value stays empty.
                    return "某某";
                }
                return m_OperCnName;
            }
            set 
            {
                m_OperCnName = value;
            }
        }
        /// <summary>保存族文件所在的物理磁盘路径</summary>
        public string SavePath { get; set; }

        
        /// <summary>相对路径。小缩略图 </summary>
        public string PictureSm { get; set; }
        /// <summary>相对路径。其中大图不需要</summary>
        public string Picture2d { get; set; }

        public string FullPictureSm
        {
            get
            {
                try
                {
                    // XDataType and XDataTypes come from the base type; for the local kind,
                    // SavePath combined with PictureSm is treated as relative and placed under
                    // AppBaseInfo.AppLocalDbFamilyFilePath.
                    if (XDataType==XDataTypes.Local)
                    {
                        string RelativePath = PubMethod.Combine(SavePath, PictureSm);
                        return PubMethod.Combine(AppBaseInfo.AppLocalDbFamilyFilePath, RelativePath);
                    }
                    return PubMethod.Combine(SavePath, PictureSm);
                }
                catch
                {
                    // Any exception while building the path gives an empty string instead of
                    // reaching the caller.
                    return "";
                }
            }
        }


        public string FullPicture2d
        {
            get
            {
                try
                {
                    // Follows the same rule as FullPictureSm, applied to Picture2d.
                    if (XDataType==XDataTypes.Local)
                    {
                        string RelativePath = PubMethod.Combine(SavePath, Picture2d);
                        return PubMethod.Combine(AppBaseInfo.AppLocalDbFamilyFilePath, RelativePath);
                    }
                    return PubMethod.Combine(SavePath, Picture2d );
                }
                catch
                {
                    return "";
                }
            }
        }
    }
}
