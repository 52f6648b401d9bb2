/*
 * Builds wall framing between pairs of existing columns along one outer edge of the column layout:
 * stacked horizontal wall beams at a fixed vertical spacing, an optional top beam, intermediate
 * posts, short columns and diagonal braces. Create gathers the columns and opens one transaction.
 * In it, Create either maps a picked grid line to an edge direction and walks the ordered columns
 * on that edge pair by pair, or frames the single span between two picked columns. Each span goes
 * through CreateBeams, which fills a new WallBeamDataHelper from the pair, then calls
 * CreateWallBeams and, when that succeeds, CreateLatiao. The dict field is filled from one
 * column's outline before any span is built, and it supplies the Min and Max that CreateBeams
 * hands to the helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using DBG = Autodesk.Revit.DB.Grid;
using FS = ZENTANOR.FrameSection;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using XData = ZENTANOR.RevitBaseDll.XData;
using FamilyInstance = Autodesk.Revit.DB.FamilyInstance;
using FI = Autodesk.Revit.DB.FamilyInstance;
using System.Windows.Forms;

namespace ZENTANOR.RevitBeam.WallFrameSection
{
    /// <summary>
    /// Holds state across one Create call: wrapper supplies the document and the creation API, and
    /// wallBeamForm supplies CreateStyle. DataHelper is replaced for every span and read by
    /// CreateWallBeams and CreateLatiao. dict must be set by CreateSections or CreateByStride
    /// before CreateBeams reads it. Both constants pass through ConvertToAPI before use: horLength
    /// is the stagger between the two alternating post positions, and verLenth is the gap between a
    /// post and the nearer end of a brace.
    /// </summary>
    public class WallBeamCreate
    {
        #region 局部变量
        /// <summary>
        /// 默认短柱尺寸
        /// </summary>
        const double horLength = 50.0;
        /// <summary>
        /// 默认短柱厚度
        /// </summary>
        const double verLenth = 35.0;
        /// <summary>
        /// Wrapper
        /// </summary>
        private ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wrapper;
        /// <summary>
        /// WallBeamForm实例
        /// </summary>
        private WallBeamForm wallBeamForm;
        /// <summary>
        /// WallBeamDataHelper类
        /// </summary>
        private WallBeamDataHelper DataHelper;
        /// <summary>
        /// 存储原始柱边界线点坐标
        /// </summary>
        private Dictionary<List<double>, List<double>> dict = new Dictionary<List<double>, List<double>>();
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数，传入为外部数据包装器
        /// </summary>
        public WallBeamCreate(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wrapper, WallBeamForm wallBeamForm)
        {
            this.wrapper = wrapper;
            this.wallBeamForm = wallBeamForm;
        }
        #endregion
        #region 获得排列后的柱

        /// <summary>
        /// 创建入口
        /// </summary>
        /// <returns>返回0或1</returns>
        public Autodesk.Revit.UI.Result Create()
        {
            #region 初始化及过滤合法柱族
            //获得项目文档中所有柱
            List<Element> elements = wrapper.Doc.FilterElements(typeof(FamilyInstance));

            // origcol collects every instance whose symbol category is Structural Columns or
            // Columns; its positions later define the outer edges of the layout.
            List<FamilyInstance> origcol = new List<FamilyInstance>();
            FamilyInstance fi;

            //过滤合法柱族
            foreach (Element element in elements)
            {
                fi = element as FamilyInstance;
                if (fi.Symbol.Category.IsEqual(BuiltInCategory.OST_StructuralColumns) ||
                    fi.Symbol.Category.IsEqual(BuiltInCategory.OST_Columns))
                {
                    origcol.Add(fi);
                }
            }

            // Both count checks run on the category-filtered list, before the element-type removal
            // below, and reject a project with no column or with a single column.
            if (origcol.Count == 0)
            {
                MessageShow.Show("项目中未发现柱");
                return Result.Cancelled;
            }
            if (origcol.Count == 1)
            {
                MessageShow.Show("柱数量不符合要求");
                return Result.Cancelled;
            }
            // Instances whose stored elementType data is 12 or 13 are dropped here, so they take
            // no part in the edge extremes computed later.
            origcol.RemoveAll(p => p.GetFamilyInstance().GetElementData<int>(DataEnum.elementType) == 12 ||
            p.GetFamilyInstance().GetElementData<int>(DataEnum.elementType) == 13);

            #endregion
            #region 开启事务组
            // Every element of one run is created inside this single transaction; a cancelled pick
            // rolls it back, and any exception is shown, rolled back and reported as Cancelled, so
            // a failure partway leaves none of the run's elements.
            using (Transaction trans = new Transaction(wrapper.Doc, "CreateSection"))
            {
                trans.Start();

                try
                {
                    #region 判断创建方式
                    // CreateStyle 0 frames a whole edge chosen by grid, 1 frames the span between
                    // two picked columns; any other value commits an empty transaction and still
                    // returns Succeeded.
                    switch (this.wallBeamForm.CreateStyle)
                    {
                        case 0: //依据轴线选择创建
                            Element ele = wrapper.UIApp.PickElement("请选择轴网：", SelectionFilters.Grid,
                                ObjectType.Element);
                            if (ele == null)
                            {
                                trans.RollBack();
                                return Result.Cancelled;
                            }
                            DBG g1 = ele as DBG;
                            // The same direction value then chooses the column list, the dict
                            // extents CreateBeams reads and the beam and post offsets further
                            // down.
                            FS.Dir dir = GetDir(g1);
                            List<FamilyInstance> list1 = GetSpecialFamilyInstance(origcol, dir);
                            // The Result from CreateSections is not read here, so an edge with
                            // fewer than two columns still ends in Succeeded.
                            CreateSections(list1, dir);
                            break;
                        case 1: //依据柱步数创建
                            Element e1 = wrapper.UIApp.PickElement("请选择第一个柱：",
                                SelectionFilters.StColumn, ObjectType.Element);

                            if (e1 == null)
                            {
                                trans.RollBack();
                                return Result.Cancelled;
                            }
                            Element e2 = wrapper.UIApp.PickElement("请选择第二个柱：",
                                SelectionFilters.StColumn, ObjectType.Element);

                            if (e2 == null)
                            {
                                trans.RollBack();
                                return Result.Cancelled;
                            }
                            // Both picks happen before any geometry check; CreateByStride decides
                            // whether the pair lies on one line and on an outer edge.
                            CreateByStride(e1 as FamilyInstance, e2 as FamilyInstance, origcol);
                            break;

                        default:
                            break;
                    }
                    #endregion

                    trans.Commit();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    trans.RollBack();
                    return Result.Cancelled;
                }
                // Succeeded is returned whenever the commit completes, whichever branch ran.
                return Result.Succeeded;
            }
            #endregion
        }
        /// <summary>
        /// 获取柱定位点的X坐标集合与Y坐标集合
        /// </summary>
        /// <param name="columnList"></param>
        private Dictionary<List<double>, List<double>> GetColumnCoor(List<FamilyInstance> columnList)
        {
            // Returns a one-entry dictionary whose single key is the list of distinct X values and
            // whose value is the list of distinct Y values of the columns' location points;
            // callers read them with Keys.First() and Values.First(). Distinctness uses exact
            // equality through Contains, not IsEqual. An empty input yields two empty lists, on
            // which the callers' Max and Min throw.
            Dictionary<List<double>, List<double>> coordinates = new Dictionary<List<double>, List<double>>();
            List<double> xList = new List<double>();
            List<double> yList = new List<double>();


            foreach (FamilyInstance p in columnList)
            {
                // Each column is read as point-based; its LocationPoint supplies the plan
                // position.
                LocationPoint beamLocation = p.Location as LocationPoint;
                XYZ beamPoint = beamLocation.Point;

                if (!xList.Contains(beamPoint.X))
                {
                    xList.Add(beamPoint.X);
                }
                if (!yList.Contains(beamPoint.Y))
                {
                    yList.Add(beamPoint.Y);
                }
            }
            coordinates.Add(xList, yList);
            return coordinates;
        }
        /// <summary>
        /// 返回柱边线上的柱
        /// </summary>
        /// <param name="OrigList"></param>
        /// <param name="dir">依据轴线选择的轴线方向</param>
        private List<FamilyInstance> GetSpecialFamilyInstance(List<FamilyInstance> OrigList, FS.Dir dir)
        {
            List<FamilyInstance> bottomList = new List<FamilyInstance>();//底边柱族列表
            List<FamilyInstance> topList = new List<FamilyInstance>();//顶边柱族列表
            List<FamilyInstance> leftList = new List<FamilyInstance>();//左边柱族列表
            List<FamilyInstance> rightList = new List<FamilyInstance>();//右边柱列表

            // The extremes of all positions define the four outer lines; e.g. columns at X 0, 6,
            // 12 and Y 0, 8 give minX 0, maxX 12, minY 0 and maxY 8.
            Dictionary<List<double>, List<double>> coordinates = this.GetColumnCoor(OrigList);

            double maxX = coordinates.Keys.First().Max();//X轴上的最大值
            double minX = coordinates.Keys.First().Min();//X轴上的最小值
            double maxY = coordinates.Values.First().Max();
            double minY = coordinates.Values.First().Min();

            foreach (FamilyInstance p in OrigList)
            {
                LocationPoint beamLocation = p.Location as LocationPoint;
                XYZ beamPoint = beamLocation.Point;

                // The tests are independent, so a corner column lands in both lists of the edges
                // meeting there; leftList holds the maxX line and rightList the minX line, as
                // named.
                if (beamPoint.Y.IsEqual(minY)) bottomList.Add(p);
                if (beamPoint.Y.IsEqual(maxY)) topList.Add(p);
                if (beamPoint.X.IsEqual(maxX)) leftList.Add(p);
                if (beamPoint.X.IsEqual(minX)) rightList.Add(p);
            }
            // The row lists are ordered by CompareColumnX; the two column lists by CompareColumnY
            // and then reversed, so they run opposite to that comparer.
            bottomList.Sort(new CompareColumnX());
            topList.Sort(new CompareColumnX());
            leftList.Sort(new CompareColumnY());
            rightList.Sort(new CompareColumnY());
            leftList.Reverse();
            rightList.Reverse();
            // XNegative returns the maxY row, XPositive the minY row, YPositive the maxX line and
            // YNegative the minX line, matching GetDir; any other value returns null.
            switch (dir)
            {
                case FS.Dir.XNegative:
                    return topList;
                case FS.Dir.XPositive:
                    return bottomList;
                case FS.Dir.YPositive:
                    return leftList;
                case FS.Dir.YNegative:
                    return rightList;
                default:
                    return null;
            }
        }
        #endregion
        #region 输入两柱创建构造柱
        /// <summary>
        /// 依据两柱创建构造柱
        /// </summary>
        /// <param name="column1">起始柱</param>
        /// <param name="column2">终止柱</param>
        /// <param name="orgList">构造柱外包边线柱</param>
        private void CreateByStride(FamilyInstance column1, FamilyInstance column2, List<FamilyInstance> orgList)
        {
            // dict comes from the second picked column's outline, so that column's footprint sets
            // the Min and Max that CreateBeams passes on for this span.
            dict = GetColumnPoint(column2);
            XYZ p1 = column1.GetLocationPoint();
            XYZ p2 = column2.GetLocationPoint();

            FamilyInstance start = null;
            FamilyInstance end = null;
            #region 判断两柱是否符合创建构造柱的要求
            // The pair must share X or Y as judged by IsEqual; otherwise nothing is built and a
            // message is shown.
            if (p1.X.IsEqual(p2.X) || p1.Y.IsEqual(p2.Y))
            {
                #region 给开始和结束柱赋值
                // For a pair on one X line, start is the column with the greater Y, or column1
                // when the Ys are equal; the row case below reassigns start and end by X.
                if (p1.Y.IsLess(p2.Y))
                {
                    start = column2;
                    end = column1;
                }
                else
                {
                    start = column1;
                    end = column2;
                }
                #endregion

                // Edge extremes come from all remaining project columns, not from the two picks,
                // so the pair counts as an edge span only when it lies on an outermost line.
                Dictionary<List<double>, List<double>> coordinates = this.GetColumnCoor(orgList);

                double maxX = coordinates.Keys.First().Max();//X轴上的最大值
                double maxY = coordinates.Values.First().Max();
                double minX = coordinates.Keys.First().Min();//X轴上的最小值
                double minY = coordinates.Values.First().Min();

                #region 选择之所以给出这样的的排列方式，是因为开始点与终止点的方向为XYZ轴的正方向
                // The end flag depends only on where p1 lies on the edge: -1 when p1 is at the
                // start corner, 1 when at the end corner, 0 between; a pair on neither
                // outer line creates nothing.
                if (p1.X.IsEqual(p2.X))
                {
                    // A pair on the maxX line is framed as YPositive and one on the minX line as
                    // YNegative, the same mapping GetSpecialFamilyInstance uses for leftList and
                    // rightList. For example p1 at (maxX, minY) is the lower column, hence end,
                    // and flag 1 lengthens the beams past that end.
                    if (p1.X.IsEqual(maxX))
                    {
                      if (p1.Y.IsEqual(minY))
                      {
                          CreateBeams(start, end, 1, FS.Dir.YPositive);
                      }
                      else if (p1.Y.IsEqual(maxY)) CreateBeams(start, end, -1, FS.Dir.YPositive);
                      else CreateBeams(start, end, 0, FS.Dir.YPositive);
                    }
                    if (p1.X.IsEqual(minX))
                    {
                      if (p1.Y.IsEqual(minY))
                      {
                          CreateBeams(start, end, 1, FS.Dir.YNegative);
                      }
                      else if (p1.Y.IsEqual(maxY)) CreateBeams(start, end, -1, FS.Dir.YNegative);
                      else CreateBeams(start, end, 0, FS.Dir.YNegative);
                    } 
                }

                if (p1.Y.IsEqual(p2.Y))
                {
                    // Start and end are chosen again with IsThan on X; for two points of equal Y
                    // the Y-based choice above always picked column1, so this is what orders a row
                    // pair.
                    if (p1.X.IsThan(p2.X))
                    {
                        start = column2;
                        end = column1;
                    }
                    else
                    {
                        start = column1;
                        end = column2;
                    }

                    // A pair on the maxY row is framed as XNegative and one on the minY row as
                    // XPositive; p1 at minX gives flag -1, so CreateWallBeams lengthens each beam
                    // at its start by LeftDistance, and p1 at maxX gives flag 1.
                    if (p1.Y.IsEqual(maxY))
                    {
                        if (p1.X.IsEqual(minX))
                        {
                            CreateBeams(start, end, -1, FS.Dir.XNegative);
                        }
                        else if (p1.X.IsEqual(maxX)) CreateBeams(start, end, 1, FS.Dir.XNegative);
                        else CreateBeams(start, end, 0, FS.Dir.XNegative);
                    }
                    if (p1.Y.IsEqual(minY))
                    {
                        if (p1.X.IsEqual(minX))
                        {
                            CreateBeams(start, end, -1, FS.Dir.XPositive);
                        }
                        else if (p1.X.IsEqual(maxX)) CreateBeams(start, end, 1, FS.Dir.XPositive);
                        else CreateBeams(start, end, 0, FS.Dir.XPositive);
                    }  
                }
                #endregion
            }
            else MessageBox.Show("所选柱不符合要求！");

            #endregion
        }
        #endregion
        #region 选择轴网方式
        /// <summary>
        /// 返回轴网选择方向
        /// </summary>
        /// <param name="SelectGrid">选择的轴线</param>
        private FS.Dir GetDir(DBG SelectGrid)
        {
            // Vertical grids, those with equal start and end X, add their X to xList; every other
            // grid, including any not parallel to an axis, adds its end Y to yList.
            List<DBG> gridList = wrapper.Doc.GetGrids();
            List<double> xList = new List<double>();
            List<double> yList = new List<double>();

            foreach (DBG item in gridList)
            {
                Curve c = item.Curve;
                if (c.StartPoint().X.IsEqual(c.EndPoint().X))
                {
                    xList.Add(c.StartPoint().X);
                }
                else yList.Add(c.EndPoint().Y);
            }

            Curve curve = SelectGrid.Curve;
            // A horizontal pick on the maxY grid means XNegative and any other horizontal grid
            // XPositive; a non-horizontal pick on the maxX grid means YPositive, otherwise
            // YNegative. So an inner grid counts as the minimum edge: with horizontal grids at Y
            // 0, 6, 12, picking Y 6 gives XPositive and the minY row of columns.
            if (curve.StartPoint().Y.IsEqual(curve.EndPoint().Y))
            {
                if (curve.StartPoint().Y.IsEqual(yList.Max())) return FS.Dir.XNegative;
                return FS.Dir.XPositive;
            }

            if (curve.StartPoint().X.IsEqual(xList.Max())) return FS.Dir.YPositive;
            return FS.Dir.YNegative;


        }
        /// <summary>
        /// 生成截面
        /// </summary>
        /// <param name="list">相关参数</param>
        /// <param name="dir">选择的轴网方向</param>
        private Result CreateSections(List<FamilyInstance> list, FS.Dir dir)
        {
            // With fewer than two edge columns there is no span, and Failed is returned before
            // anything is created.
            if (list.Count < 2) return Result.Failed;
            // The first column's outline fills dict, and those extents are reused for every span
            // along the edge.
            dict = GetColumnPoint(list[0]);
            // Consecutive columns form the spans: the first gets flag -1, the last flag 1 and the
            // rest 0. With four columns the spans (0,1), (1,2), (2,3) get -1, 0, 1; with two
            // columns the single span has i == 0 and gets -1, since that test comes first.
            for (int i = 0; i < list.Count - 1; i++)
            {
                if (i == 0)
                {
                    CreateBeams(list[i], list[i + 1], -1, dir);
                }
                else if (i == (list.Count - 2))
                {
                    CreateBeams(list[i], list[i + 1], 1, dir);
                }
                else
                {
                    CreateBeams(list[i], list[i + 1], 0, dir);
                }
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// 生成构造柱梁和构造柱 n 为标记 控制方向
        /// </summary>
        private void CreateBeams(FamilyInstance f1, FamilyInstance f2, int n, FS.Dir dir)
        {
            // A new helper per span keeps values from the previous span from carrying over;
            // CreateWallBeams and CreateLatiao read this instance, so they must run after GetData
            // fills it.
            this.DataHelper = new WallBeamDataHelper(wrapper, this.wallBeamForm);
            // Spans along X take Max and Min from the Y values of dict, spans along Y from its X
            // values, i.e. the outline's extent across the wall line.
            switch (dir)
            {
                case FS.Dir.XNegative:     //坐标从左至右从小到大
                case FS.Dir.XPositive:     //反X
                    DataHelper.Max = dict.First().Value.Max();//y轴上的最大值
                    DataHelper.Min = dict.First().Value.Min();//y轴上的最小值
                    break;
                case FS.Dir.YNegative:
                case FS.Dir.YPositive:
                    DataHelper.Max = dict.First().Key.Max();//x轴上的最大值
                    DataHelper.Min = dict.First().Key.Min();//x轴上的最小值
                    break;
            }
            // Posts and braces are built only when CreateWallBeams returns true, which it does
            // unless the helper's Count is negative.
            this.DataHelper.GetData(f1, f2, dir);  //由这里保证组件是从左到右的
            if (this.CreateWallBeams(dir, n))
            {
                this.CreateLatiao(dir);
            }
        }
        /// <summary>
        /// 创建构造柱梁 其中n为控制方向
        /// 外部填充2*-1
        /// 内部填充2*1
        /// 中间填充2*0
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="n"></param>
        private bool CreateWallBeams(FS.Dir dir, int n)
        {
            // A negative Count lays no beams, and returning false also keeps CreateLatiao from
            // running for this span.
            if (DataHelper.Count < 0)
            {
                return false;
            }
            Line line = null;
            // The bound is inclusive, so Count + 1 beams are made: with Count 3 and Distance d
            // they sit at base, base + d, base + 2d and base + 3d, where base is StartPoint.Z +
            // LevelHeight.
            for (int i = 0; i <= DataHelper.Count; i++)
            {
                double z = i * DataHelper.Distance + DataHelper.StartPoint.Z + DataHelper.LevelHeight;
                switch (n)
                {
                    // Flag -1 lengthens the beam past its start by LeftDistance, along X by
                    // lowering the start X and along Y by raising the start Y, mirroring flag 1,
                    // which lowers the end Y.
                    case -1:
                        switch (dir)
                        {
                            case FS.Dir.XNegative:  //X轴负方向
                            case FS.Dir.XPositive:  //X轴正方向
                                line = PubMethodR.CreateBound(DataHelper.StartPoint.NewX(DataHelper.StartPoint.X - DataHelper.LeftDistance).NewZ(z), DataHelper.EndPoint.NewZ(z));
                                break;
                            case FS.Dir.YNegative:
                            case FS.Dir.YPositive:
                                line = PubMethodR.CreateBound(DataHelper.StartPoint.NewY(DataHelper.StartPoint.Y + DataHelper.LeftDistance).NewZ(z), DataHelper.EndPoint.NewZ(z));
                                break;
                        }
                        break;
                    // Flag 1 lengthens past the end by RightDistance, toward +X for X spans and
                    // toward −Y for Y spans; flag 0 and any other value keep the line from
                    // StartPoint to EndPoint.
                    case 1:
                        switch (dir)
                        {
                            case FS.Dir.XNegative:
                            case FS.Dir.XPositive:
                                line = PubMethodR.CreateBound(DataHelper.StartPoint.NewZ(z), DataHelper.EndPoint.NewX(DataHelper.EndPoint.X + DataHelper.RightDistance).NewZ(z));
                                break;
                            case FS.Dir.YNegative:
                            case FS.Dir.YPositive:
                                line = PubMethodR.CreateBound(DataHelper.StartPoint.NewZ(z), DataHelper.EndPoint.NewY(DataHelper.EndPoint.Y - DataHelper.RightDistance).NewZ(z));
                                break;
                        }
                        break;
                    case 0:
                    default:
                        line = PubMethodR.CreateBound(DataHelper.StartPoint.NewZ(z), DataHelper.EndPoint.NewZ(z));
                        break;
                }
                // Each beam goes on BaseLevel with BeamSymbol, and its height is carried only by
                // the line's Z.
                FamilyInstance beam = wrapper.DocCreater.NewFamilyInstance(line, DataHelper.BeamSymbol, DataHelper.BaseLevel, StructuralType.Beam);
                // Direction Right or Left turns the beam by plus or minus a quarter turn through
                // SetBendAngle; any other direction leaves it as placed.
                switch (DataHelper.Direction)
                {
                    case FS.LevelTagDir.Right: beam.SetBendAngle(Math.PI / 2);
                        break;
                    case FS.LevelTagDir.Left: beam.SetBendAngle(-Math.PI / 2);
                        break;
                }
                // The beam is stamped as WallBeam both in element data and in beam XData, the same
                // two stamps the top beam gets below.
                beam.SetElementData(DataEnum.elementType, (int)XData.BeamTypeEnum.WallBeam);
                XData.ZentanorBeam.SetBeamXData(beam, XData.BeamTypeEnum.WallBeam);
            }
            // The top beam reuses the plan position of the last beam in the loop and only moves it
            // to the column top, Height above its start; the loop always runs at least once here,
            // so line is never null.
            if (DataHelper.TopBeamFlag)
            {
                line = PubMethodR.CreateBound(line.StartPoint().NewZ(DataHelper.StartPoint.Z + DataHelper.Height), line.EndPoint().NewZ(DataHelper.StartPoint.Z + DataHelper.Height));
                FamilyInstance beam = wrapper.DocCreater.NewFamilyInstance(line, DataHelper.BeamSymbol, DataHelper.BaseLevel, StructuralType.Beam);
                switch (DataHelper.Direction)
                {
                    case FS.LevelTagDir.Right: beam.SetBendAngle(Math.PI / 2);
                        break;
                    case FS.LevelTagDir.Left: beam.SetBendAngle(-Math.PI / 2);
                        break;
                }
                beam.SetElementData(DataEnum.elementType, (int)XData.BeamTypeEnum.WallBeam);
                XData.ZentanorBeam.SetBeamXData(beam, XData.BeamTypeEnum.WallBeam);
            }
            return true;
        }


        /// <summary>
        /// 创建拉条、短柱及构造柱
        /// </summary>
        /// <param name="dir"></param>
        private void CreateLatiao(FS.Dir dir)
        {
            // Both guards return before any element is created, so a span without beams, or asking
            // for no posts, gets no posts, columns or braces.
            if (DataHelper.Count < 0)
            {
                return;
            }
            if (DataHelper.LaTiaoCount == 0)
            {
                return;
            }
            // The span Length is split into LaTiaoCount + 1 equal parts, and post i sits i parts
            // from Point; e.g. Length 3000 with two posts gives len 1000 and posts at 1000 and
            // 2000.
            double len = DataHelper.Length / (DataHelper.LaTiaoCount + 1);
            for (int i = 1; i <= DataHelper.LaTiaoCount; i++)
            {
                XYZ p1 = new XYZ();
                XYZ p2 = new XYZ();
                XYZ l1 = null;
                XYZ r1 = null;
                XYZ r2 = null;
                XYZ l2 = null;
                XYZ l3 = null;
                XYZ r3 = null;
                XYZ f = null;
                switch (dir)
                {
                    case FS.Dir.XNegative: //X轴负方向
                    case FS.Dir.XPositive: //X
                        // Along X, p1 is the post position and p2 the same point moved horLength
                        // toward +X; r1 and l2 lie verLenth before and after p1, r2 and l3 the
                        // same around f, and r3 is Point carried to the span's end X.
                        p1 = DataHelper.Point.NewX(DataHelper.Point.X + i * len);
                        p2 = p1.NewX(p1.X + horLength.ConvertToAPI());
                        // Post segments alternate between p1 for even j and p2 for odd j; f is
                        // where segment j = Count would go, so it is p1 when Count is even and p2
                        // when odd, continuing the alternation above the last beam.
                        f = DataHelper.Count % 2 == 0 ? p1 : p2;
                        l1 = DataHelper.Point;
                        r1 = p1.NewX(p1.X - verLenth.ConvertToAPI());
                        r2 = f.NewX(f.X - verLenth.ConvertToAPI());
                        l2 = p1.NewX(p1.X + verLenth.ConvertToAPI());
                        l3 = f.NewX(f.X + verLenth.ConvertToAPI());
                        r3 = DataHelper.Point.NewX(DataHelper.EndPoint.X);
                        break;
                    case FS.Dir.YNegative:
                    case FS.Dir.YPositive:
                        // Along Y the posts step from Point toward smaller Y, so the offsets are
                        // mirrored: r1 and r2 lie verLenth toward +Y, l2 and l3 toward −Y, with l2
                        // taking p1's Y and f's other coordinates.
                        p1 = DataHelper.Point.NewY(DataHelper.Point.Y - i * len);
                        p2 = p1.NewY(p1.Y + horLength.ConvertToAPI());
                        f = DataHelper.Count % 2 == 0 ? p1 : p2;
                        l1 = DataHelper.Point;
                        r1 = p1.NewY(p1.Y + verLenth.ConvertToAPI());
                        r2 = f.NewY(f.Y + verLenth.ConvertToAPI());
                        l2 = f.NewY(p1.Y - verLenth.ConvertToAPI());
                        l3 = f.NewY(f.Y - verLenth.ConvertToAPI());
                        r3 = DataHelper.Point.NewY(DataHelper.EndPoint.Y);
                        break;
                }
                // One column segment is made per tier, between beam j and beam j + 1; its base
                // offset is built from BaseOffSet plus the tier heights, and its top offset is
                // measured from TopLevel, hence the subtraction of TopLevel.Elevation. With
                // Distance 3000 and j 1 the segment spans the second tier, adjusted by
                // ColumnBaseSet and ColumnTopSet.
                for (int j = 0; j < DataHelper.Count; j++)
                {
                    FamilyInstance c1 = null;
                    if (j % 2 == 0)
                        c1 = wrapper.DocCreater.NewFamilyInstance(p1, DataHelper.CirSteelColumnSymbol, DataHelper.BaseLevel, StructuralType.Column);
                    else c1 = wrapper.DocCreater.NewFamilyInstance(p2, DataHelper.CirSteelColumnSymbol, DataHelper.BaseLevel, StructuralType.Column);
                    c1.SetElementData(DataEnum.elementType, (int)XData.BeamTypeEnum.FourSteelColumn);
                    c1.SetTopLevel(DataHelper.TopLevel.Id);
                    c1.SetBaseOffset(j * DataHelper.Distance + DataHelper.BaseOffSet + DataHelper.LevelHeight + DataHelper.ColumnBaseSet);
                    c1.SetTopOffset((j + 1) * DataHelper.Distance + DataHelper.StartPoint.Z + DataHelper.LevelHeight - DataHelper.TopLevel.Elevation + DataHelper.ColumnTopSet);
                }
                // c2 carries the post on from the topmost beam, Count tiers up, to TopLevel plus
                // ColumnTopSet; its base offset subtracts BaseLevel.Elevation because the height
                // is built from the absolute StartPoint.Z.
                FamilyInstance c2 = wrapper.DocCreater.NewFamilyInstance(f, DataHelper.CirSteelColumnSymbol, DataHelper.BaseLevel, StructuralType.Column);
                c2.SetElementData(DataEnum.elementType, (int)XData.BeamTypeEnum.FourSteelColumn);
                XData.ZentanorBeam.SetBeamXData(c2, XData.BeamTypeEnum.FourSteelColumn);
                c2.SetTopLevel(DataHelper.TopLevel.Id);
                c2.SetBaseOffset(DataHelper.StartPoint.Z + DataHelper.LevelHeight + DataHelper.Distance * DataHelper.Count + DataHelper.ColumnBaseSet - DataHelper.BaseLevel.Elevation);
                c2.SetTopOffset(DataHelper.ColumnTopSet);
                // BBaseCg adds a ColumnSymbol column at p1 in the bottom tier, from the first beam
                // to the second.
                if (DataHelper.BBaseCg)
                {
                    FamilyInstance c3 = wrapper.DocCreater.NewFamilyInstance(p1, DataHelper.ColumnSymbol, DataHelper.BaseLevel, StructuralType.Column);
                    c3.SetElementData(DataEnum.elementType, (int)XData.BeamTypeEnum.Column);
                    XData.ZentanorBeam.SetBeamXData(c3, XData.BeamTypeEnum.Column);
                    c3.SetTopLevel(DataHelper.TopLevel.Id);
                    c3.SetBaseOffset(DataHelper.StartPoint.Z + DataHelper.LevelHeight + DataHelper.ColumnBaseSet - DataHelper.BaseLevel.Elevation);
                    c3.SetTopOffset(DataHelper.Distance + DataHelper.LevelHeight + DataHelper.StartPoint.Z + DataHelper.ColumnTopSet - DataHelper.TopLevel.Elevation);
                }
                // BTopCg adds a ColumnSymbol column at f over the same range as c2.
                if (DataHelper.BTopCg)
                {
                    FamilyInstance c4 = wrapper.DocCreater.NewFamilyInstance(f, DataHelper.ColumnSymbol, DataHelper.BaseLevel, StructuralType.Column);
                    c4.SetElementData(DataEnum.elementType, (int)XData.BeamTypeEnum.Column);
                    XData.ZentanorBeam.SetBeamXData(c4, XData.BeamTypeEnum.Column);
                    c4.SetTopLevel(DataHelper.TopLevel.Id);
                    c4.SetBaseOffset(DataHelper.StartPoint.Z + DataHelper.LevelHeight + DataHelper.Distance * DataHelper.Count + DataHelper.ColumnBaseSet - DataHelper.BaseLevel.Elevation);
                    c4.SetTopOffset(DataHelper.ColumnTopSet);
                }
                // Braces are built only beside the first and last posts, so with a single post
                // both blocks below run for it.
                if (1 == i)
                {
                    if (DataHelper.BBaseLt)
                    {
                        // The bottom brace runs from the span start at the second beam's height
                        // down to r1, just before the post, at the first beam's height; the top
                        // brace runs from the span start at TopLevel height down to r2 at the
                        // topmost beam.
                        Line b1 = PubMethodR.CreateBound(l1.NewZ(DataHelper.StartPoint.Z + DataHelper.LevelHeight + DataHelper.ColumnTopSet + DataHelper.Distance), r1.NewZ(DataHelper.StartPoint.Z + DataHelper.LevelHeight + DataHelper.ColumnBaseSet));
                        FamilyInstance f1 = wrapper.DocCreater.NewFamilyInstance(b1, DataHelper.CirSteelBeamSymbol, DataHelper.BaseLevel, StructuralType.Beam);
                        f1.SetElementData(DataEnum.elementType, (int)XData.BeamTypeEnum.FourSteelBeam);
                        XData.ZentanorBeam.SetBeamXData(f1, XData.BeamTypeEnum.FourSteelBeam);
                    }
                    if (DataHelper.BTopLt)
                    {
                        Line b1 = PubMethodR.CreateBound(l1.NewZ(DataHelper.TopLevel.Elevation + DataHelper.ColumnTopSet), r2.NewZ(DataHelper.Distance * DataHelper.Count + DataHelper.StartPoint.Z + DataHelper.LevelHeight + DataHelper.ColumnBaseSet));
                        FamilyInstance f1 = wrapper.DocCreater.NewFamilyInstance(b1, DataHelper.CirSteelBeamSymbol, DataHelper.BaseLevel, StructuralType.Beam);
                        f1.SetElementData(DataEnum.elementType, (int)XData.BeamTypeEnum.FourSteelBeam);
                        XData.ZentanorBeam.SetBeamXData(f1, XData.BeamTypeEnum.FourSteelBeam);
                    }
                }
                if (i == DataHelper.LaTiaoCount)
                {
                    if (DataHelper.BBaseLt)
                    {
                        // Mirroring the first post, these braces rise from just past the last post
                        // (l2, l3) at the lower height to the span end r3 at the higher one, so
                        // the two ends slope symmetrically.
                        Line b1 = PubMethodR.CreateBound(l2.NewZ(DataHelper.StartPoint.Z + DataHelper.LevelHeight + DataHelper.ColumnBaseSet), r3.NewZ(DataHelper.StartPoint.Z + DataHelper.LevelHeight + DataHelper.ColumnTopSet + DataHelper.Distance));
                        FamilyInstance f1 = wrapper.DocCreater.NewFamilyInstance(b1, DataHelper.CirSteelBeamSymbol, DataHelper.BaseLevel, StructuralType.Beam);
                        f1.SetElementData(DataEnum.elementType, (int)XData.BeamTypeEnum.FourSteelBeam);
                        XData.ZentanorBeam.SetBeamXData(f1, XData.BeamTypeEnum.FourSteelBeam);
                    }
                    if (DataHelper.BTopLt)
                    {
                        Line b1 = PubMethodR.CreateBound(l3.NewZ(DataHelper.Distance * DataHelper.Count + DataHelper.StartPoint.Z + DataHelper.LevelHeight + DataHelper.ColumnBaseSet), r3.NewZ(DataHelper.TopLevel.Elevation + DataHelper.ColumnTopSet));
                        FamilyInstance f1 = wrapper.DocCreater.NewFamilyInstance(b1, DataHelper.CirSteelBeamSymbol, DataHelper.BaseLevel, StructuralType.Beam);
                        f1.SetElementData(DataEnum.elementType, (int)XData.BeamTypeEnum.FourSteelBeam);
                        XData.ZentanorBeam.SetBeamXData(f1, XData.BeamTypeEnum.FourSteelBeam);
                    }
                }
            }
        }

        #endregion

        #region 以下方法意在通过碰撞确定轮廓上的构造柱

        /// <summary>
        /// 通过去构建最小矩阵来获得外边界线点
        /// </summary>
        /// <param name="instance"></param>
        private Dictionary<List<double>, List<double>> GetColumnPoint(FamilyInstance instance)
        {
            // Collects the plan X and Y of each edge's start point after mapping it through the
            // instance's transform, keeping duplicates; callers take only Max and Min of these
            // lists, which gives the footprint's bounding rectangle. The result has the same
            // one-entry shape as GetColumnCoor.
            List<double> xList = new List<double>();
            List<double> yList = new List<double>();
            Dictionary<List<double>, List<double>> coordinates = new Dictionary<List<double>, List<double>>();
            Transform move = instance.GetTransform();

            List<Edge> edge = instance.GetOriginalEdges();
            foreach (var item in edge)
            {
                Curve c = item.AsCurve();
                XYZ sp = move.OfPoint(c.StartPoint());
                XYZ ep = move.OfPoint(c.EndPoint());

                xList.Add(sp.X);
                yList.Add(sp.Y);
            }

            coordinates.Add(xList, yList);
            return coordinates;
        }

        #endregion
    }
}
