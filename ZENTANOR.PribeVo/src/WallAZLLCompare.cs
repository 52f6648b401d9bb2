/*
 * Orders wall member names such as AZ3-10-2 by cutting each into a letter prefix and a numeric
 * tail. The prefixes are compared without regard to case, then the tail's dash-separated numbers
 * as integers. The cut falls just after the last Z in the first name and is applied at the same
 * index to both names. With no Z there, the first two characters form the prefix. Both names must
 * be long enough for that cut, and the first tail number must parse as an integer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZENTANOR.PribeVo
{
    // 暗柱连梁构件名称比较器
    public class WallAZLLCompare : IComparer<string>
    {
        public int Compare(string str1, string str2)
        {
            if (str1.Length == 0 || str2.Length == 0)
            {
                return 0;
            }
            //AZ3-10-2
            int iPos = str1.LastIndexOf('Z');
            string[] aryStr1 = new string[2];
            string[] aryStr2 = new string[2];
            if (iPos > -1)
            {
                aryStr1[0] = str1.Substring(0, iPos + 1);
                aryStr1[1] = str1.Substring(iPos + 1, str1.Length - iPos - 1);
                // The cut index comes from str1 only; a str2 shorter than iPos + 1 characters
                // makes Substring throw ArgumentOutOfRangeException.
                aryStr2[0] = str2.Substring(0, iPos + 1);
                aryStr2[1] = str2.Substring(iPos + 1, str2.Length - iPos - 1);
            }
            else
            {
                // With no Z in str1, e.g. "LL2-1", the prefix is "LL" and the tail "2-1"; a name
                // under two characters throws.
                aryStr1[0] = str1.Substring(0, 2);
                aryStr1[1] = str1.Substring(2, str1.Length - 2);
                aryStr2[0] = str2.Substring(0, 2);
                aryStr2[1] = str2.Substring(2, str2.Length - 2);
            }

            int result = 0;
            IComparer myComparer = new CaseInsensitiveComparer();
            result = myComparer.Compare(aryStr1[0], aryStr2[0]);  //比较字符
            if (result == 0)
            {
                // The tail "3-10-2" splits into "3", "10" and "2".
                aryStr1 = aryStr1[1].Split('-');
                aryStr2 = aryStr2[1].Split('-');
                int n1 = int.Parse(aryStr1[0]);
                int n2 = int.Parse(aryStr2[0]);
                if (n1 == n2)
                {
                    // Both counts are checked; a name with fewer numbers sorts first. Three or
                    // more numbers sort by the first two alone.
                    if (aryStr1.Length >= 2 && aryStr2.Length >= 2)
                    {
                        //比较第二个数字
                        n1 = int.Parse(aryStr1[1]);
                        // AZ3-9 sorts before AZ3-10 because 9 < 10 numerically.
                        n2 = int.Parse(aryStr2[1]);
                        if (n1 == n2)
                        {
                            return 0;
                        }
                        if (n1 > n2)
                        {
                            return 1;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        //只有一个数字的情况
                        return aryStr1.Length.CompareTo(aryStr2.Length);
                    }                    
                }
                else
                {
                    // A differing first number decides alone: AZ9-5 sorts before AZ10-1.
                    if (n1 > n2)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            else
            {
                // Different prefixes decide before any number is parsed.
                return result;
            }
        }
    }
}
