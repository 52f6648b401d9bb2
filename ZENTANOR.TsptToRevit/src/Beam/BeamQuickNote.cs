/*
 * Lets the user pick a beam in Revit and adds annotation tags to it and to the beams on the same
 * floor that share its beam number, skipping kinds of tags those beams already carry. Execute
 * checks the pick and its span number, then ModifyNote gathers the related beams: beams sharing a
 * number that contains "&", or else beams whose number equals code plus serial. It then filters
 * the document's tags, cached lazily in TagList, down to those hosted by these beams. All tag
 * creation runs per span group inside one transaction, and any exception rolls the whole
 * transaction back and returns Failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.TsptToRevit.Beam
{
    public class BeamQuickNote
    {
        /// <summary>
        /// Supplies Doc and UIApp here and is handed to BeamNoteHelper, so both work on the same
        /// document.
        /// </summary>
        private readonly ExternalDataWrapper wrapper;
        private readonly BeamNoteHelper beamNoteHelper;
        /// <summary>
        /// 文档内所有标注
        /// </summary>
        List<IndependentTag> tagList;

        /// <summary>
        /// Key into the dictionary returned by GetDownNoteDict; a left tag is considered only when
        /// this entry is non-empty, and righParam plays the same role for the right tag.
        /// </summary>
        private readonly string leftParam = "单梁支座上部纵筋（左）";
        private readonly string righParam = "单梁支座上部纵筋（右）";


        public BeamQuickNote(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
            beamNoteHelper = new BeamNoteHelper(wrapper);
        }
        /// <summary>
        /// Queried once per BeamQuickNote object and then reused, so tags created later by this
        /// object are not in the cached list.
        /// </summary>
        List<IndependentTag> TagList =>
            tagList = tagList ?? wrapper.Doc.GetElements<IndependentTag>(BuiltInCategory.OST_MultiCategoryTags);
        
        /// <summary>
        /// Returns Cancelled when nothing is picked or the span number is empty or "0"; otherwise
        /// the result of ModifyNote.
        /// </summary>
        public Result Execute()
        {
            //选择梁
            var result = wrapper.UIApp.PickElement("请选择简标梁：", SelectionFilters.Beam, ObjectType.Element);
            if (result == null)
            {
                return Result.Cancelled;
            }
            var beam = result as FamilyInstance;
            var beamno = beam.GetBeamNo();
            var thisnostride = beam.GetBeamStrideNo();

            if (string.IsNullOrEmpty(thisnostride) || thisnostride == "0")
            {
                MessageShow.Show("梁分跨信息不完整，请先手动校正跨信息！");
                return Result.Cancelled;
            }

            return ModifyNote(beam);
        }

        private Result ModifyNote(FamilyInstance instance)
        {
            var beamList = beamNoteHelper.GetCurrentFloorBeams(instance);
            var beamNo = instance.GetBeamNo();
            var beamCode = instance.GetParameterString("梁编号");
            // Beam code plus serial, e.g. code "A" and serial "3" give "A3", matched against
            // GetBeamNo of every beam on the floor.
            var commonBeamNo= beamCode+instance.GetParameterString("梁序号");
            var result = beamList.FindAll(p => p.GetBeamNo()== commonBeamNo);
            List<FamilyInstance> joinedBeams=new List<FamilyInstance>();
            // Only a beam number containing "&" fills joinedBeams; otherwise it stays empty and
            // the code-plus-serial matches are used instead.
            if (beamNo.Contains("&"))
            {
                joinedBeams=beamList.FindAll(p => p.GetBeamNo() == beamNo);
            }
            var idList = new List<int>();


            if (joinedBeams.Count>0)
            {
                joinedBeams.ForEach(p => idList.Add(p.Id.IntegerValue));
            }
            else
            {
                result.ForEach(p => idList.Add(p.Id.IntegerValue));
            }
           

            var tagList = new List<IndependentTag>();
            // The local tagList shadows the field and keeps only tags whose host element id is one
            // of the collected beams.
            foreach (var tag in TagList)
            {
                // A tag whose host lookup throws is skipped instead of aborting the scan.
                try
                {
                    if (idList.Contains(tag.TaggedElementId.HostElementId.IntegerValue))
                    {
                        tagList.Add(tag);
                    }
                }
                catch
                {
                    continue;
                }
            }
            // Every tag and data change below shares this transaction, so a failure undoes all of
            // them together.
            using (var trans = new Transaction(wrapper.Doc, "ModifyNote"))
            {
                trans.Start();
                try
                {
                    if (beamNo.Contains("&"))
                    {
                        var results = joinedBeams.GroupBy(p => p.GetBeamStrideNo(),
                            (strideNo, beams) => new
                            {
                                StrideNo = strideNo,
                                Beams = beams
                            });
                        // Checked once before the loop: if any collected tag name contains the
                        // concentrated-tag marker, no tags at all are created for the joined
                        // beams.
                        var existText = tagList.Exists(p => p.Name.Contains("集中标注"));
                        foreach (var strideGroup in results)
                        {
                           
                            var isDblUp = false;
                            var strideBeams = beamNoteHelper.SortBeams(result.FindAll(p => p.GetBeamStrideNo() == strideGroup.StrideNo));
                            var dict = beamNoteHelper.GetDownNoteDict(ref isDblUp, strideBeams);
                            var beams = beamNoteHelper.SortBeams(strideGroup.Beams.ToList());
                            if (!existText)
                            {
                                // After sorting, the first beam of the span gets the left tag and
                                // the last gets the right tag; a one-beam span gets both.
                                beamNoteHelper.CreateLeftTag(beams.First());
                                beamNoteHelper.CreateRightTag(beams.Last());
                                beamNoteHelper.CreateDownTag(beams, dict);
                            }
                            
                        }
                        if (!existText)
                        {
                            // The main beam is the one whose stored edit flag equals 1, falling
                            // back to the picked beam.
                            var mainBeam = joinedBeams.Find(p => ElementDataStorage.GetElementData<int>(p, DataEnum.编辑标志) == 1);
                            if (mainBeam == null)
                            {
                                mainBeam = instance;
                            }
                            beamNoteHelper.CreateUpTag(mainBeam, RelationOptionEnum.RightUp);
                            //同一构件线连接方式存储
                            var beamSerialNo = beamNoteHelper.GetAppendBeamNo(commonBeamNo, beamNoteHelper.GetBeamNoList(beamList));
                            var newBeamNo = beamCode + beamSerialNo;
                            joinedBeams.ForEach(p =>
                            {
                                ElementDataStorage.SetElementData<string>(p, DataEnum.梁原位标注内容, newBeamNo);
                                p.SetParameter("梁序号", beamSerialNo.ToString());
                            });
                        }
                        
                    }
                    else
                    {
                        var results = result.GroupBy(p => p.GetBeamStrideNo(),
                            (strideNo, beams) => new
                            {
                                StrideNo = strideNo,
                                Beams = beams
                            });
                        foreach (var strideGroup in results)
                        {
                            var isDblUp = false;
                            var beams = beamNoteHelper.SortBeams(strideGroup.Beams.ToList());
                            var dict = beamNoteHelper.GetDownNoteDict(ref isDblUp, beams);
                            // The existence check uses tags gathered before the transaction, so
                            // with two spans that both have a left value and no existing left tag,
                            // two left tags are created.
                            if(!string.IsNullOrEmpty(dict[leftParam]))
                            if (!tagList.Exists(p => p.Name == "梁原位标左上"))
                            {
                                beamNoteHelper.CreateLeftTag(beams[0]);
                            }
                            if (!string.IsNullOrEmpty(dict[righParam]))
                            if (!tagList.Exists(p => p.Name == "梁原位标右上"))
                            {
                                beamNoteHelper.CreateRightTag(beams.Last());
                            }
                            // isDblUp is set when a beam of the span has bottom values (only then
                            // does the dictionary hold them); one bottom tag set is then created.
                            if (isDblUp)
                                foreach (var no in beamNoteHelper.downParams)
                                {
                                    // The break limits each span to one set of bottom tags even
                                    // when several bottom values are non-empty.
                                    if (!string.IsNullOrEmpty(dict[no]))
                                    {
                                        beamNoteHelper.CreateDownTag(beams, dict);
                                        break;
                                    }
                                }
                        }
                        // The concentrated tag is created once for the whole beam, not per span.
                        if (!tagList.Exists(p => p.Name.Contains("集中标注")))
                        {
                            var mainBeam = result.Find(p => ElementDataStorage.GetElementData<int>(p, DataEnum.编辑标志) == 1);
                            if (mainBeam == null)
                            {
                                mainBeam = instance;
                            }
                            beamNoteHelper.CreateUpTag(mainBeam, RelationOptionEnum.RightUp);
                        }
                    }
                    
                    trans.Commit();
                }
                catch
                {
                    // The exception is swallowed; the caller only sees Failed.
                    trans.RollBack();
                    return Result.Failed;
                }
            }


            // Also returned when every tag already existed and nothing was created.
            return Result.Succeeded;
        }

        private void CreateDownNote()
        {  
        }
    }
}
