/*
 * Converts beam annotations read from a CAD drawing through dwgWrapp into Revit beam parameters
 * and tags. Execute runs a fixed pipeline in which each step feeds the next. Note entities are
 * grouped, and one group per beam key is chosen and saved to project data. Parallel beam edge
 * curves are paired, each note's leader is matched to a pair, and the Revit beams of each pair are
 * found. The pairs are then merged per note and numbered by span, and finally beam numbers,
 * parameters and tags are written. Steps index each other's lists by SerialNo, noteGroupDict,
 * m_Cancel and the progress form are shared across steps, and diagnostic text files are written
 * under AppBaseInfo.AppRunPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.DotNetDll;
using ZENTANOR.TsptEntityData.DatabaseServices;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.TsptInterfaceWrap;
using Microsoft.VisualC.StlClr;

namespace ZENTANOR.TsptToRevit.Beam
{
    /// <summary>
    /// Holds the pipeline state for one layer number. dwgWrapp, rvtWrapp, m_Cancel, m_ProgressForm,
    /// NewProgressForm and GetNodeList are used here without being declared, so they come from
    /// TsptBaseDeal.
    /// </summary>
    public class BeamNoteClass : TsptBaseDeal
    {
        /// <summary>
        /// Raw category value passed to every GetFamilySymbol call in this class, so all tag
        /// symbols are looked up and obtained under this one category.
        /// </summary>
        private const BuiltInCategory BeamNoteCategory = (BuiltInCategory)(-2005015);

        /// <summary>
        /// Bare file names. The constructor rewrites each one to a full path under
        /// AppBaseInfo.AppRunPath; that is possible only there because the fields are readonly.
        /// Each run overwrites or appends to these files.
        /// </summary>
        private readonly string timeFile="计时.txt";
        private readonly string errorLogFile="error.log";
        private readonly string beamNoteGroupFile="梁分组标注.txt";
        private readonly string beamNoteFile="梁标注.txt";
        private readonly string beamCurveFile="梁.txt";
        private readonly string beamPairFile="梁线对.txt";
        private readonly string beamIDFile="梁ID.txt";
        private readonly string beamStrideFile = "梁分跨.txt";
        
        /// <summary>
        /// Column entities loaded lazily by ColumnList and ColumnSolidList and cached for the life
        /// of this instance.
        /// </summary>
        private List<TddEntity> columnList;
        private List<TddEntity> columnSoildList;
        /// <summary>
        /// Holds one representative note group per beam key (BeamNo + No). Execute sets it from
        /// GetGroupByNoNote before any later step runs. GetGroupBeam, SetBeamData, CreateYwNote and
        /// SetBeamJzNote look groups up here by that key.
        /// </summary>
        private Dictionary<string, BeamGroupEntity> noteGroupDict;
        /// <summary>
        /// Written into every project-data record this class saves and passed to BeamLookUp. Saved
        /// records that carry this layer number are replaced on each run, while records of other
        /// layers are kept.
        /// </summary>
        private int layerNo = -1;

        /// <summary>
        /// Stores the layer number and turns each diagnostic file name into an absolute path.
        /// </summary>
        public BeamNoteClass(DwgMgdbWrapp wrappDwg, ExternalDataWrapper wrappRvt,int layerNo)
         : base(wrappDwg, wrappRvt)
        {
            this.layerNo = layerNo;
            timeFile = Path.Combine(AppBaseInfo.AppRunPath, timeFile);
            errorLogFile = Path.Combine(AppBaseInfo.AppRunPath, errorLogFile);
            beamNoteGroupFile = Path.Combine(AppBaseInfo.AppRunPath, beamNoteGroupFile);
            beamNoteFile = Path.Combine(AppBaseInfo.AppRunPath, beamNoteFile);
            beamCurveFile = Path.Combine(AppBaseInfo.AppRunPath, beamCurveFile);
            beamPairFile = Path.Combine(AppBaseInfo.AppRunPath, beamPairFile);
            beamIDFile = Path.Combine(AppBaseInfo.AppRunPath, beamIDFile);
            beamStrideFile = Path.Combine(AppBaseInfo.AppRunPath, beamStrideFile);
        }

        public List<TddEntity> ColumnList
        {
            get
            {
                // Queries the "柱" layer on first access only. A null result is not cached, so the
                // next access queries again.
                columnList = columnList ?? dwgWrapp.GetTddEntityLayer("柱");
                return columnList;
            }
        }
        public List<TddEntity> ColumnSolidList
        {
            get
            {
                // Uses the same lazy pattern for the "柱涂实" layer. This is the column list that
                // GetGroupBeam and GetBeamStrideNo use to find columns touching beam pairs.
                columnSoildList = columnSoildList ?? dwgWrapp.GetTddEntityLayer("柱涂实");
                return columnSoildList;
            }
        }

        /// <summary>
        /// 获取梁集中标注的分组信息
        /// </summary>
        private List<BeamGroupEntity> GetGroupNote()
        {
            // Collects the note groups of this drawing. All five annotation layers are read here
            // only to count their line entities for the beamNoteFile header; the grouping below
            // reads narrower layer lists.
            List<string> noteLayerList = new List<string>() { "梁集中标注", "S_BEAMDIMMASS",
                "HIDE_BEAMDIMMASS", "梁原位标注", "HIDE_BEAMDIMLOCAL" };
            // These are the main annotation layers. If they hold any entity, only they are grouped
            // and the S_ and HIDE_ layers are not read at all.
            List<string> jzLayerList = new List<string>() { "梁集中标注", "梁原位标注" };
            List<string> s_Layer_List = new List<string>() { "S_BEAMDIMMASS", "S_BEAMDIMLOCAL" };
            List<string> hide_Layer_List = new List<string>() { "HIDE_BEAMDIMMASS", "HIDE_BEAMDIMLOCAL" };

            List<TddEntity> beamNoteList = dwgWrapp.GetTddEntityLayer(noteLayerList);

            // The overload appends every group dump to beamNoteGroupFile, so the file is deleted
            // first to keep only this run's groups. beamNoteFile is reset by the WriteAllText
            // below for the same reason, and the overload then appends one line per entity.
            if (File.Exists(beamNoteGroupFile))
            {
                File.Delete(beamNoteGroupFile);
            }
            Dictionary<int, List<TddEntity>> noteGroupDict = new Dictionary<int, List<TddEntity>>();

            var lineList = beamNoteList.FindAll(p => p.RXClassName == "AcDbLine");
            File.WriteAllText(beamNoteFile, "梁集中标注线共有：" + lineList.Count + Environment.NewLine);

            List<BeamGroupEntity> beamGroupList = new List<BeamGroupEntity>();
            int No = 0;
            List<TddEntity> jzNoteLayerList = dwgWrapp.GetTddEntityLayer(jzLayerList);
            //对于没有找到集中标注的，将原位标注归于一个组
            if (jzNoteLayerList.Count == 0)
            {
                // The S_ and HIDE_ layers are grouped by separate calls, so a note never spans
                // both. The shared counter renumbers SerialNo across both results so that each
                // group's SerialNo equals its index in the returned list. Later steps rely on that
                // when they index this list by SerialNo.
                List<TddEntity> s_layerList = dwgWrapp.GetTddEntityLayer(s_Layer_List);
                List<TddEntity> hide_layerList = dwgWrapp.GetTddEntityLayer(hide_Layer_List);
                GetGroupNote(s_layerList).ForEach(p => { p.SerialNo = No++; beamGroupList.Add(p); });
                GetGroupNote(hide_layerList).ForEach(p => { p.SerialNo = No++; beamGroupList.Add(p); });
            }
            else
            {
                // A single overload call already numbers its groups 0, 1, 2 in list order, so no
                // renumbering is needed here.
                GetGroupNote(jzNoteLayerList).ForEach(p => beamGroupList.Add(p));  
            }
            return beamGroupList;
        }
        /// <summary>
        /// Splits the handle-ordered entities into note groups in one pass. A running tempList
        /// collects entities and is cut into a group when a beam-number text, or a return from
        /// in-place to mass entities, closes a note; groups are numbered from zero in the order
        /// they are added. layerName0 starts as the first entity's canonical layer and selects the
        /// mode. Mass mode can switch to in-place mode partway through. Each entity is logged to
        /// beamNoteFile and each group to beamNoteGroupFile.
        /// </summary>
        private List<BeamGroupEntity> GetGroupNote(List<TddEntity> beamNoteList)
        {
            // An empty layer gives no groups.
            if (beamNoteList.Count == 0)
            {
                return new List<BeamGroupEntity>();
            }
            // Mirrors each closed group's list under its number and is used only for the log
            // written at the end.
            Dictionary<int, List<TddEntity>> noteGroupDict = new Dictionary<int, List<TddEntity>>();
            List<BeamGroupEntity> noteGroupList = new List<BeamGroupEntity>();
            string layerName = string.Empty;
            List<TddEntity> tempList = new List<TddEntity>();
            int No = 0;
            // Entities are grouped in order of handle, which means the order they were created in
            // the drawing. A note's texts and leader must be consecutive in this order to end up
            // in one group.
            var noteList = beamNoteList.OrderBy(p => p.Handle);

            // One progress step per entity, plus the initial step.
            NewProgressForm(noteList.Count() + 1, "正在进行标注分组...");
            m_ProgressForm.UpdateProgressBar();
            // This matches texts whose first three characters are up to two non-digits followed by
            // "L". Only such texts start or end a group.
            string pattern = @"\A\D{0,2}L";
            Regex r = new Regex(pattern);
            // ElementAt(0) is in range because the empty case has already returned.
            TddEntity note0 = noteList.ElementAt(0);
            string layerName0 = ConvertLayerName(note0.Layer);
            for (int i = 0; i < noteList.Count(); i++)
            {
                // A cancel returns the groups found so far and leaves m_Cancel set. The later
                // steps that test it on entry, such as GetBeams, then return null at once.
                if (m_Cancel)
                {
                    return noteGroupList;
                }
                TddEntity note = noteList.ElementAt(i);
                // Lines are logged with their start point and texts with their string and
                // position. Other entity kinds are grouped but not logged.
                switch (note.RXClassName)
                {
                    case "AcDbLine":
                        TddLine line=note as TddLine;
                        File.AppendAllText(beamNoteFile,note.Handle + "    " + note.RXClassName+"  "+note.Layer+"  "+line.StartPoint+Environment.NewLine);
                        break;
                    case "AcDbText":
                        TddText text = note as TddText;
                        File.AppendAllText(beamNoteFile, note.Handle + "    " + note.RXClassName + "  " + note.Layer +"  "+text.TextString+"  "+text.Position+ Environment.NewLine);
                        break;
                    default:
                        break;
                }

                // Every entity joins the open group before any decision is made, so a group closed
                // at this entity includes it unless it is moved out again below.
                tempList.Add(note);
                layerName = ConvertLayerName(note.Layer);
                // In mass mode the last entity closes everything still open as the final group.
                // That group keeps SerialNo No without an increment, which is safe because no
                // group follows it.
                if (layerName0 == "梁集中标注")
                {
                    if (i + 1 == noteList.Count())
                    {
                        List<TddEntity> lasttempList = new List<TddEntity>(tempList.ToArray());
                        noteGroupDict.Add(No, lasttempList);
                        tempList.Clear();
                        BeamGroupEntity lastBeamNoteGroup = new BeamGroupEntity { BeamNoteList = lasttempList, SerialNo = No };
                        noteGroupList.Add(lastBeamNoteGroup);
                        m_ProgressForm.UpdateProgressBar();
                        continue;
                    }
                    else if (layerName != layerName0)
                    {
                        TddEntity nextNote = noteList.ElementAt(i + 1);
                        if (ConvertLayerName(nextNote.Layer) == layerName0 && tempList.Exists(p => ConvertLayerName(p.Layer) == "梁集中标注"))
                        {
                            List<TddEntity> t_beamNoteList = new List<TddEntity>(tempList.ToArray());
                            noteGroupDict.Add(No, t_beamNoteList);
                            tempList.Clear();
                            BeamGroupEntity nbeamNoteGroup = new BeamGroupEntity { BeamNoteList = t_beamNoteList, SerialNo = No };
                            noteGroupList.Add(nbeamNoteGroup);
                            No++;
                            m_ProgressForm.UpdateProgressBar();
                            continue;
                        }
                    }
                }

                // Apart from the layer-change rule above, only number texts on mass layers decide
                // grouping. Other mass texts and all in-place entities just accumulate.
                if (note.RXClassName == "AcDbText" && layerName == "梁集中标注")
                {
                    TddText t_note = noteList.ElementAt(i) as TddText;
                    Match m = r.Match(t_note.TextString);
                    // A text that fails the pattern stays in the open group and the loop moves on.
                    if (string.IsNullOrEmpty(m.Value))
                    {
                        m_ProgressForm.UpdateProgressBar();
                        continue;
                    }

                    string nextlayerName = string.Empty;
                    bool groupByLocal = false;
                    // groupByLocal is set for every number text in in-place mode. In mass mode it
                    // is set when the next entity is also on a mass layer.
                    switch (layerName0)
                    {
                        case "梁原位标注":
                            groupByLocal = true;
                            break;
                        case "梁集中标注":
                            // i + 1 is in range here because mass mode has already handled the
                            // last entity with continue.
                            nextlayerName = ConvertLayerName(noteList.ElementAt(i + 1).Layer);
                            if (nextlayerName == layerName0)
                            {
                                groupByLocal = true;
                            }
                            else if ((No == 0 && (t_note.TextString.Contains("XL") || t_note.TextString.Contains("(1)")))
                                || t_note.TextString.Contains("XL"))
                            {
                                if (t_note.TextString.Contains("XL") || t_note.TextString.Contains("(1)"))
                                {
                                    List<TddEntity> beamNoteList4 = new List<TddEntity>(tempList.ToArray());
                                    noteGroupDict.Add(No, beamNoteList4);

                                    BeamGroupEntity beamz = new BeamGroupEntity { BeamNoteList = beamNoteList4, SerialNo = No };
                                    noteGroupList.Add(beamz);
                                    tempList.Clear();
                                    layerName0 = "梁原位标注";
                                    No++;
                                }
                            }
                            break;
                        default:
                            break;
                    }

                    // With more than one entity open, the group is closed at this number text.
                    // With only the text itself open, a directly following line is pulled in as
                    // its leader.
                    if (groupByLocal)
                    {
                        if (tempList.Count > 1)
                        {
                            List<TddEntity> beamNoteList3 = new List<TddEntity>(tempList.ToArray());
                            noteGroupDict.Add(No, beamNoteList3);

                            TddEntity firstNote = tempList.First();
                            // If the open group began with a number text, the current number text
                            // belongs to the next note: it is removed from the closed group and
                            // left alone in tempList. For example, [N1, T, L, N2] closes as [N1,
                            // T, L] and tempList becomes [N2]. The list stored in noteGroupDict
                            // above is the same object, so the log omits N2 too. Otherwise the
                            // current text ends the closed group.
                            if (ConvertLayerName(firstNote.Layer) == "梁集中标注")
                            {
                                if (firstNote.RXClassName == "AcDbText")
                                {
                                    TddText secText = firstNote as TddText;
                                    Match m2 = r.Match(secText.TextString);
                                    if (!string.IsNullOrEmpty(m2.Value))
                                    {
                                        int count = tempList.Count - 1;
                                        tempList.Clear();
                                        tempList.Add(beamNoteList3.Last());
                                        beamNoteList3.RemoveAt(count);
                                    }
                                    else
                                    {
                                        tempList.Clear();
                                    }
                                }
                                else
                                {
                                    tempList.Clear();
                                }

                            }
                            else
                            {
                                tempList.Clear();
                            }

                            BeamGroupEntity beamw = new BeamGroupEntity { BeamNoteList = beamNoteList3, SerialNo = No };
                            noteGroupList.Add(beamw);
                            No++;
                        }
                        else if (noteList.ElementAt(i + 1).RXClassName == "AcDbLine")
                        {
                            tempList.Add(noteList.ElementAt(i + 1));
                            i++;
                            List<TddEntity> beamNoteList1 = new List<TddEntity>(tempList.ToArray());
                            noteGroupDict.Add(No, beamNoteList1);
                            tempList.Clear();

                            BeamGroupEntity beamx = new BeamGroupEntity { BeamNoteList = beamNoteList1, SerialNo = No };
                            noteGroupList.Add(beamx);
                            No++;
                            m_ProgressForm.UpdateProgressBar();
                        }
                    }
                }
                m_ProgressForm.UpdateProgressBar();
            }

            // A number text carried over to start the next group is still open at the end; it and
            // what follows it form the last group. Leftovers without a number text form none.
            if (tempList.Exists(p => p.RXClassName == "AcDbText" && ConvertLayerName(p.Layer) == "梁集中标注" && r.IsMatch((p as TddText).TextString)))
            {
                List<TddEntity> restList = new List<TddEntity>(tempList.ToArray());
                noteGroupDict.Add(No, restList);
                noteGroupList.Add(new BeamGroupEntity { BeamNoteList = restList, SerialNo = No });
                tempList.Clear();
            }

            // Writes each group to beamNoteGroupFile in dictionary order, listing handles, layers
            // and either the text or the start point, followed by the total group count.
            int j = 0;
            foreach (var item in noteGroupDict)
            {
                j++;
                File.AppendAllText(beamNoteGroupFile, "第"+j+"组:"+Environment.NewLine);
                foreach (var entity in item.Value)
                {
                    switch (entity.RXClassName)
                    {
                        case "AcDbLine":
                            TddLine line = entity as TddLine;
                            File.AppendAllText(beamNoteGroupFile,entity.Handle +"    "+entity.RXClassName+"  "+entity.Layer+"  "+line.StartPoint+Environment.NewLine);
                            break;
                        case "AcDbText":
                            TddText text = entity as TddText;
                            File.AppendAllText(beamNoteGroupFile, entity.Handle + "    " + entity.RXClassName + "  " + entity.Layer +"  "+text.TextString+"  "+text.Position+ Environment.NewLine);
                            break;
                        default:
                            break;
                    }
                }
                File.AppendAllText(beamNoteGroupFile, Environment.NewLine);
            }
            File.AppendAllText(beamNoteGroupFile,"----------------------------------------------------"+Environment.NewLine);
            File.AppendAllText(beamNoteGroupFile,"共"+noteGroupDict.Count+"组标注"+'\n');
            // Clears m_Cancel on normal completion. The SerialNo values of the returned groups run
            // 0, 1, 2 in list order.
            m_Cancel = false;
            return noteGroupList;
        }
        /// <summary>
        /// Maps the three layer-name variants of the mass and in-place annotation layers to one
        /// canonical name each. Any other layer gives null, which compares unequal to both
        /// canonical names.
        /// </summary>
        private string ConvertLayerName(string layerName)
        {
            switch (layerName)
            {
                case "梁原位标注":
                case "S_BEAMDIMLOCAL":
                case "HIDE_BEAMDIMLOCAL":
                    return "梁原位标注";
                case "梁集中标注":
                case "S_BEAMDIMMASS":
                case "HIDE_BEAMDIMMASS":
                    return "梁集中标注";
                default:
                    return null;
            }
        }

        /// <summary>
        /// 对分组后没有编号的分组赋编号
        /// </summary>
        private Dictionary<string, BeamGroupEntity> GetGroupByNoNote( List<BeamGroupEntity> beamGroupDict)
        {
            // Picks one representative group per key (BeamNo + No) and saves per-layer key counts
            // to project data. A group with at most two JzNoteList entries is used only if no
            // group with the same key has more. Among several fuller groups with one key, the
            // first in list order wins.
            Dictionary<string, BeamGroupEntity> noteGroupDict = new Dictionary<string, BeamGroupEntity>();

            List<string> groupNoList = new List<string>();
            List<string> haveNoNote = new List<string>();
            foreach (BeamGroupEntity entity in beamGroupDict)
            {
                string beamNoStr = entity.BeamNo + entity.No;
                // Two or fewer entries mark a group that lacks a full note.
                if (entity.JzNoteList.Count <= 2)
                {
                    haveNoNote.Add(beamNoStr);
                }
                else if (!groupNoList.Contains(beamNoStr))
                {
                    groupNoList.Add(beamNoStr);
                    noteGroupDict.Add(beamNoStr, entity);
                }
            }

            // A key found only in short groups gets the first group in list order that has that
            // key. Repeated keys in haveNoNote are added only once, because the dictionary is
            // checked first.
            foreach (string beamNo in haveNoNote)
            {
                var temp = noteGroupDict.Where(p => p.Key == beamNo);
                if (temp.Count() == 0)
                {
                    var firstPair = beamGroupDict.FindAll(p => p.BeamNo+p.No == beamNo)[0];
                    noteGroupDict.Add(beamNo, firstPair);
                }
            }

            //文件ID(编号;图层编号;梁编号)
            System.Collections.Generic.IList<string> savedIDList = rvtWrapp.Doc.ProjectInformation.GetElementData<System.Collections.Generic.IList<string>>(DataEnum.NoteIDList);
            // A missing entry gives an empty list. Records for this layerNo are removed so that
            // only the latest run is kept per layer.
            List<string> beamIDList = savedIDList == null ? new List<string>() : savedIDList.ToList();
            beamIDList.RemoveAll(p => p.Contains(";[" + layerNo + "];"));
            //将标注编号对应的分组数写入到工程数据中
            foreach (var kvp in noteGroupDict)
            {
                int countBeamPair = beamGroupDict.FindAll(p => p.BeamNo+p.No == kvp.Key).Count;
                // Each record is ";[layer];key;count", where count is the number of groups that
                // share the key. For layerNo 2 and a key "A1" shared by three groups, the record
                // reads ";[2];A1;3".
                beamIDList.Add(";[" + layerNo + "];" + kvp.Key + ";" + countBeamPair);
            }
            rvtWrapp.Doc.ProjectInformation.SetElementData<string>(DataEnum.NoteIDList, beamIDList.ToList());
            return noteGroupDict;
        }

        /// <summary>
        /// 获取所有梁线
        /// </summary>
        private List<BeamPair> GetBeams()
        {
            // Pairs the beam edge curves from the "梁", "梁虚线" and "次梁" layers into BeamPair
            // objects. Entities are taken two at a time, in the order the layer query returns
            // them. When two neighbours do not qualify, the window moves on by one instead of two,
            // so only the first is dropped. Returns null if already cancelled.
            if (m_Cancel)
            {
                return null;
            }
            if (File.Exists(beamPairFile))
            {
                File.Delete(beamPairFile);
            }
            Dictionary<int, GenericPair<TddEntity, TddEntity>> groupBeamDict = new Dictionary<int, GenericPair<TddEntity, TddEntity>>();

            List<BeamPair> pairList = new List<BeamPair>();

            List<string> layerList = new List<string>()
            {
                "梁", "梁虚线", "次梁"
            };
            List<TddEntity> oldBeamPairLIst = dwgWrapp.GetTddEntityLayer(layerList);

            if (File.Exists(beamCurveFile))
            {
                File.Delete(beamCurveFile);
            }
            // Dumps every beam curve to beamCurveFile: arcs by their center, other curves by their
            // start and end points.
            foreach (TddEntity entity in oldBeamPairLIst)
            {
                TddCurve curve = entity as TddCurve;
                if (curve is TddArc)
                {
                    TddArc arc = curve as TddArc;
                    File.AppendAllText(beamCurveFile, entity.Handle + "  " + entity.HandleHx + "  " + entity.RXClassName + "  " + arc.Center + Environment.NewLine);
                }
                else
                {
                    File.AppendAllText(beamCurveFile, entity.Handle + "  " + entity.HandleHx + "  " + entity.RXClassName + "  " + curve.StartPoint + "," + curve.EndPoint + Environment.NewLine);
                }
            }
            int No = 0;
            // Pair SerialNo values run 0, 1, 2 in the order pairs are added, so each pair's
            // SerialNo equals its index in the returned list. Later steps use this to index
            // beamPairList by SerialNo.
            for (int i = 0; i < oldBeamPairLIst.Count; i += 2)
            {
                // Any exception inside a step is swallowed and the loop continues with i + 2, so
                // both entities of that step are skipped. An entity that is not a TddCurve is one
                // such case.
                try
                {
                    // With an odd count, the last entity has no partner and is skipped.
                    if (i > oldBeamPairLIst.Count - 2)
                    {
                        continue;
                    }

                    Curve beamLine1 = (oldBeamPairLIst[i] as TddCurve).GetCurve(0d);
                    Curve beamLine2 = (oldBeamPairLIst[i + 1] as TddCurve).GetCurve(0d);
                    // i-- followed by the loop's i += 2 advances by one, so entity i+1 is retried
                    // as the first member of the next candidate pair.
                    if (!beamLine1.IsParallel(beamLine2))
                    {

                        i--;
                        continue;
                    }
                    if (beamLine1 is Line)
                    {
                        //判断是否为节点
                        XYZ pooint = beamLine1.VerticalPoint(beamLine2.MiddlePoint());
                        if (!beamLine1.Distance(pooint).IsEqual(0))
                        {
                            i--;
                            continue;
                        }

                        //判断梁是否为异形梁
                        if (pairList.Count > 0)
                        {
                            // nowBeamDis is the spacing of the two candidate lines, measured from
                            // the second line to the projected point. A spacing more than ten
                            // times the previous pair's BeamWidth rejects the candidate: after a
                            // pair of width 300, a spacing of 3500 gives a ratio above 11. Arc
                            // pairs skip both this test and the projection test.
                            double nowBeamDis = beamLine2.Distance(pooint);
                            double prevBeamW = pairList[pairList.Count - 1].BeamWidth;
                            if (nowBeamDis / prevBeamW > 10)
                            {
                                i--;
                                continue;
                            }
                        }
                    }

                    BeamPair pair = new BeamPair(oldBeamPairLIst[i], oldBeamPairLIst[i + 1]) { SerialNo = No };
                    File.AppendAllText(beamPairFile, No + ":" + "(" + oldBeamPairLIst[i].Handle + "," + oldBeamPairLIst[i + 1].Handle + ")" + Environment.NewLine);
                    pairList.Add(pair);

                    No++;
                }
                catch
                {

                }

            }

            return pairList;
        }

        /// <summary>
        /// Matches each note group's leader from GetJzLine to one beam pair. It returns a map of
        /// note SerialNo to pair SerialNo and sets IntersectBeamPair on each matched note. A
        /// matched pair is removed from the candidates, so each pair serves at most one note and
        /// earlier notes in list order win. Notes without a leader stay unmatched. Returns null if
        /// already cancelled, and the partial map on a cancel during the loop.
        /// </summary>
        private Dictionary<int, int> GetLineInsertBeam(List<BeamGroupEntity> noteGroupList, List<BeamPair> beamPairList)
        {
            if (m_Cancel)
            {
                return null;
            }

            // Both search distances are passed through ConvertToAPI before use. lineLength is the
            // step for shifting the leader along the text direction, and offSetDistance is the
            // step for moving the leader's start along the leader itself.
            double lineLength = 200;
            double offSetDistance = 100;
            lineLength = lineLength.ConvertToAPI();
            offSetDistance = offSetDistance.ConvertToAPI();

            //将标注与相应的梁进行匹配
            Dictionary<int, int> lineMapBeamDict = new Dictionary<int, int>();
            List<BeamPair> tempList = new List<BeamPair>(beamPairList.ToArray());
            NewProgressForm(noteGroupList.Count + 1, "正在查找标注对应梁...");
            m_ProgressForm.UpdateProgressBar();
            foreach (BeamGroupEntity noteEntity in noteGroupList)
            {
                if (m_Cancel)
                {
                    return lineMapBeamDict;
                }
                List<BeamPair> interBeamList = new List<BeamPair>();
                Line jzLine = noteEntity.GetJzLine();
                if (jzLine == null)
                {
                    continue;
                }

                foreach (BeamPair beamPair in tempList)
                {
                    Curve centerLine = beamPair.MiddleCurve;
                    Curve firstLine = beamPair.FirstCurve;
                    Curve secondLine = beamPair.SecondCurve;
                    // First try: the leader's start point must lie on the pair's center line or on
                    // either of its edges.
                    if ((centerLine.Distance(jzLine.StartPoint()).IsEqual(0) || firstLine.Distance(jzLine.StartPoint()).IsEqual(0) || secondLine.Distance(jzLine.StartPoint()).IsEqual(0)))
                    {
                        // For straight pairs the leader must also be perpendicular to the beam
                        // (dot product zero); otherwise the next pair is tried.
                        if (centerLine is Line)
                        {
                            XYZ d1 = (centerLine.EndPoint() - centerLine.StartPoint()).Normalize();
                            XYZ d2 = (jzLine.EndPoint() - jzLine.StartPoint()).Normalize();
                            if (!d1.DotProduct(d2).IsEqual(0))
                            {
                                continue;
                            }
                        }
                        interBeamList.Add(beamPair);
                        noteEntity.IntersectBeamPair = beamPair;
                        lineMapBeamDict.Add(noteEntity.SerialNo, beamPair.SerialNo);
                        break;
                    }
                }

                //对于不相交的标注,分别判断沿着梁的方向延长线是否与梁相交
                if (interBeamList.Count == 0)
                {
                    // Second try: the leader is shifted along the first number text's direction,
                    // from Position to AlignmentPoint, by one and then two lineLength steps. Each
                    // shifted copy goes to the helper, which requires its start point to fall
                    // inside a pair's outline.
                    TddText jzText = noteEntity.JsNotes[0];
                    XYZ dir = (jzText.AlignmentPoint.ToXYZ() - jzText.Position.ToXYZ()).Normalize() * lineLength;
                    BeamPair pair = null;
                    for (int i = 1; i < 3; i++)
                    {
                        Line line1 = jzLine.OffsetVector(dir * i) as Line;
                        pair = GetLineInsertBeam(line1, tempList);
                        if (pair != null)
                        {
                            break;
                        }
                    }

                    // Third try: the start point is moved back, and then forward, by
                    // offSetDistance along the leader while the end stays fixed.
                    if (pair == null)
                    {
                        XYZ dir1 = (jzLine.EndPoint() - jzLine.StartPoint()).Normalize();
                        Line line2 = PubMethodR.CreateBound(jzLine.StartPoint() - dir1 * offSetDistance, jzLine.EndPoint());
                        Line line3 = PubMethodR.CreateBound(jzLine.StartPoint() + dir1 * offSetDistance, jzLine.EndPoint());
                        pair = GetLineInsertBeam(line2, tempList);
                        if (pair == null)
                        {
                            pair = GetLineInsertBeam(line3, tempList);
                        }
                    }

                    if (pair != null)
                    {
                        interBeamList.Add(pair);
                        noteEntity.IntersectBeamPair = pair;
                        lineMapBeamDict.Add(noteEntity.SerialNo, pair.SerialNo);
                    }
                }

                // Removing the matched pair here is what stops later notes from claiming it.
                interBeamList.ForEach(p => tempList.Remove(p));

                m_ProgressForm.UpdateProgressBar();
            }
            // Clears m_Cancel after a full pass.
            m_Cancel = false;
            return lineMapBeamDict;
        }

        /// <summary>
        /// Returns the first pair whose outline from GetCurves contains the line's start point and,
        /// for a straight pair, lies perpendicular to the line. Arc pairs skip the direction test.
        /// Returns null when no pair qualifies.
        /// </summary>
        private BeamPair GetLineInsertBeam(Line line, List<BeamPair> beamPairList)
        {
            foreach (BeamPair item in beamPairList)
            {
                Curve centerLine = item.MiddleCurve;
                if (line.StartPoint().PointInPoly(item.GetCurves()))
                {
                    if (centerLine is Line)
                    {
                        XYZ d1 = (centerLine.EndPoint() - centerLine.StartPoint()).Normalize();
                        XYZ d2 = (line.EndPoint() - line.StartPoint()).Normalize();
                        if (!d1.DotProduct(d2).IsEqual(0))
                        {
                            continue;
                        }
                    }
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds, for every matched note, the set of beam pairs that form its beam, keyed by note
        /// SerialNo. The set starts from the pair the leader hit and grows through IsSameStride.
        /// Pairs are then filtered by the offsets of their Revit beams. This reads pair.BeamList,
        /// so GetBeamToBeam must run first, and it reads GC and the in-place texts from
        /// noteGroupDict.
        /// </summary>
        private Dictionary<int, List<BeamPair>> GetGroupBeam(Dictionary<int, int> lineMapBeamDict,
            List<BeamPair> beamPairList, List<BeamGroupEntity> noteGroupList)
        {
            if (m_Cancel)
            {
                return null;
            }
            NewProgressForm(lineMapBeamDict.Count, "正在归并梁(该过程可能时间较长，请耐心等候)...");
            m_ProgressForm.UpdateProgressBar();

            Dictionary<string, string> lineToJzDict = new Dictionary<string, string>();
            if (File.Exists(beamStrideFile))
            {
                File.Delete(beamStrideFile);
            }
            List<BeamPair> tempList = new List<BeamPair>(beamPairList.ToArray());
            // The candidates exclude every pair matched to any note, so one note's group cannot
            // absorb another note's leader pair. Pairs merged into one group remain candidates for
            // later notes.
            lineMapBeamDict.ToList().ForEach(p => tempList.RemoveAll(q => q.SerialNo == p.Value));
            Dictionary<int, List<BeamPair>> groupBeamDict = new Dictionary<int, List<BeamPair>>();

            foreach (KeyValuePair<int, int> kvp in lineMapBeamDict)
            {
                if (m_Cancel)
                {
                    return groupBeamDict;
                }

                double offSet = 0;
                // GC comes from the representative group. A non-empty GC is parsed and multiplied
                // by 1000, so "-0.05" gives an offSet of -50. Text that does not parse throws, and
                // Execute then returns Failed.
                string noteBeamNo = noteGroupList[kvp.Key].BeamNo + noteGroupList[kvp.Key].No;
                if (!string.IsNullOrEmpty(noteGroupDict[noteBeamNo].GC))
                {
                    offSet = double.Parse(noteGroupDict[noteBeamNo].GC) * 1000d;
                }
                // Indexing by kvp.Value relies on each pair's SerialNo matching its list position.
                BeamPair firstPair = beamPairList[kvp.Value];
                Curve firstLine = firstPair.MiddleCurve;
                int noteStrideCount = noteGroupList[kvp.Key].GetStrideCount();

                List<BeamPair> beamGroupList = new List<BeamPair>();
                // A one-span note whose pair touches exactly two solid columns keeps only that
                // pair. Any other note grows its group from the starting pair through connected
                // pairs.
                if (noteStrideCount == 1 && GetIntersectColumn(firstPair, ColumnSolidList).Count == 2)
                {
                    beamGroupList.Add(firstPair);
                }
                else
                {
                    //归并相同宽度和方向的梁
                    GetSameStrideBeams(firstPair, tempList, beamGroupList);
                    if (beamGroupList.Count == 0)
                    {
                        continue;
                    }

                    // When the group has more pairs than the note has spans, and it mixes arc and
                    // straight pairs, the arc pairs are dropped.
                    if (beamGroupList.Count - noteStrideCount >= 1)
                    {
                        if (beamGroupList.Exists(p =>p.MiddleCurve is Arc))
                        {
                            if (beamGroupList.Exists(p => p.MiddleCurve is Line))
                            {
                                beamGroupList.RemoveAll(p => p.MiddleCurve is Arc);
                            }
                        }
                    }
                }

                // Logs the group to beamStrideFile as the starting pair's first handle, followed
                // by the handles of each pair.
                File.AppendAllText(beamStrideFile, firstPair.firstEntity.Handle + ":");
                foreach (var bb in beamGroupList)
                {
                    File.AppendAllText(beamStrideFile, "(" + bb.firstEntity.Handle + "," + bb.secondEntity.Handle + "),");
                }
                File.AppendAllText(beamStrideFile, Environment.NewLine);

                List<double> offSetList = new List<double>();
                var t_note = noteGroupList[kvp.Key];
                // In-place texts of the representative group that start with "(" give extra
                // allowed offsets. For example, "(0.1)" has its parentheses trimmed and becomes
                // 100.
                var tags=noteGroupDict[noteBeamNo].YwNoteList.ToList<TddText>();
                foreach (var item in tags)
                {
                    if (item.TextString.StartsWith("("))
                    {
                        string offsetText = item.TextString.Trim(new char[] { '(', ')' });
                        offSetList.Add(double.Parse(offsetText) * 1000d);
                    }
                }
                List<BeamPair> tempBeamGroupList = new List<BeamPair>(beamGroupList.ToArray());
                // The loop iterates over a copy because pairs are removed from beamGroupList
                // inside it.
                foreach (var item in tempBeamGroupList)
                {
                    // temp holds the pair's Revit beams whose offset equals the note's offSet. A
                    // pair with no beams has temp and BeamList both empty and is left unchanged,
                    // so BeamList[0] below is read only when the list has beams.
                    var temp = item.BeamList.FindAll(p => DcpDataWrap.GetBeamOffset(p).IsEqual(offSet));
                    if (temp.Count != item.BeamList.Count)
                    {
                        // When no beam matches, the pair stays only if its first beam's offset
                        // equals one of the in-place offsets; otherwise it leaves the group.
                        if (temp.Count == 0)
                        {
                            double offset = DcpDataWrap.GetBeamOffset(item.BeamList[0]);
                            if (!offSetList.Exists(p => p.IsEqual(offset)))
                            {
                                beamGroupList.RemoveAll(p => p.SerialNo == item.SerialNo);
                                continue;
                            }
                        }
                        else
                        {
                            double count = temp.Count;
                            // When exactly half the beams match, the pair is marked as a double
                            // beam, and only the first note to reach it can do this. The matching
                            // beams move to OtherBeamList, the rest stay in BeamList, and
                            // firstBeamNo stores this note's key. Later steps give BeamList to the
                            // note named in firstBeamNo and OtherBeamList to any other note. With
                            // four beams, two matches split the pair but three matches do not.
                            if (count == item.BeamList.Count - count)
                            {
                                var pairs = beamPairList;
                                foreach (var pair in pairs)
                                {
                                    if (pair.SerialNo == item.SerialNo && !pair.DoubleBeam)
                                    {
                                        pair.DoubleBeam = true;
                                        pair.firstBeamNo = noteBeamNo;
                                        pair.OtherBeamList = temp;
                                        temp.ForEach(p => pair.BeamList.RemoveAll(q => q.Id.IntegerValue == p.Id.IntegerValue));
                                    }
                                }
                            }
                        }
                    }
                }
                groupBeamDict.Add(kvp.Key, beamGroupList);

                m_ProgressForm.UpdateProgressBar();
            }
            // Clears m_Cancel after a full pass.
            m_Cancel = false;
            return groupBeamDict;
        }

        /// <summary>
        /// Fills pairList by flood fill. It adds pair, finds every candidate that IsSameStride with
        /// it, removes all collected pairs from a local copy of the candidates, and then recurses
        /// from each newly found pair over that reduced copy. pairList ends in discovery order
        /// without duplicates, and the caller's list is not modified. The recursion depth grows
        /// with the length of a chain of connected pairs.
        /// </summary>
        private void GetSameStrideBeams(BeamPair pair, List<BeamPair> beamPairList, List<BeamPair> pairList)
        {
            List<BeamPair> tempList = new List<BeamPair>(beamPairList.ToArray());

            List<BeamPair> beamSameStrideList = new List<BeamPair>();
            if (!pairList.Contains(pair))
            {
                pairList.Add(pair);
            }
            foreach (BeamPair item in tempList)
            {
                if (IsSameStride(pair, item))
                {
                    beamSameStrideList.Add(item);
                    if (!pairList.Contains(item))
                    {
                        pairList.Add(item);
                    }
                }
            }
            pairList.ForEach(p => { tempList.Remove(p); });
            foreach (BeamPair b in beamSameStrideList)
            {
                GetSameStrideBeams(b, tempList, pairList);
            }
        }

        /// <summary>
        /// Decides whether two pairs continue the same beam. Some endpoint of one center line must
        /// lie within offSet (2000 passed through ConvertToAPI) of an endpoint of the other. After
        /// that, straight–straight, straight–arc and arc–arc pairs each have their own test, and
        /// arc–straight is swapped into straight–arc. Every other case returns false.
        /// </summary>
        private bool IsSameStride(BeamPair pair1, BeamPair pair2)
        {
            double offSet = 2000;
            offSet = offSet.ConvertToAPI();

            Curve centerLine1 = pair1.MiddleCurve;
            Curve centerLine2 = pair2.MiddleCurve;
            // pi18 equals 10 degrees.
            double pi18 = Math.PI / 18;

            XYZ Start1 = centerLine1.StartPoint();
            XYZ Start2 = centerLine2.StartPoint();
            XYZ end1 = centerLine1.EndPoint();
            XYZ end2 = centerLine2.EndPoint();
            List<double> disList = new List<double>() { Start1.DistanceTo(Start2), Start1.DistanceTo(end2), end1.DistanceTo(Start2), end1.DistanceTo(end2) };
            if (disList.Min().IsLessEq(offSet))
            {
                if (centerLine1 is Line)
                {
                    if (centerLine2 is Line)
                    {
                        Line l1 = centerLine1 as Line;
                        Line l2 = centerLine2 as Line;
                        // Parallel lines count as the same beam when they are collinear: l1 is
                        // made unbound, and l2's start point must lie on that infinite line.
                        if (l1.IsParallel(l2, false))
                        {
                            l1.MakeUnbound();
                            if (l1.Distance(l2.StartPoint()).IsEqual(0))
                            {
                                return true;
                            }

                            Line line11 = pair1.FirstCurve as Line;
                            Line line12 = pair1.SecondCurve as Line;
                            Line line21 = pair2.FirstCurve as Line;
                            Line line22 = pair2.SecondCurve as Line;
                            double dis1 = 0;
                            double dis2 = 0;
                            // Otherwise, dis1 and dis2 add up one edge's distances to the other
                            // pair's two edge start points, and a sum equal to the larger
                            // BeamWidth is accepted. For example, with BeamWidth 400 and edges at
                            // 0 and 400, an edge at 50 gives 50 + 350 = 400 and passes. An edge at
                            // 500 gives 500 + 100 = 600 and fails.
                            double dis = pair1.BeamWidth >= pair2.BeamWidth ? pair1.BeamWidth : pair2.BeamWidth;
                            if (pair1.BeamWidth > pair2.BeamWidth)
                            {
                                line21.MakeUnbound();
                                line22.MakeUnbound();
                                dis1 = line21.Distance(line11.StartPoint()) + line21.Distance(line12.StartPoint());
                                dis2 = line22.Distance(line11.StartPoint()) + line22.Distance(line12.StartPoint());
                            }
                            else
                            {
                                line11.MakeUnbound();
                                line12.MakeUnbound();
                                dis1 = line11.Distance(line21.StartPoint()) + line11.Distance(line22.StartPoint());
                                dis2 = line12.Distance(line22.StartPoint()) + line12.Distance(line21.StartPoint());
                            }

                            if (dis1.IsEqual(dis) || dis2.IsEqual(dis))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            // For non-parallel lines, the pair is rejected if either end of l2
                            // projects onto the bounded l1. Otherwise the start-to-end directions
                            // must differ by at most pi18, so 5 degrees passes and 15 degrees
                            // fails.
                            XYZ p11 = l1.VerticalPoint(l2.StartPoint());
                            XYZ p12 = l1.VerticalPoint(l2.EndPoint());
                            if (l1.Distance(p11).IsEqual(0) || l1.Distance(p12).IsEqual(0))
                                return false;
                            XYZ dirA = end1 - Start1;
                            XYZ dirB = end2 - Start2;
                            if (dirA.AngleTo(dirB).IsLessEq(pi18))
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        //判断半圆与直线是否垂直
                        Arc arc = centerLine2 as Arc;
                        XYZ dir1 = end1 - Start1;
                        XYZ dir2 = Start2 - arc.Center;
                        XYZ dir3 = end2 - arc.Center;
                        XYZ d8 = Start2 - Start1;
                        if (d8.IsEqual(XYZ.Zero))
                        {
                            d8 = Start2 - end1;
                        }

                        XYZ d9 = end2 - Start1;
                        if (d9.IsEqual(XYZ.Zero))
                        {
                            d9 = end2 - end1;
                        }
                        // Straight–arc test: judge1 requires the line to be perpendicular, within
                        // 0.1 radian, to the radius toward either arc end. judge2 requires the
                        // vector from the line's start (or from its end, when the start coincides)
                        // to either arc end to be parallel to the line. Both must hold.
                        bool judge1 = dir1.AngleTo(dir2).IsAlmostEqual(Math.PI / 2, 0.1) || dir3.AngleTo(dir1).IsAlmostEqual(Math.PI / 2, 0.1);
                        bool judge2 = d8.IsParallel(dir1) || d9.IsParallel(dir1);
                        if (judge1)
                        {
                            if (judge2)
                            {
                                return true;
                            }
                        }
                    }
                }
                else if (centerLine2 is Arc)
                {
                    Arc arc1 = centerLine1 as Arc;
                    Arc arc2 = centerLine2 as Arc;
                    // Arc–arc test: the two centers must lie within 0.05 of each other.
                    if (arc1.Center.IsAlmostEqualTo(arc2.Center, 0.05))
                    {
                        return true;
                    }
                }
                else
                {
                    // Swaps the arguments so that the arc–straight case reuses the straight–arc
                    // test.
                    return IsSameStride(pair2, pair1);
                }
            }


            return false;
        }

        /// <summary>
        /// Numbers the spans of each note's merged pairs and writes the numbers to the Revit beams.
        /// Pairs are first sorted by center-line start point. A one-span note gets 1 everywhere,
        /// and a note with as many pairs as spans numbers them 1 to n in sorted order. In any other
        /// case the pairs are split into spans, by columns or by connectivity. Notes whose split
        /// does not match their span count are saved under DataEnum.BeamIDList, and a cancel
        /// returns before that save.
        /// </summary>
        private void GetBeamStrideNo(Dictionary<int, List<BeamPair>> beamGroupDict, List<BeamGroupEntity> noteGroupList)
        {
            NewProgressForm(beamGroupDict.Count, "正在处理分跨数据...");
            m_ProgressForm.UpdateProgressBar();
            //文件ID(编号;图层编号;梁编号)
            List<string> beamIDList = new List<string>();
            Dictionary<int, string> beamNoteIDDict = new Dictionary<int, string>();

            foreach (KeyValuePair<int, List<BeamPair>> kvp in beamGroupDict)
            {
                if (m_Cancel)
                {
                    return;
                }
                List<BeamPair> tempList = SortBeam(kvp.Value);
                int noteStrideNo1 = noteGroupList[kvp.Key].GetStrideCount();
                string beamNo = noteGroupList[kvp.Key].BeamNo + noteGroupList[kvp.Key].No;

                int i = 0;
                if (noteStrideNo1 == 1)
                {
                    foreach (BeamPair bb in tempList)
                    {
                        // For a double-beam pair, the note named in firstBeamNo writes
                        // BeamStrideNo and any other note writes BeamStrideNoColne. This lets two
                        // notes that share a pair keep separate span numbers.
                        if (bb.DoubleBeam && beamNo == bb.firstBeamNo || !bb.DoubleBeam)
                        {
                            bb.BeamStrideNo = 1;
                        }
                        else
                        {
                            bb.BeamStrideNoColne = 1;
                        }
                    }
                }
                else if (noteStrideNo1 == kvp.Value.Count)
                {
                    foreach (BeamPair bb in tempList)
                    {
                        i++;
                        if (bb.DoubleBeam && beamNo == bb.firstBeamNo || !bb.DoubleBeam)
                        {
                            bb.BeamStrideNo = i;
                        }
                        else
                        {
                            bb.BeamStrideNoColne = i;
                        }
                    }
                }
                else
                {
                    List<TddEntity> columnList = GetIntersectColumn(kvp.Value, ColumnSolidList);
                    List<List<BeamPair>> beamGroup = new List<List<BeamPair>>();
                    // The column split is used when the number of solid columns touching the group
                    // differs from the span count by at most one; otherwise pairs are split where
                    // their edge ends stop meeting. For three spans, two to four columns choose
                    // the column split.
                    if (Math.Abs(columnList.Count - noteStrideNo1) <= 1)
                    {
                        beamGroup = GetBeamStrideNo(tempList, ColumnSolidList);
                    }
                    else
                    {
                        beamGroup = GetBeamStrideNo(tempList);
                    }


                    // Span numbers are assigned only when the split yields exactly the note's span
                    // count. Otherwise the pairs keep whatever BeamStrideNo they already hold, and
                    // the note is recorded.
                    if (beamGroup.Count() == noteStrideNo1)
                    {
                        foreach (List<BeamPair> bList in beamGroup)
                        {
                            i++;
                            foreach (BeamPair bb in bList)
                            {
                                if (bb.DoubleBeam && beamNo == bb.firstBeamNo || !bb.DoubleBeam)
                                {
                                    bb.BeamStrideNo = i;
                                }
                                else
                                {
                                    bb.BeamStrideNoColne = i;
                                }
                            }
                        }

                    }
                    else
                    {
                        //记录没有找到柱的标注
                        if (noteGroupList[kvp.Key].JsNotes.Count() == 1)
                        {
                            // Records have the form ";layer;key", with "&" and the note SerialNo
                            // appended when JsNotes has a single entry, as in ";2;A1&7".
                            beamNo = beamNo + "&" + kvp.Key;
                        }
                        beamIDList.Add(";" + layerNo + ";" + beamNo);
                    }
                }

                // Writes each pair's span number to its Revit beams, choosing BeamList or
                // OtherBeamList by the same double-beam rule as above.
                foreach (BeamPair pair in tempList)
                {
                    if (pair.DoubleBeam)
                    {
                        if (beamNo == pair.firstBeamNo)
                        {
                            pair.BeamList.ForEach(instance =>
                            {
                                instance.SetBeamStrideNo(pair.BeamStrideNo.ToString());
                            });
                        }
                        else
                        {
                            var temp = pair.OtherBeamList;
                            temp.ForEach(instance =>
                            {
                                instance.SetBeamStrideNo(pair.BeamStrideNoColne.ToString());
                            });
                        }
                    }
                    else
                    {
                        pair.BeamList.ForEach(instance =>
                        {
                            instance.SetBeamStrideNo(pair.BeamStrideNo.ToString());
                        });
                    }
                }

                m_ProgressForm.UpdateProgressBar();
            }
            // New records come first, followed by the saved records of other layers. Saved records
            // that contain ";layerNo;" are dropped.
            System.Collections.Generic.IList<string> tempIDList = rvtWrapp.Doc.ProjectInformation.GetElementData<System.Collections.Generic.IList<string>>(DataEnum.BeamIDList);
            if (tempIDList != null)
            {
                var temp = tempIDList.ToList();
                temp.RemoveAll(p => p.Contains(";" + layerNo + ";"));
                beamIDList.AddRange(temp);
            }
            rvtWrapp.Doc.ProjectInformation.SetElementData<string>(DataEnum.BeamIDList, beamIDList);
        }

        /// <summary>
        /// Splits sorted pairs into spans by how many columns each pair touches. A pair touching
        /// two columns is a span of its own, after flushing any pending pairs. Pairs touching no
        /// column accumulate. A one-column pair opens a pending run and remembers its column,
        /// closes the run on reaching a different column, or flushes and restarts the run on
        /// reaching the same column again. Pairs touching more than two columns are placed in no
        /// span.
        /// </summary>
        private List<List<BeamPair>> GetBeamStrideNo(List<BeamPair> beamPairList, List<TddEntity> columnList)
        {
            List<List<BeamPair>> bList = new List<List<BeamPair>>();
            List<BeamPair> tempList = new List<BeamPair>();
            Dictionary<BeamPair, TddEntity> beamPairColumnDict = new Dictionary<BeamPair, TddEntity>();
            for (int i = 0; i < beamPairList.Count(); i++)
            {
                List<TddEntity> colList = GetIntersectColumn(beamPairList[i], columnList);
                switch (colList.Count())
                {
                    case 2:
                        if (tempList.Count > 0)
                        {
                            List<BeamPair> bbList = new List<BeamPair>(tempList.ToArray());
                            bList.Add(bbList);
                            tempList.Clear();
                        }

                        bList.Add(new List<BeamPair>() { beamPairList[i] });
                        beamPairColumnDict.Clear();
                        break;
                    // For example, A touches column c1, B touches none and C touches column c2. A
                    // opens the run and remembers c1, B joins it, and C meets a different column,
                    // so [A, B, C] closes as one span.
                    case 1:
                        if (beamPairColumnDict.Count() == 0)
                        {
                            // If this one-column pair is the last pair, it is also emitted as a
                            // span straight away.
                            if (i == beamPairList.Count() - 1)
                            {
                                List<BeamPair> tg = new List<BeamPair>() { beamPairList[i] };
                                bList.Add(tg);
                            }
                            tempList.Add(beamPairList[i]);
                            beamPairColumnDict.Add(beamPairList[i], colList[0]);
                        }
                        else
                        {
                            // Columns are compared by Handle.
                            if (colList[0].Handle == beamPairColumnDict.Last().Value.Handle)
                            {
                                List<BeamPair> bbList = new List<BeamPair>(tempList.ToArray());
                                bList.Add(bbList);
                                tempList.Clear();
                                tempList.Add(beamPairList[i]);
                            }
                            else
                            {
                                beamPairColumnDict.Clear();
                                tempList.Add(beamPairList[i]);
                                List<BeamPair> cc = new List<BeamPair>(tempList.ToArray());
                                bList.Add(cc);
                                tempList.Clear();
                            }

                        }
                        break;
                    case 0:
                        tempList.Add(beamPairList[i]);
                        if (i == beamPairList.Count() - 1)
                        {
                            List<BeamPair> bbList = new List<BeamPair>(tempList.ToArray());
                            bList.Add(bbList);
                        }
                        break;
                    default:
                        break;
                }

            }
            return bList;
        }

        /// <summary>
        /// Splits sorted pairs into runs of connected pairs. Pair i+1 joins the run when its first
        /// edge starts where pair i's first edge ends, or when the same holds for the second edges.
        /// pairList marks pairs already added as a successor, so their own turn does not add them
        /// twice. For example, if A meets B but B does not meet C, i=0 builds [A, B], i=1 closes
        /// it, and i=2 opens [C] and closes it as the last pair.
        /// </summary>
        private List<List<BeamPair>> GetBeamStrideNo(List<BeamPair> beamPairList)
        {
            List<List<BeamPair>> bList = new List<List<BeamPair>>();
            List<BeamPair> tempList = new List<BeamPair>();
            List<BeamPair> pairList = new List<BeamPair>();
            for (int i = 0; i < beamPairList.Count; i++)
            {
                if (!pairList.Contains(beamPairList[i]))
                {
                    tempList.Add(beamPairList[i]);
                }

                if (i + 1 == beamPairList.Count)
                {
                    bList.Add(new List<BeamPair>(tempList.ToArray()));
                    tempList.Clear();
                }
                else
                {
                    XYZ a1 = beamPairList[i].FirstCurve.EndPoint();
                    XYZ a2 = beamPairList[i].SecondCurve.EndPoint();
                    XYZ b1 = beamPairList[i + 1].FirstCurve.StartPoint();
                    XYZ b2 = beamPairList[i + 1].SecondCurve.StartPoint();
                    if (a1.IsEqual(b1) || a2.IsEqual(b2))
                    {
                        tempList.Add(beamPairList[i + 1]);
                        pairList.Add(beamPairList[i + 1]);
                    }
                    else
                    {
                        bList.Add(new List<BeamPair>(tempList.ToArray()));
                        tempList.Clear();
                    }
                }


            }

            return bList;
        }

        /// <summary>
        /// Lists the columns that a pair touches. A solid column counts when any of its boundary
        /// curves intersects the pair's center line or either edge, and it is added once. Every
        /// other entity is read as a polyline whose first segment is an arc. It counts when either
        /// end of the center line lies within one diameter of the arc's center, and a non-positive
        /// radius skips it.
        /// </summary>
        private List<TddEntity> GetIntersectColumn(BeamPair beamPair, List<TddEntity> columnList)
        {
            List<TddEntity> intersectColumnList = new List<TddEntity>();
            Curve firstCurve = beamPair.FirstCurve;
            Curve secondCurve = beamPair.SecondCurve;
            Curve middleCurve = beamPair.MiddleCurve;
            foreach (TddEntity entity in columnList)
            {
                if (entity is TddSolid)
                {
                    TddSolid solid = entity as TddSolid;

                    List<Curve> linelist = solid.GetCurves(0d);
                    foreach (Curve line in linelist)
                    {
                        if (middleCurve.IsIntersection(line) || firstCurve.IsIntersection(line) || secondCurve.IsIntersection(line))
                        {
                            if (!intersectColumnList.Contains(solid))
                            {
                                intersectColumnList.Add(solid);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    TddPolyline pline = entity as TddPolyline;
                    var temp = pline.GetCurves(0d);
                    var arc = temp[0] as Arc;
                    XYZ point = arc.Center;
                    double d1 = 2 * arc.Radius;

                    if (d1 <= 0)
                    {
                        continue;
                    }
                    if (DoubleExt.IsLessEq(middleCurve.StartPoint().DistanceTo(point), d1)
                        || DoubleExt.IsLessEq(middleCurve.EndPoint().DistanceTo(point), d1))
                    {
                        intersectColumnList.Add(pline);
                    }
                }
            }
            return intersectColumnList;
        }

        /// <summary>
        /// Returns the union of the columns touched by each pair, with duplicates removed by
        /// Handle.
        /// </summary>
        private List<TddEntity> GetIntersectColumn(List<BeamPair> beamPairList, List<TddEntity> columnList)
        {
            List<TddEntity> list = new List<TddEntity>();
            var t = columnList.ToList<TddPolyline>();
            foreach (BeamPair pair in beamPairList)
            {
                List<TddEntity> tempList = GetIntersectColumn(pair, columnList);
                foreach (var item in tempList)
                {
                    if (!list.Exists(p => p.Handle == item.Handle))
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

       
        /// <summary>
        /// Orders pairs by the start point of their center line using XYZComparer. Each sorted
        /// point appends every pair that starts there, so two pairs sharing a start point each
        /// appear twice.
        /// </summary>
        private List<BeamPair> SortBeam(List<BeamPair> beamPairList)
        {
            List<XYZ> xyzList = new List<XYZ>();
            beamPairList.ForEach(p => xyzList.Add(p.MiddleCurve.StartPoint()));
            xyzList.Sort(new XYZComparer());
            List<BeamPair> bList = new List<BeamPair>();
            foreach (XYZ xyz in xyzList)
            {
                foreach (BeamPair pair in beamPairList)
                {
                    if (pair.MiddleCurve.StartPoint().IsEqual(xyz))
                    {
                        bList.Add(pair);
                    }
                }
            }
            return bList;
        }

        /// <summary>
        /// Maps each pair's SerialNo to the node points that belong to it. A node is the midpoint
        /// of its polyline's first two vertices; vertices (0,0) and (200,0) give (100,0). A node
        /// belongs to a pair when it lies inside the pair's outline, on either edge of a straight
        /// pair, or on the circle of either edge arc of a curved pair. Returns null if already
        /// cancelled, and the partial map on a cancel during the loop.
        /// </summary>
        private Dictionary<int, List<XYZ>> GetBeamLineNodeMapDict(List<BeamPair> beamPairList)
        {
            if (m_Cancel)
            {
                return null;
            }

            NewProgressForm(beamPairList.Count + 1, "正在处理节点数据...");
            m_ProgressForm.UpdateProgressBar();
            Dictionary<int, List<XYZ>> beamNodeDict = new Dictionary<int, List<XYZ>>();
            List<TddEntity> nodeList = GetNodeList();
            foreach (BeamPair pair in beamPairList)
            {
                if (m_Cancel)
                {
                    return beamNodeDict;
                }
                List<XYZ> nodePointList = new List<XYZ>();
                Curve middleCurve = pair.MiddleCurve;
                foreach (TddEntity entity in nodeList)
                {
                    TddPolyline polyLineNode = entity as TddPolyline;
                    XYZ nodePoint1 = polyLineNode.GetPoint3dAt(0).ToXYZ();
                    XYZ nodePoint2 = polyLineNode.GetPoint3dAt(1).ToXYZ();
                    XYZ nodePoint = (nodePoint1 + nodePoint2) / 2;
                    if (nodePoint.PointInPoly(pair.GetCurves()))
                    {
                        nodePointList.Add(nodePoint);
                    }
                    else if (middleCurve is Line)
                    {
                        if (pair.FirstCurve.Distance(nodePoint).IsEqual(0) ||
                            pair.SecondCurve.Distance(nodePoint).IsEqual(0))
                        {
                            nodePointList.Add(nodePoint);
                        }
                    }
                    else
                    {
                        Arc arc1 = pair.FirstCurve as Arc;
                        Arc arc2 = pair.SecondCurve as Arc;
                        if (arc1.Center.DistanceTo(nodePoint).IsEqual(arc1.Radius) ||
                            arc2.Center.DistanceTo(nodePoint).IsEqual(arc2.Radius))
                        {
                            nodePointList.Add(nodePoint);
                        }
                    }
                }
                beamNodeDict.Add(pair.SerialNo, nodePointList);
                m_ProgressForm.UpdateProgressBar();
            }
            m_Cancel = false;
            return beamNodeDict;
        }

        /// <summary>
        /// Finds the Revit beams of each pair and stores them in pair.BeamList, which GetGroupBeam,
        /// GetBeamStrideNo and the tag steps read. The search curve is rebuilt from the pair's
        /// center line, as an arc through its start, end and middle or as a bound line. Pairs with
        /// node points use GetBeamByPoints, which may return several beams; other pairs use
        /// GetBeamByCurve3, which returns at most one. Each beam found gets the pair's current
        /// BeamStrideNo.
        /// </summary>
        private Dictionary<int, List<FamilyInstance>> GetBeamToBeam(Dictionary<int, List<XYZ>> beamNodeDict, List<BeamPair> beamPairList)
        {
            if (m_Cancel)
            {
                return null;
            }
            if (File.Exists(beamIDFile))
            {
                File.Delete(beamIDFile);
            }
            NewProgressForm(beamNodeDict.Count + 1, "正在查找模型梁...");
            m_ProgressForm.UpdateProgressBar();
            BeamLookUp beamLookUp = new BeamLookUp(layerNo);
            Dictionary<int, List<FamilyInstance>> beamListDict = new Dictionary<int, List<FamilyInstance>>();
            foreach (KeyValuePair<int, List<XYZ>> kvp in beamNodeDict)
            {
                if (m_Cancel)
                {
                    return beamListDict;
                }
                List<FamilyInstance> beamList = new List<FamilyInstance>();
                BeamPair pair = beamPairList[kvp.Key];

                Curve centerLine = pair.MiddleCurve;
                XYZ firstPoint = centerLine.StartPoint();
                XYZ secondPoint = centerLine.EndPoint();
                Curve line = null;

                if (centerLine is Arc)
                {
                    XYZ middlePoint = centerLine.MiddlePoint();
                    line = PubMethodR.NewArc(firstPoint, secondPoint, middlePoint);
                }
                else
                {
                    line = PubMethodR.CreateBound(firstPoint, secondPoint);
                }

                if (kvp.Value.Count > 0)
                {
                    var beamListTemp = beamLookUp.GetBeamByPoints(line, kvp.Value);
                    beamListTemp.ForEach(beam =>
                    {
                        beam.SetBeamStrideNo(pair.BeamStrideNo.ToString());
                        beamList.Add(beam);
                    });
                }
                else
                {
                    FamilyInstance beam = beamLookUp.GetBeamByCurve3(line);
                    if (beam != null)
                    {
                        beam.SetBeamStrideNo(pair.BeamStrideNo.ToString());
                        beamList.Add(beam);
                    }
                }
                // BeamList is replaced even when nothing is found, so a pair without a match ends
                // up with an empty list.
                pair.BeamList = beamList;
                beamListDict.Add(kvp.Key, beamList);

                m_ProgressForm.UpdateProgressBar();
            }

            // Logs each pair's index, edge handles and the Ids of the beams found.
            if (beamListDict.Count > 0)
            {
                foreach (var kvp in beamListDict)
                {
                    File.AppendAllText(beamIDFile, kvp.Key + "-(" + beamPairList[kvp.Key].firstEntity.Handle + "," + beamPairList[kvp.Key].secondEntity.Handle + "):     ");
                    foreach (FamilyInstance beam in kvp.Value)
                    {
                        if (beam != null)
                        {
                            File.AppendAllText(beamIDFile, beam.Id + ",");
                        }
                    }
                    File.AppendAllText(beamIDFile, Environment.NewLine);
                }
            }

            m_Cancel = false;
            return beamListDict;
        }

        //设置工程数据的数据
        private void SetProjectData(Dictionary<int, List<BeamPair>> groupBeamDict, List<BeamGroupEntity> beamNoteList)
        {
            // Writes each group's beam number to the BeamList beams of every pair in its group.
            // The number gets an "&SerialNo" suffix when JsNotes has a single entry. Each number
            // is recorded as ";layer;beamNo" under DataEnum.BeamNoteIDList, for example ";2;A1&7",
            // followed by the saved records of other layers.
            List<string> idList = new List<string>();
            //文件ID(编号;图层编号;梁编号)
            Dictionary<string, string> beamNoteIDDict = new Dictionary<string, string>();

            foreach (KeyValuePair<int, List<BeamPair>> kvp in groupBeamDict)
            {
                string beamNo = beamNoteList[kvp.Key].BeamNo + beamNoteList[kvp.Key].No;
                BeamPair tempPair = beamNoteList[kvp.Key].IntersectBeamPair;

                if (beamNoteList[kvp.Key].JsNotes.Count() == 1)
                {
                    beamNo = beamNo + "&" + kvp.Key;
                }
                kvp.Value.ForEach(p => p.BeamList.ForEach(q => q.SetBeamNo(beamNo)));
                idList.Add(";" + layerNo + ";" + beamNo);
            }
            System.Collections.Generic.IList<string> tempIDList = rvtWrapp.Doc.ProjectInformation.GetElementData<System.Collections.Generic.IList<string>>(DataEnum.BeamNoteIDList);
            if (tempIDList != null)
            {
                var temp = tempIDList.ToList<string>();
                temp.RemoveAll(p => p.Contains(";" + layerNo + ";"));
                idList.AddRange(temp);
            }
            rvtWrapp.Doc.ProjectInformation.SetElementData<string>(DataEnum.BeamNoteIDList, idList);
        }

        /// <summary>
        /// Creates the mass and in-place tags group by group, matching each group key to the note
        /// whose SerialNo equals it. The beams passed to the tag methods follow the double-beam
        /// rule: BeamList for the note named in firstBeamNo or for a plain pair, and OtherBeamList
        /// otherwise. Start and end times go to timeFile. A cancel during the loop stops it, and
        /// m_Cancel is then cleared as on completion.
        /// </summary>
        private void SetBeamData(Dictionary<int, List<BeamPair>> groupBeamDict, List<BeamGroupEntity> beamNoteDict)
        {
            if (m_Cancel)
            {
                return;
            }
            File.AppendAllText(timeFile, "标注写入开始：" + DateTime.Now.ToString() + Environment.NewLine);
            NewProgressForm(groupBeamDict.Count + 1, "正在创建标注...");
            m_ProgressForm.UpdateProgressBar();
            foreach (KeyValuePair<int, List<BeamPair>> kvp in groupBeamDict)
            {
                if (m_Cancel)
                {
                    break;
                }

                List<FamilyInstance> instanceList = new List<FamilyInstance>();
                foreach (BeamGroupEntity entity in beamNoteDict)
                {
                    if (kvp.Key == entity.SerialNo)
                    {
                        if (m_Cancel)
                        {
                            break;
                        }
                        string beamNo = entity.BeamNo + entity.No;
                        kvp.Value.ForEach(p =>
                        {
                            if (p.DoubleBeam && beamNo == p.firstBeamNo || !p.DoubleBeam)
                            {
                                p.BeamList.ForEach(instance =>
                                {
                                    instanceList.Add(instance);
                                });
                            }
                            else
                            {
                                var temp = p.OtherBeamList;
                                temp.ForEach(instance =>
                                {
                                    instanceList.Add(instance);
                                });
                            }
                        });
                        
                        // CreateJzNote runs before CreateYwNote for the same group, with the same
                        // list of beams.
                        CreateJzNote(entity, instanceList, noteGroupDict);
                        CreateYwNote(entity, instanceList, groupBeamDict[kvp.Key], noteGroupDict);
                        break;
                    }
                }
                m_ProgressForm.UpdateProgressBar();
            }
            m_Cancel = false;
            File.AppendAllText(timeFile, "标注写入结束：" + DateTime.Now.ToString() + Environment.NewLine);
        }

        /// <summary>
        /// Places the in-place tags. YwRelationEntity classifies each in-place text against the
        /// group's pairs. The text is matched to the Revit beam under its middle position, written
        /// to a parameter of that beam, and tagged with the symbol for its side. Bottom-center
        /// texts are collected and tagged once per beam after the loop.
        /// </summary>
        private void CreateYwNote(BeamGroupEntity beamNoteGroup,
            List<FamilyInstance> beamList, List<BeamPair> beamPairList,
            Dictionary<string, BeamGroupEntity> noteGroupDict)
        {
            XYZ unitVector = beamNoteGroup.GetJzLineUnitVector();
            // Tag head offsets along GetJzLineUnitVector: 0.6 for the upper tags and 1.2 for the
            // RightDown tag.
            XYZ offSetDis = unitVector * 0.6;
            XYZ offSetDis1 = unitVector * 1.2;
            string fLeftUp = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\梁标注\梁原位标左上.rfa");
            string fLeftDown = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\梁标注\梁原位标左下.rfa");
            string fRightUp = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\梁标注\梁原位标右上.rfa");
            string fRightDown = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\梁标注\梁原位标右下.rfa");
            string fCenter = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\梁标注\梁原位标中.rfa");
            string fMass = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\梁标注\梁原位标注.rfa");

            // Each symbol falls back to the .rfa file under AppBaseInfo.AppRunPath only when the
            // lookup by name returns null. These lookups run even for a group with no in-place
            // texts.
            FamilySymbol massTagSymbol = rvtWrapp.Doc.GetFamilySymbol(BeamNoteCategory, "梁原位标注", "");
            massTagSymbol = massTagSymbol ?? rvtWrapp.Doc.GetFamilySymbol(fMass, BeamNoteCategory);

            FamilySymbol leftUpTagSymbol = rvtWrapp.Doc.GetFamilySymbol(BeamNoteCategory, "梁原位标左上", "");
            leftUpTagSymbol = leftUpTagSymbol ?? rvtWrapp.Doc.GetFamilySymbol(fLeftUp, BeamNoteCategory);

            FamilySymbol letfDowTagSymbol = rvtWrapp.Doc.GetFamilySymbol(BeamNoteCategory, "梁原位标左下", "");
            letfDowTagSymbol = letfDowTagSymbol ?? rvtWrapp.Doc.GetFamilySymbol(fLeftDown, BeamNoteCategory);

            FamilySymbol rightUpTagSymbol = rvtWrapp.Doc.GetFamilySymbol(BeamNoteCategory, "梁原位标右上", "");
            rightUpTagSymbol = rightUpTagSymbol ?? rvtWrapp.Doc.GetFamilySymbol(fRightUp, BeamNoteCategory);

            FamilySymbol rightDowTagSymbol = rvtWrapp.Doc.GetFamilySymbol(BeamNoteCategory, "梁原位标右下", "");
            rightDowTagSymbol = rightDowTagSymbol ?? rvtWrapp.Doc.GetFamilySymbol(fRightDown, BeamNoteCategory);

            FamilySymbol centerUpTagSymbol = rvtWrapp.Doc.GetFamilySymbol(BeamNoteCategory, "梁原位标中", "");
            centerUpTagSymbol = centerUpTagSymbol ?? rvtWrapp.Doc.GetFamilySymbol(fCenter, BeamNoteCategory);

            List<TddEntity> textList = beamNoteGroup.YwNoteList;
            if (textList == null || textList.Count == 0)
            {
                return;
            }
            List<GenericPair<TddText, FamilyInstance>> tempList = new List<GenericPair<TddText, FamilyInstance>>();
            List<GenericPair<TddText, FamilyInstance>> removeMassTagList =
                new List<GenericPair<TddText, FamilyInstance>>();
            foreach (TddEntity entity in textList)
            {
                TddText text = entity as TddText;
                YwRelationEntity rEntity = new YwRelationEntity(entity, beamPairList);
                RelationOptionEnum relationOption = rEntity.RelationOption;

                if (relationOption != RelationOptionEnum.None)
                {
                    FamilyInstance beam = GetBeam(rEntity.MiddlePosition, beamList);
                    if (beam != null)
                    {
                        // All positions take the beam's start Z, so the tags sit at the beam's
                        // level.
                        double z = beam.GetLocationCurve().StartPoint().Z;
                        XYZ position = rEntity.MiddlePosition;
                        position = position.NewZ(z);
                        XYZ position1 = rEntity.Position.NewZ(z);
                        XYZ position2 = rEntity.AlignPosition.NewZ(z);

                        if (beam != null)
                        {
                            // Every beam touched by an in-place text also receives the group's
                            // mass-note parameters.
                            SetBeamJzNote(beam, beamNoteGroup, noteGroupDict);
                            IndependentTag tag = null;

                            switch (relationOption)
                            {
                                case RelationOptionEnum.RightUp:
                                    // Support texts fill whichever side is still empty. A RightUp
                                    // text goes to the "（左）" parameter when the "（右）" one is
                                    // already set, and LeftUp mirrors this, so two LeftUp texts on
                                    // one beam fill left and then right.
                                    if (!string.IsNullOrEmpty(beam.GetParameterString("单梁支座上部纵筋（右）")))
                                    {
                                        XYZ dir = (position2 - position1).Normalize();
                                        // A left tag sits at the text's Position, moved back by
                                        // offSetDis and by half a unit along the text. A right tag
                                        // sits at the alignment point, moved back by offSetDis.
                                        XYZ position3 = position1 - offSetDis - dir * 0.5;
                                        beam.SetParameter("单梁支座上部纵筋（左）", text.TextString);
                                        tag = rvtWrapp.DocCreater.NewTag(rvtWrapp.Doc.ActiveView, beam, false,
                                            TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, position3);
                                        tag.ChangeTypeId(leftUpTagSymbol.Id);
                                        tag.TagHeadPosition = position3;
                                    }
                                    else
                                    {
                                        position2 -= offSetDis;
                                        beam.SetParameter("单梁支座上部纵筋（右）", text.TextString);
                                        tag = rvtWrapp.DocCreater.NewTag(rvtWrapp.Doc.ActiveView, beam, false,
                                            TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, position2);
                                        tag.ChangeTypeId(rightUpTagSymbol.Id);
                                        tag.TagHeadPosition = position2;
                                    }
                                    break;
                                case RelationOptionEnum.RightDown:
                                    // RightDown leaves the tag head where NewTag put it, 1.2 units
                                    // along the vector from the text's middle. LeftDown tags at
                                    // the middle point itself.
                                    position += offSetDis1;
                                    beam.SetParameter("单梁支座上部纵筋（下）", text.TextString);
                                    tag = rvtWrapp.DocCreater.NewTag(rvtWrapp.Doc.ActiveView, beam, false,
                                        TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, position);
                                    tag.ChangeTypeId(rightDowTagSymbol.Id);
                                    break;
                                case RelationOptionEnum.LeftUp:
                                    if (!string.IsNullOrEmpty(beam.GetParameterString("单梁支座上部纵筋（左）")))
                                    {
                                        position2 -= offSetDis;
                                        beam.SetParameter("单梁支座上部纵筋（右）", text.TextString);
                                        tag = rvtWrapp.DocCreater.NewTag(rvtWrapp.Doc.ActiveView, beam, false,
                                            TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, position2);
                                        tag.ChangeTypeId(rightUpTagSymbol.Id);
                                        tag.TagHeadPosition = position2;
                                    }
                                    else
                                    {
                                        XYZ dir = (position2 - position1).Normalize();
                                        XYZ position3 = position1 - offSetDis - dir * 0.5;
                                        beam.SetParameter("单梁支座上部纵筋（左）", text.TextString);
                                        tag = rvtWrapp.DocCreater.NewTag(rvtWrapp.Doc.ActiveView, beam, false,
                                            TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, position3);
                                        tag.ChangeTypeId(leftUpTagSymbol.Id);
                                        tag.TagHeadPosition = position3;
                                    }
                                    break;
                                case RelationOptionEnum.LeftDown:
                                    beam.SetParameter("单梁支座上部纵筋（下）", text.TextString);
                                    tag = rvtWrapp.DocCreater.NewTag(rvtWrapp.Doc.ActiveView, beam, false,
                                        TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, position);
                                    tag.ChangeTypeId(letfDowTagSymbol.Id);
                                    tag.TagHeadPosition = position;
                                    break;
                                case RelationOptionEnum.CenterUp:
                                    // CenterUp only sets the parameter and creates no tag.
                                    beam.SetParameter("单梁上部通长筋或架立筋", text.TextString);
                                    break;
                                case RelationOptionEnum.CenterDown:
                                    GenericPair<TddText, FamilyInstance> pair =
                                        new GenericPair<TddText, FamilyInstance>(text, beam);
                                    tempList.Add(pair);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            // Groups the collected bottom-center texts by beam Id, so each beam gets one combined
            // tag.
            foreach (FamilyInstance beam in beamList)
            {
                if (beam != null)
                {
                    var temp = tempList.FindAll(p =>
                    {
                        return p.second.Id.IsEqual(beam.Id);
                    });
                    if (temp != null && temp.Count > 0)
                    {
                        List<TddText> listTextList = new List<TddText>();
                        temp.ForEach(p =>
                        {
                            listTextList.Add(p.first);
                        });
                        CreateYwNote(listTextList, beam, centerUpTagSymbol, unitVector);
                    }
                }
            }
        }

        /// <summary>
        /// Classifies each text by the first rule it matches. "x" splits into 单梁宽 and 单梁高
        /// ("300x600" gives "300" and "600"), "@" goes to 单梁箍筋, and "G" or "N" goes to 单梁构造筋或扭筋. A
        /// leading "(" is trimmed into 单梁顶面标高高差, "(" together with "+" goes to 单梁上部通长筋或架立筋, and
        /// anything else goes to 单梁下部纵筋. Later texts overwrite earlier ones in the same parameter.
        /// One tag is placed, with its head at the middle of the first text shifted 1.5 along
        /// unitVector.
        /// </summary>
        private void CreateYwNote(List<TddText> textList, FamilyInstance beam,
            FamilySymbol tagSymbol, XYZ unitVector)
        {
            for (int i = 0; i < textList.Count; i++)
            {
                if (textList[i].TextString.Contains("x"))
                {
                    string[] sss = textList[i].TextString.Split('x');
                    beam.SetParameter("单梁宽", sss[0]);
                    beam.SetParameter("单梁高", sss[1]);
                }
                else if (textList[i].TextString.Contains("@"))
                {
                    beam.SetParameter("单梁箍筋", textList[i].TextString);
                }
                else if (textList[i].TextString.Contains("G") ||
                    textList[i].TextString.Contains("N"))
                {
                    beam.SetParameter("单梁构造筋或扭筋", textList[i].TextString);
                }
                else if (textList[i].TextString.StartsWith("("))
                {
                    beam.SetParameter("单梁顶面标高高差", textList[i].TextString.Trim(new char[] { '(', ')' }));
                }
                else if (textList[i].TextString.Contains("(") && textList[i].TextString.Contains("+"))
                {
                    beam.SetParameter("单梁上部通长筋或架立筋", textList[i].TextString);
                }
                else
                {
                    beam.SetParameter("单梁下部纵筋", textList[i].TextString);
                }
            }

            XYZ p1 = textList.First().Position.ToXYZ();
            XYZ p2 = textList.First().AlignmentPoint.ToXYZ();

            XYZ p3 = (p1 + p2) / 2 + 1.5 * unitVector;
            p1 = p1 + 1.5 * unitVector;
            p2 = p2 + 1.5 * unitVector;
            IndependentTag tag = rvtWrapp.DocCreater.NewTag(rvtWrapp.Doc.ActiveView, beam, false, TagMode.TM_ADDBY_CATEGORY,
                TagOrientation.Horizontal, p3);
            tag.TagHeadPosition = p3;
            tag.ChangeTypeId(tagSymbol.Id);
        }

        /// <summary>
        /// Returns the first non-null beam whose location curve holds the foot of the perpendicular
        /// from the position, taken at the curve's start Z. Arcs use IsInArc, lines need a zero
        /// distance to the bounded line, and IsOnCurve is a final check for both. Returns null when
        /// no beam matches.
        /// </summary>
        private FamilyInstance GetBeam(XYZ positoin, List<FamilyInstance> beamList)
        {
            foreach (FamilyInstance beam in beamList)
            {
                if (beam != null)
                {
                    var temp = beam.GetLocationCurve();
                    XYZ p4 = temp.VerticalPoint(positoin.NewZ(temp.StartPoint().Z));

                    if (temp is Arc)
                    {
                        Arc arc = temp as Arc;
                        if (p4.IsInArc(arc))
                        {
                            return beam;
                        }
                    }
                    else
                    {
                        Line line1 = temp as Line;
                        if (line1.Distance(p4).IsEqual(0))
                        {
                            return beam;
                        }
                    }
                    if (p4.IsOnCurve(temp))
                    {
                        return beam;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the beam whose location-curve midpoint, flattened to Z = 0, lies closest to the
        /// point. An empty list throws from Min.
        /// </summary>
        private FamilyInstance GetNearestBeam(XYZ point, List<FamilyInstance> beamList)
        {
            List<double> doubleList = new List<double>();
            foreach (FamilyInstance instance in beamList)
            {
                Curve temp = instance.GetLocationCurve();
                XYZ p = temp.MiddlePoint().NewZ(0);
                doubleList.Add(point.DistanceTo(p));
            }
            double distance = doubleList.Min();
            int index = doubleList.IndexOf(distance);
            if (index < 0)
            {
                return beamList.First();
            }
            else
            {
                return beamList[index];
            }
        }

        /// <summary>
        /// Writes the mass-note parameters to every beam in the list and places one mass tag with a
        /// leader on the beam that the note's leader hit. The tag type comes from GetJzSymbol,
        /// based on JzNoteList.Count − 1 and the note's TagType. Every group that reaches this
        /// method came from a matched note, so IntersectBeamPair is set.
        /// </summary>
        private void CreateJzNote(BeamGroupEntity beamNoteGroup, List<FamilyInstance> beamList,
            Dictionary<string, BeamGroupEntity> noteGroupDict)
        {
            beamList.ForEach(beam =>
            {
                SetBeamJzNote(beam, beamNoteGroup, noteGroupDict);
            });

            XYZ unitVector = beamNoteGroup.GetJzLineUnitVector();

            XYZ offSetDistance = 0.6 * unitVector;
            RelationOptionEnum relationEnum = beamNoteGroup.TagType;
            TddLine line = beamNoteGroup.GetTddLine() as TddLine;
            XYZ firstPoint = line.StartPoint.ToXYZ();

            //选择集中标注族类型
            string strFile = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\梁标注\\梁集中标注.rfa");
            // A note with two JzNoteList entries gives 1 here and so uses the single-line type.
            int countJz = beamNoteGroup.JzNoteList.Count - 1;
            FamilySymbol jzTagSymbol = GetJzSymbol(countJz, strFile, beamNoteGroup.TagType);

            //获取梁编号+序号
            string beamNo = beamNoteGroup.BeamNo + beamNoteGroup.No;
            BeamPair pair = beamNoteGroup.IntersectBeamPair;
            List<FamilyInstance> beamList1 = new List<FamilyInstance>();
            // Applies the same double-beam rule: BeamList for the note named in firstBeamNo or for
            // a plain pair, OtherBeamList for another note.
            if (pair.DoubleBeam && pair.firstBeamNo == beamNo || !pair.DoubleBeam)
            {
                beamList1 = pair.BeamList;
            }
            else
            {
                beamList1 = pair.OtherBeamList;
            }

            if (beamList1 == null || beamList1.Count() == 0)
            {
                return;
            }

            FamilyInstance instance = null;
            if (beamList1.Count() == 1)
            {
                instance = beamList1.First();
            }
            else
            {
                //如果有多个重合的梁，取标注头上面的梁
                List<double> doubleList = new List<double>();
                // Distances are measured from the leader's start point raised to each beam's Z.
                // The smallest distance wins, and on a tie the first beam wins.
                foreach (FamilyInstance temp in beamList1)
                {
                    Curve temp1 = temp.GetLocationCurve();

                    firstPoint = firstPoint.NewZ(temp1.StartPoint().Z);
                    doubleList.Add(temp1.Distance(firstPoint));
                }
                int index = doubleList.IndexOf(doubleList.Min());
                instance = beamList1[index];
            }

            if ((instance == null))
            {
                return;
            }

            Curve curve = instance.GetLocationCurve();
            firstPoint = firstPoint.NewZ(curve.StartPoint().Z);
            List<TddText> jsNotes = beamNoteGroup.JsNotes;
            TddText tempText = null;
            // Upper tags anchor at the last number text and step back 0.6 along unitVector. Other
            // tags anchor at the first text, and because offSetDistance becomes −unitVector they
            // step forward one unit. A note with exactly two entries overrides both with a step
            // back of 0.95.
            if (relationEnum == RelationOptionEnum.LeftUp || relationEnum == RelationOptionEnum.RightUp)
            {
                tempText = jsNotes.Last();
            }
            else
            {
                tempText = jsNotes.First();
                offSetDistance = -unitVector;
            }
            XYZ endPoint = tempText.Position.ToXYZ().NewZ(curve.StartPoint().Z);
            if (beamNoteGroup.JzNoteList.Count == 2)
            {
                endPoint = endPoint - 0.95 * unitVector;
            }
            else
            {
                endPoint = endPoint - offSetDistance;
            }
            // Marks the beam with DataEnum.LabelBeamMass set to 1 before tagging.
            instance.SetElementData<int>(DataEnum.LabelBeamMass, 1);
            // The tag is created with a leader at the leader's start point and then moved so that
            // its head sits at endPoint.
            IndependentTag tag = rvtWrapp.DocCreater.NewTag(rvtWrapp.Doc.ActiveView, instance, true,
                TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, firstPoint);
            tag.ChangeTypeId(jzTagSymbol.Id);
            tag.TagHeadPosition = endPoint;
        }

        /// <summary>
        /// Writes a note's mass parameters to one beam. A note with exactly two JzNoteList entries
        /// is swapped for the representative group with the same key in noteGroupDict, so short
        /// repeat notes borrow the values of the full note.
        /// </summary>
        private void SetBeamJzNote(FamilyInstance instance, BeamGroupEntity beamNoteGroup,
            Dictionary<string, BeamGroupEntity> noteGroupDict)
        {
            int count = beamNoteGroup.JzNoteList.Count - 1;
            if (count == 1)
            {
                string beamNo = beamNoteGroup.BeamNo + beamNoteGroup.No;
                beamNoteGroup = noteGroupDict[beamNo];
            }
            instance.SetParameter("梁编号", beamNoteGroup.BeamNo);
            instance.SetParameter("梁序号", beamNoteGroup.No);
            instance.SetParameter("梁跨数", beamNoteGroup.GetStrideCount().ToString());
            instance.SetParameter("梁箍筋", beamNoteGroup.GRebar);
            if (!string.IsNullOrEmpty(beamNoteGroup.TcRebar))
            {
                // "A;B" puts A into 梁上部通长筋或架立筋 and B into 梁下部纵筋. Empty pieces are dropped before
                // indexing.
                if (beamNoteGroup.TcRebar.Contains(";"))
                {
                    string[] tStrings = beamNoteGroup.TcRebar.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    instance.SetParameter("梁上部通长筋或架立筋", tStrings[0]);
                    instance.SetParameter("梁下部纵筋", tStrings[1]);
                }
                else
                {
                    instance.SetParameter("梁上部通长筋或架立筋", beamNoteGroup.TcRebar);
                }
            }
            instance.SetParameter("梁纵向构造筋或扭筋", beamNoteGroup.NRebar);
            instance.SetParameter("梁顶面标高高差", beamNoteGroup.GC);
        }

        /// <summary>
        /// Finds or creates the mass-tag type for a line count and a side. The count sets the type
        /// name, the length L (from 4.2 for one line to 23 for five) and the "1行" or "多行" prefix.
        /// The side appends its suffix and picks the pair of flags. An existing type in family
        /// "梁集中标注" is reused; otherwise the symbol obtained from the family file is duplicated
        /// under the new name.
        /// </summary>
        private FamilySymbol GetJzSymbol(int noteCount, string jzFamilyFile, RelationOptionEnum option)
        {
            FamilySymbol tagSymbol = null;
            string typeName = string.Empty;
            double length = 0;
            string strPrefix = "多行";
            List<string> allParams =
                new List<string>() {"多行上右","多行下右", "多行上左", "多行下左","下引线" ,"上引线","1行下右","1行下左", "1行上右", "1行上左" };
            List<string> parameterList = null;
            // Counts outside 1 to 5 leave typeName empty and length 0 before the side suffix is
            // added. For example, two lines with LeftUp give "梁双行集中标注左上", L 8.5, and the flags
            // "多行上左" and "上引线".
            switch (noteCount)
            {
                case 1:
                    typeName = "梁单行集中标注";
                    length = 4.2;
                    strPrefix = "1行";
                    break;
                case 2:
                    typeName = "梁双行集中标注";
                    length = 8.5;
                    break;
                case 3:
                    typeName = "梁三行集中标注";
                    length = 13.5;
                    break;
                case 4:
                    typeName = "梁四行集中标注";
                    length = 18.5;
                    break;
                case 5:
                    typeName = "梁五行集中标注";
                    length = 23;
                    break;
                default:
                    break;
            }

            switch (option)
            {
                case RelationOptionEnum.RightUp:
                    typeName += "右上";
                    strPrefix += "上右";
                    parameterList = new List<string>() { strPrefix, "上引线" };
                    break;
                case RelationOptionEnum.RightDown:
                    typeName += "右下";
                    strPrefix += "下右";
                    parameterList = new List<string>() { strPrefix, "下引线" };
                    break;
                case RelationOptionEnum.LeftUp:
                    typeName += "左上";
                    strPrefix += "上左";
                    parameterList = new List<string>() { strPrefix, "上引线" };
                    break;
                case RelationOptionEnum.LeftDown:
                    typeName += "左下";
                    strPrefix += "下左";
                    parameterList = new List<string>() { strPrefix, "下引线" };
                    break;
                default:
                    break;
            }

            tagSymbol = rvtWrapp.Doc.GetFamilySymbol(BeamNoteCategory, "梁集中标注",
                typeName);
            tagSymbol = tagSymbol ?? rvtWrapp.Doc.GetFamilySymbol(jzFamilyFile, BeamNoteCategory)
                .DuplicateT<FamilySymbol>(typeName);
            // L is passed through ConvertToAPI. Every call sets L and all the flags again on the
            // type, whether it was found or newly made.
            tagSymbol.SetParameter("L", length.ConvertToAPI());
            SetTagSymbolParams(tagSymbol, parameterList, allParams);

            return tagSymbol;
        }

        /// <summary>
        /// Sets each parameter named in allParmas to 1 if checkParmas contains it and to 0
        /// otherwise, so only the chosen flags are on.
        /// </summary>
        private void SetTagSymbolParams(FamilySymbol tagSymbol, List<string> checkParmas, List<string> allParmas)
        {
            foreach (string strParams in allParmas)
            {
                if (checkParmas.Contains(strParams))
                {
                    tagSymbol.SetParameter(strParams, 1);
                }
                else
                {
                    tagSymbol.SetParameter(strParams, 0);
                }
            }
        }

        /// <summary>
        /// Runs the pipeline in order. The order matters: GetBeamToBeam fills pair.BeamList before
        /// GetGroupBeam filters by beam offsets, and noteGroupDict must be set before GetGroupBeam
        /// and the tag steps read it. Any exception closes the progress form, overwrites
        /// errorLogFile with the time and the exception text, and returns Failed.
        /// </summary>
        public Result Execute()
        {
            try
            {
                List<BeamGroupEntity> beamNoteGroupList = GetGroupNote();
                noteGroupDict = GetGroupByNoNote(beamNoteGroupList);

                // timeFile is reset here with the document title and view name, after note
                // grouping has already run.
                File.WriteAllText(timeFile, "标注工程：" + Path.GetFileNameWithoutExtension(rvtWrapp.Doc.Title) + "-" + rvtWrapp.ActiveView.Name + '\n');
                File.AppendAllText(timeFile, "程序开始运行：" + DateTime.Now + Environment.NewLine);

                List<BeamPair> beamPairList = GetBeams();
                Dictionary<int, int> lineInsertBeamDict = GetLineInsertBeam(beamNoteGroupList, beamPairList);


                Dictionary<int, List<XYZ>> beamNodeDict = GetBeamLineNodeMapDict(beamPairList);
                // The returned map is not kept. This call matters for the BeamList it stores on
                // each pair.
                GetBeamToBeam(beamNodeDict, beamPairList);
                Dictionary<int, List<BeamPair>> groupBeamDict =
                    GetGroupBeam(lineInsertBeamDict, beamPairList, beamNoteGroupList);
                GetBeamStrideNo(groupBeamDict, beamNoteGroupList);
                SetProjectData(groupBeamDict, beamNoteGroupList);
                SetBeamData(groupBeamDict, beamNoteGroupList);
                // Cancelled is returned only when m_Cancel is still set after SetBeamData. Steps
                // that finish their loops clear it.
                if (m_Cancel)
                {
                    return Result.Cancelled;
                }
                File.AppendAllText(timeFile, "程序结束运行：" + DateTime.Now + Environment.NewLine);
                File.AppendAllText(timeFile, Environment.NewLine);

                // The form is closed only if it is still visible.
                if (m_ProgressForm.Visible)
                {
                    m_ProgressForm.Close();
                }


                return Result.Succeeded;
            }
            catch (Exception e)
            {
                m_ProgressForm.Close();
                File.WriteAllText(errorLogFile, DateTime.Now.ToString() + '\n' + e.ToString() + '\n');
                return Result.Failed;
            }
        }
    }
}
