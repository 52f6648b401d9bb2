/*
 * Turns one split text record for an anchor bolt group at a column base into a new
 * AnchorBoltGroup, and later reports the values a family needs to place it. NewData reads fixed
 * positions of the field array into the properties. GetData then names the family file and returns
 * the parameter dictionary, so it relies on a group built by NewData.
 */
using System.Collections.Generic;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 锚栓组
    /// 例子：C:35;185;BotBasePlate;0;Normal;0,0,0;0;6;38;38;20.0;40;0->20.0;0;0.0->0->0->0
    /// </summary>
    public class AnchorBoltGroup : JointBase
    {
        /// <summary>
        /// 锚栓的库Id
        /// </summary>
        public int AnchorBoltStoreId { get; set; }

        /// <summary>
        /// 底板底部形状
        /// </summary>
        public BotBoardShape BotBoardShape { get; set; }

        /// <summary>
        /// 中心位置
        /// </summary>
        public ZentanorXYZ Center { get; set; }

        /// <summary>
        /// 是否为钢管柱
        /// </summary>
        public bool IsPipe { get; set; }

        /// <summary>
        /// 锚栓数量
        /// </summary>
        public int Num { get; set; }

        /// <summary>
        /// 底板的直径
        /// </summary>
        public double D { get; set; }

        /// <summary>
        /// 锚栓直径
        /// </summary>
        public double AnchorBoltD { get; set; }

        /// <summary>
        /// Builds a fresh group rather than filling this one, and returns null with ten or fewer
        /// fields, so callers must check. Field 2 is not read, and AnchorBoltStoreId is left at 0.
        /// </summary>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            AnchorBoltGroup anchorBoltGroup = null;
            // Indexes 0 to 9 are read below, so at least ten fields are needed.
            if (values.Length > 9)
            {
                anchorBoltGroup = new AnchorBoltGroup();
                anchorBoltGroup.Id = values[0].ToInt(); //构件唯一Id
                anchorBoltGroup.TypeId = GetTypeByStr(values[1]);//构件类型
                anchorBoltGroup.Mark = GetMark(values[3].ToInt());//构件编号
                anchorBoltGroup.BotBoardShape = GetBotBoardShape(values[4]);
                anchorBoltGroup.Center = GetXYZByStr(values[5]);
                anchorBoltGroup.IsPipe = values[6].ToBool();
                anchorBoltGroup.Num = values[7].ToInt();
                anchorBoltGroup.D = values[8].ToDouble();
                anchorBoltGroup.AnchorBoltD = values[9].ToDouble();
            }
            return anchorBoltGroup;
        }

        /// <summary>
        /// Sets FileName as a side effect and returns only the bolt diameter AnchorBoltD under the
        /// key "D". The plate diameter property D and the bolt count are not passed on.
        /// </summary>
        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            FileName = "柱脚锚栓";
            dic.Add("D", AnchorBoltD);
            return dic;
        }
    }
}
