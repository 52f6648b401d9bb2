/*
 * Declares the native entry points that BitExterner uses when the process has 4-byte pointers.
 * Each method is an extern binding to the library named by BitDllName and is looked up by its own
 * method name, since no EntryPoint is given. The DllImport defaults apply throughout: strings are
 * marshalled as ANSI, byte arrays are pinned and passed as pointers so native writes land in the
 * managed array, ref uint is passed as a pointer, and the calling convention is Winapi, which
 * means stdcall on 32-bit Windows.
 */
using System.Runtime.InteropServices;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// Holds only declarations. The library is loaded on the first call into any of these methods,
    /// not when the class is merely referenced, so BitExterner naming it does not load it in a
    /// 64-bit process.
    /// </summary>
    public sealed class BitExterner32
    {
        /// <summary>
        /// Found through the normal native library search. If the file is absent, the first call
        /// throws DllNotFoundException; a missing export throws EntryPointNotFoundException at its
        /// first call.
        /// </summary>
        public const string BitDllName = @"00002E38_00000002.dll";
        /// <summary>
        /// Mismatches between these signatures and the exports are not detected at load time. They
        /// show up only at call time, as wrong values or a corrupted stack.
        /// </summary>
        [DllImport(BitDllName)]
        public static extern int Bit_Login(string url, string sn, byte[] applicationData, ref uint handle, int mode);
        [DllImport(BitDllName)]
        public static extern int Bit_LoginEx(string url, string sn, uint featureId, string xmlScope, byte[] applicationData, ref uint handle, int mode);
        [DllImport(BitDllName)]
        public static extern int Bit_Logout(uint handle);

        [DllImport(BitDllName)]
        public static extern int Bit_ConvertFeature(uint handle, uint featureId, uint para1, uint para2, uint para3, uint para4, ref uint result);
        [DllImport(BitDllName)]
        public static extern int Bit_ReadFeature(uint handle, uint featureId, ref uint featureValue);
        [DllImport(BitDllName)]
        public static extern int Bit_WriteFeature(uint handle, uint featureId, uint featureValue);

        [DllImport(BitDllName)]
        public static extern int Bit_EncryptFeature(uint handle, uint featureId, byte[] plainBuffer, byte[] cipherBuffer, uint bufferLen);
        [DllImport(BitDllName)]
        public static extern int Bit_DecryptFeature(uint handle, uint featureId, byte[] plainBuffer, byte[] cipherBuffer, uint bufferLen);

        [DllImport(BitDllName)]
        public static extern int Bit_QueryFeature(uint handle, uint featureId, ref uint capacity);
        [DllImport(BitDllName)]
        public static extern int Bit_ReleaseFeature(uint handle, uint featureId, ref uint capacity);



        /// <summary>
        /// For the buffer-returning calls, the runtime pins the caller's byte array without
        /// comparing its Length to the length passed alongside. Keeping the array at least that
        /// long is left to the caller.
        /// </summary>
        [DllImport(BitDllName)]
        public static extern int Bit_GetDataItemNum(uint handle, ref uint number);
        [DllImport(BitDllName)]
        public static extern int Bit_GetDataItemName(uint handle, uint index, byte[] dataItemName, ref uint DataItemNameLen);
        [DllImport(BitDllName)]
        public static extern int Bit_GetDataItem(uint handle, string dataItemName, byte[] dataItemValue, ref uint dataItemValueLen);
        [DllImport(BitDllName)]
        public static extern int Bit_SetDataItem(uint handle, string dataItemName, byte[] dataItemValue, uint dataItemValueLen);
        [DllImport(BitDllName)]
        public static extern int Bit_RemoveDataItem(uint handle, string dataItemName);
        [DllImport(BitDllName)]
        public static extern int Bit_GetSessionInfo(uint handle, uint type, byte[] sessionInfo, ref uint sessionInfoLen);

        /// <summary>
        /// These calls take applicationData rather than a session handle, so they can be made
        /// without a prior Bit_Login.
        /// </summary>
        [DllImport(BitDllName)]
        public static extern int Bit_GetRequestInfo(string sn, byte[] applicationData, uint bindingType, byte[] requestInfo, ref uint requestInfoSize);
        [DllImport(BitDllName)]
        public static extern int Bit_GetUpdateInfo(string url, string sn, byte[] applicationData, string requestInfo, byte[] updateInfo, ref uint updateInfoSize);
        [DllImport(BitDllName)]
        public static extern int Bit_ApplyUpdateInfo(byte[] applicationData, string updateInfo, byte[] receiptInfo, ref uint receiptInfoSize);
        [DllImport(BitDllName)]
        public static extern int Bit_UpdateOnline(string url, string sn, byte[] applicationData);

        /// <summary>
        /// The path string is marshalled as ANSI, so characters outside the current code page do
        /// not reach the native side intact.
        /// </summary>
        [DllImport(BitDllName)]
        public static extern int Bit_SetDbPath(string szPath);

        [DllImport(BitDllName)]
        public static extern int Bit_Revoke(string url, string sn, byte[] applicationData, byte[] revocationInfo, ref uint revocationInfoSize);
        [DllImport(BitDllName)]
        public static extern int Bit_GetInfo(string sn, byte[] applicationData, uint type, byte[] info, ref uint infoSize);
        [DllImport(BitDllName)]
        public static extern int Bit_SetProxy(byte[] applicationData, string host, uint port, string userId, string password);
        [DllImport(BitDllName)]
        public static extern int Bit_SetLocalServer(byte[] applicationData, string host, uint port, uint timeoutSeconds);
        [DllImport(BitDllName)]
        public static extern int Bit_GetProductPath(byte[] applicationData, byte[] buffer, ref uint lenBuffer);
    }
}
