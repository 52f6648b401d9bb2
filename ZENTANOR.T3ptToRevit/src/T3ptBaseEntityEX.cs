/*
 * Defines joint-part data types that are filled from split text records, with dimension properties
 * that report fallback values when unset. Both boards' NewData read a record only when it has at
 * least seven fields: id, type, thickness looked up in thickList, material, mark code, width and
 * length. Otherwise they return null. FlangeBoltLinkBoard also exposes its dimensions as a
 * name-to-value map through GetData, while SBeamEndCut only holds end-cut dimensions.
 */
using System;
using System.Collections.Generic;

using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 主次梁堵板
    /// </summary>
    public class MainSubBeamCoverBoard : JointBoard
    {
        public double Width { get; set; }

        public double Length { get; set; }

        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            MainSubBeamCoverBoard item = null;
            // Fields beyond index 6 are ignored. SetThick and SetMat return an item that is
            // reassigned, and the later assignments apply to that returned item.
            if (values.Length > 6)
            {
                item = new MainSubBeamCoverBoard();
                item.Id = values[0].ToInt();
                item.TypeId = JointBase.GetTypeByStr(values[1]);
                item = JointBase.SetThick<MainSubBeamCoverBoard>(values[2], item, thickList);
                item = JointBase.SetMat<MainSubBeamCoverBoard>(values[3], item);
                item.Mark=JointBase.GetMark(values[4].ToInt());
                item.Width = values[5].ToDouble();
                item.Length = values[6].ToDouble();
            }
            return item;
        }
    }

    /// <summary>
    /// 法兰连接板
    /// </summary>
    public class FlangeBoltLinkBoard : JointBoard
    {
        /// <summary>
        /// Zero means unset, and the getters then report 1.0: a width of 0 reads as 1.0, while 0.5
        /// reads as 0.5.
        /// </summary>
        double width, length;
        public double Width
        {
            get
            {
                if (width.Equals(0))
                {
                    return 1.0;
                }
                return width;
            }
            set { width = value; }
        }

        public double Length
        {
            get
            {
                if (length.Equals(0))
                {
                    return 1.0;
                }
                return length;
            }
            set { length = value; }
        }

        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            FlangeBoltLinkBoard item = null;
            if (values.Length > 6)
            {
                item = new FlangeBoltLinkBoard();
                item.Id = values[0].ToInt();
                item.TypeId = JointBase.GetTypeByStr(values[1]);
                item = JointBase.SetThick<FlangeBoltLinkBoard>(values[2], item, thickList);
                item = JointBase.SetMat<FlangeBoltLinkBoard>(values[3], item);
                item.Mark = JointBase.GetMark(values[4].ToInt());
                item.Width = values[5].ToDouble();
                item.Length = values[6].ToDouble();
            }
            return item;
        }

        /// <summary>
        /// Sets FileName as a side effect and returns the getter values, so a zero width or length
        /// is exported as 1.0.
        /// </summary>
        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            FileName = "翼缘螺栓连接板";
            dict.Add("Length", Length);
            dict.Add("Width", Width);
            dict.Add("Thick", Thick);
            return dict;
        }
    }

    /// <summary>
    /// 端部切角
    /// </summary>
    public class SBeamEndCut
    {
        /// <summary>
        /// Backing fields for properties that replace unset values. W1 to W3 read 1.0 only when
        /// exactly zero, and ArcRadius reads 40.0 when zero.
        /// </summary>
        double m_W1, m_W2, m_W3, m_H, arcRadius;

        public int CutShape { get; set; }//端部切角形状

        public double W1
        {
            get
            {
                if (m_W1.Equals(0))
                {
                    return 1.0;
                }
                return m_W1;
            }
            set { m_W1 = value; }
        }

        public double W2
        {
            get
            {
                if (m_W2.Equals(0))
                {
                    return 1.0;
                }
                return m_W2;
            }
            set { m_W2 = value; }
        }

        public double W3
        {
            get
            {
                if (m_W3.Equals(0))
                {
                    return 1.0;
                }
                return m_W3;
            }
            set { m_W3 = value; }
        }

        public double H
        {
            get
            {
                // Unlike the widths, any value below 1.0 reads as 1.0, negatives included. For
                // example, H set to 0.5 gives 1.0, while W1 set to -2 stays -2.
                if (m_H < 1.0)
                {
                    return 1.0;
                }
                return m_H;
            }
            set { m_H = value; }
        }

        public double ArcRadius
        {
            get
            {
                if (arcRadius.Equals(0))
                {
                    return 40.0;
                }
                return arcRadius;
            }
            set { arcRadius = value; }
        }
    }
}
