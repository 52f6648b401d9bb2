/*
 * Turns one parsed row of string fields into a cushion-board joint object and exposes its size as
 * the parameter set for the family named 衬板.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 衬板
    /// </summary>
    public class Cushion : JointBoard
    {
        public double Angle { get; set; }
        public double Width { get; set; }

        public double Length { get; set; }
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            Cushion item = null;
            // Rows with fewer than eight fields return null; fields are read in the order id,
            // type, thickness, material, mark index, angle, width, length.
            if (values.Length > 7)
            {
                item = new Cushion();
                item.Id = values[0].ToInt();
                item.TypeId = JointBase.GetTypeByStr(values[1]);
                // item is reassigned from the values SetThick and SetMat return before the
                // remaining fields are set.
                item = SetThick(values[2], item, thickList);
                item = SetMat(values[3], item);
                item.Mark = GetMark(values[4].ToInt());
                item.Angle = values[5].ToDouble();
                item.Width = values[6].ToDouble();
                item.Length = values[7].ToDouble();
            }
            return item;
        }
        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // FileName is set on every call, and Length is exposed under the key Height.
            this.FileName = "衬板";
            dic.Add("Width", Width);
            dic.Add("Height", Length);
            dic.Add("Thick", Thick);
            return dic;
        }
    }
}
