/*
 * Wraps an integer bit mask of years and expands it into a year list through the year-to-mask map
 * from VersionManager. Equality, hashing and ToString all use the raw Value only.
 */
using System;
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Security2
{
    [Serializable]
    public class VersionYear:IEquatable<VersionYear>
    {
        public VersionYear()
        {
        }

        public VersionYear(int intValue)
        {
            this.Value = intValue;
        }

        /// <summary>
        /// Combined mask; each year contributes the bits of its mapped value.
        /// </summary>
        public int Value
        {
            get;
            set;
        }

        public string Text
        {
            get 
            {
                // Joins the decoded years with commas; the result is an empty string when no
                // mapped mask matches.
                List<int> intList = this.Years;

                string strResult = string.Empty;

                for (int i = 0; i < intList.Count; i++)
                {
                    if (i == 0)
                    {
                        int intValue = intList[i];
                        strResult = intValue.ToString();
                    }
                    else
                    {
                        strResult += ","+ intList[i].ToString();
                    }
                }

                return strResult;
            }
        }
        
        public List<int> Years
        {
            get 
            {
               List<int> list = new List<int>();

               int intAllValue = this.Value;
               Dictionary<int, int> dic = VersionManager.YearValueMaps;

               foreach (KeyValuePair<int, int> pair in dic)
               {
                   int intYear = pair.Key;
                   int intValue = pair.Value;

                   // A year is included only when all bits of its mask are set in Value; e.g. with
                   // entries X→1, Y→2, Z→4 and Value 5, X and Z are returned. An entry whose mask
                   // is 0 always matches, and the order follows the dictionary's enumeration.
                   if ((intAllValue & intValue) == intValue)
                   {
                       list.Add(intYear);
                   }                   
               }

               return list;
            }
        }

        #region IEquatable<VersionYear> 成员

        public bool Equals(VersionYear other)
        {
            if (other == null)
            {
                return false;
            }

            // Compares only the raw mask, consistent with GetHashCode.
            return other.Value == this.Value;
        }

        #endregion

        public override string ToString()
        {
            return Value.ToString();
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as VersionYear);
        }
    }
}
