/*
 * Builds a VerticalBoard from one split text record, reading id, type, thickness, material, mark,
 * width and height by position, and GetData hands width, height and thickness back keyed by name.
 */
using System.Collections.Generic;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit
{
    public class VerticalBoard : JointBoard
    {
        /// <summary>
        /// 长度
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// 宽
        /// </summary>
        public double Height { get; set; }

        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            VerticalBoard o = null;
            // Records with fewer than seven fields give null. SetThick and SetMat return the
            // board, which then replaces o.
            if (values.Length > 6)
            {
                o = new VerticalBoard();
                o.Id = values[0].ToInt();
                o.TypeId = GetTypeByStr(values[1]);
                o = SetThick(values[2], o, thickList);
                o = SetMat(values[3], o);
                o.Mark = GetMark(values[4].ToInt());
                o.Width = values[5].ToDouble();
                o.Height = values[6].ToDouble();
            }
            return o;
        }

        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            // GetData also sets FileName to "竖板" as a side effect.
            FileName = "竖板";
            data.Add("Width", Width);
            data.Add("Height", Height);
            data.Add("Thick", Thick);
            return data;
        }
    }
}
