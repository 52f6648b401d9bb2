/*
 * Overrides the FamilySymbolService members that name a structural column family, its .rfa path
 * and its category, with the family picked by the ColumnCategorys value given at construction.
 * FamilyFileName derives its result from FamilyName under a folder below the application run path.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.RevitColumn.STS
{
    public class STSColumnSymbolService : FamilySymbolService
    {
        /// <summary>
        /// Set only in the constructor; it selects FamilyName, which FamilyFileName also uses.
        /// </summary>
        ColumnCategorys beamType;

        public STSColumnSymbolService(Document doc, ColumnCategorys beamType)
            : base(doc)
        {
            this.beamType = beamType;
        }

        public override string FamilyFileName
        {
            get
            {
                string appPath = ZENTANOR.DotNetDll.AppBaseInfo.AppRunPath;
                string f1 = System.IO.Path.Combine(appPath, "ZentanorFamily");
                string f2 = System.IO.Path.Combine(f1, "结构柱\\门式刚架柱");
                string fileName = System.IO.Path.Combine(f2, FamilyName + ".rfa");
                // A direct hit in the folder is preferred over the recursive search below.
                if (System.IO.File.Exists(fileName))
                {
                    return fileName;
                }
                // GetFiles throws DirectoryNotFoundException if f2 does not exist; with several
                // matches, the first returned is used.
                string[] fileNames = System.IO.Directory.GetFiles(f2, FamilyName + ".rfa", System.IO.SearchOption.AllDirectories);
                if (fileNames.Length > 0)
                {
                    return fileNames[0];
                }
                else
                {
                    // Callers get an empty string, not null, when no file is found.
                    return string.Empty;
                }
            }
        }

        public override string FamilyName
        {
            get
            {
                switch (beamType)
                {
                    case ColumnCategorys.ColumnEq:
                        return "等截面柱";
                    case ColumnCategorys.ColumnTrapezia:
                        return "阶形柱";
                    case ColumnCategorys.ColumnUnEq1:
                        return "变截面柱_端板竖放";
                    case ColumnCategorys.ColumnUnEq2:
                        return "变截面柱_端板横放";
                }
                // Any unlisted value falls back to the ColumnEq family name.
                return "等截面柱";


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
