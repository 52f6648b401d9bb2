/*
 * Extends WinForms MouseEventArgs with a MouseActivityType that is set once in the constructor and
 * exposed read-only. Button, click count, position and wheel delta pass straight to the base
 * class.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Hook
{
    public class MouseActivityEventArgs : MouseEventArgs
    {
        MouseActivityType activityType;

        public MouseActivityEventArgs(
            
            MouseActivityType activityType,
            MouseButtons button,
            Int32 clicks, Int32 x, Int32 y, Int32 delta)
            : base(button, clicks, x, y, delta)
        {
            this.activityType = activityType;
        }

        public MouseActivityType ActivityType
        {
            get
            {
                return activityType;
            }
        }
    }
}
