/*
 * Routes every licensing call to one of two P/Invoke classes with identical signatures,
 * BitExterner64 or BitExterner32, depending on whether the running process uses 8-byte pointers.
 * Each public method takes the same parameters as its native counterpart and returns the native
 * int status unchanged. Callers therefore interpret result codes themselves, and a
 * DllNotFoundException or EntryPointNotFoundException from the chosen library reaches them
 * directly. P/Invoke resolves a library only on the first call into it, so the library on the
 * unused path is never loaded. The uint handle that Bit_Login or Bit_LoginEx writes into its ref
 * argument is the value the handle-taking methods receive, ending with Bit_Logout.
 */
using System;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// Has only static members, so every caller shares the single bitness decision stored in
    /// is64BitOS.
    /// </summary>
    public sealed class BitExterner
    {
        /// <summary>
        /// IntPtr.Size gives the pointer size of the current process, not of the operating system.
        /// A 32-bit process on 64-bit Windows gets 4 here and takes the BitExterner32 path. The
        /// value is computed once during type initialization and never changes afterwards.
        /// </summary>
        private static bool is64BitOS = IntPtr.Size == 8;

        /// <summary>
        /// url, sn, applicationData and mode are forwarded as given. handle is passed by reference
        /// so the native login can write the session handle into the caller's variable.
        /// </summary>
        public static int Bit_Login(string url, string sn, byte[] applicationData, ref uint handle, int mode)
        {
            // Only Bit_Login writes trace lines. The next line records the bitness flag, so a log
            // shows which library was chosen.
            SecurityLogger.WriterDelay("BitExterner Bit_Login(string url, string sn, byte[] applicationData, ref uint handle, int mode)");
            SecurityLogger.WriterDelay("is64BitOS = " + BitExterner.is64BitOS);
            if (BitExterner.is64BitOS)
            {
                // Only the 64-bit branch logs the forwarded call; the 32-bit branch below returns
                // without another trace line.
                SecurityLogger.WriterDelay("BitExterner64.Bit_Login(url, sn, applicationData, ref  handle, mode)");
                return BitExterner64.Bit_Login(url, sn, applicationData, ref handle, mode);
            }
            return BitExterner32.Bit_Login(url, sn, applicationData, ref handle, mode);
        }

        /// <summary>
        /// Same flow as Bit_Login, with featureId and the xmlScope string also forwarded, and no
        /// trace output.
        /// </summary>
        public static int Bit_LoginEx(string url, string sn, uint featureId, string xmlScope, byte[] applicationData, ref uint handle, int mode)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_LoginEx(url, sn, featureId, xmlScope, applicationData, ref handle, mode);
            return BitExterner32.Bit_LoginEx(url, sn, featureId, xmlScope, applicationData, ref handle, mode);
        }

        /// <summary>
        /// is64BitOS never changes, so a handle obtained from one library is always passed back to
        /// that same library here.
        /// </summary>
        public static int Bit_Logout(uint handle)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_Logout(handle);
            return BitExterner32.Bit_Logout(handle);
        }

        /// <summary>
        /// featureId and the four para values go in by value; only result is written back through
        /// its reference.
        /// </summary>
        public static int Bit_ConvertFeature(uint handle, uint featureId, uint para1, uint para2, uint para3, uint para4, ref uint result)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_ConvertFeature(handle, featureId, para1, para2, para3, para4, ref result);
            return BitExterner32.Bit_ConvertFeature(handle, featureId, para1, para2, para3, para4, ref result);
        }

        /// <summary>
        /// featureValue is an output written through the reference, whereas Bit_WriteFeature below
        /// takes the value by value.
        /// </summary>
        public static int Bit_ReadFeature(uint handle, uint featureId, ref uint featureValue)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_ReadFeature(handle, featureId, ref featureValue);
            return BitExterner32.Bit_ReadFeature(handle, featureId, ref featureValue);
        }

        public static int Bit_WriteFeature(uint handle, uint featureId, uint featureValue)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_WriteFeature(handle, featureId, featureValue);
            return BitExterner32.Bit_WriteFeature(handle, featureId, featureValue);
        }

        /// <summary>
        /// Both arrays are marshalled as pointers to their first element, so native code can write
        /// into them in place. The native side learns their size only from bufferLen; the arrays'
        /// Length is not consulted here.
        /// </summary>
        public static int Bit_EncryptFeature(uint handle, uint featureId, byte[] plainBuffer, byte[] cipherBuffer, uint bufferLen)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_EncryptFeature(handle, featureId, plainBuffer, cipherBuffer, bufferLen);
            return BitExterner32.Bit_EncryptFeature(handle, featureId, plainBuffer, cipherBuffer, bufferLen);
        }

        /// <summary>
        /// Keeps the same parameter order as Bit_EncryptFeature, with plainBuffer before
        /// cipherBuffer, and forwards bufferLen as given.
        /// </summary>
        public static int Bit_DecryptFeature(uint handle, uint featureId, byte[] plainBuffer, byte[] cipherBuffer, uint bufferLen)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_DecryptFeature(handle, featureId, plainBuffer, cipherBuffer, bufferLen);
            return BitExterner32.Bit_DecryptFeature(handle, featureId, plainBuffer, cipherBuffer, bufferLen);
        }

        /// <summary>
        /// capacity is passed by reference both here and in Bit_ReleaseFeature, so either call can
        /// update the caller's value.
        /// </summary>
        public static int Bit_QueryFeature(uint handle, uint featureId, ref uint capacity)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_QueryFeature(handle, featureId, ref capacity);
            return BitExterner32.Bit_QueryFeature(handle, featureId, ref capacity);
        }

        public static int Bit_ReleaseFeature(uint handle, uint featureId, ref uint capacity)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_ReleaseFeature(handle, featureId, ref capacity);
            return BitExterner32.Bit_ReleaseFeature(handle, featureId, ref capacity);
        }

        /// <summary>
        /// number is written back through the reference. The name and value getters that follow
        /// take a caller-supplied byte buffer together with a length passed by reference.
        /// </summary>
        public static int Bit_GetDataItemNum(uint handle, ref uint number)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_GetDataItemNum(handle, ref number);
            return BitExterner32.Bit_GetDataItemNum(handle, ref number);
        }

        /// <summary>
        /// DataItemNameLen goes in with the caller's value and can be rewritten by native code.
        /// index is forwarded without any range check here.
        /// </summary>
        public static int Bit_GetDataItemName(uint handle, uint index, byte[] dataItemName, ref uint DataItemNameLen)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_GetDataItemName(handle, index, dataItemName, ref DataItemNameLen);
            return BitExterner32.Bit_GetDataItemName(handle, index, dataItemName, ref DataItemNameLen);
        }

        /// <summary>
        /// The item name is marshalled as a string. The value comes back as bytes in dataItemValue,
        /// with its length passed in both directions through the reference.
        /// </summary>
        public static int Bit_GetDataItem(uint handle, string dataItemName, byte[] dataItemValue, ref uint dataItemValueLen)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_GetDataItem(handle, dataItemName, dataItemValue, ref dataItemValueLen);
            return BitExterner32.Bit_GetDataItem(handle, dataItemName, dataItemValue, ref dataItemValueLen);
        }

        /// <summary>
        /// Unlike the getter, the length is passed by value here, so nothing about the number of
        /// bytes consumed is reported back.
        /// </summary>
        public static int Bit_SetDataItem(uint handle, string dataItemName, byte[] dataItemValue, uint dataItemValueLen)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_SetDataItem(handle, dataItemName, dataItemValue, dataItemValueLen);
            return BitExterner32.Bit_SetDataItem(handle, dataItemName, dataItemValue, dataItemValueLen);
        }

        public static int Bit_RemoveDataItem(uint handle, string dataItemName)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_RemoveDataItem(handle, dataItemName);
            return BitExterner32.Bit_RemoveDataItem(handle, dataItemName);
        }

        /// <summary>
        /// type is forwarded unchanged. The result follows the same shape as the other getters: a
        /// byte buffer plus a length passed by reference.
        /// </summary>
        public static int Bit_GetSessionInfo(uint handle, uint type, byte[] sessionInfo, ref uint sessionInfoLen)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_GetSessionInfo(handle, type, sessionInfo, ref sessionInfoLen);
            return BitExterner32.Bit_GetSessionInfo(handle, type, sessionInfo, ref sessionInfoLen);
        }

        /// <summary>
        /// No handle is needed here. This call and the update, revocation, info, proxy,
        /// local-server and product-path calls below identify their target through applicationData
        /// instead.
        /// </summary>
        public static int Bit_GetRequestInfo(string sn, byte[] applicationData, uint bindingType, byte[] requestInfo, ref uint requestInfoSize)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_GetRequestInfo(sn, applicationData, bindingType, requestInfo, ref requestInfoSize);
            return BitExterner32.Bit_GetRequestInfo(sn, applicationData, bindingType, requestInfo, ref requestInfoSize);
        }

        /// <summary>
        /// requestInfo is taken as a string while updateInfo is returned into a byte buffer. A
        /// caller moving data between these calls has to convert bytes to text itself.
        /// </summary>
        public static int Bit_GetUpdateInfo(string url, string sn, byte[] applicationData, string requestInfo, byte[] updateInfo, ref uint updateInfoSize)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_GetUpdateInfo(url, sn, applicationData, requestInfo, updateInfo, ref updateInfoSize);
            return BitExterner32.Bit_GetUpdateInfo(url, sn, applicationData, requestInfo, updateInfo, ref updateInfoSize);
        }

        /// <summary>
        /// updateInfo arrives as a string, and the receipt is returned as bytes with
        /// receiptInfoSize passed by reference.
        /// </summary>
        public static int Bit_ApplyUpdateInfo(byte[] applicationData, string updateInfo, byte[] receiptInfo, ref uint receiptInfoSize)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_ApplyUpdateInfo(applicationData, updateInfo, receiptInfo, ref receiptInfoSize);
            return BitExterner32.Bit_ApplyUpdateInfo(applicationData, updateInfo, receiptInfo, ref receiptInfoSize);
        }

        public static int Bit_UpdateOnline(string url, string sn, byte[] applicationData)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_UpdateOnline(url, sn, applicationData);
            return BitExterner32.Bit_UpdateOnline(url, sn, applicationData);
        }

        /// <summary>
        /// Takes only a path string and returns the native status; it involves neither a handle nor
        /// applicationData.
        /// </summary>
        public static int Bit_SetDbPath(string szPath)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_SetDbPath(szPath);
            return BitExterner32.Bit_SetDbPath(szPath);
        }

        /// <summary>
        /// revocationInfo and revocationInfoSize follow the same
        /// caller-buffer-plus-reference-length shape as the other getters.
        /// </summary>
        public static int Bit_Revoke(string url, string sn, byte[] applicationData, byte[] revocationInfo, ref uint revocationInfoSize)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_Revoke(url, sn, applicationData, revocationInfo, ref revocationInfoSize);
            return BitExterner32.Bit_Revoke(url, sn, applicationData, revocationInfo, ref revocationInfoSize);
        }

        public static int Bit_GetInfo(string sn, byte[] applicationData, uint type, byte[] info, ref uint infoSize)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_GetInfo(sn, applicationData, type, info, ref infoSize);
            return BitExterner32.Bit_GetInfo(sn, applicationData, type, info, ref infoSize);
        }

        /// <summary>
        /// port is forwarded as a uint; host, userId and password are marshalled as strings.
        /// </summary>
        public static int Bit_SetProxy(byte[] applicationData, string host, uint port, string userId, string password)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_SetProxy(applicationData, host, port, userId, password);
            return BitExterner32.Bit_SetProxy(applicationData, host, port, userId, password);
        }

        public static int Bit_SetLocalServer(byte[] applicationData, string host, uint port, uint timeoutSeconds)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_SetLocalServer(applicationData, host, port, timeoutSeconds);
            return BitExterner32.Bit_SetLocalServer(applicationData, host, port, timeoutSeconds);
        }

        /// <summary>
        /// lenBuffer goes in with the caller's value and can be updated by the native call.
        /// </summary>
        public static int Bit_GetProductPath(byte[] applicationData, byte[] buffer, ref uint lenBuffer)
        {
            if (BitExterner.is64BitOS)
                return BitExterner64.Bit_GetProductPath(applicationData, buffer, ref lenBuffer);
            return BitExterner32.Bit_GetProductPath(applicationData, buffer, ref lenBuffer);
        }
    }
}
