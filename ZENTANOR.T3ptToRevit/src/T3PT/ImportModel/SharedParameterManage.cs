/*
 * Copies reinforcement results from the DCP database onto Revit elements as text shared
 * parameters. Each public Set method takes a handle and an element, maps the handle to a
 * reinforcement record id through GetReinId using a type key, reads that record, and writes its
 * values as strings through SetElementSharedParameter. That helper binds a missing parameter to
 * the element's category before setting it, so callers do not have to prepare parameters first. A
 * null element, or a handle that maps to no positive record id, leaves the element untouched.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using Zentanor.T3ptEntityData.DCPData;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR_ZentanorDCP_Db_Warpper = Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;

namespace ZENTANOR.T3ptToRevit.T3PT.ImportModel
{
    /// <summary>
    /// 用于处理导入的构件的配筋数据
    /// </summary>
    public static class SharedParameterManage
    {
        #region DCP框梁共享参数

        /// <summary>
        /// 设置梁共享参数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="elem"></param>
        public static void SetBeamSharedParameter(int id, Element elem)
        {
            if (elem != null)
            {
                // The incoming handle is replaced by the record id. GetReinId returns -1 when no
                // link exists, and the id > 0 test then skips every write.
                id = GetReinId(id, "CDataDcpPReinBeam");
                if (id > 0)
                {
                    ZENTANOR_ZentanorDCP_Db_Warpper.TDbPReinBeam mapData = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPReinBeam(id);
                    elem.SetElementSharedParameter("剪扭配筋之纵筋面积", mapData.m_dCutWringMainRein.ToString());
                    elem.SetElementSharedParameter("剪扭配筋之纯扭双肢箍的单根箍筋面积(mm2)", mapData.m_dCutWringOneHoopRein.ToString());
                    elem.SetElementSharedParameter("与箍筋面积对应的剪力", mapData.m_dCutForceAndHoopRein.ToString());

                    // An empty section array writes no 梁截面配筋面积 value at all, rather than an empty
                    // string.
                    if (mapData.m_BeamSectRein.Length > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (ZENTANOR_ZentanorDCP_Db_Warpper.TDbsDcpBeamSectRein item in mapData.m_BeamSectRein)
                        {
                            // Each section becomes "up,down,hoop" and sections are separated by
                            // semicolons, so two sections (10,20,5) and (12,22,6) give
                            // "10,20,5;12,22,6".
                            if (sb.Length > 0)
                            {
                                sb.Append(";");
                            }
                            sb.Append(item.m_dUpReinAs);
                            sb.Append(",");
                            sb.Append(item.m_dDownReinAs);
                            sb.Append(",");
                            sb.Append(item.m_dHoopReinAs);
                        }
                        elem.SetElementSharedParameter("梁截面配筋面积", sb.ToString());
                    }
                }
            }
        }
        #endregion

        #region DCP框柱共享参数
        /// <summary>
        /// 设置柱共享参数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="elem"></param>
        public static void SetColumnSharedParameter(int id, Element elem)
        {
            if (elem != null)
            {
                id = GetReinId(id, "CDataDcpPReinColumn");
                if (id > 0)
                {
                    ZENTANOR_ZentanorDCP_Db_Warpper.TDbPReinColumn mapData = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPReinColumn(id);
                    // The three hoop areas are written for every column type; the main bar values
                    // below depend on the type.
                    elem.SetElementSharedParameter("节点箍筋面积", mapData.m_mapHoop.m_dArea0.ToString());
                    elem.SetElementSharedParameter("箍筋加密区面积", mapData.m_mapHoop.m_dArea1.ToString());
                    elem.SetElementSharedParameter("箍筋非加密区面积", mapData.m_mapHoop.m_dArea2.ToString());
                    // mType is cast to ColumnType. A value that matches none of the three cases
                    // writes only the hoop areas above.
                    switch ((ZENTANOR_ZentanorDCP_Db_Warpper.ColumnType)mapData.mType)
                    {
                        case ZENTANOR_ZentanorDCP_Db_Warpper.ColumnType.方形柱:
                            elem.SetElementSharedParameter("角筋面积", mapData.m_mapMainC.m_dArea.ToString());
                            elem.SetElementSharedParameter("X方向主筋面积", mapData.m_mapMainX.m_dArea.ToString());
                            elem.SetElementSharedParameter("Y方向主筋面积", mapData.m_mapMainY.m_dArea.ToString());
                            break;
                        case ZENTANOR_ZentanorDCP_Db_Warpper.ColumnType.圆柱:
                            elem.SetElementSharedParameter("主筋面积", mapData.m_mapMain.m_dArea.ToString());
                            break;
                        case ZENTANOR_ZentanorDCP_Db_Warpper.ColumnType.L形异形柱:
                            elem.SetElementSharedParameter("固定纵筋面积", mapData.m_mapMainFix.m_dArea.ToString());
                            elem.SetElementSharedParameter("分布纵筋面积", mapData.m_mapMainDis.m_dArea.ToString());
                            break;
                    }
                }
            }
        }
        #endregion

        #region DCP框剪墙 上连梁共享参数
        /// <summary>
        /// 设置框剪墙 上连梁共享参数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="elem"></param>
        public static void SetWallBeamSharedParameter(int id, Element elem)
        {
            if (elem != null)
            {
                id = GetReinId(id, "CDataDcpPReinWallBeam");
                if (id > 0)
                {
                    ZENTANOR_ZentanorDCP_Db_Warpper.TDbPReinWallBeam mapData = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPReinWallBeam(id);
                    // Array fields are joined with ConvertToString, so {1.2, 3.4, 5.6} is stored
                    // as "1.2;3.4;5.6". Scalar fields use plain ToString.
                    elem.SetElementSharedParameter("上部纵筋(左中右)", mapData.m_dPort1.ConvertToString());
                    elem.SetElementSharedParameter("下部纵筋(左中右)", mapData.m_dPort2.ConvertToString());
                    elem.SetElementSharedParameter("箍筋(加密区)", mapData.m_dHoop1.ToString());
                    elem.SetElementSharedParameter("箍筋(非加密区)", mapData.m_dHoop2.ToString());
                    elem.SetElementSharedParameter("砼强度等级Fc", mapData.m_dFc.ToString());
                    elem.SetElementSharedParameter("保护层厚度", mapData.m_dFore.ToString());
                    elem.SetElementSharedParameter("纵筋等级", mapData.m_dPortDj.ToString());
                    elem.SetElementSharedParameter("箍筋等级", mapData.m_dHoopDj.ToString());
                    elem.SetElementSharedParameter("梁箍筋间距(mm)", mapData.m_nHoopSpace.ToString());
                }
            }
        }
        #endregion

        #region DCP框剪墙 暗柱共享参数
        /// <summary>
        /// 设置框剪墙 暗柱共享参数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="elem"></param>
        public static void SetWallColumnSharedParameter(int id, Element elem)
        {
            if (elem != null)
            {
                id = GetReinId(id, "CDataDcpPReinWallEndColumn");
                if (id > 0)
                {
                    ZENTANOR_ZentanorDCP_Db_Warpper.TDbPReinWallEndColumn mapData = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPReinWallEndColumn(id);
                    elem.SetElementSharedParameter("矩形截面H边加密区配箍面积(mm2)", mapData.m_dAsvx.ToString());
                    elem.SetElementSharedParameter("矩形截面B边加密区配箍面积(mm2)", mapData.m_dAsvy.ToString());
                    elem.SetElementSharedParameter("矩形截面H边非加密区配箍面积(mm2)", mapData.m_dAsvx0.ToString());
                    elem.SetElementSharedParameter("矩形截面B边非加密区配箍面积(mm2)", mapData.m_dAsvy0.ToString());
                    elem.SetElementSharedParameter("保护层厚度", mapData.m_dFore.ToString());
                    elem.SetElementSharedParameter("轴压比", mapData.m_dPress.ToString());
                }
            }
        }
        #endregion

        #region DCP框剪墙 墙共享参数
        /// <summary>
        /// 设置框剪墙 墙共享参数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="elem"></param>
        public static void SetWallSharedParameter(int id, Element elem)
        {
            if (elem != null)
            {
                id = GetReinId(id, "CDataDcpPReinWall");
                if (id > 0)
                {
                    ZENTANOR_ZentanorDCP_Db_Warpper.TDbPReinWall mapData = RClrZENTANOR_ZentanorDCP_Db.getData_DcpPReinWall(id);
                    elem.SetElementSharedParameter("水平分布筋面积", mapData.m_dReinHor.ToString());
                    elem.SetElementSharedParameter("垂直分布筋面积", mapData.m_dReinVer.ToString());
                    elem.SetElementSharedParameter("拉筋面积", mapData.m_dLajin.ToString());
                    // Boolean.GetHashCode returns 1 for true and 0 for false, so these flags are
                    // stored as "1" or "0".
                    elem.SetElementSharedParameter("左是否含有端柱", mapData.m_bHasEnd1.GetHashCode().ToString());
                    elem.SetElementSharedParameter("右是否含有端柱", mapData.m_bHasEnd2.GetHashCode().ToString());

                    // Only the first entry of each area array is written. An empty array would
                    // throw IndexOutOfRangeException here.
                    elem.SetElementSharedParameter("左节点暗柱配筋面积", mapData.m_dReinArea1[0].ToString());
                    elem.SetElementSharedParameter("右节点暗柱配筋面积", mapData.m_dReinArea2[0].ToString());
                    elem.SetElementSharedParameter("左节点面积附加值(当节点面积为0时使用)", mapData.m_dReinAreaC1.ToString());
                    elem.SetElementSharedParameter("右节点面积附加值(当节点面积为0时使用)", mapData.m_dReinAreaC2.ToString());
                    elem.SetElementSharedParameter("砼强度等级Fc", mapData.m_dFc.ToString());
                    elem.SetElementSharedParameter("保护层厚度", mapData.m_dFore.ToString());
                }
            }
        }
        #endregion

        /// <summary>
        /// Joins values with semicolons and adds no trailing separator, so an empty array gives an
        /// empty string. Each double is appended with StringBuilder's default formatting for the
        /// current culture.
        /// </summary>
        private static string ConvertToString(this double[] array)
        {
            StringBuilder sb = new StringBuilder();
            foreach (double item in array)
            {
                if (sb.Length > 0)
                {
                    sb.Append(";");
                }
                sb.Append(item);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 设置共享参数
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        private static void SetElementSharedParameter(this Element elem, string name, string value)
        {
            // When the element has no parameter of this name, one is bound as Text to the built-in
            // category whose id matches the element's category. Every value this class writes is
            // therefore a string, numbers included.
            if (!elem.ExsitsParameter(name))
            {
                ExternalDataWrapper.Current.UIApp.BindSharedParameter(name, (BuiltInCategory)elem.Category.Id.IntegerValue, ParameterType.Text);
            }
            elem.SetParameter(name, value);
        }

        /// <summary>
        /// 根据句柄获取配筋数据Id
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="eType"></param>
        /// <returns></returns>
        private static int GetReinId(int handle, string eType)
        {
            int retId = -1;
            // The whole key map for the record type is filtered down to the entries linked to this
            // handle.
            SortedDictionary<int, int> linkData = RClrOcDataBase.GetKeyMap(eType);
            linkData = RClrOcDataBase.GetKeyMapByLinkData_ByHandle(handle, linkData);
            if (linkData.Count > 0)
            {
                // SortedDictionary keeps its keys in ascending order, so when there are several
                // links the value of the smallest key wins. For example, keys {4, 9} mapping to
                // {40, 90} give 40.
                retId = linkData[linkData.Keys.ToArray()[0]];
            }
            return retId;
        }
    }
}
