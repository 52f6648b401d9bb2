// Replacement of the structural database engine (OFCEP), written from the callers in
// ZENTANOR.T3ptInterfaceWrap: the engine's interface calls. Init_COcDataBase starts an
// empty model database (OcDataStore). The joint queries answer from the joints that the model
// holds (OcJoint); the joint 3D dialog lists the named joints and their parts (it draws no 3D).
// The rest is the engine's own work, which is not rebuilt (plain stand-ins): its plugins, its
// other windows and progress bar, and the design of joints.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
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

        /// <summary>The kinds of joint that the model holds (their show names), kind to kind.</summary>
        public static bool Get_AllJointNodeDataPoolString(Dictionary<string, string> pools)
        {
            foreach (int h in OcJoint.Nodes())
            {
                pools[OcDataStore.Data.ShowName(h)] = OcDataStore.Data.ShowName(h);
            }
            return pools.Count > 0;
        }

        public static bool Get_Audit_WriteBook(SortedDictionary<int, int> fgData) { return false; }

        public static bool Get_Check_WriteBook(SortedDictionary<int, int> fgData) { return false; }

        public static bool Get_CurProjctData(string pluginNanme, string strDataProjectPath, string strProjectName, string guid) { return false; }

        /// <summary>Shows the joints of the key (handles joined by ';') with their parts, one line each; nothing when it names no joint.</summary>
        public static void Get_JointNode3DDialog(string jointNodeKey, bool show)
        {
            List<string> lines = new List<string>();
            foreach (string key in jointNodeKey.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int h;
                if (!int.TryParse(key, out h) || !OcJoint.IsNode(h))
                {
                    continue;
                }
                lines.Add(string.Format("{0} {1} {2}", h, OcDataStore.Data.ShowName(h), OcJoint.Int(h, "mNum")));
                SortedDictionary<int, int> parts = new SortedDictionary<int, int>();
                OcDataStore.Data.Keys(OcJoint.PartClass, parts);
                lines.AddRange(parts.Keys.Where(p => OcJoint.Int(p, "mNum") == OcJoint.Int(h, "mNum"))
                    .Select(p => "    " + OcJoint.Value(p, "mType") + "," + OcJoint.Value(p, "mValues")));
            }
            if (lines.Count == 0)
            {
                return;
            }
            Form form = new Form { Text = jointNodeKey, Width = 600, Height = 400 };
            form.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = string.Join("\r\n", lines) });
            if (show)
            {
                form.Show();
            }
        }

        public static bool Get_LanguageDLL(string language) { return false; }

        public static bool Get_Plugin_Get_MarkName(string markName, string markName_Simple) { return false; }

        /// <summary>The joint nodes of the kinds in pools, handle to handle.</summary>
        public static void getAllJointNodeIds(SortedDictionary<int, int> re, Dictionary<string, string> pools, bool bMustBeComposite)
        {
            foreach (int h in OcJoint.NodesOf(pools, bMustBeComposite))
            {
                re[h] = h;
            }
        }

        /// <summary>The numbers of the joint nodes of the kinds in pools, number to number.</summary>
        public static void getAllJointNodeNumIds(SortedDictionary<int, int> re, Dictionary<string, string> pools, bool bMustBeComposite)
        {
            foreach (int h in OcJoint.NodesOf(pools, bMustBeComposite))
            {
                re[OcJoint.Int(h, "mNum")] = OcJoint.Int(h, "mNum");
            }
        }

        public static int getJointNodeNumId(int jointNodeId) { return OcJoint.Int(jointNodeId, "mNum"); }

        /// <summary>Whether the joint node is composite; for a number, whether a joint of that number is.</summary>
        public static bool isCompositeointNodeId(int jointNodId)
        {
            if (OcJoint.IsNode(jointNodId))
            {
                return OcJoint.IsComposite(jointNodId);
            }
            return OcJoint.Nodes().Any(h => OcJoint.Int(h, "mNum") == jointNodId && OcJoint.IsComposite(h));
        }

        /// <summary>The composite joint at the node of the joint (the joint itself when composite); 0 when none.</summary>
        public static int getCompositeJLIdByStandardJLId(int jointNodeId)
        {
            return OcJoint.Nodes().FirstOrDefault(h => OcJoint.IsComposite(h) && (h == jointNodeId
                || OcJoint.Int(h, "mIdNode") == OcJoint.Int(jointNodeId, "mIdNode")));
        }

        public static string JointNode_Information_No(int jointNodeId) { return OcJoint.Value(jointNodeId, "mNum"); }

        public static int getJointNodeMembId(int jointNodeId) { return OcJoint.Int(jointNodeId, "mMembId"); }

        /// <summary>The joint nodes with the number of the joint; false when there are none.</summary>
        public static bool getAllJointNodesInSameNum(SortedDictionary<int, int> fgData, int jointNodeId)
        {
            foreach (int h in OcJoint.Nodes().Where(h => OcJoint.IsNode(jointNodeId) && OcJoint.Int(h, "mNum") == OcJoint.Int(jointNodeId, "mNum")))
            {
                fgData[h] = h;
            }
            return fgData.Count > 0;
        }

        public static void getJointNodeDetailInformation(TDbClrgetJointNodeDetailInformation re, int jointNodeId)
        {
            re.Init();
            if (OcJoint.IsNode(jointNodeId))
            {
                re.mDataHand = jointNodeId;
                re.mClassType = OcDataStore.Data.ClassName(jointNodeId, false);
                re.mJointNodeCategory = OcJoint.Int(jointNodeId, "mCategory");
                re.oSuccess = true;
            }
        }

        public static TDbVector3 getJointNodePlanNormal(int jointNodeId) { return OcJoint.Vector(jointNodeId, "mPlanNormal"); }

        /// <summary>The outlines of the plate part comId (its mOutline).</summary>
        public static void GetBoardPolyLineByIds(int comId, DataReturnBoardPolyLine data)
        {
            data.Init();
            data.mDataHand = comId;
            data.oSuccess = OcDataStore.Data.Fill(comId, "mOutline", data.mStrNotes) && data.mStrNotes.Count > 0;
        }

        public static void MembSectionPlane_GetAllKeys(SortedDictionary<int, int> re, bool all, int filterFloorID) { }

        public static bool MembSectionPlane_GetAxisAlignedBox(TDbPoint ptMin, TDbPoint ptMax, int idMembSectionPlane) { return false; }

        public static bool UI_Progress_Init() { return true; }

        public static bool UI_SubjectManger_Init() { return true; }

        public static bool Render_FloatShortBar_Hiddle() { return false; }

        public static bool Render_FloatShortBar_Show(TDbPoint ptMouseClient, ValueType hdcWnd, int dataId) { return false; }
    }
}
