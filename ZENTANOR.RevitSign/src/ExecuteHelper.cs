/*
 * Shared body for the sign commands. It wraps the command data, takes Revit's main window handle
 * as the owner for WinForms windows, and then picks a setup form by sign type. For the form types,
 * it first moves the document to a plan view. If GoToPlanView returns false, it returns Cancelled
 * before any form is created; every other path returns Succeeded.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitSign
{
    class ExecuteHelper
    {
        /// <summary>
        /// Only signType is read; message and elements are passed in to match the command signature
        /// and are not used here.
        /// </summary>
        static public Result Execute(Signs.SignCreateTypes signType, ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                ExternalDataWrapper wrapper = new ExternalDataWrapper(commandData);
                var m_hwnd = RevitProcess.GetMainWindowHandle();
                Win32WindowImpl winImpl = new Win32WindowImpl(m_hwnd);
                switch (signType)
                {
                    case Signs.SignCreateTypes.GraphicsName:
                        if (!wrapper.Doc.GoToPlanView())
                            return Result.Cancelled;
                        Signs.GraphicsNameSetup graphicsName = new Signs.GraphicsNameSetup();
                        graphicsName.Show(winImpl);
                        break;
                    case Signs.SignCreateTypes.DrawLevel:
                        if (!wrapper.Doc.GoToPlanView())
                            return Result.Cancelled;
                        Signs.DrawLevel drawLevel = new Signs.DrawLevel();
                        drawLevel.Show(winImpl);
                        break;
                    // PlanSignMove, and any type not listed, shows nothing and still returns
                    // Succeeded.
                    case Signs.SignCreateTypes.PlanSignMove:
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // The exception is shown to the user here instead of going back to Revit, so the
                // caller still receives Succeeded.
                MessageShow.Show(ex);
                return Result.Succeeded;
            }
            return Result.Succeeded;
        }
    }
}
