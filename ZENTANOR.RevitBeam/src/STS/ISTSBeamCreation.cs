/*
 * Extends beam configuration with a creation style and owning form, then pairs that setup with a
 * family symbol and a Create call.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.RevitBeam.STS {
    public interface ISTSBeamSetup : ISTSBeamConfig {
        CreateStyles CreateType { get; }
        Form OwnerForm { get; }
    }

    public interface ISTSBeamCreation {
        ISTSBeamSetup Setup { get; }
        FamilySymbol Symbol { get;  }
        Result Create();
    }
}
