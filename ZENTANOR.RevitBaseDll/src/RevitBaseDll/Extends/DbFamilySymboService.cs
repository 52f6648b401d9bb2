/*
 * Supplies the family file path, family name and built-in category that the FamilySymbolService
 * base uses to find or load a family. The values come either from a DbFamily record or from a
 * category plus an .rfa path, in which case the family name is derived from the file name.
 */
using System;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using System.IO;
using ZENTANOR.RevitBaseDll.Componets;


namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 符号族Service类
    /// </summary>
    public class DbFamilySymboService : FamilySymbolService
    {
        private BuiltInCategory builtInCategory;
        private string familyName;
        private string rfaFileName;

        public DbFamilySymboService(DbFamily dbFamily)
        {
            this.familyName = dbFamily.FamilyName;
            this.rfaFileName = dbFamily.RfaFileName;
            this.builtInCategory = dbFamily.InCategory;
        }


        public DbFamilySymboService(BuiltInCategory builtInCategory, string rfaFileName)
        {
            this.familyName = Path.GetFileName(rfaFileName);
            // Cuts at the first dot, so "C:\fam\Door.v2.rfa" gives "Door", not "Door.v2"; a file
            // name with no dot is kept whole.
            var index = this.familyName.IndexOf(".");

            if (index > -1)
            {
                this.familyName = this.familyName.Substring(0, index);
            }

            this.rfaFileName = rfaFileName;
            this.builtInCategory = builtInCategory;
        }


        public override string FamilyFileName
        {
            get
            {
                return rfaFileName;
            }
        }

        public override string FamilyName
        {
            get
            {
                return familyName;
            }
        }

        public override BuiltInCategory FamilyCategory
        {
            get
            {
                return builtInCategory;
            }
        }
        
    }
}
