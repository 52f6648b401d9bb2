/*
 * Builds a RebarInfo from one RebarData record, resolving a Revit bar type and converting lengths
 * with ConvertToAPI, and supplies two equality comparers that match RebarInfo objects by length or
 * by bar diameter.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.DotNetDll;
using ZENTANOR.EvlaTo;
using ZENTANOR.FenlabexToRevit.Column;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FenlabexToRevit
{
    public   class RebarInfo
    {
        public int Count
        {
            get;
            set;
        }

        public double Length
        {
            get;
            set;
        }

        public RebarBarType RebarBarType
        {
            get;
            set;
        }

        public bool IsTopCol
        {
            get;
            set;
        }

        public double MinSpace
        {
            get;
            set;
        }
        public double LeftHookLength
        {
            get;
            set;
        }
        public double RightHookLength
        {
            get;
            set;
        }
        public double RebarDia
        {
            get;
            set;
        }
        public SpecilColumn SpecilColumn
        {
            get;
            set;
        }

        public RebarInfo(RebarData rebarData)
        {
            Count = rebarData.RebarCount;
            // A zero diameter or empty grade falls back to the first entry of
            // Globals.RebarBarTypeList and logs the record's DefId, so construction continues
            // instead of looking up an incomplete type.
            if (rebarData.RebarDia.IsEqual(0)||rebarData.RebarGrade=="")
            {
                RebarBarType = Globals.RebarBarTypeList[0];
                Globals.Log(string.Format("ID为{0}的柱钢筋直径为0或者型号为空,以采用默认值！",rebarData.DefId));
            }
            else
            {
                // The diameter is turned into text by concatenation before the lookup.
                RebarBarType = RebarUtil.GetRebarBarType(rebarData.RebarDia + "", rebarData.RebarGrade);
            }
            RebarDia = rebarData.RebarDia.ConvertToAPI();
            // The left vertical segment is taken off the full bar length before conversion, e.g.
            // PerLength 3000 and LeftVertical 200 give 2800.
            Length = (rebarData.PerLength - rebarData.LeftVertical).ConvertToAPI();
            IsTopCol = rebarData.IsTopCol == 1;
            // Copied without ConvertToAPI, unlike the length fields.
            MinSpace = rebarData.HoopRebarSpaceJm;
            // The two marker texts are tested on different fields; anything else leaves the case
            // UnKnow.
            if (rebarData.SpecialCol == "下柱筋>上柱")
            {
                SpecilColumn = SpecilColumn.DownMore;
            }
            else if (rebarData.DownSpecialCol == "上柱筋>下柱")
            {
                SpecilColumn = SpecilColumn.UpMore;

            }
            else
            {
                SpecilColumn = SpecilColumn.UnKnow;
            }
            LeftHookLength = rebarData.LeftVertical.ConvertToAPI();
            RightHookLength = rebarData.RightVertical.ConvertToAPI();
        }
    }

    public class Comparer : IEqualityComparer<RebarInfo>
    {
        #region IEqualityComparer<RebarInfo> 成员

        public bool Equals(RebarInfo x, RebarInfo y)
        {
            return x.Length.IsEqual(y.Length);
        }

        /// <summary>
        /// A constant hash puts every object in one bucket, so hash-based callers such as Distinct
        /// decide equality by Equals alone, comparing lengths with IsEqual.
        /// </summary>
        public int GetHashCode(RebarInfo obj)
        {
            return 0;
        }

        #endregion
    }

    /// <summary>
    /// Same pattern as Comparer, but matching on RebarDia.
    /// </summary>
    public class ComparerRebarDia:IEqualityComparer<RebarInfo>
    {
        public bool Equals(RebarInfo x, RebarInfo y)
        {
            return x.RebarDia.IsEqual(y.RebarDia);
        }

        public int GetHashCode(RebarInfo obj)
        {
            return 0;
        }
    }
}
