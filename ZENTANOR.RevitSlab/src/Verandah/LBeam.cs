/*
 * Defines an L-shaped balcony edge beam. GetSectionPara fills the shared table with section values
 * and the choices for each, and CreateBeam turns the chosen values into a slab edge. CreateBeam
 * loads the L-profile family, gets a profile type for b, h, b1 and h1, wraps it in a slab edge
 * type and places the edge along the given references.
 */
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.DB;
using System.Data;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitSlab.Verandah
{
    public class LBeam : VerandahInit, IVerandahBeam
    {
        public DataTable GetSectionPara()
        {
            m_Table.Clear();
            // Each row holds a name, a default and the offered values; h, b, h1 and b1 size the
            // profile, and c sets the rotation.
            m_Table.Rows.Add("h", 200, new[] { 100, 200, 300, 400, 500 });
            m_Table.Rows.Add("b", 100, new[] { 100, 200, 300, 400, 500 });
            m_Table.Rows.Add("h1", 50, new[] { 50, 60, 70, 80, 90 });
            m_Table.Rows.Add("b1", 100, new[] { 100, 200, 300, 400, 500 });
            m_Table.Rows.Add("c", 20, new[] { 20, 30, 40, 50, 60, 70, 80, 90, 100 });

            return m_Table;
        }

        public List<Element> CreateBeam(Document doc, ReferenceArray rA, Dictionary<string, double> dicPara)
        {
            List<Element> listElement = new List<Element>();

            double b = dicPara["b"];
            double h = dicPara["h"];
            double b1 = dicPara["b1"];
            double h1 = dicPara["h1"];

            Dictionary<string, object> dicParameters = new Dictionary<string, object>();
            dicParameters.Add("b", b);
            dicParameters.Add("h", h);
            dicParameters.Add("b1", b1);
            dicParameters.Add("h1", h1);
            // For b=100, h=200, b1=100, h1=50 the name is "阳台梁 100*200100*50mm". The same name is
            // passed for both the profile type and the slab edge type.
            string typeName = "阳台梁 " + b.ToString() + "*" + h.ToString() + b1.ToString() + "*" + h1.ToString() + "mm";
            string familyPath = System.IO.Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\轮廓\\楼板边缘-L形梁.rfa");
            // The family has to be loaded before FindFamily is asked for it by name.
            doc.LoadFamilyExt(familyPath, BuiltInCategory.OST_ProfileFamilies);
            Family family = doc.FindFamily("楼板边缘-L形梁", BuiltInCategory.OST_ProfileFamilies);
            FamilySymbol fs = family.GetFamilySymbol(typeName, dicParameters);
            SlabEdgeType sET = doc.GetSlabEdgeType(typeName, fs.Id);

            SlabEdge slabEdge = doc.Create.NewSlabEdge(sET, rA);

            // c is not passed to the profile; it is only used here, after conversion to radians.
            slabEdge.SetParameter(BuiltInParameter.SLAB_EDGE_ROTATION_ANGLE, dicPara["c"].ToRadian());//旋转角度
            listElement.Add(slabEdge);
            return listElement;
        }
    }
}
