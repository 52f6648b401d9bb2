/*
 * Runs code inside Revit's API context by raising one shared idling external event. The event is
 * created lazily and recreated once it reports itself disposed. Callers pass ExecuteCommandHandler
 * delegates. ExecuteCommand queues one of them; ExecuteCommandOnce queues one and then runs a
 * second on the UI thread, but only after the first has finished. Errors while creating or raising
 * the event are shown through MessageShow instead of being thrown. The class also holds public
 * static delegate slots for drawing, import and export commands, and all of them start as null
 * except DcpImportDo.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit.T3PT.Observer
{
    public static class ExecuteManage
    {
        #region 交互事件对象预定义

        private static TIdlingExternalEvent externalEventObject;

        private static TIdlingExternalEvent ExternalEventObject
        {
            get
            {
                // This is checked on every read, so a disposed event is replaced by a fresh one
                // with a new handler rather than raised again.
                if (null == externalEventObject || externalEventObject.Disposeed)
                {
                    var handle = new TIdlingExternalEventHandler();

                    externalEventObject = TIdlingExternalEvent.Create(handle);
                }
                return externalEventObject;
            }
        }
        #endregion


        #region 交互方式处理的委托命令

        /// <summary>
        /// 执行命令将会用到的委托对象
        /// </summary>
        public delegate Result ExecuteCommandHandler();

        private static void ExecuteCommand(ExecuteCommandHandler executeHandler, bool isAllowContinue)
        {
            try
            {
                var eventObject = ExternalEventObject;
                // The handler's Result is discarded, because the event only needs a callback that
                // takes the event argument.
                RaisedCallback callBack = (e) => executeHandler.Invoke();
                eventObject.Raise(callBack);
            }
            catch (Exception exp)
            {
                MessageShow.Show(exp);
            }            
        }

        /// <summary>
        /// 通过外部接口启动命令,不需要需要得到返回值
        /// </summary>
        /// <param name="executeHandler">命令处理模块</param>
        public static void ExecuteCommand(ExecuteCommandHandler executeHandler)
        {
            ExecuteCommand(executeHandler, true);
        }

        /// <summary>
        /// 进行命令的处理，结果执行之后执行指定的命令
        /// </summary>
        /// <param name="executeHandler"></param>
        /// <param name="executeHandlerCallBack"></param>
        public static void ExecuteCommandOnce(ExecuteCommandHandler executeHandler, ExecuteCommandHandler executeHandlerCallBack)
        {
            // Both delegates are checked before the timer starts, so a null argument throws to the
            // caller instead of reaching MessageShow.
            if (null == executeHandler)
                throw new ArgumentNullException("executeHandler");

            if (null == executeHandlerCallBack)
                throw new ArgumentNullException("executeHandlerCallBack");
            try
            {
                bool isRuned = false;
                // A Windows Forms timer ticks on the UI thread. It polls isRuned every 2 ms until
                // the raised event has run executeHandler, then stops itself before calling the
                // callback, so the callback runs once.
                System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
                _timer.Interval = 2;
                _timer.Tick += (sender, e) =>
                {
                    if (!isRuned) return;

                    _timer.Stop();

                    executeHandlerCallBack();

                };
                _timer.Start();
                ExternalEventObject.Raise(e =>
                {
                    executeHandler();
                    // The flag is set only after executeHandler returns; if executeHandler throws,
                    // the flag stays false and executeHandlerCallBack is never called.
                    isRuned = true;
                });
            }
            catch (Exception exp)
            {
                MessageShow.Show(exp);
            }     
        }


        #endregion


        /// <summary>
        /// 描图
        /// </summary>
        #region 声明
        //绘制板图命令预定义的委托引用
        public static ReturnTraceFigure2D TraceFigure = null;//绘制2D板的委托引用
        public static ReturnTraceView3D TraceView = null;//绘制3D板的委托引用
        public static ReturnTraceImport ImportServer = null;//标明图纸的板图导入中委托引用标识

        public static ReturnTraceImportCancel ImportCancelServer = null;//终止对装载中的板图导入中的委托引用的标识


        public static ReturnDrawQuantities DrawQuantities = null;
        /// <summary>
        /// 绘制节点板的相关命令引用
        /// </summary>
        public static ReturnDrawJointNodeBoard DrawJointNodeBoard = null;

        /// <summary>
        /// 截面倾斜角度获取的委托命令引用
        /// </summary>
        public static ReturnAngle returnAngle = null;

        #endregion

        /// <summary>
        /// 导出的命令
        /// </summary>
        #region 导入导出
        /// <summary>
        /// DConcrete预制件导入命令
        /// </summary>
        public static ReturnDCPImportDo DcpImportDo = new ReturnDCPImportDo();


        /// <summary>
        /// DConcrete预制件导出命令
        /// </summary>
        public static ReturnDCPExportDo DcpExportDo = null;

        /// <summary>
        /// 执行DCP导出之前应该执行的命令
        /// </summary>
        public static ReturnDCPExportDoBefore DcpExportDoBefore = null;

        public static ReturnJointNodeFloatBarShow FloatBar = null;// 显示二次开发以外的工具面板命令

        #endregion

    }
}
