/*
 * Holds placement data for one family instance: a center point, a rotation angle about an axis (Z
 * by default), a flexible flag and a family symbol. Assigning the symbol may swap in another type
 * of the same family whose name contains 暗柱, or duplicate one with that name. Any exception during
 * that search or duplication is swallowed, and the symbol held at that point is stored.
 */
using System;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Creation;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork.Az;

namespace ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork.Az
{
    public class AzInfo
    {
        public XYZ Center
        {
            get;
            set;
        }
        public bool IsNeedRotate
        {
            get
            {
                // Both 0 and 2π mean no turn, so either angle, compared with DoubleExt.IsEqual,
                // reports false.
                return (!DoubleExt.IsEqual(RotateAngle, 0)) &&
                    (!DoubleExt.IsEqual(RotateAngle, Math.PI * 2));
            }
        }
        public double RotateAngle { get; set; }

        private XYZ m_RotateAxis = XYZ.BasisZ;
        public XYZ RotateAxis
        {
            get { return m_RotateAxis; }
            set { m_RotateAxis = value; }
        }
        private FamilySymbol m_FamilySymbol = null;
        public FamilySymbol FamilySymbol
        {
            get
            {
                return m_FamilySymbol;
            }
            set
            {
                FamilySymbol fs = value;
                if (fs != null)
                {
                    // Only symbols whose name lacks 暗柱 are replaced; null is stored as is.
                    if (fs.Name.IndexOf("暗柱") < 0)
                    {
                        try
                        {
                            bool found = false;
                            // The first sibling type with 暗柱 in its name wins.
                            foreach (FamilySymbol s in fs.Family.Symbols)
                            {
                                if (s.Name.IndexOf("暗柱") > -1)
                                {
                                    fs = s;
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                // Runs only when no sibling matched; the new type is named exactly
                                // 暗柱.
                                fs = fs.Duplicate("暗柱") as FamilySymbol;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                m_FamilySymbol = fs;
            }
        }

        private bool m_IsFlexible = false;
        public bool IsFlexible
        {
            get { return m_IsFlexible; }
            set { m_IsFlexible = value; }
        }
    }
}
