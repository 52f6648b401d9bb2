using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using Zentanor.Tests.FenlabexToRevit;

namespace Zentanor.Tests.TsptToRevit
{
    /// <summary>
    /// A project as the structural model import leaves it (RebarScene: floors 1 and 2, floor data
    /// on the project information), with the plan of floor 1 active, as the drawing commands find it.
    /// </summary>
    internal class TsptScene : RebarScene
    {

        public readonly Level Level1;
        public readonly Level Level2;
        public readonly ViewPlan Plan;

        public TsptScene(string fileName) : base(fileName)
        {
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
            Level1 = AddLevel(1, 0, 3000);
            Level2 = AddLevel(2, 3000, 3000);
            // The types every project template has.
            Doc.AddElement(new DimensionType { Name = "线性尺寸标注样式" });
            Doc.AddElement(new TextNoteType { Name = "3.5mm" });
            Doc.AddElement(new FilledRegionType { Name = "实体填充" });
            Plan = Doc.AddElement(new ViewPlan { Name = "1层", ViewType = ViewType.FloorPlan, GenLevel = Level1 });
            UIApp.ActiveUIDocument.ActiveView = Plan;
        }

        /// <summary>A loaded family of the category with one type.</summary>
        public FamilySymbol AddSymbol(string familyName, string typeName, BuiltInCategory category)
        {
            Family family = Doc.AddElement(new Family { Name = familyName, FamilyCategory = Doc.Settings.Categories.get_Item(category) });
            return Doc.AddElement(new FamilySymbol(family) { Name = typeName });
        }

        /// <summary>A column numbered KZ-serial, 600 x 500, from floor 1 to floor 2 at the point (mm).</summary>
        public FamilyInstance AddColumn(XYZ point, string serial)
        {
            using (Transaction t = new Transaction(Doc, "column"))
            {
                t.Start();
                FamilyInstance column = AddColumn(Level1, Level2, point, 600, 500, serial);
                t.Commit();
                return column;
            }
        }
    }
}
