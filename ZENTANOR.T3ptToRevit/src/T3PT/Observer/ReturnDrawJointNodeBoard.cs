/*
 * Listens for joint-node-board table notifications and draws the table in a Revit view. When the
 * hint is a DataReturnDrawJointNodeBoard and wHint equals 类型_4102, two callbacks go to
 * ExecuteManage.ExecuteCommandOnce. The first builds a view name from the notes string, draws the
 * table through T3ptDrawProcess and stores the view in the view field. The second reads that field
 * to make the view active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.T3ptEntityData.Observer;
using ZENTANOR.T3ptToRevit.T3PT.DrawPlane;


namespace ZENTANOR.T3ptToRevit.T3PT.Observer
{
    public class ReturnDrawJointNodeBoard : OcGenObserver
    {
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Set by the drawing callback and read by the activation callback, so it carries the drawn
        /// view between the two.
        /// </summary>
        private View view;//用于表的视图
        public ReturnDrawJointNodeBoard(ExternalDataWrapper _wrapper)
            : base((uint)ESubjectObserverType.类型_2, true)
        {
            wrapper = _wrapper;
        }
        // 重载
        public override uint OnUpdate(object pSender, Object lHint, uint wHint)
        {
            if ((lHint != null) )
            {
                 DataReturnDrawJointNodeBoard drawFigure2D = lHint as DataReturnDrawJointNodeBoard;//获取表数据
                 // Any other hint type or wHint value falls through and returns 0 without drawing.
                 if ((drawFigure2D != null)&&(wHint == (int)EObserverID.类型_4102))
                {
                    ExecuteManage.ExecuteCommandOnce(() =>
                    {
                        drawFigure2D.oSuccess = true;
                        string name = drawFigure2D.mStrNotes;
                        name = GetName(name);
                        T3ptDrawProcess p = new T3ptDrawProcess(wrapper);
                        view = p.StartDrawTable(name, drawFigure2D.mFigureHand,"零件统计表");
                        return Result.Succeeded;
                    },()=>
                    {
                        // A null view leaves the active view unchanged.
                        if (view != null)
                        {
                            ExternalDataWrapper.Current.UIDoc.ActiveView = this.view;
                        }
                        return Result.Succeeded;
                        });
               }
            }
            return 0;
        }
        /// <summary>
        /// [TYPE:0,ROWNUM:1,COLUMNNUM:1,bCOLUMN:1,bROW:1]
        /// 通过键值字符串返回格式化的视图名称
        /// </summary>
        private static string GetName(string name)
        {
            // Parses comma-separated key:value pairs, for example "TYPE:A,ROWNUM:3,bROW:1" gives
            // A, 3 and 1.
            string[] nameArr = name.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> name_dicStrs = new Dictionary<string, string>();
            foreach (string nameStr in nameArr)
            {
                string[] arr2;
                arr2 = nameStr.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                // Pairs without a value are skipped, and for a repeated key the first value wins.
                if (arr2.Length > 1 && !name_dicStrs.ContainsKey(arr2[0]))
                    name_dicStrs.Add(arr2[0], arr2[1]);
            }

            // With no usable pairs, the default table title is used.
            if (name_dicStrs.Count <= 0)
            {
                name = "零件统计表";
            }
            else
            {
                string TYPE, ROWNUM, COLUMNNUM, bCOLUMN, bROW;
                TYPE = "TYPE"; ROWNUM = "ROWNUM"; COLUMNNUM = "COLUMNNUM"; bCOLUMN = "bCOLUMN"; bROW = "bROW";
                name = "";
                //TYPE
                if (name_dicStrs.ContainsKey(TYPE))
                    name += name_dicStrs[TYPE];
                //bROW
                if (name_dicStrs.ContainsKey(bROW) && name_dicStrs[bROW].Equals("1") && name_dicStrs.ContainsKey(ROWNUM))
                    name = name + "固定" + name_dicStrs[ROWNUM] + "行";
                //bCOLUMN
                if (name_dicStrs.ContainsKey(bCOLUMN) && name_dicStrs[bCOLUMN].Equals("1") && name_dicStrs.ContainsKey(COLUMNNUM))
                    name = name + "固定" + name_dicStrs[COLUMNNUM] + "列";
            }

            return name;
        }
    }
}
