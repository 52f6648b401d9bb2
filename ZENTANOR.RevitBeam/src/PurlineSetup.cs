/*
 * Lets the user choose purlin, tie-rod and strut settings in a modeless Revit form, then lays
 * purlins, ties and struts across window-selected primary beams. InitializeData fills the choice
 * lists, restores saved form data and hands Execute to ExecuteCommand. The purlin type list and
 * the strut type list each rebuild their section list through their SelectedIndexChanged handlers.
 * Execute groups the selected beams by the rounded midpoint coordinate and works out a height
 * offset from the beam's pitch and vertical justification. It then calls CreateLinTiao once for
 * each group of two or more lines, or once for each half of the beam when the family's pitch
 * parameter is nonzero. CreateLinTiao reads the form's controls directly, builds the purlin, tie
 * and strut lines for each bay between neighbouring beams, and creates all of them in one
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.RevitBeam
{
    public partial class PurlineSetup : ModelessForm
    {
        public PurlineSetup()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the designer-created controls already exist when
            // the base form configures itself.
            base.AutoConfigForm();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
        protected override void InitializeData()
        {
            base.InitializeData();

            // DropDownList restricts these boxes to the listed items; later code reads
            // SelectedItem.ToString() and looks up sections by exact name, so free text would have
            // no match.
            this.cbModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbXcType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbXcSection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLaTDia.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLaTCount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.chkUpLt.Checked = true;
            this.chkUpLaT.Checked = true;
            this.chkDownLaT.Checked = true;
            this.chkUpXc.Checked = true;
            this.chkDownXc.Checked = true;
            // The handlers are attached before the lists are filled, so setting
            // cbType.SelectedIndex and cbXcType.SelectedIndex below fires them and fills both
            // section lists and the preview image.
            this.cbType.SelectedIndexChanged += cbType_SelectedIndexChanged;
            this.cbXcType.SelectedIndexChanged += cbXcType_SelectedIndexChanged;

            string[] arrType = new string[] 
            {
                "冷弯薄壁卷边槽钢",
                "冷弯薄壁斜卷边Z型钢",
                "热轧轻型焊接H型钢",

            };
            this.cbType.Items.AddRange(arrType);
            this.cbType.SelectedIndex = 0;
            string[] arrLTSpace = new string[] 
            {
                "1200","1500","2000","2500","3000"
            };
            this.cbLTSpace.Items.AddRange(arrLTSpace);
            // The defaults are spacing 1500, ridge spacing 200 (index 3), both overhangs 0 and
            // raise 0; diameter and count below default to "20" and "1".
            this.cbLTSpace.SelectedIndex = 1;
            string[] arrUpSpace = new string[] 
            {
                "0","100","150","200","250"
            };
            this.cbUpSpace.Items.AddRange(arrUpSpace);
            this.cbUpSpace.SelectedIndex = 3;
            string[] arrEdgeOut = new string[]
            {
                "0","600","800","1000","1200","1500"
            };
            this.cbStartOffset.Items.AddRange(arrEdgeOut);
            this.cbStartOffset.SelectedIndex = 0;
            this.cbEndOffset.Items.AddRange(arrEdgeOut);
            this.cbEndOffset.SelectedIndex = 0;
            string[] arrBeamOff = new string[] 
            { "0", "25", "50", "75", "100", "125", "150", "175", "200"};
            this.cbBeamOff.Items.AddRange(arrBeamOff);
            this.cbBeamOff.SelectedIndex = 0;

            string[] arrMaterial = new string[] 
            {
                "Q235","Q345","Q390","Q420"
            };
            this.cbModel.Items.AddRange(arrMaterial);
            this.cbModel.SelectedIndex = 0;

            string[] arrDia = new string[]
            {
                "10","20"
            };
            this.cbLaTDia.Items.AddRange(arrDia);
            this.cbLaTDia.SelectedIndex = 1;
            string[] arrNum = new string[]
            {
                "1","2"
            };
            this.cbLaTCount.Items.AddRange(arrNum);
            this.cbLaTCount.SelectedIndex = 0;

            string[] arrXcType = new string[]
            {
                "热轧无缝钢管", "焊接钢管", "方型空心型钢"
            };
            this.cbXcType.Items.AddRange(arrXcType);
            this.cbXcType.SelectedIndex = 0;

            // The section texts are captured first because rerunning the handlers refills each
            // section list and resets it to index 0. Each saved name is then matched exactly and
            // reselected, and the list stays at index 0 when the name is no longer listed.
            bool b = base.LoadFormData();
            if (b)
            {
                string savedSection = this.cbSection.Text;
                string savedXcSection = this.cbXcSection.Text;
                this.cbType_SelectedIndexChanged(null, null);
                this.cbXcType_SelectedIndexChanged(null, null);
                int idSection = this.cbSection.FindStringExact(savedSection);
                if (idSection >= 0)
                {
                    this.cbSection.SelectedIndex = idSection;
                }
                int idXcSection = this.cbXcSection.FindStringExact(savedXcSection);
                if (idXcSection >= 0)
                {
                    this.cbXcSection.SelectedIndex = idXcSection;
                }
            }

            // Execute is passed as a delegate, so beam selection and element creation start as
            // soon as form data has been initialized.
            ExecuteCommand(() =>
            {
                return Execute();
            });
        }

        /// <summary>
        /// The selected type name keys both the section list and the preview image. The returned
        /// list must be non-empty, because index 0 is selected right after the refill.
        /// </summary>
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string type = this.cbType.SelectedItem.ToString();
            List<string> list = StandardSteelHelper.GetModelNames(type);
            this.cbSection.Items.Clear();
            this.cbSection.Items.AddRange(list.ToArray());
            this.cbSection.SelectedIndex = 0;
            this.pictureBox1.Image = ImageResourceHelper.GetImage(this.cbType.SelectedItem.ToString());


        }
        /// <summary>
        /// Mirrors cbType_SelectedIndexChanged for the strut lists, but has no preview image.
        /// </summary>
        private void cbXcType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string type = this.cbXcType.SelectedItem.ToString();
            List<string> list = StandardSteelHelper.GetModelNames(type);
            this.cbXcSection.Items.Clear();
            this.cbXcSection.Items.AddRange(list.ToArray());
            this.cbXcSection.SelectedIndex = 0;
        }
        public Result Execute()
        {
            // Only primary beams can be picked. A null, empty or single-element result cancels
            // with nothing created, because purlins need at least two beams to span between.
            List<Element> listTr = base.wrapper.UIApp.WindowSelectElement("请框选布置檩条的梁！",
                SelectionFilters.PrimaryBeam);
            if (listTr == null || listTr.Count == 0)
            {
                return Result.Cancelled;
            }
            if (listTr.Count < 2)
            {
                return Result.Cancelled;
            }
            //按梁中点坐标将梁分组

            Dictionary<double, List<Line>> dicLocation = new Dictionary<double, List<Line>>();

            // Lines for which IsHorizontal is true are keyed by the rounded X of their midpoint,
            // the others by Y. Beams lying side by side with matching midpoints therefore fall
            // into one group, and each group is laid out separately.
            foreach (Element ele in listTr)
            {
                List<Line> list = new List<Line>();
                Line line = ele.Location.GetLine();
                double value = 0;
                if (line.IsHorizontal())
                {
                    value = line.MiddlePoint().X.FromAPI().Round();
                }
                else
                {
                    value = line.MiddlePoint().Y.FromAPI().Round();
                }
                if (dicLocation.ContainsKey(value))
                {
                    list = dicLocation[value];
                    list.Add(line);
                    dicLocation[value] = list;
                }
                else
                {
                    list.Add(line);
                    dicLocation.Add(value, list);
                }
            }
            // The middle element of the selection is used for cut length, section height and
            // justification in every sloped group; with five beams that is index 2. The pitch
            // below comes from the first selected element only.
            Element firstElement = listTr[listTr.Count / 2];
            double LTSetHight = GetLTSetHight().ToAPI();
            double dAngle = GetSlopeAngle(listTr[0]);
            //按照组创建檩条
            foreach (KeyValuePair<double, List<Line>> item in dicLocation)
            {
                var listLine = item.Value;
                //至少两条线
                if (listLine.Count < 2)
                {
                    continue;
                }
                //创建檩条
                Line lineBeam = listLine[listLine.Count / 2];
                //先原点重新构建
                var originPoint = lineBeam.GetSlopeStartPoint();
                // The line is reversed when needed so that it starts at its slope start point.
                // CreateLinTiao measures every purlin position from the line start along its
                // direction.
                if (!originPoint.IsEqual(lineBeam.StartPoint()))
                {
                    lineBeam = lineBeam.Reverse();
                }

                double newAngle = 0;
                // With zero pitch, the slope is read from the line's own Z change, and the section
                // height is passed both as the base height and as the tie drop. dAngle is reset
                // afterwards, so each group re-derives its own slope.
                if (dAngle == 0)
                {
                    dAngle = lineBeam.GetSlopeAngleZ();
                    newAngle = LTSetHight;
                    CreateLinTiao(lineBeam, dAngle, listLine, newAngle, LTSetHight);
                    dAngle = 0;
                }
                else
                {
                    double ZJustSet = 0;
                    double half = lineBeam.Length / 2;

                    // Half the cut length and the section height (H, or H1 when H reads 0) feed
                    // the justification cases below, which give h1 as the beam top relative to its
                    // location line.
                    double halfBeamZLength = firstElement.GetParameterDouble(BuiltInParameter.STRUCTURAL_FRAME_CUT_LENGTH) / 2;

                    var symbol = firstElement.GetElementType();
                    double f1 = symbol.GetParameterDouble("截面高度H");
                    if (f1 == 0)
                    {
                        f1 = symbol.GetParameterDouble("截面高度H1");
                    }

                    //第二步，确定左和右Z竖向值
                    double h1 = 0;
                    ZDirectionJustification zJust = firstElement.GetFamilyInstance().GetVJustification();
                    switch (zJust)
                    {
                        case ZDirectionJustification.Bottom:
                            h1 = 0;
                            break;
                        case ZDirectionJustification.Center:
                            h1 = (halfBeamZLength * Math.Tan(dAngle) + f1) / 2;
                            break;
                        case ZDirectionJustification.Top:
                            h1 = halfBeamZLength * Math.Tan(dAngle) + f1;
                            break;
                        case ZDirectionJustification.Other:
                            h1 = firstElement.GetFamilyInstance().GetZOffset();
                            break;
                    }

                    // ZJustSet removes the rise over half the line length. For Top justification
                    // with a cut length equal to the line length, h1 = half·tan + f1, so ZJustSet
                    // = f1. For Bottom, ZJustSet = −half·tan; for example, half 10 and tan 0.1
                    // give −1.
                    ZJustSet = h1 - half * Math.Tan(dAngle);
                    newAngle = LTSetHight + ZJustSet;

                    // Both halves run from an outer end to the midpoint, so purlins are laid from
                    // each end toward the middle, with the ridge spacing kept at the middle.
                    XYZ middle = lineBeam.MiddlePoint();
                    Line leftLine = lineBeam.StartPoint().NewLine(middle);
                    CreateLinTiao(leftLine, dAngle, listLine, newAngle, LTSetHight);
                    Line rightLine = lineBeam.EndPoint().NewLine(middle);
                    CreateLinTiao(rightLine, dAngle, listLine, newAngle, LTSetHight);
                }
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 创建檩条
        /// </summary>
        /// <param name="lineBeam">参照梁</param>
        /// <param name="dAngle">梁转角</param>
        /// <param name="listLocation">原始定位线集合</param>
        /// <param name="dLtBeamHight">梁底到檩条底部高度</param>
        /// <param name="dLtH">檩条高度</param>
        private bool CreateLinTiao(Line lineBeam, double dAngle, List<Line> listLocation, double dLtBeamHight, double dLtH)
        {
            // The start point is taken before NewZ replaces lineBeam. The eave-side shift and the
            // purlin base height dBeamOffZ are built on this original point.
            XYZ start = lineBeam.StartPoint();

            lineBeam = lineBeam.NewZ();
            var normal = lineBeam.Direction;

            //是否绘制檐口上檩条
            bool upLt = this.chkUpLt.Checked;
            //斜拉条
            bool upLaT = this.chkUpLaT.Checked;
            bool downLaT = this.chkDownLaT.Checked;
            //撑杆
            bool upXc = this.chkUpXc.Checked;
            // The values are read straight from the controls: spacing, overhangs and ridge spacing
            // stay in millimetres here, and only the raise is converted to API units at once.
            bool downXc = this.chkDownXc.Checked;

            //檩条间距
            double dLtSpace = this.cbLTSpace.Text.ToDouble();
            //檩条梁底偏移
            double dBeamOff = this.cbBeamOff.Text.ToDouble().ToAPI();
            //左偏移
            double dStartOffset = this.cbStartOffset.Text.ToDouble();
            //右偏移
            double dEndOffset = this.cbEndOffset.Text.ToDouble();

            //屋脊间距
            double dUpSpace = this.cbUpSpace.Text.ToDouble();

            //主构建种类
            StructuralType structuralType = StructuralType.Beam;
            //绘制线长度至屋脊处长度
            double dLineLength = lineBeam.Length.FromAPI().Round() - dUpSpace;
            //檩条绘制个数
            int numberLT = (int)(dLineLength / dLtSpace) + 1;

            // Example: a 7000 mm line with ridge spacing 200 leaves 6800. Spacing 1500 gives
            // numberLT = 4 + 1 = 5 with remainder 800. With upLt, a sixth purlin is added and
            // positions are 0, 1500, …, 6000, 6800. Without it, start moves 800 along the line and
            // the five purlins sit at 800, 2300, …, 6800.
            double dlength1 = dLineLength - (numberLT - 1) * dLtSpace;
            // lastLT is set only when upLt is checked and the remainder is positive. With a zero
            // remainder the count and the start stay unchanged.
            bool lastLT = false;
            if (dlength1 > 0)
            {
                //布置檐口上到第一檩条距离最小值
                if (upLt)
                {
                    lastLT = true;
                    numberLT++;
                }
            }
            //起始点
            if (!upLt)
            {
                //说明从剩余长度处开始
                start += normal.Normalize() * dlength1.ToAPI();
            }
            //起始点底部Z坐标
            double dBeamOffZ = start.Z + dBeamOff + dLtBeamHight;

            //绘制檩条，
            //将梁投影梁中部线
            Line lineBeamMiddle = lineBeam.GetVUnboundLine(lineBeam.MiddlePoint());
            //获取交点列表，并去除重复值
            List<XYZ> listDivide = new List<XYZ>();
            // Each group line is intersected with an unbounded line through the working line's
            // midpoint from GetVUnboundLine. Duplicate points are dropped, so each remaining point
            // marks one beam and consecutive points bound one bay.
            foreach (Line lineTr in listLocation)
            {
                Line line2 = lineTr.NewZ();
                var item1 = lineBeamMiddle.GetIntersection(line2);
                if (item1 != null)
                {
                    if (!listDivide.Contains(item1, new XYZEqualComparer()))
                    {
                        listDivide.Add(item1);
                    }
                }
            }
            // With fewer than two distinct intersections there is no bay, so the method returns
            // before any transaction is opened.
            if (listDivide.Count < 2)
            {
                return false;
            }
            listDivide.Sort(new XYZComparer());
            var lineZhan = PubMethodR.CreateBound(listDivide[0], listDivide[listDivide.Count - 1]);
            XYZ nZhan = lineZhan.UnitVector();
            // The sign of the cross product between the sorted beam-to-beam direction and the
            // slope direction picks the bend-angle sign. A negative sign later makes each purlin
            // line get reversed before creation.
            var normalPo = nZhan.CrossProduct(normal);
            double dBeamAngle = dAngle;
            if (normalPo.Z > 0)
            {
                dBeamAngle = -dAngle;
            }

            double dZ = 0;
            double d1 = 0;
            //计算外移
            dlength1 = dlength1.ConvertToAPI();
            // From here, dlength1 and dLtSpace are API lengths that match normal and the point
            // coordinates. The start shift above used dlength1 before this conversion.
            dLtSpace = dLtSpace.ConvertToAPI();

            //绘制拉条时，水平偏移值
            double ltOffsetW = 25;
            // Tie lines are moved sideways by 25 mm, converted to API units here.
            ltOffsetW = ltOffsetW.ConvertToAPI();
            //绘制每跨
            List<Line> listLines = new List<Line>();
            //斜拉条
            List<Line> listLaTLines = new List<Line>();
            //撑杆
            List<Line> listXcLines = new List<Line>();

            for (int i = 0; i < listDivide.Count - 1; i++)
            {
                //原始一档
                var originLine = listDivide[i].NewLine(listDivide[i + 1]);
                //绘制线条
                var drawLine = originLine.OffsetPoint(start).NewZ(dBeamOffZ);
                // d1 restarts at each bay, so every bay puts its purlins at the same distances
                // along the slope.
                d1 = 0;

                //绘制数组
                List<Line> listL1 = new List<Line>();
                for (int j = 0; j < numberLT; j++)
                {
                    var item1 = drawLine.OffsetVector(d1 * normal).GetLine();
                    //存在坡度情况检查
                    if (!dAngle.IsEqual(0))
                    {
                        // On a slope, each purlin is raised by tan(angle)·d1. For example, d1 = 10
                        // with tan 0.1 lifts it by 1.
                        dZ = Math.Tan(dAngle) * d1;
                        item1 = item1.AddZ(dZ);
                    }
                    // listL1 keeps the lines without overhang, so ties divide only the part of
                    // each purlin inside the bay.
                    listL1.Add(item1);
                    // The first bay gets the left overhang and the last bay the right overhang.
                    // With a single bay, both apply to the same line.
                    if (i == 0)
                    {
                        //左端挑出
                        item1 = item1.ExtendStartMm(dStartOffset).GetLine();
                    }
                    if (i == listDivide.Count - 2)
                    {
                        //右端挑出
                        item1 = item1.ExtendEndMm(dEndOffset).GetLine();
                    }
                    listLines.Add(item1);
                    //判断是否出现最后一根檩条一个特殊情况
                    if (lastLT && (j == numberLT - 2))
                    {
                        // This step, taken just before the extra purlin, uses the remainder
                        // instead of the spacing, which places the extra purlin at the ridge-side
                        // limit.
                        d1 += dlength1;
                    }
                    else
                    {
                        d1 += dLtSpace;
                    }
                }
                for (int j = 0; j < listL1.Count - 1; j++)
                {
                    //绘制斜拉条与斜撑杆
                    var firstLine = listL1[j];
                    var secondLine = listL1[j + 1];
                    // The count is read again for each gap; zero or less draws no ties or struts
                    // for that gap.
                    int iCount = cbLaTCount.Text.ToInt();
                    if (iCount > 0)
                    {
                        //绘制斜拉条
                        iCount++;
                        // iCount is raised by one before dividing, and k skips the first and last
                        // divide point of each purlin, so only interior points get tie lines.
                        var fDivide = firstLine.GetDividePoints(iCount);
                        var sDivide = secondLine.GetDividePoints(iCount);
                        //绘制线段
                        for (int k = 1; k < fDivide.Length - 1; k++)
                        {
                            var Xc = fDivide[k];
                            var YcX = sDivide[k];
                            // Each connector joins matching divide points on neighbouring purlins.
                            // It always goes into the tie list, and when struts apply the same
                            // segment is also added to the strut list.
                            var lineL = Xc.NewLine(YcX);
                            // Even gaps shift the connector one way and odd gaps the other, so
                            // connectors in neighbouring gaps are staggered by 25 mm on opposite
                            // sides.
                            if (j % 2 == 0)
                            {
                                lineL = lineL.Offset(-ltOffsetW);
                            }
                            else
                            {
                                lineL = lineL.Offset(ltOffsetW);
                            }

                            if (j == 0)
                            {
                                //如果是第一跨
                                //绘制檐口侧斜拉条
                                if (downLaT)
                                {
                                    // In the eave-side gap, diagonals run from the first purlin's
                                    // start to the first connector and from the last connector to
                                    // the first purlin's end.
                                    if (k == 1)
                                    {
                                        //如果是第一段
                                        var p1 = firstLine.StartPoint();
                                        var p2 = lineL.EndPoint();
                                        listLaTLines.Add(p1.NewLine(p2));
                                    }
                                    if (k == fDivide.Length - 2)
                                    {
                                        //如果是最后一段
                                        var p1 = lineL.EndPoint();
                                        var p2 = firstLine.EndPoint();
                                        listLaTLines.Add(p1.NewLine(p2));
                                    }
                                }

                                //绘制撑杆
                                if (downXc)
                                {
                                    listXcLines.Add(lineL);
                                }
                            }
                            // The ridge-side gap repeats this using the second purlin and the
                            // connector start points. When a bay has only two purlins, both the
                            // eave-side and ridge-side branches run on the same gap.
                            if (j == listL1.Count - 2)
                            {
                                //如果是最后一跨
                                //绘制屋脊侧拉条与撑杆
                                if (upLaT)
                                {
                                    if (k == 1)
                                    {
                                        //如果是第一段
                                        var p1 = secondLine.StartPoint();
                                        var p2 = lineL.StartPoint();
                                        listLaTLines.Add(p1.NewLine(p2));
                                    }
                                    if (k == fDivide.Length - 2)
                                    {
                                        //如果是最后一段
                                        var p1 = lineL.StartPoint();
                                        var p2 = secondLine.EndPoint();
                                        listLaTLines.Add(p1.NewLine(p2));
                                    }
                                }
                                //绘制撑杆
                                if (upXc)
                                {
                                    listXcLines.Add(lineL);
                                }
                            }
                            //绘制连接线
                            listLaTLines.Add(lineL);
                        }
                    }
                }

            }

            //绘制檩条
            Transaction tran = new Transaction(base.wrapper.Doc, Guid.NewGuid().ToString());
            // Purlins, ties and struts are all created in one transaction. Any exception rolls
            // back everything created in this call and is shown to the user.
            tran.Start();
            try
            {
                // Purlin and strut types come from the selected type and section names. The tie
                // type is a round section named "D-" followed by the chosen diameter.
                FamilySymbol type1 =
                    BeamSection.GetBeamType(base.wrapper.Doc,
                    SectionDefinition.ToEnum(this.cbType.SelectedItem.ToString()),
                    this.cbSection.SelectedItem.ToString());
                FamilySymbol typeLaT =
                    BeamSection.GetBeamType(base.wrapper.Doc, SectionEnum.CircleSteel, "D-" + this.cbLaTDia.Text);
                FamilySymbol typeXc = BeamSection.GetBeamType(base.wrapper.Doc,
                    SectionDefinition.ToEnum(this.cbXcType.SelectedItem.ToString()),
                     this.cbXcSection.SelectedItem.ToString());

                foreach (var item in listLines)
                {
                    Line item1 = item;
                    double value = dBeamAngle;
                    // A negative bend angle is turned into a reversed line with a positive angle,
                    // so SetBendAngle only receives non-negative values.
                    if (dBeamAngle < 0)
                    {
                        item1 = item.Reverse();
                        value = -dBeamAngle;
                    }
                    FamilyInstance intance1 = base.wrapper.DocCreater.
                        NewFamilyInstance(item1, type1, null, structuralType);
                    if (intance1 != null)
                    {
                        //如果角度不等于0绘制倾斜档条
                        if (!dBeamAngle.IsEqual(0))
                        {
                            intance1.SetBendAngle(value);
                        }
                        //设置XData
                        var ii1 = BeamTypeEnum.檩条;
                        // Each created element is tagged both through SetBeamXData and through
                        // element data, using the same enum value.
                        intance1.SetBeamXData(ii1);
                        intance1.SetElementData<int>(DataEnum.Type, (int)ii1);
                    }
                }
                //绘制拉条
                foreach (var item in listLaTLines)
                {
                    // Ties and struts are lowered by half the purlin section height and
                    // centre-justified, so they sit at mid-depth of the purlins.
                    var instance1 = base.wrapper.DocCreater.NewFamilyInstance(item.AddZ(-dLtH / 2),
                        typeLaT, null, structuralType);
                    if (instance1 != null)
                    {
                        var ii1 = BeamTypeEnum.拉条;
                        instance1.SetBeamXData(ii1);

                        instance1.SetElementData<int>(DataEnum.Type, (int)ii1);

                        instance1.SetVJustification(ZDirectionJustification.Center);
                    }
                }
                //绘制撑杆
                foreach (var item in listXcLines)
                {
                    var instanceXc1 = base.wrapper.DocCreater.NewFamilyInstance(item.AddZ(-dLtH / 2),
                        typeXc, null, structuralType);
                    if (instanceXc1 != null)
                    {
                        var ii1 = BeamTypeEnum.支撑杆;
                        instanceXc1.SetBeamXData(ii1);

                        instanceXc1.SetElementData<int>(DataEnum.Type, (int)ii1);

                        instanceXc1.SetVJustification(ZDirectionJustification.Center);
                    }
                }
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.RollBack();
                ex.Show();
            }

            // Returns true after a rollback as well, so the result does not show whether anything
            // was created.
            return true;
        }

        /// <summary>
        /// 获取檩条的高度
        /// </summary>
        /// <returns></returns>
        private double GetLTSetHight()
        {
            //檩条每节截面高度
            string stType = cbType.SelectedItem.ToString();
            var stSection = this.cbSection.SelectedItem.ToString();
            var dicSteelP = StandardSteelHelper.GetModelParameter(
                stType, stSection);
            // Only the three listed section kinds read the "h" entry. Any other kind returns 0,
            // which leaves no purlin-height offset.
            double dH = 0d;
            SectionEnum tempSe = SectionDefinition.ToEnum(stType);
            switch (tempSe)
            {
                case SectionEnum.LwYappCSteel:
                case SectionEnum.LwXZSteel:
                case SectionEnum.HotRolledLJHSteel:
                    dH = dicSteelP["h"].ToString().ToDouble();
                    break;
            }

            return dH;
        }
        /// <summary>
        /// 获取直梁的角度
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private double GetSlopeAngle(Element element)
        {
            var symbol1 = element.GetFamilySymbol();
            var pitch = symbol1.GetParameterDouble("斜梁坡度");
            // The pitch parameter is treated as rise over run. For example, 0.1 gives about 0.0997
            // rad, and 0 gives 0, which makes Execute take the flat branch.
            return Math.Atan(pitch);
        }

        private void btnLtSect_Click(object sender, EventArgs e)
        {
            try
            {
                string name1 = this.cbModel.SelectedItem.ToString();
                // The detail dialog opens with the selected steel grade name and the current
                // purlin type.
                StandrdSteelDatailForm form1 = new StandrdSteelDatailForm(StandardSteelType.冷弯Z型卷檩钢, name1);
                form1.SteelTypeName = this.cbType.SelectedItem.ToString();
                if (form1.ShowDialog() == DialogResult.OK)
                {
                    // The type is selected before the section because a type change refills
                    // cbSection. When a name is not found, FindStringExact returns −1 and that
                    // combo box's selection is cleared.
                    int id1 = this.cbType.FindStringExact(form1.SteelTypeName);
                    this.cbType.SelectedIndex = id1;
                    id1 = this.cbSection.FindStringExact(form1.SteelModelNo);
                    this.cbSection.SelectedIndex = id1;
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }
    }
}
