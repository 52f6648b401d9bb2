/*
 * Holds the dimensions and four corner cuts of a web connection plate. NewData builds it from one
 * row of string fields, reusing the JointBoard helpers for thickness, material, mark and cuts.
 * GetData then reads those cuts, may derive a missing length from them, and sets FileName before
 * returning the values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using Zentanor.T3ptEntityData.DCPData;
using ZENTANOR.FrameSection;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 钢骨连接板（梁连接板）、腹板连接板类
    /// </summary>
    public class WebLinkBoard : JointBoard
    {
        /// <summary>
        /// Backing fields keep the raw parsed value, including zero; only the property getters
        /// substitute 1 for zero, while GetData tests the raw length directly.
        /// </summary>
        private double length = 0;
        private double height = 0;
        private double cutWidth = 0;
        private double cutHeight = 0;
        /// <summary>
        /// 长，X方向
        /// </summary>
        public double Length
        {
            get
            {
                // Exactly zero reads as 1, so an unset dimension never reaches callers as zero; a
                // negative value is returned unchanged.
                if (length.Equals(0))
                {
                    return 1;
                }
                else
                {
                    return length;
                }
            }
            set { length = value; }
        }
        /// <summary>
        /// 高，Y方向
        /// </summary>
        public double Height
        {
            get
            {
                if (height.Equals(0))
                {
                    return 1;
                }
                else
                {
                    return height;
                }
            }
            set { height = value; }
        }

        public bool Separate { get; set; }

        public double CutWidth
        {
            get
            {
                if (cutWidth.Equals(0))
                {
                    return 1;
                }
                else
                {
                    return cutWidth;
                }
            }
            set { cutWidth = value; }
        }

        public double CutHeight
        {
            get
            {
                if (cutHeight.Equals(0))
                {
                    return 1;
                }
                else
                {
                    return cutHeight;
                }
            }
            set { cutHeight = value; }
        }

        public bool IsExistsCut { get; set; }
        /// <summary>
        /// 左上角
        /// </summary>
        public SBeamEndCut UpperLeftCut { get; set; }
        /// <summary>
        /// 右上角
        /// </summary>
        public SBeamEndCut UpperRightCut { get; set; }
        /// <summary>
        /// 左下角
        /// </summary>
        public SBeamEndCut LowerLeftCut { get; set; }
        /// <summary>
        /// 右下角
        /// </summary>
        public SBeamEndCut LowerRightCut { get; set; }

        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            WebLinkBoard board = null;
            // Needs at least 15 fields, indexes 0 to 14; a shorter row yields null rather than a
            // partly filled board.
            if (values.Length > 14)
            {
                board = new WebLinkBoard();
                board.Id = values[0].ToInt();
                board.TypeId = GetTypeByStr(values[1]);
                // SetThick and SetMat return the board, so the result is reassigned before later
                // fields are set.
                board = SetThick(values[2], board, thickList);
                board = SetMat(values[3], board);
                board.Mark = GetMark(values[4].ToInt());
                board.Length = values[5].ToDouble();
                board.Height = values[6].ToDouble();
                board.Separate = values[7].ToBool();
                board.CutWidth = values[8].ToDouble();
                board.CutHeight = values[9].ToDouble();
                board.IsExistsCut = values[10].ToBool();
                board.UpperLeftCut = GetNewBeamEndCut(values[11]);
                board.UpperRightCut = GetNewBeamEndCut(values[12]);
                board.LowerLeftCut = GetNewBeamEndCut(values[13]);
                board.LowerRightCut = GetNewBeamEndCut(values[14]);
            }
            return board;
        }

        public override Dictionary<string, object> GetData()
        {
            // Each corner width is the sum of its cut's W1 and W2, so all four cuts must be
            // non-null here; W1 comes from the upper-right cut and W2 from the upper-left.
            double w1 = UpperRightCut.W1 + UpperRightCut.W2;
            double w2 = UpperLeftCut.W1 + UpperLeftCut.W2;
            // A zero or negative stored length is derived from the top cut widths plus 2: with
            // upper-right cuts 10 and 5 and upper-left 8 and 4, length becomes 15 + 12 + 2 = 29,
            // and the Length entry reports 29.
            if (length <= 0)
            {
                length = w1 + w2 + 2;
            }
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // FileName is assigned as a side effect of building the dictionary, not in NewData.
            FileName = "腹板连接板";
            dic.Add("W1", w1);
            dic.Add("H1", UpperRightCut.H);
            dic.Add("W2", w2);
            dic.Add("H2", UpperLeftCut.H);
            dic.Add("W3", LowerLeftCut.W1 + LowerLeftCut.W2);
            dic.Add("H3", LowerLeftCut.H);
            dic.Add("W4", LowerRightCut.W1 + LowerRightCut.W2);
            dic.Add("H4", LowerRightCut.H);
            // Height goes through the getter, so a stored zero is written as 1.
            dic.Add("Height", Height);
            dic.Add("Length", Length);
            dic.Add("Thick", Thick);
            return dic;
        }
    }
}
