/*
 * Fills in missing left and right support reinforcement notes on Revit beam instances, level by
 * level, inside a single transaction. The parameterless Execute groups beams by the level id
 * stored on each element and passes each group, with the level's floor number, to the per-floor
 * Execute. That overload reads the floor's beam numbers from strings stored on the project
 * information. Within each beam number, a span with no value on one side copies it from a
 * neighbouring span, or from a beam found by matching endpoints. SortBeam and GetNextStrideBeams
 * supply that geometric lookup, and GetBeamStrideCount turns span-count text into a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;

namespace ZENTANOR.FenlabexToRevit.Beam
{
    public class BeamNoteRectity
    {
        /// <summary>
        /// Supplies the Revit document that is read from and written to.
        /// </summary>
        private ExternalDataWrapper wrapper;

        public BeamNoteRectity(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        public void Execute()
        {
            var familyInstanceBeam = wrapper.Doc.GetBeam();
            var dcpLevels = DcpDataWrap.AllDcpLevel;
            // One transaction covers every level, so a failure on any level undoes the edits
            // already made on earlier levels.
            Transaction trans = new Transaction(wrapper.Doc, "RectifyNotes");
            trans.Start();
            try
            {
                foreach (var level in dcpLevels)
                {
                   // Beams are matched to a level by the level id stored on the element, while the
                   // per-floor overload is keyed by FloorNo.
                   var instanceList = familyInstanceBeam.FindAll(p => p.GetElementData<int>(DataEnum.StandardLayerId) == level.Id);
                    if(instanceList.Count==0)
                    {
                        continue;
                    }
                    Execute(level.FloorNo, instanceList);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rolling back discards every parameter written so far before the error is shown.
                trans.RollBack();
                ex.Show();
            }
        }

        public void Execute(int floorId, List<FamilyInstance> instanceList)
        {
            #region 梁标注串号
            // Either lookup returning null means the data is missing, and the floor is left
            // untouched.
            IList<string> allBeamNoInfos = this.GetStandardInfos(floorId, DataEnum.BeamNoInfos);
            if (allBeamNoInfos == null) return;
            List<string> allBeamNoList = allBeamNoInfos.ToList();
            if (allBeamNoList == null) return;
            List<string> tempBeamData = this.GetStandardInfos(floorId, DataEnum.BeamData);
            if (tempBeamData == null) return;
            // Removes every copy of each number that also appears in the BeamData entries, so only
            // the remaining numbers are processed.
            tempBeamData.ForEach(p =>
            {
                allBeamNoList.RemoveAll(q => q == p);
            });

            foreach (string beamNo in allBeamNoList)
            {
                // Numbers containing "&" are passed over without any change.
                if (beamNo.Contains("&"))
                {
                    continue;
                }
                List<FamilyInstance> beamList = instanceList.FindAll(p => BeamDataWrap.GetBeamNo(p) == beamNo);
                if(beamList.Count==0)
                {
                    continue;
                }
                // The span count is read from the first beam in the group only.
                string strStrideCount = beamList.First().GetParameterString("梁跨数");
                //得到梁跨数如2A的真正几跨
                int stride = GetBeamStrideCount(strStrideCount);
                // Spans are numbered from 1, and the stride numbers on beams are compared as text,
                // so span 2 matches "2".
                for (int i = 1; i <= stride; i++)
                {
                    var strideBeamList = beamList.FindAll(p => BeamDataWrap.GetBeamStrideNo(p) == i.ToString());
                    if (strideBeamList.Count == 0)
                    {
                        continue;
                    }
                    // Both lists are built before any write, so they reflect the values the span
                    // held on arrival.
                    var beamListLeft = strideBeamList.FindAll(p => !string.IsNullOrEmpty(p.GetParameterString("单梁支座上部纵筋（左）")));
                    var beamListRight = strideBeamList.FindAll(p => !string.IsNullOrEmpty(p.GetParameterString("单梁支座上部纵筋（右）")));

   
                    if(beamListLeft.Count>0)
                    {
                        // The first beam that has a left value supplies it to every beam in the
                        // span, including the beams that were empty.
                        strideBeamList.ForEach(p => p.SetParameter("单梁支座上部纵筋（左）", beamListLeft[0].GetParameterString("单梁支座上部纵筋（左）")));
                    }
                    else
                    {
                        if (i == 1)
                        {
                            // The first span has no earlier span, so its source is the beam whose
                            // end point meets the start point of the first sorted beam. That beam
                            // is taken from the whole level and may carry another number.
                            var sortBeamList = SortBeam(strideBeamList);
                            var nextStrideList = GetNextStrideBeams(sortBeamList[0], 0, instanceList);
                            var instance = nextStrideList.Find(p => !string.IsNullOrEmpty(p.GetParameterString("单梁支座上部纵筋（右）")));
                            if(instance!=null)
                            {
                                // When no source is found, the left side stays blank and the right
                                // side of this span is still processed.
                                strideBeamList.ForEach(p => p.SetParameter("单梁支座上部纵筋（左）", instance.GetParameterString("单梁支座上部纵筋（右）")));
                            }
                        }
                        else
                        {
                            // Later spans take their left value from the right value of span i -
                            // 1, which was already filled on the previous pass.
                            var preStrideList = beamList.FindAll(p => BeamDataWrap.GetBeamStrideNo(p) == (i - 1).ToString());
                            var instance = preStrideList.Find(p=>!string.IsNullOrEmpty(p.GetParameterString("单梁支座上部纵筋（右）")));
                            if (instance != null)
                            {
                                strideBeamList.ForEach(p => p.SetParameter("单梁支座上部纵筋（左）", instance.GetParameterString("单梁支座上部纵筋（右）")));
                            }
                        }

                    }
                    if(beamListRight.Count>0)
                    {
                        strideBeamList.ForEach(p => p.SetParameter("单梁支座上部纵筋（右）", beamListRight[0].GetParameterString("单梁支座上部纵筋（右）")));
                    }
                    else
                    {
                        // The last span has no later span, so the source is the beam whose start
                        // point meets the end point of the last sorted beam.
                        if (i == stride)
                        {
                            var sortBeamList = SortBeam(strideBeamList);
                            var nextStrideList = GetNextStrideBeams(sortBeamList[sortBeamList.Count - 1], 1, instanceList);
                            var instance = nextStrideList.Find(p => !string.IsNullOrEmpty(p.GetParameterString("单梁支座上部纵筋（左）")));
                            if(instance==null)
                            {
                                continue;
                            }
                            strideBeamList.ForEach(p => p.SetParameter("单梁支座上部纵筋（右）", instance.GetParameterString("单梁支座上部纵筋（左）")));

                        }
                        else
                        {
                            // Despite its name, preStrideList holds span i + 1, whose left value
                            // supplies this span's right value.
                            var preStrideList = beamList.FindAll(p => BeamDataWrap.GetBeamStrideNo(p) == (i + 1).ToString());
                            var instance = preStrideList.Find(p => !string.IsNullOrEmpty(p.GetParameterString("单梁支座上部纵筋（左）")));
                            if(instance==null)
                            {
                                continue;
                            }
                            strideBeamList.ForEach(p => p.SetParameter("单梁支座上部纵筋（右）", instance.GetParameterString("单梁支座上部纵筋（左）")));
                        }
                    }
                    #endregion

                }
            }
        }

        /// <summary>
        /// Returns null when the stored list is missing or empty. Otherwise it returns a list,
        /// possibly empty, holding the second ';'-separated field of each entry that contains
        /// ";[floorId];".
        /// </summary>
        private List<string> GetStandardInfos(int floorId, DataEnum de)
        {
            List<string> result = null;
            var allInfos = wrapper.Doc.ProjectInformation.GetElementData<IList<string>>(de);
            if (allInfos != null && allInfos.Count > 0)
            {
                result = new List<string>();
                allInfos = allInfos.ToList().FindAll(p => p.Contains(string.Concat(";[", floorId, "];")));

                foreach (var infos in allInfos)
                {
                    // Empty fields are dropped before indexing, so ";[3];KL1;x" splits into "[3]",
                    // "KL1" and "x", and "KL1" is added for floor 3.
                    string[] infoArray = infos.Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (infoArray.Length > 1)
                    {
                        result.Add(infoArray[1]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the beams ordered by the order XYZComparer gives their start points. Start
        /// points are matched back to beams with IsEqual rather than by reference.
        /// </summary>
        private List<FamilyInstance> SortBeam(List<FamilyInstance> beamList)
        {
            List<XYZ> xyzList = new List<XYZ>();
            beamList.ForEach(beamPair => xyzList.Add(beamPair.GetLocationCurve().StartPoint()));

            xyzList.Sort(new XYZComparer());

            List<FamilyInstance> pairList = new List<FamilyInstance>();
            foreach (XYZ xyz in xyzList)
            {

                foreach (var beamPair in beamList)
                {
                    if (beamPair.GetLocationCurve().StartPoint().IsEqual(xyz))
                    {
                        pairList.Add(beamPair);

                    }
                }
            }

            return pairList;

        }

        /// <summary>
        /// With i equal to 0, it finds a beam whose end point equals this beam's start. With i
        /// equal to 1, it finds a beam whose start point equals this beam's end. Any other value
        /// finds nothing.
        /// </summary>
        private List<FamilyInstance> GetNextStrideBeams(FamilyInstance beam, int i,List<FamilyInstance> instanceList)
        {
            FamilyInstance instance = null;
            switch (i)
            {
                case 0:
                    XYZ startPoint = beam.GetLocationCurve().StartPoint();
                    instance = instanceList.Find(p => p.GetLocationCurve().EndPoint().IsEqual(startPoint));
                    break;
                case 1:
                    XYZ endPoint = beam.GetLocationCurve().EndPoint();
                    instance = instanceList.Find(p => p.GetLocationCurve().StartPoint().IsEqual(endPoint));
                    break;
            }
            if(instance!=null)
            {
                // Returns every beam on the level that shares the found beam's number and span
                // number, not just the one touching beam.
                return instanceList.FindAll(p=>BeamDataWrap.GetBeamNo(p)==BeamDataWrap.GetBeamNo(instance)&& BeamDataWrap.GetBeamStrideNo(p) == BeamDataWrap.GetBeamStrideNo(instance));
            }
            // An empty list, never null, lets callers call Find on it without a null check.
            return new List<FamilyInstance>();
        }

        /// <summary>
        /// Reads the span count and both support values from instanceList[0] only, so instanceList
        /// must not be empty.
        /// </summary>
        private void SetSimpleBeamNoNote(List<string> simpleNoteList,List<FamilyInstance> instanceList,List<FamilyInstance> beamList)
        {
            foreach (var beamNo in simpleNoteList)
            {
                List<FamilyInstance> sameBeamList = beamList.FindAll(p => BeamDataWrap.GetBeamNo(p) == beamNo);
                string strideCount= instanceList[0].GetParameterString("梁跨数");
                int ct= GetBeamStrideCount(strideCount);
                for (int i=1;i<=ct;i++)
                {
                    var strideBeams = sameBeamList.FindAll(p => BeamDataWrap.GetBeamNo(p) == i.ToString());
                    foreach (var strideBeam in strideBeams)
                    {
                        strideBeam.SetParameter("单梁支座上部纵筋(右)", instanceList[0].GetParameterString("单梁支座上部纵筋(右)"));
                        strideBeam.SetParameter("单梁支座上部纵筋(左)", instanceList[0].GetParameterString("单梁支座上部纵筋(左)"));
                    }
                }
            }
        }



        /// <summary>
        /// "2A" gives 2 + 1 = 3 and "3B" gives 3 + 2 = 5. Any text containing "XL" gives 1, and any
        /// other text must parse as an integer or int.Parse throws.
        /// </summary>
        private int GetBeamStrideCount(string strideCountString)
        {
            int ct = 0;
            // The "A" test runs before the "XL" test, so any text containing both letters takes
            // the "A" branch.
            if (strideCountString.Contains("A"))
            {
                ct = int.Parse(strideCountString.TrimEnd('A'))+1;
            }
            else if (strideCountString.Contains("B"))
            {
                ct = int.Parse(strideCountString.TrimEnd('B'))+2;
            }
            else if (strideCountString.Contains("XL"))
            {
                ct = 1;
            }
            else
            {
                ct = int.Parse(strideCountString);
            }
            return ct;
        }

    }


}
