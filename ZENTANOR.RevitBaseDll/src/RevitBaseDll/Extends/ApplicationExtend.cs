/*
 * Adds an extension method that wraps a Revit Application in a UIApplication, so code holding only
 * the application object can reach the UI-level API.
 */
using System.Windows.Forms;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.Creation;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// Application的相关操作
    /// </summary>
    public static class ApplicationExtend
    {
        /// <summary>
        /// 转换为UIApplication
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        public static UIApplication GetUIApplication(this Autodesk.Revit.ApplicationServices.Application app)
        {
            // Each call constructs a new wrapper, so two calls return distinct objects.
            return new UIApplication(app);
        }

    }

}
