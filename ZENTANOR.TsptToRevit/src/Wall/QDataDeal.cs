/*
 * Turns grouped drawing entities from the layer "分布筋文字" into Revit wall-data detail instances,
 * each with a rotated tag, and redraws every group that doesn't fit the label pattern.
 * GetQLabelText sorts the entity groups into labels and leftovers, and CreateQPlan consumes both
 * lists in order. CreateQPlan works in one transaction: first it places and tags one instance per
 * label, then it recreates each leftover entity. The base class supplies the shared drawing and
 * document wrappers, the progress form, the cancel flag and the helpers GetDimTxtInfo and
 * CreatTddEntity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.TsptInterfaceWrap;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.TsptEntityData.DatabaseServices;
using ZENTANOR.DotNetDll.Geometry;
using ZENTANOR.RevitBaseDll.Extends;
using System.IO;
using Autodesk.Revit.Creation;
using ZENTANOR.DotNetDll;
using System.Windows.Forms;

namespace ZENTANOR.TsptToRevit.Wall
{
    /// <summary>
    /// 墙身数据处理单元
    /// </summary>
    public class QDataDeal : TsptBaseDeal
    {
        /// <summary>
        /// Keeps no state of its own; both wrappers go to the base class, which exposes them as
        /// dwgWrapp and rvtWrapp.
        /// </summary>
        public QDataDeal(DwgMgdbWrapp wrappDwg, ExternalDataWrapper wrappRvt)
            : base(wrappDwg, wrappRvt)
        { 
        }
        /// <summary>
        /// 获取墙身标注
        /// </summary>
        public List<QLabelText> GetQLabelText(out List<TddEntity> listOther)
        {
            // The out list is assigned before any work, so the caller always gets a non-null list,
            // even when the layer yields no groups.
            listOther = new List<TddEntity>();
            List<QLabelText> list = new List<QLabelText>();
            List<TddEntity> tddEnts = dwgWrapp.GetTddEntityLayer("分布筋文字");
            // Groups the layer's entities with TddLine as the grouping type, so each group is
            // expected to hold one lead line together with its text rows.
            List<List<TddEntity>> polyGroups = dwgWrapp.GetTddEntityGroup(tddEnts, typeof(TddLine));
            foreach (List<TddEntity> ents in polyGroups)
            {
                // Only groups of 2 or 4 entities become labels. A group of 3, or of any other
                // size, is passed back as a leftover for CreateQPlan to redraw as plain entities.
                switch (ents.Count)
                {
                    case 2:
                    case 4:
                        QLabelText label = new QLabelText();
                        // Position decides the role: the first entity is read as the lead line and
                        // the rest as text rows. An 'as' cast yields null when the type differs,
                        // and CreateQPlan checks those nulls.
                        label.LeadLine = ents[0] as TddLine;
                        label.QRowText1 = ents[1] as TddText;
                        if (ents.Count == 4)
                        {
                            label.QRowText2 = ents[2] as TddText;
                            label.QRowText3 = ents[3] as TddText;
                        }
                        list.Add(label);
                        break;
                    case 3:
                    default:
                        listOther.AddRange(ents);
                        break;
                }
            }
            return list;
        }
        /// <summary>
        /// 生成墙身信息、表格
        /// </summary>
        public void CreateQPlan()
        {
            List<TddEntity> listOther = new List<TddEntity>();
            // The labels and leftovers come from a single pass over the layer, so the two lists
            // never share a group.
            List<QLabelText> list = GetQLabelText(out listOther);
            // One transaction spans both the tagging loop and the leftover loop. Commit runs only
            // after both finish, and any exception rolls everything back.
            Transaction ts = new Transaction(rvtWrapp.Doc, Guid.NewGuid().ToString());
            ts.Start();
            string rfaSymbol = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙标注\墙身数据.rfa");
            // The data family is loaded once and reused for every label's instance.
            FamilySymbol symbol = rvtWrapp.Doc.LoadFamilySymbolExt(rfaSymbol, BuiltInCategory.OST_DetailComponents, "");
            try
            {
                NewProgressForm(list.Count, "正在生成墙身标注，请稍候...");
                foreach (QLabelText label in list)
                {
                    // Cancelling stops the loop but still reaches the commit, so instances created
                    // before the cancel are kept.
                    if (m_Cancel == true) { break; }
                    if (label.LeadLine == null) { continue; }
                    Line line = label.LeadLine.GetLine();
                    XYZ startPoint = line.StartPoint();
                    XYZ middlePoint = line.MiddlePoint();
                    // The instance goes at the lead line's start point in the active view, while
                    // the tag is placed later at a computed location.
                    FamilyInstance inst = rvtWrapp.DocCreater.NewFamilyInstance(startPoint, symbol, rvtWrapp.ActiveView);
                    if (inst == null) { m_ProgressForm.UpdateProgressBar(); continue; }

                    List<TddText> handles = new List<TddText>();
                    if (label.QRowText1 != null)
                    {
                        // Split always returns at least one element, so the wall code is the text
                        // before the first hyphen, or the whole string if there is none.
                        string[] codeParts = label.QRowText1.TextString.Split('-');
                        if (codeParts.Length > 0) { inst.SetParameter("墙身代号", codeParts[0]); }
                        // The first three numeric items in the first row fill, in order, the
                        // parameters for sequence number, distributed-rebar row count and wall
                        // thickness. Any missing items leave those parameters unset.
                        string[] numbers = label.QRowText1.TextString.GetNumberItem();
                        if (numbers.Length > 0) { inst.SetParameter("墙身序号", numbers[0]); }
                        if (numbers.Length > 1) { inst.SetParameter("墙身分布筋排数", numbers[1]); }
                        if (numbers.Length > 2) { inst.SetParameter("墙身厚", numbers[2]); }
                        handles.Add(label.QRowText1);
                    }
                    // The tie-bar parameter is always written as empty, whatever text the label
                    // holds.
                    inst.SetParameter("墙身拉筋", "");

                    string hor = "";
                    if (label.QRowText2 != null)
                    {
                        // The row's literal prefix is removed and the result trimmed, so only the
                        // rebar specification is stored.
                        hor = label.QRowText2.TextString.Replace("水平", "").Trim();
                        handles.Add(label.QRowText2);
                        inst.SetParameter("墙身水平筋", hor);
                    }
                    string ver = "";
                    if (label.QRowText3 != null)
                    {
                        ver = label.QRowText3.TextString.Replace("竖向", "").Trim();
                        handles.Add(label.QRowText3);
                        inst.SetParameter("墙身竖向筋", ver);
                    }
                    // The handles hold every text row present, and they feed the tag layout; a
                    // label with no text gets an instance but no tag.
                    if (handles.Count == 0) { continue; }

                    // The helper returns the tag's insert point, the rotation suffix used to pick
                    // the tag family file, two text lengths and the quadrant where the text sits
                    // relative to the lead line.
                    DimTextRotateInfo info = GetDimTxtInfo(label.LeadLine, handles, true);
                    middlePoint = info.DimInsertLoc;
                    // The tag family file is chosen by rotation: the angle value is appended to
                    // the base name, so each angle needs its own .rfa file in that folder.
                    string rfaDim = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙标注\墙身标注" + info.RfaRotateAngle + ".rfa");
                    double top_len = info.TextHighLen;
                    double bottom_len = info.TextLeadLen;
                    Dictionary<string, Object> dicPara = new Dictionary<string, Object>();

                    // Each quadrant sets exactly one of the eight position flags to 1. With more
                    // than one text row the 集中标 flag for that quadrant is chosen, otherwise the
                    // 原位标 flag. Top quadrants pass top_len to 上L and bottom_len to 下L, and bottom
                    // quadrants swap them. A filled dictionary holds 12 entries.
                    switch (info.DimRelation)
                    {
                        case RelationOptions.TopRight:
                            if (handles.Count > 1)
                            {
                                dicPara.Add("集中标上右", 1);
                                dicPara.Add("集中标上左", 0);
                                dicPara.Add("集中标下左", 0);
                                dicPara.Add("集中标下右", 0);
                                dicPara.Add("原位标上右", 0);
                                dicPara.Add("原位标上左", 0);
                                dicPara.Add("原位标下左", 0);
                                dicPara.Add("原位标下右", 0);
                            }
                            else
                            {
                                dicPara.Add("集中标上右", 0);
                                dicPara.Add("集中标上左", 0);
                                dicPara.Add("集中标下左", 0);
                                dicPara.Add("集中标下右", 0);
                                dicPara.Add("原位标上右", 1);
                                dicPara.Add("原位标上左", 0);
                                dicPara.Add("原位标下左", 0);
                                dicPara.Add("原位标下右", 0);
                            }
                            dicPara.Add("上引线L", 1);
                            dicPara.Add("下引线L", 1);
                            dicPara.Add("上L", top_len);
                            dicPara.Add("下L", bottom_len);
                            break;
                        case RelationOptions.BottomRight:
                            if (handles.Count > 1)
                            {
                                dicPara.Add("集中标上右", 0);
                                dicPara.Add("集中标上左", 0);
                                dicPara.Add("集中标下左", 0);
                                dicPara.Add("集中标下右", 1);
                                dicPara.Add("原位标上右", 0);
                                dicPara.Add("原位标上左", 0);
                                dicPara.Add("原位标下左", 0);
                                dicPara.Add("原位标下右", 0);
                            }
                            else
                            {
                                dicPara.Add("集中标上右", 0);
                                dicPara.Add("集中标上左", 0);
                                dicPara.Add("集中标下左", 0);
                                dicPara.Add("集中标下右", 0);
                                dicPara.Add("原位标上右", 0);
                                dicPara.Add("原位标上左", 0);
                                dicPara.Add("原位标下左", 0);
                                dicPara.Add("原位标下右", 1);
                            }
                            dicPara.Add("上引线L", 1);
                            dicPara.Add("下引线L", 1);
                            dicPara.Add("上L", bottom_len);
                            dicPara.Add("下L", top_len);
                            break;
                        case RelationOptions.TopLeft:
                            if (handles.Count > 1)
                            {
                                dicPara.Add("集中标上右", 0);
                                dicPara.Add("集中标上左", 1);
                                dicPara.Add("集中标下左", 0);
                                dicPara.Add("集中标下右", 0);
                                dicPara.Add("原位标上右", 0);
                                dicPara.Add("原位标上左", 0);
                                dicPara.Add("原位标下左", 0);
                                dicPara.Add("原位标下右", 0);
                            }
                            else
                            {
                                dicPara.Add("集中标上右", 0);
                                dicPara.Add("集中标上左", 0);
                                dicPara.Add("集中标下左", 0);
                                dicPara.Add("集中标下右", 0);
                                dicPara.Add("原位标上右", 0);
                                dicPara.Add("原位标上左", 1);
                                dicPara.Add("原位标下左", 0);
                                dicPara.Add("原位标下右", 0);
                            }
                            dicPara.Add("上引线L", 1);
                            dicPara.Add("下引线L", 1);
                            dicPara.Add("上L", top_len);
                            dicPara.Add("下L", bottom_len);
                            break;
                        case RelationOptions.BottomLeft:
                            if (handles.Count > 1)
                            {
                                dicPara.Add("集中标上右", 0);
                                dicPara.Add("集中标上左", 0);
                                dicPara.Add("集中标下左", 1);
                                dicPara.Add("集中标下右", 0);
                                dicPara.Add("原位标上右", 0);
                                dicPara.Add("原位标上左", 0);
                                dicPara.Add("原位标下左", 0);
                                dicPara.Add("原位标下右", 0);
                            }
                            else
                            {
                                dicPara.Add("集中标上右", 0);
                                dicPara.Add("集中标上左", 0);
                                dicPara.Add("集中标下左", 0);
                                dicPara.Add("集中标下右", 0);
                                dicPara.Add("原位标上右", 0);
                                dicPara.Add("原位标上左", 0);
                                dicPara.Add("原位标下左", 1);
                                dicPara.Add("原位标下右", 0);
                            }
                            dicPara.Add("上引线L", 1);
                            dicPara.Add("下引线L", 1);
                            dicPara.Add("上L", bottom_len);
                            dicPara.Add("下L", top_len);
                            break;
                        // An unmatched relation leaves the dictionary empty, and the size check
                        // below then skips this label.
                        default: break;
                    }

                    // A populated dictionary has 12 entries, so the count test only filters out
                    // the unmatched-relation case.
                    if (rfaDim == "" || dicPara.Count < 8) { continue; }
                    // The category is cast from a raw integer, and dicPara is passed to the loader
                    // along with the path of the rotated tag family.
                    FamilySymbol tag = rvtWrapp.Doc.LoadFamilySymbolExt(rfaDim, (BuiltInCategory)(-2005028), dicPara);
                    // The tag is created by category on the new instance at the computed insert
                    // point, then switched to the loaded type so the rotation and flags apply.
                    IndependentTag tagIns = rvtWrapp.DocCreater.NewTag(rvtWrapp.Doc.ActiveView, inst, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, middlePoint);
                    if (tagIns != null) { tagIns.ChangeTypeId(tag.Id); }
                    m_ProgressForm.UpdateProgressBar();
                }
                m_ProgressForm.CloseForm();

                // Second phase: each group that didn't become a label is recreated in Revit
                // through the base helper, in the same transaction.
                NewProgressForm(listOther.Count, "正在生成墙身表格，请稍候...");
                foreach (TddEntity ent in listOther)
                {
                    if (m_Cancel == true) { break; }
                    CreatTddEntity(ent);
                    m_ProgressForm.UpdateProgressBar();
                }
                m_ProgressForm.CloseForm();
                ts.Commit();
            }
            catch (Exception ex)
            {
                // The progress form is closed before the message is shown, and the rollback
                // discards everything created in both phases.
                m_ProgressForm.CloseForm();
                MessageShow.Show(ex.Message + ex.StackTrace);
                ts.RollBack();
            }
        }
    }
}
