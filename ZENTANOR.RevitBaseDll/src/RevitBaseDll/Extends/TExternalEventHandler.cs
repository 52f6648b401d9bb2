using System;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll;    //引入扩展库程序集，调用其中的方法

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 托管对象到IExternalEventHandler的转换程序
    /// </summary>
    public class TExternalEventHandler : IExternalEventHandler
    {
        /// <summary>
        /// 事件名称  字段
        /// </summary>
        private string name;

        /// <summary>
        /// 事件参数  字段
        /// </summary>
        protected ExternalDataWrapper wrapper;

        /// <summary>
        /// 透传数据   属性
        /// </summary>
        public object TranferData { get; private set; }

        /// <summary>
        /// 一个用于请求在API上下文中执行的程序  属性
        /// </summary>
        public TExternalEvent TExternalEvent { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TExternalEventHandler()
        {
            this.TranferData = null;

            // Each instance gets a fresh GUID key as the name that GetName returns, so every
            // handler has a distinct name.
            this.name = PubMethod.CreateGuidKey();

            this.wrapper = null;
        }

        /// <summary>
        /// 带透传数据的构造函数
        /// </summary>
        /// <param name="tranferData"></param>
        public TExternalEventHandler(object tranferData)
        {
            this.TranferData = tranferData;

            this.name = PubMethod.CreateGuidKey();

            this.wrapper = null;
        }

        /// <summary>
        /// 执行方法  方法
        /// </summary>
        /// <param name="app"></param>
        public virtual void Execute(UIApplication app)
        {
            // A new wrapper is built on every run so the event arguments carry this call's
            // UIApplication.
            this.wrapper = new ExternalDataWrapper(app);
            //调用事件响应函数
            this.OnExecuteEvent();
        }

        /// <summary>
        /// 事件响应函数
        /// </summary>
        protected void OnExecuteEvent()
        {
            // The persistent event fires first, then the one-shot delegate; each gets its own
            // argument object over the same wrapper.
            if (this.ExecuteEvent != null)
            {
                this.ExecuteEvent(this, new ExternalEventExecuteEventArgs(wrapper));
            }
            if (this.ExecuteHandlerOnce != null)
            {
                this.ExecuteHandlerOnce(this, new ExternalEventExecuteEventArgs(wrapper));
                // Cleared after the call so the delegate runs on a single Execute only. If it
                // throws, it stays set and runs again on the next Execute.
                this.ExecuteHandlerOnce = null;
            }
        }

        /// <summary>
        /// 用于返回事件名称  方法
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return this.name;
        }

        /// <summary>
        /// 只执行一次的事件代理   属性
        /// </summary>
        public EventHandler<ExternalEventExecuteEventArgs> ExecuteHandlerOnce { get; set; }

        /// <summary>
        /// 执行时触发的事件  事件
        /// </summary>
        public event EventHandler<ExternalEventExecuteEventArgs> ExecuteEvent;
    }
}
