/*
 * Answers a request for a base point. When notified with a DataReturnBasdePointAndAngle object and
 * the matching observer ID, it switches to a plan view and has the user pick a point. It writes
 * the rounded point back into that object, sets its success flag and returns to a 3D view.
 */
using Zentanor.T3ptEntityData.Observer;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit.T3PT.Observer
{
    public class ReturnAngle:OcGenObserver
    {
        private ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wrapper;

        /// <summary>
        /// Registers with the base observer under the BaseDrawIndex subject type, passing that enum
        /// value's hash code as the uint ID.
        /// </summary>
        public ReturnAngle(ExternalDataWrapper _wrapper)
            : base((uint)ESubjectObserverType.BaseDrawIndex.GetHashCode(), true)
        {
            wrapper = _wrapper;
        }
        #region 接受数据处理
        public override uint OnUpdate(object pSender, object lHint, uint wHint)
        {
            if (lHint != null)
            {
                DataReturnBasdePointAndAngle dra = lHint as DataReturnBasdePointAndAngle;
                if (dra != null)
                {            
                    // Any other hint type or message ID falls through untouched, and the method
                    // still returns 0.
                    if (wHint == EObserverID.OB_GET_BASE_POINT_AND_ANGLE.GetHashCode())
                    {
                        try
                        {
                            wrapper.Doc.GoToPlanView();
                            var pt = wrapper.UIApp.PickPointT("请选择插入点:");
                            if (pt != null)
                            {
                                pt = pt.ConvertFromAPI().Round();
                                dra.ptBase.X = pt.X; dra.ptBase.Y = pt.Y; dra.ptBase.Z = pt.Z;
                                dra.oSuccess = true;
                            }
                            else
                            {
                                dra.oSuccess = false;
                            }
                            wrapper.Doc.Set3DView();
                        }
                        catch
                        {
                            // An exception skips the Set3DView call, so the document stays in the
                            // plan view while the caller sees failure.
                            dra.oSuccess = false;
                        }
                    }
                }
            }
            return 0;
        }
        #endregion
    }
}
