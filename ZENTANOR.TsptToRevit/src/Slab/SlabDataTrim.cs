/*
 * Turns slab reinforcement drawn in a drawing database into Revit detail components for one
 * storey. GetSteelInfo reads the rebar layers and cuts the entity stream into groups, each headed
 * by a bar polyline followed by its number and text entities. GetFloorAndSteelInfo matches those
 * groups to the storey's floors by testing one bar segment of each group against the floor
 * outline. CreatFloorSteel then places one detail family instance per group, fills its grade,
 * diameter, spacing and number parameters from the group's texts, and finishes with dimensions,
 * opening curves and the statistics table. The inherited progress form and m_Cancel flag are
 * shared by the three long-running loops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.TsptEntityData.DatabaseServices;
using ZENTANOR.TsptInterfaceWrap;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.BIMData;

namespace ZENTANOR.TsptToRevit.Slab
{
    /// <summary>
    /// CreatFloorSteel drives the other members: it calls GetFloorAndSteelInfo, which calls
    /// GetFloorByLevle and GetSteelInfo, and it uses GetSteelSymbol and CreatSteelStatistics while
    /// placing.
    /// </summary>
    public class SlabDataTrim : TsptBaseDeal
    {
        /// <summary>
        /// Only forwards both wrappers to the base class; dwgWrapp and rvtWrapp used below are
        /// inherited members.
        /// </summary>
        public SlabDataTrim(DwgMgdbWrapp dwgWrapp, ExternalDataWrapper wrapper)
            : base(dwgWrapp, wrapper)
        { }
        /// <summary>
        /// Returns the rebar entities split into groups, one group per bar, so that each bar's
        /// number and text stay attached to it.
        /// </summary>
        public List<List<TddEntity>> GetSteelInfo()
        {
            List<List<TddEntity>> resultList = new List<List<TddEntity>>();
            List<TddEntity> subList = new List<TddEntity>();

            List<string> layerList = new List<string>();
            // The dimension layer "楼板负筋标注" is read as well, but its polylines are never treated as
            // the start of a group.
            layerList.AddRange(new string[] { "楼板正筋钢筋", "楼板负筋钢筋", "楼板负筋编号", "楼板正筋编号", "楼板正筋文字", "楼板负筋文字", "楼板负筋标注" });
            List<TddEntity> tddEntityList = dwgWrapp.GetTddEntityLayer(layerList);
            // Grouping depends entirely on the order GetTddEntityLayer returns the entities, since
            // texts are attached to the nearest preceding bar polyline.
            foreach (TddEntity entity in tddEntityList)
            {
                // A bar polyline closes the current group and opens a new one. For the sequence
                // P1, T1, N1, P2, T2, the result is [[P1, T1, N1], [P2, T2]]. Any entities that
                // come before the first bar polyline form a leading group of their own.
                if (entity.RXClassName == "AcDbPolyline" && entity.Layer != "楼板负筋标注") 
                {

                    if (subList != null && subList.Count > 0)
                    {
                        resultList.Add(subList);
                    }

                    subList = new List<TddEntity>();
                }
                subList.Add(entity);
            }

            // Flushes the last group, which no following polyline would otherwise close.
            if (subList != null && subList.Count > 0)
            {
                resultList.Add(subList);
            }
            return resultList;
        }

        /// <summary>
        /// Returns each floor of the storey keyed by the list of steel groups whose bar overlaps it
        /// in plan. A group that crosses two floors appears in both keys.
        /// </summary>
        public Dictionary<List<List<TddEntity>>, Floor> GetFloorAndSteelInfo(int intFloorNo)
        {
            View activeView = this.rvtWrapp.ActiveView;

            Dictionary <List<List<TddEntity>>,Floor> resultDictionary= new Dictionary<List<List<TddEntity>>,Floor>();
            List<List<TddEntity>> steelList = null;

            int floorId = 1;

            List<Element> floorList = GetFloorByLevle(intFloorNo);

            // A transaction is needed because every visited floor is stamped with STEEL_FLOOR_ID
            // below.
            Transaction trans = new Transaction(this.rvtWrapp.Doc, Guid.NewGuid().ToString());
            trans.Start();
            try
            {
                NewProgressForm(floorList.Count, "正在获取第" + intFloorNo.ToString() + "层板施工图数据，请稍候...");

                // The groups are read once and reused for every floor.
                List<List<TddEntity>> steelInfo = this.GetSteelInfo();

                foreach (Floor floor in floorList)
                {
                    // Cancelling rolls back the floor ids written so far, but the entries already
                    // collected are still returned.
                    if (this.m_Cancel)
                    {
                        trans.RollBack();
                        break;
                    }
                    steelList = new List<List<TddEntity>>();
                    // The outline is flattened with NewZ so the overlap test below is purely in
                    // plan.
                    List<Curve> curves = FloorExtend.GetBoundarys(floor);
                    List<Curve> xyCurves = new List<Curve>();
                    foreach (Curve curve in curves)
                    {
                        xyCurves.Add(curve.NewZ());
                    }
                    int i = curves.Count;

                    // 板厚度
                    double thick = floor.GetParameterDouble(BuiltInParameter.STRUCTURAL_FLOOR_CORE_THICKNESS);
                    // 楼层高度
                    double levelHeight = ((Level)floor.GetParameterElement(BuiltInParameter.LEVEL_PARAM)).Elevation;

                    foreach (List<TddEntity> curList in steelInfo)
                    {
                        foreach (TddEntity entity in curList)
                        {

                            if (entity.RXClassName == "AcDbPolyline" && entity.Layer != "楼板负筋标注")
                            {

                                TddPolyline polyline = entity as TddPolyline;
                                int count = polyline.NumberOfVertices;
                                XYZ start, end;
                                // A six-vertex polyline is represented by its segment from vertex
                                // 2 to vertex 3, and any other polyline by vertex 1 to vertex 2.
                                // For example, a four-vertex bar uses points 1 and 2.
                                // CreatFloorSteel applies the same rule.
                                if (count == 6)
                                {
                                    start = TddEntityConvert.ToXYZ(polyline.GetPoint3dAt(2));
                                    end = TddEntityConvert.ToXYZ(polyline.GetPoint3dAt(3));
                                }
                                else
                                {
                                    
                                    start = TddEntityConvert.ToXYZ(polyline.GetPoint3dAt(1));
                                    end = TddEntityConvert.ToXYZ(polyline.GetPoint3dAt(2));
                                }
                               
                                Line curLine = null;
                                // Bars not on "楼板负筋钢筋" pass through ExtendLengthMm(-200) before
                                // testing, while bars on that layer are tested at full length.
                                if (entity.RXClassName == "AcDbPolyline" && entity.Layer != "楼板负筋钢筋")
                                {
                                    curLine = PubMethodR.CreateBound(start, end).ExtendLengthMm(-200).GetLine();
                                }
                                else
                                {
                                    curLine = PubMethodR.CreateBound(start, end);
                                }
                                // When no line can be made, the next entity in the same group is
                                // tried.
                                if (curLine == null) continue;
                                // A group matches if its bar crosses the outline or lies inside
                                // it. The break stops the scan after the first matching bar, so a
                                // group is added once per floor.
                                if (curLine.NewZ(0).LineIntersectPolygon(xyCurves) || curLine.NewZ(0).LineInPolygon(xyCurves))
                                {
                                    steelList.Add(curList);
                                    break;
                                }
                            }
                        }
                    }
                    m_ProgressForm.UpdateProgressBar();
                    // Only floors with at least one matching group enter the result.
                    if (steelList.Count != 0 && !resultDictionary.ContainsKey(steelList))
                    {
                        resultDictionary.Add(steelList, floor);
                    }

                   // Every visited floor gets a sequential id starting at 1, whether or not it has
                   // steel. The order follows GetFloorByLevle.
                   floor.SetElementData<int>(DataEnum.STEEL_FLOOR_ID, floorId);
                   floorId++;
                }
                if(trans.HasStarted())
                {
                    trans.Commit();
                 }
                m_ProgressForm.CloseForm();
            }
            catch
            {
                // Any exception closes the progress form, rolls back the ids and returns whatever
                // was collected, without reporting the error.
                if (m_ProgressForm != null)
                {
                    m_ProgressForm.CloseForm();
                }
                trans.RollBack();
            }
            return resultDictionary;
        }

        /// <summary>
        /// Instances are placed in the active view, used here as a ViewPlan, and lifted to its
        /// GenLevel elevation.
        /// </summary>
        public Result CreatFloorSteel(int intFloorNo)
        {
            ViewPlan viewPlan = this.rvtWrapp.ActiveView as ViewPlan;

            Dictionary<List<List<TddEntity>>, Floor> sider = this.GetFloorAndSteelInfo(intFloorNo);
            // With no matched floors, the method shows a message and returns Cancelled before any
            // transaction is opened.
            if (sider.Count < 1)
            {
                MessageShow.Show("没有找到板信息！");
                return Result.Cancelled;
            }
            // xyzPairList spans all floors, so the same bar segment is placed only once even if
            // several floors claim its group.
            List<XYZPair> xyzPairList = new List<XYZPair>();
            XYZPair xyzPair = new XYZPair();

            List<FamilyInstance> familyInstanceListNegative = new List<FamilyInstance>();
            List<FamilyInstance> familyInstanceListPositive = new List<FamilyInstance>();

            List<TddEntity> statisticsList = new List<TddEntity>();

            List<ElementId> floorIdList = new List<ElementId>();

            // This counter runs from 0 over the dictionary entries and is used only inside the
            // neckLine keys.
            int floorId = 0;
            Transaction trans = new Transaction(this.rvtWrapp.Doc, Guid.NewGuid().ToString());
            trans.Start();
            try
            {
                NewProgressForm(sider.Keys.Count, "正在生成板正负筋，请稍候...");

                foreach (List<List<TddEntity>> designSteels in sider.Keys)
                {
                    if (m_Cancel)
                    {
                        trans.RollBack();
                        break;
                    }
                    // For each floor, neckLine maps "start|floorId" to the end point text of every
                    // bar recorded for it. The map is stored on the floor after its groups are
                    // processed.
                    Dictionary<string, string> neckLine = new Dictionary<string, string>();
                    Floor curFloor = sider[designSteels];
                    foreach (List<TddEntity> entityList in designSteels)
                    {
                        foreach (TddEntity entity in entityList)
                        {

                            // Only the first bar polyline of each group is handled, because every
                            // path below ends with break.
                            if (entity.RXClassName == "AcDbPolyline" && entity.Layer != "楼板负筋标注")
                            {
                                floorIdList.Add(curFloor.Id);

                                // 板厚度
                                double thick = curFloor.GetParameterDouble(BuiltInParameter.STRUCTURAL_FLOOR_CORE_THICKNESS);
                                // 楼层高度
                                double levelHeight = ((Level)curFloor.GetParameterElement(BuiltInParameter.LEVEL_PARAM)).Elevation;
                                TddPolyline polyline = entity as TddPolyline;
                                int count = polyline.NumberOfVertices;

                                // The family depends on the group's layers and the polyline's
                                // vertex count (see GetSteelSymbol).
                                FamilySymbol familySymbol = GetSteelSymbol(entityList, count);
                                bool isHave = false;
                                XYZ paramStart, paramEnd;
                                if (count == 6)
                                {
                                    paramStart = TddEntityConvert.ToXYZ(polyline.GetPoint3dAt(2)).AddZ(viewPlan.GenLevel.Elevation);
                                    paramEnd = TddEntityConvert.ToXYZ(polyline.GetPoint3dAt(3)).AddZ(viewPlan.GenLevel.Elevation);
                                }
                                else
                                {
                                     paramStart = TddEntityConvert.ToXYZ(polyline.GetPoint3dAt(1)).AddZ(viewPlan.GenLevel.Elevation);
                                    paramEnd = TddEntityConvert.ToXYZ(polyline.GetPoint3dAt(2)).AddZ(viewPlan.GenLevel.Elevation);
                                }

                                // A bar is not recorded again if an existing key has the same
                                // start text and its value has the same end text. The comparison
                                // uses XYZ.ToString, so only identical text counts as a match.
                                if (neckLine.Count > 0)
                                {
                                    foreach (KeyValuePair<string, string> str in neckLine)
                                    {
                                        if (str.Key.Split('|')[0] == paramStart.ToString() && str.Value == paramEnd.ToString())
                                        {
                                            isHave = true;
                                        }
                                    }
                                    if (isHave == false)
                                    {
                                        neckLine.Add(paramStart.ToString() + "|" + floorId.ToString(), paramEnd.ToString());
                                    }
                                }
                                else
                                {
                                    neckLine.Add(paramStart.ToString() + "|" + floorId.ToString(), paramEnd.ToString()); ;
                                }

                                xyzPair = new XYZPair(paramStart, paramEnd);
                                // Unlike the neckLine check, this comparison uses IsEqual across
                                // all floors. A group already placed for an earlier floor leaves
                                // this group without an instance, although its neckLine entry for
                                // this floor has already been recorded.
                                if (xyzPairList.Exists(p => p.Start.IsEqual(xyzPair.Start) && p.End.IsEqual(xyzPair.End))) break;

                                xyzPairList.Add(xyzPair);
                                Line line = PubMethodR.CreateBound(xyzPair.Start, xyzPair.End);

                                line.AdjustLine();

                                FamilyInstance fa = this.rvtWrapp.DocCreater.NewFamilyInstance(line, familySymbol, viewPlan);
                                // Tags the instance with the storey number of its floor.
                                fa.SetElementData<int>(DataEnum.STEEL_LEVEL, curFloor.GetDcpLevel().FloorNo);
                                // A group with both number and text entities gives the full label.
                                // The spec comes from the first AcDbText whose layer lacks "编号".
                                // For the text "X10@150", 等级 gets "X", 直径 gets "10" (the part
                                // before '@' minus its first character), and 间距 gets "150". These
                                // instances are kept as sources for the copy step.
                                if (entityList.Exists (p=> p.Layer.Contains("编号") ))
                                {
                                    if (entityList.Exists(p => p.Layer.Contains("文字")))
                                    {
                                        fa.SetParameter("编号文字", 1);
                                        fa.SetParameter("钢筋编号", (entityList.Find(p => p.Layer.Contains("编号") && p.RXClassName == "AcDbText") as TddText).TextString);
                                        fa.SetParameter("等级", (entityList.Find(p => !p.Layer.Contains("编号") && p.RXClassName == "AcDbText") as TddText).TextString.Substring(0, 1));
                                fa.SetParameter("直径", (entityList.Find(p => !p.Layer.Contains("编号") && p.RXClassName == "AcDbText") as TddText).TextString.Split('@')[0].Substring(1, (entityList.Find(p => !p.Layer.Contains("编号") && p.RXClassName == "AcDbText") as TddText).TextString.Split('@')[0].Length - 1));
                                         fa.SetParameter("间距", (entityList.Find(p => !p.Layer.Contains("编号") && p.RXClassName == "AcDbText") as TddText).TextString.Split('@')[1]);
                                        familyInstanceListPositive.Add(fa);
                                        break;
                                    }
                                }
                                // A group with text but no number gets the same parsing under the
                                // "文字" flag, and its instance goes into neither list.
                                if (entityList.Exists(p => p.Layer.Contains("文字")))
                                {
                                    if (!entityList.Exists(p => p.Layer.Contains("编号")))
                                    {
                                        fa.SetParameter("文字", 1);
                                        fa.SetParameter("等级", (entityList.Find(p => !p.Layer.Contains("编号") && p.RXClassName == "AcDbText") as TddText).TextString.Substring(0, 1));
                                 fa.SetParameter("直径", (entityList.Find(p => !p.Layer.Contains("编号") && p.RXClassName == "AcDbText") as TddText).TextString.Split('@')[0].Substring(1, (entityList.Find(p => !p.Layer.Contains("编号") && p.RXClassName == "AcDbText") as TddText).TextString.Split('@')[0].Length - 1));
                                        fa.SetParameter("间距", (entityList.Find(p => !p.Layer.Contains("编号") && p.RXClassName == "AcDbText") as TddText).TextString.Split('@')[1]);
                                        break;
                                    }
                                }
                                // The remaining case carries only a number. It is collected so the
                                // spec of a same-numbered bar can be copied onto it later.
                                fa.SetParameter("编号", 1);
                                fa.SetParameter("钢筋编号", (entityList.Find(p => p.Layer.Contains("编号") && p.RXClassName == "AcDbText") as TddText).TextString);
                                familyInstanceListNegative.Add(fa);
                                break;
                            }
                        }
                    }


                    curFloor.SetElementData<string, string>(DataEnum.FLOOR_STTEL_LINE, neckLine);
                    floorId++;
                    m_ProgressForm.UpdateProgressBar();
                }
                m_ProgressForm.CloseForm();
                // The placements are committed here. The same Transaction object is then restarted
                // for the copy-and-dimension phase and again for the statistics phase.
                if (trans.HasStarted())
                {
                    trans.CommitTrans(true);
                }
                else
                {
                    return Result.Succeeded;
                }
                trans.Start();
                // The copy can only run after both lists are complete. For example, a number-only
                // bar labelled "3" takes 等级, 直径 and 间距 from the first fully labelled instance also
                // numbered "3". Without such a match, it is left unchanged.
                foreach (var ins in familyInstanceListNegative)
                {
                    FamilyInstance Fa = familyInstanceListPositive.Find(p => p.GetParameterString("钢筋编号") == ins.GetParameterString("钢筋编号"));
                    if (Fa != null)
                    {
                        ins.SetParameter("等级", Fa.GetParameterString("等级"));
                        ins.SetParameter("直径", Fa.GetParameterString("直径"));
                        ins.SetParameter("间距", Fa.GetParameterString("间距"));
                    }
                }

                // Dimensions come from the "楼板负筋标注" entities and are committed together with the
                // copied specs.
                this.CreateDimensions(new string[] { "楼板负筋标注" });
                trans.Commit();
                // CreateOpeningCurve runs between a commit and the next Start, so no transaction
                // of this method is open around it.
                this.CreateOpeningCurve();
                trans.Start();
                // The name, size and width arguments select the one text type applied to every
                // statistics text note.
                TextNoteType type = rvtWrapp.Doc.GetTextNodeType("ZentanorEng", 3, 0.7);
                List<string> statisticList = new List<string>();
                // Entities on layers "410" and "411" form the statistics table. If there are none,
                // nothing is drawn.
                statisticList.AddRange(new string[] { "410" , "411"});
                List<TddEntity> statisticsData = this.dwgWrapp.GetTddEntityLayer(statisticList);

                if (statisticsData.Count > 0)
                {
                    this.CreatSteelStatistics(viewPlan, statisticsData, type);
                }
                // Cancelling here discards only the statistics phase, because the earlier phases
                // are already committed.
                if (m_Cancel)
                {
                    trans.RollBack();
                }
                else
                {
                    trans.Commit();
                }

            }
            catch (Exception e)
            {
                // The error is shown with its stack trace and only the phase in progress is rolled
                // back. The method still returns Succeeded, as it does after cancellation.
                MessageShow.Show(e.Message + e.StackTrace);
                trans.RollBack();
            }

            return Result.Succeeded;
        }

        public List<Element> GetFloorByLevle(int intFloorNo)
        {

            // Keeps only floors whose stored FLOOR_LEVEL data equals GetStructFloorId of the
            // requested storey number.
            List<Element> elementList = rvtWrapp.Doc.FilterElements(BuiltInCategory.OST_Floors, false);
            List<Element> floorList = elementList.FindAll(p => p.GetElementData<int>(DataEnum.FLOOR_LEVEL) == intFloorNo.GetStructFloorId());
            if (floorList == null) return new List<Element>();
            return floorList;
        }

        public FamilySymbol GetSteelSymbol(List<TddEntity> entityList, int count)
        {
            FamilySymbol familySymbol = null;

            // A group containing a "楼板正筋钢筋" entity uses the first family when its bar has 6
            // vertices and the second when it has 4. Every other case uses the last family,
            // including a positive-bar group whose polyline has, say, 5 vertices. All paths are
            // resolved under AppBaseInfo.AppRunPath as detail components.
            if (entityList.Exists(p => p.Layer.Equals("楼板正筋钢筋")) && count == 6)
            {
                familySymbol = rvtWrapp.Doc.GetFamilySymbol(System.IO.Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\板筋\\板正筋(圆钩).rfa"), BuiltInCategory.OST_DetailComponents);
            }
            else if (entityList.Exists(p => p.Layer.Equals("楼板正筋钢筋")) && count == 4)
            {
                familySymbol = rvtWrapp.Doc.GetFamilySymbol(System.IO.Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\板筋\\板正筋(斜钩).rfa"), BuiltInCategory.OST_DetailComponents);
            }
            else
            {
                familySymbol = rvtWrapp.Doc.GetFamilySymbol(System.IO.Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\板筋\\板负筋.rfa"), BuiltInCategory.OST_DetailComponents);
            }
            return familySymbol;
        }

        /// <summary>
        /// 用于统计表的生成
        /// </summary>
        private void CreatSteelStatistics(ViewPlan viewPlan, List<TddEntity> listStatisticsData, TextNoteType type)
        {
            // Copies the statistics entities into the plan at the view level's elevation, with the
            // progress bar advancing once per entity.
            NewProgressForm(listStatisticsData.Count, "正在生成板钢筋统计表，请稍候...");

            foreach (TddEntity entity in listStatisticsData)
            {
                if (m_Cancel) break;
                // Entity classes other than the three below are ignored, but they still advance
                // the progress bar.
                switch (entity.RXClassName)
                {
                    case "AcDbPolyline":
                        TddPolyline polyline = entity as TddPolyline;
                        // Only the polyline's first segment, from vertex 0 to vertex 1, is drawn,
                        // styled red and mid-dashed.
                        Curve curve = PubMethodR.CreateBound(TddEntityConvert.ToXYZ(polyline.GetPoint3dAt(0)).AddZ(viewPlan.GenLevel.Elevation), TddEntityConvert.ToXYZ(polyline.GetPoint3dAt(1)).AddZ(viewPlan.GenLevel.Elevation));
                        if (curve == null) break;
                        DetailCurve detailCurve = this.rvtWrapp.DocCreater.NewDetailCurve(viewPlan, curve);
                        this.rvtWrapp.Doc.SetDetailCurveStyle(detailCurve, new Color(0xFF, 0x00, 0x00), LineStyle.MidDash, viewPlan);
                        break;
                    case "AcDbLine":
                        TddLine line = entity as TddLine;
                        // Lines become plain detail curves with no style applied.
                        Curve newCurve = PubMethodR.CreateBound(TddEntityConvert.ToXYZ(line.StartPoint).AddZ(viewPlan.GenLevel.Elevation), TddEntityConvert.ToXYZ(line.EndPoint).AddZ(viewPlan.GenLevel.Elevation));
                        this.rvtWrapp.DocCreater.NewDetailCurve(viewPlan, newCurve);
                        break;
                    case "AcDbText":
                        TddText text = entity as TddText;
                        // The note is placed 0.3 right and 0.5 down from the text position, and
                        // its size is the converted width factor times 15. It is then rotated by
                        // the text's rotation about that same offset point, so the anchor stays in
                        // place.
                        TextNote textNote = this.rvtWrapp.DocCreater.NewTextNote(viewPlan, TddEntityConvert.ToXYZ(text.Position)
                           .AddX(0.3)
                           .AddY(-0.5)
                           .AddZ(viewPlan.GenLevel.Elevation), viewPlan.RightDirection, viewPlan.UpDirection, text.WidthFactor.ConvertToAPI() * 15, TextAlignFlags.TEF_ALIGN_MIDDLE, text.TextString);

                        rvtWrapp.Doc.RotateElement(textNote, TddEntityConvert.ToXYZ(text.Position)
                            .AddX(0.3)
                            .AddY(-0.5)
                            , text.Rotation);
                        
                        // The shared type is assigned after creation, replacing the note's initial
                        // type.
                        textNote.TextNoteType = type;
                        break;
                }

                m_ProgressForm.UpdateProgressBar();
            }

            m_ProgressForm.CloseForm();
        }

       
    }
}
