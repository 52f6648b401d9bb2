/*
 * Holds the beam reinforcement results for one member: top, bottom and hoop bar areas for each
 * section, plus torsion and shear check values. The constructor fills m_BeamSectRein with nine
 * default entries, so any index from 0 to 8 is usable at once.
 */
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    //-----------钢筋一般截面梁------------------
    //----------梁（地梁，剪力墙边梁，连梁，框架梁） 
    public class TDbsDcpBeamSectRein
    {
        public double m_dUpReinAs;        // 0、截面顶部纵筋配筋天然面积（运算标准值无折减），mm2
        public double m_dDownReinAs;      // 1、截面底部纵筋配筋天然面积（运算标准值无折减），mm2
        public double m_dHoopReinAs;      // 2、截面箍筋配筋天然面积（运算标准值无折减），mm2/mm --单支箍筋配筋面积的和+拉筋（拉筋按另一个方向的单支箍筋配筋面积来算）

    }
    //--------钢筋一般截面梁-----TDbsBeamDesignRein-------------
    public class TDbPReinBeam
    {
        public TDbPReinBeam()
        {
            // The list only builds the entries and is not kept. Each slot gets its own object, so
            // writing to one section never changes another.
            List<TDbsDcpBeamSectRein> reinTemp = new List<TDbsDcpBeamSectRein>();
            for (int i = 0; i < 9; i++)
            {
                reinTemp.Add(new TDbsDcpBeamSectRein());
            }
            // ToArray fixes the length at nine. Callers set values in place rather than adding
            // sections.
            m_BeamSectRein = reinTemp.ToArray();
        }

        //----【【ID_StoreyBox】】【【ID_Story】】【【BeamName】】------------------------
        //  输出格式说明：楼层号（0、1、2、3、……、n，—1，…表示地下一层,0 表示自然地面）
        //-----名称
        public int mIdPMembXData;    // 构件插件中独有数据ID
        /// <summary>
        /// 梁截面配筋信息
        /// </summary>
        public TDbsDcpBeamSectRein[] m_BeamSectRein;//0、梁截面端部1、1/4处2、1/2处3、非端部和非1/2处
        public double m_dCutWringMainRein;// 0、截面受扭抗裂纵筋，mm2
        public double m_dCutWringOneHoopRein;// 0、截面受扭抗裂箍筋单支，mm2
        public double m_dCutForceAndHoopRein;// 0、梁截面受剪、扭箍筋的混凝土相对受压区高度验算结果： = 截面受剪面积（包括两侧） / 受剪、受扭面积之和
    }
}
