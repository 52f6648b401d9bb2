/*
 * Reads a structural model XML file and drawing exports in XML form, and turns them into
 * EntityData records for Revit: levels, columns, beams, wall beams, walls and wall columns, plus
 * drawing curves, notes and dimensions. GetEntity must build levels first. GetLevelEntity fills
 * levelHeightList, and every other entity reader turns absolute elevations into offsets by
 * indexing that list with a floor number. The drawing readers work on elements named after DXF
 * entity classes and find their content by position or by key/value pairs in the 扩展数据 children.
 * GetDimensions and GetBeamNoteEntity first derive one XYZ offset per floor, then shift each
 * matched drawing item by the offset of its floor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using System.Xml.Linq;
using ZENTANOR.RevitBaseDll.Extends;
using System.Windows.Forms;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;

namespace ZENTANOR.T3ptToRevit.BusinessDeal
{
    /// <summary>
    /// Holds four file paths and two running lists of numbers; no file is parsed until one of the
    /// public methods runs.
    /// </summary>
    public class TssdDataClass
    {
        /// <summary>
        /// Model XML path read through XmlDoc; the entity readers and GetDimensions depend on it.
        /// </summary>
        private string tsXmlPath;
        /// <summary>
        /// Drawing export path read through DxfDoc; it may be empty, in which case DxfDoc yields
        /// null.
        /// </summary>
        private string tsdxfPath;
        /// <summary>
        /// Path read through BeamDoc, the only source of the 梁 and 次梁 elements used by
        /// GetBeamEntity.
        /// </summary>
        private string beamXmlPath;
        /// <summary>
        /// Beam drawing export path read through BeamDxfDoc for GetBeamNoteEntity; it may be empty.
        /// </summary>
        private string beamDxfPath;
        /// <summary>
        /// Absolute elevations before ConvertToAPI: index 0 is the base of floor 1 and index n is
        /// the top of floor n, so floor k spans entries k-1 and k. Only GetLevelEntity fills it,
        /// and only by appending, so a second GetEntity call adds a second set after the first
        /// while lookups by floor index keep reading the first set.
        /// </summary>
        private List<double> levelHeightList = new List<double>();
        /// <summary>
        /// Collects the base Z of every wall, column and wall-column outline point as those readers
        /// run.
        /// </summary>
        private List<double> zList = new List<double>();

        /// <summary>
        /// Only stores the paths; a missing or bad file surfaces later, when a method first reads
        /// it.
        /// </summary>
        public TssdDataClass(string xmlPath,string dxfPath,string beamXmlPath,string beamDxfPath)
        {
            this.tsXmlPath = xmlPath;
            this.tsdxfPath = dxfPath;
            this.beamXmlPath = beamXmlPath;
            this.beamDxfPath = beamDxfPath;
        }
      /// <summary>
      /// Parses tsXmlPath again on every access and caches nothing, so a reader that touches XmlDoc
      /// several times parses the file several times and always sees its current contents.
      /// </summary>
      private XDocument XmlDoc
        {
            get { return XDocument.Load(tsXmlPath); }
        }

       /// <summary>
       /// Returns null for a null or empty path. GetCurvesAndNotes and GetDimensions call members
       /// on the result directly, so they need a non-empty drawing path.
       /// </summary>
       private XDocument DxfDoc
        {
            get 
            {
                if (string.IsNullOrEmpty(tsdxfPath))
                { return null; }
                return XDocument.Load(tsdxfPath); 
            }
        }
   
       /// <summary>
       /// No caching here either; GetBeamEntity reads this property twice in one expression and so
       /// parses the file twice.
       /// </summary>
       private XDocument BeamDoc
        {
            get { return XDocument.Load(beamXmlPath); }
        }
       /// <summary>
       /// Like DxfDoc, this yields null for an empty path, and GetBeamNoteEntity then dereferences
       /// it right away, so that method needs a beam drawing path.
       /// </summary>
       private XDocument BeamDxfDoc
        {
            get 
            {
                if (string.IsNullOrEmpty(beamDxfPath))
                { return null; }
                return XDocument.Load(beamDxfPath);
            }
        }
       /// <summary>
       /// Entities are appended in the order levels, columns, beams, wall beams, walls, wall
       /// columns, and callers receive them in that order.
       /// </summary>
       public List<EntityData> GetEntity()
       {
           List<EntityData> entityList = new List<EntityData>();
           // Must run before the other readers. It fills levelHeightList, which they index with
           // floorNo-1 and floorNo, and an index past the end of that list throws.
           List<LevelData> levelList = GetLevelEntity();
           
           //插入标高定义
           levelList.ForEach(p => entityList.Add(p));
           List<ColumnData> columnList = GetColumnEntity();
           //插入框柱
           columnList.ForEach(p => entityList.Add(p));

           List<BeamData> beamList = GetBeamEntity();
           //插入普通梁
           beamList.ForEach(p => entityList.Add(p));

           List<BeamData> wallBeamList = GetWallBeamEntity();
           //插入墙梁
           wallBeamList.ForEach(p => entityList.Add(p));

           List<WallData> wallList = GetWallEntity();

           //插入墙
           wallList.ForEach(p => entityList.Add(p));

           List<ColumnData> wallColumnList = GetWallColumnEntity();

           //插入墙柱
           wallColumnList.ForEach(p => entityList.Add(p));

           return entityList;
       }
       /// <summary>
       /// 获取标高实体

       /// </summary>
       /// <returns></returns>
       private List<LevelData> GetLevelEntity()
       {
           // Builds one level at the lowest start elevation found, then one level for each 楼层信息.
           // Every elevation is also appended to levelHeightList.
           List<LevelData> levelList = new List<LevelData>();
           XDocument doc = XmlDoc;
           double startLevelVal = 0;
           List<double> levelValueList = new List<double>();

           // The start elevation is looked up only under the first 自然层 child of the root.
           XElement naturalFloor = doc.Root.Element("自然层");
           IEnumerable<XElement> columnTree = naturalFloor.Descendants("柱");
           IEnumerable<XElement> wallTree = naturalFloor.Descendants("墙");
           IEnumerable<XElement> wallColumnTree = naturalFloor.Descendants("墙柱");
           // Each kind of element adds only the base value of its first element: the Z of the
           // first column's 下坐标, or the 底标高 of the first wall or wall column.
           if (columnTree.Count() > 0)
           {
               XYZ topPoint = columnTree.First().Element("模型").Attribute("下坐标").Value.ToXYZ();
               levelValueList.Add(topPoint.Z);
           }
           if (wallTree.Count() > 0)
           {
               levelValueList.Add(wallTree.First().Element("模型").Attribute("底标高").Value.ToDouble());
           }
           if (wallColumnTree.Count() > 0)
           {
               levelValueList.Add(double.Parse(wallColumnTree.First().Element("模型").Attribute("底标高").Value));
           }
           // If the model has no columns, walls or wall columns, the start elevation stays 0.
           if (levelValueList.Count > 0)
           {
               // Example: first column base Z -50, first wall 底标高 0 and no wall columns give a
               // start elevation of -50.
               startLevelVal = levelValueList.Min();
           }
           // Each 楼层信息 anywhere under the root counts as one floor, in document order, so the
           // number of levels is this count plus one.
           IEnumerable<XElement> floorTree = doc.Root.Descendants("楼层信息");
           List<double> floorHeightList = new List<double>();//默认层高

           List<double> floorDesignDiffList = new List<double>();//层高差
           //遍历实体
           foreach (XElement floor in floorTree)
           {
               floorHeightList.Add(floor.Element("基本").Element("层高").Value.ToDouble());
               // 层高差 is scaled by 1000 here, while 层高 is added exactly as read.
               floorDesignDiffList.Add(floor.Element("基本").Element("层高差").Value.ToDouble()*1000);
           }
           // Level 1 always exists, even when there are no floor records.
           LevelData level1 = new LevelData();
           level1.Elevation = startLevelVal.ConvertToAPI();
           level1.FloorNo = 1;
           this.levelHeightList.Add(startLevelVal);
           level1.Name = "1层";
           levelList.Add(level1);
           for (int i = 0; i < floorHeightList.Count; i++)
           {
               // Running sum of floor heights. Example: start 0 and heights 3000, 3000, 3600 give
               // 3000, 6000 and 9600 for levels 2, 3 and 4.
               double curLevelValue = floorHeightList.Take(i + 1).Sum() + startLevelVal;
               if (i == floorHeightList.Count - 1)
               {
                   // Only the last floor adds its 层高差. With a difference of 0.3 in the example
                   // above, level 4 becomes 9600 + 300 = 9900, and earlier differences never shift
                   // any level.
                   curLevelValue = floorHeightList.Take(i + 1).Sum() + floorDesignDiffList[i] + startLevelVal;
               }
               LevelData level = new LevelData();
               this.levelHeightList.Add(curLevelValue);
               // Floor i+1 ends at level i+2, so level numbers and levelHeightList indices stay
               // one apart.
               level.FloorNo = i + 2;
               level.Elevation = curLevelValue.ConvertToAPI();
               level.Name = (i + 2) + "层";
               levelList.Add(level);
           }
           return levelList;
       }
       /// <summary>
       /// 获取墙实体
       /// </summary>
       /// <returns></returns>
       private List<WallData> GetWallEntity()
       {
           // One WallData per 墙 element in the document. Unlike the column readers, it does not
           // de-duplicate by ID.
           List<WallData> wallList = new List<WallData>();
           // The document is parsed afresh here through XmlDoc, not shared with GetLevelEntity.
           IEnumerable<XElement> wallTree = XmlDoc.Descendants("墙");
           //遍历实体
           foreach (XElement wall in wallTree)
           {
               XElement model = wall.Element("模型");
               // Both elevations are read through ToInt and then held as double.
               double endLevel = model.Attribute("顶标高").Value.ToInt();
               double startLevel = model.Attribute("底标高").Value.ToInt();
               // The centerline keeps its X and Y but takes the base elevation as Z, so the curve
               // lies at the bottom of the wall.
               XYZ locationStartPointWithoutLevel = model.Element("中心线").Attribute("起点").Value.ToXYZ().NewZ(startLevel);
               XYZ locationEndPointWithoutLevel = model.Element("中心线").Attribute("终点").Value.ToXYZ().NewZ(startLevel);
               zList.Add(locationStartPointWithoutLevel.Z);
               double width = Convert.ToDouble(model.Element("截面").Attribute("底厚").Value);
               double height = Convert.ToDouble(model.Element("截面").Attribute("顶厚").Value);
               // The floor number is 1-based and has to lie between 1 and the number of floors,
               // because both levelHeightList[floorNo-1] and levelHeightList[floorNo] are read.
               int floorNo = model.Attribute("层号").Value.ToInt();
               //获取构件Id
               string iD = wall.Element("公共属性").Attribute("ID号").Value;
               // Example: levels 0, 3000, 6000 and floor 2 with base 3000 and top 5800 give a base
               // offset of 0, a top offset of 5800 - 6000 = -200 and a height of 2800.
               double topOffset = endLevel - this.levelHeightList[floorNo];
               double baseOffset = startLevel - this.levelHeightList[floorNo - 1];
               //定义墙的位置曲线
               CurveData curveData = new CurveData();
               curveData.StartPoint = locationStartPointWithoutLevel.ConvertToAPI();
               curveData.EndPoint = locationEndPointWithoutLevel.ConvertToAPI();
               // The bulge travels with the endpoints into CreateCurve, so a nonzero value yields
               // a curved centerline.
               curveData.Bulge = Convert.ToDouble(model.Element("中心线").Attribute("凸度").Value);
               //定义墙
               WallData wallData = new WallData();
               wallData.ID = iD;
               wallData.LocationCurve = curveData.CreateCurve();
               wallData.FloorNo = floorNo;
               // Width comes from 底厚 and, unlike the offsets and the height, is stored without
               // ConvertToAPI.
               wallData.Width = width;
               wallData.BaseOffset = baseOffset.ConvertToAPI();
               wallData.TopOffset = topOffset.ConvertToAPI();
               wallData.Height = (endLevel - startLevel).ConvertToAPI();
               wallList.Add(wallData);
           }
           return wallList;
       }
       /// <summary>
       /// 柱实体
       /// </summary>
       /// <returns></returns>
       private List<ColumnData> GetColumnEntity()
       {
           // One ColumnData per 柱, skipping repeats of an ID within the current floor run. Each
           // column is placed at its bottom point with offsets from the floor's levels.
           List<ColumnData> pillarList = new List<ColumnData>();
           //楼层及缓存集合
           List<string> idList = new List<string>();
           List<int> floorList = new List<int>();
           IEnumerable<XElement> priPillarTree=XmlDoc.Descendants("柱");
           
           foreach(XElement priPillar in priPillarTree)
           {
               string iD = priPillar.Element("公共属性").Attribute("ID号").Value;
               // The column's grandparent must be the floor element that carries 楼层信息/基本/层号;
               // another nesting makes the lookup below throw.
               XElement floor=priPillar.Parent.Parent;

               int floorNo = floor.Element("楼层信息").Element("基本").Element("层号").Value.ToInt();
                if (!floorList.Contains(floorNo))
                {
                    floorList.Add(floorNo);
                    idList.Clear();
                }
         
               if (!idList.Contains(iD))
               {
                   idList.Add(iD);
                   //获取框柱模型
                   XElement model=priPillar.Element("模型");
                   // Bottom and top points are absolute; only their Z values feed the offsets.
                   XYZ startPoint=model.Attribute("下坐标").Value.ToXYZ();
                   XYZ endPoint=model.Attribute("上坐标").Value.ToXYZ();
                   double angle = model.Attribute("转角").Value.ToDouble();
                   zList.Add(startPoint.Z);
                   //定义柱的偏移
                   double baseOffset = startPoint.Z - this.levelHeightList[floorNo - 1];
                   double topOffset = endPoint.Z - this.levelHeightList[floorNo];
                   //定义柱
                   ColumnData pillarData = new ColumnData();
                   pillarData.TypeId = EntityType.COLUMN;
                   pillarData.ID = iD;
                   // The location point keeps the bottom Z of the source, while the offsets are
                   // relative to the floor's levels.
                   pillarData.LocationPoint = startPoint.ConvertToAPI();
                   // The 转角 value is passed on as read, with no conversion.
                   pillarData.Rotation = angle;
                   pillarData.FloorNo = floorNo;
                   pillarData.BaseOffset = baseOffset.ConvertToAPI();
                   pillarData.TopOffSet = topOffset.ConvertToAPI();
                   // The material text and the 截面 element are handed to PkpmDataProcess, which
                   // maps them to the material name and section shape.
                   pillarData.Material = PkpmDataProcess.MaterialMapping(model.Element("截面").Attribute("材料").Value);
                   pillarData.Section = PkpmDataProcess.GetSectionByNode(null, model.Element("截面"));
                   pillarList.Add(pillarData);
               }
           }
           return pillarList;
       }
       /// <summary>
       /// 获取普通梁实体
       /// </summary>
       /// <returns></returns>
       private List<BeamData> GetBeamEntity()
       {
           // One BeamData per 梁段 of every 梁跨 of each distinct 梁 or 次梁. Each piece records its span
           // and segment position so the pieces can be related again later.
           List<BeamData> beamList = new List<BeamData>();
           // Ordinary beams come first, then all 次梁, each group in document order.
           IEnumerable<XElement> beamTree = BeamDoc.Descendants("梁").Concat(BeamDoc.Descendants("次梁"));
           // Never cleared, so an ID is taken once across the whole file, unlike the per-floor
           // reset in the column readers.
           List<string> idList = new List<string>();

           //遍历实体
           foreach (XElement beam in beamTree)
           {
               string iD = beam.Element("公共属性").Attribute("ID号").Value;
               if (!idList.Contains(iD))
               {
                   idList.Add(iD);
                   //梁线段
                   IEnumerable<XElement> beams=beam.Elements("梁跨");
                   int strideNo = 0;
                   
                   // Counts are taken before the loops, so every segment of a beam carries the
                   // same total span count.
                   int strideCount = beams.Count();
                   foreach (XElement stride in beams)
                   {                       
                       // Numbering is 1-based. A beam with two spans of three and one segments
                       // yields stride/segment pairs 1/1, 1/2, 1/3 and 2/1, with BeamStrideCount
                       // 2.
                       ++strideNo;
                       int segNo = 0;
   
                       IEnumerable<XElement> segs = stride.Elements("梁段");
                       int segCount = segs.Count();
                       foreach (XElement strideSeg in segs)
                       {
                           ++segNo;
                           XElement model = strideSeg.Element("模型");
                           // Only 左层号 decides the floor and the base level.
                           int floorNo = model.Attribute("左层号").Value.ToInt();
                           int toFloorNo = model.Attribute("右层号").Value.ToInt();
                           double elevation = model.Attribute("顶标高").Value.ToDouble();//梁顶标高
                           double bulge = model.Element("中心线").Attribute("凸度").Value.ToDouble();
                           #region
                           
                           XYZ startWithoutLevel = new XYZ();
                           XYZ endWithoutLevel = new XYZ();
                           // Edge points are converted before the midpoint is taken, so the
                           // centerline comes out already converted.
                           XYZ leftStart = model.Element("左边线").Attribute("起点").Value.ToXYZ().ConvertToAPI();
                           XYZ leftEnd = model.Element("左边线").Attribute("终点").Value.ToXYZ().ConvertToAPI();
                           XYZ rightStart = model.Element("右边线").Attribute("起点").Value.ToXYZ().ConvertToAPI();
                           XYZ rightEnd = model.Element("右边线").Attribute("终点").Value.ToXYZ().ConvertToAPI();
                           // The centerline runs through the midpoints of the two edge lines.
                           // Example: edge starts (0,0) and (0,300) give a center start of
                           // (0,150).
                           startWithoutLevel = leftStart.MiddlePoint(rightStart);
                           endWithoutLevel = leftEnd.MiddlePoint(rightEnd);
                           // The top elevation minus the floor's base level, converted. Example:
                           // top 2950 on a floor whose base is 0 gives 2950 before conversion.
                           double offset = (elevation - this.levelHeightList[floorNo - 1]).ConvertToAPI();
                           #endregion
                           //定义梁的位置曲线
                           CurveData curveData = new CurveData();
                           // Both ends are pinned to the floor's base level; the real height is
                           // carried only by the offsets.
                           curveData.StartPoint = startWithoutLevel.NewZ(this.levelHeightList[floorNo - 1].ConvertToAPI());
                           curveData.EndPoint = endWithoutLevel.NewZ(this.levelHeightList[floorNo - 1].ConvertToAPI());
                           curveData.Bulge = bulge;
                           //定义梁
                           BeamData beamData = new BeamData();               
                           beamData.Material =PkpmDataProcess.MaterialMapping(model.Element("截面").Attribute("材料").Value); 
                           beamData.Section=PkpmDataProcess.GetSectionByNode(null, model.Element("截面"));
                           beamData.FloorNo = floorNo;
                           beamData.ID = iD;
                           // Equal start and end offsets keep every segment level along its
                           // length.
                           beamData.StartOffset = offset;
                           beamData.EndOffset = offset;
                           beamData.LocationCurve = curveData.CreateCurve();
                           beamData.BeamSegmentCount = segCount;
                           beamData.BeamStrideCount=strideCount;
                           beamData.BeamSegmentNo = segNo;
                           beamData.BeamStrideNo=strideNo;
                           beamList.Add(beamData);
                       }
                   }
               }
           }
           return beamList;
       }
       /// <summary>
       /// 获取墙柱实体
       /// </summary>
       /// <returns></returns>
       private List<ColumnData> GetWallColumnEntity()
       {
           // One ColumnData per distinct wall column in each floor run. Its outline is rebuilt as
           // a closed loop of line or arc segments placed relative to the first outline point.
           List<ColumnData> pillarList = new List<ColumnData>();
           IEnumerable<XElement> wallPillarTree = XmlDoc.Descendants("墙柱");
           // Same de-duplication as GetColumnEntity: the ID list resets only when a floor number
           // is seen for the first time.
           List<string> idList = new List<string>();
           List<int> floorList = new List<int>();
           //遍历实体
           foreach (XElement wallPillar in wallPillarTree)
           {

               string iD = wallPillar.Element("公共属性").Attribute("ID号").Value;
               int floorNo = wallPillar.Parent.Parent.Element("楼层信息").Element("基本").Element("层号").Value.ToInt();
               if (!floorList.Contains(floorNo))
               {
                   floorList.Add(floorNo);
                   idList.Clear();
               }  
               if (!idList.Contains(iD))
               {
                   idList.Add(iD);
                   //墙柱
                   double endLevel = double.Parse(wallPillar.Element("模型").Attribute("顶标高").Value);
                   double startLevel = double.Parse(wallPillar.Element("模型").Attribute("底标高").Value);
                   double baseOffset = startLevel - this.levelHeightList[floorNo - 1];
                   // Example: levels 0, 3000 and floor 1 with 底标高 0 and 顶标高 2900 give a base
                   // offset of 0, a top offset of -100 and a height of 2900.
                   double topOffset = endLevel - this.levelHeightList[floorNo];
                   // The outline needs at least one 外框 element, because points[0] and Last() are
                   // read below.
                   IEnumerable<XElement> querys = wallPillar.Descendants("外框");
                   List<Curve> curves = new List<Curve>();
                   List<XYZ> points2D = new List<XYZ>();
                   List<double> bulges = new List<double>();
                   List<XYZ> points = new List<XYZ>();
                   List<XYZ> reviseTostartPoints3D = new List<XYZ>();
                   foreach (XElement query in querys)
                   {
                       // Every outline vertex is forced to the base elevation, so all points share
                       // one Z.
                       XYZ orignPoint3D = query.Attribute("起点").Value.ToXYZ().NewZ(startLevel);
                       reviseTostartPoints3D.Add(orignPoint3D);//保留原始点避免数据丢失
                       zList.Add(orignPoint3D.Z);
                       // points holds converted copies; reviseTostartPoints3D keeps the
                       // unconverted ones.
                       points.Add(orignPoint3D.ConvertToAPI());
                       double bulge = double.Parse(query.Attribute("凸度").Value);
                       bulges.Add(bulge);
                   }
                   
                   // Each point is made relative to the first vertex, which becomes the origin.
                   // Since all Z values are equal, every relative point has Z 0.
                   foreach (XYZ p in points)
                   {
                       points2D.Add(p - points[0]);
                   }
                       
                       // bulges[i] belongs to the segment that starts at vertex i.
                       for (int i = 0; i < points2D.Count - 1; i++)
                   {
                       XYZPair pair = new XYZPair(points2D[i], points2D[i + 1]);
                       Curve curveSeg = pair.NewCurve(bulges[i]);
                       curves.Add(curveSeg);
                   }
                   // The closing segment from the last vertex back to the first uses the last
                   // bulge. Example: vertices A, B, C give A-B, B-C and C-A with bulges 0, 1 and
                   // 2.
                   XYZPair pairEnd = new XYZPair(points2D.Last(), points2D.First());
                   curves.Add(pairEnd.NewCurve(bulges.Last()));
                   ColumnData pillarData = new ColumnData();
                   pillarData.TypeId = EntityType.WALLCOLUMN;
                   pillarData.FloorNo = floorNo;
                   pillarData.ID = iD;
                   pillarData.BaseOffset = baseOffset.ConvertToAPI();
                   pillarData.TopOffSet = topOffset.ConvertToAPI();
                   // PointList holds the absolute, unconverted vertices, while CurveList is
                   // relative and converted; consumers must not mix them.
                   pillarData.PointList = reviseTostartPoints3D;
                   pillarData.CurveList = curves;
                   pillarData.Height = (endLevel - startLevel).ConvertToAPI();
                   // The location is the converted first vertex at the converted base elevation,
                   // the point that the relative curves hang from.
                   pillarData.LocationPoint = points[0].NewZ(startLevel.ConvertToAPI());
                   pillarList.Add(pillarData);
               }
           }
           return pillarList;
       }

       /// <summary>
       /// 获取墙梁实体
       /// </summary>
       /// <returns></returns>
       private List<BeamData> GetWallBeamEntity()
       {
           // One BeamData per 墙梁, always with a rectangular section of 截面宽 × 截面高 and the fixed
           // material "混凝土".
           List<BeamData> beamList = new List<BeamData>();
           // Every 墙梁 in the document, with no de-duplication by ID.
           IEnumerable<XElement> wallBeamTree = XmlDoc.Descendants("墙梁");

           //遍历实体
           foreach (XElement wallBeam in wallBeamTree)
           {
               //墙所在楼层信息元素
               XElement floor = wallBeam.Parent.Parent;
               //层高
               double floorHeight = floor.Element("楼层信息").Element("基本").Element("层高").Value.ToInt();
               string iD = wallBeam.Element("公共属性").Attribute("ID号").Value;
               XYZ startWithoutLevel = wallBeam.Element("模型").Attribute("起点").Value.ToXYZ();//起点
               XYZ endWithoutLevel = wallBeam.Element("模型").Attribute("终点").Value.ToXYZ();//终点
               double bulge=wallBeam.Element("模型").Attribute("凸度").Value.ToDouble();
               double sectionWidth = wallBeam.Element("模型").Attribute("截面宽").Value.ToDouble();//截面宽
               double sectionHeight = wallBeam.Element("模型").Attribute("截面高").Value.ToDouble();//截面高
               int floorNo=wallBeam.Element("模型").Attribute("层号").Value.ToInt();//层号
               // Takes the value of whatever attribute comes last on 模型, so the attribute order in
               // the file decides which value is used as the end height.
               double endZ=wallBeam.Element("模型").LastAttribute.Value.ToDouble();//终点高
               // The floor is 1-based; a 层号 of 0 or one beyond the list makes this index throw.
               double startZ = this.levelHeightList[floorNo - 1];//起点高
               // Example: end height 2800 on a floor whose base is 0 gives an offset of 2800
               // before conversion.
               double offset=(endZ-startZ).ConvertToAPI();
               // The order matters for the rectangular section: width first, then height.
               List<double> sectionListTF = new List<double>();
               sectionListTF.Add(sectionWidth);
               sectionListTF.Add(sectionHeight);
               Section section=new Section()
               {
                   TypeId=SectionEnum.RECT,
                   SectionSteel=sectionListTF
               };
               //定义梁的位置曲线
               CurveData curveData = new CurveData();
               // Both ends are set to the floor's base level; the height comes only from the
               // offset.
               curveData.StartPoint = startWithoutLevel.NewZ(startZ).ConvertToAPI();
               curveData.EndPoint = endWithoutLevel.NewZ(startZ).ConvertToAPI();
               //定义梁
               BeamData beamData = new BeamData();
               beamData.TypeId = EntityType.QJBEAM;
               beamData.ID = iD;
               beamData.LocationCurve = curveData.CreateCurve();
               beamData.Material = "混凝土";
               beamData.Section = section;
               beamData.FloorNo = floorNo;
               beamData.StartOffset = offset;
               beamData.EndOffset = offset;
               beamList.Add(beamData);
           }
           return beamList;
       }

       private List<EntityData> GetFloorEntity()
       {
           return new List<EntityData>();
       }

       /// <summary>
       /// 获取所有的文字、曲线
       /// </summary>
       /// <returns></returns>
       public Dictionary<string,List<EntityData>> GetCurvesAndNotes()
       {
           //桩标注比例
           double pillarScale = 1.0;
           // One name is recorded per entity, so it holds duplicates; they are collapsed when the
           // result dictionary is built.
           List<string> layerNameList = new List<string>();
           List<EntityData> dxfEntityList = new List<EntityData>();

           // Selects every block reference named TS_CTAB; the block contents below are placed
           // through its insertion point and scale.
           IEnumerable<XElement> tsRefTree = DxfDoc.Descendants("AcDbBlockReference").Where(p => p.Element("块名").Value == "TS_CTAB");
           // Elements() flattens the 扩展数据 children of all matched references, so this takes the
           // second child overall, and it throws when there are fewer than two.
           string tableName = tsRefTree.Elements("扩展数据").Elements().ElementAt(1).Attribute("value").Value;
           // Only the first reference's 比例 is used, read as "x,y,z" text.
           string[] scale = tsRefTree.Elements("比例").ElementAt(0).Value.Split(',');
           XYZ basicPoint = tsRefTree.Elements("插入点").ElementAt(0).Value.ToXYZ().ConvertToAPI();
           double scaleFacX = scale[0].ToDouble();
           double scaleFacY = scale[1].ToDouble();
           double scaleFacZ = scale[2].ToDouble();
           //定义块定义部分tree
           IEnumerable<XElement> bkDefTree = DxfDoc.Descendants("BlockRecord").Where(p => p.Element("名字").Value == "TS_CTAB");
           IEnumerable<XElement> cricles = bkDefTree.Descendants("AcDbCircle");
           //遍历中的每个圆
           foreach (XElement circle in cricles)
           {
               //定义中线曲线及左右边线
               List<Curve> curveCenter = new List<Curve>();
               List<Curve> slewCurves = new List<Curve>();
               string layer = tableName;
               layerNameList.Add(layer);
               // Center and radius are in block coordinates and are transformed below.
               XYZ circleCenter = circle.Element("中心").Value.ToXYZ();
               double radius = circle.Element("半径").Value.ToDouble();
               // A point one radius to +X of the center, used to measure the radius after the
               // transform.
               XYZ x = circleCenter.NewX(circleCenter.X + radius);
               //中线曲线构造 = 圆弧
               XYZ pointXReviseUcs = x.NewZ(x.Z * scaleFacZ).NewY(x.Y * scaleFacY).NewX(x.X * scaleFacX).ConvertToAPI().ConvertToPoint(basicPoint);
               XYZ centerPoint = circleCenter.NewZ(circleCenter.Z * scaleFacZ).NewY(circleCenter.Y * scaleFacY).NewX(circleCenter.X * scaleFacX).ConvertToAPI().ConvertToPoint(basicPoint);
           
               // The radius is measured after the transform, so it follows the X scale and ignores
               // the Y scale. Example: radius 5 with X scale 2 measures as the transform of 10.
               double radiusRevise = pointXReviseUcs.CreateBound(centerPoint).Length;
               // A full circle is drawn as an arc from 0 to 2π in the XY plane.
               Curve circleCurve = centerPoint.NewArc(radiusRevise, 0, Math.PI * 2D, XYZ.BasisX, XYZ.BasisY);
           
               curveCenter.Add(circleCurve);
               CurveData centerCurveData = new CurveData();
               centerCurveData.Name = layer;
               centerCurveData.ThinCurveList = curveCenter;
               dxfEntityList.Add(centerCurveData);
           }
           #region
           // Each line becomes one straight curve through the same scale-and-place transform as
           // the circles.
           IEnumerable<XElement> lines = bkDefTree.Descendants("AcDbLine");
           //遍历中的每个线
           foreach (XElement line in lines)
           {
               //定义中线曲线及左右边线
               List<Curve> curveCenter = new List<Curve>();
               List<Curve> slewCurves = new List<Curve>();
               string layer = tableName;
               layerNameList.Add(layer);
               XYZ originPoint = line.Element("起点").Value.ToXYZ();
               XYZ endPoint = line.Element("终点").Value.ToXYZ();
               XYZ pointXReviseUcs = originPoint.NewZ(originPoint.Z * scaleFacZ).NewY(originPoint.Y * scaleFacY).NewX(originPoint.X * scaleFacX).ConvertToAPI().ConvertToPoint(basicPoint);
               XYZ pointYReviseUcs = endPoint.NewZ(endPoint.Z * scaleFacZ).NewY(endPoint.Y * scaleFacY).NewX(endPoint.X * scaleFacX).ConvertToAPI().ConvertToPoint(basicPoint);
               Curve lineCurve = pointXReviseUcs.CreateBound(pointYReviseUcs);
               curveCenter.Add(lineCurve);
               CurveData centerCurveData = new CurveData();
               centerCurveData.Name = layer;
               centerCurveData.ThinCurveList = curveCenter;
               dxfEntityList.Add(centerCurveData);

           }
           #endregion
           #region//CAD polyline
           // Polylines on layer REIN fill WideCurveList; all others fill ThinCurveList. Both are
           // named tableName.
           IEnumerable<XElement> polyLines = bkDefTree.Descendants("AcDbPolyline");
           foreach (XElement polyLine in polyLines)
           {
               List<Curve> curveCenter = new List<Curve>();
               List<Curve> slewCurves = new List<Curve>();
               CurveData polyLineCurveData = new CurveData();
               if (polyLine.Element("图层") != null && polyLine.Element("图层").Value == "REIN")
               {
                   string layerPoly = tableName;
                   layerNameList.Add(layerPoly);
                   polyLineCurveData.Name = layerPoly;
               
                   List<XYZ> xyzList = new List<XYZ>();
                   IEnumerable<XElement> coorHeadTree = polyLine.Descendants("坐标");
                   // Points are scaled and converted as they are read; ConvertToPoint with the
                   // insertion point is applied only when each segment is built.
                   coorHeadTree.ToList().ForEach(xelement => xyzList.Add(xelement.Value.ToXYZ().NewZ(xelement.Value.ToXYZ().Z * scaleFacZ).NewY(xelement.Value.ToXYZ().Y * scaleFacY).NewX(xelement.Value.ToXYZ().X * scaleFacX).ConvertToAPI()));
                   // Only the value "是" marks the polyline as closed.
                   string isPolyLineClosed = polyLine.Element("闭合").Value;
               
                   List<double> bulgeList = new List<double>();
                   // bulgeList[i] belongs to the segment from point i to point i+1. An open
                   // polyline needs at least count-1 bulges and a closed one needs count, or
                   // indexing throws.
                   polyLine.Descendants("凸度").ToList().ForEach(p => bulgeList.Add(double.Parse(p.Value)));
                   for (int i = 0; i < xyzList.Count - 1; i++)
                   {
                       XYZPair pairArc = new XYZPair(xyzList[i].ConvertToPoint(basicPoint), xyzList[i + 1].ConvertToPoint(basicPoint));
                       Curve curveSegArc = pairArc.NewCurve(bulgeList[i]);
                       slewCurves.Add(curveSegArc);
                   }
                   // Example: four closed points give segments 0-1, 1-2, 2-3 with bulges 0 to 2,
                   // plus the closing 3-0 with bulge 3.
                   if (isPolyLineClosed == "是")
                   {
                       XYZPair pairEnd = new XYZPair(xyzList[xyzList.Count - 1].ConvertToPoint(basicPoint), xyzList[0].ConvertToPoint(basicPoint));
                       slewCurves.Add(pairEnd.NewCurve(bulgeList[bulgeList.Count - 1]));
                   }
                   polyLineCurveData.WideCurveList = slewCurves;

               }
               else
               {
                   // Same construction as the REIN branch; only the target list differs.
                   string layerPoly = tableName;
                   layerNameList.Add(layerPoly);
                   polyLineCurveData.Name = layerPoly;
                   List<XYZ> xyzList = new List<XYZ>();

                   IEnumerable<XElement> coorHeadTree = polyLine.Descendants("坐标");
                   coorHeadTree.ToList().ForEach(xelement => xyzList.Add(xelement.Value.ToXYZ().NewZ(xelement.Value.ToXYZ().Z * scaleFacZ).NewY(xelement.Value.ToXYZ().Y * scaleFacY).NewX(xelement.Value.ToXYZ().X * scaleFacX).ConvertToAPI()));
                   string isPolyLineClosed = polyLine.Element("闭合").Value;

                   List<double> bulgeList = new List<double>();
                   polyLine.Descendants("凸度").ToList().ForEach(p => bulgeList.Add(double.Parse(p.Value)));
                   for (int i = 0; i < xyzList.Count - 1; i++)
                   {
                       XYZPair pairArc = new XYZPair(xyzList[i].ConvertToPoint(basicPoint), xyzList[i + 1].ConvertToPoint(basicPoint));
                       Curve curveSegArc = pairArc.NewCurve(bulgeList[i]);
                       curveCenter.Add(curveSegArc);
                   }
                   if (isPolyLineClosed == "是")
                   {
                       XYZPair pairEnd = new XYZPair(xyzList[xyzList.Count - 1].ConvertToPoint(basicPoint), xyzList[0].ConvertToPoint(basicPoint));
                       curveCenter.Add(pairEnd.NewCurve(bulgeList[bulgeList.Count - 1]));

                   }
                   polyLineCurveData.ThinCurveList = curveCenter;
               
               }
               dxfEntityList.Add(polyLineCurveData);
           }
           #endregion
           #region
           // Single-line texts from the block become notes at the transformed position, carrying
           // their rotation and 宽高比.
           IEnumerable<XElement> texts = bkDefTree.Descendants("AcDbText");
           //遍历中的每一个字符串
           foreach (XElement textOne in texts)
           {
               //定义一个注写对象text
               string layer = tableName;
               layerNameList.Add(layer);
            //单行文字数据定义

               NoteData noteData = new NoteData();
               noteData.Name = layer;
               XYZ posValue = textOne.Element("位置").Value.ToXYZ();
               noteData.Origon = posValue.NewZ(posValue.Z * scaleFacZ).NewY(posValue.Y * scaleFacY).NewX(posValue.X * scaleFacX).ConvertToAPI().ConvertToPoint(basicPoint);
               noteData.Text = textOne.Element("文字").Value;
               noteData.Rotation = textOne.Element("转角").Value.ToDouble();
               // Scale is taken from 宽高比.
               noteData.Scale = textOne.Element("宽高比").Value.ToDouble();
               dxfEntityList.Add(noteData);
           }
           #endregion

           #region 梁及墙轮廓线定义
           // Lines anywhere in the document that carry 扩展数据. Block contents are not excluded, and
           // these are placed without scale or insertion point.
           IEnumerable<XElement> allLines = DxfDoc.Descendants("AcDbLine").Where(p => p.Element("扩展数据") != null);
           foreach (XElement line in allLines)
           {
               //定义中线曲线及左右边线
               List<Curve> tl = new List<Curve>();
               List<Curve> tl2 = new List<Curve>();
               //这里的图层指名称
               if (line.Element("扩展数据").Elements().ElementAt(1).Attribute("value").Value.Contains("表"))
               {
                   string layerLine = line.Element("扩展数据").Elements().ElementAt(1).Attribute("value").Value;
                   layerNameList.Add(layerLine);
                   XYZ originPoint = line.Element("起点").Value.ToXYZ().ConvertToAPI();
                   XYZ endPoint = line.Element("终点").Value.ToXYZ().ConvertToAPI();
                   Curve curveArc = originPoint.CreateBound(endPoint);
                   tl.Add(curveArc);
                   CurveData curveData = new CurveData();
                   curveData.Name = layerLine;
                   curveData.ThinCurveList = tl;
                   dxfEntityList.Add(curveData);

               }
               
           }
           // Polylines anywhere in the document with 扩展数据; only those with an item whose value
           // contains "表" are used.
           IEnumerable<XElement> allPolyLines = DxfDoc.Descendants("AcDbPolyline").Where(p => p.Element("扩展数据") != null);
           foreach (XElement polyLine in allPolyLines)
           {
               List<Curve> curveCenter = new List<Curve>();
               List<Curve> slewCurves = new List<Curve>();
               CurveData polyLineCurveData = new CurveData();
               if (polyLine.Element("扩展数据").Elements().ToList().Exists(p => p.Attribute("value").Value.Contains("表")))
               {
                   // pillarScale is overwritten by every matching tszpillarScale polyline, so the
                   // last one read applies to the dimensions built later in this method.
                   if (polyLine.Element("扩展数据").Elements().ElementAt(0).Attribute("value").Value == "tszpillarScale")
                   {   
                       //获取标注比例
                   pillarScale=polyLine.Element("扩展数据").Elements().ElementAt(3).Attribute("value").Value.ToDouble();
                   }
                   //框柱的轮廓线
                   if (polyLine.Element("图层") != null && polyLine.Element("图层").Value == "COLU_DE_REIN")
                   {
                       if (polyLine.Element("扩展数据").Elements().ElementAt(0).Attribute("value").Value == "tszpillarScale")
                       {
                           //获取标注比例
                           pillarScale = polyLine.Element("扩展数据").Elements().ElementAt(3).Attribute("value").Value.ToDouble();
                       }
                       // The name is the first 扩展数据 value that contains "表", which may differ from
                       // the second item used for lines.
                       XElement x = polyLine.Element("扩展数据").Elements().ToList().First(p => p.Attribute("value").Value.Contains("表"));
                       string layerPoly = x.Attribute("value").Value;
                       layerNameList.Add(layerPoly);
                       polyLineCurveData.Name = layerPoly;
                  
                       List<XYZ> xyzList = new List<XYZ>();                    
                       IEnumerable<XElement> coorHeadTree = polyLine.Descendants("坐标");
                       // No scaling or insertion point here: points only go through ConvertToAPI.
                       coorHeadTree.ToList().ForEach(xelement => xyzList.Add( xelement.Value.ToXYZ().ConvertToAPI()));
                       string isPolyLineClosed = polyLine.Element("闭合").Value;
                 
                       List<double> bulgeList = new List<double>();
                       polyLine.Descendants("凸度").ToList().ForEach(p => bulgeList.Add(double.Parse(p.Value)));
                       for (int i = 0; i < xyzList.Count - 1; i++)
                       {
                           XYZPair pairArc = new XYZPair(xyzList[i], xyzList[i + 1]);
                           Curve curveSegArc = pairArc.NewCurve(bulgeList[i]);
                           slewCurves.Add(curveSegArc);
                       }
                       if (isPolyLineClosed == "是")
                       {
                           XYZPair pairEnd = new XYZPair(xyzList[xyzList.Count - 1], xyzList[0]);
                           // The closing segment takes the last bulge, so a closed polyline needs
                           // as many bulges as points.
                           slewCurves.Add(pairEnd.NewCurve(bulgeList[bulgeList.Count - 1]));
                       }
                       polyLineCurveData.WideCurveList = slewCurves;
                   }
                   else
                   {
                       //其余线
                       XElement x = polyLine.Element("扩展数据").Elements().ToList().First(p => p.Attribute("value").Value.Contains("表"));
                       string layerPoly = x.Attribute("value").Value;
                       layerNameList.Add(layerPoly);
                       polyLineCurveData.Name = layerPoly;
                       List<XYZ> xyzList = new List<XYZ>();                    
                       IEnumerable<XElement> coorHeadTree = polyLine.Descendants("坐标");
                       coorHeadTree.ToList().ForEach(xelement => xyzList.Add( xelement.Value.ToXYZ().ConvertToAPI()));
                       string isPolyLineClosed = polyLine.Element("闭合").Value;
                       
                       List<double> bulgeList = new List<double>();
                       polyLine.Descendants("凸度").ToList().ForEach(p => bulgeList.Add(double.Parse(p.Value)));
                       for (int i = 0; i < xyzList.Count - 1; i++)
                       {
                           XYZPair pairArc = new XYZPair(xyzList[i], xyzList[i + 1]);
                           Curve curveSegArc = pairArc.NewCurve(bulgeList[i]);
                           curveCenter.Add(curveSegArc);
                       }
                       if (isPolyLineClosed == "是")
                       {
                           XYZPair pairEnd = new XYZPair(xyzList[xyzList.Count - 1], xyzList[0]);
                           curveCenter.Add(pairEnd.NewCurve(bulgeList[bulgeList.Count - 1]));

                       }
                       polyLineCurveData.ThinCurveList = curveCenter; 
                   }
                   dxfEntityList.Add(polyLineCurveData);
               }            
           }
           {
               // Texts are kept when their second 数据 value contains "表", and they are placed only
               // by ConvertToAPI.
               IEnumerable<XElement> allTexts = DxfDoc.Descendants("AcDbText").Where(p => p.Element("扩展数据") != null);
               //遍历中的每一个字符串
               foreach (XElement text in allTexts)
               {
                   IEnumerable<XElement> dataTree = text.Descendants("数据");
                   // ElementAt(1) throws when a text has fewer than two 数据 entries.
                   if (dataTree != null && dataTree.ElementAt(1).Attribute("value").Value.Contains("表"))
                   {
                       string layerText = dataTree.ElementAt(1).Attribute("value").Value;
                       layerNameList.Add(layerText);
                       NoteData noteData = new NoteData();
                       noteData.Name = layerText;

                       noteData.Origon = text.Element("位置").Value.ToXYZ().ConvertToAPI();
                       noteData.Text = text.Element("文字").Value;
                       noteData.Rotation = text.Element("转角").Value.ToDouble();
                       // 宽高比 is stored as the note scale, as in the block texts.
                       noteData.Scale = text.Element("宽高比").Value.ToDouble();
                       dxfEntityList.Add(noteData);
                   }
               }
           }
           #endregion
           #region
           {
               // Every MText with 扩展数据 is kept; no "表" filter is applied.
               IEnumerable<XElement> allMText = DxfDoc.Descendants("AcDbMText").Where(p => p.Element("扩展数据") != null);
               foreach (XElement mText in allMText)
               {
                   int lineCount = 0;
                   string content = mText.Element("文字").Value;//文字内容
                   double height = mText.Element("字高").Value.ToDouble();
          
                   // The group name is the last attribute value of the second 扩展数据 item.
                   string layerText = mText.Element("扩展数据").Elements().ElementAt(1).LastAttribute.Value;
                   layerNameList.Add(layerText);
                   // Splits on the \P paragraph marker and drops empty pieces, so consecutive
                   // markers do not produce blank lines.
                   string[] splitString = content.Split(new string[] { "\\P" }, StringSplitOptions.RemoveEmptyEntries);
                   StringBuilder sb = new StringBuilder();
                   string str = string.Empty;
                   //处理特殊字符
                   foreach (string s in splitString)
                   {
                       str = s;
                       // Two escape sequences are swapped for characters produced by
                       // ComMethod.GetUnicodeString.
                       if (str.Contains("\\U+0083"))
                       {
                           str = str.Replace("\\U+0083", ComMethod.GetUnicodeString(0xE531));
                       }
                       if (str.Contains("\\U+0082"))
                       {
                           str = str.Replace("\\U+0082", ComMethod.GetUnicodeString(0xE530));
                       }
                       // Every piece, the last one included, is followed by a newline, so the text
                       // always ends with one.
                       sb.Append(str + System.Environment.NewLine);
                       lineCount++;
                   }
                   NoteData noteData = new NoteData();
                   noteData.Name = layerText;
                   // Moves the origin in Y by height × (lineCount - 13) / 2 before conversion.
                   // Example: height 3.5 and 5 lines give 3.5 × -8 / 2 = -14.
                   noteData.Origon = mText.Element("位置").Value.ToXYZ().AddY(height * (lineCount - 13) / 2).ConvertToAPI();

                   noteData.Text = sb.ToString();
                   dxfEntityList.Add(noteData);
               }
           }
           {
               // Rotated dimensions with a non-empty 扩展数据 become dimension data when their second
               // 数据 value contains "表".
               IEnumerable<XElement> rotatedDimss = DxfDoc.Descendants("AcDbRotatedDimension").Where(p =>p.Element("扩展数据") != null&&p.Element("扩展数据").Elements().Count()>0);
               foreach (XElement rotatedDims in rotatedDimss)
               {

               IEnumerable<XElement> dataTree = rotatedDims.Descendants("数据");
               string data = dataTree.ElementAt(1).Attribute("value").Value;
               if (dataTree != null && dataTree.ElementAt(1).Attribute("value").Value.Contains("表"))
               {
                   string layerText = dataTree.ElementAt(1).Attribute("value").Value;
                   layerNameList.Add(layerText);
                       //尺寸线处理
                       XYZ xLine1 = rotatedDims.Element("xLine1").Value.ToXYZ();
                       XYZ xLine2 = rotatedDims.Element("xLine2").Value.ToXYZ();
                       XYZ dimLine = rotatedDims.Element("dimLine").Value.ToXYZ();
                       DimensionData dimData = new DimensionData();
                       dimData.Name = layerText;
                       // Uses whatever pillarScale the polyline pass left, which is 1.0 if no
                       // tszpillarScale polyline was found.
                       dimData.Scale = pillarScale;
                       dimData.StartPoint = xLine1.ConvertToAPI();
                       dimData.EndPoint = xLine2.ConvertToAPI();
                       dimData.Position = dimLine.ConvertToAPI();
                       // The value is the distance between the two extension-line points before
                       // conversion, written as text.
                       dimData.Value = xLine1.DistanceTo(xLine2).ToString();
                       dxfEntityList.Add(dimData);
                   }

               }
           }
           #endregion
           // Each distinct name becomes one key, in first-seen order, holding every entity with
           // that name, whichever section produced it.
           List<string> nameList = layerNameList.Distinct().ToList();
           Dictionary<string, List<EntityData>> result = new Dictionary<string, List<EntityData>>();
           foreach (string name in nameList)
           {
               result.Add(name, dxfEntityList.FindAll(p => p.Name == name));
           }
           return result;
       }
       /// <summary>
       /// 获取所有的dimension
       /// </summary>
       /// <returns></returns>
       public List<EntityData> GetDimensions()
       {
           // Builds floor-shifted curves, notes and dimensions that are tied to model elements by
           // converted IDs. The per-floor offsets come from marker polylines.
           List<EntityData> dxfEntityList = new List<EntityData>();
           IEnumerable<XElement> pillarTree = XmlDoc.Descendants("柱");
           IEnumerable<XElement> wallPillarTree = XmlDoc.Descendants("墙柱");

           // The effective filter is the 扩展数据 check inside the loop.
           IEnumerable<XElement> allPolyLines = DxfDoc.Descendants("AcDbPolyline").Where(p => p.Elements("扩展数据") != null);
           #region 查找边线cad，进行文字匹配
           // layerIdList and xyzOffsetList are parallel: the offset at index i belongs to the
           // floor text at index i.
           List<string> layerIdList = new List<string>();//存储楼层号集合
           List<XYZ> xyzOffsetList=new List<XYZ>();
           foreach (XElement polyLine in allPolyLines)
           {
                   if (polyLine.Element("扩展数据") != null)
                   {
                       // The second 扩展数据 value picks the marker type; all other values fall
                       // through with an empty floor and are ignored.
                       string layerPoly = polyLine.Element("扩展数据").Elements().ElementAt(1).Attribute("value").Value;
                       IEnumerable<XElement> dataTree = polyLine.Descendants("数据");
                       XYZ maxPoint = new XYZ();
                       XYZ minPoint = new XYZ();
                       string floorNo = string.Empty;
                       switch (layerPoly)
                       {
                           case "暗柱外框":
                               {
                                   //计算偏移坐标
                                   floorNo = polyLine.Element("扩展数据").Elements().ElementAt(9).Attribute("value").Value.Split('-')[0];
                                   // min is the first 数据 whose first attribute is "1011"; max is
                                   // the third whose first attribute is "1010".
                                   minPoint = dataTree.ToList().FindAll(p => p.FirstAttribute.Value == "1011").ElementAt(0).LastAttribute.Value.ToXYZ();
                                   maxPoint = dataTree.ToList().FindAll(p => p.FirstAttribute.Value == "1010").ElementAt(2).LastAttribute.Value.ToXYZ();
                                   break;
                               }
                           case "框柱代理":
                               {
                                   //计算偏移坐标
                                   floorNo = polyLine.Element("扩展数据").Elements().ElementAt(8).Attribute("value").Value.Split('-')[0];
                                   minPoint = dataTree.ToList().FindAll(p => p.FirstAttribute.Value == "1011").ElementAt(0).LastAttribute.Value.ToXYZ();
                                   maxPoint = dataTree.ToList().FindAll(p => p.FirstAttribute.Value == "1010").ElementAt(4).LastAttribute.Value.ToXYZ();
                                   break;
                               }
                           default:
                               {
                                   break;
                               }
                       }
                       // Only the first marker per floor sets its offset; later markers for the
                       // same floor are ignored.
                       if (!string.IsNullOrEmpty(floorNo) && !layerIdList.Contains(floorNo))
                       {
                           layerIdList.Add(floorNo);
                           // The offset is max minus min. Example: min (100,0,0) and max
                           // (400,50,0) give (300,50,0).
                           xyzOffsetList.Add(maxPoint - minPoint);
                       }
                   }
           }
           #endregion
           #region 先进行墙标注ID匹配
           IEnumerable<XElement> wallTree = XmlDoc.Descendants("墙");
           IEnumerable<XElement> wallBeamTree = XmlDoc.Descendants("墙梁");
           // Lines with 扩展数据 whose second value lacks "表" are matched to model elements by their
           // labels.
           IEnumerable<XElement> stringWallBeams=DxfDoc.Descendants("AcDbLine").Where(p=>p.Element("扩展数据") != null);
           foreach (XElement xstringWallBeam in stringWallBeams)
           {
               string handleId = xstringWallBeam.Element("句柄").Value;//句柄id
               string xstringWallBeamLayerName = xstringWallBeam.Element("扩展数据").Elements().ElementAt(1).Attribute("value").Value;
               if (!xstringWallBeamLayerName.Contains("表"))
               {
                   XYZ xLine1 = xstringWallBeam.Element("起点").Value.ToXYZ();
                   XYZ xLine2 = xstringWallBeam.Element("终点").Value.ToXYZ();
                   IEnumerable<XElement> dataTree = xstringWallBeam.Element("扩展数据").Elements();
                   EntityType nodeTypeId = EntityType.NONE;
                   string floorNo = string.Empty;
                   string circleTitel = string.Empty;//编号
                   string hostName = string.Empty;//名称
                   string newId = string.Empty;

                   XElement pillarTreeByCondition = null;
                   XElement wallTreeByCondition = null;
                   XElement beamTreeByCondition=null;

                   // The second 扩展数据 value decides how the label and the floor are found. Unlisted
                   // values leave the floor empty, and the line is dropped below.
                   switch (xstringWallBeamLayerName)
                   {
                       case "暗柱编号":
                           {
                               circleTitel = dataTree.ElementAt(2).Attribute("value").Value;
                               // The third 扩展数据 value is turned into a number and compared, as
                               // decimal text, with the 公共属性 attributes of the model.
                               newId = ConvertID(circleTitel).ToString();//新增id作为查找条件,id解析
                               // Wall columns are matched on the first attribute of 公共属性, not on
                               // ID号 by name.
                               pillarTreeByCondition = wallPillarTree.ToList().Find(p => p.Element("公共属性").FirstAttribute.Value == newId);
                               if (pillarTreeByCondition == null)
                               {
                                   continue;
                               }
                               floorNo = pillarTreeByCondition.Parent.Parent.Element("楼层信息").Element("基本").Element("层号").Value;
                               nodeTypeId = EntityType.COLUMN;
                               hostName = "暗柱";
                               break;
                           }
                       case "Type1":
                           {
                               // For Type1 the floor and the label are read straight from fixed
                               // 扩展数据 positions, with no model lookup.
                               floorNo = dataTree.ElementAt(9).Attribute("value").Value;
                               circleTitel = dataTree.ElementAt(3).Attribute("value").Value;
                               nodeTypeId = EntityType.COLUMN;
                               hostName = "框柱";
                               break;
                           }
                       case "墙身平法标注":
                           {
                               circleTitel = dataTree.ElementAt(2).Attribute("value").Value;
                               newId = ConvertID(circleTitel).ToString();//新增id作为查找条件,id解析
                               wallTreeByCondition = wallTree.ToList().Find(p => p.Element("公共属性").Attribute("ID号").Value == newId);
                               // An unmatched wall leaves the floor empty; IndexOf then finds no
                               // match, because layerIdList holds only non-empty floor texts, and
                               // the line is dropped.
                               if (wallTreeByCondition != null)
                               {
                                   floorNo = wallTreeByCondition.Element("模型").Attribute("层号").Value;
                               }
                               nodeTypeId = EntityType.WALL;
                               break;
                           }
                       case "墙梁平法标注":
                           {
                               circleTitel = dataTree.ElementAt(2).Attribute("value").Value;
                               newId = ConvertID(circleTitel).ToString();//新增id作为查找条件,id解析
                               beamTreeByCondition = wallBeamTree.ToList().Find(p => p.Element("公共属性").Attribute("ID号").Value == newId);
                               if (beamTreeByCondition == null)
                               {
                                   continue;
                               }
                               floorNo = beamTreeByCondition.Parent.Parent.Element("楼层信息").Element("基本").Element("层号").Value;
                               nodeTypeId = EntityType.BEAM;
                               break;
                           }
                       default:
                           {
                               break;
                           }
                   }
                   // A label is kept only when its floor has a marker offset.
                   int i = layerIdList.IndexOf(floorNo);
                   if (i >= 0)
                   {
                       CurveData curveData = new CurveData();
                       // hostName is set only for the two column cases, so wall and wall-beam
                       // curves get an empty name.
                       curveData.Name = hostName;
                       //偏移坐标
                       curveData.StartPoint = (xLine1 + xyzOffsetList[i]).ConvertToAPI();
                       curveData.EndPoint = (xLine2 + xyzOffsetList[i]).ConvertToAPI();
                       curveData.FloorNo = floorNo.ToInt();
                       try
                       {
                           // ConvertID throws on labels shorter than eight characters, and such
                           // lines are skipped.
                           curveData.ID = ConvertID(circleTitel).ToString();
                       }
                       catch (Exception ex)
                       {
                           continue;
                       }
                       curveData.HostType = nodeTypeId;
                       dxfEntityList.Add(curveData);
                   }
               }
           }
           #endregion
           #region 进行ID匹配
           // Texts with 扩展数据 whose second 数据 value lacks "表" and that have at least five 扩展数据
           // items become notes tied to model elements.
           foreach (XElement circle in DxfDoc.Descendants("AcDbText").Where(p => p.Element("扩展数据") != null))
           {
               NoteData noteData = new NoteData();
               EntityType nodeTypeId = EntityType.NONE;
               string hostName = string.Empty;
               IEnumerable<XElement> dataTree = circle.Descendants("数据");
               if (dataTree != null && (!dataTree.ElementAt(1).Attribute("value").Value.Contains("表"))&&circle.Element("扩展数据").Elements().Count()>=5)
               {
               // The style name is the last attribute of the first 数据 entry.
               string styleName = dataTree.First().LastAttribute.Value;
               string floorNo = string.Empty;
               noteData.ID = string.Empty;
               XElement pillarTreeByCondition = null;
               XElement wallTreeByCondition = null;
               string sHorizonMode=circle.Element("水平对齐").Value;
          

               HorizonModeEnum horizonMode=HorizonModeEnum.左对齐;
               // Any alignment other than the three named values falls back to left alignment.
               switch (sHorizonMode)
               {
                   case "kTextLeft":
                       {
                           horizonMode = HorizonModeEnum.左对齐;
                           break;
                       }
                   case "kTextCenter":
                       {
                           horizonMode = HorizonModeEnum.居中对齐;
                           break;
                       }
                   case "kTextRight":
                       {
                           horizonMode = HorizonModeEnum.右对齐;
                           break;
                       }
                   default:
                       {
                           horizonMode = HorizonModeEnum.左对齐;
                           break;
                       }
               }
               switch (styleName)
               {
                   case "COLUM_ID":
                       {
                           // For COLUM_ID the ID is the second 数据 value and the floor is the
                           // eighth.
                           noteData.ID = dataTree.ElementAt(1).LastAttribute.Value;
                           floorNo = dataTree.ElementAt(7).LastAttribute.Value;
                           nodeTypeId = EntityType.COLUMN;
                           hostName = "框柱";
                           break;
                       }
                   case "tszpillar30":
                       {
                           // For tszpillar30, the second 数据 value selects the kind of label.
                           // Unlisted kinds leave the ID empty and are dropped.
                           switch (dataTree.ElementAt(1).LastAttribute.Value)
                           {
                               case "暗柱编号":
                                   {
                                       noteData.ID = dataTree.ElementAt(2).LastAttribute.Value;
                                       string newId = ConvertID(noteData.ID).ToString();//新增id作为查找条件,id解析
                                       pillarTreeByCondition = wallPillarTree.ToList().Find(p => p.Element("公共属性").FirstAttribute.Value == newId);
                                       // A label whose ID matches no wall column is skipped.
                                       if (pillarTreeByCondition == null)
                                       {
                                           continue;
                                       }
                                       floorNo = pillarTreeByCondition.Parent.Parent.Element("楼层信息").Element("基本").Element("层号").Value;
                                       nodeTypeId = EntityType.COLUMN;
                                       hostName = "暗柱";
                                       break;
                                   }
                               case "墙身平法标注":
                                   {
                                       noteData.ID = dataTree.ElementAt(2).LastAttribute.Value;
                                       nodeTypeId = EntityType.WALL;
                                       string newId = ConvertID(noteData.ID).ToString();// id解析
                                       wallTreeByCondition = wallTree.ToList().Find(p => p.Element("公共属性").Attribute("ID号").Value == newId);
                                       // An unmatched wall leaves the floor empty, so the note is
                                       // dropped by the check below.
                                       if (wallTreeByCondition == null)
                                           break;
                                       floorNo = wallTreeByCondition.Element("模型").Attribute("层号").Value;
                                       break;
                                   }

                               case "墙梁平法标注":
                                   {
                                       noteData.ID = dataTree.ElementAt(2).LastAttribute.Value;
                                       // Wall-beam labels take their floor from the last 数据 entry,
                                       // with no model lookup.
                                       floorNo = dataTree.Last().LastAttribute.Value;
                                       nodeTypeId = EntityType.BEAM;
                                       break;
                                   }
                               default:
                                   {
                                           break;
                                       }
                               }
                               break;
                           }
                   default:
                       {
                           break;
                       }
               }
               // A note needs both an ID and a floor; otherwise it is skipped.
               if (string.IsNullOrEmpty(noteData.ID) || string.IsNullOrEmpty(floorNo))
               {
                   continue;
               }
               int i = layerIdList.IndexOf(floorNo);
               if (i != -1)
               {
                   //文字偏移坐标
                   XYZ xLine1 = circle.Element("位置").Value.ToXYZ();
                   string circleTitel = circle.Element("文字").Value;
                   string circleAngle = circle.Element("转角").Value;
                   
                   noteData.Name = hostName;
                   noteData.Text = circleTitel;
                   noteData.HostType = nodeTypeId;
                   noteData.HorizonMode=horizonMode;
                   // The ID is stored in converted decimal form, matching the form compared
                   // against the model above.
                   noteData.ID = ConvertID(noteData.ID).ToString();

                   // The text rotation is carried in the Z of Origon instead of a height.
                   noteData.Origon = (xLine1 + xyzOffsetList[i]).ConvertToAPI().NewZ(circleAngle.ToDouble());
                   dxfEntityList.Add(noteData);
                   
                 }
               }
          }
           #endregion
           #region 进行尺寸标注匹配

           // Rotated dimensions whose label resolves to a wall column become Lc= dimensions
           // shifted by the floor offset.
           IEnumerable<XElement> rotatedDimensions = DxfDoc.Descendants("AcDbRotatedDimension").Where(p =>p.Element("扩展数据") != null && p.Element("扩展数据").Elements().Count()>0);
           foreach (XElement rotatedDimension in rotatedDimensions)
           {
               string newId;
               IEnumerable<XElement> dataTree = rotatedDimension.Descendants("数据");
               // Read before the filter, so a dimension with fewer than two 数据 entries throws
               // here.
               string layerName = dataTree.ElementAt(1).Attribute("value").Value;
               //条件过滤
               if(dataTree != null && (! layerName.Contains("表"))&&layerName!="tszpillarError")
               {
                   string data = dataTree.ElementAt(2).Attribute("value").Value;//id
                   // Only ID texts of at least 17 characters are converted, and only results with
                   // at least 16 decimal digits are looked up.
                   if (data.Length >= 17)
                   {
                       newId = ConvertID(data).ToString();//先进行处理
                       if (newId.Length >= 16)
                       {
                           // As with labels, matching is on the first attribute of 公共属性.
                           XElement pillarTreeByCondition = wallPillarTree.ToList().Find(p => p.Element("公共属性").FirstAttribute.Value == newId);
                           if (pillarTreeByCondition == null)
                           {
                               continue;
                           }
                           string floorNo = pillarTreeByCondition.Parent.Parent.Element("楼层信息").Element("基本").Element("层号").Value;
                           int i = layerIdList.IndexOf(floorNo);
                           if (i != -1)
                           {
                               XYZ xLine1 = rotatedDimension.Element("xLine1").Value.ToXYZ();
                               XYZ xLine2 = rotatedDimension.Element("xLine2").Value.ToXYZ();
                               XYZ dimLine = rotatedDimension.Element("dimLine").Value.ToXYZ();
                               DimensionData dimData = new DimensionData();
                               dimData.Name = "暗柱";
                               dimData.HostType = EntityType.COLUMN;
                               //偏移坐标

                               dimData.StartPoint = (xLine1 + xyzOffsetList[i]).ConvertToAPI();
                               dimData.EndPoint = (xLine2 + xyzOffsetList[i]).ConvertToAPI();
                               dimData.Position = (dimLine + xyzOffsetList[i]).ConvertToAPI();
                               // The offset does not change the distance, so the value is measured
                               // on the raw points.
                               dimData.Value = xLine1.DistanceTo(xLine2).ToString();

                               dimData.Prefix = "Lc=";
                               dimData.ID =newId;
                               dxfEntityList.Add(dimData);
                           }
                       }
                   }
               }
           }
           #endregion

           return dxfEntityList;
       }

       /// <summary>
       /// 获取梁注写
       /// </summary>
       /// <returns></returns>
       public List<EntityData> GetBeamNoteEntity(ref List<int> levelList)
       {
           //层集合
           levelList = new List<int>();
           // levelList is replaced with a new list, so the caller's list is never appended to. It
           // ends up holding the floor numbers that are skipped between consecutive floors of the
           // beam drawing.
           List<EntityData> dxfEntityList = new List<EntityData>();
           List<XYZ> xyzOffsetList=new List<XYZ>();
           List<string> floorNoList=new List<string>();
           List<int> floorNoTempList=new List<int>();
           #region 生成楼层偏移量
           // IDs in this drawing are the text before the first "@".
           string split = "@";

           // Only lines whose first 扩展数据 item is TSPTCAD2BEAMNODENUM serve as floor markers.
           IEnumerable<XElement> beamLines = BeamDxfDoc.Descendants("AcDbLine")
            .Where(p =>p.Element("扩展数据") != null && p.Element("扩展数据").Elements().First().LastAttribute.Value == "TSPTCAD2BEAMNODENUM");
           foreach (XElement beamLine in beamLines)
           {
               IEnumerable<XElement> dataTreeList = beamLine.Descendants("数据");
               // Values follow their key: the value is the 数据 entry whose previous sibling's last
               // attribute equals the key. Example: entries "TSPTCAD2BEAMCURRENTFLOOR", "3" give
               // "3".
               XElement floorElement = dataTreeList.ToList().Find(p=>p.PreviousNode!=null&&(p.PreviousNode as XElement).LastAttribute.Value=="TSPTCAD2BEAMID");
               string floorNo = floorElement.LastAttribute.Value;
               // Throws if the value has no "@", because IndexOf returns -1.
               floorNo =floorNo.Substring(0, floorNo.IndexOf(split));//编号
               XElement allFloorElement = dataTreeList.ToList().Find(p => p.PreviousNode != null && (p.PreviousNode as XElement).LastAttribute.Value == "TSPTCAD2BEAMALLFLOOR");
               XElement currentFloorElement = dataTreeList.ToList().Find(p => p.PreviousNode != null && (p.PreviousNode as XElement).LastAttribute.Value == "TSPTCAD2BEAMCURRENTFLOOR");
               string currentFloor = currentFloorElement.LastAttribute.Value;
               int itCurentFloor = currentFloor.ToInt();
               // Only the first marker of each floor sets an offset; floorNoList, floorNoTempList
               // and xyzOffsetList stay parallel.
               if (!floorNoList.Contains(currentFloor))
               {
                   floorNoList.Add(currentFloor);
                   floorNoTempList.Add(itCurentFloor);
                   XYZ originPoint = new XYZ();
                   int tAKeCount = (allFloorElement.NextNode as XElement).LastAttribute.Value.ToInt();
                   // The drawing origin of the floor comes from the TSPTCAD2BEAMSTARX and
                   // TSPTCAD2BEAMSTARY values, with Z 0.
                   double originX=dataTreeList.ToList().Find(p => p.PreviousNode != null && (p.PreviousNode as XElement).LastAttribute.Value == "TSPTCAD2BEAMSTARX").LastAttribute.Value.ToDouble();
                   double originY=dataTreeList.ToList().Find(p => p.PreviousNode != null && (p.PreviousNode as XElement).LastAttribute.Value == "TSPTCAD2BEAMSTARY").LastAttribute.Value.ToDouble();//偏移量的
                   originPoint = new XYZ(originX, originY, 0);
                   if (allFloorElement != null)
                   {
                       XYZ startPoint = beamLine.Element("起点").Value.ToXYZ();
                       XYZ endPoint = beamLine.Element("终点").Value.ToXYZ();
                       // The offset is origin minus the marker start. Example: origin (0,0,0) and
                       // start (5000,2000,0) give (-5000,-2000,0), which moves the marker onto the
                       // origin.
                       xyzOffsetList.Add(originPoint.Subtract(startPoint));
                   }
               }
           }
         
           #endregion
           #region 根据偏移量进行匹配
           // Without any floor marker there is nothing to shift by, so an empty list is returned
           // and levelList stays empty.
           if (xyzOffsetList.Count == 0)
           { return dxfEntityList; }
           //文字注写
           IEnumerable<XElement> noteTree = BeamDxfDoc.Descendants("AcDbText"); 
               
           foreach (XElement circle in noteTree)//获取用户自定义信息
               {
                   //文字过滤
                   //目前包括梁截面文字，支座钢筋，跨筋
                   IEnumerable<XElement> dataTree = circle.Descendants("数据");
                   XElement beamIdEle = null;
                   try
                   {
                       // Texts without 扩展数据 throw on Element and are skipped through the catch.
                       beamIdEle = circle.Element("扩展数据").Elements().ToList().Find(p => p.PreviousNode != null && (p.PreviousNode as XElement).LastAttribute.Value.EndsWith("BEAMID"));
                   }
                   catch
                   {
                       continue;
                   }
               
                   if (beamIdEle != null)
                   {
                       // The floor of the text is the last 数据 value, and it must be one of the
                       // marker floors.
                       XElement floorElement = dataTree.Last();
                       string beamFloorNo = floorElement.LastAttribute.Value;
                       int i = floorNoList.IndexOf(beamFloorNo);//生成层号集合

                       if (i != -1)
                       {
                           string dataString = beamIdEle.LastAttribute.Value;
                           // A BEAMID value without "@" is ignored; otherwise the text before it
                           // is the beam ID.
                           int splitIndex = dataString.IndexOf(split);
                           if (splitIndex != -1)
                           {
                               string circleTitel = dataString.Substring(0, splitIndex);
                               double circleAngle = circle.Element("转角").Value.ToDouble();
                               XYZ point = circle.Element("对齐点").Value.ToXYZ();
                               string noteText = circle.Element("文字").Value;
                               string horiMode = circle.Element("水平对齐").Value;
                               HorizonModeEnum horizonMode = HorizonModeEnum.左对齐;
                               // Alignment keeps its left default for any unlisted value.
                               switch (horiMode)
                               {
                                   case "kTextLeft":
                                       {
                                           horizonMode =HorizonModeEnum.左对齐;
                                           break;
                                       }
                                  case "kTextCenter":
                                       {
                                           horizonMode = HorizonModeEnum.居中对齐;
                                           break;
                                       }
                                   case "kTextRight":
                                       {
                                           horizonMode = HorizonModeEnum.右对齐;
                                           break;
                                       }
                                   default:
                                       {
                                           break;
                                       }
                               }
                               int beamStrideCount = 0;
                               int noteType=0;//梁标注类型
                               // noteType stays 0 unless a TSPTCAD2BEAMPFBZSTRIDEPOS key exists.
                               // With a TSPTCAD2BEAMSTRIDEPOS key as well it is 1 and that key's
                               // value is used; otherwise it is 2 and the PFBZ value is used.
                               if (dataTree.ToList().Exists(p => p.LastAttribute.Value == "TSPTCAD2BEAMPFBZSTRIDEPOS"))
                               {
                                   if(dataTree.ToList().Exists(p => p.LastAttribute.Value == "TSPTCAD2BEAMSTRIDEPOS"))
                                   {
                                       beamStrideCount=dataTree.ToList().Find(p => p.PreviousNode != null && (p.PreviousNode as XElement).LastAttribute.Value == "TSPTCAD2BEAMSTRIDEPOS").LastAttribute.Value.ToInt();
                                       noteType=1;
                                   }
                                   else
                                   {
                                        beamStrideCount=dataTree.ToList().Find(p => p.PreviousNode != null && (p.PreviousNode as XElement).LastAttribute.Value == "TSPTCAD2BEAMPFBZSTRIDEPOS").LastAttribute.Value.ToInt();
                                        noteType=2;
                                   }
                               }
                               NoteData noteData = new NoteData();
                               noteData.ID = circleTitel;
                               // Every "V" in the text becomes "@".
                               noteData.Text = noteText.Replace("V","@");
                               noteData.FloorNo = beamFloorNo.ToInt();
                               // As in GetDimensions, the rotation is stored in the Z of Origon.
                               noteData.Origon = (point + xyzOffsetList[i]).ConvertToAPI().NewZ(circleAngle);
                               noteData.HostType = EntityType.BEAM;
                               noteData.NoteType = noteType;
                               noteData.BeamStrideNo = beamStrideCount;
                               // BeamNo and BeamStrideNo both hold the same span position.
                               noteData.BeamNo = beamStrideCount;
                               noteData.HorizonMode = horizonMode;
                               dxfEntityList.Add(noteData);
                           }
                       }
                   }
               }
               #endregion
           #region 生成梁轮廓线
               // Beam outline lines are those whose first 扩展数据 item is TssdCad6XData and that
               // carry a TSPTCAD2BEAMSTRIDEPOS value.
               IEnumerable<XElement> allLines = BeamDxfDoc.Descendants("AcDbLine");
               foreach(XElement line in allLines)
               {
                   //根据XData扩展数据来判断是否是梁轮廓线
                   if (line.Element("扩展数据") != null && line.Element("扩展数据").Elements().First().LastAttribute.Value == "TssdCad6XData")
                   {
                               IEnumerable<XElement> lineIdEle = line.Element("扩展数据").Elements();//扩展数据下的所有数据
                           XElement lineTypeEle=null;
                               XElement lineFLoor = null;
                               XElement lineNo = null;
                               try
                               {
                                   lineTypeEle = lineIdEle.ToList().Find(p => p.PreviousNode != null && (p.PreviousNode as XElement).LastAttribute.Value == "TSPTCAD2BEAMSTRIDEPOS");
                                   if (lineTypeEle == null)
                                   { continue; }
                                   // The floor is the last 扩展数据 item, as for the texts.
                                   lineFLoor = lineIdEle.Last();
                                   lineNo = lineIdEle.ToList().Find(p => p.PreviousNode != null && ((p.PreviousNode as XElement).LastAttribute.Value.EndsWith("BEAMID")));
                               }
                               catch
                               {
                                   continue;
                               }
                               string beamFloor = lineFLoor.LastAttribute.Value;
                               int i = floorNoList.IndexOf(beamFloor);//生成层号集合
                               if (i >= 0)
                               {
                                   string lineNoStr = lineNo.LastAttribute.Value;
                                   // Throws if the BEAMID value has no "@", because the length
                                   // passed to Substring would be -1.
                                   string beamNo = lineNoStr.Substring(0,lineNoStr.IndexOf(split));             
                                   //幅距线偏移
                                   XYZ startPoint = line.Element("起点").Value.ToXYZ();
                                   XYZ endPoint = line.Element("终点").Value.ToXYZ();
                                   CurveData slewCurve = new CurveData();
                                   // Each line is shifted by the offset of its floor, the same way
                                   // as the texts.
                                   slewCurve.StartPoint = (startPoint + xyzOffsetList[i]).ConvertToAPI();
                                   slewCurve.EndPoint = (endPoint + xyzOffsetList[i]).ConvertToAPI();
                                   slewCurve.FloorNo = beamFloor.ToInt();
                                   // BeamNo and BeamStrideNo both take the span position value.
                                   slewCurve.BeamNo = lineTypeEle.LastAttribute.Value.ToInt();
                                   slewCurve.BeamStrideNo = lineTypeEle.LastAttribute.Value.ToInt();
                                   slewCurve.ID = beamNo;
                                   slewCurve.HostType=EntityType.BEAM;
                                   dxfEntityList.Add(slewCurve);

                               }
                       }
   
               }
           #endregion
           #region 生成遍跨点层集合
           // Walks the floors in the order their markers were first seen and records the numbers
           // skipped between neighbours. Only upward gaps count.
           for (int i = 0; i < floorNoTempList.Count - 1; i++)
           {
               int gap = floorNoTempList[i + 1] - floorNoTempList[i];
               if (gap > 1)
               {
                   for (int j = 1; j < gap; j++)
                   {
                       // Example: floors 1, 4, 5 add 2 and 3 to levelList.
                       int floor = floorNoTempList[i] + j;
                      
                       levelList.Add(floor);
                   }
               }
           }
           #endregion
           return dxfEntityList;
       }
       /// <summary>
        /// 将ID转为数据
        /// </summary>
        /// <param name="strId"></param>
       /// <returns></returns>
       private long ConvertID(string strId)
       {
           // The last eight characters form the low half and the first eight the high half, each
           // parsed with StringExt.HexStrToLong. For a 17-character ID, character 8 falls in
           // neither half.
           long low = StringExt.HexStrToLong(strId.Substring(strId.Length - 8, 8));
           long high = StringExt.HexStrToLong(strId.Substring(0, 8));
           // The high half is shifted 32 bits left and combined with the low half. Example: high 1
           // and low 2 give 4294967298.
           return low | (high << 32);
       }
    }
}
