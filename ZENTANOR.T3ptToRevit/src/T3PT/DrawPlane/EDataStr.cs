/*
 * Holds public static string keys for figure kinds (text, index, geometry, dimension, leader, weld
 * table) and node data kinds, where each field's value equals the field's own name.
 */
using System.Windows.Forms;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.ApplicationServices;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.T3ptToRevit.T3PT.DrawPlane
{
    public class EDataStr
    {
        public EDataStr()
        {

        }

        /// <summary>
        /// The fields are not readonly, so their values can be reassigned at run time.
        /// </summary>
        public static string
        CFigureIndex = "CFigureIndex",
        CFigureText = "CFigureText",

        CFigureArc = "CFigureArc",
        CFigureLine3 = "CFigureLine3",
        CFigurePolyLine2 = "CFigurePolyLine2",
        CFigurePolyLine3 = "CFigurePolyLine3",

        CFigureAlignedDimension = "CFigureAlignedDimension",
        CFigureLeader = "CFigureLeader",
        CFigureWeldTable2D = "CFigureWeldTable2D",

        CDataLinkNode = "CDataLinkNode",
        CDataColumnSpliceNode = "CDataColumnSpliceNode",
        CDataColumnFootNode = "CDataColumnFootNode",
        CDataPBraceNode = "CDataPBraceNode";
    }
}
