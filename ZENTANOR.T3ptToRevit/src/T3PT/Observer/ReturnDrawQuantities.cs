/*
 * Listens for a request to draw a member statistics table and answers it on the Revit side.
 * OnUpdate reacts only to DataReturnDrawQuantities sent with the EOID_DrawConstruction id. It
 * queues one handler that turns the request notes into a table name with GetName and draws the
 * table through T3ptDrawProcess, and a second handler that makes the drawn view active. The two
 * handlers share the view field, which carries the result from the first to the second.
 */
using Autodesk.Revit.DB;
using System;
using static ZENTANOR.T3ptToRevit.T3PT.Observer.ExecuteManage;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.T3PT.DrawPlane;
using Zentanor.T3ptEntityData.Observer;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.T3ptToRevit.T3PT.Observer
{
    public class ReturnDrawQuantities : OcGenObserver
    {
        ExternalDataWrapper wrapper;

        /// <summary>
        /// Written by the drawing handler each time it runs, then read by the activation handler; a
        /// null result leaves the active view unchanged.
        /// </summary>
        View view = null;

        /// <summary>
        /// 构件统计视图订阅者构造函数
        /// </summary>
        /// <param name="_wrapper">包装器</param>
        public ReturnDrawQuantities( ExternalDataWrapper _wrapper )
            : base( (uint)ESubjectObserverType.ESOT_UIRVT_2.GetHashCode(), true )
        {
            this.wrapper = _wrapper;
        }

        /// <summary>
        /// 构件统计视图更新方法
        /// </summary>
        /// <param name="pSender">发布者</param>
        /// <param name="lHint">数据</param>
        /// <param name="wHint">数据类型</param>
        /// <returns>用于处理订阅者</returns>
        public override uint OnUpdate( object pSender, object lHint, uint wHint )
        {
            ExecuteCommandHandler activateView = null;
            if( lHint != null )
            {
                ExecuteCommandHandler executeDrawAuxiliaryLine = null;
                {
                    DataReturnDrawQuantities drawFigure2D = lHint as DataReturnDrawQuantities;
                    // Any other payload type or observer id is ignored, and the method still
                    // returns 0.
                    if( drawFigure2D != null && wHint == EObserverID.EOID_DrawConstruction.GetHashCode() )
                    {
                        if( executeDrawAuxiliaryLine == null )
                        {
                            // oSuccess is set to true only when this handler runs. It is set
                            // before drawing, so it stays true even if StartDrawTable throws.
                            executeDrawAuxiliaryLine = new ExecuteCommandHandler( () =>
                             {
                                 drawFigure2D.oSuccess = true;
                                 string viewName = drawFigure2D.mStrNotes;
                                 viewName = GetName( viewName );
                                 T3ptDrawProcess draw = new T3ptDrawProcess( wrapper );

                                 view = draw.StartDrawTable( viewName, drawFigure2D.mFigureHand, "构件统计表" );
                                 return Autodesk.Revit.UI.Result.Succeeded;
                             } );
                        }
                        ExecuteCommandHandler endDraw = executeDrawAuxiliaryLine;

                        if( activateView == null )
                        {
                            activateView = new ExecuteCommandHandler( () =>
                             {
                                 if( view != null )
                                 {
                                     ExternalDataWrapper.Current.UIDoc.ActiveView = view;
                                 }
                                 return Autodesk.Revit.UI.Result.Succeeded;
                             } );
                        }

                        // Passed with drawing first and activation second; activation depends on
                        // the view the drawing step stored.
                        ExecuteManage.ExecuteCommandOnce( endDraw, activateView );
                    }
                }
            }
            return 0;
        }
       
        /// <summary>
        /// Turns notes such as "BEAM:1,COLUMN:0,AllLength:1,AllFloor:0" into a title: 梁 + 实际长度 +
        /// 分层统计 gives "梁实际长度分层统计". Pairs are split on commas and colons, entries without a value
        /// are dropped, and for a repeated key the first value wins. name must not be null, since
        /// Split is called on it.
        /// </summary>
        private static string GetName(string name)
        {
            string[] strs = name.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> dt = new Dictionary<string, string>();
            foreach (string item in strs)
            {
                string[] itemStr = item.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (itemStr.Length > 1)
                {
                    if (!dt.ContainsKey(itemStr[0]))
                        dt.Add(itemStr[0], itemStr[1]);
                }

            }
            // When at least one pair was read but none of the five keys is present, the result is
            // an empty string. The default title is used only when no pair was read.
            if (dt.Count > 0)
            {
                //1表示该构件统计，0表示不统计
                string BEAM = "BEAM";

                string COLUMN = "COLUMN";

                string BRACE = "BRACE";
                //0轴线长度，1实际长度
                string AllLength = "AllLength";

                //0分层统计，1全楼统计
                string AllFloor = "AllFloor";
                name = "";
                if (dt.ContainsKey(BEAM))
                {
                    if (dt[BEAM].Equals("1"))
                    {
                        name += "梁";
                    }
                }
                if (dt.ContainsKey(COLUMN))
                {
                    if (dt[COLUMN].Equals("1"))
                    {
                        name += "柱";
                    }
                }
                if (dt.ContainsKey(BRACE))
                {
                    if (dt[BRACE].Equals("1"))
                    {
                        name += "支撑";
                    }
                }
                if (dt.ContainsKey(AllLength))
                {
                    // Member keys above add their word only for the exact value "1". Here only "0"
                    // picks axis length, and any other value gives actual length; AllFloor below
                    // works the same way.
                    if (dt[AllLength].Equals("0"))
                    {
                        name += "轴线长度";
                    }
                    else
                    {
                        name += "实际长度";
                    }
                }
                if (dt.ContainsKey(AllFloor))
                {
                    if (dt[AllFloor].Equals("0"))
                    {
                        name += "分层统计";
                    }
                    else
                    {
                        name += "全楼统计";
                    }
                }
            }
            else
            {
                name = "构件统计表";
            }
            return name;
        }
    }
}
