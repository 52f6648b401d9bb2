// Replacement of the structural database engine (OFCEP), written from the callers in
// ZENTANOR.T3ptInterfaceWrap. The engine itself is outside code that no registry serves;
// this keeps its record database for real: records by handle under a class name
// ("CData" + the name the Add/getData call carries, e.g. CDataDcpPColumn), key maps by class,
// links between records through their id members, transactions, and the project file (XML).
// What the engine computes beyond its database (joint design, drawings, code checks, its own
// windows and plugins) is not rebuilt: those calls are plain stand-ins that do nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Zentanor.T3ptEntityData.Db;

namespace OFCEP
{
    internal class OcDataStore
    {
        /// <summary>The model database (nodes, members, sections, entities, loads, reinforcement).</summary>
        internal static readonly OcDataStore Data = new OcDataStore();
        /// <summary>The figure object database that the drawing commands fill.</summary>
        internal static readonly OcDataStore Figure = new OcDataStore();

        /// <summary>Handles are unique over both databases; 0 is never a handle.</summary>
        static int sNextHandle = 1;

        /// <summary>Names of the members that hold handles of other records: mIdFloor, mMembId, mIdNodes, mPointID ...</summary>
        static readonly Regex sIdName = new Regex("(Id|ID)s?($|[A-Z])");

        sealed class Record
        {
            internal string ClassName;
            internal string ShowName;
            internal XElement Data;
        }

        SortedDictionary<int, Record> mRecords = new SortedDictionary<int, Record>();
        readonly Stack<SortedDictionary<int, Record>> mTransactions = new Stack<SortedDictionary<int, Record>>();
        int mTransactionCount;
        bool mModified;

        internal bool IsModified { get { return mModified; } }
        internal bool IsEmpty { get { return mRecords.Count == 0; } }

        internal int Add(string className, object data, clrMetaOprationReturn re)
        {
            return Put(sNextHandle++, className, data, re);
        }

        /// <summary>
        /// Adds an entity with its member record (nodes, section, material): the entity's mMembId
        /// names the member record, and the member's extension id names the entity.
        /// </summary>
        internal int AddWithMemb(string className, object data, string membClassName, object memb, clrMetaOprationReturn re)
        {
            int handle = sNextHandle++;
            int membHandle = Put(sNextHandle++, membClassName, memb, null);
            SetMember(membHandle, "mIdPMembXData", handle);
            SetMember(membHandle, "mIdMembXData", handle);
            Put(handle, className, data, re);
            SetMember(handle, "mMembId", membHandle);
            return handle;
        }

        /// <summary>Sets a plain member of the stored record, when the record has it.</summary>
        internal void SetMember(int handle, string member, int value)
        {
            XElement e = mRecords[handle].Data.Element(member);
            if (e != null)
            {
                e.Value = value.ToString();
            }
        }

        int Put(int handle, string className, object data, clrMetaOprationReturn re)
        {
            mRecords[handle] = new Record
            {
                ClassName = className,
                ShowName = data.GetType().Name,
                Data = OcRecordXml.ToXml("Data", data, data.GetType())
            };
            mModified = true;
            if (re != null)
            {
                re.mHandle = handle;
                re.OSuccess = true;
            }
            return handle;
        }

        /// <summary>Fills target with a copy of the record; false when there is no such handle.</summary>
        internal bool Fill(int handle, object target)
        {
            Record r;
            if (!mRecords.TryGetValue(handle, out r))
            {
                return false;
            }
            OcRecordXml.FromXml(r.Data, target.GetType(), target);
            return true;
        }

        /// <summary>Fills target from one member of the record (e.g. a node's mCenter).</summary>
        internal bool Fill(int handle, string member, object target)
        {
            Record r;
            if (!mRecords.TryGetValue(handle, out r) || r.Data.Element(member) == null)
            {
                return false;
            }
            OcRecordXml.FromXml(r.Data.Element(member), target.GetType(), target);
            return true;
        }

        /// <summary>"Class-ShowName" when fullName, else the class name; null for an unknown handle.</summary>
        internal string ClassName(int handle, bool fullName)
        {
            Record r;
            if (!mRecords.TryGetValue(handle, out r))
            {
                return null;
            }
            return fullName ? r.ClassName + "-" + r.ShowName : r.ClassName;
        }

        /// <summary>The record's show name (its kind as the model names it); null for an unknown handle.</summary>
        internal string ShowName(int handle)
        {
            Record r;
            return mRecords.TryGetValue(handle, out r) ? r.ShowName : null;
        }

        /// <summary>The plain values of the record, member name to text.</summary>
        internal void Parameters(int handle, Dictionary<string, string> parameters)
        {
            Record r;
            if (mRecords.TryGetValue(handle, out r))
            {
                foreach (XElement e in r.Data.Elements().Where(e => !e.HasElements && e.Attribute("null") == null))
                {
                    parameters[e.Name.LocalName] = e.Value;
                }
            }
        }

        internal void Keys(string className, SortedDictionary<int, int> keys)
        {
            foreach (KeyValuePair<int, Record> item in mRecords)
            {
                if (item.Value.ClassName == className)
                {
                    keys[item.Key] = item.Key;
                }
            }
        }

        /// <summary>The entries of keysIn whose record is of the class.</summary>
        internal void Filter(string className, SortedDictionary<int, int> keysIn, SortedDictionary<int, int> keysOut)
        {
            foreach (KeyValuePair<int, int> item in keysIn)
            {
                Record r;
                if (mRecords.TryGetValue(item.Key, out r) && r.ClassName == className)
                {
                    keysOut[item.Key] = item.Value;
                }
            }
        }

        /// <summary>The entries of keysIn linked with the record handle.</summary>
        internal void LinkedWith(int handle, SortedDictionary<int, int> keysIn, SortedDictionary<int, int> keysOut)
        {
            foreach (KeyValuePair<int, int> item in keysIn)
            {
                if (IsLinked(item.Key, handle))
                {
                    keysOut[item.Key] = item.Value;
                }
            }
        }

        /// <summary>The entries of keysIn linked with any record of the class.</summary>
        internal void LinkedWithClass(string className, SortedDictionary<int, int> keysIn, SortedDictionary<int, int> keysOut)
        {
            SortedDictionary<int, int> ofClass = new SortedDictionary<int, int>();
            Keys(className, ofClass);
            foreach (KeyValuePair<int, int> item in keysIn)
            {
                if (ofClass.Keys.Any(h => IsLinked(item.Key, h)))
                {
                    keysOut[item.Key] = item.Value;
                }
            }
        }

        /// <summary>The records of the class linked with the record handle.</summary>
        internal void LinksOf(int handle, string className, SortedDictionary<int, int> keysOut)
        {
            SortedDictionary<int, int> ofClass = new SortedDictionary<int, int>();
            Keys(className, ofClass);
            LinkedWith(handle, ofClass, keysOut);
        }

        /// <summary>Two records are linked when either names the other in an id member, its own or its member record's.</summary>
        bool IsLinked(int a, int b)
        {
            return a != b && (LinkIds(a).Contains(b) || LinkIds(b).Contains(a));
        }

        IEnumerable<int> LinkIds(int handle)
        {
            Record r;
            if (!mRecords.TryGetValue(handle, out r))
            {
                return Enumerable.Empty<int>();
            }
            IEnumerable<int> ids = Ids(r.Data);
            int membHandle;
            Record memb;
            XElement membId = r.Data.Element("mMembId");
            if (membId != null && int.TryParse(membId.Value, out membHandle) && mRecords.TryGetValue(membHandle, out memb))
            {
                ids = ids.Concat(Ids(memb.Data));
            }
            return ids;
        }

        static IEnumerable<int> Ids(XElement data)
        {
            foreach (XElement e in data.Descendants().Where(e => !e.HasElements))
            {
                int id;
                bool named = sIdName.IsMatch(e.Name.LocalName) || (e.Name.LocalName == "i" && sIdName.IsMatch(e.Parent.Name.LocalName));
                if (named && int.TryParse(e.Value, out id))
                {
                    yield return id;
                }
            }
        }

        internal int RemoveAll()
        {
            int count = mRecords.Count;
            mRecords.Clear();
            mTransactions.Clear();
            mModified = false;
            return count;
        }

        internal int BeginTransaction()
        {
            mTransactions.Push(new SortedDictionary<int, Record>(mRecords));
            return ++mTransactionCount;
        }

        internal int Commit()
        {
            if (mTransactions.Count == 0)
            {
                return 0;
            }
            mTransactions.Pop();
            return 1;
        }

        /// <summary>Puts the records back as they were when the transaction began.</summary>
        internal int Rollback()
        {
            if (mTransactions.Count == 0)
            {
                return 0;
            }
            mRecords = mTransactions.Pop();
            return 1;
        }

        internal bool Save(string path)
        {
            try
            {
                new XDocument(new XElement("Ofcep", mRecords.Select(item => new XElement("Record",
                    new XAttribute("Handle", item.Key),
                    new XAttribute("Class", item.Value.ClassName),
                    new XAttribute("Show", item.Value.ShowName),
                    item.Value.Data)))).Save(path);
            }
            catch (Exception)
            {
                return false;
            }
            mModified = false;
            return true;
        }

        /// <summary>Replaces the records with those of the file; false, and nothing changed, when it can't be read.</summary>
        internal bool Open(string path)
        {
            XDocument doc;
            try
            {
                doc = XDocument.Load(path);
            }
            catch (Exception)
            {
                return false;
            }
            RemoveAll();
            foreach (XElement e in doc.Root.Elements("Record"))
            {
                int handle = (int)e.Attribute("Handle");
                mRecords[handle] = new Record
                {
                    ClassName = (string)e.Attribute("Class"),
                    ShowName = (string)e.Attribute("Show"),
                    Data = e.Element("Data")
                };
                sNextHandle = Math.Max(sNextHandle, handle + 1);
            }
            return true;
        }
    }
}
