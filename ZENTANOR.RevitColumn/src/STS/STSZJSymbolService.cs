using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitColumn.STS
{
    /// <summary>
    /// Supplies the portal-frame column base family for the base category fixed at construction
    /// (the names ZJCategorys gives its members), under the structural columns category.
    /// </summary>
    public class STSZJSymbolService : FamilySymbolService
    {
        ZJCategorys zjType;

        public STSZJSymbolService(Document doc, ZJCategorys zjType)
            : base(doc)
        {
            this.zjType = zjType;
        }

        public override string FamilyFileName
        {
            get
            {
                string appPath = ZENTANOR.DotNetDll.AppBaseInfo.AppRunPath;
                string f1 = System.IO.Path.Combine(appPath, "ZentanorFamily");
                string f2 = System.IO.Path.Combine(f1, "结构柱\\门式刚架柱");
                string fileName = System.IO.Path.Combine(f2, FamilyName + ".rfa");
                if (System.IO.File.Exists(fileName))
                {
                    return fileName;
                }
                string[] fileNames = System.IO.Directory.GetFiles(f2, FamilyName + ".rfa", System.IO.SearchOption.AllDirectories);
                if (fileNames.Length > 0)
                {
                    return fileNames[0];
                }
                return string.Empty;
            }
        }

        public override string FamilyName
        {
            get
            {
                switch (zjType)
                {
                    case ZJCategorys.J2_Y:
                        return "角柱2_黄色";
                    case ZJCategorys.J3_Y:
                        return "角柱3_黄色";
                    case ZJCategorys.J1_W:
                        return "角柱1_白色";
                    case ZJCategorys.J2_W:
                        return "角柱2_白色";
                    case ZJCategorys.J3_W:
                        return "角柱3_白色";
                    case ZJCategorys.G1_Y:
                        return "刚柱1_黄色";
                    case ZJCategorys.G2_Y:
                        return "刚柱2_黄色";
                    case ZJCategorys.G1_W:
                        return "刚柱1_白色";
                    case ZJCategorys.G2_W:
                        return "刚柱2_白色";
                }
                return "角柱1_黄色";
            }
        }

        public override BuiltInCategory FamilyCategory
        {
            get
            {
                return BuiltInCategory.OST_StructuralColumns;
            }
        }
    }
}
