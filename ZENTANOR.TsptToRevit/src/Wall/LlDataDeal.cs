/*
 * Turns wall-beam annotation drawn in a DWG into Revit detail items and tags inside one
 * transaction. GetLlLabelText reads the "连梁文字" layer, groups its entities around lines, and keeps
 * groups of two, four or five entities as LlLabelText records. It returns the remaining groups
 * separately. CreateLlPlan places one "墙梁数据.rfa" detail instance per record and copies the parsed
 * text into its parameters. It then tags the instance with a tag family whose flags and leader
 * lengths come from GetDimTxtInfo, and finally recreates the leftover groups and the "门" layer
 * entities before the single commit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.TsptEntityData.DatabaseServices;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll.Geometry;
using ZENTANOR.DotNetDll;
using ZENTANOR.TsptInterfaceWrap;

namespace ZENTANOR.TsptToRevit.Wall
{
    /// <summary>
    /// Works through dwgWrapp, rvtWrapp, m_ProgressForm and m_Cancel from TsptBaseDeal;
    /// CreateLlPlan is the entry point and calls the other two methods.
    /// </summary>
    public class LlDataDeal : TsptBaseDeal
    {
        public LlDataDeal(TsptInterfaceWrap.DwgMgdbWrapp wrappDwg,
            RevitBaseDll.Extends.ExternalDataWrapper wrappRvt)
            : base(wrappDwg, wrappRvt)
        {

        }

        /// <summary>
        /// Each group is read by position: the first entity is the leader line and the following
        /// ones are the text rows in order, so a group of four gives LeadLine plus LRowText1 to
        /// LRowText3. The as casts leave a property null when the entity at that position has
        /// another type, and CreateLlPlan checks each property for null before using it.
        /// </summary>
        public List<LlLabelText> GetLlLabelText(out List<TddEntity> listOther)
        {
            listOther = new List<TddEntity>();
            List<LlLabelText> returnValue = new List<LlLabelText>();
            List<TddEntity> list = dwgWrapp.GetTddEntityLayer("连梁文字");
            // Grouping is keyed on TddLine, which is why position 0 of every group is read as the
            // leader line.
            List<List<TddEntity>> llRow = dwgWrapp.GetTddEntityGroup(list, typeof(TddLine));
            foreach (List<TddEntity> lt in llRow)
            {
                LlLabelText llTitle = new LlLabelText();
                switch (lt.Count)
                {
                    case 2:
                        llTitle.LeadLine = lt[0] as TddLine;
                        llTitle.LRowText1 = lt[1] as TddText;
                        returnValue.Add(llTitle);
                        break;
                    case 4:
                    case 5:
                        llTitle.LeadLine = lt[0] as TddLine;
                        llTitle.LRowText1 = lt[1] as TddText;
                        llTitle.LRowText2 = lt[2] as TddText;
                        llTitle.LRowText3 = lt[3] as TddText;
                        if (lt.Count == 5)
                        {
                            llTitle.LRowText4 = lt[4] as TddText;
                        }
                        returnValue.Add(llTitle);
                        break;
                    // A three-entity group is not treated as a label; like every count other than
                    // 2, 4 or 5, its entities go to listOther and CreateLlPlan recreates them one
                    // by one.
                    case 3:
                    default:
                        listOther.AddRange(lt);
                        break;
                }
            }
            return returnValue;
        }

        public List<TddEntity> GetDoorOpen()
        {
            // CreateLlPlan copies these entities unchanged after the labels.
            return dwgWrapp.GetTddEntityLayer("门");
        }

        /// <summary>
        /// All work runs in one transaction, committed only after both loops and the door copy. Any
        /// exception inside the try closes the progress form, shows the message and rolls back
        /// everything created so far. Cancelling breaks only the current loop: the next phase still
        /// runs and the work is committed.
        /// </summary>
        public void CreateLlPlan()
        {
            List<TddEntity> listOther = new List<TddEntity>();
            List<LlLabelText> LlLables = GetLlLabelText(out listOther);
            Transaction t = new Transaction(rvtWrapp.Doc, Guid.NewGuid().ToString());
            t.Start();
            // The data family is loaded once, from a path under the application run folder, and
            // reused for every label instance.
            string rfaFile = System.IO.Path.Combine(ZENTANOR.DotNetDll.AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\墙标注\\墙梁数据.rfa");
            FamilySymbol fs = FamilySymbolExtend.LoadFamilySymbolExt(rvtWrapp.Doc, rfaFile,
                BuiltInCategory.OST_DetailComponents, "");
            try
            {
                NewProgressForm(LlLables.Count, "正在生成墙梁标注，请稍候...");
                foreach (LlLabelText llTitle in LlLables)
                {
                    if (m_Cancel) { break; }

                    if (llTitle.LeadLine != null)
                    {
                        // The data instance sits at the leader start point; the midpoint is only
                        // an initial tag point that GetDimTxtInfo's result replaces below.
                        Line lineLead = llTitle.LeadLine.GetLine();
                        XYZ ptStart = lineLead.StartPoint();
                        XYZ ptInsert = lineLead.MiddlePoint();
                        FamilyInstance pt = rvtWrapp.DocCreater.NewFamilyInstance(ptStart, fs, rvtWrapp.ActiveView);
                        if (pt != null)
                        {
                            List<TddText> ltt = new List<TddText>();
                            if (llTitle.LRowText1 != null)
                            {
                                string strCode = llTitle.LRowText1.TextString;
                                // The first row is split on spaces, then its first token on
                                // hyphens. For example "LL1-2 200x500" gives 墙梁代号 "LL1", 墙梁序号 "2"
                                // and 墙梁尺寸 "200x500"; a row with no space-separated second token
                                // sets only the code parameters.
                                string[] codeAndLength = strCode.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                if (codeAndLength.Length > 0)
                                {
                                    string[] lltandSeq = codeAndLength[0].Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                    if (lltandSeq.Length > 0)
                                    {
                                        pt.SetParameter("墙梁代号", lltandSeq[0]);
                                    }
                                    if (lltandSeq.Length > 1)
                                    {
                                        pt.SetParameter("墙梁序号", lltandSeq[1]);
                                    }
                                }
                                if (codeAndLength.Length > 1)
                                {
                                    pt.SetParameter("墙梁尺寸", codeAndLength[1]);
                                }
                                ltt.Add(llTitle.LRowText1);
                            }
                            if (llTitle.LRowText2 != null)
                            {
                                pt.SetParameter("墙梁箍筋", llTitle.LRowText2.TextString);
                                ltt.Add(llTitle.LRowText2);
                            }
                            if (llTitle.LRowText3 != null)
                            {
                                string sdas = llTitle.LRowText3.TextString;
                                // The third row is split on ';' without dropping empty entries, so
                                // "2C20;3C22" sets 墙梁上部纵筋 to "2C20" and 墙梁下部纵筋 to "3C22". A row
                                // with no ';' sets only the upper parameter.
                                string[] longRebar=  sdas.Split(new char[]{';'});
                                if (longRebar.Length > 0)
                                {
                                    pt.SetParameter("墙梁上部纵筋", longRebar[0]);
                                }
                                if (longRebar.Length > 1)
                                {
                                    pt.SetParameter("墙梁下部纵筋", longRebar[1]);
                                }
                                ltt.Add(llTitle.LRowText3);
                            }
                            if (llTitle.LRowText4 != null)
                            {
                                pt.SetParameter("墙梁侧面纵筋", llTitle.LRowText4.TextString);
                                ltt.Add(llTitle.LRowText4);
                            }
                            // 墙梁顶面标高高差 is set to an empty string on every placed instance,
                            // whatever the text rows contain.
                            pt.SetParameter("墙梁顶面标高高差", "");
                            // A label whose rows are all null keeps its data instance but gets no
                            // tag, and the progress bar is not advanced for it.
                            if(ltt.Count==0)
                            {
                                continue;
                            }
                            // The returned info supplies the relation of the text to the leader,
                            // the suffix appended to the tag family file name, the tag point and
                            // the two lengths. It is computed from the leader and ltt, the rows
                            // actually present in top-to-bottom order.
                            DimTextRotateInfo dimT = GetDimTxtInfo(llTitle.LeadLine ,ltt,false);
                            ptInsert = dimT.DimInsertLoc;
                            string txtFile = System.IO.Path.Combine(ZENTANOR.DotNetDll.AppBaseInfo.AppRunPath,
                                "ZentanorFamily\\结构施工图\\墙标注\\墙梁标注" + dimT.RfaRotateAngle + ".rfa");
                            double dbHighLen = dimT.TextHighLen;
                            double dbLeadLen = dimT.TextLeadLen;
                            Dictionary<string, object> dicPar = new Dictionary<string, object>();
                            // Each handled relation turns on exactly one of eight flags. It sets a
                            // "集中标" flag when more than one row is present, or the matching "原位标"
                            // flag for a single row, with the corner chosen by the relation. TopNW
                            // and Left put TextHighLen in 上L and TextLeadLen in 下L; DownSE and
                            // DownNW swap them. Any other relation leaves dicPar empty.
                            switch (dimT.DimRelation)
                            {
                                case RelationOptions.TopNW:
                                    if (ltt.Count > 1)
                                    {
                                        dicPar.Add("集中标上右", 1);
                                        dicPar.Add("集中标上左", 0);
                                        dicPar.Add("集中标下左", 0);
                                        dicPar.Add("集中标下右", 0);

                                        dicPar.Add("原位标上右", 0);
                                        dicPar.Add("原位标上左", 0);
                                        dicPar.Add("原位标下左", 0);
                                        dicPar.Add("原位标下右", 0);
                                    }
                                    else
                                    {
                                        dicPar.Add("集中标上右", 0);
                                        dicPar.Add("集中标上左", 0);
                                        dicPar.Add("集中标下左", 0);
                                        dicPar.Add("集中标下右", 0);

                                        dicPar.Add("原位标上右", 1);
                                        dicPar.Add("原位标上左", 0);
                                        dicPar.Add("原位标下左", 0);
                                        dicPar.Add("原位标下右", 0);
                                    }

                                    dicPar.Add("上引线L", 1);
                                    dicPar.Add("下引线L", 1);
                                    dicPar.Add("上L", dbHighLen);
                                    dicPar.Add("下L", dbLeadLen);

                                    break;
                                case RelationOptions.DownSE:
                                    if (ltt.Count > 1)
                                    {
                                        dicPar.Add("集中标上右", 0);
                                        dicPar.Add("集中标上左", 0);
                                        dicPar.Add("集中标下左", 0);
                                        dicPar.Add("集中标下右", 1);

                                        dicPar.Add("原位标上右", 0);
                                        dicPar.Add("原位标上左", 0);
                                        dicPar.Add("原位标下左", 0);
                                        dicPar.Add("原位标下右", 0);
                                    }
                                    else
                                    {
                                        dicPar.Add("集中标上右", 0);
                                        dicPar.Add("集中标上左", 0);
                                        dicPar.Add("集中标下左", 0);
                                        dicPar.Add("集中标下右", 0);

                                        dicPar.Add("原位标上右", 0);
                                        dicPar.Add("原位标上左", 0);
                                        dicPar.Add("原位标下左", 0);
                                        dicPar.Add("原位标下右", 1);
                                    }

                                    dicPar.Add("上引线L", 1);
                                    dicPar.Add("下引线L", 1);
                                    dicPar.Add("上L", dbLeadLen);
                                    dicPar.Add("下L", dbHighLen);
                                    break;
                                case RelationOptions.Left:
                                    if (ltt.Count > 1)
                                    {
                                        dicPar.Add("集中标上右", 0);
                                        dicPar.Add("集中标上左", 1);
                                        dicPar.Add("集中标下左", 0);
                                        dicPar.Add("集中标下右", 0);

                                        dicPar.Add("原位标上右", 0);
                                        dicPar.Add("原位标上左", 0);
                                        dicPar.Add("原位标下左", 0);
                                        dicPar.Add("原位标下右", 0);
                                    }
                                    else
                                    {
                                        dicPar.Add("集中标上右", 0);
                                        dicPar.Add("集中标上左", 0);
                                        dicPar.Add("集中标下左", 0);
                                        dicPar.Add("集中标下右", 0);

                                        dicPar.Add("原位标上右", 0);
                                        dicPar.Add("原位标上左", 1);
                                        dicPar.Add("原位标下左", 0);
                                        dicPar.Add("原位标下右", 0);
                                    }

                                    dicPar.Add("上引线L", 1);
                                    dicPar.Add("下引线L", 1);
                                    dicPar.Add("上L", dbHighLen);
                                    dicPar.Add("下L", dbLeadLen);
                                    break;
                                case RelationOptions.DownNW:
                                    if (ltt.Count > 1)
                                    {
                                        dicPar.Add("集中标上右", 0);
                                        dicPar.Add("集中标上左", 0);
                                        dicPar.Add("集中标下左", 1);
                                        dicPar.Add("集中标下右", 0);

                                        dicPar.Add("原位标上右", 0);
                                        dicPar.Add("原位标上左", 0);
                                        dicPar.Add("原位标下左", 0);
                                        dicPar.Add("原位标下右", 0);
                                    }
                                    else
                                    {
                                        dicPar.Add("集中标上右", 0);
                                        dicPar.Add("集中标上左", 0);
                                        dicPar.Add("集中标下左", 0);
                                        dicPar.Add("集中标下右", 0);

                                        dicPar.Add("原位标上右", 0);
                                        dicPar.Add("原位标上左", 0);
                                        dicPar.Add("原位标下左", 1);
                                        dicPar.Add("原位标下右", 0);
                                    }

                                    dicPar.Add("上引线L", 1);
                                    dicPar.Add("下引线L", 1);
                                    dicPar.Add("上L", dbLeadLen);
                                    dicPar.Add("下L", dbHighLen);
                                    break;
                            }
                            // An empty dicPar means the relation was not one of the four handled
                            // above, so the label keeps its data instance but gets no tag.
                            if (txtFile.Length == 0 || dicPar.Count < 8)
                            {
                                continue;
                            }
                            // The tag family is loaded together with dicPar, so the type used
                            // carries this label's flags and leader lengths.
                            FamilySymbol fsT = FamilySymbolExtend.LoadFamilySymbolExt(rvtWrapp.Doc, txtFile,
                              BuiltInCategory.OST_MultiCategoryTags, dicPar);
                            // The tag is created by category on the data instance at the point
                            // from GetDimTxtInfo. It is then switched to the loaded type so the
                            // values above apply.
                            IndependentTag tag = rvtWrapp.DocCreater.NewTag(rvtWrapp.Doc.ActiveView, pt, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, ptInsert);
                            if (tag != null)
                            {
                                tag.ChangeTypeId(fsT.Id);
                            }
                        }
                        // The progress bar advances only for records that have a leader line and
                        // reach the end of this block; records left by continue do not move it.
                        m_ProgressForm.UpdateProgressBar();
                    }
                }//End for
                m_ProgressForm.CloseForm();
                // In the second phase, the groups that GetLlLabelText rejected are redrawn through
                // CreatTddEntity, with their own progress form and cancel check.
                NewProgressForm(listOther.Count, "正在生成墙梁表格，请稍候...");
                foreach (TddEntity tv in listOther)
                {
                    if (m_Cancel) { break; }
                    CreatTddEntity(tv);
                    m_ProgressForm.UpdateProgressBar();
                }
                m_ProgressForm.CloseForm();
                // Door entities are copied inside the same transaction, without a progress form or
                // cancel check.
                List<TddEntity> doors=GetDoorOpen();
                foreach (TddEntity tv in doors)
                {
                    CreatTddEntity(tv);
                }
                t.Commit();
            }
            catch (Exception ex)
            {
                m_ProgressForm.CloseForm();
                MessageShow.Show(ex.Message + ex.StackTrace);
                t.RollBack();
            }
        }
    }

    /// <summary>
    /// Holds one label read from the DWG: the leader line and up to four text rows. CreateLlPlan
    /// maps row 1 to 墙梁代号, 墙梁序号 and 墙梁尺寸, and row 2 to 墙梁箍筋. Row 3 is split by ';' into 墙梁上部纵筋 and
    /// 墙梁下部纵筋, and row 4 goes to 墙梁侧面纵筋.
    /// </summary>
    public class LlLabelText
    {
        public TddLine LeadLine { get; set; }
        public TddText LRowText1 { get; set; }
        public TddText LRowText2 { get; set; }
        public TddText LRowText3 { get; set; }
        public TddText LRowText4 { get; set; }

        public LlLabelText()
        { }
    }
}
