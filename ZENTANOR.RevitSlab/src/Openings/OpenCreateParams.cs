/*
 * Cuts openings in floors using the choices on an OpeningSetup form, and can add an upturned-edge
 * family instance around the hole. Create sends the work either to CreateByDraw or to
 * CreateByFamily. In CreateByDraw the user sketches a closed loop of lines that becomes the
 * opening. CreateByFamily builds a rectangle or circle from typed sizes, centred on a picked point
 * or placed relative to a corner of the floor boundary. Before cutting, ExistOpening rejects a
 * profile that matches an existing opening, and GetSymbol finds, loads or duplicates an edge
 * family type whose name encodes the sizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using System.IO;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;

namespace ZENTANOR.RevitSlab.Openings
{
    class OpenCreateParams
    {
        /// <summary>
        /// Supplies the document, UI application and creation helper that every method uses; it is
        /// set only by the constructor.
        /// </summary>
        private ExternalDataWrapper wrapper;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wrapper">外部数据</param>
        public OpenCreateParams(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 添加洞口
        /// </summary>
        /// <param name="frmSetup"></param>
        /// <returns></returns>
        public bool Create(OpeningSetup frmSetup)
        {
            // rbDraw selects the sketch route; every other form state goes to the size-driven
            // route.
            if (!frmSetup.rbDraw.Checked)
            {
                return CreateByFamily(frmSetup);
            }
            else
            {
                return CreateByDraw(frmSetup);
            }
        }

        public bool CreateByDraw(OpeningSetup frmSetup)
        {
            // Sketching is refused in any 3D view, before the user is asked to pick anything.
            if (wrapper.Doc.ActiveView.ViewType == ViewType.ThreeD)
            {
                MessageShow.Show("请在平面上操作！");
                return false;
            }
            Element bFloor = wrapper.UIApp.PickElement("请选择楼板。", SelectionFilters.Floor, Autodesk.Revit.UI.Selection.ObjectType.Element);
            ElementCreateStyle creThis = new ElementCreateStyle(wrapper);
            List<Curve> listCurve = creThis.GetCreateCurve(CreateStyles.Line);

            if (listCurve == null || listCurve.Count <= 0)
            {
                return false;
            }

            CurveLoop loop = CurveLoop.Create(listCurve);
            // The sketched curves must form a closed loop; an open chain returns false before any
            // transaction starts.
            if (loop.IsOpen())
            {
                return false;
            }

            using (Transaction tran = new Transaction(wrapper.Doc, "CreateByDraw"))
            {
                tran.Start();
                try
                {
                    // The third argument is Revit's perpendicular-face flag. With rbFace checked
                    // the opening is cut perpendicular to the floor face, otherwise it is cut
                    // vertically.
                    wrapper.DocCreater.NewOpening(bFloor, listCurve.ToCurveArray(), frmSetup.rbFace.Checked);
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    // Errors from NewOpening are rolled back and shown to the user instead of
                    // propagating.
                    tran.RollBack();
                    MessageShow.Show(ex);
                }
            }
            return true;
        }

        public bool CreateByFamily(OpeningSetup frmSetup)
        {
            Element element = null;
            XYZ refpoint = null;
            Reference reference;
            // In point mode the picked reference supplies both the floor and the opening centre.
            // Otherwise the floor is picked first, and if chkIsRefPoint is checked a separately
            // picked point later replaces the boundary corner as the placement origin.
            if (frmSetup.rdoPoint.Checked)
            {
                reference = wrapper.UIApp.PickPointReference("请选择洞口所在的点。", SelectionFilters.Floor);
                if (reference == null)
                {
                    return false;
                }
                else
                {
                    refpoint = reference.GlobalPoint;
                    element = wrapper.Doc.GetElement(reference);
                }
            }
            else
            {
                element = wrapper.UIApp.PickElement("请选择要开洞的板。", SelectionFilters.Floor, Autodesk.Revit.UI.Selection.ObjectType.Element);
                if (element == null)
                {
                    return false;
                }
                if (frmSetup.chkIsRefPoint.Checked)
                {
                    refpoint = wrapper.UIApp.PickPointT("请选择参照点。");
                    if (refpoint == null)
                    {
                        return false;
                    }
                }
            }
            // All sizes are read from combo box text and converted to Revit internal units; x and
            // y are used only by the boundary-relative placement.
            double len = frmSetup.cboLen.Text.ToDouble().ConvertToAPI();
            double width = frmSetup.cboWidth.Text.ToDouble().ConvertToAPI();
            double x = frmSetup.cboX.Text.ToDouble().ConvertToAPI();
            double y = frmSetup.cboY.Text.ToDouble().ConvertToAPI();
            bool ishaveFY = frmSetup.chkLBFY.Checked;
            double height_fy = frmSetup.cboHeight_FY.Text.ToDouble().ConvertToAPI();
            double thick_fy = frmSetup.cboThick_FY.Text.ToDouble().ConvertToAPI();
            // The order matters: GetSymbol reads index 0 as length, 1 as width, 2 as edge height
            // and 3 as outreach.
            List<double> listPara = new List<double>();
            listPara.AddRange(new double[] { len, width, height_fy, thick_fy });
            Floor floor = element as Floor;
            CurveArray ca = new CurveArray();
            XYZ fyRef = new XYZ();
            if (frmSetup.rdoPoint.Checked)
            {
                if (refpoint == null)
                {
                    return true;
                }
                List<Opening> openls = floor.GetOpening();
                CurveArray ca0 = floor.GetCurves(openls);
                Curve curve0 = ca0[0];
                // Moves the picked point to the Z of the first boundary curve's start point, so
                // the profile lies at the floor's boundary elevation.
                refpoint = refpoint.NewZ(curve0.StartPoint().Z);
                if (frmSetup.rbRect.Checked)
                {
                    // Centres a len-by-width rectangle on the point, with len along X and width
                    // along Y. For a point (10, 5) with len 4 and width 2, the corners are (8, 6),
                    // (12, 6), (12, 4) and (8, 4).
                    XYZ pnt1 = new XYZ(refpoint.X - len / 2, refpoint.Y + width / 2, curve0.StartPoint().Z);
                    XYZ pnt2 = new XYZ(refpoint.X + len / 2, refpoint.Y + width / 2, curve0.StartPoint().Z);
                    XYZ pnt3 = new XYZ(refpoint.X + len / 2, refpoint.Y - width / 2, curve0.StartPoint().Z);
                    XYZ pnt4 = new XYZ(refpoint.X - len / 2, refpoint.Y - width / 2, curve0.StartPoint().Z);
                    ca.Append(PubMethodR.CreateBound(pnt1, pnt2));
                    ca.Append(PubMethodR.CreateBound(pnt2, pnt3));
                    ca.Append(PubMethodR.CreateBound(pnt3, pnt4));
                    ca.Append(PubMethodR.CreateBound(pnt4, pnt1));
                    Line lineA = PubMethodR.CreateBound(pnt1, pnt3);
                    // The midpoint of the pnt1–pnt3 diagonal is the rectangle's centre, (10, 5) in
                    // that example, and becomes the insertion point for the edge family.
                    fyRef = lineA.MiddlePoint();
                }
                else
                {
                    // For a circle, len is the diameter. The full circle is built from two half
                    // arcs around the point, one from 0 to π and one from π to 2π.
                    double rr = len / 2;
                    XYZ cPnt = refpoint;
                    fyRef = cPnt;
                    ca.Append(cPnt.NewArc(rr, 0, Math.PI, Autodesk.Revit.DB.XYZ.BasisX, Autodesk.Revit.DB.XYZ.BasisY));
                    ca.Append(cPnt.NewArc(rr, Math.PI, Math.PI * 2, Autodesk.Revit.DB.XYZ.BasisX, Autodesk.Revit.DB.XYZ.BasisY));
                }
            }
            else
            {
                List<XYZ> listXYZ = new List<XYZ>();
                List<Curve> listCrv = new List<Curve>();

                Transaction t = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                t.Start();
                try
                {
                    // The boundary is read inside its own transaction; if the read throws, the
                    // transaction is rolled back and listCrv stays empty.
                    listCrv = floor.GetBoundarys();
                    t.Commit();
                }
                catch
                {
                    t.RollBack();;
                }

                foreach (Curve item in listCrv)
                {
                    listXYZ.Add(item.StartPoint());
                    listXYZ.Add(item.EndPoint());
                }
                // The first point in XYZComparer order becomes the origin corner.
                listXYZ.Sort(new XYZComparer());
                XYZ origin = listXYZ[0];
                List<Curve> curveSame = new List<Curve>();
                // Collects the boundary curves that touch the origin, reversing those that end
                // there so that every collected curve starts at the origin.
                foreach (Curve item in listCrv)
                {
                    if (item.StartPoint().IsEqual(origin))
                    {
                        curveSame.Add(item);
                    }
                    if (item.EndPoint().IsEqual(origin))
                    {
                        curveSame.Add(item.Reverse());
                    }
                }
                // A picked reference point replaces the origin for placement, but the edge
                // directions are still taken from the curves at the boundary corner.
                if (frmSetup.chkIsRefPoint.Checked)
                {
                    origin = refpoint;
                }
                // Keeps the direction with the smallest angle among the corner's edges: the slope
                // angle for lines and the tangent angle at the origin for arcs. Other curve types
                // are ignored, and if nothing matches, the X axis is used.
                double angleMin = double.MaxValue;
                XYZ unit = null;
                foreach (Curve item in curveSame)
                {
                    if (item is Line)
                    {
                        Line tempLine = item as Line;
                        double slo = tempLine.GetSlopeRadian();
                        if (slo < angleMin)
                        {
                            angleMin = slo;
                            unit = item.UnitVector();
                        }
                    }
                    else if (item is Arc)
                    {
                        Arc arc = item as Arc;
                        double tan = arc.GetTangentAngle(origin);
                        if (tan < angleMin)
                        {
                            angleMin = tan;
                            unit = arc.TangentVector(origin);
                        }
                    }
                }
                if (unit == null)
                {
                    unit = XYZ.BasisX;
                }
                // unityT is unit turned a quarter turn about the origin and serves as the second
                // placement axis.
                XYZ unityT = unit.VectorRotate(Math.PI / 2, origin);
                if (frmSetup.rbRect.Checked)
                {
                    // x and y shift the rectangle's first corner along unit and unityT; then len
                    // runs along unit and width along unityT. With x 1, y 2, len 4 and width 3,
                    // the rectangle covers 1 to 5 along unit and 2 to 5 along unityT.
                    XYZ pnt1 = (origin + unit * x + unityT * y).NewZ(origin.Z);
                    XYZ pnt2 = pnt1 + unit * len;
                    XYZ pnt3 = pnt1 + unit * len + unityT * width;
                    XYZ pnt4 = pnt1 + unityT * width;
                    ca.Append(PubMethodR.CreateBound(pnt1, pnt2));
                    ca.Append(PubMethodR.CreateBound(pnt2, pnt3));
                    ca.Append(PubMethodR.CreateBound(pnt3, pnt4));
                    ca.Append(PubMethodR.CreateBound(pnt4, pnt1));
                    Line lineA = PubMethodR.CreateBound(pnt1, pnt3);
                    fyRef = lineA.MiddlePoint();
                }
                else
                {
                    double rr = len / 2;
                    // The centre is shifted by an extra radius on both axes, so x and y locate the
                    // corner of the circle's bounding square rather than its centre. With x and y
                    // at 0 and len 2, the centre sits 1 along each axis and the circle touches
                    // both axes through the origin.
                    XYZ cPnt = (origin + unit * (x + rr) + unityT * (y + rr)).NewZ(origin.Z);
                    fyRef = cPnt;
                    ca.Append(cPnt.NewArc(rr, 0, Math.PI, Autodesk.Revit.DB.XYZ.BasisX, Autodesk.Revit.DB.XYZ.BasisY));
                    ca.Append(cPnt.NewArc(rr, Math.PI, Math.PI * 2, Autodesk.Revit.DB.XYZ.BasisX, Autodesk.Revit.DB.XYZ.BasisY));
                }
            }

            using (Transaction t = new Transaction(wrapper.Doc, "WallOpenCreate"))
            {
                try
                {
                    t.Start();
                    // An empty profile skips creation, and the transaction commits with no change.
                    if (ca.Size > 0)
                    {
                        bool isExist = ExistOpening(floor, ca);
                        if (!isExist)
                        {
                            // Passing true cuts the opening perpendicular to the floor face.
                            var opening = wrapper.DocCreater.NewOpening(floor, ca, true);
                            if (opening == null)
                            {
                                MessageShow.Show("洞口创建失败！");
                            }
                            else if (ishaveFY)
                            {
                                // GetSymbol's type code is 1 for a rectangle and 0 for a circle,
                                // following the shape radio buttons.
                                int type = frmSetup.rbRect.Checked ? 1 : 0;
                                FamilySymbol fySymbol = GetSymbol(wrapper.Doc, type, listPara);
                                if (fySymbol == null)
                                {
                                    MessageShow.Show("檐口创建失败！");
                                }
                                else
                                {
                                    // The edge family is placed at the shape centre computed
                                    // earlier, in the active view. It shares a transaction with
                                    // the opening, so an exception here also undoes the opening.
                                    wrapper.DocCreater.NewFamilyInstance(fyRef, fySymbol, wrapper.Doc.ActiveView, Autodesk.Revit.DB.Structure.StructuralType.UnknownFraming);
                                }
                            }
                        }
                        else
                        {
                            MessageShow.Show("洞口已在！");
                        }
                    }
                    t.Commit();
                }
                catch
                {
                    // Any exception rolls back both the opening and the edge instance, and no
                    // message is shown on this path.
                    t.RollBack();
                }
                return true;
            }
        }

        /// <summary>
        /// 判断是否已有这个洞口
        /// </summary>
        /// <param name="floor">板</param>
        /// <param name="ca">洞口线</param>
        /// <returns></returns>
        private bool ExistOpening(Floor floor, CurveArray ca)
        {
            // Returns true as soon as one existing opening's boundary matches ca under IsEqual2; a
            // floor with no openings gives false.
            bool isNewOp = false;
            List<Opening> openls = floor.GetOpening();
            foreach (Opening item in openls)
            {
                if (item.BoundaryCurves.IsEqual2(ca))
                {
                    isNewOp = true;
                    break;
                }
            }
            return isNewOp;
        }

        /// <summary>
        /// 获取族类型
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="type">洞口类型：0.圆形;1.矩形</param>
        /// <param name="listPara">参数列表:0.长;1.宽度;2.高度;3.挑出距离</param>
        /// <returns></returns>
        public FamilySymbol GetSymbol(Document doc, int type, List<double> listPara)
        {
            string familyPath = "";
            string name = "";
            string defaultFamliySymbol = "";
            string symbolName = "";
            // The type name encodes the sizes after ConvertFromAPI. A circle uses half of length x
            // height x outreach; a rectangle uses length x width x height x outreach. For example,
            // 1200, 800, 200 and 100 give "1200x800x200x100mm".
            if (type == 0)
            {
                symbolName = (listPara[0].ConvertFromAPI() / 2) + "x" + listPara[2].ConvertFromAPI() + "x" + listPara[3].ConvertFromAPI() + "mm";
            }
            else
            {
                symbolName = listPara[0].ConvertFromAPI() + "x" + listPara[1].ConvertFromAPI() + "x" + listPara[2].ConvertFromAPI() + "x" + listPara[3].ConvertFromAPI() + "mm";
            }
            // Edge types are looked up in the structural stiffener category, under the family name
            // chosen below.
            BuiltInCategory bic = BuiltInCategory.OST_StructuralStiffener;
            familyPath = "板\\";
            if (type == 0)
            {
                name = "楼板翻檐圆形";
                defaultFamliySymbol = "1000x200x100mm";
            }
            else
            {
                name = "楼板翻檐矩形";
                defaultFamliySymbol = "1000x1000x200x100mm";
            }
            string pathName = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\" + familyPath + name + ".rfa");
            FamilySymbol symbol = doc.GetFamilySymbol(bic, name, symbolName);
            // When no type with the sized name exists, the family is loaded from the file under
            // the application run path, and its default type is taken.
            if (symbol == null)
            {
                symbol = doc.LoadFamilySymbolExt(pathName, defaultFamliySymbol);
            }
            // A found or loaded type whose name differs is duplicated under the sized name and
            // given its dimensions. A type that already has the exact name is returned unchanged.
            if (symbol != null && !symbol.Name.Equals(symbolName))
            {
                symbol = symbol.DuplicateT(symbolName);
                if (symbol != null)
                {
                    if (type == 0)
                    {
                        // For a circle, R1 is half of len and R2 adds the outreach, so len 1000
                        // with outreach 100 gives R1 500 and R2 600.
                        symbol.SetParameterMm("R1", listPara[0].ConvertFromAPI() / 2);
                        symbol.SetParameterMm("R2", listPara[0].ConvertFromAPI() / 2 + listPara[3].ConvertFromAPI());
                        symbol.SetParameterMm("H", listPara[2].ConvertFromAPI());
                    }
                    else
                    {
                        // For a rectangle, W uses half the length and L half the width, and each
                        // second value adds the outreach. Length 1200, width 800 and outreach 100
                        // give W1 600, W2 700, L1 400 and L2 500.
                        symbol.SetParameterMm("W1", listPara[0].ConvertFromAPI() / 2);
                        symbol.SetParameterMm("W2", listPara[0].ConvertFromAPI() / 2 + listPara[3].ConvertFromAPI());
                        symbol.SetParameterMm("L1", listPara[1].ConvertFromAPI() / 2);
                        symbol.SetParameterMm("L2", listPara[1].ConvertFromAPI() / 2 + listPara[3].ConvertFromAPI());
                        symbol.SetParameterMm("H", listPara[2].ConvertFromAPI());
                    }
                }
            }
            return symbol;
        }
    }
}
