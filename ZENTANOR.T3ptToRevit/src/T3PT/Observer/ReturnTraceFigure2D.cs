/*
 * Listens for trace-figure notifications and, when one carries a non-empty handle map, builds
 * joint drawing data in a new view and then makes that view active. OnUpdate filters the
 * notification. CreateJointData passes two callbacks to ExecuteManage: the first stores the
 * created view in a field, and the second reads it.
 */
using System;
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Observer;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;

using ZENTANOR.T3ptToRevit.T3PT.DrawPlane;
namespace ZENTANOR.T3ptToRevit.T3PT.Observer
{
    public class ReturnTraceFigure2D : OcGenObserver
    {
        ExternalDataWrapper wrapper;
        View view;
        public ReturnTraceFigure2D(ExternalDataWrapper _wrapper)
            : base((uint)ESubjectObserverType.EReturnTraceFigure2D.GetHashCode(), true)
        {
            wrapper = _wrapper;
        }

        public override uint OnUpdate(object pSender, Object lHint, uint wHint)
        {
            if (lHint != null)
            {
                DataReturnTraceFigure2D dataDesc2D = lHint as DataReturnTraceFigure2D;
                if (dataDesc2D != null)
                {
                    // Only this hint id is handled. oSuccess is set before the count check, so an
                    // empty map is still marked successful.
                    if (wHint == (int)EObserverID.KTraceFigure2D)
                    {
                        dataDesc2D.oSuccess = true;
                        // 将获取的2D图元数据发布到创建施工图平面上
                        if (dataDesc2D.mDataHand.Count > 0)
                        {
                            Dictionary<int, int> setKeyFileeid = dataDesc2D.mDataHand;

                            CreateJointData(setKeyFileeid);
                        }
                    }
                }
            }
            // Returns 0 whatever the input.
            return 0;
        }

        public void CreateJointData(Dictionary<int, int> dic)
        {
            ExecuteManage.ExecuteCommandOnce(() =>
            {
                T3ptDrawProcess drawProcess = new T3ptDrawProcess(wrapper);
                view = drawProcess.CreateJointData(dic);
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            , () =>
            {
                // A null view from CreateJointData leaves the active view unchanged.
                if(null != this.view)
                {
                    ExternalDataWrapper.Current.UIDoc.ActiveView = view;
                }
                return Autodesk.Revit.UI.Result.Succeeded;
            }); 
        }
    }
}
