/*
 * Creates sloped structural beams between pairs of rigid-frame columns in a Revit document. The
 * user picks the beam lines in one of three ways: by picking a line, by picking a grid and its
 * columns, or by picking a direction grid and boxing the grids that cross it. Each line is moved
 * to the active view's level and is kept only if a column is found near both ends. Extension and
 * elevation offsets are then worked out from the first suitable column's type parameters and
 * appended to the setup's parameter list. Finally, one beam type is obtained and an instance is
 * placed on each kept line inside a single transaction, which is rolled back if any step throws.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using CurveExtend = ZENTANOR.RevitBaseDll.Extends.CurveExtend;
using ElementExtend = ZENTANOR.RevitBaseDll.Extends.ElementExtend;
using LocationExtend = ZENTANOR.RevitBaseDll.Extends.LocationExtend;
using ParameterExtend = ZENTANOR.RevitBaseDll.Extends.ParameterExtend;

namespace ZENTANOR.RevitBeam.STS
{
    /// <summary>
    ///     斜梁创建
    /// </summary>
    public class STSBeamCreation : FamilyInstanceCreate, ISTSBeamCreation
    {
        /// <summary>
        /// Supplies the creation style, the validation step, the named beam parameters and the beam
        /// category that the constructor passes to the symbol service.
        /// </summary>
        private ISTSBeamSetup setup;
        /// <summary>
        /// Resolves the family symbol that every beam placed by one Create call shares.
        /// </summary>
        private STSBeamSymbolService symbolService;

        /// <summary>
        ///     构造函数
        /// </summary>
        public STSBeamCreation(ExternalDataWrapper wrapper, ISTSBeamSetup setup)
            : base(wrapper)
        {
            this.setup = setup;
            // The symbol service is bound to this document and category once, so switching the
            // category on the setup later has no effect on this instance.
            this.symbolService = new STSBeamSymbolService(wrapper.Doc, setup.BeamCategory);
        }

        /// <summary>
        ///     配置
        /// </summary>
        public ISTSBeamSetup Setup
        {
            get
            {
                return this.setup;
            }
        }

        /// <summary>
        ///     族实例类型
        /// </summary>
        public FamilySymbol Symbol
        {
            get
            {
                // Each read passes a freshly generated unique name with a fixed suffix to the
                // symbol service, so Create reads this property only once and reuses the result
                // for every beam.
                string name = PubMethod.CreateUniqueName() + "_ZENTANOR";
                return this.symbolService.GetFamilySymbol(name);
            }
        }

        /// <summary>
        ///     创建
        /// </summary>
        public Result Create()
        {
            try
            {
                // Validation runs first, so an invalid setup returns Cancelled before any picking
                // or transaction takes place.
                if (!this.setup.ValidateParams())
                {
                    return Result.Cancelled;
                }
                var lines = new List<Line>();
                var elemCS = new ElementCreateStyle(wrapper, 0);
                var type = this.setup.CreateType;
                switch (type)
                {
                    case CreateStyles.UseLine:
                        CreateStyleUnitls unitls = new CreateStyleUnitls(this.wrapper);
                        // A null pick means the user backed out, which is reported as Cancelled
                        // rather than as an error.
                        var line = unitls.PickLine();
                        if (line == null)
                        {
                            return Result.Cancelled;
                        }
                        lines.Add(line);
                        break;
                    case CreateStyles.UseGrid:
                        var unitls2 = new CreateStyleUnitls(this.wrapper);
                        Grid grid;
                        var columns = unitls2.PickColumnsByGrid(out grid);
                        if (columns == null)
                        {
                            return Result.Cancelled;
                        }
                        // When fewer than two columns are found, the user is told and Succeeded is
                        // returned, so nothing is drawn and no error is raised.
                        if (columns.Length < 2)
                        {
                            MessageShowBase.Infomation("没有找到刚架柱，请继续选择！");
                            return Result.Succeeded;
                        }
                        var unitls3 = new GridElementUnitls(this.wrapper);
                        // The columns are sorted along the grid so that the first and last entries
                        // are its two outermost columns; the beam line spans between their
                        // location points.
                        columns = unitls3.SortInstancesOnGrid(grid, columns);
                        var startPoint = columns[0].Location.GetPoint();
                        var endPoint = columns[columns.Length - 1].Location.GetPoint();
                        var newLine2 = PubMethodR.CreateBound(startPoint, endPoint);
                        lines.Add(newLine2);
                        break;
                    case CreateStyles.UseArea:
                        var styleUnitls2 = new CreateStyleUnitls(this.wrapper);
                        // This grid only supplies the beam direction; the grids picked in the box
                        // next are the ones that actually carry beams.
                        var vgrid = styleUnitls2.PickGridIsLineGrid("选择一根轴线作为梁方向<取消>：");
                        if (vgrid == null)
                        {
                            return Result.Cancelled;
                        }
                        var line2 = vgrid.Curve.GetLine();
                        PickedBox box;
                        var farGrids = styleUnitls2.PickGridsByBox(line2, out box);
                        if (farGrids == null)
                        {
                            return Result.Cancelled;
                        }
                        if (farGrids.Length <= 0)
                        {
                            MessageShowBase.Infomation("没有找到轴线，请继续选择！");
                            return Result.Succeeded;
                        }
                        var unitls4 = new ElementIntersectUnitls(this.wrapper);
                        // Only the structural columns inside the picked box are candidates for
                        // matching against each grid.
                        var structColumns = unitls4.GetStructColumns(box);
                        if (structColumns == null || structColumns.Length <= 0)
                        {
                            MessageShowBase.Infomation("没有找到对应的刚架柱，请继续选择！");
                            return Result.Succeeded;
                        }
                        line2.Direction.Normalize();
                        unitls3 = new GridElementUnitls(this.wrapper);
                        foreach (var grid2 in farGrids)
                        {
                            // Grids that cross fewer than two columns are skipped silently, so
                            // some grids in the box may produce no line at all.
                            var instances = unitls3.GetCrossInstancesByPointDriven(grid2, structColumns);
                            if (instances != null)
                            {
                                if (instances.Length >= 2)
                                {
                                    startPoint = instances[0].Location.GetPoint();
                                    endPoint = instances[instances.Length - 1].Location.GetPoint();
                                    newLine2 = PubMethodR.CreateBound(startPoint, endPoint);
                                    lines.Add(newLine2);
                                }
                            }
                        }
                        break;
                }
                // Every cancel or empty result has already returned by this point; this check
                // catches the area style when no grid produced a line.
                if (lines == null || lines.Count <= 0)
                {
                    return Result.Succeeded;
                }
                try
                {
                    this.TransManager.BeginTransaction();
                    // New named parameters are appended to the collection that setup.Parameters
                    // returns, and that same collection is later applied to the symbol and to each
                    // beam.
                    var parameters = this.setup.Parameters;
                    var level = this.wrapper.Doc.ActiveView.GenLevel;
                    MessageShowBase showBase = new MessageShow();
                    var beamLines = new List<Curve>();
                    var symbolRead = false;
                    foreach (var line3 in lines)
                    {
                        // Each line is placed at the elevation of the active view's generating
                        // level before its ends are used to look for columns.
                        var newZ = line3.NewZ(level.Elevation);
                        var start = newZ.StartPoint();
                        var end = newZ.EndPoint();
                        // A column is looked for near each endpoint, with 500.0 passed as the
                        // search argument; a line without a column at both ends is reported and
                        // skipped.
                        var start_columu = this.wrapper.Doc.TryGetColumn(start, 500.0);
                        var end_columu = this.wrapper.Doc.TryGetColumn(end, 500.0);
                        if (start_columu != null && end_columu != null)
                        {
                            if (!symbolRead)
                            {
                                // Only the start column's type is read, and only for the first
                                // line that has columns at both ends and a non-null symbol; the
                                // end column is used only to confirm it exists.
                                FamilySymbol symbol = start_columu.GetFamilySymbol();
                                if (symbol != null)
                                {
                                    var parameter = symbol.GetParameter("TS柱类型");
                                    if (parameter != null)
                                    {
                                        var parameter2 = symbol.GetParameter("节点端板厚度d");
                                        // The value of the TS column-type parameter selects the
                                        // formulas. Each branch adds matching start/end extension
                                        // and start/end elevation offsets, converting with FromAPI
                                        // for the arithmetic and back with ToAPI on storage.
                                        switch (parameter.AsString())
                                        {
                                            case "阶形柱":
                                                {
                                                    if (parameter2 == null)
                                                    {
                                                        // A missing end-plate thickness parameter means the
                                                        // column is not a TS column; the throw rolls back
                                                        // the transaction, and the outer catch then shows
                                                        // the message.
                                                        throw new Exception("所选择的柱不是TS柱类型");
                                                    }
                                                    var num = parameter2.AsDouble().FromAPI();
                                                    // The extension is h1 − h2 − (2d − tf). For example,
                                                    // h1 = 600, h2 = 400, d = 20 and tf = 12 give 600 −
                                                    // 400 − 28 = 172.
                                                    num = symbol.GetParameterDouble("下柱截面高度h1").FromAPI() - symbol.GetParameterDouble("上柱截面高度h2").FromAPI() - (2.0 * num - symbol.GetParameterDouble("柱翼缘厚度tf").FromAPI());
                                                    parameters.Add(new NamedParam("起点延伸", num.ToAPI()));
                                                    parameters.Add(new NamedParam("终点延伸", num.ToAPI()));
                                                    num = parameter2.AsDouble().FromAPI();
                                                    // The beam height comes from "截面高度H" when that
                                                    // parameter exists, and otherwise from "截面高度H1".
                                                    var beamHeight = parameters.ExistsParam("截面高度H") ? parameters.GetValueT<double>("截面高度H").FromAPI() : parameters.GetValueT<double>("截面高度H1").FromAPI();
                                                    // The offset is (h2 − tf + 2d) × slope − beam
                                                    // height. With the numbers above, a slope of 0.1 and
                                                    // a beam height of 500, this gives 428 × 0.1 − 500 =
                                                    // −457.2.
                                                    num = (symbol.GetParameterDouble("上柱截面高度h2").FromAPI() - symbol.GetParameterDouble("柱翼缘厚度tf").FromAPI() + 2.0 * num) * parameters.GetValueT<double>("斜梁坡度") - beamHeight;
                                                    parameters.Add(new NamedParam("起点标高偏移", num.ToAPI()));
                                                    parameters.Add(new NamedParam("终点标高偏移", num.ToAPI()));
                                                    break;
                                                }
                                            case "等截面柱":
                                                {
                                                    if (parameter2 == null)
                                                    {
                                                        throw new Exception("所选择的柱不是TS柱类型");
                                                    }
                                                    var num = parameter2.AsDouble().FromAPI();
                                                    // For a uniform column the extension is −(2d − tf).
                                                    // For example, d = 20 and tf = 12 give −28.
                                                    num = -(2.0 * num - symbol.GetParameterDouble("柱翼缘厚度tf").FromAPI());
                                                    parameters.Add(new NamedParam("起点延伸", num.ToAPI()));
                                                    parameters.Add(new NamedParam("终点延伸", num.ToAPI()));
                                                    num = parameter2.AsDouble().FromAPI();
                                                    var beamHeight = (parameters.ExistsParam("截面高度H") ? parameters.GetValueT<double>("截面高度H").FromAPI() : parameters.GetValueT<double>("截面高度H1").FromAPI());
                                                    // The offset uses the column section height H in
                                                    // place of h2: (H − tf + 2d) × slope − beam height.
                                                    num = (symbol.GetParameterDouble("柱截面高度H").FromAPI() - symbol.GetParameterDouble("柱翼缘厚度tf").FromAPI() + 2.0 * num) * parameters.GetValueT<double>("斜梁坡度") - beamHeight;
                                                    parameters.Add(new NamedParam("起点标高偏移", num.ToAPI()));
                                                    parameters.Add(new NamedParam("终点标高偏移", num.ToAPI()));
                                                    break;
                                                }
                                            case "变截面柱1":
                                                {
                                                    if (parameter2 == null)
                                                    {
                                                        throw new Exception("所选择的柱不是TS柱类型");
                                                    }
                                                    var num = parameter2.AsDouble().FromAPI();
                                                    // For this variable-section type the extension is
                                                    // simply the negated end-plate thickness, so d = 20
                                                    // gives −20 at both ends.
                                                    parameters.Add(new NamedParam("起点延伸", (-num).ToAPI()));
                                                    parameters.Add(new NamedParam("终点延伸", (-num).ToAPI()));
                                                    num = parameter2.AsDouble().FromAPI();
                                                    var beamHeight = (parameters.ExistsParam("截面高度H") ? parameters.GetValueT<double>("截面高度H").FromAPI() : parameters.GetValueT<double>("截面高度H1").FromAPI());
                                                    // The offset is (H2 + d) × slope − beam height. For
                                                    // example, H2 = 400, d = 20, slope 0.1 and height
                                                    // 500 give 42 − 500 = −458.
                                                    num = (symbol.GetParameterDouble("截面2高度H2").FromAPI() + num) * parameters.GetValueT<double>("斜梁坡度") - beamHeight;
                                                    parameters.Add(new NamedParam("起点标高偏移", num.ToAPI()));
                                                    parameters.Add(new NamedParam("终点标高偏移", num.ToAPI()));
                                                    break;
                                                }
                                            case "变截面柱2":
                                                {
                                                    // This type needs no end-plate parameter; both
                                                    // extensions are zero.
                                                    parameters.Add(new NamedParam("起点延伸", 0.0.ToAPI()));
                                                    parameters.Add(new NamedParam("终点延伸", 0.0.ToAPI()));
                                                    var beamHeight = (parameters.ExistsParam("截面高度H") ? parameters.GetValueT<double>("截面高度H").FromAPI() : parameters.GetValueT<double>("截面高度H1").FromAPI());
                                                    // The offset is (top height H2 − tf) × slope − beam
                                                    // height, using the flange thickness parameter named
                                                    // on this type.
                                                    var num = (symbol.GetParameterDouble("截面顶高度H2").FromAPI() - symbol.GetParameterDouble("翼缘厚度tf").FromAPI()) * parameters.GetValueT<double>("斜梁坡度") - beamHeight;
                                                    parameters.Add(new NamedParam("起点标高偏移", num.ToAPI()));
                                                    parameters.Add(new NamedParam("终点标高偏移", num.ToAPI()));
                                                    break;
                                                }
                                            default:
                                                // Any other type value adds no parameters, yet the
                                                // line is still kept and no later column is
                                                // examined.
                                                symbolRead = true;
                                                break;
                                        }
                                    }
                                    // symbolRead is set once a symbol has been read, whether or not
                                    // "TS柱类型" was found or matched a known type. After that no
                                    // later line is examined for parameters.
                                    symbolRead = true;
                                }
                            }
                            // The lines are collected first and placed only after the loop, so
                            // that the beam type is configured once with the final parameter set.
                            beamLines.Add(newZ);
                        }
                        else
                        {
                            showBase.ShowInfomationCheck("直线上不存在刚架柱");
                        }
                    }
                    // Reaching this point without a symbol read means no line had columns at both
                    // ends with a readable type, so the whole operation is abandoned.
                    if (!symbolRead)
                    {
                        throw new Exception("所选择的柱不是TS柱类型");
                    }
                    var beamSymbol = this.Symbol;
                    // Type-level values go onto the shared symbol once; instance-level values are
                    // applied separately to each beam below.
                    ConfigSymbolParams(beamSymbol, parameters);
                    foreach (var curve in beamLines)
                    {
                        var beam = this.wrapper.DocCreater.NewFamilyInstance(curve, beamSymbol, level, StructuralType.Beam);
                        // Each beam is marked as a decking beam in its extended data and given a
                        // creation-type value of 0 in element storage.
                        ZentanorBeam.SetBeamXData(beam, BeamTypeEnum.DeckingBeam);
                        ElementDataStorage.SetElementData<int>(beam, DataEnum.BeamCreateType, 0);
                        ConfigInstanceParams(new[] { beam }, parameters);
                    }
                    this.TransManager.CommitTransaction();
                }
                catch
                {
                    // Any failure inside the transaction rolls it back and rethrows, so either all
                    // beams are created or none are.
                    this.TransManager.RollBackTransaction();
                    throw;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // A cancellation raised by Revit during picking is reported as Cancelled, without
                // showing a message.
                return Result.Cancelled;
            }
            catch (Exception ex)
            {
                // Every other error, including the "not a TS column" errors thrown above, is shown
                // to the user and reported as Cancelled.
                MessageShow.Show(ex);
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }
}
