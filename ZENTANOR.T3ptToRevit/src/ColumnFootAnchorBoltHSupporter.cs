/*
 * Builds a column-foot anchor bolt support bracket from one split text record, and turns it back
 * into named parameters. NewData fills the entity only when the record has enough fields. GetData
 * sets FileName, then returns Length, Width and Thick together with four constant values.
 */
using System.Collections.Generic;

using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit
{
    public class ColumnFootAnchorBoltHSupporter : JointBoard
    {
        /// <summary>
        /// 宽
        /// </summary>
        public double Width { get; set; }
        /// <summary>
        /// 长
        /// </summary>
        public double Length { get; set; }
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            ColumnFootAnchorBoltHSupporter entity = new ColumnFootAnchorBoltHSupporter();
            // At least seven fields are needed, because index 6 is read; a shorter record returns
            // a new entity left at its defaults, never null.
            if (values.Length > 6)
            {
                entity.Id = values[0].ToInt();
                entity.TypeId = JointBase.GetTypeByStr(values[1]);
                // The entities returned by SetThick and SetMat are assigned back, so later steps
                // work on what those helpers return.
                entity = JointBase.SetThick<ColumnFootAnchorBoltHSupporter>(values[2], entity, thickList);
                entity = JointBase.SetMat<ColumnFootAnchorBoltHSupporter>(values[3], entity);
                entity.Mark = JointBase.GetMark(values[4].ToInt());
                entity.Width = values[5].ToDouble();
                entity.Length = values[6].ToDouble();

            }

            return entity;
        }

        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // FileName is assigned here, so it holds this value only after GetData has run.
            FileName = "柱脚锚栓支撑托座";
            dic.Add("Length", Length);
            dic.Add("Width", Width);
            dic.Add("Thick", Thick);
            // W1, H1, W2 and H2 are always 1, whatever was parsed.
            dic.Add("W1", 1);
            dic.Add("H1", 1);
            dic.Add("W2", 1);
            dic.Add("H2", 1);
            return dic;
        }
    }
}
