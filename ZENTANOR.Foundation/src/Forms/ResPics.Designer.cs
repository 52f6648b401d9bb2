namespace ZENTANOR.Foundation.Forms {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal class ResPics {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ResPics() {
        }
        
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(resourceMan, null))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZENTANOR.Foundation.Forms.ResPics", typeof(ResPics).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap 墙下条基_卧梁钢筋砼基础 {
            get {
                object obj = ResourceManager.GetObject("墙下条基_卧梁钢筋砼基础", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 墙下条基_块石片石基础 {
            get {
                object obj = ResourceManager.GetObject("墙下条基_块石片石基础", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 墙下条基_砖基础 {
            get {
                object obj = ResourceManager.GetObject("墙下条基_砖基础", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 墙下条基_素砼基础 {
            get {
                object obj = ResourceManager.GetObject("墙下条基_素砼基础", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 墙下条基_钢筋混凝土基础 {
            get {
                object obj = ResourceManager.GetObject("墙下条基_钢筋混凝土基础", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 承台_四桩 {
            get {
                object obj = ResourceManager.GetObject("承台_四桩", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 柱下条基_柱下条基 {
            get {
                object obj = ResourceManager.GetObject("柱下条基_柱下条基", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 柱下独基_台阶形杯口砼独基 {
            get {
                object obj = ResourceManager.GetObject("柱下独基_台阶形杯口砼独基", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 柱下独基_台阶形砼独基 {
            get {
                object obj = ResourceManager.GetObject("柱下独基_台阶形砼独基", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 柱下独基_台阶形高杯砼独基 {
            get {
                object obj = ResourceManager.GetObject("柱下独基_台阶形高杯砼独基", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 柱下独基_锥形杯口砼独基 {
            get {
                object obj = ResourceManager.GetObject("柱下独基_锥形杯口砼独基", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 柱下独基_锥形砼独基 {
            get {
                object obj = ResourceManager.GetObject("柱下独基_锥形砼独基", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 桩基_桩基 {
            get {
                object obj = ResourceManager.GetObject("桩基_桩基", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
