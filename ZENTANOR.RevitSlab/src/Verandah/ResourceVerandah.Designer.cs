namespace ZENTANOR.RevitSlab.Verandah {
    /// <summary>
    ///   阳台的示意图，按阳台、栏板和梁的样式名查找：一个强类型的资源类（ResourceVerandah.resx）。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceVerandah {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResourceVerandah() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZENTANOR.RevitSlab.Verandah.ResourceVerandah", typeof(ResourceVerandah).Assembly);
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

        internal static System.Drawing.Bitmap tBeam {
            get {
                object obj = ResourceManager.GetObject("tBeam", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
