/*
 * Adds nothing to ImageHookWrapper; it passes the preview-image callback and the view window
 * handle straight to the base constructor.
 */
using System;
using ZENTANOR.DotNetDll.Hook;
using System.Windows.Forms;
namespace ZENTANOR.RevitBaseDll.Hooks
{
    public class GraphicsNameHookWrapper : ImageHookWrapper
    {
        public GraphicsNameHookWrapper(CreatePreviewImageHandler previwHandler, IntPtr viewHwnd)
            : base(previwHandler, viewHwnd)
        {
            
        }
        
    }
}
