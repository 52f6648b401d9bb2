using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using Microsoft.Win32;
using System.Security.Principal;

namespace ZENTANOR.DotNetDll.RUtility
{
    /// <summary>
    /// Static wrappers for msi.dll and advapi32.dll, plus a mapping from numeric language codes to
    /// LanguageType.
    /// </summary>
    public class UnSafeMethod
    {
        [FixedAddressValueType]
        internal static int FixedAddressValueTypeValue;

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern uint MsiEnumClients(string szComponent, uint iProductIndex, string lpProductBuf);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiGetProductInfo(string product, string property, string valueBuf, ref int len);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern int RegCloseKey(UIntPtr hKey);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        public static extern int RegOpenKeyEx(
        UIntPtr hKey,             // handle of open key 
        string subKey,        // address of name of subkey to open 
        int ulOptions,      // reserved 
        int samDesired,     // security access mask 
        ref UIntPtr hkResult      // address of handle of open key 
        );

        /// <summary>
        /// This overload reads the data straight into one UInt32, so it only fits values of four
        /// bytes or fewer; lpcbData carries the buffer size in and the written size out.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        public static extern int RegQueryValueEx(
        UIntPtr hKey,             // handle of key to query 
        string lpValueName,   // name of the value to query 
        int lpReserved,     // reserved 
        ref UInt32 lpType,      // type of the value 
        ref UInt32 lpData,      // value data 
        ref UInt32 lpcbData      // address of data buffer size 
        );

        /// <summary>
        /// String overload: lpData must already have capacity, and lpcbData is measured in bytes,
        /// not characters.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        public static extern int RegQueryValueEx(
        UIntPtr hKey,             // handle of key to query 
        string lpValueName,   // name of the value to query 
        int lpReserved,     // reserved 
        ref UInt32 lpType,      // type of the value 
        StringBuilder lpData,      // address of buffer for value string 
        ref UInt32 lpcbData      // address of data buffer size 
        );

        /// <summary>
        /// Any code not listed, including zero and negative values, maps to LanguageType.Unknown.
        /// </summary>
        internal static LanguageType ConvertLanguageCodeToType(int code)
        {
            switch (code)
            {
                case 1028://Chinese - Traditional
                    return LanguageType.Chinese_Traditional;
                case 1029:
                    return LanguageType.Czech;
                case 1031:
                    return LanguageType.German;
                case 1033://English US
                    return LanguageType.English_USA;
                case 1034:
                    return LanguageType.Spanish;
                case 1036:
                    return LanguageType.French;
                case 1038:
                    return LanguageType.Hungarian;
                case 1040:
                    return LanguageType.Italian;
                case 1041:
                    return LanguageType.Japanese;
                case 1042:
                    return LanguageType.Korean;
                case 1045:
                    return LanguageType.Polish;
                case 1046:
                    return LanguageType.Brazilian_Portuguese;
                case 1049:
                    return LanguageType.Russian;
                // 2052 is the only code here above 2000, so each language has one code only; other
                // regional variants fall to Unknown.
                case 2052:
                    return LanguageType.Chinese_Simplified;
                default:
                    return LanguageType.Unknown;
            }
        }
    }
}
