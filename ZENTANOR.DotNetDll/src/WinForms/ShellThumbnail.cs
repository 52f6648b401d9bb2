using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// 通过Windows外壳获取文件的略图(与资源管理器显示的相同)
    /// </summary>
    public class ShellThumbnail : IDisposable
    {
        private const int SIIGBF_RESIZETOFIT = 0x00;

        /// <summary>
        /// 略图大小，默认 100 x 100
        /// </summary>
        public Size DesiredSize { get; set; } = new Size(100, 100);

        /// <summary>
        /// 文件的略图，按DesiredSize缩放
        /// </summary>
        public Bitmap GetThumbnail(string strFileName)
        {
            Guid iid = typeof(IShellItemImageFactory).GUID;
            IShellItemImageFactory factory;
            Marshal.ThrowExceptionForHR(SHCreateItemFromParsingName(strFileName, IntPtr.Zero, ref iid, out factory));
            try
            {
                IntPtr hBitmap;
                Marshal.ThrowExceptionForHR(factory.GetImage(new NativeSize { Width = DesiredSize.Width, Height = DesiredSize.Height }, SIIGBF_RESIZETOFIT, out hBitmap));
                try
                {
                    return Image.FromHbitmap(hBitmap);
                }
                finally
                {
                    DeleteObject(hBitmap);
                }
            }
            finally
            {
                Marshal.ReleaseComObject(factory);
            }
        }

        public void Dispose()
        {
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct NativeSize
        {
            public int Width;
            public int Height;
        }

        [ComImport]
        [Guid("bcc18b79-ba16-442f-80c4-8a59c30c463b")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IShellItemImageFactory
        {
            [PreserveSig]
            int GetImage(NativeSize size, int flags, out IntPtr phbm);
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode, PreserveSig = true)]
        private static extern int SHCreateItemFromParsingName(string pszPath, IntPtr pbc, ref Guid riid, out IShellItemImageFactory ppv);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
    }
}
