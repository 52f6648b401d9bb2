/*
 * Maps a load case type to the display name carried by the LcTextAttribute on its enum member.
 */
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using Zentanor.T3ptEntityData.DCPData;
using ZENTANOR.FrameSection;
using ZENTANOR_ZentanorDCP_Db_Warpper = Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;

namespace ZENTANOR.T3ptToRevit
{
    public class LoadManage
    {
        public static string GetLoadCaseName(ZENTANOR_ZentanorDCP_Db_Warpper.ELoadCaseType type)
        {
            string s = "";
            // Reflection finds the enum field whose name matches the value's text and reads its
            // LcTextAttribute without inherited attributes; with no attribute the method returns
            // an empty string.
            object[] objArr =
                type.GetType().GetField(type.ToString()).GetCustomAttributes(typeof(ZENTANOR_ZentanorDCP_Db_Warpper.LcTextAttribute),
                    false);
            if (objArr != null)
            {
                if ((objArr.Length > 0))
                {
                    var attr = objArr[0] as ZENTANOR_ZentanorDCP_Db_Warpper.LcTextAttribute;
                    s = attr.Name;
                }
            }
            return s;

        }
    }
}
