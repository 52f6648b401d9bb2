/*
 * Plain record of a file server's type, address, storage path, type code, flag and database
 * number, with text fields stored as given. OperDate is the only member with logic: its setter
 * parses any non-empty text as a date and stores it as "yyyy-MM-dd HH:mm:ss", clears it on null or
 * empty, and throws FormatException for text that is not a date.
 */
using System;
using Autodesk.Revit.DB;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 数据库服务器数据类
    /// </summary>
    public class DbServerData
    {
        /// <summary>
        /// 文件服务器类型
        /// </summary>
        public string Server_ID { get; set; }

        /// <summary>
        /// 文件服务器IP地址
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// 文件服务器存储路径
        /// </summary>
        public string SavePath { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string XType { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Flag { get; set; }

        /// <summary>
        /// 数据库编号
        /// </summary>
        public string Usr_ID { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string OperDate
        {
            get
            {
                return m_OperDate;
            }
            set
            {
                if (value != null && value.Length > 0)
                {
                    m_OperDate = Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    m_OperDate = null;
                }
            }
        }
        private string m_OperDate;
    }
}
