/*
 * Receives idling external event calls, wraps the supplied UIApplication in a new
 * ExternalDataWrapper, and passes the key and that wrapper to subscribers. ExecuteEvent
 * subscribers run on every call, while ExecuteHandlerOnce runs on the next call only. Each
 * instance is identified by a GUID key made in the constructor.
 */
using System;
using ZENTANOR.RevitBaseDll;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 用于外部事件对话框所需要的IIdlingExternalEventHandler接口的测试类
    /// </summary>
    public class TIdlingExternalEventHandler : IIdlingExternalEventHandler
    {
        /// <summary>
        /// 执行事件触发所标关键字
        /// </summary>
        private string name;

        public ExternalDataWrapper wrapper;

        /// <summary>
        /// 系统消息结构
        /// </summary>
        public event EventHandler<ExternalEventExecuteEventArgs> ExecuteEvent;

        /// <summary>
        /// 仅执行一次性结构
        /// </summary>
        public EventHandler<ExternalEventExecuteEventArgs> ExecuteHandlerOnce { get; set; }
        

        public TIdlingExternalEventHandler()
        {
            this.name = PubMethod.CreateGuidKey();
            this.wrapper = null;
        }


        /// <summary>
        /// 实现IIdlingExternalEventHandler接口中的执行方法
        /// </summary>
        /// <param name="key">自定义标识 一般是标识所在的窗长</param>
        /// <param name="app"></param>
        public void Execute(object key, UIApplication app)
        {
            // A new wrapper is built on each call, so the public wrapper field holds the
            // application from the latest Execute and stays null before the first one.
            wrapper = new ExternalDataWrapper(app);
            OnExecuteEvent(key);
        }

        /// <summary>
        /// 触发执行事件
        /// </summary>
        protected void OnExecuteEvent(object key)
        {
            if (ExecuteEvent != null)
            {
                ExecuteEvent(this, new ExternalEventExecuteEventArgs(key, this.wrapper));
            }

            //仅执行一次性结构
            EventHandler<ExternalEventExecuteEventArgs> hd = this.ExecuteHandlerOnce;
            if (hd != null)
            {
                // Cleared before invoking, so the handler runs once; a handler that it assigns
                // again during its own call is kept for the next Execute.
                this.ExecuteHandlerOnce = null;
                hd(this, new ExternalEventExecuteEventArgs(key, this.wrapper));
            }
        }

        /// <summary>
        /// 获取当前对象的唯一标识
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return name;
        }
    }

}
