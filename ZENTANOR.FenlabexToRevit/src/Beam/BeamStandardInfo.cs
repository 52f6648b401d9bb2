/*
 * Builds a per-floor table of standard beam marks for a Revit model. GetStandardInfos parses
 * stored project data into mark-to-count pairs for one floor, and GetStandardInfo reorders those
 * pairs with a mark-aware comparison. GetStandardDataTable then matches each mark to a beam
 * instance on that floor and reads its size, elevation offset and top continuous rebar into rows.
 * The wrapper passed to the constructor supplies the document whose project information holds the
 * stored strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.BIMData;

using ZENTANOR.DotNetDll;

using ZENTANOR.PribeVo;

namespace ZENTANOR.FenlabexToRevit.Beam
{
    public class BeamStandardInfo : BeamRebarBase
    {
        /// <summary>
        /// Source of the Revit document read by GetStandardInfos; set once by the constructor.
        /// </summary>
        protected ExternalDataWrapper wrapper;
        public BeamStandardInfo(ExternalDataWrapper _wrapper)
        {
            this.wrapper = _wrapper;
        }

        /// <summary>
        /// 钢筋标准图中获取的楼梁信息，平法表示，Dictionary的形式，参考87A中,例如：["WKL1"，3]
        /// </summary>
        public IDictionary<string, int> GetStandardInfo(int sFloorNum)
        {
            IDictionary<string, int> standards = new Dictionary<string, int>();
            List<KeyValuePair<string, string>> beamKeys = new List<KeyValuePair<string, string>>();
            IDictionary<string, int> standardInfos = this.GetStandardInfos(sFloorNum);
            // Null, not an empty dictionary, signals that no stored data exists at all;
            // GetStandardDataTable checks for it and returns an empty table.
            if (standardInfos == null) return null;
            BeamColumnCompare compare = new BeamColumnCompare();
            foreach (var elem in standardInfos.Keys)
            {
                string beamOldKey = elem;//"KL512"
                int beamNum = beamOldKey.Any(char.IsDigit) ? beamOldKey.GetNumberItem()[0].ToInt() : 0; // 512
                // Strips only the trailing digits, as many as beamNum prints; leading zeros such
                // as "KL012" make the lengths differ, so the prefix keeps a digit. This only
                // affects the sort key; the original mark is kept alongside it. A '-' of the mark
                // is left out of the prefix, so the key keeps the two parts the compare reads.
                string beamName = beamOldKey.Remove(beamOldKey.Length - beamNum.ToString().Length).Replace("-", "");//KL
                beamKeys.Add(new KeyValuePair<string, string>(beamName + "-" + beamNum.ToString(), beamOldKey)); //"KL-512"
            }
            // Sorting the pairs rather than the dictionary keeps each sort key tied to its
            // original mark for the lookup below.
            beamKeys.Sort((a, b) => compare.Compare(a.Key, b.Key));//对KL-102，KL-101一类排序

            // Entries are added in the sorted order, so the returned dictionary is built in that
            // order.
            foreach (var elem in beamKeys)
            {
                string key = elem.Value; //"KL512"
                // Uses the original mark kept beside its sort key.
                standards.Add(key, standardInfos[key]);//"KL512"
            }
            return standards;
        }


        /// <summary>
        /// Returns null when the project information holds no list or an empty list; otherwise
        /// returns a dictionary, possibly empty, for the given floor.
        /// </summary>
        private Dictionary<string, int> GetStandardInfos(int sFloorNum)
        {
            Dictionary<string, int> dictStandard = null;
            IList<string> strStandards = this.wrapper.Doc.ProjectInformation.GetElementData<IList<string>>(DataEnum.标准层梁三日版信息);
            if (strStandards != null && strStandards.Count > 0)
            {
                dictStandard = new Dictionary<string, int>();
                // Only entries containing the floor number wrapped as ";[n];" are kept; for
                // example, floor 3 matches ";[3];".
                strStandards = strStandards.ToList().FindAll(p => p.Contains(string.Format(";[{0}];", sFloorNum)));
                foreach (string strs in strStandards)
                {
                    // After splitting on ';' with empty pieces dropped, field 1 is used as the
                    // mark and field 2 as its count; entries with fewer than three fields are
                    // skipped.
                    string[] strInfos = strs.Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (strInfos.Length > 2)
                    {
                        // When a mark repeats for the same floor, the count from the first entry
                        // is kept.
                        if (!dictStandard.ContainsKey(strInfos[1]))
                            dictStandard.Add(strInfos[1], strInfos[2].ToInt());
                    }
                }
            }
            return dictStandard;
        }

        public DataTable GetStandardDataTable(int sFloorNum)
        {
            DataTable dtt = this.GetNewTable();
            List<FamilyInstance> standardbeams = DcpDataWrap.GetFamilyInstance(StructuralType.Beam, sFloorNum);
            // Beams whose instance name contains 钢 are excluded before matching.
            standardbeams.RemoveAll(p => p.Name.Contains("钢"));
            IDictionary<string, int> standards = this.GetStandardInfo(sFloorNum);
            if (standards == null) return dtt;
            this.NewProgressForm(standards.Count, "正在获取第" + sFloorNum.ToString() + "层梁标准表信息，请稍候...");
            foreach (var key in standards.Keys)
            {
                // A mark with no beam whose stored 包络梁号 equals it produces no row.
                FamilyInstance elem = standardbeams.Find(el => el.GetElementData<string>(DataEnum.包络梁号) == key);
                if (elem == null) continue;
                DataRow oRow = dtt.Rows.Add();
                oRow[0] = sFloorNum;
                oRow[1] = key;//BeamNum
                oRow[2] = "楼层框架梁";
                oRow[3] = standards[key];
                oRow[4] = (elem.GetFamilySymbol().GetParameterDoubleMm("B"));//BeamWdith
                oRow[5] = (elem.GetFamilySymbol().GetParameterDoubleMm("H")); //Beamheight
                // A blank elevation difference is written as 0 instead of being parsed.
                if(string.IsNullOrWhiteSpace(elem.GetParameterString("梁顶面标高高差")))
                    oRow[6] = 0;
                else
                    oRow[6] = (elem.GetParameterString("梁顶面标高高差").ToDouble());
                string str = elem.GetParameterString("梁上部通长筋或架立筋");
                // Keeps the text before the first full-width semicolon and then the part before
                // the first '+'; for example, "2C25+(2C12)；4C25" gives "2C25".
                if (str.Contains("；"))
                {
                    if (str.Split('；')[0].Contains("+"))
                        oRow[7] = (str.Split('；')[0].Split('+')[0]);
                    else
                        oRow[7] = (str.Split('；')[0]);
                }
                else
                {
                    if (str.Contains("+"))
                        oRow[7] = (str.Split('+')[0]);
                    else
                        oRow[7] = str;
                }
                this.m_ProgressForm.UpdateProgressBar();
            }
            this.m_ProgressForm.CloseForm();
            return dtt;
        }

        /// <summary>
        /// The eight columns match indices 0 to 7 written in GetStandardDataTable; each is created
        /// with only a name, so its data type is string and numeric values are stored as text.
        /// </summary>
        private DataTable GetNewTable()
        {
            return new DataTable()
            {
                Columns = 
                { 
                    new DataColumn("标准层号"), 
                    new DataColumn("梁号"),
                    new DataColumn("梁型"),
                    new DataColumn("同号梁数"), 
                    new DataColumn("梁宽 mm"),
                    new DataColumn("梁高 mm"),
                    new DataColumn("高差 m"),
                    new DataColumn("上部通长筋")
                }
            };
        }
    }
}
