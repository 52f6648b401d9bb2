/*
 * Keeps a window handle and a PointMappedSet that the MappedSet getter creates on first access.
 * Dispose releases the set and resets it to null.
 */
using System;
using ZENTANOR.DotNetDll;
using System.Drawing;
namespace ZENTANOR.RevitBaseDll.Hooks
{
    public class MouseTracking : IDisposable
    {
        private PointMappedSet mappedSet;
        private IntPtr hwnd;
        public MouseTracking(IntPtr hwnd)
        {
            this.mappedSet = null;
            this.hwnd = hwnd;
        }

        protected PointMappedSet MappedSet
        {
            get 
            {
                if (mappedSet == null)
                    mappedSet = new PointMappedSet();
                return mappedSet;
            }
        }

        public void Add(PointF model, PointF client)
        {

        }

        /// <summary>
        /// 释放图片捕获器
        /// </summary>
        public virtual void Dispose()
        {
            // The set exists only if MappedSet was read; nulling it after release makes a second
            // Dispose skip it.
            if (mappedSet != null)
            {
                mappedSet.Dispose();
                mappedSet = null;
            }
        }
    }

    
}
