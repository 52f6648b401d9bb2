/*
 * Maps a portal-frame beam category, fixed at construction, to a family name and finds that
 * family's .rfa file under the application's run folder. The FamilySymbolService base gets the
 * name, the path and a category that is always structural framing through these overrides.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam.STS {
    /// <summary>
    /// 门式刚架梁的图库族及类族对应
    /// </summary>
    public class STSBeamSymbolService : FamilySymbolService 
    
    {
        private BeamCategorys beamType;

        public STSBeamSymbolService(Document doc, BeamCategorys beamType) : base(doc) {
            this.beamType = beamType;
        }

        /// <summary>
        /// 只读的族文件路径
        /// </summary>
        public override string FamilyFileName {
            // The direct path ZentanorFamily\梁\门式刚架梁\<FamilyName>.rfa is tried first, then every
            // subfolder is searched and the first match is taken; if both fail, an empty string is
            // returned. GetFiles throws if the base folder itself is missing.
            get {
                var runPath = DotNetDll.AppBaseInfo.AppRunPath;
                var zentanorFamilyPath = System.IO.Path.Combine(runPath, "ZentanorFamily");
                var stsFamilyPath = System.IO.Path.Combine(zentanorFamilyPath, @"梁\门式刚架梁");
                var rtnValue = System.IO.Path.Combine(stsFamilyPath, FamilyName + ".rfa");
                if (System.IO.File.Exists(rtnValue)) return rtnValue;
                var lstValue = System.IO.Directory.GetFiles(stsFamilyPath, FamilyName + ".rfa", System.IO.SearchOption.AllDirectories);
                if (lstValue.Length > 0) return lstValue[0];
                return string.Empty;
            }
        }

        public override string FamilyName {
            get {
                switch (beamType) {
                    case BeamCategorys.BeamEq1A:
                        return "等截面梁1a";
                    case BeamCategorys.BeamUnEq2A:
                        return "变截面梁2a";
                    case BeamCategorys.BeanUnEq2B:
                        return "变截面梁2b";
                    case BeamCategorys.BeamUnEq3A:
                        return "变截面梁3a";
                }

                // Reached only for a value outside the four listed members, such as a cast
                // integer; it falls back to the 1a family.
                return "等截面梁1a";
            }
        }

        public override BuiltInCategory FamilyCategory {
            get { return BuiltInCategory.OST_StructuralFraming; }
        }
    }

}
