namespace ZENTANOR.FrameSection.Properties
{
    /// <summary>
    /// The section preview pictures that ImageResourceHelper hands out (the blank placeholder
    /// under each name).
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
                    resourceMan = new global::System.Resources.ResourceManager("ZENTANOR.FrameSection.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap A10HuanXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A10HuanXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap A11ShuangKuohaoXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A11ShuangKuohaoXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap A12JiaoChaXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A12JiaoChaXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap A13TiXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A13TiXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap A1JuXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A1JuXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap A2YuanXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A2YuanXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap A3DuoBianXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A3DuoBianXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap A4GongXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A4GongXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap A5YouAaoXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A5YouAaoXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap A6ShiXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A6ShiXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap A7LXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A7LXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap A8TXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A8TXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap A9XiangXing
        {
            get
            {
                object obj = ResourceManager.GetObject("A9XiangXing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AngleCombine
        {
            get
            {
                object obj = ResourceManager.GetObject("AngleCombine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AngleCrossCombine
        {
            get
            {
                object obj = ResourceManager.GetObject("AngleCrossCombine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AngleLCombine
        {
            get
            {
                object obj = ResourceManager.GetObject("AngleLCombine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AngleSCombine
        {
            get
            {
                object obj = ResourceManager.GetObject("AngleSCombine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap B1YuanXingGangGuanZhui
        {
            get
            {
                object obj = ResourceManager.GetObject("B1YuanXingGangGuanZhui", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap B2XiangXingGangGuanZhui
        {
            get
            {
                object obj = ResourceManager.GetObject("B2XiangXingGangGuanZhui", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap B3JuXingShuangNeiYuanXingGuan
        {
            get
            {
                object obj = ResourceManager.GetObject("B3JuXingShuangNeiYuanXingGuan", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap B4JuXingShuanNeiGongZiGang
        {
            get
            {
                object obj = ResourceManager.GetObject("B4JuXingShuanNeiGongZiGang", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap B5JuXingShuangNeiXiangXingGang
        {
            get
            {
                object obj = ResourceManager.GetObject("B5JuXingShuangNeiXiangXingGang", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap B6JuXingShuangNeiJiaoChaGongZiGang
        {
            get
            {
                object obj = ResourceManager.GetObject("B6JuXingShuangNeiJiaoChaGongZiGang", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap B7YuanXingShuangNeiYuanXingGangGuan
        {
            get
            {
                object obj = ResourceManager.GetObject("B7YuanXingShuangNeiYuanXingGangGuan", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap B8YuanXingShuangNeiGongZiGang
        {
            get
            {
                object obj = ResourceManager.GetObject("B8YuanXingShuangNeiGongZiGang", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap B9YuanXingShuangNeiJiaoChaGongZiGang
        {
            get
            {
                object obj = ResourceManager.GetObject("B9YuanXingShuangNeiJiaoChaGongZiGang", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap CShape
        {
            get
            {
                object obj = ResourceManager.GetObject("CShape", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Ccombine
        {
            get
            {
                object obj = ResourceManager.GetObject("Ccombine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Ccombine1
        {
            get
            {
                object obj = ResourceManager.GetObject("Ccombine1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Circle
        {
            get
            {
                object obj = ResourceManager.GetObject("Circle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EqlAngle
        {
            get
            {
                object obj = ResourceManager.GetObject("EqlAngle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GShape
        {
            get
            {
                object obj = ResourceManager.GetObject("GShape", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HJCSteel
        {
            get
            {
                object obj = ResourceManager.GetObject("HJCSteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HJCut
        {
            get
            {
                object obj = ResourceManager.GetObject("HJCut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HJGSteel
        {
            get
            {
                object obj = ResourceManager.GetObject("HJGSteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HShape
        {
            get
            {
                object obj = ResourceManager.GetObject("HShape", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap JBAngleShape
        {
            get
            {
                object obj = ResourceManager.GetObject("JBAngleShape", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap JBCShape
        {
            get
            {
                object obj = ResourceManager.GetObject("JBCShape", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap JBZShape
        {
            get
            {
                object obj = ResourceManager.GetObject("JBZShape", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LwC
        {
            get
            {
                object obj = ResourceManager.GetObject("LwC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LwDB
        {
            get
            {
                object obj = ResourceManager.GetObject("LwDB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LwFS
        {
            get
            {
                object obj = ResourceManager.GetObject("LwFS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NEqlAngel
        {
            get
            {
                object obj = ResourceManager.GetObject("NEqlAngel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TCutSteel
        {
            get
            {
                object obj = ResourceManager.GetObject("TCutSteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap XJBZShape
        {
            get
            {
                object obj = ResourceManager.GetObject("XJBZShape", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
