namespace ZENTANOR.FormworkBuild.Res
{
    /// <summary>
    /// 配件示意图（夹具、斜撑、操作架）
    /// </summary>
    internal class PartImage
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ZENTANOR.FormworkBuild.Res.PartImage", typeof(PartImage).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap CLAMP
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CLAMP"); }
        }

        internal static System.Drawing.Bitmap BRACE
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BRACE"); }
        }

        internal static System.Drawing.Bitmap LXBZ
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LXBZ"); }
        }

        internal static System.Drawing.Bitmap GYBY
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("GYBY"); }
        }
    }
}
