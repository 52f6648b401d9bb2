using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitColumn.STS
{
    /// <summary>
    /// Supplies the portal-frame corbel family for the corbel type fixed at construction, under the
    /// structural columns category (STSNTCreation places it as a column).
    /// </summary>
    public class STSNTSymbolService : FamilySymbolService
    {
        NTCategorys ntType;

        public STSNTSymbolService(Document doc, NTCategorys ntType)
            : base(doc)
        {
            this.ntType = ntType;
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

        /// <summary>
        /// The names of the corbel types that STSNTSetup lists.
        /// </summary>
        public override string FamilyName
        {
            get
            {
                switch (ntType)
                {
                    case NTCategorys.NT2:
                        return "阶形柱牛腿";
                }
                return "等截面柱牛腿";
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
