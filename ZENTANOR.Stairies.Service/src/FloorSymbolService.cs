/*
 * Supplies the slab-stair family's .rfa path under the add-in run folder, its family name and the
 * structural framing category. Each is an override of a FamilySymbolService member, and none
 * depends on the document passed in.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using System.IO;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 板式楼梯族类型服务
    /// </summary>
    public class FloorSymbolService : FamilySymbolService
    {
        public FloorSymbolService(Document doc) : base(doc) { }

        /// <summary>
        /// 板式楼梯文件名
        /// </summary>
        public override string FamilyFileName
        {
            get
            {
                string strFileName = "板式楼梯";
                string strFolder = AppBaseInfo.AppRunPath;
                // Both slab stair variants share the ZentanorFamily\板式楼梯 folder.
                strFolder = Path.Combine(strFolder, "ZentanorFamily\\板式楼梯");

                // The file name equals FamilyName, giving ZentanorFamily\板式楼梯\板式楼梯.rfa under the
                // run path.
                return Path.Combine(strFolder, strFileName + ".rfa");
            }
        }

        /// <summary>
        /// 族名称
        /// </summary>
        public override string FamilyName
        {
            get { return "板式楼梯"; }
        }

        /// <summary>
        /// 族的类型
        /// </summary>
        public override Autodesk.Revit.DB.BuiltInCategory FamilyCategory
        {
            // This is structural framing, not the specialty equipment that the lift and escalator
            // services return.
            get { return BuiltInCategory.OST_StructuralFraming; }
        }

    }
}
