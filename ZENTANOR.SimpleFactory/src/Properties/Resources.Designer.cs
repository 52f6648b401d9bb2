namespace ZENTANOR.SimpleFactory.Properties
{
    /// <summary>
    /// The door pictures of DoorForm (the blank placeholder under each name).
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
                    resourceMan = new global::System.Resources.ResourceManager("ZENTANOR.SimpleFactory.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap BigDoor
        {
            get
            {
                object obj = ResourceManager.GetObject("BigDoor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SmallDoor
        {
            get
            {
                object obj = ResourceManager.GetObject("SmallDoor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TwoDoor
        {
            get
            {
                object obj = ResourceManager.GetObject("TwoDoor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
