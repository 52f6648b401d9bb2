/*
 * Declares the beam settings a setup must expose, namely type, category, base level and named
 * parameters, with a validation check.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam.STS {
    public interface ISTSBeamConfig {
        BeamTypes BeamType {
            get;
        }
        BeamCategorys BeamCategory {
            get;
        }
        Level BaseLevel {
            get;
        }
        bool ValidateParams();
        NamedParamSet Parameters {
            get;
        }
    }
}
