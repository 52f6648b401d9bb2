// Replacement of the structural database engine (OFCEP), written from the callers in
// ZENTANOR.T3ptInterfaceWrap and from the joint rows that ZENTANOR.T3ptToRevit reads
// (LoadDataManage.GetJointNode and GetAccessory): the joints that a model file gives. The
// engine's design of joints is not rebuilt; the joints and their parts are records of the model
// database (OcDataStore), kept, saved and read back like every record:
// - a joint node: class CDataLinkNode (beam to column), CDataColumnSpliceNode, CDataColumnFootNode
//   or CDataPBraceNode, its show name the joint's kind; mNum (joints of one number share one
//   design and its parts), mIdNode, mMembId (the member entity it joins), mVector (its direction),
//   mOffset (mm), and optionally mComposite, mCategory and mPlanNormal;
// - a part (plate, bolt group ...): class CDataJointNodeComponent; mNum, mType (the part kind,
//   a part class of the add-in), mValues (the fields after the kind, as the add-in reads them),
//   mTranslate (mm), mHeading, mPitch, mBank (radians), and optionally mOutline (plate outlines).
using System.Collections.Generic;
using System.Linq;
using Zentanor.T3ptEntityData.Ge;

namespace OFCEP
{
    internal static class OcJoint
    {
        /// <summary>The joint node classes that the add-in names.</summary>
        internal static readonly string[] NodeClasses = { "CDataLinkNode", "CDataColumnSpliceNode", "CDataColumnFootNode", "CDataPBraceNode" };

        internal const string PartClass = "CDataJointNodeComponent";

        /// <summary>Every joint node of the model database.</summary>
        internal static IEnumerable<int> Nodes()
        {
            SortedDictionary<int, int> keys = new SortedDictionary<int, int>();
            foreach (string className in NodeClasses)
            {
                OcDataStore.Data.Keys(className, keys);
            }
            return keys.Keys;
        }

        internal static bool IsNode(int handle)
        {
            return NodeClasses.Contains(OcDataStore.Data.ClassName(handle, false));
        }

        /// <summary>A plain value of the record; "" when it has none.</summary>
        internal static string Value(int handle, string member)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            OcDataStore.Data.Parameters(handle, values);
            string value;
            return values.TryGetValue(member, out value) ? value.Trim() : "";
        }

        internal static int Int(int handle, string member)
        {
            int value;
            return int.TryParse(Value(handle, member), out value) ? value : 0;
        }

        internal static TDbVector3 Vector(int handle, string member)
        {
            TDbVector3 vector = new TDbVector3();
            OcDataStore.Data.Fill(handle, member, vector);
            return vector;
        }

        internal static bool IsComposite(int handle)
        {
            return Value(handle, "mComposite").ToLowerInvariant() == "true";
        }

        /// <summary>The joint nodes of the kinds named in pools (by show name), composite ones only when asked.</summary>
        internal static IEnumerable<int> NodesOf(Dictionary<string, string> pools, bool mustBeComposite)
        {
            return Nodes().Where(h => pools.ContainsKey(OcDataStore.Data.ShowName(h)) && (!mustBeComposite || IsComposite(h)));
        }
    }
}
