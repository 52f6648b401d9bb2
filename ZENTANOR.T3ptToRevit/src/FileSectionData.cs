/*
 * Parses one section record into an id, a type string, a shape number and a list of numeric
 * parameters. The parameters are exposed through a Param list that is created on first read, so
 * reading it never returns null.
 */
using System;
using System.Collections.Generic;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 截面数据
    /// </summary>
    public class FileSectionData:FileBaseData
    {
        public static string S_iNO = "iNO";
        public static string S_Type = "TYPE";
        public static string S_Shape = "Shape";
        public static string S_D1 = "D1";
        public static string S_D2 = "D2";
        public static string S_D3 = "D3";
        public static string S_D4 = "D4";
        public static string S_D5 = "D5";
        public static string S_D6 = "D6";
        public static string S_D7 = "D7";
        public static string S_D8 = "D8";
        public static string S_D9 = "D9";
        public static string S_D10 = "D10";

        public int Id
        {
            get;
            set;
        }

        public string TypeId
        {
            get;
            set;
        }

        public int Shape
        {
            get;
            set;
        }
        private List<double> param=null;
        public List<double> Param 
        {
            get {
                // Reading Param on a fresh object returns an empty list rather than null, and
                // after Param is set to null the next read creates a new empty list.
                if (param==null)
                {
                    param=new List<double>();
                }
                return param;
            }
            set {
                 param = value;
            }
        }

        public override FileBaseData NewData(string[] values)
        {
            FileSectionData data = new FileSectionData();
            // Fields 0 to 2 are read without a length check, so a record with fewer than three
            // fields throws IndexOutOfRangeException.
            data.Id = Convert.ToInt32(values[0]);
            data.TypeId = values[1];
            data.Shape = Convert.ToInt32(values[2]);
            List<double> _list = new List<double>();
            // The loop starts at index 2, so the shape value is also the first entry of Param;
            // fields 7, H, 3, 0, 150 give the list 3, 2.0, 150, since each exact 0 is stored as
            // 2.0.
            for (int i = 2; i < values.Length; i++)
            {
                if (values[i].Trim().Equals("0"))
                {
                    _list.Add(2.0);//0表示 暂时不知道是什么拖过来
                }
                else
                {
                    _list.Add(Convert.ToDouble(values[i]));
                }
            }
            data.Param = _list;
            return data;
        }
       
    }
}
