/*
 * Builds a flange link board from a split text row and turns its sizes into a named dictionary of
 * positive values. Dimension getters replace unset or too-small values with minimum defaults.
 * GetData reads through those getters, so a record with nothing set still yields usable sizes.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit
{
    public class FlangeLinkBoard : JointBoard
    {
        private double length1;
        private double length2;
        private double length3;
        private double width1;
        private double width3;
        public double Angle { get; set; }
        public bool TaperedSection { get; set; }
        /// <summary>
        /// Zero reads as 2, but a negative value is returned as is; GetData then takes its absolute
        /// value.
        /// </summary>
        public double Length1
        {
            get
            {
                if (length1.Equals(0)) return 2;
                return length1;
            }
            set { length1 = value; }
        }
        /// <summary>
        /// Anything below 1, negative values included, reads as 1. Likewise Length3 below 2 reads
        /// as 2, so a stored 1.5 comes back as 2.
        /// </summary>
        public double Length2
        {
            get
            {
                if (length2.Equals(0) || length2 < 1) return 1;
                return length2;
            }
            set { length2 = value; }
        }
        public double Length3
        {
            get
            {
                if (length3.Equals(0) || length3 < 2) return 2;
                return length3;
            }
            set { length3 = value; }
        }
        public double Width1
        {
            get
            {
                if (width1.Equals(0)) return 1;
                return width1;
            }
            set { width1 = value; }
        }

        public double Width3
        {
            get
            {
                if (width3.Equals(0)) return 1;
                return width3;
            }
            set { width3 = value; }
        }
        public SBeamEndCut UpperLeftCut { get; set; }
        public SBeamEndCut LowerLeftCut { get; set; }

        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            FlangeLinkBoard data = null;
            // Needs at least 15 values. Indices 5 and 6 are skipped, and Angle is not read from
            // the row. SetThick and SetMat return the board, which replaces data.
            if (values.Length > 14)
            {
                data = new FlangeLinkBoard();
                data.Id = values[0].ToInt();
                data.TypeId = GetTypeByStr(values[1]);
                data = SetThick(values[2], data, thickList);
                data = SetMat(values[3], data);
                data.Mark = GetMark(values[4].ToInt());
                data.TaperedSection = values[7].ToBool();
                data.Length1 = values[8].ToDouble();
                data.Length2 = values[9].ToDouble();
                data.Length3 = values[10].ToDouble();
                data.Width1 = values[11].ToDouble();
                data.Width3 = values[12].ToDouble();
                data.UpperLeftCut = GetNewBeamEndCut(values[13]) ;
                data.LowerLeftCut = GetNewBeamEndCut(values[14]) ;
            }
            return data;
        }

        /// <summary>
        /// Also sets FileName as a side effect. Each size goes through its defaulting getter before
        /// Math.Abs, so an unset Length1 gives 2 and a stored -3 gives 3.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, object> GetData()
        {
            System.Collections.Generic.Dictionary<string, object> data = new System.Collections.Generic.Dictionary<string, object>();
            this.FileName = "翼缘连接板";
            data.Add("Length1", Math.Abs(Length1));
            data.Add("Length2", Math.Abs(Length2));
            data.Add("Length3", Math.Abs(Length3));
            data.Add("Width1", Math.Abs(Width1));
            data.Add("Width3", Math.Abs(Width3));
            data.Add("Thick", Math.Abs(Thick));
            return data;
        }
    }
}
