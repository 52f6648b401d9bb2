/*
 * Reads a balcony floor's quantity figures, used for summary statistics, back from extensible data
 * stored on the floor element. SetFloor must be called first: it stores the floor and decides
 * IsVerandah. Every getter returns its empty result, 0.0 or an empty string, unless IsVerandah is
 * true. Values are read from the element on every access, not cached, so they reflect whatever
 * data the floor holds at that moment.
 */
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.XData
{
    //阳台楼板扩展数据，用于统计汇总
    //在阳台创建过程中 将数据写入Floor
    public class VerandahVolumns
    {   //楼板
        private Floor m_Floor;
        //设置阳台楼板
        public bool SetFloor(Floor floor)
        {
            m_Floor = floor;
            // A null floor yields false before FloorType is touched; otherwise the floor counts as
            // a balcony only when its type name contains "阳台板".
            IsVerandah = null != floor && floor.FloorType.Name.Contains("阳台板");
            return IsVerandah;
        }
        #region 属性
        /// <summary>
        /// 楼板体积
        /// </summary>
        public double FloorVolumn
        {
            get
            {   //如果体积 为0 说明楼板没有赋值，即(不是阳台)
                double volume = 0.0;
                if (IsVerandah == true)
                {
                    //数据存在 楼板扩展数据
                    volume = ElementDataStorage.GetElementData<string>(m_Floor, DataEnum.VerandahFloor).ToDouble();
                }
                return volume;
            }
        }
        /// <summary>
        /// 马牙墙截面积
        /// </summary>
        public double WallVolumn
        {
            get
            {   //如果体积 为0 说明楼板没有赋值，即(不是阳台)
                double volume = 0.0;
                if (IsVerandah == true)
                {
                    //数据存在 楼板扩展数据
                    volume = ElementDataStorage.GetElementData<string>(m_Floor, DataEnum.VerandahWall).ToDouble();
                }
                return volume;
            }
        }
        /// <summary>
        /// 暗梁
        /// </summary>
        public double SecBeamVolumn
        {
            get
            {   //如果体积 为0 说明楼板没有赋值，即(不是阳台)
                double volume = 0.0;
                if (IsVerandah == true)
                {
                    //数据存在 楼板扩展数据
                    volume = ElementDataStorage.GetElementData<string>(m_Floor, DataEnum.VerandahSecBeam).ToDouble();
                }
                return volume;
            }
        }
        /// <summary>
        /// 梁体积
        /// </summary>
        public double BeamVolumn
        {
            get
            {   //如果体积 为0 说明楼板没有赋值，即(不是阳台)
                double volume = 0.0;
                if (IsVerandah == true)
                {
                    //数据存在 楼板扩展数据
                    volume = ElementDataStorage.GetElementData<string>(m_Floor, DataEnum.VerandahBeam).ToDouble();
                }
                return volume;
            }
        }
        /// <summary>
        /// 阳台类型
        /// </summary>
        public string VerandahType
        {
            get
            {
                string type = "";
                // The stored value is a bool: true maps to "梁式阳台" and false to "板式阳台".
                if (IsVerandah == true)
                {
                    //数据存在 楼板扩展数据
                    type = ElementDataStorage.GetElementData<bool>(m_Floor, DataEnum.VerandahType) ? "梁式阳台" : "板式阳台";
                }
                return type;
            }
        }

        /// <summary>
        /// 是否阳台
        /// </summary>
        public bool IsVerandah { get; set; }
        #endregion
    }
}
