/*
 * Stateless static helpers for checking and converting strings: truncation, IP and machine-name
 * checks, list-prefix extraction, conversion between integers and Chinese numerals, format checks
 * for dates, e-mail, ID numbers and phone numbers, byte-length checks, file-size formatting, DES
 * encryption to Base64 and quote escaping. The only shared state is the readonly DES key and IV
 * used by both Encrypt and Decrypt, so a string decrypts only with the same pair. IntToChinese
 * recurses on its 亿 and 万 parts and uses OneIntToChinese for single digits, ChineseToInt uses
 * ChineseToOneInt for each character, and CheckIPValidity relies on the private CheckNumber, which
 * calls CheckNumericValidity first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.IO;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 字符串操作类
    /// </summary>
    public class StringOperate
    {
        /// <summary>
        /// Shared by Encrypt and Decrypt; changing either array makes strings encrypted earlier
        /// fail to decrypt.
        /// </summary>
        private static readonly byte[] DesKey = { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };
        private static readonly byte[] DesIV = new byte[32];

        #region "字符串操作和转换"
        /// <summary>
        /// 截取字符串,主要为截取label的文字避免label自动换行
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="intLength"></param>
        /// <returns></returns>
        public static string InterceptString(string strValue, int intLength)
        {
            // Null passes through unchanged; otherwise at most intLength leading characters are
            // kept, e.g. "abcdef" with 4 gives "abcd".
            if (strValue == null)
            {
                return null;
            }
            if (strValue.Length <= intLength)
            {
                return strValue;
            }
            else
            {
                return strValue.Substring(0, intLength);
            }
        }      
        /// <summary>
        /// 判断是否是IP格式,以.分割
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static bool CheckIP(string strValue)
        {
            bool blnReturn = false;
            if (strValue.Length > 16)
            {
                return false;
            }

            string[] parts = strValue.Split('.');

            if (parts.Length == 4)
            {
                blnReturn = true;
            }

            return blnReturn;
        }
        /// <summary>
        /// 判断IP的有效性, 如果为机器名,则返回IP,否则为原IP
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static bool CheckIPValidity(string strValue)
        {
            bool blnReturn = false;
            // A string without any dot is treated as a machine name and is valid only when
            // PubMethod.GetMachineIP returns a non-empty string for it; the resolved address is
            // not returned.
            if (strValue.IndexOf('.') == -1)  //machine name
            {
                string strIpAddress = ZENTANOR.DotNetDll.PubMethod .GetMachineIP(strValue);
                if (strIpAddress == string.Empty)
                {
                    return blnReturn;
                }
                blnReturn = true;
            }
            else //ipaddress
            {
                // A dotted string needs exactly four parts.
                string[] octets = strValue.Split('.');
                if (octets.Length != 4)    //split.length
                {
                    return blnReturn;
                }
                bool blnItemNumberic = CheckNumber(octets[0], 1, 255);
                if (blnItemNumberic)  //0.number is not valid
                {
                    for (int i = 1; i < 4; i++)  //default 0 is valid
                    {
                        blnItemNumberic = CheckNumber(octets[i], 0, 255);
                        if (blnItemNumberic == false)
                        {
                            return blnReturn;
                        }
                    }
                    blnReturn = true;
                }
                else
                {
                    return blnReturn;
                }
            }
            return blnReturn;
        }
        /// <summary>
        /// 获取序号的内容
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static String CheckItemNumber(string strData)
        {
            // The match must start the string: letters or digits followed by any one character,
            // the character from ComMethod.GetUnicodeString followed by any one character, or
            // Chinese numerals followed by 、, and in every case a space. The space lies inside the
            // start group, so "1. Intro" yields "1. " and text without such a prefix yields "".
            Regex r = new Regex("^(?<start>([a-z]+.|" + ComMethod.GetUnicodeString(9679) + ".|[A-Z]+.|[0-9]+.|[零一二三四五六七八九十百千万亿]+、) )");
            string strReplace = "${start}";

            if (r.IsMatch(strData))
            {
                return r.Match(strData).Result(strReplace);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 取数字的个位转成中文字符零一二三四五六七八九
        /// 负数返回空字符串
        /// </summary>
        /// <param name="iNumber">输入的数字</param>
        /// <returns>与个位数字对应的中文字符零一二三四五六七八九</returns>
        public static string OneIntToChinese(Int64 iNumber)
        {
            // Only the last digit counts, e.g. 27 gives 七. For negative input the C# remainder
            // keeps the sign, so -3 % 10 is -3, hits default and returns an empty string.
            iNumber = iNumber % 10;

            switch (iNumber)
            {
                case 0:
                    return "零";
                case 1:
                    return "一";
                case 2:
                    return "二";
                case 3:
                    return "三";
                case 4:
                    return "四";
                case 5:
                    return "五";
                case 6:
                    return "六";
                case 7:
                    return "七";
                case 8:
                    return "八";
                case 9:
                    return "九";
                default: break;
            }
            return "";
        }
        /// <summary>
        /// 将一个中文数字字符(零到九、十、百、千、万、亿)转成数值
        /// 无法识别的字符返回-1
        /// </summary>
        /// <param name="charNumber">中文数字字符</param>
        /// <returns>对应的数值</returns>
        public static int ChineseToOneInt(char charNumber)
        {
            // Unit characters map to their multiplier rather than to a digit, so callers must tell
            // digits from units; any other character, Arabic digits included, gives -1.
            switch (charNumber)
            {
                case '零': return 0;
                case '一': return 1;
                case '二': return 2;
                case '三': return 3;
                case '四': return 4;
                case '五': return 5;
                case '六': return 6;
                case '七': return 7;
                case '八': return 8;
                case '九': return 9;
                case '十': return 10;
                case '百': return 100;
                case '千': return 1000;
                case '万': return 10000;
                case '亿': return 100000000;
                default: break;
            }

            return -1;
        }
        /// <summary>
        /// 将中文数字字符串转成数值
        /// 结果为0或无法识别时返回-1
        /// </summary>
        /// <param name="strChineseNumber">中文数字字符串</param>
        /// <returns>对应的数值</returns>
        public static long ChineseToInt(string strChineseNumber)
        {
            // A single character is converted directly, so "零" gives 0 here although a longer
            // string totalling 0 gives -1. An empty string skips the loop and gives -1, and null
            // throws on Length.
            if (strChineseNumber.Length == 1)
            {
                return ChineseToOneInt(strChineseNumber[0]);
            }


            Int64 value = 0;
            Int64 units = 1; //个
            Int64 tenthousand = 1;
            Int64 hundredmillon = 1;
            // A leading unit has an implied 一, so "十五" is read as "一十五" and gives 15.
            if (strChineseNumber.StartsWith("十") || strChineseNumber.StartsWith("百") || strChineseNumber.StartsWith("千") || strChineseNumber.StartsWith("万") || strChineseNumber.StartsWith("亿"))
            {
                strChineseNumber = "一" + strChineseNumber;
            }

            //先做单次的转换,也就是"一、二、三、四......";然后做10,100,1000,10000倍的转换;最后相加
            for (int i = strChineseNumber.Length - 1; i >= 0; i--)
            {
                // 计算单位，位数只能是十、百、千、万、亿之一
                switch (strChineseNumber[i])
                {
                    // The string is scanned right to left and each unit sets the multiplier for
                    // the digits on its left; 万 resets the small unit and 亿 resets both smaller
                    // ones. For "二万三千", 千 sets units to 1000 so 三 adds 3000, then 万 sets
                    // tenthousand to 10000 and units to 1 so 二 adds 20000, giving 23000.
                    case '十': units = 10; break;
                    case '百': units = 100; break;
                    case '千': units = 1000; break;
                    case '万': tenthousand = 10000; units = 1; break;
                    case '亿': hundredmillon = 100000000; tenthousand = 1; units = 1; break;
                    default:
                        {
                            // 零 and any unrecognised character land here but add nothing, so
                            // "一百零五" gives 5 + 100 = 105.
                            if ("一二三四五六七八九".IndexOf(strChineseNumber[i]) > -1)  //中文的一到九
                            {
                                value += ChineseToOneInt(strChineseNumber[i]) * units * tenthousand * hundredmillon;
                            }
                        }
                        break;
                }
            }

            // A total of 0 is reported as -1, the same as unreadable input.
            if (value != 0)
            {
                return value;
            }

            return -1;
        }
        /// <summary>
        /// 数字转成汉字，大写
        /// 这里对输入的数字的长度没有作任何限制，在现实中一般是数字的长度只能是四位以内，这里可以输入无限长的数数字，都可以将其转化
        /// </summary>
        /// <param name="iNUmber">输入的数字, 0-亿</param>
        /// <returns>汉字</returns>
        public static string IntToChinese(Int64 iNUmber)
        {
            String result = "";
            // The sign is emitted first as 负 and every later step works on the magnitude.
            if (iNUmber < 0)
            {
                iNUmber = -iNUmber;
                result = "负";
            }
            //以亿分割为两部分
            if (iNUmber >= 100000000)  //1亿
            {
                // Values of 1亿 or more split into the 亿 count, converted recursively, and the
                // remainder below 1亿. 零 follows 亿 when the remainder is non-zero but below
                // 10000000, because its highest place is then empty.
                Int64 iSplit = iNUmber % 100000000;
                string strline = "";
                if (iSplit >= 10000000 || iSplit == 0)
                {
                    strline = "亿";
                }
                else //(iSplit > 0 && iSplit < 10000000)
                {
                    strline = "亿零";
                }

                // The recursive call renders 10 to 19 as "十…", so 一 is put back to give "一十…"
                // after a higher unit; e.g. 100015 gives 十万零一十五 through the 万 branch below.
                if (iSplit >= 10 && iSplit <= 19)
                {
                    result = result + IntToChinese(iNUmber / 100000000) + strline + "一" + IntToChinese(iSplit);
                }
                else
                {
                    result = result + IntToChinese(iNUmber / 100000000) + strline + IntToChinese(iSplit);
                }
            }
            else if (iNUmber >= 10000)  //1万
            {
                // Same split at 万: 10005 gives 一万 + 零 + 五 = 一万零五, and 20000 gives 二万 because the
                // zero remainder converts to an empty string.
                Int64 iSplit = iNUmber % 10000;
                string strline = "";
                if (iSplit >= 1000 || iSplit == 0)
                {
                    strline = "万";
                }
                else //(iSplit > 0 && iSplit < 1000)
                {
                    strline = "万零";
                }

                if (iSplit >= 10 && iSplit <= 19)
                {
                    result = result + IntToChinese(iNUmber / 10000) + strline + "一" + IntToChinese(iSplit);
                }
                else
                {
                    result = result + IntToChinese(iNUmber / 10000) + strline + IntToChinese(iSplit);
                }
            }
            else   //1000,100,10,1
            {
                // Below 10000, each of 千, 百 and 十 writes its digit and unit when present; an empty
                // place after earlier output adds one 零 unless the result already ends in 零. A
                // lone 负 does not count as earlier output, hence the two-way test.
                Int64[] iSplits = { 1000, 100, 10 };
                string[] sUnits = { "千", "百", "十" };
                Int64 splitValue = 0;  //分割整数后的实际值

                for (int i = 0; i < iSplits.Length; i++)
                {
                    if (iNUmber >= iSplits[i])
                    {
                        splitValue = iNUmber / iSplits[i];
                        result = result + OneIntToChinese(splitValue) + sUnits[i];
                    }
                    else if ((result.StartsWith("负") && result.Length > 1 && !result.EndsWith("零")) || (!result.StartsWith("负") && result.Length > 0 && !result.EndsWith("零")))
                    { //负五千零二十一，“负”之后小于一千应当放置“零”,这里分两种情况
                        result += "零";
                    }

                    // For 5021: 五千, then 百 is empty so 零, then 二十, and the final digit adds 一,
                    // giving 五千零二十一.
                    iNUmber = iNUmber % iSplits[i];
                }
                // A trailing 零 from empty lower places is dropped, so 1000 gives 一千 rather than
                // 一千零. An input of 0 writes nothing and returns an empty string.
                if (iNUmber != 0)
                {
                    result = result + OneIntToChinese(iNUmber);
                }
                else if (result.EndsWith("零") && result.Length > 1) //当为个位时,后面的零应去除
                {
                    result = result.Remove(result.Length - 1);
                }

                // A leading 一十 is shortened to 十, so 15 gives 十五; a negative result starts with 负
                // and keeps its 一十.
                if (result.StartsWith("一十"))
                {
                    result = result.Remove(0, 1);
                }


            }
            return result;
        }

        #endregion

        #region "字符串检查类"
        /// <summary>
        /// 验证数值是否是数值类型
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="intMin"></param>
        /// <param name="intMax"></param>
        /// <returns></returns>
        private static bool CheckNumber(string strValue, int intMin, int intMax)
        {
            // True only when the string matches CheckNumericValidity and its Int32 value lies in
            // the inclusive range intMin to intMax, e.g. "255" with 0 and 255 passes and "256"
            // fails.
            bool blnReturn = CheckNumericValidity(strValue);

            if (blnReturn)
            {
                int intItemValue = Convert.ToInt32(strValue);
                if (intItemValue <= intMax && intItemValue >= intMin)
                {
                    blnReturn = true;
                }
                else
                {
                    return false;
                }
            }
            return blnReturn;
        }
        /// <summary>
        /// 判断字符串是否是数值 (int decimal double number float)
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static bool CheckNumericValidity(string strValue)
        {
            bool blnResult = false;
            // 第一个字符为负号的时候通过，之后只能是数字，并且只能有一个点号
            string Regxstring = @"^[\-]?[0-9]*[\.]?[0-9]*$";
            Regex regex = new Regex(Regxstring);
            if (regex.IsMatch(strValue))
            {
                blnResult = true;
            }
            return blnResult;
        }
        /// <summary>
        /// 判断日期的有效性
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static bool CheckDateValidity(string strValue)
        {
            // Needs exactly ten characters in three '-'-separated parts before Convert.ToDateTime
            // decides, so "2000-10-10" can pass while "2000-1-1" fails on length; parsing follows
            // the current culture.
            if (strValue.Length != 10)  //2000-10-10
            {
                return false;
            }

            string[] dateParts = strValue.Split('-');
            if (dateParts.Length != 3)
            {
                return false;
            }

            try
            {
                Convert.ToDateTime(strValue);
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 判断字符串对于标记符是有效的，即不能包括 *,?=等等
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static bool CheckStringValidity(string Value)
        {
            // The value fails if any of these nine strings occurs. The colon here is the
            // full-width form, so an ASCII ':' is accepted. RemoveInvalidationChar uses the same
            // list, so the two must change together.
            string[] strIpt = { "<", ">", "?", "/", "\"", "：", "*", "\\", "|" };
            int len = strIpt.Length;
            for (int i = 0; i < len; i++)
            {
                int interval = Value.IndexOf(strIpt[i]);
                if (interval != -1)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 去除无效的字符
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static string RemoveInvalidationChar(string strValue)
        {
            string strReplace = strValue;
            // Removes every occurrence of each listed string, so the result passes
            // CheckStringValidity, e.g. "a<b>c" becomes "abc".
            string[] strIpt = { "<", ">", "?", "/", "\"", "：", "*", "\\", "|" };
            int len = strIpt.Length;
            for (int i = 0; i < len; i++)
            {
                strReplace = strReplace.Replace(strIpt[i], string.Empty);
            }

            return strReplace;
        }
        /// <summary>
        /// 验证电子邮件 如 123@123.123
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static bool CheckEMailValidity(string Value)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(Value, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
        }
        /// <summary>
        /// 验证字符为身份证号
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static bool CheckIDCardValidity(string Value)
        {
            int nLen = Value.Length;
            // Every length other than 15 takes the 18-character path, whose regex needs 17 digits
            // followed by a digit or X.
            if (nLen != 15)  //应是18位 
            {
                //按前18位的算法,验证过程
                double dVal = 0;
                System.Text.RegularExpressions.Regex r1 = new System.Text.RegularExpressions.Regex(@"^\d{17}(\d|x|X)$");
                System.Text.RegularExpressions.Match m = r1.Match(Value);
                if (!m.Success)
                {
                    return false;
                }
                // Lowercasing and mapping x to a lets the check character parse as hexadecimal,
                // giving x the value 10.
                Value = Value.ToLower();
                Value = Value.Replace("x", "a");
                try
                {
                    // Characters 6 to 13 must form a parsable yyyy-MM-dd date.
                    DateTime.Parse(Value.Substring(6, 4) + "-" + Value.Substring(10, 2) + "-" + Value.Substring(12, 2));
                }
                catch
                {
                    return false;
                }

                // Each character is weighted by 2^n mod 11, with n running from 17 for the first
                // character down to 0 for the check character; the weighted sum must leave
                // remainder 1 modulo 11.
                for (int nLoop = 17; nLoop >= 0; nLoop--)
                {
                    dVal = dVal + Math.Pow(2, nLoop) % 11 * int.Parse(Value[17 - nLoop].ToString().Trim(), System.Globalization.NumberStyles.HexNumber);
                }
                if (dVal % 11 != 1)
                {
                    return false;
                }
                return true;
            }
            else
            {
                ////验证15位身份证,因为这place的生成规则和18位是不一样的,18位中有些place的区动码会出现罕见的英文字母,而15位没有,所以15位的正则和18位的不同

                ////正则表达式:'^\d{15}'
                System.Text.RegularExpressions.Regex r1 = new System.Text.RegularExpressions.Regex(@"^\d{15}");
                System.Text.RegularExpressions.Match m = r1.Match(Value);
                if (!m.Success)
                {
                    return false;
                }

                //判断闰二月
                string strRegex;
                // The two-digit year at position 6 is read as 19xx; if it is divisible by 4,
                // February may have 29 days, otherwise 28. The chosen pattern also needs a
                // non-zero first digit, month-specific day ranges and three trailing digits.
                if ((System.Convert.ToInt32(Value.Substring(6, 2)) + 1900) % 4 == 0 || ((System.Convert.ToInt32(Value.Substring(6, 2)) + 1900) % 100 == 0 && (System.Convert.ToInt32(Value.Substring(6, 2)) + 1900) % 4 == 0))
                {
                    strRegex = @"^[1-9][0-9]{5}[0-9]{2}((01|03|05|07|08|10|12)(0[1-9]|[1-2][0-9]|3[0-1])|(04|06|09|11)(0[1-9]|[1-2][0-9]|30)|02(0[1-9]|[1-2][0-9]))[0-9]{3}$";//闰年判断日期的正则表达式
                }
                else
                {
                    strRegex = @"^[1-9][0-9]{5}[0-9]{2}((01|03|05|07|08|10|12)(0[1-9]|[1-2][0-9]|3[0-1])|(04|06|09|11)(0[1-9]|[1-2][0-9]|30)|02(0[1-9]|1[0-9]|2[0-8]))[0-9]{3}$";//非闰年判断日期的正则表达式
                }
                if (System.Text.RegularExpressions.Regex.IsMatch(Value, strRegex))
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 验证移动电话
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static bool CheckMobileValidity(string Value)
        {
            string str = Value;
            // Eleven digits and nothing else, and the first must be 1.
            System.Text.RegularExpressions.Regex r1 = new System.Text.RegularExpressions.Regex(@"^\d{11}$");
            System.Text.RegularExpressions.Match m = r1.Match(Value);
            if (!m.Success)
            {
                return false;
            }

            if (str.Substring(0, 1) != "1")
                return false;
            else
                return true;
        }
        /// <summary>
        /// 判断办公室电话
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static bool CheckOfficePhoneValidity(string strValue)
        {
            // Three accepted forms: a 0-led area code of 3 or 4 digits, a hyphen and 7 or 8
            // digits; the same plus a hyphen and a 2- to 4-digit extension; or 4 digits, 7 or 8
            // digits and 3 or 4 digits joined by hyphens.
            Regex r = new System.Text.RegularExpressions.Regex(@"(^0\d{2,3}-\d{7,8}$)|(^0\d{2,3}-\d{7,8}-(\d{2,3}|\d{3,4})$)|(^\d{4}-\d{7,8}-\d{3,4}$)");
            System.Text.RegularExpressions.Match m = r.Match(strValue);
            if (!m.Success)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 计算字符串的长度
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Length"></param>
        /// <returns></returns>
        public static bool CheckStringLength(string Value, int Length)
        {
            // True when the byte length exceeds Length, so true means too long rather than valid.
            int i = GetStringLength(Value);
            if (i > Length) return true;
            else return false;
        }
        /// <summary>
        /// 计算字符串的长度,此比较可以避免stringLength+1这样做
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="MinLength"></param>
        /// <param name="MaxLength"></param>
        /// <returns></returns>
        public static bool CheckStringLength(string Value, int MinLength, int MaxLength)
        {
            // True when the byte length lies outside the inclusive range, e.g. 5 bytes with 1 and
            // 4 gives true.
            int i = GetStringLength(Value);
            if (i > MaxLength || i < MinLength) return true;
            else return false;
        }
        /// <summary>
        /// 返回字符的长度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetStringLength(string str)
        {
            // Counts bytes in Encoding.Default rather than characters, so the result depends on
            // the platform's default encoding; under a double-byte code page a Chinese character
            // counts 2 and an ASCII letter 1.
            return System.Text.Encoding.Default.GetByteCount(str);
        }
        /// <summary>
        /// 检查是否字符串里是否包含汉字
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns>true汉字;false为英文</returns>
        public static bool ContainCHS(String strValue)
        {
            bool blnReturn = false;
            for (int i = 0; i < strValue.Length; i++)
            {
                // Whitespace trims to an empty string and counts 0; any character taking more than
                // one byte sets the result, and later characters cannot clear it.
                int len = GetStringLength(strValue[i].ToString().Trim());
                if (len > 1)
                {
                    blnReturn = true;
                }
            }

            return blnReturn;
        }
        /// <summary>
        /// 将long转化成新单位(GB,M,K,B)
        /// </summary>
        /// <param name="strSize">long长整形的文件大小</param>
        /// <returns></returns>
        public static string ConvertSizeFromLong(string strSize)
        {
            // An empty string gives "", and text double.Parse cannot read makes it throw.
            if (strSize.Length == 0)
            {
                return "";
            }
            string strReturnValue = string.Empty;
            string strUnit = string.Empty;
            double clength = double.Parse(strSize);
            double dbvalue = 0.0;
            // Units step by powers of 1024, each truncation to int testing whether the size
            // reaches the next unit: "1536" passes the byte and K tests but not M, giving "1.5
            // KB".
            int cvalue = (int)(clength);


            // An integer part of 0, as in "0" or "0.5", chooses no unit, so the number comes back
            // without a suffix.
            if (cvalue != 0)
            {
                strUnit = "B";
                dbvalue = clength;

                cvalue = (int)((clength) / 1024);
                if (cvalue != 0)
                {
                    strUnit = "K";
                    dbvalue = clength / 1024;

                    cvalue = (int)((clength) / 1.048576e+006);
                    if (cvalue != 0)
                    {
                        strUnit = "M";
                        dbvalue = clength / 1.048576e+006;

                        cvalue = (int)((clength) / 1.073741824e+009);
                        if (cvalue != 0)
                        {
                            strUnit = "G";
                            dbvalue = clength / 1.073741824e+009;
                        }
                    }
                }
            }
            dbvalue = System.Math.Round(dbvalue, 2);
            strReturnValue = dbvalue.ToString().Trim();
            // Whole values in K or above get ".00", so "2048" gives "2.00 KB", while byte counts
            // stay bare, e.g. "500 字节"; 1.5 keeps its single decimal.
            if (strUnit != "B" && strReturnValue.IndexOf(".") == -1)
            {
                strReturnValue = strReturnValue + ".00";
            }

            switch (strUnit)
            {
                case "B":
                    strReturnValue = strReturnValue + " 字节";
                    break;
                case "K":
                    strReturnValue = strReturnValue + " KB";
                    break;
                case "M":
                    strReturnValue = strReturnValue + " MB";
                    break;
                case "G":
                    strReturnValue = strReturnValue + " GB";
                    break;
                default:
                    break;
            }
            return strReturnValue;
        }
        /// <summary>
        /// 字符串的DES加密
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public static string Encrypt(string strInput)
        {
            MemoryStream minput = new MemoryStream();
            // UTF-8 bytes are DES-encrypted with the provider's default mode and padding using the
            // shared key and IV, and the ciphertext is returned as Base64.
            byte[] bytein = new UTF8Encoding().GetBytes(strInput);

            DESCryptoServiceProvider descrypt = new DESCryptoServiceProvider();

            ICryptoTransform ict = descrypt.CreateEncryptor(DesKey, DesIV);


            CryptoStream cs = new CryptoStream(minput, ict, CryptoStreamMode.Write);
            cs.Write(bytein, 0, bytein.Length);
            // FlushFinalBlock writes the padded last block, without which the output would be
            // incomplete; MemoryStream.ToArray still works after Close.
            cs.FlushFinalBlock();
            cs.Close();
            minput.Close();
            return Convert.ToBase64String(minput.ToArray());
        }
        /// <summary>
        /// 字符串的DES解密
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public static string Decrypt(string strInput)
        {

            // Reverses Encrypt: Base64 decode, DES decrypt with the same key and IV, then UTF-8
            // decode. Text that is not valid Base64 makes FromBase64String throw.
            byte[] bytein = Convert.FromBase64String(strInput);
            MemoryStream minput = new MemoryStream();
            DESCryptoServiceProvider descrypt = new DESCryptoServiceProvider();

            ICryptoTransform ict = descrypt.CreateDecryptor(DesKey, DesIV);

            CryptoStream cs = new CryptoStream(minput, ict, CryptoStreamMode.Write);
            cs.Write(bytein, 0, bytein.Length);
            cs.FlushFinalBlock();
            cs.Close();
            minput.Close();
            return new UTF8Encoding().GetString(minput.ToArray());
        }
        /// <summary>
        /// 检查文件名是否符合规则,目录
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static bool CheckDirectoryNameValidity(string strValue)
        {
            // Null or blank names count as valid; a leading dot or any listed character fails, and
            // this list also contains '%'.
            if (strValue == null || strValue.Trim() == string.Empty)
            {
                return true;
            }
            if (strValue.StartsWith("."))
            {
                return false;
            }
            char[] strInvalidationChar = { '\\', '/', ':', '*', '?', '%', '"', '<', '>', '|' };
            for (int i = 0; i < strInvalidationChar.Length; i++)
            {
                if (strValue.IndexOf(strInvalidationChar[i]) != -1)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 检查文件名是否符合规则,文件 不能包含 \/:*?"<>|
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static bool CheckFileNameValidity(string strValue)
        {
            // Same rules as CheckDirectoryNameValidity except that '%' is allowed, so "50%.txt"
            // passes here but fails as a directory name.
            if (strValue == null || strValue.Trim() == string.Empty)
            {
                return true;
            }
            if (strValue.StartsWith("."))
            {
                return false;
            }
            char[] strInvalidationChar = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
            for (int i = 0; i < strInvalidationChar.Length; i++)
            {
                if (strValue.IndexOf(strInvalidationChar[i]) != -1)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 判断字符串是否能转化为Int32
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static bool CheckStringInt32(string Value)
        {
            try
            {
                // Convert.ToInt32 returns 0 for a null string, so null counts as valid;
                // non-numeric text, decimals and values outside Int32 throw and give false.
                int i = Convert.ToInt32(Value);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 对于单引号的特殊处理
        /// </summary>
        /// <param name="OriginString"></param>
        /// <returns></returns>
        public static string StringFormat(string OriginString)
        {
            // Each single quote is doubled, e.g. "O'Neil" becomes "O''Neil", the form a
            // single-quoted SQL literal uses for an embedded quote.
            return OriginString.Replace("'", "''");
        }
        #endregion
    }
}
