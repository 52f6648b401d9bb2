/*
 * Converts wall-column drawing entities into Revit detail elements inside one transaction. The
 * first GetAzLabelText groups label entities into AzLabelText records. The second matches one
 * outline to a label by where the label's leader crosses it. CreateAzPlan runs these passes in
 * order: filled regions with a data instance and tag for each dashed outline, plain copies of
 * leftover and solid-outline entities, point rebars, line rebars, and finally dimensions. Each
 * pass has its own progress form. Any exception that escapes the per-outline handler closes the
 * form, shows the message and rolls back everything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptEntityData.DatabaseServices;
using ZENTANOR.TsptInterfaceWrap;

namespace ZENTANOR.TsptToRevit.Wall
{
    /// <summary>
    /// Relies on the base class for the drawing and Revit wrappers, the cancel flag, the progress
    /// form and the entity-copying and rebar helpers.
    /// </summary>
    public class AzDataDeal : TsptBaseDeal
    {
        public AzDataDeal(DwgMgdbWrapp wrappDwg, ExternalDataWrapper wrappRvt)
            : base(wrappDwg, wrappRvt)
        {
        }

        /// <summary>
        /// 获取墙柱标注（含引线）
        /// </summary>
        public List<AzLabelText> GetAzLabelText(out List<TddEntity> listOther)
        {
            // Collects every group whose size is neither three nor four, so CreateAzPlan can
            // redraw them as plain entities in its table pass.
            listOther = new List<TddEntity>();
            List<AzLabelText> labels = new List<AzLabelText>();
            List<TddEntity> listT = dwgWrapp.GetTddEntityLayer("墙柱文字");
            // Each inner list is treated as one label candidate, and the order inside it matters:
            // two lines first, then one or two texts.
            List<List<TddEntity>> listA = dwgWrapp.GetTddEntityGroupHandle(listT);
            foreach (List<TddEntity> lt in listA)
            {
                switch (lt.Count)
                {
                    // For a group of three or four, index 0 must be a line (LeadH), index 1 a line
                    // (LeadX), index 2 the first text, and index 3 an optional second text.
                    case 3:                         
                    case 4:
                        AzLabelText label = new AzLabelText();
                        TddLine lineH = lt[0] as TddLine;
                        if (lineH == null)
                        {
                            // A three- or four-item group whose first or second item is not a line
                            // is dropped: it becomes neither a label nor part of listOther.
                            continue;
                        }
                        label.LeadH = lineH;
                        TddLine lineX = lt[1] as TddLine;
                        if (lineX == null)
                        {
                            continue;
                        }
                        label.LeadX = lineX;
                        // The as-cast leaves RowText1 null when the third item is not text; the
                        // label is still kept, and CreateAzPlan checks for null before reading it.
                        label.RowText1 = lt[2] as TddText;
                        if (lt.Count == 4)
                        {
                            label.RowText2 = lt[3] as TddText;
                        }
                        labels.Add(label);
                        break;
                    default:
                        listOther.AddRange(lt);
                        break;
                }
            }
            return labels;
        }

        /// <summary>
        /// Returns the first label in list order whose LeadX line intersects the outline's curves,
        /// or null if none does. The same label can be returned for several outlines.
        /// </summary>
        public AzLabelText GetAzLabelText(TddPolyline tddAz, List<AzLabelText> listAzLabel)
        {
            AzLabelText label = null;
            List<Curve> lstC = TddEntityConvert.GetCurves(tddAz, 0);
            foreach (AzLabelText label0 in listAzLabel)
            {
                bool bRet = LineExtend.LineIntersectPolygon(TddEntityConvert.GetLine(label0.LeadX, 0), lstC);
                if (bRet)
                {
                    label = label0;
                    break;
                }
            }
            return label;
        }

        #region 生成处理

        /// <summary>
        /// 生成暗柱平面图，柱表
        /// </summary>
        public void CreateAzPlan()
        {
            List<TddEntity> ltAnzhu1 = dwgWrapp.GetTddEntityLayer("墙柱轮廓(虚)");
            List<TddEntity> ltAnzhu2 = dwgWrapp.GetTddEntityLayer("墙柱轮廓");
            List<TddEntity> listAnzhu = new List<TddEntity>();
            // listAnzhu starts with the label groups that were not three or four items long; the
            // solid-outline entities are then appended, and the table pass draws both.
            List<AzLabelText> listAzLabel = GetAzLabelText(out listAnzhu);
            if (ltAnzhu2 != null)
            {
                listAnzhu.AddRange(ltAnzhu2);
            }
            // A single transaction covers every pass, so nothing is kept unless the whole method
            // reaches Commit; the name is made unique with a new Guid.
            Transaction myTransaction = new Transaction(rvtWrapp.Doc ,Guid.NewGuid().ToString());
            myTransaction.Start();
            try
            {
                // The fill type is looked up by name with the given colour. If it comes back null,
                // the transaction is rolled back before any element is created.
                FilledRegionType fillTypeYellow = FillExtend.GetSolidFillType(rvtWrapp.Doc, "暗柱填充", new Color(255, 255, 255));
                if(fillTypeYellow == null)
                {
                    myTransaction.RollBack();
                    return;
                }
                // Both families load from paths under the application's run folder. The data
                // family is loaded once here; the tag family is loaded again for each outline with
                // that outline's parameter set.
                string sPath = System.IO.Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙标注\暗柱数据.rfa");
                string sPath2 = System.IO.Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙标注\暗柱标注.rfa");
                FamilySymbol typeAzData = FamilySymbolExtend.LoadFamilySymbolExt(rvtWrapp.Doc, sPath, BuiltInCategory.OST_DetailComponents);
               
                #region 填充区域
                // The progress form is sized to the dashed-outline count. Outlines that reach a
                // continue skip the progress update, so the bar can stop short of full.
                NewProgressForm(ltAnzhu1.Count, "正在生成墙柱标注，请稍候...");
                foreach (TddEntity ent in ltAnzhu1)
                {
                    // Cancelling breaks out of this loop only. The later loops check the same
                    // flag, but the dimension call still runs and the transaction is committed
                    // with whatever was created.
                    if (m_Cancel)
                    {
                        break;
                    }
                    if ((ent is TddPolyline))
                    {
                        //绘制墙柱轮廓
                        TddPolyline pLine = ent as TddPolyline;
                        // A failure for one outline is written to the console and the loop moves
                        // on. A filled region created before the failure stays in the transaction.
                        try
                        {
                            List<Curve> arc = TddEntityConvert.GetCurves(pLine, 0);
                            List<CurveLoop> boundaries = new List<CurveLoop>();
                            // CurveLoop.Create throws if the converted curves do not join end to
                            // end; the inner catch absorbs that.
                            CurveLoop cl = CurveLoop.Create(arc);
                            boundaries.Add(cl);
                            FilledRegion.Create(rvtWrapp.Doc, fillTypeYellow.Id, rvtWrapp.ActiveView.Id, boundaries);
                            AzLabelText labelT = GetAzLabelText(pLine, listAzLabel);
                            if (labelT == null)
                            {
                                continue;
                            }
                            // iLen holds the longest label text length, starting at 1, and later
                            // sets the leader length.
                            int iLen = 1;
                            XYZ ptBegin = TddEntityConvert.ToXYZ(labelT.LeadX.StartPoint); 
                            XYZ ptEnd = TddEntityConvert.ToXYZ(labelT.LeadX.EndPoint);
                            // The data instance is placed at LeadX's start point in the active
                            // view; the tag is placed at its end point.
                            FamilyInstance fiData = rvtWrapp.DocCreater.NewFamilyInstance(ptBegin, typeAzData, rvtWrapp.ActiveView);
                            if (fiData == null)
                            {
                                continue;
                            }
                            List<TddText> lstText = new List<TddText>();
                            if (labelT.RowText1 != null)
                            {
                                string sAnZhu = labelT.RowText1.TextString;
                                if (sAnZhu.Length > iLen)
                                {
                                    iLen = sAnZhu.Length;
                                }
                                // Example: a first row "X-1 Y" splits on spaces into "X-1" and
                                // "Y". "X-1" splits on '-' into "X" and "1" for the first two
                                // parameters, and "Y" goes to the third. Tokens after the second
                                // are ignored. Its length of 5 raises iLen to 5.
                                string[] ssL = sAnZhu.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                if (ssL.Length > 0)
                                {
                                    string[] ssL1 = ssL[0].Split('-');
                                    if (ssL1.Length > 0)
                                    {
                                        fiData.SetParameter("墙柱代号", ssL1[0]);
                                    }
                                    if (ssL1.Length > 1)
                                    {
                                        fiData.SetParameter("墙柱序号", ssL1[1]);
                                    }
                                }
                                if (ssL.Length > 1)
                                {
                                    fiData.SetParameter("墙柱纵筋", ssL[1]);
                                }
                                lstText.Add(labelT.RowText1);
                            }
                            // The second row is stored whole in one parameter and can raise iLen
                            // further.
                            if (labelT.RowText2 != null)
                            {
                                if (labelT.RowText2.TextString.Length > iLen)
                                {
                                    iLen = labelT.RowText2.TextString.Length;
                                }
                                fiData.SetParameter("墙柱箍筋", labelT.RowText2.TextString);
                                lstText.Add(labelT.RowText2);
                            }
                            Line lineD = TddEntityConvert.GetLine(labelT.LeadX, 0);
                             //标注类型
                            Dictionary<string, object> newsPara = new Dictionary<string, object>();
                            // The leader-length parameter is the base-class length for iLen,
                            // rounded to one decimal.
                            double disL = (GetCommentLength(iLen)).Round(1);
                            newsPara.Add("引线L", disL);
                            // Only the four axis directions add the placement flags below. Any
                            // other direction leaves only the leader length in newsPara, so the
                            // tag family is loaded with that single parameter.
                            RelationOptions qd = lineD.UnitVector().QuadrantOptions();
                            switch (qd)
                            {
                                case RelationOptions.X轴正半轴:
                                case RelationOptions.Y轴正半轴:
                                case RelationOptions.X轴负半轴:
                                case RelationOptions.Y轴负半轴:
                                    // With two text rows, the first flag is set to 1; with one
                                    // row, the fifth flag is. Every other flag is set to 0.
                                    if (lstText.Count > 1)
                                    {
                                        newsPara.Add("集中标上右", 1);
                                        newsPara.Add("集中标上左", 0);
                                        newsPara.Add("集中标下左", 0);
                                        newsPara.Add("集中标下右", 0);
                                        newsPara.Add("原位标上右", 0);
                                        newsPara.Add("原位标上左", 0);
                                        newsPara.Add("原位标下左", 0);
                                        newsPara.Add("原位标下右", 0);
                                    }
                                    else
                                    {
                                        newsPara.Add("集中标上右", 0);
                                        newsPara.Add("集中标上左", 0);
                                        newsPara.Add("集中标下左", 0);
                                        newsPara.Add("集中标下右", 0);
                                        newsPara.Add("原位标上右", 1);
                                        newsPara.Add("原位标上左", 0);
                                        newsPara.Add("原位标下左", 0);
                                        newsPara.Add("原位标下右", 0);
                                    }
                                    // In all four axis cases, the right-leader flag is 1 and the
                                    // left-leader flag is 0.
                                    newsPara.Add("右引线L", 1);
                                    newsPara.Add("左引线L", 0);
                                    break;
                            }
                            //标注
                            FamilySymbol typeAzMark = FamilySymbolExtend.LoadFamilySymbolExt(rvtWrapp.Doc, sPath2, BuiltInCategory.OST_DetailComponentTags, newsPara);
                            
                            // The tag is created by category at LeadX's end point, then switched
                            // to the tag type that was just loaded with this outline's parameters.
                            IndependentTag inTag = rvtWrapp.DocCreater.NewTag(rvtWrapp.Doc.ActiveView, fiData, true, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, ptEnd);
                            if (inTag != null)
                            {
                                inTag.ChangeTypeId(typeAzMark.Id);
                                // For a vertical leader, the head and elbow are set to the end
                                // point, then the tag is moved along +X by twice the leader's
                                // horizontal extent. Example: start X 10 and end X 10.5 give a
                                // move of 1.0 in Revit's coordinates.
                                if (qd == RelationOptions.Y轴负半轴 || qd == RelationOptions.Y轴正半轴)
                                {
                                    inTag.TagHeadPosition = ptEnd;
                                    inTag.LeaderElbow = ptEnd;
                                    double dTest = Math.Abs(lineD.StartPoint().X - lineD.EndPoint().X) * 2;
                                    XYZ pt1 = dTest * XYZ.BasisX;
                                    rvtWrapp.Doc.MoveElement(inTag.Id, pt1);
                                }
                                else
                                {
                                    inTag.TagHeadPosition = ptEnd;
                                    inTag.LeaderElbow = ptEnd;
                                }
                            }
                        }
                        catch (Exception eR)
                        {
                            Console.Write(eR.Message);
                        }
                    }
                    else
                    {
                        // Non-polyline entities on the dashed layer are copied as plain entities
                        // with a fixed line style.
                        CreatTddEntity(ent, null, LineStyle.Fixed);
                    }
                    m_ProgressForm.UpdateProgressBar();
                }
                m_ProgressForm.CloseForm();
                #endregion

                #region 生成列表
                // The table pass copies every leftover label group and solid-outline entity
                // unchanged.
                NewProgressForm(listAnzhu.Count, "正在生成墙柱表格，请稍候...");
                foreach (TddEntity ent in listAnzhu)
                {
                    if (m_Cancel)
                    {
                        break;
                    }
                    CreatTddEntity(ent, null, LineStyle.Fixed);
                    m_ProgressForm.UpdateProgressBar();
                }
                m_ProgressForm.CloseForm();
                #endregion

                #region 暗柱纵筋
                // Only polylines on this layer become point rebars; other entity types are skipped
                // but still advance the progress bar.
                List<TddEntity> ltAnzhuZJ = dwgWrapp.GetTddEntityLayer("墙柱纵筋");
                
                NewProgressForm(ltAnzhuZJ.Count, "正在生成墙柱纵筋，请稍候...");
                foreach (TddEntity entity in ltAnzhuZJ)
                {
                    if (m_Cancel)
                    {
                        break;
                    }
                    TddPolyline ent = entity as TddPolyline;
                    if (ent != null)
                    {
                        CreatePointRebar(ent);
                    }
                    m_ProgressForm.UpdateProgressBar();
                }
                m_ProgressForm.CloseForm();
                #endregion
                #region 暗柱箍筋
                List<string> sLay = new List<string>();
                sLay.Add("墙柱箍筋");
                sLay.Add("墙柱箍示意");
                // Polylines from both named layers are passed to CreateLineRebar, in the order the
                // lookup returns them.
                List<TddEntity> listses = dwgWrapp.GetTddEntityLayer(sLay);
                NewProgressForm(listses.Count, "正在生成墙柱箍筋，请稍候...");
                foreach (TddEntity entity in listses)
                {
                    if (m_Cancel)
                    {
                        break;
                    }
                    TddPolyline ent = entity as TddPolyline;
                    if (ent != null)
                    {
                        CreateLineRebar(ent);
                    }
                    m_ProgressForm.UpdateProgressBar();
                }
                m_ProgressForm.CloseForm();
                #endregion
                #region 暗柱定位
                // This count only sizes the progress form. CreateDimensions reads the layer by
                // name itself, and the bar is not updated during that call.
                List<TddEntity> ltAnzhuDW = dwgWrapp.GetTddEntityLayer("墙柱定位");
                NewProgressForm(ltAnzhuDW.Count, "正在生成墙柱定位，请稍候...");
                CreateDimensions("墙柱定位");
                m_ProgressForm.CloseForm();
                #endregion
                // Commit is reached only after every pass has run, including passes that ended
                // early on cancel.
                myTransaction.Commit();
            }
            catch (Exception eR)
            {
                // The form is closed before the message is shown, and the rollback discards all
                // filled regions, instances, tags and rebars made in this call.
                m_ProgressForm.CloseForm();
                MessageShow.Show(eR.Message + eR.StackTrace);
                myTransaction.RollBack();
            }
        }
        #endregion
    }

    /// <summary>
    /// 暗柱标注数据
    /// </summary>
    public class AzLabelText
    {
        /// <summary>
        /// First text row of a label, or null when the group's third item was not text.
        /// </summary>
        public TddText RowText1
        {
            get;
            set;
        }

        /// <summary>
        /// Second text row, set only for four-item groups and null otherwise.
        /// </summary>
        public TddText RowText2
        {
            get;
            set;
        }

        /// <summary>
        /// The group's first line, stored as the group supplied it.
        /// </summary>
        public TddLine LeadH
        {
            get;
            set;
        }

        /// <summary>
        /// The leader used to match an outline, to place the data instance at its start and the tag
        /// at its end, and to choose the tag's layout flags.
        /// </summary>
        public TddLine LeadX
        {
            get;
            set;
        }
    }
}
