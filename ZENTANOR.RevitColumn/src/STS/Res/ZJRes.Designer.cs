namespace ZENTANOR.RevitColumn.STS.Res
{
    /// <summary>
    /// The column base styles and diagrams that SelectZjDetailTypes and STSZJSetup show (the blank placeholder under each name).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ZJRes
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ZJRes()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ZENTANOR.RevitColumn.STS.Res.ZJRes", typeof(ZJRes).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap J1
        {
            get
            {
                object obj = ResourceManager.GetObject("J1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap J2
        {
            get
            {
                object obj = ResourceManager.GetObject("J2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap J3
        {
            get
            {
                object obj = ResourceManager.GetObject("J3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap G1
        {
            get
            {
                object obj = ResourceManager.GetObject("G1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap G2
        {
            get
            {
                object obj = ResourceManager.GetObject("G2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap J1_1
        {
            get
            {
                object obj = ResourceManager.GetObject("J1_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap J2_1
        {
            get
            {
                object obj = ResourceManager.GetObject("J2_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap J3_1
        {
            get
            {
                object obj = ResourceManager.GetObject("J3_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap G1_1
        {
            get
            {
                object obj = ResourceManager.GetObject("G1_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap G2_1
        {
            get
            {
                object obj = ResourceManager.GetObject("G2_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap J1_2
        {
            get
            {
                object obj = ResourceManager.GetObject("J1_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap J2_2
        {
            get
            {
                object obj = ResourceManager.GetObject("J2_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap J3_2
        {
            get
            {
                object obj = ResourceManager.GetObject("J3_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap G1_2
        {
            get
            {
                object obj = ResourceManager.GetObject("G1_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap G2_2
        {
            get
            {
                object obj = ResourceManager.GetObject("G2_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap J1_3
        {
            get
            {
                object obj = ResourceManager.GetObject("J1_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap J2_3
        {
            get
            {
                object obj = ResourceManager.GetObject("J2_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap J3_3
        {
            get
            {
                object obj = ResourceManager.GetObject("J3_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap G1_3
        {
            get
            {
                object obj = ResourceManager.GetObject("G1_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap G2_3
        {
            get
            {
                object obj = ResourceManager.GetObject("G2_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
