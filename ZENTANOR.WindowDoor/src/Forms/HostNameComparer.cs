/*
 * Orders strings by the integer that follows a fixed-length prefix, and falls back to plain string
 * comparison when that fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZENTANOR.WindowDoor.Forms
{
    public class HostNameComparer : IComparer<string>
    {
        private string fixName;

        public HostNameComparer(string strFixName)
        {   
            fixName = strFixName;
        }

        public int Compare(string x, string y)
        {            
            try
            {
                // Only the prefix length is used, not its text. With prefix "H", "H9" sorts before
                // "H10", unlike a string compare.
                int i1 = Convert.ToInt32(x.Substring(fixName.Length));
                int i2 = Convert.ToInt32(y.Substring(fixName.Length));

                return (i1 - i2);
            }
            catch(System.Exception)
            {
                return string.Compare(x,y);
            }
        }
    }
}
