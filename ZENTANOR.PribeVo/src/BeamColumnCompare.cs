/*
 * Orders member names made of dash-separated parts, such as AD-2-1. The first part is compared
 * without regard to case. Next comes the second part as an integer, then the name with fewer parts
 * sorts first, then the third part as an integer. An empty name compares equal to anything, and
 * every part after the first that is read must parse as an integer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZENTANOR.PribeVo
{
    // 梁柱构件名称比较器
    public class BeamColumnCompare : IComparer<string>
    {
        public int Compare(string str1, string str2)
        {
            // An empty name reports equal to every name, so it has no fixed place in a sort.
            if (str1.Length == 0 || str2.Length == 0)
            {
                return 0;
            }
            if (str1 == str2)
            {
                return 0;
            }
            //AD-2-1
            string[] aryStr1 = str1.Split('-');
            string[] aryStr2 = str2.Split('-');

            int result = 0;
            // CaseInsensitiveComparer makes "ad" and "AD" tie, so the numbers decide between them.
            IComparer myComparer = new CaseInsensitiveComparer();
            result = myComparer.Compare(aryStr1[0], aryStr2[0]);  //比较字符
            if (result == 0)
            {
                // A name with no dash has one part, so reading index 1 throws
                // IndexOutOfRangeException, and a non-numeric second part makes int.Parse throw
                // FormatException.
                int n1 = int.Parse(aryStr1[1]);
                int n2 = int.Parse(aryStr2[1]);
                if (n1 == n2)
                {
                    // Only the third part is ever read, so AD-2-1-5 and AD-2-1-9 compare equal.
                    if (aryStr1.Length == aryStr2.Length)
                    {
                        if (aryStr1.Length == 2)
                        {
                            return 0;
                        }
                        else
                        {
                            n1 = int.Parse(aryStr1[2]);
                            n2 = int.Parse(aryStr2[2]);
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
                    }
                    else
                    {
                        // With equal leading parts the shorter name comes first, e.g. AD-2 before
                        // AD-2-1.
                        if (aryStr1.Length > aryStr2.Length)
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
                    // The numbers are compared as numbers, not text: AD-10 against AD-9 gives 10 >
                    // 9, so AD-10 sorts after.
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
                // Different first parts decide alone, whatever the numbers.
                return result;
            }
        }
    }
}
