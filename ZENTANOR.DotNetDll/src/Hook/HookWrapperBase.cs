using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.Drawing;

namespace ZENTANOR.DotNetDll.Hook
{
    public class HookWrapperBase : IDisposable
    {
        protected int status = 0;

        protected IActivityHook hook;

        protected bool hasInited = false;
        
        private bool isStart = false;

        public HookWrapperBase()
            : this(KeyBordHookFlags.Mouse)
        {

        }

        public HookWrapperBase(KeyBordHookFlags flags)
            : this(flags, IntPtr.Zero)
        {

        }

        //绘图跟踪
        private GraphicsDrawTracked tracker;
        public GraphicsDrawTracked Tracker
        {
            get
            {
                // Created on first access. An access after Dispose creates a new one.
                if (tracker == null)
                {
                    tracker = new GraphicsDrawTracked();
                }

                return tracker;
            }
        }
        //图片跟踪
        private ImageDrawTracked imgTracker;
        public ImageDrawTracked ImgTracker
        {
            get
            {
                return imgTracker;
            }
            set
            {
                // The replaced tracker is disposed, so the wrapper owns every tracker assigned to
                // it.
                if (imgTracker != null)
                    imgTracker.Dispose();
                imgTracker = value;
            }
        }
        //初始化钩子
        public HookWrapperBase(KeyBordHookFlags flags, IntPtr viewHwnd)
        {
            // IntPtr.Size is 4 only in a 32-bit process. Such a process gets a WndProcHook, which
            // ignores flags. Any other process gets a UserActivityHook built with flags.
            if (IntPtr.Size != 4)
                hook = new UserActivityHook(flags, viewHwnd);
            else
                hook = new WndProcHook(viewHwnd);
            hook.MouseActivity += OnMouseActivity;
            // Only the 32-bit hook is started here. The other one stays stopped, so isStart is
            // false and RaiseMouseEvent does nothing.
            if (IntPtr.Size == 4)
            {
                hook.Start();
                isStart = true;
            }
            else
            {
                isStart = false;
            }
        }

        public void RaiseMouseEvent()
        {
            // Re-raising is forwarded only to a hook that this constructor started.
            if (isStart)
            {
                hook.RaiseMouseEvent();
            }
        }

        protected virtual void OnMouseActivity(object sender, MouseActivityEventArgs e)
        {

        }

        protected virtual void OnMessage(object sender, CWPSTRUCT e)
        {

        }

        protected virtual void OnKeyPress(object sender, KeyPressEventArgs e)
        {

        }

        #region IDisposable 成员

        /// <summary>
        /// Each field is set to null after release, so a repeated call, such as from the finalizer,
        /// only resets status.
        /// </summary>
        public virtual void Dispose()
        {
            if (hook != null)
            {
                hook.MouseActivity -= OnMouseActivity;
                hook.KeyPress -= OnKeyPress;
                hook.Dispose();
                hook = null;
            }

            status = 0;

            if (tracker != null)
            {
                tracker.Dispose();
                tracker = null;
            }

            if (imgTracker != null)
            {
                imgTracker.Dispose();
                imgTracker = null;
            }
        }
        #endregion

        ~HookWrapperBase()
        {
            Dispose();
        }
    }
}
