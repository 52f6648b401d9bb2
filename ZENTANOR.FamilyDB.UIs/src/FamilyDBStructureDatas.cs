/*
 * Declares a delegate that takes no arguments and returns a Revit Document.
 */
using Autodesk.Revit.DB;
using System.Windows;
using ZENTANOR.FamilyDB.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    public delegate Document DocumentHandler();
}
