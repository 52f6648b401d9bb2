/*
 * Holds the data for one small rib as plain get/set properties with no checks, so each field keeps
 * whatever the caller last assigned, and the string and list fields start as null.
 */
using System.Collections.Generic;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    /// <summary>
    /// 单根小肋的肋兰信息
    /// </summary>
    public  class XiaoBeilengData
    {
        /// <summary>
        /// Number and PostionNumber read as 0 until assigned.
        /// </summary>
        private int number;
        /// <summary>
        /// 小肋的编号
        /// </summary>
        public int Number
        {
            get { return number; }
            set { number = value; }
        }
        private int postionNumber;
        /// <summary>
        /// 序号
        /// </summary>
        public int PostionNumber
        {
            get { return postionNumber; }
            set { postionNumber = value; }
        }
        private string postionName;
        /// <summary>
        /// 小肋编号
        /// </summary>
        public string PostionName
        {
            get { return postionName; }
            set { postionName = value; }
        }
        private string strSpace;
        /// <summary>
        /// 搭接位置
        /// </summary>
        public string StrSpace
        {
            get { return strSpace; }
            set { strSpace = value; }
        }
        /// <summary>
        /// Not initialized, so Space is null until set; the setter keeps the caller's list
        /// reference, so later edits to that list show through this object.
        /// </summary>
        private List<double> space;
        /// <summary>
        /// 第几根小肋的高度
        /// </summary>
        public List<double> Space
        {
            get { return space; }
            set { space = value; }
        }
        private string xiaoType;
        /// <summary>
        /// 第几组小肋
        /// </summary>
        public string XiaoType
        {
            get { return xiaoType; }
            set { xiaoType = value; }
        }

    }
}
