/*
 * A Revit command that runs the shared base setup and hands the single straight stair style to
 * StairsCmds.Execute. It also holds a private routine that saves each editable family of the
 * document as an .rfa file, in a folder named after its category.
 */
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.Attributes;
using ZENTANOR.Stairies.Forms;
using ZENTANOR.Stairies.Service;
using System.Collections.Generic;
using System;
using System.IO;
using Autodesk.Revit.DB;

namespace ZENTANOR.Stairies
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorSingleStraightStairs:ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Failed)
            {
                return Autodesk.Revit.UI.Result.Failed;
            }
            else
            {
                return StairsCmds.Execute(StairsStyles.ZentanorSingleStraightStairs, commandData, ref message, elements);
            }
        }

        private void ExportFamilys()
        {
            List<Family> families = wrapper.Doc.GetFamilys();
            Document doc = wrapper.Doc;
            foreach (Family f in families)
            {
                // Families that cannot be edited are skipped, since EditFamily cannot open them.
                if (f.IsEditable)
                {
                    Document editDoc = doc.EditFamily(f);
                    string savePath = @"C:\Users\designer.TSZBIM\Desktop\ExportFamilys";
                    string fileName = f.Name;
                    if (string.IsNullOrEmpty(fileName))
                    {
                        fileName = Guid.NewGuid().ToString();
                    }
                    // The extension check ignores case, so "Door" becomes "Door.rfa" while
                    // "Door.RFA" is kept as is.
                    if (!fileName.ToLower().EndsWith(".rfa"))
                    {
                        fileName += ".rfa";
                    }
                    // Category names become subfolders; for example, a family in Doors is saved
                    // under the export folder's Doors subfolder.
                    string category = f.FamilyCategory.Name;
                    if (!string.IsNullOrEmpty(category))
                    {
                        savePath = Path.Combine(savePath, category);
                    }
                    if (!Directory.Exists(savePath))
                    {
                        Directory.CreateDirectory(savePath);
                    }
                    var destRfaFile = Path.Combine(savePath, fileName);
                    editDoc.SaveAs(destRfaFile);
                    // Close(false) discards changes, since SaveAs has just written the file.
                    // Dispose then frees the family document before the next family is opened.
                    editDoc.Close(false);
                    editDoc.Dispose();
                }
            }
        }

    }
}
