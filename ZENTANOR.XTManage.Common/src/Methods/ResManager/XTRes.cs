using System.Drawing;

namespace ZENTANOR.XTManage.Common.Methods.ResManager
{
    /// <summary>
    /// The icons of the management forms, read by name from the assembly's resources.
    /// </summary>
    public static class XTRes
    {
        /// <summary>The named icon, or null when the resources hold none by that name.</summary>
        public static Image LoadIcon(string strName)
        {
            return (Image)Properties.Resources.ResourceManager.GetObject(strName, Properties.Resources.Culture);
        }
    }
}
