/*
 * Win32 share resource types; each Admin member is its base value with the top bit 0x80000000 set,
 * so IPCAdmin is 3 | 0x80000000.
 */
namespace ZENTANOR.DotNetDll.DataService
{
    /// <summary>
    /// Win32共享资源类型
    /// </summary>
    public enum ShareResTypes : uint
    {
        DiskDrive = 0x0,
        PrintQueue = 0x1,
        Device = 0x2,
        IPC = 0x3,
        DiskDriveAdmin = 0x80000000,
        PrintQueueAdmin = 0x80000001,
        DeviceAdmin = 0x80000002,
        IPCAdmin = 0x80000003
    }
}
