/*
 * Starts the beam-setup commands in Revit, but only when the active view is a plan view whose name
 * contains a fixed fragment; otherwise it shows an information message. The modeless path reuses
 * the setup form cached in BeamSetupCache.Default and refuses a different beam type while that
 * form exists. The modal path shows the setup dialog again after each OK and creates beams each
 * time. With no cached form, only BeamTypes.Single builds a setup; other types do nothing.
 */
namespace ZENTANOR.RevitBeam.STS
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System;
    using System.Windows.Forms;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.RevitBaseDll.Extends;

    public class BeamCmds
    {
        private static bool CheckWorkPlan(ExternalCommandData commandData)
        {
            ExternalDataWrapper wrapper = new ExternalDataWrapper(commandData);
            ViewPlan activeView = wrapper.Doc.ActiveView as ViewPlan;
            // The cast gives null for views that are not plans, and IndexOf > -1 is a plain
            // substring test on the view name.
            if (activeView != null && activeView.Name.IndexOf("屋面平面") > -1)
            {
                return true;
            }
            MessageShowBase.Infomation("请选择“屋面平面图”平面，如果还未创建请先创建！");
            return false;
        }

        public static Result Execute(BeamTypes beamType, ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!CheckWorkPlan(commandData))
            {
                // A failed view check still returns Succeeded, so Revit reports no failure and the
                // user sees only the message.
                return Result.Succeeded;
            }
            ExternalDataWrapper wrapper = new ExternalDataWrapper(commandData);
            IntPtr mainWindowHandle = RevitProcess.GetMainWindowHandle();
            // A cached setup means a modeless form is already open, so none is built and the
            // existing one is brought forward.
            if (BeamSetupCache.Default != null)
            {
                if (BeamSetupCache.Default.BeamType != beamType)
                {
                    message = "一次只能执行一个命令";
                    return Result.Cancelled;
                }
                if (!BeamSetupCache.Default.OwnerForm.Visible)
                    BeamSetupCache.Default.OwnerForm.Show(new Win32WindowImpl(mainWindowHandle));
                BeamSetupCache.Default.OwnerForm.Activate();
                return Result.Succeeded;
            }
            ISTSBeamSetup setup = null;
            if (beamType == BeamTypes.Single)
            {
                setup = new STSBeamSetup(wrapper);
            }
            if (setup != null)
            {
                setup.OwnerForm.Show(new Win32WindowImpl(mainWindowHandle));
            }
            return Result.Succeeded;
        }

        public static Result ExecuteModal(BeamTypes beamType, ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!CheckWorkPlan(commandData))
            {
                return Result.Succeeded;
            }
            ExternalDataWrapper wrapper = new ExternalDataWrapper(commandData);
            IntPtr mainWindowHandle = RevitProcess.GetMainWindowHandle();
            ISTSBeamSetup setup = null;
            if (beamType == BeamTypes.Single)
            {
                setup = new STSBeamSetup(wrapper);
            }
            // The loop ends when the dialog returns anything other than OK, and it never runs when
            // setup is null.
            while (setup != null && setup.OwnerForm.ShowDialog() == DialogResult.OK)
            {
                Result result = new STSBeamCreation(wrapper, setup).Create();
                // A Cancelled result from creation stops the loop, but Revit is still told
                // Succeeded.
                if (result == Result.Cancelled)
                {
                    return Result.Succeeded;
                }
            }
            return Result.Succeeded;
        }
    }
}
