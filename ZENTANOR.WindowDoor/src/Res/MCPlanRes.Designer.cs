namespace ZENTANOR.WindowDoor.Res
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class MCPlanRes
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal MCPlanRes()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("ZENTANOR.WindowDoor.Res.MCPlanRes", typeof(MCPlanRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap 人防门_单扇密闭门
        {
            get { return (Bitmap)ResourceManager.GetObject("人防门_单扇密闭门", resourceCulture); }
        }

        internal static Bitmap 人防门_单扇防护密闭门
        {
            get { return (Bitmap)ResourceManager.GetObject("人防门_单扇防护密闭门", resourceCulture); }
        }

        internal static Bitmap 人防门_双扇密闭门
        {
            get { return (Bitmap)ResourceManager.GetObject("人防门_双扇密闭门", resourceCulture); }
        }

        internal static Bitmap 人防门_双扇防护密闭门
        {
            get { return (Bitmap)ResourceManager.GetObject("人防门_双扇防护密闭门", resourceCulture); }
        }

        internal static Bitmap 单扇平开窗_三线
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇平开窗_三线", resourceCulture); }
        }

        internal static Bitmap 双扇平开窗_三线
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇平开窗_三线", resourceCulture); }
        }

        internal static Bitmap 单扇平开窗_四线
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇平开窗_四线", resourceCulture); }
        }

        internal static Bitmap 双扇平开窗_四线
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇平开窗_四线", resourceCulture); }
        }

        internal static Bitmap 单扇推拉窗_二线
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇推拉窗_二线", resourceCulture); }
        }

        internal static Bitmap 双扇推拉窗_二线
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇推拉窗_二线", resourceCulture); }
        }

        internal static Bitmap 单扇推拉窗_四线
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇推拉窗_四线", resourceCulture); }
        }

        internal static Bitmap 双扇推拉窗_四线
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇推拉窗_四线", resourceCulture); }
        }

        internal static Bitmap 单扇立转窗_三线
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇立转窗_三线", resourceCulture); }
        }

        internal static Bitmap 双扇立转窗_三线
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇立转窗_三线", resourceCulture); }
        }

        internal static Bitmap 单扇立转窗_四线
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇立转窗_四线", resourceCulture); }
        }

        internal static Bitmap 双扇立转窗_四线
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇立转窗_四线", resourceCulture); }
        }

        internal static Bitmap 单扇平开门45
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇平开门45", resourceCulture); }
        }

        internal static Bitmap 单扇平开门60
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇平开门60", resourceCulture); }
        }

        internal static Bitmap 单扇平开门90
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇平开门90", resourceCulture); }
        }

        internal static Bitmap 单扇平开门90D
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇平开门90D", resourceCulture); }
        }

        internal static Bitmap 单扇推拉门1
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇推拉门1", resourceCulture); }
        }

        internal static Bitmap 单扇推拉门2
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇推拉门2", resourceCulture); }
        }

        internal static Bitmap 单扇防火门45
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇防火门45", resourceCulture); }
        }

        internal static Bitmap 单扇防火门60
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇防火门60", resourceCulture); }
        }

        internal static Bitmap 单扇防火门90
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇防火门90", resourceCulture); }
        }

        internal static Bitmap 单扇防火门90D
        {
            get { return (Bitmap)ResourceManager.GetObject("单扇防火门90D", resourceCulture); }
        }

        internal static Bitmap 卷帘门_横向
        {
            get { return (Bitmap)ResourceManager.GetObject("卷帘门_横向", resourceCulture); }
        }

        internal static Bitmap 卷帘门_竖向
        {
            get { return (Bitmap)ResourceManager.GetObject("卷帘门_竖向", resourceCulture); }
        }

        internal static Bitmap 双扇平开门45
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇平开门45", resourceCulture); }
        }

        internal static Bitmap 双扇平开门60
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇平开门60", resourceCulture); }
        }

        internal static Bitmap 双扇平开门90
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇平开门90", resourceCulture); }
        }

        internal static Bitmap 双扇平开门90D
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇平开门90D", resourceCulture); }
        }

        internal static Bitmap 双扇推拉门1
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇推拉门1", resourceCulture); }
        }

        internal static Bitmap 双扇推拉门2
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇推拉门2", resourceCulture); }
        }

        internal static Bitmap 双扇防火门45
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇防火门45", resourceCulture); }
        }

        internal static Bitmap 双扇防火门60
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇防火门60", resourceCulture); }
        }

        internal static Bitmap 双扇防火门90
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇防火门90", resourceCulture); }
        }

        internal static Bitmap 双扇防火门90D
        {
            get { return (Bitmap)ResourceManager.GetObject("双扇防火门90D", resourceCulture); }
        }

        internal static Bitmap 固定窗_三线
        {
            get { return (Bitmap)ResourceManager.GetObject("固定窗_三线", resourceCulture); }
        }

        internal static Bitmap 固定窗_四线
        {
            get { return (Bitmap)ResourceManager.GetObject("固定窗_四线", resourceCulture); }
        }

        internal static Bitmap 子母门45
        {
            get { return (Bitmap)ResourceManager.GetObject("子母门45", resourceCulture); }
        }

        internal static Bitmap 子母门45D
        {
            get { return (Bitmap)ResourceManager.GetObject("子母门45D", resourceCulture); }
        }

        internal static Bitmap 子母门90
        {
            get { return (Bitmap)ResourceManager.GetObject("子母门90", resourceCulture); }
        }

        internal static Bitmap 子母门90D
        {
            get { return (Bitmap)ResourceManager.GetObject("子母门90D", resourceCulture); }
        }

        internal static Bitmap 折叠门1
        {
            get { return (Bitmap)ResourceManager.GetObject("折叠门1", resourceCulture); }
        }

        internal static Bitmap 折叠门2
        {
            get { return (Bitmap)ResourceManager.GetObject("折叠门2", resourceCulture); }
        }

        internal static Bitmap 提升门
        {
            get { return (Bitmap)ResourceManager.GetObject("提升门", resourceCulture); }
        }

        internal static Bitmap 普通百叶窗_三线
        {
            get { return (Bitmap)ResourceManager.GetObject("普通百叶窗_三线", resourceCulture); }
        }

        internal static Bitmap 普通百叶窗_四线
        {
            get { return (Bitmap)ResourceManager.GetObject("普通百叶窗_四线", resourceCulture); }
        }

        internal static Bitmap 门连窗
        {
            get { return (Bitmap)ResourceManager.GetObject("门连窗", resourceCulture); }
        }
    }
}
