/*
 * Selects the tag family that the FamilySymbolService base works with, depending on whether the
 * host is a door or a window. It supplies three things: the family name, the Revit tag category,
 * and the path of the matching .rfa file under the application's run directory. The host type is
 * fixed in the constructor, and every override switches on it. Any other host type gives an empty
 * name and an invalid category.
 */
using Autodesk.Revit.DB;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;
using System.IO;

namespace ZENTANOR.WindowDoor.Create
{
    public class HostTagSymbolService : FamilySymbolService
    {
        /// <summary>
        /// Host element type passed to the constructor; FamilyName and FamilyCategory branch on it,
        /// and FamilyFileName depends on it through FamilyName.
        /// </summary>
        TelementTypes _hostTelementType;
        public HostTagSymbolService(Document doc,TelementTypes _hostTelementType)
            : base(doc)
        {
            this._hostTelementType = _hostTelementType;
        }

        #region 重写了与修改集合类中的关键项目

        public override string FamilyFileName
        {
            get
            {
                string psRootDir = AppBaseInfo.AppRunPath;
                string psTargetDir = Path.Combine(psRootDir , @"ZentanorFamily\门窗标记");
                string psFileAll = Path.Combine(psTargetDir , FamilyName + ".rfa");
                // Looks first for the file directly in the tag folder. If it is not there,
                // searches every subfolder and returns the first match, or an empty string when
                // nothing matches.
                if (File.Exists(psFileAll)) return psFileAll;
                
                string[] psResult = Directory.GetFiles(psTargetDir, FamilyName + ".rfa", SearchOption.AllDirectories);
                if (psResult.Length > 0)
                    return psResult[0];
                return string.Empty;

            }
        }

        public override string FamilyName
        {
            get
            {
                // Door and window return their own tag family names; any other type returns an
                // empty string.
                switch (_hostTelementType)
                {
                    case TelementTypes.Door:
                        return "探索者门标记";
                    case TelementTypes.Window:
                        return "探索者窗标记";
                    default:
                        return string.Empty;
                }
            }
        }

        public override BuiltInCategory FamilyCategory
        {
            get
            {
                // Returns the door-tag or window-tag category to match the family chosen in
                // FamilyName, and INVALID for any other host type.
                switch (_hostTelementType)
                {
                    case TelementTypes.Door:
                        return BuiltInCategory.OST_DoorTags;
                    case TelementTypes.Window:
                        return BuiltInCategory.OST_WindowTags;
                    default:
                        return BuiltInCategory.INVALID;
                }
            }
        }
        #endregion
    }
}
