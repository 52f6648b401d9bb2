/*
 * Revit helpers for views, levels and polygons. DrivenObject tags a point or curve value with a
 * DrivenTypes kind. ViewInfos re-queries a document's plan and section views on each property
 * read. AdjacentLevelElements gathers the elements DocumentExtend.GetAvailablyElements returns for
 * a level pair, plus room, window and door tags from the lower level's plan view.
 * TopologyPolygonSet stores polygons, merges those that share edges, and ranks or searches them by
 * area and point containment; apart from the neighbouring levels found at construction, derived
 * properties are recomputed on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 驱动点
    /// </summary>
    public class DrivenObject
    {
        public object Value { get; private set; }
        public DrivenTypes DrivenType { get; private set; }
        public DrivenObject(object value, DrivenTypes drivenType)
        {
            Value = value;
            DrivenType = drivenType;
        }
        /// <summary>
        /// The as cast returns null instead of throwing when Value is not an XYZ, so callers must
        /// test the result for null.
        /// </summary>
        public XYZ AsXYZ()
        {
            return Value as XYZ;
        }
        /// <summary>
        /// Likewise yields null when Value is not a Curve.
        /// </summary>
        public Curve AsCurve()
        {
            return Value as Curve;
        }
    }

    /// <summary>
    /// 视图信息集
    /// </summary>
    public class ViewInfos
    {
        /// <summary>
        /// Every property below queries this document afresh on each read; nothing is cached, so
        /// reading one inside a loop repeats the query each time.
        /// </summary>
        private Document doc;
        public ViewInfos(Document doc)
        {
            this.doc = doc;
        }
        public LevelInfos LevelInfo
        {
            get { return LevelExtend.GetLevelInfos(doc); }
        }
        public ViewPlan[] ViewPlans
        {
            get
            {
                // A null result from GetViewPlan becomes an empty array, so callers can loop
                // without a null check.
                List<ViewPlan> viewPlans = ViewExtend.GetViewPlan(doc);
                if (viewPlans == null)
                    return new ViewPlan[] { };
                else
                    return viewPlans.ToArray();
            }
        }
        /// <summary>
        /// Returns the first plan, in GetViewPlan order, whose generating level has the same Id as
        /// level and whose GetViewTypeT equals viewTypeT; plans with no GenLevel are skipped, and
        /// null means no match.
        /// </summary>
        public ViewPlan FindByLevel(Level level, ViewTypeT viewTypeT)
        {
            foreach (ViewPlan viewPlan in ViewPlans)
            {
                if (viewPlan.GenLevel != null && viewPlan.GenLevel.Id == level.Id &&
                    ViewExtend.GetViewTypeT(viewPlan) == viewTypeT)
                {
                    return viewPlan;
                }
            }
            return null;
        }
        /// <summary>
        /// Same search as the overload above, with the view Name also required to equal strViewName
        /// exactly.
        /// </summary>
        public ViewPlan FindByLevel(Level level, ViewTypeT viewTypeT,string strViewName)
        {
            foreach (ViewPlan viewPlan in ViewPlans)
            {
                if (viewPlan.GenLevel != null && viewPlan.GenLevel.Id == level.Id &&
                    ViewExtend.GetViewTypeT(viewPlan) == viewTypeT && viewPlan.Name == strViewName)
                {
                    return viewPlan;
                }
            }
            return null;
        }
        /// <summary>
        /// Wraps each plan in a ViewDisplay at the same index, so the result has the length and
        /// order of ViewPlans.
        /// </summary>
        public ViewDisplay[] ViewPlanDisplays
        {
            get
            {
                ViewPlan[] viewPlans = ViewPlans;
                ViewDisplay[] displays = new ViewDisplay[viewPlans.Length];
                for (int i = 0; i < viewPlans.Length; i++)
                {
                    displays[i] = new ViewDisplay(viewPlans[i]);                    
                }
                return displays;
            }
        }
        /// <summary>
        /// Same one-to-one wrapping as ViewPlanDisplays, using ViewDisplayLevel.
        /// </summary>
        public ViewDisplayLevel[] ViewPlanDisplaysLevel
        {
            get
            {
                ViewPlan[] viewPlans = ViewPlans;
                ViewDisplayLevel[] displays = new ViewDisplayLevel[viewPlans.Length];
                for (int i = 0; i < viewPlans.Length; i++)
                {
                    displays[i] = new ViewDisplayLevel(viewPlans[i]);
                }
                return displays;
            }
        }
        public ViewSection[] ViewSections
        {
            get
            {
                List<ViewSection> viewSections = ViewExtend.GetViewSection(doc);
                if (viewSections == null)
                    return new ViewSection[] { };
                else
                    return viewSections.ToArray();
            }
        }
        public ViewDisplay[] ViewSectionDisplays
        {
            get
            {
                ViewSection[] viewPlans = ViewSections;
                ViewDisplay[] displays = new ViewDisplay[viewPlans.Length];
                for (int i = 0; i < viewPlans.Length; i++)
                {
                    displays[i] = new ViewDisplay(viewPlans[i]);
                }
                return displays;
            }
        }
        /// <summary>
        /// Comes from GetViewPlanSection typed as the View base class; null becomes an empty array
        /// as with the other view lists.
        /// </summary>
        public View[] ViewPlanSections
        {
            get
            {
                List<View> viewSections = ViewExtend.GetViewPlanSection(doc);
                if (viewSections == null)
                    return new View[] { };
                else
                    return viewSections.ToArray();
            }
        }
        public ViewDisplay[] ViewPlanSectionDisplays
        {
            get
            {
                View[] viewPlans = ViewPlanSections;
                ViewDisplay[] displays = new ViewDisplay[viewPlans.Length];
                for (int i = 0; i < viewPlans.Length; i++)
                {
                    displays[i] = new ViewDisplay(viewPlans[i]);
                }
                return displays;
            }
        }
    }

    /// <summary>
    /// 相邻楼层构件集
    /// </summary>
    public class AdjacentLevelElements
    {
        /// <summary>
        /// Treats two Element objects as equal when their Ids match, so Union below de-duplicates
        /// by element id even when the two queries return different instances of the same element.
        /// </summary>
        public class ElementEqualityComparer : IEqualityComparer<Element>
        {
            public bool Equals(Element x, Element y)
            {
                return x.Id == y.Id;
            }

            public int GetHashCode(Element obj)
            {
                return obj.Id.GetHashCode();
            }
        }
        private ExternalDataWrapper wrapper;
        private FloorPlanLevelInfos levelInfos;
        private ViewDisciplineT viewDisciplineT;

        /// <summary>
        /// The neighbouring levels are resolved once here, so PrevLevel and NextLevel keep the
        /// values found at construction.
        /// </summary>
        public AdjacentLevelElements(ExternalDataWrapper wrapper, FloorPlanLevelInfos levelInfos,
            Level baseLevel, Level topLevel, ViewDisciplineT viewDisciplineT)
        {
            this.wrapper = wrapper;
            this.levelInfos = levelInfos;
            this.BaseLevel = baseLevel;
            this.TopLevel = topLevel;
            this.viewDisciplineT = viewDisciplineT;
            InitData();
        }
        private void InitData()
        {
            // If either lookup yields null, the properties built on that level return null,
            // because both Get methods check for null levels.
            PrevLevel = levelInfos.GetPreLevel(BaseLevel);
            NextLevel = levelInfos.GetNextLevel(TopLevel);
        }
        public Level BaseLevel { get; private set; }
        public Level TopLevel { get; private set; }
        public Level PrevLevel { get; private set; }
        public Level NextLevel { get; private set; }

        /// <summary>
        /// Each of these properties runs a fresh document query per read; keep the result when it
        /// is needed more than once.
        /// </summary>
        public FilteredElementCollector PrevBaseLevelElementsCollector{
            get{
                return GetBetweenElementsCollector(PrevLevel,BaseLevel);
            }
        }
        public FilteredElementCollector BaseTopLevelElementsCollector 
        { 
            get{
                return GetBetweenElementsCollector(BaseLevel,TopLevel);
            }
        }
        public FilteredElementCollector TopNextLevelElementsCollector 
        {
            get
            {
                return GetBetweenElementsCollector(TopLevel, NextLevel);
            }        
        }


        public Element[] PreBaseLevelElements
        {
            get
            {
                return GetBetweenElements(PrevLevel,BaseLevel);
            }
        }
        public Element[] BaseTopLevelElements 
        { 
            get{
                return GetBetweenElements(BaseLevel,TopLevel);
            }
        }
        public Element[] TopNextLevelElements 
        {
            get
            {
                return GetBetweenElements(TopLevel, NextLevel);
            }
        
        }


        /// <summary>
        /// Builds the id set from GetAvailablyElements for the level pair, then adds the room,
        /// window and door tags that DocumentExtend.GetElements returns for level1's plan of
        /// levelInfos.ViewTypeT. Returns null when either level is null or the first query yields
        /// nothing, so callers must test for null.
        /// </summary>
        public FilteredElementCollector GetBetweenElementsCollector(Level level1, Level level2)
        {
            if (level1 == null || level2 == null)
            {
                return null;
            }
            List<Element> elementsUp;
            List<Element> elements = DocumentExtend.GetAvailablyElements(wrapper.Doc, level1, level2, 10, -10, viewDisciplineT,out elementsUp);
            // This early return also keeps the id list handed to the FilteredElementCollector
            // constructor non-empty, which that constructor requires.
            if (elements == null || elements.Count <= 0) return null;
            ViewInfos vs = new ViewInfos(wrapper.Doc);
            // Tags come only from the lower level's plan; when no plan matches, view1 is null and
            // is passed on to GetElements as it is.
            ViewPlan view1 = vs.FindByLevel(level1 ,levelInfos.ViewTypeT);

            ElementCategoryFilter roomTagFilter = new ElementCategoryFilter(BuiltInCategory.OST_RoomTags);
            ElementCategoryFilter windowTagFilter = new ElementCategoryFilter(BuiltInCategory.OST_WindowTags);
            ElementCategoryFilter doorTagFilter = new ElementCategoryFilter(BuiltInCategory.OST_DoorTags);

            LogicalOrFilter lofilter = new LogicalOrFilter(new List<ElementFilter>() { roomTagFilter, windowTagFilter, doorTagFilter });

            List<Element> elesView = DocumentExtend.GetElements(wrapper.Doc, view1, lofilter);

            // Union keeps the first element for each Id and preserves order: the between-level
            // elements come first, then any tags not already present.
            elements = (elements.Union( elesView, new ElementEqualityComparer())).ToList();

            return new FilteredElementCollector(wrapper.Doc,elements.ToElementIds());
        }

        /// <summary>
        /// Gathers elements the same way as GetBetweenElementsCollector but returns them as an
        /// array. It then strips reference planes, elements whose category Id equals the literal
        /// below, and wall sweeps whose type name starts with the given prefix; the collector
        /// variant keeps all of these.
        /// </summary>
        public Element[] GetBetweenElements(Level level1, Level level2) 
        {
            if (level1 == null || level2 == null)
            {
                return null;
            }
            List<Element> elementsUp;
            List<Element> elements = DocumentExtend.GetAvailablyElements(wrapper.Doc, level1, level2, 10, -10, viewDisciplineT, out elementsUp);
            if (elements == null || elements.Count <=0 ) return null;
            ViewInfos vs = new ViewInfos(wrapper.Doc);
            ViewPlan view1 = vs.FindByLevel(level1, levelInfos.ViewTypeT);

            ElementCategoryFilter roomTagFilter = new ElementCategoryFilter(BuiltInCategory.OST_RoomTags);
            ElementCategoryFilter windowTagFilter = new ElementCategoryFilter(BuiltInCategory.OST_WindowTags);
            ElementCategoryFilter doorTagFilter = new ElementCategoryFilter(BuiltInCategory.OST_DoorTags);

            LogicalOrFilter lofilter = new LogicalOrFilter(new List<ElementFilter>() { roomTagFilter, windowTagFilter, doorTagFilter });

            List<Element> elesView = DocumentExtend.GetElements(wrapper.Doc, view1, lofilter);

            elements = (elements.Union(elesView, new ElementEqualityComparer())).ToList();

            // Category is tested for null first because some elements have no category.
            elements.RemoveAll(p => p is ReferencePlane || (p.Category != null && p.Category.Id.IntegerValue == -2000530));
            // GetElementType is tested for null before its Name is read, so sweeps without a type
            // stay in the list.
            elements.RemoveAll(p => p is WallSweep && p as WallSweep!=null  && (p as WallSweep).GetElementType() != null &&
                    (p as WallSweep).GetElementType().Name.StartsWith("散水"));
            return elements.ToArray();
        }
    }

    /// <summary>
    /// 拓扑图元多边形集
    /// </summary>
    public class TopologyPolygonSet : IEnumerable<TopologyPolygon>
    {
        /// <summary>
        /// Backing list in insertion order; an Index assigned by Add or AddCheck is the item's
        /// 1-based position at the moment it was added.
        /// </summary>
        private List<TopologyPolygon> _Items;
        public TopologyPolygonSet()
        {
            _Items = new List<TopologyPolygon>();
        }

        /// <summary>
        /// An item with a negative Index is numbered Count + 1, so the third polygon added to a set
        /// of two gets Index 3. A non-negative Index is kept as is, so uniqueness is not enforced,
        /// and duplicate items are accepted here, unlike AddCheck.
        /// </summary>
        public void Add(TopologyPolygon item)
        {
            if (item.Index < 0)
            {
                item.Index = _Items.Count + 1;
            }
            _Items.Add(item);
        }

        /// <summary>
        /// Rejects an item already present by List.Contains, that is by TopologyPolygon's own
        /// equality, and returns false without touching its Index; otherwise acts like Add and
        /// returns true.
        /// </summary>
        public bool AddCheck(TopologyPolygon item)
        {
            if (!_Items.Contains(item))
            {
                if (item.Index < 0)
                {
                    item.Index = _Items.Count + 1;
                }
                _Items.Add(item);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Routes each item through Add, so items keep an existing non-negative Index and
        /// duplicates are allowed.
        /// </summary>
        public void AddRang(IEnumerable<TopologyPolygon> items)
        {
            foreach (TopologyPolygon item in items)
            {
                Add(item);
            }
        }

        public TopologyPolygon[] Polygons
        {
            get
            {
                return _Items.ToArray();
            }
        }

        /// <summary>
        /// Returns a copy sorted by ascending Area, with IsThan and IsEqual deciding order and
        /// ties; _Items itself is not reordered. List.Sort is not stable, so polygons judged equal
        /// in area may come out in any order.
        /// </summary>
        public TopologyPolygon[] PolygonsSortArea 
        { 
            get
            {
                List<TopologyPolygon> items = new List<TopologyPolygon>(_Items);
                items.Sort(
                    delegate(TopologyPolygon x, TopologyPolygon y)
                    {
                        if (x.Area.IsThan(y.Area))
                        {
                            return 1;
                        }
                        else if (x.Area.IsEqual(y.Area))
                        {
                            return 0;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    );
                return items.ToArray();
            }
        }

        public List<Curve[]> ListCurves
        {
            get
            {
                List<Curve[]> curves = new List<Curve[]>();
                foreach (TopologyPolygon polygon in _Items)
                {
                    curves.Add(polygon.Curves);
                }
                return curves;
            }
        }

        /// <summary>
        /// Keyed by IndexString, so Dictionary.Add throws if two polygons share an IndexString.
        /// </summary>
        public Dictionary<string, Curve[]> ListKeyCurves
        {
            get
            {
                Dictionary<string, Curve[]> curves = new Dictionary<string, Curve[]>();
                foreach (TopologyPolygon polygon in _Items)
                {
                    curves.Add(polygon.IndexString, polygon.Curves);
                }
                return curves;
            }
        }

        public List<CurveArray> ListCurveArrays
        {
            get
            {
                List<CurveArray> curves = new List<CurveArray>();
                foreach (TopologyPolygon polygon in _Items)
                {
                    curves.Add(polygon.CurveArray);
                }
                return curves;
            }
        }

        public IEnumerator<TopologyPolygon> GetEnumerator()
        {
            return _Items.GetEnumerator();
        }

        /// <summary>
        /// Lists each distinct edge across all polygons in first-seen order, with ArcEdge equality
        /// decided by List.Contains.
        /// </summary>
        public ArcEdge[] ArcEdges
        {
            get
            {
                List<ArcEdge> arcEdges = new List<ArcEdge>();
                foreach (TopologyPolygon polygon in _Items)
                {
                    foreach (ArcEdge edge in polygon.ArcEdges)
                    {
                        if (!arcEdges.Contains(edge))
                        {
                            arcEdges.Add(edge);
                        }
                    }
                }
                return arcEdges.ToArray();
            }
        }

        /// <summary>
        /// Same walk as ArcEdges, but an edge counts as present when ArcEdgeSet.ContainsUnsigned
        /// finds it, so edges that match under that test are listed once.
        /// </summary>
        public ArcEdge[] ArcEdgesUnsigned
        {
            get
            {
                ArcEdgeSet arcEdges = new ArcEdgeSet();
                foreach (TopologyPolygon polygon in _Items)
                {
                    foreach (ArcEdge edge in polygon.ArcEdges)
                    {
                        if (!arcEdges.ContainsUnsigned(edge))
                        {
                            arcEdges.Add(edge);
                        }
                    }
                }
                return arcEdges.ToArray();
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _Items.GetEnumerator();
        }

        /// <summary>
        /// Returns a new set holding every original polygon plus each merged polygon made below.
        /// Each polygon still in the work list becomes a root. The root grows by merging, in turn,
        /// every other polygon of _Items that neither contains nor is contained by the current
        /// result. Each merged partner leaves the work list, so it never starts a pass of its own.
        /// </summary>
        public TopologyPolygonSet CombinAll()
        {
            TopologyPolygonSet tSet = new TopologyPolygonSet();
            tSet.AddRang(_Items);
            List<TopologyPolygon> polygons = new List<TopologyPolygon>(_Items);
            while (polygons.Count > 0)
            {
                TopologyPolygon rootPolygon = polygons[0];
                polygons.RemoveAt(0);
                // Partners are drawn from all of _Items, not only the work list, and are told
                // apart from the root only by Index, so Index values must be distinct.
                List<TopologyPolygon> otherPolygons = new List<TopologyPolygon>(_Items.Count);
                foreach (TopologyPolygon polygon in _Items)
                {
                    if (polygon.Index != rootPolygon.Index)
                    {
                        otherPolygons.Add(polygon);
                    }
                }
                TopologyPolygon currentpolygon = rootPolygon;
                for (int i = 0; i < otherPolygons.Count; i++)
                {
                    TopologyPolygon polygon2 = otherPolygons[i];
                    if (!currentpolygon.Contains(polygon2)
                        && !polygon2.Contains(currentpolygon)
                        )
                    {
                        ArcEdge[] arcEdges1 = currentpolygon.ArcEdges;
                        ArcEdge[] arcEdges2 = polygon2.ArcEdges;
                        // The edge loop forms a symmetric difference: an edge of polygon2 that
                        // IndexOfUnsigned finds in the set removes the match, and any other edge
                        // is added. For squares A (a1 to a4) and B (b1 to b4) sharing a2 and b4,
                        // the set ends as a1, a3, a4, b1, b2 and b3, the outline of the joined
                        // rectangle.
                        ArcEdgeSet combinSet = new ArcEdgeSet();
                        combinSet.AddRange(arcEdges1);
                        foreach (ArcEdge edge in arcEdges2)
                        {
                            int index = combinSet.IndexOfUnsigned(edge);
                            if (index > -1)
                            {
                                combinSet.RemoveAt(index);
                            }
                            else
                            {
                                combinSet.Add(edge);
                            }
                        }
                        // When Create returns null, currentpolygon stays as it was and polygon2
                        // remains in the work list.
                        TopologyPolygon newPolygon = TopologyPolygon.Create(combinSet);
                        if (newPolygon != null)
                        {
                            currentpolygon = newPolygon;
                            // AddCheck keeps a merged polygon that equals one already in tSet from
                            // being stored twice.
                            tSet.AddCheck(newPolygon);
                            int polygon2Index = polygons.FindIndex(delegate(TopologyPolygon item)
                            {
                                if (item.Index == polygon2.Index)
                                {
                                    return true;
                                }
                                return false;
                            });
                            if (polygon2Index > -1)
                            {
                                polygons.RemoveAt(polygon2Index);
                            }
                        }                        
                    }
                }
            }
            return tSet;
        }

        /// <summary>
        /// If the largest polygon by area contains every other one, returns a new set of only those
        /// inner polygons, without the largest; otherwise, or with one polygon or none, returns
        /// this same instance. For areas 1, 4 and 9, with the 9 containing the other two, the
        /// result holds the 1 and 4 polygons.
        /// </summary>
        public TopologyPolygonSet OnlyTopologyPolygons
        {
            get
            {
                if (_Items.Count <= 1)
                {
                    return this;
                }
                TopologyPolygon[] polygons = PolygonsSortArea;
                List<TopologyPolygon> items = new List<TopologyPolygon>();
                bool flage = true;
                // After the ascending sort the last entry has the greatest area.
                TopologyPolygon root = polygons[polygons.Length - 1];
                for (int i = 0; i < polygons.Length - 1; i++)
                {
                    if (root.Contains(polygons[i]))
                    {
                        items.Add(polygons[i]);
                    }
                    else
                    {
                        flage = false;
                        break;
                    }
                }
                if (!flage)
                {
                    return this;
                }
                TopologyPolygonSet polygonSet = new TopologyPolygonSet();
                polygonSet.AddRang(items);
                return polygonSet;
            }
        }
        /// <summary>
        /// Runs CombinAll on every read and returns the polygon with the greatest Area. Because
        /// IsThanEq accepts equal areas, the last of equally large polygons wins, and an empty set
        /// gives null.
        /// </summary>
        public TopologyPolygon MaxCombinPolygon
        {
            get 
            {
                TopologyPolygonSet polygons = CombinAll();
                double area = double.MinValue;
                TopologyPolygon polygonR = null;
                foreach (TopologyPolygon polygon in polygons)
                {
                    double areaTemp = polygon.Area;
                    if (areaTemp.IsThanEq(area))
                    {
                        area = areaTemp;
                        polygonR = polygon;
                    }
                }
                return polygonR;
            }
        }

        /// <summary>
        /// Same scan over the stored polygons only, without merging.
        /// </summary>
        public TopologyPolygon MaxPolygon
        {
            get
            {
                double area = double.MinValue;
                TopologyPolygon polygonR = null;
                foreach (TopologyPolygon polygon in _Items)
                {
                    double areaTemp = polygon.Area;
                    if (areaTemp.IsThanEq(area))
                    {
                        area = areaTemp;
                        polygonR = polygon;
                    }
                }
                return polygonR;
            }
        }

        /// <summary>
        /// Mirror of MaxPolygon starting from double.MaxValue with IsLessEq, so the last of equally
        /// small polygons wins; null when the set is empty.
        /// </summary>
        public TopologyPolygon MinPolygon
        {
            get
            {
                double area = double.MaxValue;
                TopologyPolygon polygonR = null;
                foreach (TopologyPolygon polygon in _Items)
                {
                    double areaTemp = polygon.Area;
                    if (areaTemp.IsLessEq(area))
                    {
                        area = areaTemp;
                        polygonR = polygon;
                    }
                }
                return polygonR;
            }
        }

        /// <summary>
        /// Collects the polygons whose Contains reports fixPoint inside; Add keeps their existing
        /// non-negative Index.
        /// </summary>
        public TopologyPolygonSet FindAll(XYZ fixPoint)
        {
            TopologyPolygonSet pSet = new TopologyPolygonSet();
            foreach (TopologyPolygon polygon in _Items)
            {
                if (polygon.Contains(fixPoint))
                {
                    pSet.Add(polygon);
                }
            }
            return pSet;
        }

        /// <summary>
        /// Smallest-area polygon containing fixPoint, or null when none contains it.
        /// </summary>
        public TopologyPolygon FindMinPolygon(XYZ fixPoint)
        {
            TopologyPolygonSet pSet = FindAll(fixPoint);
            return pSet.MinPolygon;
        }

        public TopologyPolygon FindMaxPolygon(XYZ fixPoint)
        {
            TopologyPolygonSet pSet = FindAll(fixPoint);
            return pSet.MaxPolygon;
        }

        /// <summary>
        /// Writes two lines per polygon: the ToString text of its edges, then their IndexString
        /// values. It then lists, for each edge from ArcEdgesUnsigned, the polygons
        /// GetPolygonsUnsigned returns for it. Finally it passes the keyed curves and the CombinAll
        /// curves to two GraphicsForm instances and opens the file with Process.Start.
        /// </summary>
        public void PrintTrackInfo(string fileName)
        {
            // A null, empty or whitespace-only name falls back to a fixed text file name.
            if (fileName == null || fileName.Trim().Length <= 0)
            {
                fileName = "C:\\" + "TPolyTrackInfos.txt";
            }
            // The writer is opened with append false, so an existing file is overwritten; the
            // using block closes it before Process.Start opens the file.
            using (System.IO.StreamWriter w = new System.IO.StreamWriter(fileName, false))
            {
                foreach (TopologyPolygon polygon in this)
                {
                    w.Write(polygon.IndexString + "  ");
                    foreach (ArcEdge arc in polygon.ArcEdges)
                    {
                        w.Write(arc.ToString() + " ");                        
                    }
                    w.WriteLine();
                    w.Write(polygon.IndexString + "  ");
                    foreach (ArcEdge arc in polygon.ArcEdges)
                    {
                        w.Write(arc.IndexString + " ");
                    }
                    // Writing a CRLF through WriteLine leaves a blank line between polygon blocks.
                    w.WriteLine("\r\n");
                }
                foreach (ArcEdge arc in ArcEdgesUnsigned)
                {
                    w.Write(arc.IndexStringUnsigned + "  ");
                    foreach (TopologyPolygon polygon in arc.GetPolygonsUnsigned(this))
                    {
                        w.Write(polygon.IndexString + " ");
                    }
                    w.WriteLine();
                }
                w.WriteLine();
            }
            WinForms.GraphicsForm form = new WinForms.GraphicsForm();
            form.DrawCurvies(this.ListKeyCurves);
            new WinForms.GraphicsForm().DrawCurvies(CombinAll().ListCurves);
            System.Diagnostics.Process.Start(fileName);
        }
    }
}
