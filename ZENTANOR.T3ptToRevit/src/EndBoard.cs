/*
 * Parses a brace end plate from one split text record and returns its dimensions for a raw
 * material list. NewData reads fields at fixed positions and relies on JointBase helpers for type,
 * thickness against thickList, material, mark and the two lower corner cuts. GetData puts width,
 * height, thickness and each cut's W1 and H into a dictionary and sets FileName.
 */
using System.Collections.Generic;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 支撑端板类
    /// </summary>
    public class EndBoard : JointBoard
    {
        /// <summary>
        /// 节点板高度
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// 节点板宽度
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// 左下角切
        /// </summary>
        public SBeamEndCut LowerLeftCut { get; set; }

        /// <summary>
        /// 右下角切
        /// </summary>
        public SBeamEndCut LowerRightCut { get; set; }

        /// <summary>
        /// 设置端板
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            EndBoard item = null;
            // Records with fewer than nine fields, indexes 0 to 8, give null instead of a plate.
            if (values.Length > 8)
            {
                item = new EndBoard();
                int iNO = values[0].ToInt();
                JointType iTP = JointBase.GetTypeByStr(values[1]);
                item = JointBase.SetThick(values[2], item, thickList);
                item = JointBase.SetMat(values[3], item);
                int iPOS = values[4].ToInt();
                // Height is read before width, field 5 then field 6, the reverse of the order in
                // which GetData writes them.
                double dHeight = values[5].ToDouble();
                double dWidth = values[6].ToDouble();
                // Field 7 becomes the lower left cut and field 8 the lower right cut; GetData
                // reports them as W1/H1 and W2/H2 respectively.
                SBeamEndCut lowerLeftCut = JointBase.GetNewBeamEndCut(values[7]);
                SBeamEndCut lowerRightCut = JointBase.GetNewBeamEndCut(values[8]);

                item.Id = iNO;
                item.TypeId = iTP;
                item.Mark = JointBase.GetMark(iPOS);
                item.Height = dHeight;
                item.Width = dWidth;
                item.LowerLeftCut = lowerLeftCut;
                item.LowerRightCut = lowerRightCut;
            }
            return item;
        }

        /// <summary>
        /// 生成原材料清单用的数据
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, object> GetData()
        {
            var dic = new Dictionary<string, object>();
            // FileName gets its label only when GetData runs, not when the plate is parsed.
            this.FileName = "支撑端板";
            dic.Add("Width", this.Width);
            dic.Add("Height", this.Height);
            dic.Add("Thick", this.Thick);
            dic.Add("W1", this.LowerLeftCut.W1);
            dic.Add("H1", this.LowerLeftCut.H);
            dic.Add("W2", this.LowerRightCut.W1);
            dic.Add("H2", this.LowerRightCut.H);
            return dic;
        }
    }
}
