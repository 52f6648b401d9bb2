using System;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 存储外部事件请求的处理程序实例的包装类
    /// </summary>
    public class TExternalEvent : IDisposable
    {
        /// <summary>
        /// Private so that instances come only from Create, which always sets ExtEvent and Handler.
        /// </summary>
        private TExternalEvent()
        {
        }

        /// <summary>
        /// 外部事件请求的处理程序实例   属性
        /// </summary>
        public ExternalEvent ExtEvent { get; private set; }

        /// <summary>
        /// 关联的用于处理程序基类的特定类型实例    属性
        /// </summary>
        public TExternalEventHandler Handler { get; private set; }

        /// <summary>
        /// 检查外部事件请求是否待处理
        /// </summary>
        public bool IsPending
        {
            get
            {
                return ExtEvent.IsPending;
            }
        }

        /// <summary>
        /// 用于发布外部事件请求并返回其句柄  函数
        /// </summary>
        public ExternalEventRequest Raise()
        {
            return ExtEvent.Raise();
        }

        /// <summary>
        /// 释放该外部事件请求   函数
        /// </summary>
        public void Dispose()
        {
            // Only the Revit event is disposed; the handler keeps its reference to this wrapper.
            this.ExtEvent.Dispose();
        }

        /// <summary>
        /// 用于为访问 Autodesk Revit API 文档创建请求的新实例   静态函数
        /// </summary>
        /// <param name="handler">将在 Autodesk Revit 空闲时执行的对象的类型实例</param>
        /// <returns></returns>
        public static TExternalEvent Create(TExternalEventHandler handler)
        {
            // One ExternalEvent per handler; raising it makes Revit call the handler's Execute
            // when idle.
            ExternalEvent extEvent = Autodesk.Revit.UI.ExternalEvent.Create(handler);

            TExternalEvent exEvent = new TExternalEvent();

            exEvent.Handler = handler;

            exEvent.ExtEvent = extEvent;

            //存储事件请求到处理程序实例
            handler.TExternalEvent = exEvent;

            // The handler now points back to this wrapper, so code run from Execute can reach the
            // event that raised it.
            return exEvent;
        }
    }

}
