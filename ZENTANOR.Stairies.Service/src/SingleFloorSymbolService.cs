/*
 * Supplies the single-landing slab-stair family's file, family name and structural framing
 * category. The file 单平台板式楼梯.rfa is taken from the 板式楼梯 folder under the add-in run path.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using System.IO;

namespace ZENTANOR.Stairies.Service
{
    public class SingleFloorSymbolService : FamilySymbolService
    {
        public SingleFloorSymbolService(Document doc) : base(doc) { }

        /// <summary>
        /// 单平台板式楼梯文件名
        /// </summary>
        public override string FamilyFileName
        {
            get
            {
                string strFileName = "单平台板式楼梯";
                string strFolder = AppBaseInfo.AppRunPath;
                // Shares the folder with FloorSymbolService, so only the file name tells the two
                // families apart.
                strFolder = Path.Combine(strFolder, "ZentanorFamily\\板式楼梯");

                return Path.Combine(strFolder, strFileName + ".rfa");
            }
        }

        /// <summary>
        /// 族名称
        /// </summary>
        public override string FamilyName
        {
            get { return "单平台板式楼梯"; }
        }

        /// <summary>
        /// 族的类型
        /// </summary>
        public override Autodesk.Revit.DB.BuiltInCategory FamilyCategory
        {
            get { return BuiltInCategory.OST_StructuralFraming; }
        }

    }
}
