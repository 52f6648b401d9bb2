namespace ZENTANOR.RevitInitSetup.Properties
{
    /// <summary>
    /// The sample pictures of the settings pages (the blank placeholder under each name).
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
                    resourceMan = new global::System.Resources.ResourceManager("ZENTANOR.RevitInitSetup.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap _2012_02_23_288
        {
            get
            {
                object obj = ResourceManager.GetObject("2012-02-23_288", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _2012_04_17_290
        {
            get
            {
                object obj = ResourceManager.GetObject("2012-04-17_290", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
