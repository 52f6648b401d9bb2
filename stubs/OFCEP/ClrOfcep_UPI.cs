// Replacement of the structural database engine (OFCEP), written from the callers in
// 002_ZENTANORT3ptInterfaceWrap: the engine's interface calls. Init_COcDataBase starts an
// empty model database (OcDataStore). The rest is the engine's own work, which is not rebuilt
// (plain stand-ins): its plugins, windows and progress bar, and the joints that its joint
// design makes; no joint exists here, so the joint queries answer none (0, false, empty).
using System;
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Observer;

namespace OFCEP
{
    public class ClrOfcep_UPI
    {
        public static bool Init_COcDataBase(bool bCreateLogFile)
        {
            OcDataStore.Data.RemoveAll();
            return true;
        }

        public static void _OnLoadPlugin(String pluginName) { }

        public static void _OnUnLoadPlugin(String pluginName) { }

        public static bool COcDataBase_DbDatalist() { return false; }

        public static bool COcDataBase_QueryDetail(int dataHandle) { return false; }

        public static bool Get_AllJointNodeDataPoolString(Dictionary<string, string> pools) { return false; }

        public static bool Get_Audit_WriteBook(SortedDictionary<int, int> fgData) { return false; }

        public static bool Get_Check_WriteBook(SortedDictionary<int, int> fgData) { return false; }

        public static bool Get_CurProjctData(string pluginNanme, string strDataProjectPath, string strProjectName, string guid) { return false; }

        public static void Get_JointNode3DDialog(string jointNodeKey, bool show) { }

        public static bool Get_LanguageDLL(string language) { return false; }

        public static bool Get_Plugin_Get_MarkName(string markName, string markName_Simple) { return false; }

        public static void getAllJointNodeIds(SortedDictionary<int, int> re, Dictionary<string, string> pools, bool bMustBeComposite) { }

        public static void getAllJointNodeNumIds(SortedDictionary<int, int> re, Dictionary<string, string> pools, bool bMustBeComposite) { }

        public static int getJointNodeNumId(int jointNodeId) { return 0; }

        public static bool isCompositeointNodeId(int jointNodId) { return false; }

        public static int getCompositeJLIdByStandardJLId(int jointNodeId) { return 0; }

        public static string JointNode_Information_No(int jointNodeId) { return ""; }

        public static int getJointNodeMembId(int jointNodeId) { return 0; }

        public static bool getAllJointNodesInSameNum(SortedDictionary<int, int> fgData, int jointNodeId) { return false; }

        public static void getJointNodeDetailInformation(TDbClrgetJointNodeDetailInformation re, int jointNodeId) { }

        public static TDbVector3 getJointNodePlanNormal(int jointNodeId) { return new TDbVector3(); }

        public static void GetBoardPolyLineByIds(int comId, DataReturnBoardPolyLine data) { }

        public static void MembSectionPlane_GetAllKeys(SortedDictionary<int, int> re, bool all, int filterFloorID) { }

        public static bool MembSectionPlane_GetAxisAlignedBox(TDbPoint ptMin, TDbPoint ptMax, int idMembSectionPlane) { return false; }

        public static bool UI_Progress_Init() { return true; }

        public static bool UI_SubjectManger_Init() { return true; }

        public static bool Render_FloatShortBar_Hiddle() { return false; }

        public static bool Render_FloatShortBar_Show(TDbPoint ptMouseClient, ValueType hdcWnd, int dataId) { return false; }
    }
}
