/*
 * Wraps an integer status in an exception whose Message comes from a code table. The table is
 * parsed once from an embedded resource string and keyed by the decimal code. It is built on the
 * first Message read and then shared by every instance. Two further exception types cover a
 * cancelled operation and a failure that carries only a message.
 */
using System;
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Security2
{
    public sealed class BitAnswerException : System.Exception
    {
        /// <summary>
        /// One parsed table entry: the hex text as written, the decimal code used as the dictionary
        /// key, and the message text.
        /// </summary>
        class ErrorCodeMaps
        {
            public String ErrorCode16 { get; set; }
            public Int32 ErrorCode10 { get; set; }
            public String MessageDetails { get; set; }
        }

        private static Dictionary<Int32, ErrorCodeMaps> __ErrorCodes;
        public Int32 ErrorCode { get; private set; }

        /// <summary>
        /// Entries are split on '$' and each entry on '#'. Field 0 is the hex text, field 1 the
        /// decimal key and field 2 the message. An entry with fewer than three fields, a
        /// non-numeric second field or a repeated decimal code throws while the table is being
        /// built.
        /// </summary>
        private static Dictionary<Int32, ErrorCodeMaps> ErrorCodes
        {
            get
            {
                if (__ErrorCodes == null)
                {
                    __ErrorCodes = new Dictionary<Int32, ErrorCodeMaps>();
                    String listErrorCode = ZENTANOR.DotNetDll.Security.Properties.Resources.ListValues;

                    String[] strs = listErrorCode.Split(new Char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);


                    String[] s1;
                    ErrorCodeMaps item;
                    foreach (String str in strs)
                    {
                        s1 = str.Split(new Char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                        item = new ErrorCodeMaps();

                        item.ErrorCode16 = s1[0].Trim();
                        item.ErrorCode10 = Convert.ToInt32(s1[1].Trim());
                        item.MessageDetails = s1[2].Trim();

                        __ErrorCodes.Add(item.ErrorCode10, item);
                    }
                }
                return __ErrorCodes;
            }
        }

        public BitAnswerException(Int32 status)
        {
            this.ErrorCode = status;
        }

        public BitErrorCodes BitErrorCode
        {
            get
            {
                return (BitErrorCodes)ErrorCode;
            }
        }

        public override String Message
        {
            get
            {
                // A known code 5 whose message is M gives "M (ErrorCode: 5)". An unknown code
                // gives only "ErrorCode: 5".
                if (ErrorCodes.ContainsKey(ErrorCode))
                {
                    return ErrorCodes[ErrorCode].MessageDetails + " (" + ErrorCode10 + ")";
                }
                else
                {
                    return this.ErrorCode10;
                }
            }
        }

        public String ErrorCode10
        {
            get
            {
                return "ErrorCode: " + this.ErrorCode.ToString();
            }
        }

        public String ErrorCode16
        {
            get
            {
                // Convert.ToString with base 16 writes lowercase digits and uses two's complement
                // for negative values. So 255 gives "ErrorCode: 0xff" and -1 gives "ErrorCode:
                // 0xffffffff".
                return "ErrorCode: 0x" + Convert.ToString(this.ErrorCode, 16);
            }
        }

    }

    /// <summary>
    /// 操作被取消
    /// </summary>
    public sealed class CancelOperateExcepiton : System.Exception
    {
        public CancelOperateExcepiton() { }
    }

    public sealed class FeatureYearExcepiton : System.Exception
    {
        public FeatureYearExcepiton(String message) :
            base(message)
        {
        }
    }
}
