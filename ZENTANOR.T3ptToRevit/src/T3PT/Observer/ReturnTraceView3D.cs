/*
 * Answers a request to show given members in the 3D view. OnUpdate accepts only
 * DataReturnTraceView3D sent with the EOID_3D_TraceView id, marks it handled at once and queues a
 * handler. That handler finds the family instances whose stored ID matches each requested key. For
 * keys with no instance yet, it asks ImportT3PTEntity to create the joint. It then selects and
 * shows every instance found, all inside one transaction.
 */
using Autodesk.Revit.DB;
using System;
using static ZENTANOR.T3ptToRevit.T3PT.Observer.ExecuteManage;
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Observer;
using System.Linq;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.T3PT.ImportModel;
namespace ZENTANOR.T3ptToRevit.T3PT.Observer
{
    public class ReturnTraceView3D : OcGenObserver
    {
        private ExternalDataWrapper wrapper;

        /// <summary>
        /// 3D跟踪视图订阅者构造函数
        /// </summary>
        /// <param name="_wrapper">包装器</param>
        public ReturnTraceView3D( ExternalDataWrapper _wrapper )
            : base( (uint)ESubjectObserverType.ESOT_UIRVT_2.GetHashCode(), true )
        {
            this.wrapper = _wrapper;
        }

        /// <summary>
        /// 3D跟踪视图更新函数
        /// </summary>
        /// <param name="pSender">发布者</param>
        /// <param name="lHint">数据</param>
        /// <param name="wHint">数据类型</param>
        /// <returns>用于处理订阅者</returns>
        public override uint OnUpdate( object pSender, object lHint, uint wHint )
        {
            if( lHint != null )
            {
                ExecuteCommandHandler executeTraceView3D = null;
                {
                    DataReturnTraceView3D traceView3D = lHint as DataReturnTraceView3D;
                    if( traceView3D != null && wHint == EObserverID.EOID_3D_TraceView.GetHashCode() )
                    {
                        // Set before the handler is queued, so the sender sees success even if
                        // nothing is found or the transaction later rolls back.
                        traceView3D.oSuccess = true;
                        if( executeTraceView3D == null )
                        {
                            executeTraceView3D = new ExecuteCommandHandler( () =>
                            {
                                // The instance list is read once up front and reloaded only after
                                // a successful creation, so each later key is matched against the
                                // newest model.
                                List<FamilyInstance> familyInstanceList = wrapper.Doc.GetElements<FamilyInstance>();
                                // With no keys, the current selection is left untouched. Otherwise
                                // it is cleared first, so only the requested members end up
                                // selected.
                                if( traceView3D.mDataHand.Count > 0 )
                                {
                                    wrapper.Selection.Elements.Clear();
                                    ElementSet elementsToShow = new ElementSet();
                                    using( Transaction trans = new Transaction( wrapper.Doc, "ZENTANORReturnTraceView3D" ) )
                                    {
                                        try
                                        {
                                            trans.Start();

                                            foreach( var id in traceView3D.mDataHand.Keys )
                                            {
                                                // Matching compares the ID stored in each instance's
                                                // element data with the key; several instances may
                                                // share one key, and all are taken.
                                                var elements = familyInstanceList.FindAll( p => p.GetElementData<int>( ZENTANOR.RevitBaseDll.DataEnum.ID ) == id );
                                                if( elements == null || elements.Count() <= 0 )
                                                {
                                                    //执行计算
                                                    ImportT3PTEntity import = new ImportT3PTEntity(wrapper);
                                                   List<string> ids=new List<string>();
                                                   ids.Add(id.ToString());
                                                   // The key goes in as a one-item list of strings.
                                                   // When CreateJoint reports false, elements stays
                                                   // empty and that key is skipped.
                                                   bool state = import.CreateJoint(ids);

                                                    if (state)
                                                    {
                                                        familyInstanceList = wrapper.Doc.GetElements<FamilyInstance>();
                                                        elements = familyInstanceList.FindAll(p => p.GetElementData<int>(ZENTANOR.RevitBaseDll.DataEnum.ID) == id);
                                                    }
                                                }

                                                if (elements != null && elements.Count() > 0)
                                                {
                                                    foreach (FamilyInstance ele in elements)
                                                    {
                                                        wrapper.Selection.Elements.Add(ele);
                                                        elementsToShow.Insert(ele);
                                                    }
                                                }
                                            }

                                            // ShowElements runs before Commit. Any exception in
                                            // the loop or here rolls back the transaction and is
                                            // shown to the user instead of being passed on.
                                            wrapper.UIApp.ActiveUIDocument.ShowElements(elementsToShow);

                                            trans.Commit();
                                        }
                                        catch ( Exception ex )
                                        {
                                            trans.RollBack();
                                            ex.Show();
                                        }
                                    }
                                }
                                return Autodesk.Revit.UI.Result.Succeeded;
                            } );

                        }
                        ExecuteManage.ExecuteCommand( executeTraceView3D );
                    }

                }
            }
            return 0;
        }
    }
}
