using System;

namespace ZENTANOR.EvlaTo
{
    /**@brief 钢筋位置
     **/
    public enum ZentanorRebarPosType
    {
        /// <summary>
        /// The explicit numbers keep stored values stable, so reordering or inserting members would
        /// change the meaning of data that is already saved.
        /// </summary>
        ColRebarB = 0,                  //b边钢筋位置线起点-终点
        ColRebarH = 1,                  //h边钢筋位置线起点-终点
        ColRebarC = 2,                  //脚筋钢筋位置起点-终点
        /// <summary>
        /// Shares the name ColHoopRebar with ZentanorRebarFunType.ColHoopRebar but has the value 3,
        /// not 2, so the two enums cannot be cast to each other.
        /// </summary>
        ColHoopRebar = 3,               //箍筋
    }

    /**@brief 柱截面类型
     **/
    public enum ZentanorSectionType
    {
        /// <summary>
        /// Numbering starts at 1, so a default(ZentanorSectionType) of 0 matches no named member.
        /// </summary>
        SectRect = 1,                       //矩形
        SectIshaped = 2,                    //工字
        SectCircle = 3,                     //圆形  
        SectPolygon = 4,                    //多边形
        SectGroove = 5,                     //槽形
        SectCross = 6,                      //十字形
        SectBox = 7,                        //箱形
        SectCylinder = 8,                   //筒形
        SectGrooveCombin = 9,               //槽形组合
        SectWingCross = 10,                 //翼形十字
        SectTrapezium = 11,                 //梯形
        SectSteeltube = 12,                 //钢管
        SectSteelIshape = 13,               //钢工字型
        SectSteelBox = 14,                  //钢箱形
        SectSteelWingCross = 15,            //钢翼形十字
        SectTransSection = 16,              //变截面
        SectSteelWingUnSym = 17,            //钢翼形不对称
        SectArbitpolygon = 18,              //任意多边形
        SectLshaped = 19,                   //L型
        SectTshaped = 20                    //T型；
    }

    /// <summary>
    /// 钢筋功能类型(柱、梁)
    /// </summary>
    [Serializable]
    public enum ZentanorRebarFunType
    {
        ColSubInsertRebar = 0,          //柱纵间隔筋
        ColMainRebar = 1,               //柱主筋
        ColHoopRebar = 2,               //柱箍筋
        BeamThroughRebar = 3,           //梁上部直通筋
        BeamSeatRebar = 4,              //梁支座筋
        BeamDownRebar = 5,              //梁下部直通筋
        BeamHoopRebar = 6,              //梁箍筋
        BeamShelfRebar = 7,             //梁架立筋
        BeamWaistRebar = 8,             //梁腰筋
        BeamDragRebar = 9,              //梁拉筋
    }
}
