/*
 * Supplies the h, b and c section rows for a rectangular verandah beam. It builds that beam as one
 * slab edge along given references, using a profile family loaded from the application folder.
 */
using System.Collections.Generic;
using System.Data;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using System.IO;

namespace ZENTANOR.RevitSlab.Verandah
{
    public class RectangleBeam : VerandahInit,IVerandahBeam
    {
        public DataTable GetSectionPara()
        {
            // Clearing first keeps repeated calls from stacking rows; each row holds a name, a
            // default and the offered values.
            m_Table.Clear();
            m_Table.Rows.Add(new object[] { "h", 200, new int[] { 100, 200, 300, 400, 500 } });
            m_Table.Rows.Add(new object[] { "b", 100, new int[] { 100, 200, 300, 400, 500 } });
            m_Table.Rows.Add(new object[] { "c", 20, new int[] { 20, 30, 40, 50, 60, 70, 80, 90, 100 } });

            return m_Table; 
        }

        public List<Element> CreateBeam(Document doc, ReferenceArray rA, Dictionary<string, double> dicPara)
        {
            List<Element> bigs = new List<Element>();
            double b = dicPara["b"];
            double h = dicPara["h"];
            Dictionary<string, object> typePara = new Dictionary<string, object>();
            typePara.Add("b", b);
            typePara.Add("h", h);
            // Type name and type parameters use b and h as given; b 100 with h 200 gives "阳台梁
            // 100*200mm". Only c goes through ConvertToAPI.
            string typeName = "阳台梁 " + b.ToString() + "*" + h.ToString() + "mm";
            string path = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\轮廓\楼板边缘-矩形梁.rfa");
            doc.LoadFamilyExt(path, BuiltInCategory.OST_ProfileFamilies);

            Family family = doc.FindFamily("楼板边缘-矩形梁", BuiltInCategory.OST_ProfileFamilies);
            FamilySymbol fs = family.GetFamilySymbol(typeName, typePara);

            SlabEdgeType bslebtType = FamilySymbolExtend.GetSlabEdgeType(doc, typeName, fs.Id);
            // One slab edge follows all references in rA, and it is the single element in the
            // returned list.
            SlabEdge tempSlabEdge = doc.Create.NewSlabEdge(bslebtType, rA);
            tempSlabEdge.SetParameter(BuiltInParameter.SLABEDGE_COPERAGE, dicPara["c"].ConvertToAPI());
            bigs.Add(tempSlabEdge);

            return bigs;
        }

    }
}
