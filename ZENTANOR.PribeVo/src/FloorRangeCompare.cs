/*
 * Orders floor range labels such as 3-4 by their starting floor alone, parsed as an integer; empty
 * labels compare equal to anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZENTANOR.PribeVo
{
    public class FloorRangeCompare : IComparer<string>
    {
        public int Compare(string str1, string str2)
        {
            // 第3-4层
            if (str1.Length == 0 || str2.Length == 0)
            {
                return 0;
            }
            string[] arr1 = str1.Split('-');
            string[] arr2 = str2.Split('-');
            // "3-4" and "3-6" both give 3 and tie; the text before the first dash must be an
            // integer or int.Parse throws.
            int n1 = int.Parse(arr1[0]);
            int n2 = int.Parse(arr2[0]);
            if (n1 == n2)
            {
                return 0;
            }
            else if (n1 > n2)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
    }
}
