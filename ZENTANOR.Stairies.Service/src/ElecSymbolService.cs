/*
 * Supplies the lift family's .rfa path, family name and specialty-equipment category for one of
 * three lift kinds picked in the constructor. The stored enum value indexes the same name array
 * for both the file name and the family name, so the two always match.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using System.IO;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 电梯族类型服务
    /// </summary>
    public class ElecSymbolService : FamilySymbolService
    {
        ElectricityStairsTypes elecStairsType;

        /// <summary>
        /// Ordered so that enum value 1 maps to element 0; both FamilyFileName and FamilyName index
        /// this array with the value minus one.
        /// </summary>
        string[] stairsTypes = new[] { "住宅电梯", "商业电梯", "货梯" };

        public ElecSymbolService(Document doc, ElectricityStairsTypes elecStairsType) : base(doc) 
        {
            this.elecStairsType = elecStairsType;
        }

        /// <summary>
        /// 电梯文件名
        /// </summary>
        public override string FamilyFileName
        {
            get
            {
                int index = (int)elecStairsType;
                // Example: an enum value of 2 gives index 1 and the file 商业电梯.rfa. A value of 0 or
                // above 3 throws IndexOutOfRangeException.
                string strFileName = stairsTypes[index-1];
                
                string strFolder = AppBaseInfo.AppRunPath;
                // Lift families are loaded from ZentanorFamily\电梯 under the add-in's run folder.
                strFolder = Path.Combine(strFolder, "ZentanorFamily\\电梯");

                return Path.Combine(strFolder, strFileName + ".rfa");
            }
        }

        /// <summary>
        /// 族名称
        /// </summary>
        public override string FamilyName
        {
            get {
                int index = (int)elecStairsType;
                return stairsTypes[index - 1];
            }
        }

        /// <summary>
        /// 族的类型
        /// </summary>
        public override Autodesk.Revit.DB.BuiltInCategory FamilyCategory
        {
            get { return BuiltInCategory.OST_SpecialityEquipment; }
        }

    }
}
