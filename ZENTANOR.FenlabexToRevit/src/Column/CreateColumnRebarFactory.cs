/*
 * Generates Revit rebar for structural columns from the tabular data in ProjectDeal, all inside
 * one transaction. CreateColumnRebar chooses the columns: an interactive pick in test mode, a
 * given list, or every column grouped by structural floor with a cancellable progress form. It
 * stores each column in m_hostObject and calls CreateColumnRebarByCurve. That method builds a
 * ColumnInfo, creates hoops and inner ties through CreateHook, then the vertical bars through
 * CreateRectangleColumn, whose bar ids drive ChangeRebarPostion's staggering and ChangeSpeRebar's
 * adjustments. Columns whose LevelNo is "1" also get starter bars from CreateBottomRebar; shapes
 * are picked by index into a name-sorted list, and splice offsets are cached per column and floor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.FenlabexToRevit.Column
{
    /// <summary>
    /// Holds per-run state: the document, the column being processed, the progress form and its
    /// cancel flag, a name-sorted shape list and an offset cache. One instance can process many
    /// columns because m_hostObject is reassigned before each one.
    /// </summary>
    public class CreateColumnRebarFactory
    {
        private readonly Document m_doc;
        /// <summary>
        /// Column the private methods work on. CreateColumnRebar sets it before each
        /// CreateColumnRebarByCurve call, and it serves as rebar host and as the id in log
        /// messages.
        /// </summary>
        private FamilyInstance m_hostObject;
        private readonly UIDocument m_revit;
        protected ProgressForm m_progressForm = null;
        /// <summary>
        /// Set to true by the progress form's DoFreshParenForm handler and reset by
        /// NewProgressForm; CreateColumnRebar polls it between columns and between floors.
        /// </summary>
        protected bool m_cancel = false;
        /// <summary>
        /// Cache for GetOffset, keyed by column No and LevelNo joined with "&amp;", holding the
        /// (max, min) splice offsets so a repeated column skips the query.
        /// </summary>
        private readonly Dictionary<string, KeyValuePair<double, double>> m_upOffsetList;

        /// <summary>
        /// Sorted by name in the constructor, so the indices used later (0, 8, 32 and 35) pick
        /// shapes by their place in that order.
        /// </summary>
        private readonly List<RebarShape> m_rebarShapes;

        public CreateColumnRebarFactory(ExternalCommandData externalCommandData)
        {
            m_doc = externalCommandData.Application.ActiveUIDocument.Document;
            m_revit = externalCommandData.Application.ActiveUIDocument;
            m_rebarShapes = m_doc.FilterElements<RebarShape>().OrderBy(r => r.Name).ToList();
            m_upOffsetList = new Dictionary<string, KeyValuePair<double, double>>();
            // The bar and hook type lists are global and are filled only while still null, so
            // later instances reuse the lists gathered from the first document.
            if (Globals.RebarBarTypeList == null)
                Globals.RebarBarTypeList = m_doc.FilterElements<RebarBarType>();
            if(Globals.RebarHookTypeList==null)
                Globals.RebarHookTypeList = m_doc.FilterElements<RebarHookType>();
        }

        /// <summary>
        /// 创建柱钢筋
        /// </summary>
        public void CreateColumnRebar(List<FamilyInstance> selectInstances = null)
        {
            // Without project rows there is nothing to match columns against, so the method
            // reports this and returns before opening a transaction.
            if (ProjectDeal.DtColumnProject == null || ProjectDeal.DtColumnProject.Rows.Count == 0)
            {
                MessageShowBase.Infomation("无法获取柱工程量信息");
                return;
            }

            // All rebar for the run is created in this single transaction. It is committed once at
            // the end, or rolled back on cancel or on an exception that reaches the outer catch.
            using (var transaction = new Transaction(m_doc, "create"))
            {
                try
                {
                    transaction.Start();

                    // In test mode the user is prompted until a pick yields a FamilyInstance; only
                    // that column is processed and no summary is shown.
                    if (Globals.IsTest())
                    {
                        while (true)
                        {
                            var selectionFilter = new FreeSelectionFilter(SelectionOption.StColumn);
                            var reference = m_revit.Application.ActiveUIDocument.Selection.PickObject(ObjectType.Element, selectionFilter, "请选择柱");
                            m_hostObject = m_doc.GetElement(reference) as FamilyInstance;
                            if (m_hostObject != null)
                            {
                                CreateColumnRebarByCurve();
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Given instances run without a per-column catch, so an exception from any
                        // of them reaches the outer catch and rolls back every column in the run.
                        if (selectInstances != null)
                        {
                            foreach (FamilyInstance familyInstance in selectInstances)
                            {
                                m_hostObject = familyInstance;
                                CreateColumnRebarByCurve();
                            }
                        }
                        else
                        {
                            // Project rows are grouped by their StructFloor field. Each group key
                            // is compared as a string with the FloorNo of each column's DCP level,
                            // and columns without a DCP level are left out.
                            var instances = DcpDataWrap.GetFamilyInstance(StructuralType.Column);
                            var rows = ProjectDeal.DtColumnProject.Rows.OfType<DataRow>().GroupBy(dr => dr["StructFloor"]);  
                            var count = 0;
                            foreach (var order1 in rows)
                            {
                                if (m_cancel) break;
                                var levelInstances = instances.Where(f =>
                                {
                                    var dcpLevel = f.GetDcpLevel();
                                    if (dcpLevel == null) return false;
                                    return $"{dcpLevel.FloorNo}" == order1.Key.ToString();
                                });
                                // The progress total is the number of project rows in this floor
                                // group, not the number of matched columns. Creating the form also
                                // clears m_cancel for the new floor.
                                NewProgressForm(order1.Count(), $"正在生成第{order1.Key}层柱钢筋，请稍后...");
                            
                                foreach (FamilyInstance familyInstance in levelInstances)
                                {
                                    // Cancelling rolls back the whole transaction, including
                                    // floors already finished; the break leaves this floor and the
                                    // check at the top of the outer loop stops the rest.
                                    if (m_cancel)
                                    {
                                        transaction.RollBack();
                                        break;
                                    }
                                    // A false return and an exception both count as a failed
                                    // column. Exceptions are logged with the column id so the
                                    // remaining columns still run.
                                    try
                                    {
                                        m_hostObject = familyInstance;
                                        var created = CreateColumnRebarByCurve();
                                        if (!created)
                                        {
                                            count++;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        Globals.Log(m_hostObject.Id + "\n\r" + e);
                                        count++;
                                    }
                                    m_progressForm.UpdateProgressBar();
                                }

                                m_progressForm.CloseForm();
                            }

                             
                            // Shown even after a cancel; count includes only columns that returned
                            // false or threw.
                            MessageShowBase.Infomation(count > 0 ? $"总共有{count}个柱的钢筋没有创建成功，请查看日志！" : "柱钢筋生成完成");
                        }
                    }

                    // Commit is skipped whenever m_cancel was set by the progress form's handler
                    // during the run.
                    if (!m_cancel)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // The status check avoids a second RollBack when the cancel path rolled back
                    // before the exception.
                    if (transaction.GetStatus() != TransactionStatus.RolledBack)
                        transaction.RollBack();
                    MessageShowBase.Error(ex.ToString());
                }
            }
        }

        /// <summary>
        /// 创建新的窗体
        /// </summary>
        protected void NewProgressForm(int intCount, string strMsg)
        {
            // Clearing the flag here lets each floor's form start uncancelled.
            m_cancel = false;
            m_progressForm = new ProgressForm(intCount, strMsg);
            // The form's event marks the run as cancelled and closes the form. CreateColumnRebar
            // notices the flag only at its next check between columns.
            m_progressForm.DoFreshParenForm += (e) =>
            {
                m_cancel = true;
                if (m_progressForm != null)
                {
                    m_progressForm.Close();
                }
            };
            // A form with a zero count is created but not shown, and UpdateProgressBar and
            // CloseForm are still called on it.
            if (intCount > 0)
            {
                m_progressForm.Show();
            }
        }

        /// <summary>
        /// Draws model lines for a circular column. The radius is half the B parameter, and six
        /// spokes run from rotations of a point on +X to the centre, 60 degrees apart (360 / 60 = 6
        /// iterations).
        /// </summary>
        private void TestCircleColumn()
        {
            var point = m_hostObject.GetColumnLocationPoint();
            var radius = m_hostObject.GetFamilySymbol().GetParameterDouble("B") / 2;
            var startPoints = point.OffsetPoint(XYZ.BasisX, radius);
            double intervalAngle = 60;
            for (var i = 0; i < 360 / intervalAngle; i++)
            {
                startPoints.PointRotate((i * intervalAngle).ToRadian(), point).NewLine(point).NewModelCurve();
            }

            var endPointR0 = startPoints.PointRotate(0d.ToRadian(), point);
            var endPointR90 = startPoints.PointRotate(90d.ToRadian(), point);
            var endPointR180 = startPoints.PointRotate(180d.ToRadian(), point);
            var endPointR270 = startPoints.PointRotate(270d.ToRadian(), point);
            // The corners combine the X of the 0 and 180 degree points with the Y of the 90 and
            // 270 degree points, giving the square around the circle. For centre (0,0) and radius
            // 1 they are (1,1), (-1,1), (-1,-1), (1,-1), all at the Z of the 0 degree point.
            var linepoints = new List<XYZ>()
            {
                new XYZ(endPointR0.X, endPointR90.Y, endPointR0.Z),
                new XYZ(endPointR180.X, endPointR90.Y, endPointR0.Z),
                new XYZ(endPointR180.X, endPointR270.Y, endPointR0.Z),
                new XYZ(endPointR0.X, endPointR270.Y, endPointR0.Z)
            };
            linepoints[0].NewLine(linepoints[1]).NewModelCurve();
            linepoints[0].NewLine(linepoints[3]).NewModelCurve();
            linepoints[2].NewLine(linepoints[1]).NewModelCurve();
            linepoints[2].NewLine(linepoints[3]).NewModelCurve();
        }

        private void Test()
        {

            var width = m_hostObject.GetFamilySymbol().GetParameterDouble("B");
            var height = m_hostObject.GetFamilySymbol().GetParameterDouble("H");
            var points = RebarUtil.GetColumnPoints(m_hostObject, width, height);

        }

        /// <summary>
        /// Returns false when the column has no usable data (No empty or one character long).
        /// Exceptions are not caught here and pass to the caller.
        /// </summary>
        private bool CreateColumnRebarByCurve()
        {
            var columnInfo = new ColumnInfo(m_hostObject, false);
            if (string.IsNullOrEmpty(columnInfo.No)||columnInfo.No.Length==1)
            {
                Globals.Log($"ID为{m_hostObject.Id}的柱，没有数据，请检查！");
                return false;
            }
           
            var bCount = columnInfo.BCount;
            var hCount = columnInfo.HCount;
            // CreateLineRebar returns null when the column has no hoop row; false is then returned
            // and the caller counts the column as failed.
            var lineRebar=CreateLineRebar(columnInfo);
            if (lineRebar == null) return false;
            var bMidEntities = new List<Rebar>();
            var hMidEntities = new List<Rebar>();
            // The list is sorted by key, and the keys run from 0 to 2*(bCount+hCount)-1 without
            // gaps, so the index equals the bar id. Corners are ids 0, bCount-1, bCount+hCount and
            // 2*bCount+hCount-1. Ids between those on the two B faces are B middle bars; the rest
            // are H middle bars. With bCount 4 and hCount 2: corners 0, 3, 6, 9; B middles 1, 2,
            // 7, 8; H middles 4, 5, 10, 11.
            for (var i = 0; i < lineRebar.Count; i++)
            {
                if (i == 0 ||i==bCount-1|| i == bCount+hCount||i==2*bCount+hCount-1)
                {
                    continue;
                }
                
                if ((0 < i && i < bCount) || (bCount + hCount < i && i < 2 * bCount + hCount))
                {
                    bMidEntities.Add(lineRebar[i].Value);
                }
                else
                {
                    hMidEntities.Add(lineRebar[i].Value);
                }
            }

            // Only the first corner row's SpecilColumn decides whether the middle bars get their
            // lengths and heights adjusted.
            if (columnInfo.ConnerRebarInfo[0].SpecilColumn == SpecilColumn.UpMore ||columnInfo.ConnerRebarInfo[0].SpecilColumn == SpecilColumn.DownMore)
            {
                ChangeSpeRebar(columnInfo, "B", bMidEntities);
                ChangeSpeRebar(columnInfo, "H", hMidEntities);
            }

            // Columns on LevelNo "1" get starter bars, built from a ColumnInfo rebuilt with the
            // true flag but with the bar counts of the first one.
            if (columnInfo.LevelNo == "1")
            {
                //加固柱 撑筋插筋
                columnInfo=new ColumnInfo(m_hostObject,true);
                CreateBottomRebar(columnInfo, bCount, hCount);
            }

            return true;
        }

        /// <summary>
        /// The ColRebarC row supplies both the hoop sets built by CreateHook and the hoop bar
        /// diameter that CreateRectangleColumn adds to the cover. The dictionary filled there is
        /// returned sorted by bar id.
        /// </summary>
        private List<KeyValuePair<int,Rebar>> CreateLineRebar(ColumnInfo columnInfo)
        {
            var columnRebars = new Dictionary<int, Rebar>();
            var hookRebarInfo =
                columnInfo.HoopRebarInfo.FirstOrDefault(t => t.RebarPostion == ZentanorRebarPosType.ColRebarC);
            if (hookRebarInfo == null) return null;
            var hookInfo = new RebarInfo(hookRebarInfo);
            CreateHook(columnInfo, hookRebarInfo, hookInfo);
            var hookDia = hookInfo.RebarBarType.BarDiameter;
            CreateRectangleColumn(columnInfo, hookDia, columnRebars);
            return columnRebars.OrderBy(r => r.Key).ToList();
        }

        /// <summary>
        /// 改变箍筋位置
        /// </summary>
        private KeyValuePair<XYZ,XYZ> ChangeRebarPostion(ColumnInfo columnInfo,XYZ origin,double maxOffset,double minOffset,double max,double min,int rebarNo)
        {
            var bCount = columnInfo.BCount;
            var hCount = columnInfo.HCount;
            double offset;
            var noi = rebarNo;
            // Staggers splice heights: corners 0 and bCount+hCount take maxOffset, corners
            // bCount-1 and 2*bCount+hCount-1 take minOffset, and other ids take maxOffset when
            // even and minOffset when odd. With bCount 4 and hCount 2: id 0 gets maxOffset, ids 1
            // and 3 get minOffset, id 6 gets maxOffset.
            if (noi == 0 || noi == bCount + hCount)
            {
                offset= maxOffset;
            }
            else if(noi==bCount-1 || noi == 2 * bCount + hCount-1)
            {
                offset = minOffset;
            }
            else
            {
                offset = noi % 2 == 0 ? maxOffset : minOffset;
            }

            double offsetH = 0;
            // The leg length pairs the opposite way, so a bar with the higher splice gets the
            // shorter leg. Excluding bCount+hCount matters when that corner id is odd: with bCount
            // 4 and hCount 1, corner 5 gets maxOffset and min.
            if ((noi % 2 != 0 && noi != bCount + hCount) || noi == bCount - 1 ||
                noi == 2 * bCount + hCount - 1)
            {
                offsetH = max;
            }
            else
            {
                offsetH = min;
            }

            // With hooks the start point is lifted by the leg length, and CreateRectangleColumn
            // negates the returned leg vector through mulFactor. The bar therefore spans the same
            // heights but runs from its top end down.
            if (columnInfo.ConnerRebarInfo[0].LeftHookLength >0)
                origin = origin.OffsetPoint(XYZ.BasisZ, offsetH);
            var pVec1 = XYZ.BasisZ.Multiply(offsetH);
            origin = origin.OffsetPoint(XYZ.BasisZ, offset);
            return new KeyValuePair<XYZ, XYZ>(pVec1,origin);
        }

        /// <summary>
        /// Places the vertical bars on the four faces of the centreline rectangle and adds each to
        /// columnRebars under its id. The ids must stay unique because Dictionary.Add throws on a
        /// repeated key.
        /// </summary>
        private void CreateRectangleColumn(ColumnInfo columnInfo,double hookDia, Dictionary<int,Rebar> columnRebars)
        {
            // Insert rows are always read from floor "1", whatever the column's level. When none
            // exist only a log line is written, and GetOffset then needs a cached entry, since Max
            // over an empty list throws.
            var columnOfRebars=  GetRebarData(columnInfo.No, "1").Where(r => r.RebarFunction == ZentanorRebarFunType.ColSubInsertRebar).ToList();
            if (columnOfRebars.Count == 0)
            {
                Globals.Log($"柱ID:{m_hostObject.Id};error:无法获取底座插筋");
            }

            var offset = GetOffset(columnInfo, columnOfRebars);

            var maxOffset = offset.Key;
            var minOffset = offset.Value;
            // max and min are the longest and shortest corner bar lengths, which
            // ChangeRebarPostion uses as the two alternating leg lengths.
            var max = columnInfo.ConnerRebarInfo.Max(t => t.Length);
            var min = columnInfo.ConnerRebarInfo.Min(t => t.Length);
            // side is cover plus hoop diameter plus half the corner bar diameter, the distance
            // from the concrete face to the bar centrelines. For example, B 0.5, Thick 0.025, hoop
            // 0.008 and corner 0.02 give side 0.043 and width 0.414.
            var side = columnInfo.Thick + hookDia + columnInfo.ConnerRebarInfo[0].RebarDia / 2;
            var width = columnInfo.B- 2 * side;
            var height =columnInfo.H- 2 * side;
            RebarBarType rebarBarType;
            // Without hooks the bars use the first shape by name and an upward leg (mulFactor 1);
            // the hook branch below switches to index 8 and a downward leg.
            var hookShape = m_rebarShapes[0];
            var mulFactor = 1;
            // p1 and p7 serve as the B and H edge vectors, and their lengths are the edge lengths.
            // p4 and p8 are the start points of the two B faces, and p3 and p5 those of the two H
            // faces.
            var coordin = RebarUtil.GetCoordin(m_hostObject,width,height);
            var p1 = coordin.Item2;
            var p4 = coordin.Item3;
            var p8 = coordin.Item4;
            var p7 = coordin.Item6;
            var p3 = coordin.Item7;
            var p5 = coordin.Rest.Item1;
            XYZ newLocation;
            var bDia = columnInfo.BMidRebarInfo[0].RebarDia;
            var cDia = columnInfo.ConnerRebarInfo[0].RebarDia;
            var hDia = columnInfo.HMidRebarInfo[0].RebarDia;
            // bmidSpace is the clear gap between adjacent bars along B: the edge length minus all
            // bar diameters, shared over bCount-1 gaps. For example, 0.414, bCount 4, bDia 0.016
            // and cDia 0.02 give (0.414-0.032-0.04)/3 = 0.114.
            var bmidSpace = (p1.GetLength() - (columnInfo.BCount - 2) * bDia - 2 * cDia) /
                            (columnInfo.BCount - 1);
            var hookVec = -p7;
            var rHookVec = p7;
            var p1Vec = p1;
            var rP1vec = -p1;
           
            #region 左右弯钩

            // With hooks, B-face bars hook along p7 on one face and against it on the other, and
            // H-face bars likewise along p1. Each hook is scaled to the shortest LeftHookLength
            // among the corner rows.
            if (columnInfo.ConnerRebarInfo[0].LeftHookLength > 0)
            {
                //左弯钩
                mulFactor = -1;
                hookShape = m_rebarShapes[8];
                var leftHook = columnInfo.ConnerRebarInfo.Min(t => t.LeftHookLength);
                var rightHook = columnInfo.ConnerRebarInfo.Max(t => t.LeftHookLength);
                hookVec = p7.Normalize().Multiply(leftHook);
                rHookVec = -hookVec;
                p1Vec = -p1.Normalize().Multiply(leftHook);
                rP1vec = -p1Vec;
                // For top columns RebarUtil.DealTopHook replaces both hook pairs using the
                // connected beam vectors, and is passed the longest LeftHookLength.
                if (columnInfo.ConnerRebarInfo[0].IsTopCol)
                {
                    //顶层特殊箍处理 弯钩角度不等于90
                    var columnConnetFamilys = columnInfo.BeamVector;
                    var dealTopHook = RebarUtil.DealTopHook(columnConnetFamilys, hookVec, rightHook);
                    var dealTopR1 = RebarUtil.DealTopHook(columnConnetFamilys, p1Vec, rightHook);
                    hookVec = dealTopHook.Key;
                    rHookVec = dealTopHook.Value;
                    p1Vec = dealTopR1.Key;
                    rP1vec = dealTopR1.Value;
                }
            }
            #endregion
            
            //x轴 p4 p8
            for (var i = 0; i < columnInfo.BCount; i++)
            {
                // id1 counts down from bCount-1 along the p4 face while id2 counts up from
                // bCount+hCount along the p8 face, so the two faces cover those two id ranges.
                var id1 = columnInfo.BCount-1 - i;
                // space grows by bmidSpace + bDia per bar; with the figures above, i = 1, 2, 3
                // give 0.134, 0.264 and 0.394. At i = 0 it is forced to 0, because the formula
                // would give cDia - bDia there.
                var space = cDia + bmidSpace * i + bDia * (i - 1);
                rebarBarType = columnInfo.BMidRebarInfo[0].RebarBarType;
                // End positions are corner bars and take the corner bar type; the rest take the B
                // middle type.
                if (i == 0 || i == columnInfo.BCount - 1)
                {
                    if (i == 0) space = 0;
                    rebarBarType = columnInfo.ConnerRebarInfo[0].RebarBarType;
                }

                var id2 = columnInfo.BCount + columnInfo.HCount+ i;
                newLocation = p4.OffsetPoint(p1, space);
                var locAndVec1 = ChangeRebarPostion(columnInfo, newLocation, maxOffset, minOffset, max, min, id1);
                var rebar1 = Rebar.CreateFromRebarShape(m_doc, hookShape, rebarBarType,
                    m_hostObject, locAndVec1.Value, locAndVec1.Key*mulFactor,  hookVec);
                // ScaleToBox receives the same origin and vectors as creation, fitting the shape
                // to that box.
                rebar1.ScaleToBox(locAndVec1.Value, locAndVec1.Key * mulFactor, hookVec);
                rebar1.SetParameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, id1 + "");
                columnRebars.Add(id1,rebar1);
                newLocation = p8.OffsetPoint(p1, space);
                var locVec1 = ChangeRebarPostion(columnInfo, newLocation, maxOffset, minOffset, max, min, id2);
                var rebar2 = Rebar.CreateFromRebarShape(m_doc, hookShape, rebarBarType,
                    m_hostObject, locVec1.Value, locVec1.Key * mulFactor, rHookVec);
                rebar2.ScaleToBox(locVec1.Value, locVec1.Key * mulFactor, rHookVec);
                rebar2.SetParameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, id2 + "");
                columnRebars.Add(id2,rebar2);
            }
            //y轴 p3 p5
            rebarBarType = columnInfo.HMidRebarInfo[0].RebarBarType;
            var moreCount = columnInfo.HCount;
            // The H-face gap is the edge length, less hCount middle bars and two corners, split
            // into hCount+1 parts, and bar i sits after i+1 gaps. For example, length 0.414,
            // hCount 2, hDia 0.016 and cDia 0.02 give a gap of 0.114 and spaces of 0.134 and
            // 0.264. With hCount 0 the loop does not run.
            var itemS1SpaceV2 = (p7.GetLength() - hDia * moreCount - cDia * 2) / (moreCount + 2 - 1);
            for (var i = 0; i < moreCount; i++)
            {
                var space = itemS1SpaceV2 * (i + 1) + cDia + i * hDia;
                newLocation = p3.OffsetPoint(p7, space);
                // id1 counts up from 2*bCount+hCount on the p3 face and id2 counts down from
                // bCount+hCount-1 on the p5 face, filling the ids the B loop left open.
                var id1 = columnInfo.BCount * 2 + moreCount + i;
                var id2 = columnInfo.BCount + moreCount - i - 1;
                var startEnd = ChangeRebarPostion(columnInfo, newLocation, maxOffset, minOffset, max, min, id1);
                var rebar4 = Rebar.CreateFromRebarShape(m_doc, hookShape, rebarBarType,
                    m_hostObject, startEnd.Value, startEnd.Key * mulFactor, p1Vec);
                 rebar4.ScaleToBox(startEnd.Value, startEnd.Key * mulFactor, p1Vec);
                newLocation = p5.OffsetPoint(p7, space);
                var startEnd1 = ChangeRebarPostion(columnInfo, newLocation, maxOffset, minOffset, max, min, id2);
                Rebar rebar3=Rebar.CreateFromRebarShape(m_doc, hookShape, rebarBarType,
                    m_hostObject, startEnd1.Value, startEnd1.Key * mulFactor, rP1vec);
                rebar3.ScaleToBox(startEnd1.Value, startEnd1.Key * mulFactor, rP1vec);
                rebar3.SetParameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, id2 + "");
                rebar4.SetParameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, id1 + "");
                // rebar4 is stored under id1 and rebar3 under id2, matching the comment ids
                // written on them.
                columnRebars.Add(id1, rebar4);
                columnRebars.Add(id2, rebar3);
            }
        }
        
        /// <summary>
        /// 异形柱钢筋
        /// </summary>
        private void CreateHook(ColumnInfo columnInfo,RebarData gjRebarInfo,RebarInfo rebarInfo)
        {
            // For each zone in HookInfo.HookInfoList this builds an outer hoop from the
            // cover-inset points, plus inner ties from the ColRebarB and ColRebarH rows. Any
            // exception is logged and swallowed, so the vertical bars are still created when the
            // hoops fail.
            try
            {
                var spe1Rebarfo = columnInfo.HoopRebarInfo.Where(t => t.RebarPostion == ZentanorRebarPosType.ColRebarB)
                    .ToList();
                var spe2Rebarfo = columnInfo.HoopRebarInfo.Where(t => t.RebarPostion == ZentanorRebarPosType.ColRebarH)
                    .ToList();

                // Shape index 32 of the name-sorted list is used for every outer hoop.
                var hookShape = m_rebarShapes[32];

                var points = RebarUtil.GetColumnPoints(m_hostObject, columnInfo.B - columnInfo.Thick * 2,
                    columnInfo.H - columnInfo.Thick * 2);
                var coordin = RebarUtil.GetCoordin(m_hostObject, columnInfo.B - columnInfo.Thick * 2, columnInfo.H - columnInfo.Thick * 2);
                var hookInfo = new HookInfo(gjRebarInfo);
                var hookInfos = hookInfo.HookInfoList;
                List<XYZ> offsetPoints;
                foreach (var info in hookInfos)
                {
                    // Each zone raises the inset points by its own Offset, so its hoops start at
                    // that height; a zone whose length is not positive is only logged.
                    offsetPoints = points.Select(point => point.OffsetPoint(new XYZ(0, 0, 1), info.Offset)).ToList();
                    if (info.Lenght > 0)
                    {
                        CreateHookRebar(offsetPoints, hookShape, rebarInfo, info);
                        if (spe1Rebarfo.Count>0)
                        {
                            // The B ties start at coordin.Item3 with Item1 across and Item2 along;
                            // the H ties use Item7, Item5 and Item6 the same way.
                            CreateHookRebar(coordin.Item3, coordin.Item1, coordin.Item2, info, spe1Rebarfo);
                        }
                        if (spe2Rebarfo.Count > 0)
                        {
                            CreateHookRebar(coordin.Item7, coordin.Item5, coordin.Item6, info, spe2Rebarfo);
                        }

                    }
                    else
                    {
                        Globals.Log($"ID为{m_hostObject.Id}的柱，箍筋创建失败，请检查！error:{"加密区或者非加密区长度不大于0"}");
                    }
                }
               
            }
            catch (Exception e)
            {
                Globals.Log($"ID为{m_hostObject.Id}的柱，箍筋创建失败，请检查！error:{e}");
            
            }
        }

        private KeyValuePair<double, double> GetOffset(ColumnInfo columnInfo,List<RebarData> columnOfRebars)
        {
            // Offsets are cached per column number and floor, so each pair is computed once per
            // factory.
            var id = columnInfo.No + "&" + columnInfo.LevelNo;
            if (m_upOffsetList.ContainsKey(id))
            {
                return m_upOffsetList[id];
            }
            // Takes main-bar rows of the same column on lower floors, grouped by floor and section
            // with one row kept per group. FloorHigh is summed once per group and halved, which
            // gives the height below when each floor has both sections. Example: one floor below,
            // height 3000, section 2 PerLength 4000, section 1 PerLength 3500, insert
            // HorizontalLength2 500 and 1000 give max 1000+4000-3000 = 2000 and min 500+3500-3000
            // = 1000, before ConvertToAPI. With no lower floor both sums are zero.
            var columnUpRebars = ProjectDeal.ColumnRebarList.Where(t => t.SerialNo == columnInfo.No && t.StructFloor < Convert.ToInt32(columnInfo.LevelNo) && t.RebarFunction == ZentanorRebarFunType.ColMainRebar)
                .GroupBy(t => $"{t.StructFloor}-{t.RebarSection}").ToList();

            var upRebarData = columnUpRebars.Select(t => t.FirstOrDefault()).ToList();
            var maxFloor = upRebarData.Sum(t => t.FloorHigh) / 2;
            var bDown = upRebarData.Where(t => t.RebarSection == 2)
                .Sum(t => t.PerLength);
            var hDown = upRebarData.Where(t => t.RebarSection == 1)
                .Sum(t => t.PerLength);
            var max = (columnOfRebars.Max(t => t.HorizontalLength2) + bDown - maxFloor).ConvertToAPI();
            var min = (columnOfRebars.Min(t => t.HorizontalLength2) + hDown - maxFloor).ConvertToAPI();
            var res = new KeyValuePair<double, double>(max, min);
            m_upOffsetList.Add(id,res);
            return res;
         }

        /// <summary>
        /// 创建异形柱箍筋　
        /// </summary>
        private void CreateHookRebar(List<XYZ> bottomFacePoint, RebarShape rebarShape, RebarInfo rebarInfo, HookInfo info)
        {
            // Point 2 is the box origin and the vectors to points 3 and 1 are its sides, so the
            // list needs at least four points.
            var xyz = bottomFacePoint[2];
            var distance1 = bottomFacePoint[3] - xyz;
            var distance2 = bottomFacePoint[1] - xyz;
            var rebar=Rebar.CreateFromRebarShape(m_doc, rebarShape, rebarInfo.RebarBarType, m_hostObject, xyz, distance1, distance2);
            rebar.ScaleToBox(xyz, distance1, distance2);
            var space = info.Space;
            // The count is floor(Lenght / Space) + 1, spaced Space apart with both ends included;
            // for example, 0.9 and 0.2 give 5 bars over 0.8.
            var quantity = (int)(info.Lenght / space) + 1;
            rebar.SetLayoutAsNumberWithSpacing(quantity, space, true, true, true);
        }
        /// <summary>
        /// 异形柱特殊箍筋
        /// </summary>
        private void CreateHookRebar(XYZ origin,XYZ xVec,XYZ yVec, HookInfo info,List<RebarData> gj)
        {
            // Places inner ties between one pair of faces: closed ties (HoopLimbCount 2) with
            // width HorizontalLength, then one single tie (HoopLimbCount 1), spread evenly along
            // yVec. The bar type comes from the first row.
            var rebarInfo = new RebarInfo(gj[0]);
            var closedTieRows = gj.Where(t => t.HoopLimbCount == 2).ToList();
            var singleTieRows = gj.Where(t => t.HoopLimbCount == 1).ToList();
            int quantity = 0;
            var height = yVec.GetLength();
            double width = 0;
            double spacing;
            if (closedTieRows.Count > 0)
            {
                // quantity uses integer division, so a TotalLimbCount of 6 and one of 7 both give
                // 2 ties.
                quantity = (closedTieRows[0].TotalLimbCount - 2) / 2;
                width = closedTieRows[0].HorizontalLength.ConvertToAPI();
                // A width below 0.1 stops the method before any tie is created.
                if (width.IsLess(0.1))
                {
                    Globals.Log($"ID为{m_hostObject.Id}的柱，箍筋创建失败，请检查！error:{"箍筋宽度太小"}");
                    return;
                }

                // Gaps share the height left after the closed ties among ties + singles + 1. For
                // example, height 0.4, 2 ties of width 0.1 and no singles give a gap of 0.2/3 ≈
                // 0.067, so the ties start at 0.067 and 0.233.
                spacing = (height - quantity * width) /
                          (quantity + singleTieRows.Count() + 1);
                
            }
            else if (singleTieRows.Count > 0)
            {
                // With only single ties, the height is split into (count of single rows + 1) gaps.
                spacing = height / (singleTieRows.Count() + 1);
            }
            else
            {
                return;
            }

            var noi = 1;
            XYZ moveVec;
            XYZ p1Orign;
            for (int i = 0; i < quantity; i++)
            {
                moveVec = yVec.Normalize().Multiply(width);
                // Closed tie number noi (from 1) starts after noi gaps and noi-1 tie widths,
                // raised to the zone's Offset.
                p1Orign = origin.OffsetPoint(yVec, spacing * noi + (noi - 1) * width).OffsetPoint(XYZ.BasisZ, info.Offset);
                var rebar4 = Rebar.CreateFromRebarShape(m_doc, m_rebarShapes[32], rebarInfo.RebarBarType, m_hostObject, p1Orign, xVec, moveVec);
                rebar4.ScaleToBox(p1Orign, xVec, moveVec);
                var space = info.Space;
                var quantity1 = (int)(info.Lenght / space) + 1;
                rebar4.SetLayoutAsNumberWithSpacing(quantity1, space, true, true, true);
                noi++;
            }
            //2肢
            if (singleTieRows.Count > 0)
            {
                moveVec = yVec;
                // One single tie is made however many single rows exist. It uses shape index 35
                // across the whole yVec, placed after noi gaps and all closed-tie widths, less two
                // bar diameters.
                p1Orign = origin.OffsetPoint(yVec, spacing * noi + quantity * width - rebarInfo.RebarBarType.BarDiameter*2).OffsetPoint(XYZ.BasisZ, info.Offset);
                var rebar4 = Rebar.CreateFromRebarShape(m_doc, m_rebarShapes[35], rebarInfo.RebarBarType, m_hostObject, p1Orign, xVec, moveVec);
                rebar4.ScaleToBox(p1Orign, xVec, moveVec);
                var space = info.Space;
                var quantity1 = (int)(info.Lenght / space) + 1;
                rebar4.SetLayoutAsNumberWithSpacing(quantity1, space, true, true, true);
            }
        }

        /// <summary>
        /// 调整下层特殊箍限位
        /// </summary>
        private void ChangeSpeRebar(ColumnInfo columnInfo, string strBorH, List<Rebar> rebar)
        {
            // Sets shape parameter A of the middle bars on one side to the longest middle length,
            // and for DownMore columns lifts them by that length minus the shortest corner length.
            // Any strBorH other than "B" uses the H rows. The list holds one face's middle bars
            // followed by the opposite face's, so adding count/2 reaches the opposite face.
            var sideBars = strBorH == "B"
                ? columnInfo.BMidRebarInfo.OrderByDescending(t => t.Length).ToList()
                : columnInfo.HMidRebarInfo.OrderByDescending(t => t.Length).ToList();
            var comparer = new Comparer();
            var distinctLengths = sideBars.Distinct(comparer);
            // Fewer than two distinct lengths, as Comparer judges them, leaves nothing to adjust.
            if (distinctLengths.Count() < 2) return;
            var longest = sideBars[0];
            var iCount1 = sideBars[0].Count;
            // Records bars already lifted, since one index can be hit twice and a second move
            // would double the lift.
            var moved = new HashSet<int>();
            for (int i = 0; i < iCount1; i++)
            {
                int iState = 0;
                int irowIndex = rebar.Count() / 2;

                // When the longest row's Count equals the bar count, bars i and count/2+i are set;
                // otherwise every second bar, i*2 and count/2+i*2, clamped to the last index. With
                // 4 bars and Count 2: i = 0 hits 0 and 2, and i = 1 hits 2 and 3.
                if (iCount1 == rebar.Count)
                {
                    iState = i;
                    irowIndex = rebar.Count() / 2 + i < rebar.Count() ? rebar.Count() / 2 + i : rebar.Count() - 1;
                }
                else if (i * 2 < rebar.Count())
                {
                    iState = i * 2;
                    irowIndex = rebar.Count() / 2 + i * 2 < rebar.Count() ? rebar.Count() / 2 + i * 2 : rebar.Count() - 1;
                }

                rebar[iState].SetParameter("A", sideBars[0].Length);
                rebar[irowIndex].SetParameter("A", sideBars[0].Length);
                var connerRebarInfo = columnInfo.ConnerRebarInfo.Min(t => t.Length);
                if (longest.SpecilColumn==SpecilColumn.DownMore)
                {
                    if (moved.Add(iState))
                        ElementTransformUtils.MoveElement(m_doc, rebar[iState].Id, new XYZ(0, 0, 1) * (longest.Length - connerRebarInfo));
                    if (moved.Add(irowIndex))
                        ElementTransformUtils.MoveElement(m_doc, rebar[irowIndex].Id, new XYZ(0, 0, 1) * (longest.Length - connerRebarInfo));
                }
            }
        }

        /// <summary>
        /// 创建底部钢筋
        /// </summary>
        private void CreateBottomRebar(ColumnInfo columnInfo, int bCount,int hCount)
        {
            // Builds starter bars below the base of a LevelNo "1" column. Each bar starts h1 below
            // the base points and rises by HorizontalLength2 + h1, alternating between the longest
            // and shortest insert lengths by id parity.
            var  rebarBarType = columnInfo.ConnerRebarInfo[0].RebarBarType;
            var gjRebar=GetRebarData(columnInfo.No, columnInfo.LevelNo).Where(r => r.RebarFunction == ZentanorRebarFunType.ColSubInsertRebar).ToList();
            if(gjRebar.Count==0) return;
            var hookRebarInfo =
                columnInfo.HoopRebarInfo.FirstOrDefault(t => t.RebarPostion == ZentanorRebarPosType.ColRebarC);
            if (hookRebarInfo == null) return;
            var rebarinfo = new RebarInfo(hookRebarInfo);
            // side adds the full corner diameter, not half as in CreateRectangleColumn, so this
            // rectangle is one corner diameter narrower in each direction; for example, 0.025 +
            // 0.008 + 0.02 = 0.053.
            var side = columnInfo.Thick + rebarinfo.RebarBarType.BarDiameter + columnInfo.ConnerRebarInfo[0].RebarDia;
            var width = columnInfo.B - 2 * side;
            var height = columnInfo.H - 2 * side;
            // h1 from the first insert row sets how far below the base points the bars start.
            // Because max and min add h1 back, each bar's top sits HorizontalLength2 above the
            // unshifted points.
            var h1 = gjRebar[0].HorizontalLength1.ConvertToAPI();
            var max = gjRebar.Max(t => t.HorizontalLength2).ConvertToAPI() + h1;
            var min = gjRebar.Min(t => t.HorizontalLength2).ConvertToAPI() + h1;
            var rebarPos = RebarUtil.GetColumnPoints(m_hostObject,width,height);
            var rebarPos1 = rebarPos.Select(point => point.OffsetPoint(new XYZ(0,0,-1),h1)).ToList();
            // GetCoordin receives the lowered points, so the face start points begin at the
            // lowered height.
            var coordin = RebarUtil.GetCoordin(m_hostObject, width, height, rebarPos1);
            var p1 = coordin.Item2;
            var p4 = coordin.Item3;
            var p8 = coordin.Item4;
            var p7 = coordin.Item6;
            var p3 = coordin.Item7;
            
            var p5 = coordin.Rest.Item1;
            XYZ newLocation;
            var hookShape = m_rebarShapes[8];
            var p1VecUp = XYZ.BasisZ;

            var bDia = columnInfo.BMidRebarInfo[0].RebarDia;
            var cDia = columnInfo.ConnerRebarInfo[0].RebarDia;
            var hDia = columnInfo.HMidRebarInfo[0].RebarDia;
            
              // B-face hooks point along -p7 on the p4 face and +p7 on the p8 face, scaled to the
              // first corner row's LeftHookLength.
              var hookVec = -p7.Normalize().Multiply(columnInfo.ConnerRebarInfo[0].LeftHookLength);

              var bmidSpace = (p1.GetLength() - (bCount - 2) * bDia - 2 * cDia) /
                              (bCount - 1);
              var p1VecY = p1VecUp.Multiply(max);
              var p1VecY1 = p1VecUp.Multiply(min);
            //x轴 p4 p8
            for (int i = 0; i < bCount; i++)
            {
                var id1 = bCount-1 - i;
                var id2 = bCount + hCount+ i;
                // Even ids get the max leg and odd ids the min leg, but the end positions are set
                // explicitly. At i = 0, id1 (bCount-1) gets min and id2 (bCount+hCount) gets max;
                // at the last i, id1 (0) gets max and id2 gets min.
                var p1Vec1 = id1 % 2 == 0 ? p1VecY : p1VecY1;
                var p1Vec2 = id2 % 2 == 0 ? p1VecY : p1VecY1;
                var space = cDia + bmidSpace * i + bDia * (i - 1);
                // At i = 0 the bar type is still the corner type assigned before the loop.
                if (i == 0)
                {
                    space = 0;
                    p1Vec2 = p1VecY;
                    p1Vec1 = p1VecY1;
                }
                else if (i == bCount - 1)
                {
                    p1Vec2 = p1VecY1;
                    p1Vec1 = p1VecY;
                    rebarBarType = columnInfo.ConnerRebarInfo[0].RebarBarType;
                }
                else
                {
                    rebarBarType = columnInfo.BMidRebarInfo[0].RebarBarType;
                }
                newLocation = p4.OffsetPoint(p1, space);
                var rebar = Rebar.CreateFromRebarShape(m_doc, hookShape, rebarBarType,
                    m_hostObject, newLocation, p1Vec1, hookVec);
                rebar.ScaleToBox(newLocation, p1Vec1, hookVec);
                newLocation = p8.OffsetPoint(p1, space);
                var rebar2 = Rebar.CreateFromRebarShape(m_doc, hookShape, rebarBarType,
                    m_hostObject, newLocation, p1Vec2, -hookVec);
                rebar2.ScaleToBox(newLocation, p1Vec2, -hookVec);
                rebar.SetParameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, id1 + "");
                rebar2.SetParameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, id2 + "");
            }
            rebarBarType = columnInfo.HMidRebarInfo[0].RebarBarType;
            var moreCount = hCount;
            // Uses the same gap formula as CreateRectangleColumn's H loop, but with the H middle
            // bar type's BarDiameter in place of hDia.
            var itemS1SpaceV2 = (p7.GetLength() - hCount * rebarBarType.BarDiameter - cDia * 2) / (moreCount + 2 - 1);
            // The p3-face bars are created with p7 as the second vector but scaled with faceVec,
            // p1's direction at LeftHookLength; the p5 face uses -faceVec for both calls.
            var faceVec = p1.Normalize().Multiply(columnInfo.ConnerRebarInfo[0].LeftHookLength);
            var faceVec1 = p7;
            //y 轴 p3 p5
            for (int i = 0; i < moreCount; i++)
            {
                var id1 = 2*bCount+ hCount + i;
                var id2 = bCount + hCount - i-1;
                var p1Vec1 = id1 % 2 == 0 ?p1VecY:p1VecY1;
                var p1Vec2 = id2 % 2 == 0 ? p1VecY : p1VecY1;
                var space = itemS1SpaceV2 * (i + 1) + cDia + i * hDia;
                newLocation = p3.OffsetPoint(faceVec1, space);
                var rebar = Rebar.CreateFromRebarShape(m_doc,
                    hookShape, rebarBarType, m_hostObject, newLocation, p1Vec1, p7);
                rebar.ScaleToBox(newLocation, p1Vec1, faceVec);
                newLocation = p5.OffsetPoint(faceVec1, space);
                var rebar2 = Rebar.CreateFromRebarShape(m_doc, hookShape, rebarBarType, m_hostObject, newLocation, p1Vec2,
                    -faceVec);
                rebar2.ScaleToBox(newLocation, p1Vec2, -faceVec);
                rebar2.SetParameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, id2 + "");
                rebar.SetParameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, id1 + "");
            }
        }

        /// <summary>
        /// Matches rows by SerialNo, and by StructFloor turned into text and compared with levelNo,
        /// so levelNo must be plain integer text such as "1".
        /// </summary>
        private List<RebarData> GetRebarData(string id, string levelNo)
        {
             var res = ProjectDeal.ColumnRebarList.Where(r => r.SerialNo == id && r.StructFloor.ToString() == levelNo)
                .ToList();
            return res;
        }
    }
}
