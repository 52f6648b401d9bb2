/*
 * Runs a Revit command that, after the base setup and a switch to a 3D view, keeps showing the
 * FactoryMain dialog. Each result leads to part placement, a door or a window, until the user
 * cancels.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace ZENTANOR.SimpleFactory
{
    /// <summary>
    /// 简单零件——Revit的调用类
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorSimpleCreate : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Returns Cancelled at once when the base setup reports Cancelled, so the loop never
            // repeats.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            try
            {
                // When Set3DView returns false, no dialog is shown and the command still ends as
                // Succeeded.
                if (ViewExtend.Set3DView(wrapper.Doc))
                {
                    FactoryMain simple = new FactoryMain(wrapper);

                    // One FactoryMain instance is reused, so flags set here persist into later
                    // dialogs; any other dialog result simply shows the dialog again.
                    while (true)
                    {
                        DialogResult form = simple.ShowDialog();

                        if (form == DialogResult.Cancel)
                        {
                            break;
                        }
                        else if (form == DialogResult.OK)//放置零件
                        {
                            //要求不显示窗口
                            simple.IsDialog = false;
                            simple.Initial();                            
                        }
                        else if (form == DialogResult.Retry)//即门
                        {                            
                            simple.IsWindow = false;
                            simple.CreateDoor();
                        }
                        else if (form == DialogResult.Ignore)//即窗
                        {                            
                            simple.IsWindow = true;
                            simple.CreateWindow();
                        }
                    }


                }

            }
            catch 
            {
                // Any exception ends the command as Failed without filling in message.
                return Result.Failed;
            }

            return Result.Succeeded;
        }

    }
}
