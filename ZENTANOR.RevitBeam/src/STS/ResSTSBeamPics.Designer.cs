namespace ZENTANOR.RevitBeam.STS {
    /// <summary>
    ///   门式刚架梁的示意图：一个强类型的资源类（ResSTSBeamPics.resx）。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResSTSBeamPics {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResSTSBeamPics() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZENTANOR.RevitBeam.STS.ResSTSBeamPics", typeof(ResSTSBeamPics).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap BeamEq1A {
            get {
                object obj = ResourceManager.GetObject("BeamEq1A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BeamUnEq2A {
            get {
                object obj = ResourceManager.GetObject("BeamUnEq2A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BeanUnEq2B {
            get {
                object obj = ResourceManager.GetObject("BeanUnEq2B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BeamUnEq3A {
            get {
                object obj = ResourceManager.GetObject("BeamUnEq3A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EqSectionParam {
            get {
                object obj = ResourceManager.GetObject("EqSectionParam", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap UnEqSectionParam {
            get {
                object obj = ResourceManager.GetObject("UnEqSectionParam", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
