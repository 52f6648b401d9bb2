/*
 * Reuses the Win32 mouse message numbers, such as WM_MOUSEMOVE 0x0200 and WM_MOUSEWHEEL 0x020A, so
 * a raw message number casts straight to a member; Unkonw is -1, outside that range.
 */
namespace ZENTANOR.DotNetDll.Hook
{
    /// <summary>
    /// 鼠标活动类型
    /// </summary>
    public enum MouseActivityType
    {
        Unkonw = -1,
        MouseMove = 0x0200,
        LButtonDown = 0x0201,
        LButtonUp = 0x0202,
        LButtonDbClick = 0x0203,
        RButtonDown = 0x0204,
        RButtonUp = 0x0205,
        RButtonDbClick = 0x0206,
        MButtonDown = 0x0207,
        MButtonUp = 0x0208,
        MButtonDbClick = 0x0209,
        XButtonDown = 0x020B,
        XButtonUp = 0x020C,
        XButtonDbClick = 0x020D,
        MouseWheel = 0x020A,
        MouseHover = 0x02A1,
        MouseLeave = 0x02A3
    }
}
