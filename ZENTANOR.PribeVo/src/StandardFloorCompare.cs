/*
 * Orders comma-separated floor lists such as 1,2(3-5) by their first entry alone, parsed as an
 * integer; empty strings compare equal to anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZENTANOR.PribeVo
{
    public class StandardFloorCompare : IComparer<string>
    {
        public int Compare(string str1, string str2)
        {
            // 1,2(3-5)
            if (str1.Length == 0 || str2.Length == 0)
            {
                return 0;
            }
            string[] arr1 = str1.Split(',');
            string[] arr2 = str2.Split(',');
            // "1,2(3-5)" gives "1", so lists starting with the same floor tie; the text before the
            // first comma must be an integer.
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
