namespace ZENTANOR.RevitColumn.STS.Res
{
    /// <summary>
    /// The corbel diagrams that STSNTSetup shows (the blank placeholder under each name).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResNT
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResNT()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ZENTANOR.RevitColumn.STS.Res.ResNT", typeof(ResNT).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap NT_11
        {
            get
            {
                object obj = ResourceManager.GetObject("NT_11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NT_12
        {
            get
            {
                object obj = ResourceManager.GetObject("NT_12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
