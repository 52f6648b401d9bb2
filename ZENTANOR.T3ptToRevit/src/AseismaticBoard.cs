/*
 * Builds an anti-seismic flange cover plate from one split text record and exposes its dimensions
 * for a material list. NewData reads fixed field positions, hands thickness and material lookup to
 * JointBase helpers, and returns null for short records. GetData then labels the plate through
 * FileName and returns its sizes keyed by name.
 */
using System.Collections.Generic;
using ZENTANOR.DotNetDll;
namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 抗震翼缘盖板
    /// </summary>
    public class AseismaticBoard : JointBoard
    {
        /// <summary>
        /// 与水平夹角
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        /// 布置上部
        /// </summary>
        public bool IsTop { get; set; }

        /// <summary>
        /// 渐变截面
        /// </summary>
        public bool TaperedSection { get; set; }

        /// <summary>
        /// 盖板长度1
        /// </summary>
        public double Length1 { get; set; }

        /// <summary>
        /// 盖板长度2
        /// </summary>
        public double Length2 { get; set; }

        /// <summary>
        /// 盖板宽度1
        /// </summary>
        public double Width1 { get; set; }

        /// <summary>
        /// 盖板宽度2
        /// </summary>
        public double Width2 { get; set; }

        /// <summary>
        /// 设置抗震翼缘盖板
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            // Stays null unless the record has at least twelve fields, indexes 0 to 11, so callers
            // must handle a null result for short lines.
            AseismaticBoard item = null;
            if (values.Length > 11)
            {
                item = new AseismaticBoard();
                int iNO = values[0].ToInt();
                JointType iTP = GetTypeByStr(values[1]);
                // Thickness is resolved against thickList and the returned object replaces item,
                // so the later assignments go to whatever SetThick hands back.
                item = JointBase.SetThick(values[2], item, thickList);
                item = JointBase.SetMat(values[3], item);
                int iPOS = values[4].ToInt();
                double dAngle = values[5].ToDouble();
                bool isTop = values[6].ToBool();
                bool taperedSection = values[7].ToBool();
                double dL1 = values[8].ToDouble();
                double dL2 = values[9].ToDouble();
                double dW1 = values[10].ToDouble();
                double dW2 = values[11].ToDouble();

                item.Id = iNO;
                item.TypeId = iTP;
                // The position code from field 4 is not stored directly; GetMark turns it into the
                // Mark.
                item.Mark = JointBase.GetMark(iPOS);
                item.Angle = dAngle;
                item.IsTop = isTop;
                item.TaperedSection = taperedSection;
                item.Length1 = dL1;
                item.Length2 = dL2;
                item.Width1 = dW1;
                item.Width2 = dW2;
            }
            return item;
        }

        /// <summary>
        /// Only the two lengths, the two widths and the thickness go into the dictionary; Angle,
        /// IsTop and TaperedSection are not included. The keys are fixed strings that consumers
        /// look up by name.
        /// </summary>
        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // FileName is assigned here rather than in NewData, so it carries this label only once
            // GetData has run.
            this.FileName = "抗震翼缘盖板";
            dic.Add("Length1", this.Length1);
            dic.Add("Length2", this.Length2);
            dic.Add("Width1", this.Width1);
            dic.Add("Width2", this.Width2);
            dic.Add("Thick", this.Thick);
            return dic;
        }
    }
}
