namespace ZENTANOR.XTManage.Common.Properties
{
    /// <summary>
    /// The images of the management forms (the blank placeholder under each name).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ZENTANOR.XTManage.Common.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap vistaRefresh
        {
            get
            {
                object obj = ResourceManager.GetObject("vistaRefresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BindingNavigatorMoveFirstItem_Image
        {
            get
            {
                object obj = ResourceManager.GetObject("BindingNavigatorMoveFirstItem_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BindingNavigatorMovePreviousItem_Image
        {
            get
            {
                object obj = ResourceManager.GetObject("BindingNavigatorMovePreviousItem_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BindingNavigatorMoveNextItem_Image
        {
            get
            {
                object obj = ResourceManager.GetObject("BindingNavigatorMoveNextItem_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BindingNavigatorMoveLastItem_Image
        {
            get
            {
                object obj = ResourceManager.GetObject("BindingNavigatorMoveLastItem_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
