/*
 * Lets the user set up angle-iron corner braces between wall girts and steel columns in Revit,
 * then creates them. OnLoad fills the option lists and starts Execute. Execute either asks the
 * user to pick one beam and one column, or to window-select many, and opens a transaction. For
 * each column–beam pair, CreateWallPurlineBrace uses IsIntersect and RotateBrace to place up to
 * two brace instances. The properties read the dialog's current values each time they are used, so
 * a change made between picks takes effect on the next pair.
 */
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.XData;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ZENTANOR.RevitBeam
{
    public partial class WallPurlineBraceSetup : ModelessForm
    {
        public WallPurlineBraceSetup()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The four list-filling calls run before LoadFormData and before Execute, so every
            // property has a list to read from when Execute first runs.
            BoundSection();
            BoundBolt();
            BoundSteel();
            BoundDistance();
            LoadFormData();

            // Execute is handed over as a delegate, so the picking starts as soon as the form has
            // loaded.
            ExecuteCommand(() => { return Execute(); });
        }

        #region ui属性

        public string SectionType
        {
            get
            {
                // If nothing is selected, SelectedItem is null and ToString throws. This happens
                // when BoundSection could not find its default entry.
                return this.cmbSectionParam.SelectedItem.ToString();
            }
        }

        public string SteelType
        {
            get
            {
                return this.cmbSteelParam.SelectedItem.ToString();
            }
        }

        public double BoltR
        {
            get
            {
                // The selected item is a string from BoundBolt, for example "16", which converts
                // to 16.0.
                return Convert.ToDouble(this.cmbBoltParam.SelectedItem);
            }
        }

        public double Distance
        {
            get
            {
                // Any text that fails to convert, including an empty box, falls back to 400. The
                // raw value goes to ConvertToAPI for geometry and is used as-is for the extra
                // brace length.
                double dist = 400d;
                try
                {
                    dist = Convert.ToDouble(this.cboDistance.Text);
                }
                catch
                {
                    dist = 400d;
                }
                return dist;
            }
        }

        public double Angle
        {
            get
            {
                double value = 0d;
                try
                {
                    // Degrees typed or chosen in the box become radians, for example "45" gives
                    // about 0.7854. Text that cannot be parsed gives 0.
                    value = Convert.ToDouble(this.cboAngle.Text) * Math.PI / 180d;
                }
                catch
                {
                    value = 0d;
                }
                return value;
            }
        }

        #endregion


        #region Execute

        /// <summary>
        /// Revit操作主要命令
        /// </summary>
        public Autodesk.Revit.UI.Result Execute()
        {
            // The two radio buttons pick the mode. Each mode has its own transaction, and the GUID
            // name just keeps each transaction name distinct.
            if (this.chkUsePickPoint.Checked)
            {
                FamilyInstance fiBeam = null;
                FamilyInstance fiColumn = null;
                Reference onePoint = this.wrapper.UIApp.PickReference("请选择梁或结构柱。",
                   new FreeSelectionFilter(SelectionOption.Beam | SelectionOption.StColumn),
                   ObjectType.Element);
                if (onePoint == null)
                {
                    return Autodesk.Revit.UI.Result.Cancelled;
                }

                Element elementOne = this.wrapper.Doc.GetElement(onePoint);
                var familyInstance = elementOne.GetFamilyInstance();
                // The second prompt asks for whichever kind the first pick was not. If the first
                // element is neither a column nor framing, both instances stay null.
                if (familyInstance.IsStColumn())
                {
                    fiColumn = familyInstance;

                    Reference beamRef = this.wrapper.UIApp.PickReference("请选择梁。",
                       new FreeSelectionFilter(SelectionOption.Beam),
                       ObjectType.Element);
                    Element eleBeam = this.wrapper.Doc.GetElement(beamRef);
                    fiBeam = eleBeam.GetFamilyInstance();
                }
                else if (familyInstance.IsStructuralFraming())
                {
                    fiBeam = familyInstance;

                    Reference columnRef = this.wrapper.UIApp.PickReference("请选择结构柱。",
                       new FreeSelectionFilter(SelectionOption.StColumn),
                       ObjectType.Element);
                    Element eleColumn = this.wrapper.Doc.GetElement(columnRef);
                    fiColumn = eleColumn.GetFamilyInstance();
                }

                Transaction transaction = new Transaction(this.wrapper.Doc, Guid.NewGuid().ToString());
                transaction.Start();
                try
                {
                    FamilySymbol familySymbol = BeamSection.GetBeamType(this.wrapper.Doc, SectionEnum.HotRolledAngleIron, this.SectionType);
                    if (familySymbol == null)
                    {
                        transaction.RollBack();
                        return Autodesk.Revit.UI.Result.Cancelled;
                    }
                    // Regenerate runs after the type lookup inside the open transaction and before
                    // any brace is placed.
                    this.wrapper.Doc.Regenerate();

                    // A false result rolls back everything created for this pair, including a
                    // first brace that was already placed before a later failure.
                    if (CreateWallPurlineBrace(fiColumn, fiBeam, familySymbol))
                    {
                        transaction.Commit();
                    }
                    else
                    {
                        transaction.RollBack();
                    }
                }
                catch (Exception ex)
                {
                    transaction.RollBack();
                    MessageShow.Show(ex);
                }

            }

            if (this.chkUseRange.Checked)
            {
                List<Element> pickOnWindow = this.wrapper.UIApp.WindowSelectElement("请框选墙面横梁和结构柱！",
                                             new FreeSelectionFilter(SelectionOption.Beam | SelectionOption.StColumn));
                if (pickOnWindow == null)
                {
                    return Autodesk.Revit.UI.Result.Cancelled;
                }

                List<FamilyInstance> listBeams = new List<FamilyInstance>();
                List<FamilyInstance> listColumns = new List<FamilyInstance>();

                foreach (Element e in pickOnWindow)
                {
                    FamilyInstance fi = e.GetFamilyInstance();
                    // Elements are sorted by the beam XData type, not by Revit category. Anything
                    // that is neither a girt nor one of the two column types is ignored.
                    if (fi.GetBeamXData() == BeamTypeEnum.墙面横梁)
                    {
                        listBeams.Add(fi);
                    }
                    else if (fi.GetBeamXData() == BeamTypeEnum.钢结构柱
                        || fi.GetBeamXData() == BeamTypeEnum.异性钢结构柱)
                    {
                        listColumns.Add(fi);
                    }
                }

                Transaction transaction = new Transaction(this.wrapper.Doc, Guid.NewGuid().ToString());
                transaction.Start();
                try
                {
                    FamilySymbol familySymbol = BeamSection.GetBeamType(this.wrapper.Doc, SectionEnum.HotRolledAngleIron, this.SectionType);
                    if (familySymbol == null)
                    {
                        transaction.RollBack();
                        return Autodesk.Revit.UI.Result.Cancelled;
                    }
                    this.wrapper.Doc.Regenerate();

                    // Each column is tested against every collected girt, so the work grows with
                    // columns × girts.
                    foreach (FamilyInstance column in listColumns)
                    {
                        List<FamilyInstance> connectBeams = new List<FamilyInstance>();
                        foreach (FamilyInstance beam in listBeams)
                        {
                            if (IsIntersect(column, beam))
                            {
                                connectBeams.Add(beam);
                            }
                        }

                        //按Z值排序
                        connectBeams.Sort(new CompareBeamZ());
                        //根据Z分桶，每段Z单独处理，分段继续处理
                        for (int startPosition = 0; startPosition < connectBeams.Count;)
                        {
                            // The loop walks groups of equal start Z in sorted order. It skips one
                            // group, creates braces for the next group, and repeats. With Zs
                            // [3,3,5,7,7], group [3,3] is skipped, index 2 (Z 5) is braced, then
                            // [7,7] is skipped and the loop ends.
                            int endPosition = EndPositionBeamZ(connectBeams, startPosition);
                            startPosition = (endPosition + 1);

                            var j = EndPositionBeamZ(connectBeams, startPosition);
                            for (; startPosition <= Math.Min(j, connectBeams.Count - 1); startPosition++)
                            {
                                // The result is ignored here. A pair that fails partway keeps any
                                // brace already made, because the shared transaction is still
                                // committed.
                                CreateWallPurlineBrace(column, connectBeams[startPosition], familySymbol);
                            }
                            startPosition = (j + 1);
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.RollBack();
                    MessageShow.Show(ex);
                }
            }

            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// Returns the index of the last beam in the run that shares the start Z of the beam at
        /// StartPosition, or StartPosition itself when it is past the end. The Zs are compared with
        /// exact Equals, with no tolerance. Example: start Zs [0,0,3] from index 0 return 1.
        /// </summary>
        private int EndPositionBeamZ(List<FamilyInstance> listBeams, int StartPosition)
        {
            int i = StartPosition;
            if (StartPosition >= listBeams.Count)
            {
                return StartPosition;
            }

            LocationCurve locationOne = listBeams[i].Location as LocationCurve;
            var oneZ = locationOne.Curve.StartPoint().Z;
            for (; i < listBeams.Count - 1; i++)
            {
                LocationCurve locationTwo = listBeams[i + 1].Location as LocationCurve;
                var twoZ = locationTwo.Curve.StartPoint().Z;
                if (!oneZ.Equals(twoZ))
                {
                    break;
                }
            }

            return i;
        }

        /// <summary>
        /// 创建构件
        /// </summary>
        /// <returns></returns>
        private bool CreateWallPurlineBrace(FamilyInstance fiColumn, FamilyInstance fiBeam, FamilySymbol familySymbol)
        {
            // When this check fails, nothing is created and the method still returns true.
            if (fiColumn.IsStColumn() && fiBeam.IsStructuralFraming() && IsIntersect(fiColumn, fiBeam))
            {
                LocationCurve locationBeam = fiBeam.Location as LocationCurve;
                Curve curveBeam = locationBeam.Curve;
                var p1 = curveBeam.GetEndPointVer(0);
                var p2 = curveBeam.GetEndPointVer(1);
                //梁高
                if (!p1.Z.IsEqual(p2.Z))
                {
                    // Only level beams are braced. A sloped beam returns false, which rolls back
                    // in pick mode.
                    return false;
                }

                //找柱子的顶标高 和 底标高  确保 梁的高度在这之间
                double columnTopEle = fiColumn.GetTopOffset();
                Level topLevel = fiColumn.GetTopLevel();
                if (topLevel != null)
                {
                    columnTopEle += topLevel.Elevation;
                }

                double columnBelowEle = fiColumn.GetBaseOffset();
                Level BaseLevel = fiColumn.GetBaseLevel();

                if (BaseLevel != null)
                {
                    columnBelowEle += BaseLevel.Elevation;
                }

                if (p2.Z > Math.Max(columnTopEle, columnBelowEle))
                {
                    return false;
                }

                if (p2.Z < Math.Min(columnBelowEle, columnTopEle))
                {
                    return false;
                }

                LocationPoint locationPoint = fiColumn.Location as LocationPoint;
                XYZ pc = locationPoint.GetPoint();

                Curve curveBeamClone = curveBeam.Clone();
                // Projecting onto an unbounded copy gives the foot of the perpendicular from the
                // column point, even when that point lies past the beam's ends.
                curveBeamClone.MakeUnbound();
                //将ps映射到该线上
                IntersectionResult ir = curveBeamClone.Project(pc);
                XYZ pxAdd = ir.XYZPoint;

                double dist = Distance.ConvertToAPI();
                //截取线的拆角的部分距离
                XYZ v = curveBeam.UnitVector();

                //*求两个点
                //当量角连接点
                XYZ psOne = pxAdd - dist * v;
                // The two connection points sit one hole distance a on either side of the foot
                // point, along the beam.
                XYZ psOne2 = pxAdd + dist * v;

                Level beamRefLevel = fiBeam.GetRefLevel();
                if (beamRefLevel == null)
                {
                    MessageShow.Show("请设置梁的参照标高");
                    return false;
                }

                try
                {
                    var bbx = fiBeam.get_BoundingBox(null);
                    // smallSlot is the smaller horizontal size of the beam's box. The brace sits
                    // at the box top plus the symbol's "x" parameter.
                    var smallSlot = Math.Min(bbx.LengthX(), bbx.LengthY()).ConvertFromAPI();
                    var height = bbx.Max.Z + familySymbol.GetParameterDouble("x");

                    //当孔距尺寸相同时 隅撑的长度会超出孔距  需要将总长度增加
                    double extraLong = 0d;
                    // extraLong is Distance × (1/cos(Angle) − 1). For 400 at 45° that is about
                    // 165.7, and for 0° it is 0.
                    if (Angle < 4 * Math.PI / 5)
                    {
                        extraLong = Distance * (1 / Math.Cos(Angle) - 1);
                    }

                    // These points lie on the beam line. Being within beam length of both
                    // endpoints therefore means lying between them, so a side that runs off the
                    // beam gets no brace.
                    if (psOne.DistanceTo(p1) <= curveBeam.Length && psOne.DistanceTo(p2) <= curveBeam.Length)
                    {
                        Curve curve = PubMethodR.CreateBound(psOne.NewZ(height), pxAdd.NewZ(height)).ExtendEndMm(extraLong);
                        FamilyInstance brace = this.wrapper.DocCreater.NewFamilyInstance(curve, familySymbol, beamRefLevel, StructuralType.Brace);

                        //基于向量PO1 和 PXADD的方向确定袖肩朝向 选择p0所构成的平面的法向量为旋转轴
                        if ((pxAdd - psOne).AngleOnPlaneTo((pc - pxAdd), XYZ.BasisZ) > Math.PI)
                        {
                            brace.SetBendAngle(Math.PI);
                            RotateBrace(brace, -Angle);
                        }
                        else
                        {
                            brace.SetBendAngle(Math.PI / 2);
                            RotateBrace(brace, +Angle);
                        }

                        // Above 10° the start is extended by smallSlot / sin(Angle), for example
                        // 200 at 45° gives about 282.8. Below that, a plain smallSlot avoids a
                        // huge or infinite value as sin goes toward 0.
                        brace.LocationExtendStart(Angle > 10 * Math.PI / 180 ? smallSlot / Math.Sin(Angle) : smallSlot);
                    }

                    if (psOne2.DistanceTo(p1) <= curveBeam.Length && psOne2.DistanceTo(p2) <= curveBeam.Length)
                    {
                        Curve curve = PubMethodR.CreateBound(psOne2.NewZ(height), pxAdd.NewZ(height)).ExtendEndMm(extraLong);
                        FamilyInstance brace = this.wrapper.DocCreater.NewFamilyInstance(curve, familySymbol, beamRefLevel, StructuralType.Brace);

                        //基于向量PO1 和 PXADD的方向确定袖肩朝向 选择p0所构成的平面的法向量为旋转轴
                        if ((pxAdd - psOne2).AngleOnPlaneTo((pc - pxAdd), XYZ.BasisZ) > Math.PI)
                        {
                            brace.SetBendAngle(Math.PI);
                            RotateBrace(brace, -Angle);
                        }
                        else
                        {
                            brace.SetBendAngle(Math.PI / 2);
                            RotateBrace(brace, +Angle);
                        }

                        brace.LocationExtendStart(Angle > 10 * Math.PI / 180 ? smallSlot / Math.Sin(Angle) : smallSlot);
                    }
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region other


        /// <summary>
        /// Measures the horizontal distance from each beam end to a vertical line through the
        /// column point, ignoring Z. For a beam of length 10 with the column at its middle, 5+5=10
        /// &lt; 12, so it counts. With the column 0.9 beyond one end, 10.9+0.9=11.8 still counts.
        /// At 2 beyond, 12+2=14 does not.
        /// </summary>
        private bool IsIntersect(FamilyInstance fiColumn, FamilyInstance fiBeam)
        {
            LocationCurve locationBeam = fiBeam.Location as LocationCurve;
            Curve curveBeam = locationBeam.Curve;
            var pX = curveBeam.StartPoint();
            var pY = curveBeam.EndPoint();

            LocationPoint locationPoint = fiColumn.Location as LocationPoint;
            XYZ pc = locationPoint.GetPoint();

            //需考虑墙面横梁伸进去的情况  增加一定的容差  
            Curve vLine = PubMethodR.CreateUnbound(pc, new XYZ(0, 0, 1));

            return vLine.Distance(pX) + vLine.Distance(pY) < 1.2 * curveBeam.Length;
        }

        /// <summary>
        /// Turns the brace about a vertical axis through its first curve endpoint, by the angle
        /// given in radians. A brace without a curve location is left alone and false is returned.
        /// </summary>
        private bool RotateBrace(FamilyInstance fi, double angle)
        {
            bool isSuccessful = false;
            LocationCurve location = fi.Location as LocationCurve;
            if (location != null)
            {
                Curve curve = location.Curve;
                XYZ pXADD = curve.GetEndPointVer(0);
                XYZ NewP = new XYZ(pXADD.X, pXADD.Y, pXADD.Z + 10);

                Line axis = PubMethodR.CreateBound(pXADD, NewP);
                isSuccessful = location.Rotate(axis, angle);
            }

            return isSuccessful;
        }

        #endregion

        #region 绑定参数

        private void BoundSection()
        {
            List<string> items = StandardSteelHelper.GetModelNames("热轧等边角钢");
            this.cmbSectionParam.Items.AddRange(items.ToArray());
            // FindStringExact returns -1 when "L50x3" is not among the names, which leaves the
            // list with no selection.
            int index = this.cmbSectionParam.FindStringExact("L50x3");
            this.cmbSectionParam.SelectedIndex = index;
        }

        private void BoundBolt()
        {
            string[] strs = { "12", "16", "20", "24", "30" };
            this.cmbBoltParam.Items.AddRange(strs);
            // Index 1 selects "16".
            this.cmbBoltParam.SelectedIndex = 1;
        }

        private void BoundSteel()
        {
            string[] strs = { "Q235", "Q345", "Q390", "Q420" };
            this.cmbSteelParam.Items.AddRange(strs);
            // Index 0 selects "Q235".
            this.cmbSteelParam.SelectedIndex = 0;
        }

        private void BoundDistance()
        {
            string[] strs = { "300", "350", "400", "450", "500", "550", "600" };
            this.cboDistance.Items.AddRange(strs);
            // Index 2 selects "400", which replaces the "600" text the designer set.
            this.cboDistance.SelectedIndex = 2;
        }
        #endregion
    }
}
