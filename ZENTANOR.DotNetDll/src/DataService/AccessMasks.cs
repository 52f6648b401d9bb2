using System;

namespace ZENTANOR.DotNetDll.DataService
{
    /// <summary>
    /// 访问屏蔽
    /// </summary>
    [Flags]
    public enum AccessMasks : uint
    {
        /// <summary>
        /// File_Read_Data (对文件而言) / Directory_List (对目录而言)
        /// </summary>
        FileReadData = 0x0001,
        /// <summary>
        /// File_Write_Data (对文件而言) / Directory_Add_File (对目录而言)
        /// </summary>
        FileWriteData = 0x0002,
        /// <summary>
        /// File_Append_Data (对文件而言) / Directory_Add_Subdirectory (对目录而言)
        /// </summary>
        FileAppendData = 0x0004,
        /// <summary>
        /// Bits follow the Windows file access rights layout, so values combine with | and must
        /// match the Win32 constants exactly.
        /// </summary>
        FileReadEA = 0x0008,
        FileWriteEA = 0x0010,
        /// <summary>
        /// File_Execute (对文件而言) / Directory_Traverse (对目录而言)
        /// </summary>
        FileExecute = 0x0020,
        /// <summary>
        /// Directory-only right that allows deleting children even without the Delete right on each
        /// child.
        /// </summary>
        FileDeleteChild = 0x0040,
        FileReadAttributes = 0x0080,
        FileWriteAttributes = 0x0100,
        
        // Common Objects
        Delete = 0x00010000,
        /// <summary>
        /// Standard rights occupy bits 16 to 20, separate from the file-specific low bits.
        /// </summary>
        ReadControl = 0x00020000,
        WriteDac = 0x00040000,
        WriteOwner = 0x00080000,
        Synchronize = 0x00100000        //达到此访问权中规定对象状态
    }
}
