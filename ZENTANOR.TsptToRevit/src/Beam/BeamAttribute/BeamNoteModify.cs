/*
 * Lets the user pick a beam in Revit, gathers the beam-level and span-level reinforcement
 * annotation parameters of that beam's span, shows the merged values in a BeamAttributeForm, and
 * writes the edited values back inside one transaction. Execute fills the shared fields (floor
 * beams, same-number lists, span number) and must run before either Modify method, which read
 * those fields directly. ChangeJzNoteData and ChangeFJzNoteData decide, quantity by quantity,
 * whether an edit becomes a beam-level value or a span override. After the writes, BeamNoteHelper
 * creates tags. The "&" path can also renumber the beam.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Revit.DB.Structure;
using Result = Autodesk.Revit.UI.Result;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.BIMData;

namespace ZENTANOR.TsptToRevit.Beam.BeamAttribute
{
    /// <summary>
    /// Edits the reinforcement annotations of one span of a picked beam and carries the change to
    /// every span sharing its beam number; "&amp;" beam numbers take the simple path, all others
    /// the complex one.
    /// </summary>
    public class BeamNoteModify
    {
        /// <summary>
        /// Supplies the Revit document and UI application used for picking, transactions and the
        /// tag search; BeamNoteHelper gets the same wrapper.
        /// </summary>
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Number of the picked beam as read by GetBeamNo; ModifySimpleNote may cut it down to the
        /// part before the first "&amp;" before choosing a new serial.
        /// </summary>
        private string beamNo = string.Empty;
        /// <summary>
        /// Span number of the picked beam; every "current span" list and every "is this the edited
        /// span" test compares against it.
        /// </summary>
        private string beamStrideNo = string.Empty;
        /// <summary>
        /// upParams and downParams are parallel arrays: index i names the beam-level and the
        /// span-level parameter for one quantity, in the order stirrup, torsion bar, bottom bar,
        /// through bar, elevation offset. strList in both Modify methods is built in the same
        /// order, so reordering any of them mismatches values.
        /// </summary>
        private readonly string[] upParams = new string[] { "梁箍筋", "梁纵向构造筋或扭筋", "梁下部纵筋", "梁上部通长筋或架立筋", "梁顶面标高高差" };
        private readonly string[] downParams = new string[] { "单梁箍筋", "单梁构造筋或扭筋", "单梁下部纵筋", "单梁上部通长筋或架立筋", "单梁顶面标高高差" };
        /// <summary>
        /// All beams on the picked beam's floor, filled once in Execute; GetZuoZhiZuo and
        /// GetBeamNoList search it for neighbours and numbers.
        /// </summary>
        private List<FamilyInstance> currentFloorBeams = new List<FamilyInstance>();
        /// <summary>
        /// Pieces whose GetBeamNo equals beamNo exactly; only filled on the "&amp;" path, so it
        /// stays empty in ModifyComplexNote.
        /// </summary>
        private List<FamilyInstance> sameNoSimpleBeams = new List<FamilyInstance>();
        /// <summary>
        /// Pieces whose GetBeamNo equals the joined beam code and serial of the picked beam, across
        /// all spans.
        /// </summary>
        private List<FamilyInstance> sameNoComplexBeams = new List<FamilyInstance>();
        /// <summary>
        /// Subset of sameNoSimpleBeams with the picked span number; ModifySimpleNote searches it
        /// for the piece to renumber.
        /// </summary>
        private List<FamilyInstance> currentStrideSimpleBeams = new List<FamilyInstance>();
        /// <summary>
        /// Subset of sameNoComplexBeams with the picked span number; GetDownNoteDict defaults to it
        /// and GetCurrentStrideNoteDict reorders it in place.
        /// </summary>
        private List<FamilyInstance> currentStrideComplexBeams = new List<FamilyInstance>();
        /// <summary>
        /// Reads the floor's beams and creates the down, left, right and up tags.
        /// </summary>
        private BeamNoteHelper beamNoteHelper;

        /// <summary>
        /// Only stores the wrapper and builds the helper; no document access happens until Execute.
        /// </summary>
        public BeamNoteModify(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
            beamNoteHelper = new BeamNoteHelper(wrapper);
        }

        /// <summary>
        /// 执行标注修改的操作
        /// </summary>
        public Result Execute()
        {
            // Assigned inside the loop and used after it, so it is always set when the loop
            // breaks.
            FamilyInstance instance;

            // Loops only to re-prompt; every branch below either returns or breaks, so one pick is
            // taken.
            while (true)
            {
                // A null result is handled as the user cancelling the pick.
                var element = wrapper.UIApp.PickElement("请选择一根梁：",
                    SelectionFilters.Beam,
                    ObjectType.Element);

                if (element == null)
                {
                    return Result.Cancelled;
                }
                instance = element as FamilyInstance;
                // Read from element data, so it can differ from the joined code-plus-serial string
                // built below; only this value is tested for "&".
                beamNo = instance.GetBeamNo();
                beamStrideNo = instance.GetBeamStrideNo();
                // A span number of empty or "0" is treated as missing span data; the later
                // int.Parse calls on span numbers rely on this check.
                if (string.IsNullOrEmpty(beamStrideNo) || beamStrideNo == "0")
                {
                    MessageShow.Show("梁分跨信息不完整，请先手动校正！");
                    return Result.Cancelled;
                }
                else
                {
                    // Collected from the picked instance, so later searches cover only beams on
                    // the same floor.
                    currentFloorBeams = beamNoteHelper.GetCurrentFloorBeams(instance);
                    // Beam code and serial are joined, e.g. "KL" + "3" gives "KL3", and compared
                    // with GetBeamNo, so complex lists gather every piece of that numbered beam on
                    // the floor.
                    var beamNoCommon = instance.GetParameterString("梁编号") + instance.GetParameterString("梁序号");
                    sameNoComplexBeams = currentFloorBeams.FindAll(p => p.GetBeamNo() == beamNoCommon);
                    // Includes the picked beam itself, because its own span number equals
                    // beamStrideNo.
                    currentStrideComplexBeams = sameNoComplexBeams.FindAll(p => p.GetBeamStrideNo() == beamStrideNo);
                    break;
                }
            }
            // A beam number holding "&" takes the simple path, which also needs the exact-number
            // lists built here.
            if (beamNo.Contains("&"))
            {
                // Exact-number matches, narrower than the joined-number list when the number holds
                // "&".
                sameNoSimpleBeams = currentFloorBeams.FindAll(p => p.GetBeamNo() == beamNo);
                currentStrideSimpleBeams = sameNoSimpleBeams.FindAll(p => p.GetBeamStrideNo() == beamStrideNo);
                return ModifySimpleNote();
            }
            else
            {
                // Non-"&" beams go through the complex path, which never touches the simple lists.
                return ModifyComplexNote(instance);
            }
        }

        /// <summary>
        /// 修改复合梁标注
        /// </summary>
        private Result ModifyComplexNote(FamilyInstance instance)
        {
            // Starts false; GetDownNoteDict only ever sets it to true, when some piece of the span
            // already holds a span-level value.
            bool bExistTag = false;
            // Beam-level values come from the picked instance; ChangeJzNoteData may change this
            // dictionary in place.
            var upNoteDict = GetUpNoteDict(instance);
            // Span values of the current span, taken from its first piece that has any;
            // ChangeJzNoteData and ChangeFJzNoteData edit this dictionary in place.
            var downNoteDict = GetDownNoteDict(ref bExistTag);
            //1.判定对象梁分跨上部是否存在标注
            bool bExistCurrTag = currentStrideComplexBeams.Exists(p => p.GetElementData<int>(DataEnum.PrimaryKey) == 1);

            //2.获取对象梁分跨标注的存储字典
            var currentStrideNoteDict = GetCurrentStrideNoteDict(upNoteDict, downNoteDict);
            // The dialog gets the merged display values and every beam number on the floor;
            // strList below is read back from the form's fields.
            BeamAttributeForm form = new BeamAttributeForm(instance, currentStrideNoteDict, GetBeamNoList());
            if (form.ShowDialog() == DialogResult.OK)
            {
                var strList = new List<string>()
                {
                    form.GuJin, form.NiuJin, form.ZongJin, form.TongChangJin, form.GaoCha
                };
                // All writes below share this transaction, so a failure anywhere rolls back the
                // whole edit.
                Transaction transaction = new Transaction(wrapper.Doc, "ModifyNote");
                transaction.Start();
                try
                {
                    if (!bExistCurrTag)
                    {
                        // Without a PrimaryKey-1 piece in the span, beam-level values stay as they
                        // are and edits land only as span overrides.
                        ChangeFJzNoteData(upNoteDict, downNoteDict, strList);
                        // All five span parameters are written to every piece of the span,
                        // including empty strings that clear overrides equal to the beam value.
                        downNoteDict.ToList().ForEach(p =>
                        {
                            currentStrideComplexBeams.ForEach(q => { q.SetParameter(p.Key, p.Value); });
                        });
                        //判定临近分跨内的梁是否含有下部标注
                        if (!bExistTag)
                        {
                            // A down tag is created only when the span had no span value before,
                            // so an existing down tag is not doubled.
                            beamNoteHelper.CreateDownTag(currentStrideComplexBeams, downNoteDict);
                        }
                    }
                    else//对象梁存在分跨标注，只修改分跨注写
                    {
                        // Changing a beam-level value here affects every span. temNoteDict holds
                        // the old beam-level values for quantities that had no span override, so
                        // other spans can keep them as their own overrides below.
                        var temNoteDict = ChangeJzNoteData(upNoteDict, downNoteDict, strList);//获取当前分跨新的标注数据
                        //1.临近分跨是否存在标注，存在则替换临近分跨的标注信息，并获取
                        if (temNoteDict.Count > 0)
                        {
                            // Applies the new beam-level values to all pieces of the beam, only
                            // when some beam-level value changed.
                            upNoteDict.ToList().ForEach(kvp =>
                            {
                                sameNoComplexBeams.ForEach(p => { p.SetParameter(kvp.Key, kvp.Value); });
                            });
                        }
                        // Groups every piece of the numbered beam by span number; the edited span
                        // is one of these groups.
                        var strideNoGroup = sameNoComplexBeams.GroupBy(p => p.GetBeamStrideNo(),
                            (strideNo, beams) => new { StrideNo = strideNo, Beams = beams });
                        //2.刷新邻近分跨的标注
                        foreach (var result in strideNoGroup)
                        {
                            // Set only for other spans, through GetDownNoteDict; the edited span
                            // never creates a tag here because of the span-number test below.
                            bool bExistBottomTag = false;
                            var instanceList = result.Beams.ToList();
                            //支座筋标注
                            var valuePairList = GetZhiZuoJin(instanceList);
                            SortBeams(result.Beams.ToList());
                            Dictionary<string, string> currentNoteDict = new Dictionary<string, string>();
                            // Other spans read their own span values and then pin the old
                            // beam-level values from temNoteDict, so their displayed annotation
                            // does not change; the edited span takes the dictionary changed above.
                            if (result.StrideNo != beamStrideNo)
                            {
                                // Reads this span's own override values from its own pieces, not
                                // from the edited span.
                                currentNoteDict = GetDownNoteDict(ref bExistBottomTag, instanceList);
                                if (temNoteDict.Count > 0)
                                {
                                    temNoteDict.ToList().ForEach(p =>
                                    {
                                        currentNoteDict[p.Key] = p.Value;
                                    });
                                }
                            }
                            else
                            {
                                // The edited span takes the dictionary that ChangeJzNoteData has
                                // already changed.
                                currentNoteDict = downNoteDict;
                            }
                            currentNoteDict.ToList().ForEach(p =>
                            {
                                // Writes every key, so empty values also clear overrides on all
                                // pieces of the span.
                                instanceList.ForEach(q => { q.SetParameter(p.Key, p.Value); });
                            });
                            //判定临近的跨内有没有下部标注，没有则添加
                            if (!bExistBottomTag && result.StrideNo != beamStrideNo)
                            {
                                beamNoteHelper.CreateDownTag(instanceList, currentNoteDict);
                            }
                        }
                    }
                    // Sorting puts the leftmost beam first and the rightmost last, which the
                    // support-bar edits below depend on.
                    currentStrideComplexBeams = SortBeams(currentStrideComplexBeams);
                    //3.支座筋处理
                    if (currentStrideNoteDict["左支座筋"] != form.ZuoZhiZuo)
                    {
                        // The dialog's left value may have come from the previous span through
                        // GetZuoZhiZuo; it is written to this beam only when the user changed it.
                        var leftBeam = currentStrideComplexBeams.First();
                        bool bFreshLeft = false;
                        // A tag is created only when the parameter was empty before, so an
                        // existing support tag is not duplicated.
                        if (string.IsNullOrEmpty(leftBeam.GetParameterString("单梁支座上部纵筋（左）")))
                        {
                            bFreshLeft = true;
                        }
                        // Written after the emptiness check, so bFreshLeft reflects the old value.
                        leftBeam.SetParameter("单梁支座上部纵筋（左）", form.ZuoZhiZuo);
                        //判定临近分跨内的梁是否含有左侧支座筋标注
                        if (bFreshLeft)
                        {
                            beamNoteHelper.CreateLeftTag(leftBeam);
                        }
                    }
                    // Mirrors the left case; the shown right value may come from the next span
                    // through GetYouZhiZuo.
                    if (currentStrideNoteDict["右支座筋"] != form.YouZhiZuo)
                    {
                        // Last piece after sorting, that is, the right end of the span.
                        var rightBeam = currentStrideComplexBeams.Last();
                        bool bFreshRight = false;
                        if (string.IsNullOrEmpty(rightBeam.GetParameterString("单梁支座上部纵筋（右）")))
                        {
                            bFreshRight = true;
                        }
                        rightBeam.SetParameter("单梁支座上部纵筋（右）", form.YouZhiZuo);
                        //判定临近分跨内的梁是否含有右侧支座标注
                        if (bFreshRight)
                        {
                            beamNoteHelper.CreateRightTag(rightBeam);
                        }
                    }
                    // Reached only when every write and tag creation succeeded.
                    transaction.Commit();
                }
                catch
                {
                    // Rolls back every parameter and tag change made since Start, then reports
                    // failure.
                    transaction.RollBack();
                    MessageShow.Show("标注修改失败！");
                    return Result.Failed;
                }
                return Result.Succeeded;
            }
            // A cancelled dialog also returns Succeeded, with nothing written.
            return Result.Succeeded;
        }

        /// <summary>
        /// 修改集中标注
        /// </summary>
        private Result ModifySimpleNote()
        {
            bool bExistTag = false;
            // Throws when the span list is empty; Execute always fills it from the picked beam's
            // own span, so it holds at least that beam.
            FamilyInstance instance = currentStrideComplexBeams[0];
            // Beam-level values are read from the first joined-number piece of the span, not from
            // the picked instance.
            var upNoteDict = GetUpNoteDict(instance);
            // This copy feeds only the display dictionary; the values that get changed are read
            // again further down.
            var downNoteDict = GetDownNoteDict(ref bExistTag);
            // Same PrimaryKey-1 test as in ModifyComplexNote; it chooses between ChangeJzNoteData
            // and ChangeFJzNoteData.
            bool bJoinDown = currentStrideComplexBeams.Exists(p => p.GetElementData<int>(DataEnum.PrimaryKey) == 1);
            // Reused later by GetAppendBeamNo to find the next free serial.
            var beamNoList = GetBeamNoList();
            // Also sorts currentStrideComplexBeams in place, as a side effect.
            var currentStrideNoteDict = GetCurrentStrideNoteDict(upNoteDict, downNoteDict);
            BeamAttributeForm form = new BeamAttributeForm(instance, currentStrideNoteDict, beamNoList);
            if (form.ShowDialog() == DialogResult.OK)//执行对象梁修改、支座筋修改
            {
                // Nothing is written unless at least one of the seven fields differs from what the
                // dialog was given.
                if (form.GuJin != currentStrideNoteDict["箍筋"] ||
                   form.ZuoZhiZuo != currentStrideNoteDict["左支座筋"] ||
                   form.YouZhiZuo != currentStrideNoteDict["右支座筋"] ||
                   form.ZongJin != currentStrideNoteDict["下部纵筋"] ||
                   form.NiuJin != currentStrideNoteDict["构造筋或扭筋"] ||
                   form.TongChangJin != currentStrideNoteDict["通长筋"] ||
                   form.GaoCha != currentStrideNoteDict["高差"])
                {
                    // Spans of the exact "&" number; these are the pieces that get written.
                    var strideNoGroup = sameNoSimpleBeams.GroupBy(p => p.GetBeamStrideNo(),
                        (strideNo, beams) => new { StrideNo = strideNo, Beams = beams });
                    // Spans of the whole joined-number beam; each simple span looks up its
                    // matching group here for its values and support bars.
                    var complexStride = sameNoComplexBeams.GroupBy(p => p.GetBeamStrideNo(),
                        (strideNo, beams) => new { StrideNo = strideNo, Beams = beams });
                    // A fresh dictionary, so the changes below leave downNoteDict, which built the
                    // dialog values, as it was.
                    Dictionary<string, string> currentDownDict = GetDownNoteDict(ref bExistTag);
                    var strList = new List<string>()
                    {
                        form.GuJin, form.NiuJin, form.ZongJin, form.TongChangJin, form.GaoCha
                    };
                    // Stays empty on the ChangeFJzNoteData path, which skips the beam-level write
                    // and the pinning below.
                    Dictionary<string, string> tempBottomDict = new Dictionary<string, string>();
                    // Same split as in ModifyComplexNote: with a span tag present, changes go to
                    // beam-level values and tempBottomDict keeps the old ones for the other spans;
                    // without, they become span overrides.
                    if (bJoinDown)
                    {
                        //执行复合梁判定
                        tempBottomDict = ChangeJzNoteData(upNoteDict, currentDownDict, strList);
                    }
                    else
                    {
                        ChangeFJzNoteData(upNoteDict, currentDownDict, strList);
                    }

                    Transaction transaction = new Transaction(wrapper.Doc, "ModifyNote");
                    transaction.Start();
                    try
                    {
                        // Unlike ModifyComplexNote, new beam-level values go only to the pieces
                        // with the exact "&" number.
                        if (tempBottomDict.Count > 0)
                        {
                            upNoteDict.ToList().ForEach(kvp =>
                            {
                                sameNoSimpleBeams.ForEach(p => { p.SetParameter(kvp.Key, kvp.Value); });
                            });
                        }
                        //1.改标注
                        foreach (var result in strideNoGroup)
                        {
                            //判定当前分跨是否在复合梁内
                            var complexResult = complexStride.ToList().Find(p => p.StrideNo == result.StrideNo);
                            // Every simple-number span is assumed to have a matching
                            // complex-number span; Find returns null otherwise.
                            var complexBeams = complexResult.Beams.ToList();
                            //支座筋标注
                            var valuePairList = GetZhiZuoJin(complexBeams);
                            var beamInstanceList = result.Beams.ToList();
                            // The support values go onto the first and last of these pieces, that
                            // is, the ends of the simple span.
                            var sortedBeams = SortBeams(beamInstanceList);

                            Dictionary<string, string> currentDict = new Dictionary<string, string>();
                            // For spans other than the edited one, their own span values plus the
                            // pinned old beam-level values are written; the edited span uses the
                            // changed dictionary and the new support-bar values.
                            if (result.StrideNo != beamStrideNo)
                            {
                                // The span's own values come from the joined-number group, while
                                // they are written to the simple group's pieces.
                                currentDict = GetDownNoteDict(ref bExistTag, complexBeams);
                                if (tempBottomDict.Count > 0)
                                {
                                    tempBottomDict.ToList().ForEach(p => { currentDict[p.Key] = p.Value; });
                                }
                            }
                            else
                            {
                                currentDict = currentDownDict;
                                //2.更改左右支座
                                if (currentStrideNoteDict["左支座筋"] != form.ZuoZhiZuo)
                                {
                                    // Only a changed dialog value replaces the stored one;
                                    // otherwise the value found in the span is written back as it
                                    // was.
                                    valuePairList[0] = form.ZuoZhiZuo;
                                }
                                if (currentStrideNoteDict["右支座筋"] != form.YouZhiZuo)
                                {
                                    valuePairList[1] = form.YouZhiZuo;
                                }
                            }
                            //3.更新EnityData存储
                            if (!string.IsNullOrEmpty(valuePairList[0]))
                            {
                                // A left tag is created whenever the value is non-empty, whether
                                // or not it changed.
                                sortedBeams[0].SetParameter("单梁支座上部纵筋（左）", valuePairList[0]);
                                beamNoteHelper.CreateLeftTag(sortedBeams[0]);
                            }
                            if (!string.IsNullOrEmpty(valuePairList[1]))
                            {
                                // Right end of the simple span after sorting.
                                var rightInstance = sortedBeams.Last();
                                rightInstance.SetParameter("单梁支座上部纵筋（右）", valuePairList[1]);
                                beamNoteHelper.CreateRightTag(rightInstance);
                            }

                            // Set when any value is non-empty, for example when only the stirrup
                            // override holds text; a span with all five empty gets no down tag.
                            bool bExistNoCategroy = false;
                            // A bottom tag is created only when the span holds at least one
                            // non-empty span value.
                            if ((currentDict.Values.ToList()).Exists(p => !string.IsNullOrEmpty(p)))
                            {
                                bExistNoCategroy = true;
                            }
                            //判定当前分跨是否有下部标注
                            if (bExistNoCategroy)
                            {
                                // The tag is built on the simple span's pieces but uses the values
                                // gathered for the matching joined-number span.
                                beamNoteHelper.CreateDownTag(result.Beams.ToList(), currentDict);
                            }
                        }
                        //4.更改梁编号
                        var beamInstance = currentStrideSimpleBeams.Find(p => p.GetElementData<int>(DataEnum.PrimaryKey) == 1);
                        if (beamInstance != null)//梁编号的修改
                        {
                            // The tag to delete is the one whose tagged host element id equals the
                            // piece's id.
                            var allIndTag = wrapper.Doc.GetElements<IndependentTag>();
                            var tagFind = allIndTag.Find(p => p.TaggedElementId.HostElementId.IntegerValue == beamInstance.Id.IntegerValue);
                            // The old number tag is deleted before the renumbered beam gets a new one.
                            wrapper.Doc.DeleteVer(tagFind);
                            // Repeats the "&" test on beamNo, which is the value the simple path
                            // was chosen by.
                            if (beamNo.Contains("&"))
                            {
                                // Only the part before the first "&" is used to pick the next
                                // serial.
                                beamNo = beamNo.Split('&')[0];
                            }
                            // Example: beamNo "KL3" and numbers "KL1", "KL3", "L2" on the floor;
                            // the prefix "KL" matches serials 1 and 3, so the result is 4.
                            var beamSerialNo = GetAppendBeamNo(beamNo, beamNoList);
                            // The beam code of this piece plus the new serial, for example "KL"
                            // and 4 giving "KL4".
                            var newBeamNo = beamInstance.GetParameterString("梁编号") + beamSerialNo;
                            // Every piece of the exact-number group gets the same serial and
                            // BeamNo data, so they stay one group under the new number.
                            sameNoSimpleBeams.ForEach(p =>
                            {
                                p.SetParameter("梁序号", beamSerialNo.ToString());
                                p.SetElementData<string>(DataEnum.BeamNo, newBeamNo);
                            });
                            // The new number tag is placed on the same piece whose old tag was
                            // deleted.
                            beamNoteHelper.CreateUpTag(beamInstance, RelationOptionEnum.RightUp);
                        }

                        // Commits the annotation writes and the renumbering together.
                        transaction.Commit();
                    }
                    catch
                    {
                        // Rolls back every write, tag deletion and tag creation of this edit.
                        transaction.RollBack();
                        MessageShow.Show("标注修改失败!");
                        return Result.Failed;
                    }
                }
            }
            // Also reached when the dialog is cancelled or no field changed; then nothing is
            // written.
            return Result.Succeeded;
        }

        /// <summary>
        /// 获取对象梁分跨的标注状态
        /// </summary>
        private Dictionary<string, string> GetCurrentStrideNoteDict(Dictionary<string, string> upNoteDict,
            Dictionary<string, string> downNoteDict)
        {
            // The sorted list is stored back in the field, so later First and Last calls on it see
            // left-to-right order.
            currentStrideComplexBeams = SortBeams(currentStrideComplexBeams);
            var leftBeam = currentStrideComplexBeams.First();
            var rightBeam = currentStrideComplexBeams.Last();
            // Falls back to the previous span's values when this beam has no left support bar.
            string zuoZhiZuo = GetZuoZhiZuo(leftBeam);
            string youZhiZuo = GetYouZhiZuo(rightBeam);
            // For each quantity a non-empty span override wins over the beam-level value; for
            // example an empty span stirrup with a beam stirrup of "A" shows "A". These keys are
            // the ones both Modify methods compare the form against.
            return new Dictionary<string, string>()
            {
                {"左支座筋",zuoZhiZuo},
                {"右支座筋",youZhiZuo},
                {"下部纵筋",!string.IsNullOrEmpty(downNoteDict["单梁下部纵筋"])?downNoteDict["单梁下部纵筋"]:upNoteDict["梁下部纵筋"] },
                {"箍筋",!string.IsNullOrEmpty(downNoteDict["单梁箍筋"])?downNoteDict["单梁箍筋"]:upNoteDict["梁箍筋"] },
                {"通长筋",!string.IsNullOrEmpty(downNoteDict["单梁上部通长筋或架立筋"])?downNoteDict["单梁上部通长筋或架立筋"]:upNoteDict["梁上部通长筋或架立筋"] },
                {"构造筋或扭筋",!string.IsNullOrEmpty(downNoteDict["单梁构造筋或扭筋"])?downNoteDict["单梁构造筋或扭筋"]:upNoteDict["梁纵向构造筋或扭筋"] },
                {"高差",!string.IsNullOrEmpty(downNoteDict["单梁顶面标高高差"])?downNoteDict["单梁顶面标高高差"]:upNoteDict["梁顶面标高高差"] }
            };
        }

        /// <summary>
        /// 当对象梁设有分跨标注时，有间距的下部标注与分跨标注不在同一个Tag归属，因而要分别获取
        /// </summary>
        /// <param name="currentStrideDownNoteDict">下部已存在的标注</param>
        /// <param name="strList">标注修改后的数值</param>
        /// <param name="upNoteDict">上部获取到的标注</param>
        /// <returns>返回等间距标注</returns>
        private Dictionary<string, string> ChangeJzNoteData(Dictionary<string, string> upNoteDict,
            Dictionary<string, string> currentStrideDownNoteDict,
            List<string> strList)
        {
            // Collects, under span-parameter keys, the old beam-level values that this call
            // replaces in upNoteDict.
            Dictionary<string, string> temNoteDict = new Dictionary<string, string>();

            // Index i pairs downParams[i], upParams[i] and strList[i]; all three hold five entries
            // in the same order.
            for (int i = 0; i < downParams.Length; i++)
            {
                // Quantity with an override: override "A", beam "B", new "B" clears the override
                // so the span shows the beam value; new "C" makes "C" the override; new "A"
                // changes nothing.
                if (!string.IsNullOrEmpty(currentStrideDownNoteDict[downParams[i]]))
                {
                    if (strList[i] != currentStrideDownNoteDict[downParams[i]])
                    {
                        if (strList[i] != upNoteDict[upParams[i]])
                        {
                            currentStrideDownNoteDict[downParams[i]] = strList[i];
                        }
                        else
                        {
                            currentStrideDownNoteDict[downParams[i]] = string.Empty;
                        }
                    }
                }
                else
                {
                    // Quantity without an override: beam "B" and new "C" set the beam value to "C"
                    // and record "B" in temNoteDict; new "B" changes nothing.
                    if (strList[i] != upNoteDict[upParams[i]])
                    {
                        // Each downParams name occurs once, so Add never meets a duplicate key
                        // within one call.
                        temNoteDict.Add(downParams[i], upNoteDict[upParams[i]]);
                        upNoteDict[upParams[i]] = strList[i];
                    }
                }
            }
            // Empty when no beam-level value changed; callers test Count to decide whether to
            // write beam values and pin old ones.
            return temNoteDict;
        }

        /// <summary>
        /// 当对象梁分跨未设置的标注时，所有的标注都属于一个Tag即属于集中标注
        /// </summary>
        private void ChangeFJzNoteData(Dictionary<string, string> upNoteDict,
            Dictionary<string, string> currentStrideDownNoteDict,
            List<string> strList)
        {
            // Never changes upNoteDict; every difference ends up as a span override, and an
            // override equal to the beam value is cleared.
            for (int i = 0; i < downParams.Length; i++)
            {
                // No override: beam "B" and new "C" give override "C"; new "B" leaves it empty.
                if (string.IsNullOrEmpty(currentStrideDownNoteDict[downParams[i]]))
                {
                    if (upNoteDict[upParams[i]] != strList[i])
                    {
                        currentStrideDownNoteDict[downParams[i]] = strList[i];
                    }
                }
                else
                {
                    // Existing override "A": new "B" equal to the beam value clears it; new "C"
                    // replaces it; new "A" leaves it.
                    if (currentStrideDownNoteDict[downParams[i]] != strList[i])
                    {
                        if (strList[i] == upNoteDict[upParams[i]])
                        {
                            currentStrideDownNoteDict[downParams[i]] = string.Empty;
                        }
                        else
                        {
                            currentStrideDownNoteDict[downParams[i]] = strList[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据梁的排列方向对梁的顺序进行排序
        /// </summary>
        private List<FamilyInstance> SortBeams(List<FamilyInstance> beamList)
        {
            // The two lists only count how many beams have straight and arc location curves, to
            // choose an ordering below.
            var lineList = beamList.FindAll(p => p.GetLocationCurve() is Line);
            var arcList = beamList.FindAll(p => p.GetLocationCurve() is Arc);
            // Start points in the same order as beamList.
            var xyzList = new List<XYZ>();
            beamList.ForEach(beamPair =>
            {
                xyzList.Add(beamPair.GetLocationCurve().StartPoint());
            });
            var currentArr = new List<FamilyInstance>();
            // When all beams are straight, the start points are sorted and each beam is added when
            // its start point equals a sorted point.
            if (lineList.Count == beamList.Count)
            {
                xyzList.Sort(new XYZComparer());
                foreach (var xyz in xyzList)
                {
                    foreach (var instance in beamList)
                    {
                        if (instance.GetLocationCurve().StartPoint().IsEqual(xyz))
                        {
                            currentArr.Add(instance);
                        }
                    }
                }
            }
            else if (arcList.Count == beamList.Count)
            {
                // For all-arc lists currentArr stays empty here, so the fallback below orders
                // them.
                var xMin = xyzList.Min(p => p.X);
                var xyzFind = xyzList.FindAll(p => p.X == xMin);
            }
            // Mixed lists, all-arc lists and empty input all end up in this ordering by start
            // point with the same comparer.
            if (currentArr.Count == 0)
            {
                currentArr = beamList.OrderBy(p => p.GetLocationCurve().StartPoint(), new XYZComparer()).ToList();
            }
            return currentArr;
        }

        /// <summary>
        /// 获取梁的集中标注
        /// </summary>
        private Dictionary<string, string> GetUpNoteDict(FamilyInstance instance)
        {
            // One entry for each upParams name, so later lookups by any beam-level key find a
            // value, possibly empty.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            upParams.ToList().ForEach(p =>
            {
                dict.Add(p, instance.GetParameterString(p));
            });
            return dict;
        }

        /// <summary>
        /// 获取梁的独立标注
        /// </summary>
        private Dictionary<string, string> GetDownNoteDict(ref bool bExistTag, List<FamilyInstance> beamList = null)
        {
            // Without a list argument, the current span of the picked beam is read.
            if (beamList == null)
            {
                beamList = currentStrideComplexBeams;
            }
            // The first piece with any non-empty span parameter supplies all five values; pieces
            // after it are not read.
            var middleBeam = beamList.Find(p => downParams.ToList().Exists(q => !string.IsNullOrEmpty(p.GetParameterString(q))));
            Dictionary<string, string> dict = new Dictionary<string, string>();
            if (middleBeam != null)
            {
                bExistTag = true;
                downParams.ToList().ForEach(p =>
                {
                    dict.Add(p, middleBeam.GetParameterString(p));
                });
            }
            else
            {
                // With no such piece, five empty entries keep every downParams key present for the
                // indexers in the change methods.
                downParams.ToList().ForEach(p =>
                {
                    dict.Add(p, string.Empty);
                });
            }

            return dict;
        }

        /// <summary>
        /// 查找当天跨上部左侧支座筋(不存在时查找临近的梁上部支座筋或者架立筋)
        /// </summary>
        private string GetZuoZhiZuo(FamilyInstance instance)
        {
            // The beam's own left support value wins; neighbours are read only when it is empty.
            var zuoZhiZuo = instance.GetParameterString("单梁支座上部纵筋（左）");
            if (string.IsNullOrEmpty(zuoZhiZuo))
            {
                // Neighbours are matched by the joined code and serial, compared with GetBeamNo.
                var beamNo = instance.GetParameterString("梁编号") + instance.GetParameterString("梁序号");
                var beamStrideNo = instance.GetBeamStrideNo();
                // Span "1" has no previous span; other span numbers must parse as integers.
                if (!string.IsNullOrEmpty(beamStrideNo) && beamStrideNo != "1")
                {
                    var allInstances = currentFloorBeams;
                    // For example, span "3" searches the pieces of span "2".
                    int preStrideNo = int.Parse(beamStrideNo) - 1;
                    var preStrideInstances = allInstances.FindAll(p =>
                        p.GetBeamNo() == beamNo && p.GetBeamStrideNo() == preStrideNo.ToString());
                    // Prefers the previous span's right support bar and falls back to its through
                    // bar.
                    var innerInstance = preStrideInstances.Find(p => !string.IsNullOrEmpty(p.GetParameterString("单梁支座上部纵筋（右）")));
                    if (innerInstance != null)
                    {
                        return innerInstance.GetParameterString("单梁支座上部纵筋（右）");
                    }
                    else
                    {
                        innerInstance = preStrideInstances.Find(p => !string.IsNullOrEmpty(p.GetParameterString("单梁上部通长筋或架立筋")));
                        if (innerInstance != null)
                        {
                            return innerInstance.GetParameterString("单梁上部通长筋或架立筋");
                        }
                    }
                }
            }
            // Empty when neither this beam nor the previous span supplies a value.
            return zuoZhiZuo;
        }

        /// <summary>
        /// 查找当天跨上部右侧支座筋（不存在时查找临近的梁上部支座筋或者架立筋）
        /// </summary>
        private string GetYouZhiZuo(FamilyInstance instance)
        {
            var youZhiZuo = instance.GetParameterString("单梁支座上部纵筋（右）");
            // The beam's total span count; a beam in the last span has no next span to read.
            string totalStride = instance.GetParameterString("梁跨数");
            if (string.IsNullOrEmpty(youZhiZuo))
            {
                var beamNo = instance.GetParameterString("梁编号") + instance.GetParameterString("梁序号");
                var beamStrideNo = instance.GetBeamStrideNo();
                if (!string.IsNullOrEmpty(beamStrideNo) && beamStrideNo != totalStride)
                {
                    // Reads the floor beams again rather than using currentFloorBeams.
                    var allInstances = beamNoteHelper.GetCurrentFloorBeams(instance);
                    // For example, span "2" of "3" searches the pieces of span "3".
                    int nextStrideNo = int.Parse(beamStrideNo) + 1;
                    var nextStrideInstances = allInstances.FindAll(p =>
                        p.GetBeamNo() == beamNo && p.GetBeamStrideNo() == nextStrideNo.ToString());
                    // Prefers the next span's left support bar and falls back to its through bar.
                    var innerInstance = nextStrideInstances.Find(p => !string.IsNullOrEmpty(p.GetParameterString("单梁支座上部纵筋（左）")));
                    if (innerInstance != null)
                    {
                        return innerInstance.GetParameterString("单梁支座上部纵筋（左）");
                    }
                    else
                    {
                        innerInstance = nextStrideInstances.Find(p => !string.IsNullOrEmpty(p.GetParameterString("单梁上部通长筋或架立筋")));
                        if (innerInstance != null)
                        {
                            return innerInstance.GetParameterString("单梁上部通长筋或架立筋");
                        }
                    }
                }
            }
            return youZhiZuo;
        }

        /// <summary>
        /// 查找重复梁中是否有支座筋注写
        /// </summary>
        private List<string> GetZhiZuoJin(List<FamilyInstance> instanceList)
        {
            // Left and right are found independently, so the two values may come from different
            // pieces.
            var leftInstance = instanceList.Find(p => !string.IsNullOrEmpty(p.GetParameterString("单梁支座上部纵筋（左）")));
            var rightInstance = instanceList.Find(p => !string.IsNullOrEmpty(p.GetParameterString("单梁支座上部纵筋（右）")));
            var zhiZuoDict = new Dictionary<string, string>();
            string zuoZuoZhiZuo = leftInstance == null ? string.Empty : leftInstance.GetParameterString("单梁支座上部纵筋（左）");
            string youZhiZuo = rightInstance == null ? string.Empty : rightInstance.GetParameterString("单梁支座上部纵筋（右）");
            zhiZuoDict.Add("单梁支座上部纵筋（左）", zuoZuoZhiZuo);
            zhiZuoDict.Add("单梁支座上部纵筋（右）", youZhiZuo);
            // Index 0 is the left value and index 1 the right; ModifySimpleNote indexes the result
            // this way.
            return new List<string>() { zuoZuoZhiZuo, youZhiZuo };
        }

        /// <summary>
        /// 获取梁的编号列表
        /// </summary>
        private List<string> GetBeamNoList()
        {
            // Distinct joined code-plus-serial strings of every floor beam, in the order first
            // met.
            List<string> beamNoList = new List<string>();
            foreach (var item in currentFloorBeams)
            {
                string beamNo = item.GetParameterString("梁编号") + item.GetParameterString("梁序号");
                if (!beamNoList.Contains(beamNo))
                {
                    beamNoList.Add(beamNo);
                }
            }
            return beamNoList;
        }

        /// <summary>
        /// 根据梁编号相似性查找追加的梁编号序号
        /// </summary>
        private int GetAppendBeamNo(string beamNo, List<string> beamNoList)
        {
            // Matches the first run of non-digits, for example "KL" in "KL3".
            var patternComomon = @"\D+";
            var regexComomon = new Regex(patternComomon);
            // Matches the first run of digits, for example "3" in "KL3".
            var patternNo = @"\d+";
            List<int> sameNameNos = new List<int>();
            var regexNo = new Regex(patternNo);
            // A number made only of digits has no prefix, so nothing is collected and 0 is
            // returned.
            if (regexComomon.IsMatch(beamNo))// 梁编号如框梁ZKL1
            {
                var common = regexComomon.Match(beamNo).Value;
                foreach (var item in beamNoList)
                {
                    var match = regexNo.Match(item);
                    // Each listed number counts only when its first non-digit run equals the
                    // prefix and it contains digits.
                    if (regexComomon.Match(item).Value == common && match.Success)
                    {
                        sameNameNos.Add(int.Parse(match.Value));
                    }
                }
            }
            if (sameNameNos.Count > 0)
            {
                // One more than the highest serial already used with that prefix.
                return sameNameNos.Max() + 1;
            }
            // No other number shares the prefix, so the serial falls back to 0.
            return 0;

        }
    }
}
