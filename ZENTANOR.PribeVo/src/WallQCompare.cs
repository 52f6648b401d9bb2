/*
 * Sorts wall names made of one letter and a number, with an optional bracketed or dashed suffix.
 * Compare cuts each name down to its head before the first '(' or '-', orders by the letter
 * case-insensitively and then by the head's number, and only on a tie reads the dash number from
 * the uncut names through DashNumber.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZENTANOR.PribeVo
{
    public class WallQCompare : IComparer<string>
    {
        /// <summary>
        /// Orders wall names by one leading letter and its number, such as Q12(...) or Q12-3, then
        /// by the number after '-'.
        /// </summary>
        public int Compare(string str1, string str2)
        {
            // The full names are kept because str1 and str2 are cut down below, and the dash
            // tie-break needs the original text.
            string wallFullName1 = str1;
            string wallFullName2 = str2;
            string[] arrStr1, arrStr2;
            if (str1.Length == 0 || str2.Length == 0)
            {
                return 0;
            }
            // 根据(或者-获取到墙的信息
            int pos = str1.IndexOf("(");
            // A '(' cut takes precedence, so in Q3(1-2) the head is Q3 and the dash inside the
            // bracket is never used to cut.
            if (pos > 0)
            {
                str1 = str1.Substring(0, pos);
            }
            else
            {
                pos = str1.IndexOf("-");
                if (pos > 0)
                {
                    str1 = str1.Substring(0, pos);
                }
            }
            pos = str2.IndexOf("(");
            if (pos > 0)
            {
                str2 = str2.Substring(0, pos);
            }
            else
            {
                pos = str2.IndexOf("-");
                if (pos > 0)
                {
                    str2 = str2.Substring(0, pos);
                }
            }

            //加载数据
            arrStr1 = new string[] { str1.Substring(0, 1), str1.Substring(1, str1.Length - 1) };
            // The head must be one letter plus digits: Q12 gives "Q" and "12"; anything
            // non-numeric after the letter makes int.Parse below throw.
            arrStr2 = new string[] { str2.Substring(0, 1), str2.Substring(1, str2.Length - 1) };
            int result = 0;
            IComparer myComparer = new CaseInsensitiveComparer();
            result = myComparer.Compare(arrStr1[0], arrStr2[0]);  //比较字符
            // 名称相等时候
            if (result == 0)
            {
                int n1 = int.Parse(arrStr1[1]);
                int n2 = int.Parse(arrStr2[1]);
                if (n1 == n2)
                {
                    // 如果存在-则还要比较一次
                    int index = Math.Max(wallFullName1.IndexOf('-'), wallFullName2.IndexOf('-'));

                    // 存在-的情况下
                    if (index > -1)
                    {
                        // Only a '-' after the bracketed part counts, so in Q1(2-3)-4 the number is 4;
                        // a name without it sorts before names that have it.
                        n1 = DashNumber(wallFullName1);
                        n2 = DashNumber(wallFullName2);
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
                        return 0;
                    }
                }
                else
                {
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
                return result;
            }
        }

        private static int DashNumber(string name)
        {
            // The search starts just after the last ')', or at 0 when there is none: Q12-5 finds
            // index 3 and returns 5, while Q12(3-4) finds none and returns int.MinValue, so
            // Q12(3-4) sorts before Q12-5.
            int index = name.IndexOf('-', name.LastIndexOf(')') + 1);
            return index > -1 ? int.Parse(name.Substring(index + 1).Split('-')[0]) : int.MinValue;
        }
    }
}
