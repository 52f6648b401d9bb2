/*
 * Parses a horizontal stiffening rib at a column foot from one split text record and turns it into
 * named values for a raw material list. NewData maps fixed field positions, with JointBase helpers
 * resolving type, thickness, material, mark and the two corner cuts. GetData flattens the sizes
 * and each cut's W1 and H into one dictionary.
 */
using System.Collections.Generic;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 柱脚水平加劲肋
    /// </summary>
    public class ColumnFootHStiffnessRib : JointBoard
    {
        /// <summary>
        /// 加劲肋宽
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// 加劲肋高
        /// </summary>
        public double Length { get; set; }

        /// <summary>
        /// 左上角切
        /// </summary>
        public SBeamEndCut UpperLeftCut { get; set; }

        /// <summary>
        /// 左下角切
        /// </summary>
        public SBeamEndCut LowerLeftCut { get; set; }

        /// <summary>
        /// 设置柱脚水平加劲肋
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            ColumnFootHStiffnessRib item = null;
            // Needs at least nine fields, indexes 0 to 8; any shorter record yields null.
            if (values.Length > 8)
            {
                item = new ColumnFootHStiffnessRib();
                int iNO = values[0].ToInt();
                JointType iTP = GetTypeByStr(values[1]);
                item = JointBase.SetThick(values[2], item, thickList);
                item = JointBase.SetMat(values[3], item);
                int iPOS = values[4].ToInt();
                double dW = values[5].ToDouble();
                double dL = values[6].ToDouble();
                // Fields 7 and 8 are each parsed into a corner cut by GetNewBeamEndCut, upper left
                // first.
                var upperLeftCut = JointBase.GetNewBeamEndCut(values[7]);
                var lowerLeftCut = JointBase.GetNewBeamEndCut(values[8]);

                item.Id = iNO;
                item.TypeId = iTP;
                item.Mark = JointBase.GetMark(iPOS);
                item.Width = dW;
                item.Length = dL;
                item.UpperLeftCut = upperLeftCut;
                item.LowerLeftCut = lowerLeftCut;
            }
            return item;
        }

        /// <summary>
        /// 生成原材料清单用的数据
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, object> GetData()
        {
            // The W1/H1 keys come from the upper left cut and W2/H2 from the lower left cut, so
            // the pairing follows the order in which NewData stored them.
            var dic = new Dictionary<string, object>();
            // Set as a side effect, so FileName holds this label only after GetData has been
            // called.
            this.FileName = "柱脚水平加劲肋";
            dic.Add("Width", this.Width);
            dic.Add("Length", this.Length);
            dic.Add("Thick", this.Thick);
            dic.Add("W1", this.UpperLeftCut.W1);
            dic.Add("H1", this.UpperLeftCut.H);
            dic.Add("W2", this.LowerLeftCut.W1);
            dic.Add("H2", this.LowerLeftCut.H);
            return dic;
        }
    }
}
