using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using Zentanor.T3ptEntityData.Observer;

namespace ZENTANOR.T3ptToRevit.T3PT.Observer
{
    /// <summary>
    /// 构件快速查看工具条的响应：工具条上的校审、会审按钮查看所点构件的结果，隐藏按钮关闭工具条
    /// </summary>
    public class ReturnJointNodeFloatBarShow : OcGenObserver
    {
        private ExternalDataWrapper wrapper;

        public ReturnJointNodeFloatBarShow(ExternalDataWrapper _wrapper)
            : base((uint)ESubjectObserverType.ESOT_Revit, true)
        {
            wrapper = _wrapper;
        }

        public override uint OnUpdate(object pSender, object lHint, uint wHint)
        {
            DataReturnJointNodeFloatBarShow data = lHint as DataReturnJointNodeFloatBarShow;
            if (data == null)
            {
                return 0;
            }
            int handle = (int)data.mXDataHandle;
            SortedDictionary<int, int> datas = new SortedDictionary<int, int>() { { handle, handle } };
            if (data is DataReturnJointNodeFloatBarCheck && wHint == (uint)EObserverID.EBDBEID_UPI_Return_JointNode_FloatBar_Check)
            {
                data.oReturn = RClrOfcep_UPI_Menu.Check_ViewCheck(datas);
            }
            else if (data is DataReturnJointNodeFloatBarAudit && wHint == (uint)EObserverID.EBDBEID_UPI_Return_JointNode_FloatBar_Audit)
            {
                data.oReturn = RClrOfcep_UPI_Menu.Audit_ViewAudit(datas);
            }
            else if (data is DataReturnJointNodeFloatBarHiddle && wHint == (uint)EObserverID.EBDBEID_UPI_Return_JointNode_FloatBar_Hiddle)
            {
                data.oReturn = RClrOfcep_UPI.Render_FloatShortBar_Hiddle();
            }
            return 0;
        }
    }
}
