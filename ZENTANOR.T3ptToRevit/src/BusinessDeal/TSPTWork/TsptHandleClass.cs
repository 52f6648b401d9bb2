/*
 * Builds a Revit structural model from a list of imported entity records. Create opens one
 * transaction and runs its steps in a fixed order. It first makes levels and their plan views,
 * then sets view ranges and level data. Next it places columns, wall columns and beams, links beam
 * segments, and finally creates walls. Every later step looks up its base level as
 * levelList[FloorNo - 1] and its top level as levelList[FloorNo], so levels must exist first.
 * Text, curve and dimension records are packed into string lists and stored on the hosts through
 * SetData. A progress form can raise a cancel flag, which stops each loop and rolls the
 * transaction back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork.Az;

namespace ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork {
    public class TsptHandleClass {
        /// <summary>
        /// Turns a wall column's outline points into a family symbol and placement info, used by
        /// CreateWallColumn.
        /// </summary>
        private readonly AzCreate az;
        private TssdDataClass dataClass;
        private ProgressForm form;
        /// <summary>
        /// Set only by the progress form's cancel event; each create loop checks it before every
        /// item.
        /// </summary>
        private bool isCancel;
        private readonly List<EntityData> entityList = new List<EntityData>();
        /// <summary>
        /// Column and wall annotation records; filled only when Create runs with isOnlyModel false,
        /// otherwise it stays empty and hosts receive empty data lists.
        /// </summary>
        private List<EntityData> wallNoteEntityList = new List<EntityData>();
        /// <summary>
        /// Beam annotation records: Flag true entries belong to levels (SetLevelData), Flag false
        /// entries to beams (CreateBeam).
        /// </summary>
        private List<EntityData> beamNoteEntityList = new List<EntityData>();
        private readonly ExternalDataWrapper wrapper = ExternalDataWrapper.Current;
        /// <summary>
        /// Created levels in creation order; index n - 1 is treated as floor n, so the level
        /// entities must arrive in floor order.
        /// </summary>
        private readonly List<Level> levelList = new List<Level>();
        /// <summary>
        /// Holds one plan per level except the last, so plan n belongs to level n.
        /// </summary>
        private readonly List<ViewPlan> planList = new List<ViewPlan>();
        /// <summary>
        /// Floor numbers filled by reference in GetBeamNoteEntity; while it is empty every level
        /// gets LayerNumber 0.
        /// </summary>
        List<int> standrdLayerNo = new List<int>();


        public TsptHandleClass(List<EntityData> entityList, TssdDataClass dataClass) {
            this.entityList = entityList;
            az = new AzCreate(wrapper.Doc);
            this.dataClass = dataClass;

        }


        /// <summary>
        /// Returns Cancelled after rollback when the user cancels, Failed after showing the error,
        /// and Succeeded once the transaction commits.
        /// </summary>
        public Result Create(bool isOnlyModel = false) {
            string[] parameters = new[] { "ID", "梁跨数", "梁段数", "跨号", "段号" };
            // This local holds the LevelData records, while the field of the same name collects
            // the Level elements created from them.
            var levelList = entityList.FindAll(p => p.TypeId == EntityType.LEVEL).ToList<LevelData>();
            var wallLsit = entityList.FindAll(p => p.TypeId == EntityType.WALL).ToList<WallData>();
            var columnLsit = entityList.FindAll(p => p.TypeId == EntityType.COLUMN || p.TypeId == EntityType.WALLCOLUMN).ToList<ColumnData>();
            var beamLsit = entityList.FindAll(p => p.TypeId == EntityType.BEAM || p.TypeId == EntityType.QJBEAM).ToList<BeamData>();
            // The progress maximum is the total entity count; each create loop advances one step
            // per item it handles.
            form = new ProgressForm(entityList.Count, "正在处理数据...");
            form.DoFreshParenForm += frmPF_DoFreshParenForm;
            form.Show();
            Transaction trans = new Transaction(wrapper.Doc, "CreateSectons");
            trans.Start();
            try {
                if (!isOnlyModel) {
                    List<BuiltInCategory> catList = new List<BuiltInCategory>();
                    catList.Add(BuiltInCategory.OST_StructuralFraming);
                    // Binds the five text shared parameters to structural framing so that the
                    // SetParameter calls in CreateBeam have parameters to write.
                    parameters.ToList().ForEach(p => {
                        ExtendForSharedParameter.BindSharedParameter(wrapper.UIApp, p, catList, ParameterType.Text, "ZentanorSharedParameters.txt",
                            "ZentanorParameters", false, true);
                    });
                    wallNoteEntityList = dataClass.GetDimensions();
                    beamNoteEntityList = dataClass.GetBeamNoteEntity(ref standrdLayerNo);
                }

                // Order matters: view ranges need planList and levelList, and SetBeamData reads
                // the beams that CreateBeam has just placed.
                CreateLevel(levelList);


                SetViewRange();
                SetLevelData();

                CreateColumn(columnLsit);
                CreateWallColumn(columnLsit);
                CreateBeam(beamLsit);
                SetBeamData();
                CreateWall(wallLsit);



                // Any loop that saw the cancel flag has already returned early, so the partial
                // model is discarded here.
                if (isCancel) {
                    trans.RollBack();
                    return Result.Cancelled;
                }
                trans.Commit();
                // With fewer than two levels planList is empty and this indexing throws; the catch
                // then finds the transaction already committed, so it returns Failed without
                // rolling back.
                wrapper.UIDoc.ActiveView = planList[0];
            } catch (Exception error) {
                MessageShow.Show(error);
                // The rollback is done only while the transaction is still open, because the error
                // may come after Commit.
                if (trans.GetStatus() == TransactionStatus.Started)
                    trans.RollBack();
                form.Close();
                return Result.Failed;
            }
            return Result.Succeeded;
        }

        private void CreateLevel(List<LevelData> levelEntityList) {
            var count = 0;
            form.TipMessage = "正在导入标高数据...";
            foreach (var levelInfo in levelEntityList) {
                count++;
                if (isCancel) return;
                form.UpdateProgressBar();
                var level = wrapper.DocCreater.NewLevel(levelInfo.Elevation);
                // Floors listed in standrdLayerNo get LayerNumber 1 and all others get 0.
                if (!standrdLayerNo.Contains(levelInfo.FloorNo)) {
                    level.SetElementData(DataEnum.LayerNumber, 0);
                }
                else {
                    level.SetElementData(DataEnum.LayerNumber, 1);
                }
                level.Name = levelInfo.Name;
                levelList.Add(level);
                level.SetElementData(DataEnum.Status, 1);
                // The last level gets no plan view; for example, four levels yield plans for the
                // first three only.
                if (count < levelEntityList.Count) {
                    var viewPlan = wrapper.Doc.CreateViewPlanVer(levelInfo.Name, level, ViewDisciplineT.Structural, templateName: null);
                    planList.Add(viewPlan);
                }
            }
        }

        private void CreateGrid(List<EntityData> gridEntityList) {
        }

        private void CreateBeam(List<BeamData> beamEntityList) {
            form.TipMessage = "正在导入梁数据...";
            foreach (var beam in beamEntityList) {
                if (isCancel) return;
                form.UpdateProgressBar();
                // Looks up or creates the beam type from the section type id and its dimension
                // values.
                var beamSymbol = BeamSection.GetBeamType(wrapper.Doc, beam.Section.TypeId, beam.Section.SectionSteel);
                string beamName = string.Empty;
                // Joins the section dimensions with "x" into a sign, e.g. [300, 600] gives
                // "300x600x", and the trailing x is removed below; an empty dimension list would
                // make Remove(-1) throw.
                foreach (double sign in beam.Section.SectionSteel) {
                    var signInfo = sign;
                    beamName += signInfo + "x";
                }

                beamSymbol.SetSign(beamName.Remove(beamName.Count() - 1));
                // The beam is hosted on its floor's level, and the end elevations below set its
                // offsets at each end.
                FamilyInstance instance = wrapper.Doc.Create.NewFamilyInstance(beam.LocationCurve, beamSymbol,
                    levelList[beam.FloorNo - 1], StructuralType.Beam);
                instance.SetParameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION, beam.StartOffset);
                instance.SetParameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION, beam.EndOffset);
                instance.SetParameter("ID", beam.ID);
                instance.SetParameter("梁跨数", beam.BeamStrideCount.ToString());
                instance.SetParameter("梁段数", beam.BeamSegmentCount.ToString());
                instance.SetParameter("跨号", beam.BeamStrideNo.ToString());
                instance.SetParameter("段号", beam.BeamSegmentNo.ToString());
                instance.SetParameter(BuiltInParameter.Z_JUSTIFICATION, 0);
                // Only the first segment of each span receives that span's notes and curves. The
                // matches are records with the same ID and host type, Flag false, and the same
                // span number, with texts added before curves.
                if (beam.BeamSegmentNo == 1) {
                    var noteList = beamNoteEntityList.FindAll(p => p.ID == beam.ID && p.HostType == beam.TypeId && p.Flag == false).ToList();
                    var textNoteList =
                        noteList.FindAll(p => p.TypeId == EntityType.NOTE).ToList<NoteData>();
                    var curveList =
                        noteList.FindAll(p => p.TypeId == EntityType.CURVE).ToList<CurveData>();
                    List<EntityData> beamList = new List<EntityData>();
                    textNoteList.FindAll(p => p.BeamStrideNo == beam.BeamStrideNo).ForEach(n => {
                        beamList.Add(n);
                    });

                    curveList.FindAll(c => c.BeamStrideNo == beam.BeamStrideNo).ForEach(c => {
                        beamList.Add(c);
                    });

                    SetData(instance, beamList);
                }
            }
        }

        private void CreateColumn(List<ColumnData> columnEntityList) {
            form.TipMessage = "正在导入柱数据...";
            // Only plain columns are handled here; wall columns in the same list are placed by
            // CreateWallColumn.
            List<ColumnData> columnDataList = columnEntityList.FindAll(p => p.TypeId == EntityType.COLUMN);
            foreach (var column in columnDataList) {
                if (isCancel) return;
                form.UpdateProgressBar();
                var columnSymbol = ColumnSection.GetColumnType(wrapper.Doc, column.Section.TypeId, column.Section.SectionSteel);
                string columnName = string.Empty;
                foreach (double sign in column.Section.SectionSteel) {
                    var signInfo = sign;
                    columnName += signInfo + "x";
                }

                columnSymbol.SetSign(columnName.Remove(columnName.Count() - 1));
                var instance = wrapper.DocCreater.NewFamilyInstance(column.LocationPoint, columnSymbol,
                    levelList[column.FloorNo - 1], StructuralType.Column);
                instance.SetBaseOffset(column.BaseOffset);
                // The column runs from its floor's level to the next one, so each column floor
                // needs a level above it.
                instance.SetTopLevel(levelList[column.FloorNo].Id);
                instance.SetTopOffset(column.TopOffSet);

                instance.SetParameter("标记", column.ID);
                // Builds a one-unit vertical line through the insertion point as the rotation axis
                // for the column's Rotation angle.
                Line line = PubMethodR.CreateBound(column.LocationPoint, column.LocationPoint.NewZ(column.LocationPoint.Z + 1));
                ElementTransformUtils.RotateElement(wrapper.Doc, instance.Id, line, column.Rotation);
                // Only records named 框柱 with the same ID and host type are attached to the column.
                var noteList = wallNoteEntityList.FindAll(p => p.ID == column.ID && p.HostType == column.TypeId && p.Name == "框柱").ToList();
                SetData(instance, noteList);
            }
        }
        private void CreateWall(List<WallData> wallEntityList) {
            form.TipMessage = "正在导入墙数据...";
            foreach (var wall in wallEntityList) {
                if (isCancel) return;
                form.UpdateProgressBar();
                WallType wallType = wrapper.Doc.GetWallType(wall.Width);
                // Creates the wall on its floor's level; the base level, top level and offsets are
                // then set explicitly.
                Wall newWall = wrapper.Doc.CreateWallVer(wall.LocationCurve, wallType, levelList[wall.FloorNo - 1], wall.Height, 0.0, true, true);    
                newWall.SetBaseOffset(wall.BaseOffset);
                newWall.SetTopLevel(levelList[wall.FloorNo]);
                newWall.SetTopOffset(wall.TopOffset);
                // Unlike the column lookups, wall notes are matched by ID and host type alone,
                // with no name filter.
                var noteList = wallNoteEntityList.FindAll(p => p.ID == wall.ID && p.HostType == wall.TypeId).ToList();
                SetData(newWall, noteList);
            }
        }

        private void CreateWallColumn(List<ColumnData> columnEntityList) {
            form.TipMessage = "正在导入墙柱数据...";
            FamilyInstance columnInstance = null;
            List<ColumnData> wallColumnList = columnEntityList.FindAll(p => p.TypeId == EntityType.WALLCOLUMN);
            // 这一段用于处理暗柱
            foreach (var wallColumn in wallColumnList) {
                if (isCancel) return;
                form.UpdateProgressBar();
                // A null result or one without a family symbol skips the wall column, although its
                // progress step is already counted.
                var azInfo = az.Create(wallColumn.PointList);
                if (azInfo != null && azInfo.FamilySymbol != null) {
                    try {
                        var point = azInfo.Center.ConvertToAPI();
                        columnInstance = wrapper.Doc.Create.NewFamilyInstance(point, azInfo.FamilySymbol, levelList[wallColumn.FloorNo - 1],
                            StructuralType.Column);
                        // Flexible families are shaped by moving their placement reference points
                        // onto the outline instead of using top level and rotation.
                        if (azInfo.IsFlexible) {
                            // Regenerates the document so the newly placed instance is up to date
                            // before its reference points are read.
                            wrapper.Doc.Regenerate();
                            var pointList = wallColumn.PointList;
                            IList<FamilyPointPlacementReference> paramRefPoints = columnInstance.GetFamilyPointPlacementReferences();
                            // Moves reference point i onto outline point i, so the family must
                            // have at least as many references as the outline has points.
                            for (int i = 0; i < pointList.Count; i++) {
                                var refPt = wrapper.Doc.GetElement(paramRefPoints[i].PointReference) as ReferencePoint;
                                refPt.Position = pointList[i].ConvertToAPI();
                            }
                            // Spreads the extra reference points evenly along the closing edge
                            // from the last outline point back to the first. For example, with 4
                            // points and 6 references the step is 1/3 of that edge, which places
                            // references 4 and 5 at one third and two thirds of the way along.
                            if (paramRefPoints.Count > 2) {
                                var point1 = pointList[pointList.Count - 1].ConvertToAPI();
                                var point2 = pointList[0].ConvertToAPI();
                                var dir = (point2 - point1).Normalize();
                                var preLength = point1.DistanceTo(point2) / (paramRefPoints.Count - pointList.Count + 1);
                                for (var i = pointList.Count; i < paramRefPoints.Count; i++) {
                                    var refPt = wrapper.Doc.GetElement(paramRefPoints[i].PointReference) as ReferencePoint;
                                    refPt.Position = point1 + (i - pointList.Count + 1) * preLength * dir;
                                }
                            }

                            // Sets the family height parameter h to the storey height, taken as
                            // the difference between the level above and this level.
                            columnInstance.SetParameter("h", levelList[wallColumn.FloorNo].Elevation - levelList[wallColumn.FloorNo - 1].Elevation);
                        }
                        else {
                            columnInstance.SetTopLevel(levelList[wallColumn.FloorNo].Id);
                            columnInstance.SetBaseOffset(wallColumn.BaseOffset);
                            columnInstance.SetTopOffset(wallColumn.TopOffSet);
                            if (azInfo.IsNeedRotate) {
                                // Rotates about an axis through the insertion point along
                                // RotateAxis, drawn 10 units long so the line is well defined.
                                ElementTransformUtils.RotateElement(wrapper.Doc, columnInstance.Id,
                                    PubMethodR.CreateBound(point, point + 10 * azInfo.RotateAxis),
                                    azInfo.RotateAngle);
                            }
                        }
                        // Only records named 暗柱 with the same ID and host type are attached.
                        var noteList = wallNoteEntityList.FindAll(p => p.ID == wallColumn.ID && p.HostType == wallColumn.TypeId && p.Name == "暗柱")
                            .ToList();
                        columnInstance.SetElementData((DataEnum)ElementDataE.WallReferenceLine, 19);
                        SetData(columnInstance, noteList);
                    } catch {
                    }
                }
            }
        }

        /// <summary>
        /// Pairs plan n with level n as the view level and level n + 1 as the top; the bound check
        /// keeps n + 1 within the level list.
        /// </summary>
        public void SetViewRange() {
            if (planList != null) {
                var n = 0;
                foreach (var viewPlan in planList) {
                    if (n < levelList.Count - 1) {
                        SetViewRange(viewPlan, levelList[n], levelList[n + 1]);
                    }
                    n++;
                }
            }
        }

        public static void SetViewRange(ViewPlan viewPlan, Level currentLevel, Level topLevel) {
            var viewRange = viewPlan.GetViewRange();
            // The cut plane sits just below the upper level: the storey height minus 50 converted
            // by ConvertToAPI, measured from the current level.
            var offset = (topLevel.Elevation - currentLevel.Elevation) - 50d.ConvertToAPI();
            // The top clip plane is tied to the upper level at zero offset, while view depth and
            // bottom clip stay at the current level.
            viewRange.SetLevelId(PlanViewPlane.TopClipPlane, topLevel.Id);
            viewRange.SetOffset(PlanViewPlane.TopClipPlane, 0);
            viewRange.SetOffset(PlanViewPlane.CutPlane, offset);
            viewRange.SetOffset(PlanViewPlane.ViewDepthPlane, 0);
            viewRange.SetOffset(PlanViewPlane.BottomClipPlane, 0);
            viewPlan.SetViewRange(viewRange);
        }


        /// <summary>
        /// Packs entities into strings: curves as start and end points, notes as text, origin and
        /// alignment triples, and dimensions as start, end, position and prefix. An alignment not
        /// in the switch leaves an empty string in the triple.
        /// </summary>
        private void SetData(Element element, List<EntityData> entityList) {
            var curveList = new List<string>();
            var noteList = new List<string>();
            var dimensionList = new List<string>();
            var noteList2 = new List<string>();
            foreach (var entity in entityList) {
                switch (entity.TypeId) {
                    case EntityType.CURVE: {
                            var curve = entity as CurveData;
                            curveList.Add(curve.StartPoint.ToString());
                            curveList.Add(curve.EndPoint.ToString());
                            break;
                        }
                    case EntityType.NOTE: {
                            var note = entity as NoteData;
                            var horizonMode = string.Empty;
                            switch (note.HorizonMode) {
                                case HorizonModeEnum.EM_AL_LEFT:
                                    horizonMode = "Left";
                                    break;
                                case HorizonModeEnum.EM_AL_RIGHT:
                                    horizonMode = "Right";
                                    break;
                                case HorizonModeEnum.EM_AL_CENTER:
                                    horizonMode = "Center";
                                    break;
                            }
                            // 柱上的字不需要转向，其他构件上的字需要转向，所以先放在两个List里面
                            if (note.NoteType == 1) {
                                noteList2.Add(note.Text);
                                noteList2.Add(note.Origon.ToString());
                                noteList2.Add(horizonMode);
                            }
                            else {
                                noteList.Add(note.Text);
                                noteList.Add(note.Origon.ToString());
                                noteList.Add(horizonMode);
                            }

                            break;
                        }
                    case EntityType.DIMENSION: {
                            var dimension = entity as DimensionData;
                            dimensionList.Add(dimension.StartPoint.ToString());
                            dimensionList.Add(dimension.EndPoint.ToString());
                            dimensionList.Add(dimension.Position.ToString());
                            dimensionList.Add(dimension.Prefix);
                            break;
                        }
                    default:
                        break;
                }
            }
            // Dimension data is stored only when there is some, whereas the curve and text list
            // below is always written, even when empty.
            if (dimensionList.Count > 0) {
                element.SetElementData((DataEnum)ElementDataE.CurveDimensionVer2, dimensionList);
            }
            var dataList = new List<string>();
            curveList.ForEach(p => {
                dataList.Add(p);
            });
            // "-1" separates the curve points from the notes, but only when both groups are
            // present.
            if (curveList.Count > 0 && noteList.Count > 0) {
                dataList.Add("-1");
            }
            noteList.ForEach(p => {
                dataList.Add(p);
            });
            // NoteType 1 triples follow the other notes. They are preceded by "-2","-1" if other
            // notes exist, or by "-1" alone. Consecutive type 1 triples are also separated by
            // "-2","-1". For example, one curve, one other note and two type 1 notes give s, e,
            // -1, t, o, a, -2, -1, t1, o1, a1, -2, -1, t2, o2, a2.
            if (noteList2.Count > 0) {
                if (noteList.Count > 0) {
                    dataList.Add("-2");
                    dataList.Add("-1");
                }
                else {
                    dataList.Add("-1");
                }
                for (int i = 0; i < noteList2.Count - 2; i = i + 3) {
                    dataList.Add(noteList2[i]);
                    dataList.Add(noteList2[i + 1]);
                    dataList.Add(noteList2[i + 2]);
                    // Skips the separator after the last triple, which starts at index Count - 3.
                    if (i != noteList2.Count - 3) {
                        dataList.Add("-2");
                        dataList.Add("-1");
                    }
                }
            }
            element.SetElementData((DataEnum)ElementDataE.CurveTextDataVer2, dataList);
        }

        /// <summary>
        /// 对标高进行属性赋值
        /// </summary>
        private void SetLevelData() {
            // Level notes are the Flag true records; they are grouped by floor and stored on level
            // FloorNo - 1.
            var noteList =
                beamNoteEntityList.FindAll(p => p.Flag == true).ToList();
            var levelNoteDics =
                from EntityData p in noteList
                group p by p.FloorNo
                    into floorNo
                    select new {
                        floorNo = floorNo.Key,
                        entities = floorNo
                    };
            foreach (var levelNoteDic in levelNoteDics) {
                SetData(levelList[levelNoteDic.floorNo - 1], levelNoteDic.entities.ToList());
            }
        }

        /// <summary>
        /// Groups the beams returned by GetBeam by their ID parameter. Each beam in a group
        /// receives the element ids of every beam in that group, itself included, so segments
        /// sharing an ID reference one another.
        /// </summary>
        private void SetBeamData() {
            List<FamilyInstance> beamList = wrapper.Doc.GetBeam();
            var beamDics =
                from FamilyInstance p in beamList
                group p by p.GetParameterString("ID")
                    into ID
                    select new {
                        ID = ID.Key,
                        Beams = ID
                    };
            foreach (var beamDic in beamDics) {
                List<string> idList = new List<string>();
                beamDic.Beams.ToList().ForEach(p => {
                    idList.Add(p.Id.ToString());
                });
                foreach (FamilyInstance beam in beamDic.Beams) {
                    beam.SetElementData((DataEnum)ElementDataE.ContainPointCurveStrideIds, idList);
                }
            }
        }

        /// <summary>
        /// Raised by the progress form; sets the flag that makes each loop return early, which in
        /// turn makes Create roll back.
        /// </summary>
        private void frmPF_DoFreshParenForm(OperateEventArgs e) {
            isCancel = true;
            form?.Close();
        }
    }
}
