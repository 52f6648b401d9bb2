/*
 * Parses text rows into data records. FileBaseData holds a lazily created string map with a
 * null-on-miss indexer, plus a NewData factory that subclasses override. FileThickData turns one
 * split row of the plate thickness library into an Id, a name and a thickness. NewData does not
 * read the instance's own state, so any instance can build records. A list of these records is
 * what JointBase.SetThick searches by Id.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.DotNetDll.Geometry;
using System.Windows.Forms;
using Zentanor.T3ptEntityData.Data;
namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 文件基础数据
    /// </summary>
    public class FileBaseData
    {
        /// <summary>
        /// 类型
        /// </summary>
        public BusinessDeal.CommonClass.EntityType TypeId { get; set; }
        /// <summary>
        /// Backing field for Values; it stays null until Values is first read or set.
        /// </summary>
        private Dictionary<string, string> values;
        /// <summary>
        /// 构件文件基础类型
        /// </summary>
        public Dictionary<string, string> Values
        {
            get
            {
                // Created on first read, so Values and the indexer never see a null map unless
                // null is assigned through the setter.
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                }
                return values;
            }
            set
            {
                values = value;
            }
        }
        /// <summary>
        /// 如果有就返回对应的key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string this[string key]
        {
            get
            {
                // The ContainsKey check makes a missing key return null instead of throwing
                // KeyNotFoundException.
                if (Values.ContainsKey(key))
                {
                    return Values[key];
                }
                return null;
            }
        }
        /// <summary>
        /// 用户创建一个新的类型
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public virtual FileBaseData NewData(string[] values)
        {
            // The base factory ignores its input and returns an empty record. Only the override
            // parses fields.
            return new FileBaseData();
        }
    }

    /// <summary>
    /// T3钢板库信息
    /// </summary>
    public class FileThickData : FileBaseData 
    {
        /// <summary>
        /// iNO
        /// </summary>
        private static string iNO = "iNO";
        /// <summary>
        /// NAME
        /// </summary>
        private static string name = "NAME";
        /// <summary>
        /// thickValue
        /// </summary>
        private static string thickValue = "Thick Value";
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        private double thick;
        /// <summary>
        /// 厚度
        /// </summary>
        public double Thick
        {
            // A stored 0 reads back as 10, so an explicit zero thickness can't be kept. For
            // example, a row "3 x 0" gives a Thick of 10.
            get { return thick.Equals(0) ? 10 : thick; }
            set { thick = value;  } 
        }
        /// <summary>
        /// 用户创建一个新的类型
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public override FileBaseData NewData(string[] values)
        {
            FileThickData data = null;
            // Rows with fewer than three fields give null, and callers must check for it. Fields
            // past the third are ignored.
            if (values.Length >= 3)
            {
                data = new FileThickData();
                data.Id = Convert.ToInt32(values[0]);
                data.Name = values[1];
                data.Thick = Convert.ToDouble(values[2]);
            }
            return data;
        }
    }
}
