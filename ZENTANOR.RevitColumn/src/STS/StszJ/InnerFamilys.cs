using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitColumn.STS.StszJ.CreateStrategy
{
    /// <summary>
    /// The families nested in a column base: the anchor bolts of type Ⅰ, Ⅱ and Ⅲ and the shear
    /// key section (热轧普通槽钢), found in the document or loaded from the portal-frame family
    /// folder under the names STSZJSetup lists them by.
    /// </summary>
    public class InnerFamilys
    {
        public InnerFamilys(Document doc)
        {
            this.Family1Object = new InnerFamily(doc, "锚栓Ⅰ型");
            this.Family2Object = new InnerFamily(doc, "锚栓Ⅱ型");
            this.Family3Object = new InnerFamily(doc, "锚栓Ⅲ型");
            this.FamilyOtherObject = new InnerFamily(doc, "热轧普通槽钢");
        }

        public FamilySymbolService Family1Object { get; private set; }
        public FamilySymbolService Family2Object { get; private set; }
        public FamilySymbolService Family3Object { get; private set; }
        public FamilySymbolService FamilyOtherObject { get; private set; }

        private class InnerFamily : FamilySymbolService
        {
            private readonly string familyName;

            public InnerFamily(Document doc, string familyName)
                : base(doc)
            {
                this.familyName = familyName;
            }

            public override string FamilyFileName
            {
                get
                {
                    string folder = System.IO.Path.Combine(ZENTANOR.DotNetDll.AppBaseInfo.AppRunPath, "ZentanorFamily\\结构柱\\门式刚架柱");
                    string[] fileNames = System.IO.Directory.GetFiles(folder, FamilyName + ".rfa", System.IO.SearchOption.AllDirectories);
                    return fileNames.Length > 0 ? fileNames[0] : string.Empty;
                }
            }

            public override string FamilyName
            {
                get { return familyName; }
            }

            public override BuiltInCategory FamilyCategory
            {
                get { return BuiltInCategory.OST_GenericModel; }
            }
        }
    }
}
