// Replacement of the structural database engine (OFCEP), written from the callers in
// ZENTANOR.T3ptInterfaceWrap: the engine's menu commands. Opening, saving and closing the
// project work on the model database (OcDataStore), and so does the export of the model to the
// add-in as .rit text (OcRitFile). The rest is the engine's own work, which is not rebuilt
// (plain stand-ins): importing through its plugins, exporting through them, design, code check
// and audit, and the 2D drawings; each does nothing and answers false or no figures.
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;

namespace OFCEP
{
    public class ClrOfcep_UPI_Menu
    {
        /// <summary>Closes the project: the model database is emptied.</summary>
        public static bool File_Close()
        {
            OcDataStore.Data.RemoveAll();
            return true;
        }

        /// <summary>Writes the model database to fileName; returns the file name, or "" when it can't be written.</summary>
        public static string File_Save(string fileName)
        {
            return OcDataStore.Data.Save(fileName) ? fileName : "";
        }

        /// <summary>Replaces the model database with the file's; 1 when read, 0 when not.</summary>
        public static int File_Open(string fileName)
        {
            return OcDataStore.Data.Open(fileName) ? 1 : 0;
        }

        public static bool WholeParameters(uint childType) { return false; }

        public static bool Import(string pluginName, string proudctMark, uint importType) { return false; }

        public static bool File_Export(string pluginName, string proudctMark, uint exportType) { return false; }

        /// <summary>Writes the open model to fileName as the .rit text the add-in reads; false when it can't be written.</summary>
        public static bool File_Export2Revit(string fileName, string proudctMark)
        {
            return OcRitFile.Write(OcDataStore.Data, fileName);
        }

        public static bool About() { return false; }

        public static bool Design_DesignPost_All(Dictionary<string, string> pools) { return false; }

        public static bool Check_CheckTool() { return false; }

        public static bool Check_CheckStandardcode() { return false; }

        public static bool Check_ViewCheckBantch(Dictionary<string, string> pools) { return false; }

        public static bool Check_ViewCheck(SortedDictionary<int, int> jlDatas) { return false; }

        public static bool Audit_Dlg_AuditResult(SortedDictionary<int, int> jlDatas) { return false; }

        public static bool Audit_AuditStandardcode() { return false; }

        public static bool Audit_ViewAuditBantch(Dictionary<string, string> pools) { return false; }

        public static bool Audit_ViewAudit(SortedDictionary<int, int> jlDatas) { return false; }

        public static void Draw_2DFigure_Plan(SortedDictionary<int, int> descriptionKeys, SortedDictionary<int, int> dataDraw, List<TDTranformBy> trans) { }

        public static void Draw_2DFigure_JointNodeDetail(SortedDictionary<int, int> descriptionKeys, SortedDictionary<int, int> jiDatas) { }

        public static void Draw_2DFigure_Elevation(SortedDictionary<int, int> descriptionKeys, SortedDictionary<int, int> pData, List<TDTranformBy> trans) { }

        public static bool Draw_2DFigure_JointNodeBoard() { return false; }

        public static bool Draw_2DFigure_Quantities() { return false; }
    }
}
