using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using System.IO;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 自动扶梯族类型服务
    /// </summary>
    public class AutoSymbolService : FamilySymbolService
    {
        public AutoSymbolService(Document doc) : base(doc) { }

        /// <summary>
        /// 自动扶梯文件名
        /// </summary>
        public override string FamilyFileName
        {
            get
            {
                // The file name and the family name are the same string, so the loaded family can
                // be matched by FamilyName.
                string strFileName = "自动扶梯";
                string strFolder = AppBaseInfo.AppRunPath;
                // Family files are looked up under the add-in's run folder, in
                // ZentanorFamily\自动扶梯.
                strFolder = Path.Combine(strFolder, "ZentanorFamily\\自动扶梯");

                return Path.Combine(strFolder, strFileName + ".rfa");
            }
        }

        /// <summary>
        /// 族名称
        /// </summary>
        public override string FamilyName
        {
            get { return "自动扶梯"; }
        }

        /// <summary>
        /// 族的类型
        /// </summary>
        public override Autodesk.Revit.DB.BuiltInCategory FamilyCategory
        {
            // Escalators are placed as speciality equipment.
            get { return BuiltInCategory.OST_SpecialityEquipment; }
        }

    }
}
