/*
 * Parses a stiffener plate record into a StiffenBoard. Thickness and material are set through the
 * inherited SetThick and SetMat helpers, and four corner notches are read as beam end cuts.
 * GetData then picks the family by the plate length and returns the plate size and the width and
 * height of each notch, keyed by notch number.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 加劲板
    /// 例子：C:3;15;19.0;0;0.0;6;1;0.0000t->0.9085tX0;400;430;0;0;100;0;0;0.0
    /// </summary>
    public class StiffenBoard : JointBoard
    {
        public ZentanorXYZ Center { get; set; }//中心点

        public string MarkCategory { get; set; }//板子分类

        public double Width { get; set; }//宽

        public double Length { get; set; }//长

        public SBeamEndCut UpperLeftCut { get; set; }//第3槽裁剪

        public SBeamEndCut UpperRightCut { get; set; }//第1槽裁剪

        public SBeamEndCut LowerLeftCut { get; set; }//第4槽裁剪

        public SBeamEndCut LowerRightCut { get; set; }//第2槽裁剪

        /// <summary>
        /// Needs at least thirteen fields, else returns null. The results of SetThick and SetMat
        /// are assigned back to board, so later steps use whatever object they return. Field 4 is
        /// not read.
        /// </summary>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            StiffenBoard board = null;
            if (values.Length > 12)
            {
                board = new StiffenBoard();
                board.Id = values[0].ToInt(); ;
                board.TypeId = GetTypeByStr(values[1]);
                board = SetThick<StiffenBoard>(values[2], board, thickList);
                board = SetMat<StiffenBoard>(values[3], board);
                board.Mark = GetMark(values[5].ToInt());
                board.MarkCategory = values[6];
                board.Width = values[7].ToDouble();
                board.Length = values[8].ToDouble();//长
                // Fields 9 to 12 feed the upper-left, upper-right, lower-left and lower-right
                // cuts, which the property comments tie to notches 3, 1, 4 and 2.
                board.UpperLeftCut = GetNewBeamEndCut(values[9]);
                board.UpperRightCut = GetNewBeamEndCut(values[10]);
                board.LowerLeftCut = GetNewBeamEndCut(values[11]);
                board.LowerRightCut = GetNewBeamEndCut(values[12]);
            }
            return board;
        }

        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // An exact length of 0.0 selects the round stiffener family; any other length, however
            // small, uses the regular plate family. Both branches send the same keys.
            if (Length.Equals(0.0))
            {
                FileName = "圆形加劲板";
                dic.Add("Length", Length);//加劲板长度00
                dic.Add("Width", Width);//加劲板高度640
                dic.Add("Thick", Thick);//加劲板厚度20
                // Each notch gives its W1 as width and H as height. The key numbers follow notch
                // numbers, not property order, so W3/H3 come from UpperLeftCut and W1/H1 from
                // UpperRightCut.
                dic.Add("W3", UpperLeftCut.W1);//缺口宽度3
                dic.Add("H3", UpperLeftCut.H);//缺口高度3
                dic.Add("W4", LowerLeftCut.W1);//缺口宽度4
                dic.Add("H4", LowerLeftCut.H);//缺口高度4
                dic.Add("W1", UpperRightCut.W1);//缺口宽度1
                dic.Add("H1", UpperRightCut.H);//缺口高度1
                dic.Add("W2", LowerRightCut.W1);//缺口宽度2
                dic.Add("H2", LowerRightCut.H);//缺口高度2
            }
            else
            {
                FileName = "加劲板";
                dic.Add("Length", Length);//加劲板长度00
                dic.Add("Width", Width);//加劲板高度640
                dic.Add("Thick", Thick);//加劲板厚度20
                dic.Add("W3", UpperLeftCut.W1);//缺口宽度3
                dic.Add("H3", UpperLeftCut.H);//缺口高度3
                dic.Add("W4", LowerLeftCut.W1);//缺口宽度4
                dic.Add("H4", LowerLeftCut.H);//缺口高度4
                dic.Add("W1", UpperRightCut.W1);//缺口宽度1
                dic.Add("H1", UpperRightCut.H);//缺口高度1
                dic.Add("W2", LowerRightCut.W1);//缺口宽度2
                dic.Add("H2", LowerRightCut.H);//缺口高度2
            }
            return dic;
        }
    }
}
