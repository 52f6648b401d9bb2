using System;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 已打开视图的窗口：窗口句柄和它显示的视图（由GetRevitOpenedViewWindows放在WindowInfo.Tag中）
    /// </summary>
    public class TuiView
    {
        public TuiView(WindowInfo windowInfo)
        {
            this.Hwnd = windowInfo.Hwnd;
            this.Text = windowInfo.Text;
            this.View = windowInfo.Tag as View;
        }

        public IntPtr Hwnd { get; private set; }

        public string Text { get; private set; }

        public View View { get; private set; }

        public ElementId ViewId
        {
            get { return this.View == null ? ElementId.InvalidElementId : this.View.Id; }
        }
    }
}
