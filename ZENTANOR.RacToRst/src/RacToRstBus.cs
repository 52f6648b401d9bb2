/*
 * Carries a Revit model between the architectural and structural sides in two forms. SaveRacData
 * fills the ProjectDeal data tables from the current document and saves them to a file.
 * ReadRacData loads those tables, deletes the existing levels and rebuilds levels, grids, beams,
 * columns, openings, walls and slabs inside one transaction, which a cancel or any error rolls
 * back. SaveRstDataXml and SaveRacDataXml write XML trees whose Chinese element names are the
 * contract with the reader. InputDataToRac reads the SaveRacDataXml layout through LoadDataXml
 * into RacData groups, builds elements through CreateElements and then cuts floor openings in a
 * second transaction. Boundaries that do not fit in one row sit in shared curve and point tables,
 * keyed by the owner's element id and a SerialNo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using System.IO;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

using ZENTANOR.DotNetDll;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FrameSection;

namespace ZENTANOR.RacToRst
{
  /// <summary>
  /// Moves model data between the architectural and structural sides. It saves to data tables or
  /// XML, and rebuilds elements from them inside Revit transactions.
  /// </summary>
  public class RacToRstBus
  {
    /// <summary>
    /// Created anew by ReadRacData and by InputDataToRac at the start of each import, and
    /// subscribed to frmPF_DoFreshParenForm. The import loops advance it with UpdateProgressBar,
    /// and both import paths call CloseForm when they finish or when they fail.
    /// </summary>
    private ProgressForm m_ProgressForm = null;

    /// <summary>
    /// Set to true by frmPF_DoFreshParenForm when the user cancels from the progress form.
    /// ReadRacData clears it before building and tests it at the top of every beam, column, wall
    /// and slab row.
    /// </summary>
    private bool m_Cancel = false;
    
    /// <summary>
    /// Supplies the document (Doc) and the element creation object (DocCreater) that every save and
    /// import step in this class works on. It is set once, by the constructor.
    /// </summary>
    private ExternalDataWrapper wrapper = null;
    
    /// <summary>
    /// 用于Revit的相关操作
    /// </summary>
    /// <param name="wrapper"></param>
    public RacToRstBus(ExternalDataWrapper wrapper)
    {
      this.wrapper = wrapper;
    }

    //以下为保存Rac数据的函数
    public void SaveRacData(string strDataFile, List<string> listACololumnType, List<string> listSCololumnType,
      List<string> listBeamType, List<string> listWallType, List<string> listFloorType, bool changeAColumn)
    {
      //标高
      List<Level> listLevel = wrapper.Doc.GetLevels();
      // Each table is rebuilt from scratch on every save, so rows from an earlier save are
      // dropped.
      ProjectDeal.DtLevel = ProjTableDef.MakeLevelTb();
      // Levels are written first because the beam, column, wall, opening and slab rows below store
      // level ids. ReadRacData resolves those ids through a map that it builds from this table.
      for (int i = 0; i < listLevel.Count; i++)
      {
        Level level = listLevel[i];
        DataRow dr = ProjectDeal.DtLevel.NewRow();
        // DefId holds the element id as an integer. On import it is read back as text and used as
        // the key of the map from saved id to new level, so the level id columns of the other
        // tables must hold the same integer.
        dr["DefId"] = level.Id.IntegerValue;
        // SerialNo keeps the order in which the levels were listed.
        dr["SerialNo"] = i;
        dr["LevelName"] = level.Name;
        // Elevation is stored as the raw API value with no conversion, and ReadRacData passes it
        // straight to NewLevel.
        dr["Elevation"] = level.Elevation;
        ProjectDeal.DtLevel.Rows.Add(dr);
      }
      //轴线
      List<Grid> listGrid = wrapper.Doc.GetGrids();
      ProjectDeal.DtGrid = ProjTableDef.MakeGridTb();
      foreach(Grid grid in listGrid)
      {
        Curve curve = grid.Curve;
        XYZ startPoint = new XYZ();
        XYZ endPoint = new XYZ();
        double bulge = 0.0;
        // The grid curve is split into start, end and bulge. That is the same triple that GetCurve
        // later turns back into a curve through XYZPair.NewCurve.
        curve.GetCurveData(out startPoint, out endPoint, out bulge);
        DataRow dr = ProjectDeal.DtGrid.NewRow();
        dr["DefId"] = grid.Id.IntegerValue;
        dr["GridName"] = grid.Name;
        // Points are stored as text from ToString(""). Every reader of these tables turns them
        // back with ToXYZ(1.0, false), so the written and parsed formats must stay in step.
        dr["StartPoint"] = startPoint.ToString("");
        dr["EndPoint"] = endPoint.ToString("");
        dr["Bulge"] = bulge;
        ProjectDeal.DtGrid.Rows.Add(dr);
      }
      //梁
      List<FamilyInstance> listBeam = wrapper.Doc.GetFamilyInstance(BuiltInCategory.OST_StructuralFraming, listBeamType);
      // The beam table is recreated on each save. The instance list it is filled from has already
      // been narrowed by listBeamType in GetFamilyInstance.
      ProjectDeal.DtBeam = ProjTableDef.MakeBeamTb();
      foreach (FamilyInstance fi in listBeam)
      {
        Element typeElementTmp = fi.GetElementType();
        double wTmp = typeElementTmp.GetParameterDouble("b");
        // The beam width is read from "b" and, if that is zero, from "B". A beam type with neither
        // is not saved. The height falls back from "h" to "d" to "H" and may stay 0.
        if (wTmp == 0) wTmp= typeElementTmp.GetParameterDouble("B");
        
        if(wTmp!=0.0)
        {
          double hTmp = typeElementTmp.GetParameterDouble("h");
          if (hTmp == 0) hTmp = typeElementTmp.GetParameterDouble("d");
          if (hTmp == 0) hTmp = typeElementTmp.GetParameterDouble("H");
          // Beam coordinates are kept in API units in the table. Only B and H are converted, and
          // only when they are read back in GetFrameType.
          Curve curveTmp = fi.Location.GetCurve();
          XYZ start = new XYZ();
          XYZ end = new XYZ();
          double bulgeTmp = 0.0;
          curveTmp.GetCurveData(out start, out end, out bulgeTmp);
          DataRow dr = ProjectDeal.DtBeam.NewRow();
          dr["DefId"] = fi.Id.IntegerValue;
          dr["Name"] = fi.Name;
          // GetRefLevel may give null. LevelId is then left unset, and on import the lookup of
          // that row's level by its text finds no entry in the level map, which ends the import
          // through its catch block.
          Level refLevel = fi.GetRefLevel();
          if (refLevel != null)
            dr["LevelId"] = refLevel.Id.IntegerValue;
          dr["StartPoint"] = start.ToString("");
          dr["EndPoint"] = end.ToString("");
          dr["Bulge"] = bulgeTmp;
          // Alignment stores the horizontal justification as its integer enum value. ReadRacData
          // calls SetHJustification only when the value is non-zero, so a zero leaves the new beam
          // with whatever justification placement gives it.
          object temp = (int)fi.GetHJustification();
          if (temp != null)
            dr["Alignment"] = temp;
          else
            dr["Alignment"] = 0;
          // B and H are stored in API units. GetFrameType converts and rounds them on import to
          // choose the section symbol.
          dr["B"] = wTmp;
          dr["H"] = hTmp;
          ProjectDeal.DtBeam.Rows.Add(dr);
        }
      }
      //建筑柱
      List<FamilyInstance> listAColumn = wrapper.Doc.GetFamilyInstance(BuiltInCategory.OST_Columns, listACololumnType);
      // Architectural columns use the same table layout as structural ones. They go to DtAColumn,
      // and on import they are rebuilt with GetArcFrameType instead of GetFrameType.
      ProjectDeal.DtAColumn = ProjTableDef.MakeColumnTb();
      foreach (FamilyInstance fi in listAColumn)
      {
        Element typeElementTmp = fi.GetElementType();
        // Architectural column width falls back through 宽度, 直径, b and B. A type that has only 直径
        // usually leaves the depth at 0, and GetArcFrameType later reads a zero depth as a
        // circular section.
        double wTmp = typeElementTmp.GetParameterDouble("宽度");
        if (wTmp == 0) wTmp = typeElementTmp.GetParameterDouble("直径");
        if (wTmp == 0) wTmp = typeElementTmp.GetParameterDouble("b");
        if (wTmp == 0) wTmp = typeElementTmp.GetParameterDouble("B");
        if (wTmp != 0)
        {
          double hTmp = typeElementTmp.GetParameterDouble("深度");
          if (hTmp == 0) hTmp = typeElementTmp.GetParameterDouble("d");
          if (hTmp == 0) hTmp = typeElementTmp.GetParameterDouble("h");
          if (hTmp == 0) hTmp = typeElementTmp.GetParameterDouble("H");
          string strDownPointTmp = "";
          string strUpPointTmp = "";
          double angle = 0.0;
          Curve curveTmp = fi.Location.GetCurve();
          // A column with a location curve is saved with both end points and no rotation. A
          // point-placed column saves its point and rotation and leaves UpPoint empty. The reader
          // tells the two apart by that empty string.
          if (curveTmp != null)
          {
            XYZ start = new XYZ();
            XYZ end = new XYZ();
            double bulgeTmp = 0.0;
            curveTmp.GetCurveData(out start, out end, out bulgeTmp);

            strDownPointTmp = start.ToString("");
            strUpPointTmp = end.ToString("");
            angle = 0.0;
          }
          else
          {
            angle = 0.0;
            // GetPoint also gives the point's rotation through its out argument. ReadRacData
            // passes that value unchanged to RotateElement, about a vertical axis through the base
            // point.
            XYZ ptTmp=fi.Location.GetPoint(out angle);
            strDownPointTmp = ptTmp.ToString("");
            strUpPointTmp = "";
          }

          DataRow dr = ProjectDeal.DtAColumn.NewRow();
          dr["DefId"] = fi.Id.IntegerValue;
          dr["Name"] = fi.Name;
          
          // Base and top levels are saved only when they are found. An unset id makes
          // ReadRacData's direct level lookup for that row fail, and that rolls back the whole
          // import.
          Level levelTmp=fi.GetBaseLevel();
          if (levelTmp != null)
            dr["BaseLevelId"] = levelTmp.Id.IntegerValue;

          levelTmp = fi.GetTopLevel();
          if (levelTmp != null)
            dr["TopLevelId"] = levelTmp.Id.IntegerValue;

          // Offsets are stored raw. On import they are reapplied after placement and rotation
          // through SetBaseOffset and SetTopOffset.
          double doubleTmp=fi.GetBaseOffset();
          dr["BaseOffset"] = doubleTmp;
          doubleTmp = fi.GetTopOffset();
          dr["TopOffset"] = doubleTmp;

          dr["B"] = wTmp;
          dr["H"] = hTmp;
          dr["Rotate"] = angle;
          dr["DownPoint"] = strDownPointTmp;
          dr["UpPoint"] = strUpPointTmp;
          ProjectDeal.DtAColumn.Rows.Add(dr);
        }
      }
      //结构柱
      List<FamilyInstance> listSColumn = wrapper.Doc.GetFamilyInstance(BuiltInCategory.OST_StructuralColumns, listSCololumnType);
      // Structural columns use the b/B and h/d/H names, like beams, rather than the 宽度/深度 names of
      // architectural columns. Their rows go to DtColumn.
      ProjectDeal.DtColumn = ProjTableDef.MakeColumnTb();
      foreach (FamilyInstance fi in listSColumn)
      {
        Element typeElementTmp = fi.GetElementType();
        double wTmp = typeElementTmp.GetParameterDouble("b");
        if (wTmp == 0) wTmp = typeElementTmp.GetParameterDouble("B");
        if (wTmp != 0.0)
        {
          double hTmp = typeElementTmp.GetParameterDouble("h");
          if (hTmp == 0) hTmp = typeElementTmp.GetParameterDouble("d");
          if (hTmp == 0) hTmp = typeElementTmp.GetParameterDouble("H");
          string strDownPointTmp = "";
          string strUpPointTmp = "";
          double angle = 0.0;
          Curve curveTmp = fi.Location.GetCurve();
          if (curveTmp != null)
          {
            XYZ start = new XYZ();
            XYZ end = new XYZ();
            double bulgeTmp = 0.0;
            curveTmp.GetCurveData(out start, out end, out bulgeTmp);

            strDownPointTmp = start.ToString("");
            strUpPointTmp = end.ToString("");
            angle = 0.0;
          }
          else
          {
            angle = 0.0;
            XYZ ptTmp = fi.Location.GetPoint(out angle);
            strDownPointTmp = ptTmp.ToString("");
            strUpPointTmp = "";
          }

          DataRow dr = ProjectDeal.DtColumn.NewRow();
          dr["DefId"] = fi.Id.IntegerValue;
          dr["Name"] = fi.Name;

          Level levelTmp = fi.GetBaseLevel();
          if (levelTmp != null)
            dr["BaseLevelId"] = levelTmp.Id.IntegerValue;

          levelTmp = fi.GetTopLevel();
          if (levelTmp != null)
            dr["TopLevelId"] = levelTmp.Id.IntegerValue;

          double doubleTmp = fi.GetBaseOffset();
          dr["BaseOffset"] = doubleTmp;
          doubleTmp = fi.GetTopOffset();
          dr["TopOffset"] = doubleTmp;

          dr["B"] = wTmp;
          dr["H"] = hTmp;
          dr["Rotate"] = angle;
          dr["DownPoint"] = strDownPointTmp;
          dr["UpPoint"] = strUpPointTmp;
          ProjectDeal.DtColumn.Rows.Add(dr);
        }
      }

      // DtCurve and DtXYZ are created empty here, before the opening, door and window, floor and
      // roof loops. AddCurve and AddXYZ append to them, so the tables must exist before those
      // loops run.
      ProjectDeal.DtCurve = ProjTableDef.MakeCurveTb();
      ProjectDeal.DtXYZ = ProjTableDef.MakeXYZTb();

      //洞口
      List<Opening> listOpening = wrapper.Doc.GetOpening();
      ProjectDeal.DtOpening = ProjTableDef.MakeOpeningTb();
      // Each Opening becomes one DtOpening row plus its boundary in DtCurve or DtXYZ. Door and
      // window rows are appended to the same table afterwards.
      foreach (Opening op in listOpening)
      {
        // The opening's id is both its DefId and the HostId of its boundary rows. That shared id
        // is how GetCurves and GetXYZs find the boundary again.
        int openId=op.Id.IntegerValue;
        DataRow dr = ProjectDeal.DtOpening.NewRow();
        dr["DefId"] =openId;
        dr["Name"] = op.Name;
        Element hostEle = op.Host;
        if (hostEle != null)
        {
          int hostType = 0;
          // Only Wall and Floor hosts get a code: Wall is 1 and Floor is 2. Any other host class
          // keeps 0 together with its HostId, and the reader skips it.
          switch (hostEle.GetType().Name)
          {
            case "Wall":
              hostType = 1;
              break;
            case "Floor":
              hostType = 2;
              break;
          }
          // HostId holds the host's element id. On import, NewOpening matches it against the saved
          // DefId of the wall or slab that has just been created.
          dr["HostId"] = hostEle.Id.IntegerValue;
          dr["HostType"] = hostType;
        }
        else
        {
          // An unhosted opening keeps an empty HostId and HostType 0. In that case its base and
          // top levels and offsets are saved instead, and the reader rebuilds it between those
          // levels.
          dr["HostId"] = "";
          dr["HostType"] = 0;
          Level levelTmp = op.GetBaseLevel();
          if (levelTmp != null)
            dr["BaseLevelId"] = levelTmp.Id.IntegerValue;
          levelTmp = op.GetTopLevel();
          if (levelTmp != null)
            dr["TopLevelId"] = levelTmp.Id.IntegerValue;
          // These offsets come from the opening's own base and top offset getters. After the
          // rebuilt opening is created, they are set on it again.
          dr["BaseOffset"] = op.GetBaseOffset();
          dr["TopOffset"] = op.GetTopOffset();
        }
        ProjectDeal.DtOpening.Rows.Add(dr);
        // A rectangular opening is saved as corner points in DtXYZ. Any other opening is saved as
        // boundary curves in DtCurve. Both are keyed by HostId = the opening id with a SerialNo,
        // and the reader relies on that split.
        if (op.IsRectBoundary)
        {
          // BoundaryRect is copied into a list so each corner gets its index as SerialNo. That
          // keeps the corners in their original order when they are read back.
          List<XYZ> bdrys = op.BoundaryRect.ToList<XYZ>();
          for (int i = 0; i < bdrys.Count; i++)
          {
            XYZ pt = bdrys[i];
            AddXYZ(pt, openId, i);
          }
        }
        else
        {
          // The CurveArray is indexed from 0 to Size - 1, and that index becomes the curve's
          // SerialNo.
          CurveArray bdrys = op.BoundaryCurves;
          for(int i=0;i<bdrys.Size;i++)
          {
            Curve curveTmp = bdrys[i];
            AddCurve(curveTmp,openId,i);
          }
        }
      }
      //门
      List<FamilyInstance> listDoor = wrapper.Doc.GetDoor();
      //窗
      List<FamilyInstance> listWindow = wrapper.Doc.GetWindow();
      // Doors come first and windows after them. Both are handled the same way in the loop below.
      List<FamilyInstance> listDoorAndWindow = new List<FamilyInstance>();
      listDoorAndWindow.AddRange(listDoor);
      listDoorAndWindow.AddRange(listWindow);
      foreach (FamilyInstance fi in listDoorAndWindow)
      {
        Wall hostWallTmp = fi.Host as Wall;
        if (hostWallTmp != null)
        {
          Curve curveTmp = hostWallTmp.Location.GetCurve();
          // Only doors and windows in straight walls are saved, since the opening direction is
          // taken from the wall line's unit vector.
          if (curveTmp is Autodesk.Revit.DB.Line)
          {
            Element typeElement = fi.GetElementType();
            // Each type parameter is read as an object and parsed through its string form. If the
            // door width reads 0, the window width and height are tried instead, and a type where
            // both widths read 0 is not saved.
            double length = typeElement.GetParameterObject(BuiltInParameter.DOOR_WIDTH).ToString().ToDouble();
            double height = typeElement.GetParameterObject(BuiltInParameter.DOOR_HEIGHT).ToString().ToDouble();
            if (length == 0)
            {
              length = typeElement.GetParameterObject(BuiltInParameter.WINDOW_WIDTH).ToString().ToDouble();
              height = typeElement.GetParameterObject(BuiltInParameter.WINDOW_HEIGHT).ToString().ToDouble();
            }
            if (length != 0)
            {
              double angle = 0.0;
              // Only the insertion point is used. The rotation returned through angle is not
              // stored for doors and windows.
              XYZ pt = fi.Location.GetPoint(out angle);
              XYZ ptDir = curveTmp.UnitVector();
              // The door or window is turned into a wall opening from its insertion point, with a
              // half-width to each side along the wall. The end point is then lifted by the
              // height. For example, point (10,0,0), wall direction (1,0,0), width 4 and height 7
              // give start (8,0,0) and end (12,0,7).
              XYZ start = pt - ptDir * (length / 2);
              XYZ end = pt + ptDir * (length / 2);
              end = end.AddZ(height);
              List<XYZ> points = new List<XYZ>();
              points.Add(start);
              points.Add(end);
              // The door or window id becomes the DefId of a new DtOpening row and the HostId of
              // its two DtXYZ rows. This is the same layout that a rectangular Opening uses.
              int insertID=fi.Id.IntegerValue;
              DataRow dr = ProjectDeal.DtOpening.NewRow();
              dr["DefId"] = insertID;
              dr["Name"] = fi.Name;
              dr["HostId"] = hostWallTmp.Id.IntegerValue;
              // HostType 1 sends this row down the wall branch of NewOpening on import, which
              // builds the cut from the two points added below.
              dr["HostType"] = 1;
              ProjectDeal.DtOpening.Rows.Add(dr);
              for (int i = 0; i < points.Count; i++)
              {
                XYZ pt1 = points[i];
                AddXYZ(pt1, insertID, i);
              }
            }
          }
        }
      }
      //剪力墙
      List<Wall> listWall = wrapper.Doc.GetWall(listWallType);
      ProjectDeal.DtWall = ProjTableDef.MakeWallTb();
      // Each wall row carries its own curve in StartPoint, EndPoint and Bulge, so walls need no
      // rows in DtCurve.
      foreach (Wall wall in listWall)
      {
        double height=wall.GetHeight();
        // Walls shorter than 1500 in the converted unit are not saved. Walls with no structural
        // thickness are also skipped.
        if (height.ConvertFromAPI() < 1500) continue;
        double widthTmp = wall.GetWallStructThick();
        if (widthTmp == 0) continue;

        Curve curveTmp = wall.Location.GetCurve();
        XYZ start = new XYZ();
        XYZ end = new XYZ();
        double bulgeTmp = 0.0;
        curveTmp.GetCurveData(out start, out end, out bulgeTmp);
        DataRow dr = ProjectDeal.DtWall.NewRow();
        dr["DefId"] = wall.Id.IntegerValue;
        dr["Name"] = wall.Name;
        
        Level levelTmp = wall.GetBaseLevel();
        if (levelTmp != null)
          dr["BaseLevelId"] = levelTmp.Id.IntegerValue;

        levelTmp = wall.GetTopLevel();
        if (levelTmp != null)
          dr["TopLevelId"] = levelTmp.Id.IntegerValue;

        dr["BaseOffset"] = wall.GetBaseOffset();
        dr["TopOffset"] = wall.GetTopOffset();
        // WallHigh keeps the unconverted height, and ReadRacData gives it to CreateWallVer as is.
        // WallThick is also stored raw and is converted and rounded only when the wall type is
        // chosen.
        dr["WallHigh"] = height;
        dr["WallThick"] = widthTmp;
        dr["StartPoint"] = start.ToString("");
        dr["EndPoint"] = end.ToString("");
        dr["Bulge"] = bulgeTmp;
        ProjectDeal.DtWall.Rows.Add(dr);
      }
      //楼板
      List<Element> listOpeningEle = new List<Element>();
      // The openings collected above are reused here so that floors and roofs can find the
      // openings that belong to them.
      listOpeningEle.AddRange(listOpening.ToArray());
      // Floors are narrowed by listFloorType. Unlike roofs, they are saved whatever their
      // structural thickness.
      List<Floor> listFloor = wrapper.Doc.GetFloor(listFloorType);
      ProjectDeal.DtSlab = ProjTableDef.MakeSlabTb();
      foreach (Floor floor in listFloor)
      {
        double widthTmp = floor.GetFloorStructThick();
        int insertID=floor.Id.IntegerValue;

        DataRow dr = ProjectDeal.DtSlab.NewRow();
        dr["DefId"] = insertID;
        dr["Name"] = floor.Name;
        // The level and the height above it are copied from built-in parameters as raw objects,
        // and each is written only when the getter returns something. ReadRacData reads LevelId
        // back as the key into its level map.
        object temp=floor.GetParameterObject(BuiltInParameter.LEVEL_PARAM);
        if (temp!= null)
          dr["LevelId"] = temp;
        temp=floor.GetParameterObject(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);
        if (temp != null)
          dr["Offset"] =temp;
        dr["SlabThick"] = widthTmp;
        ProjectDeal.DtSlab.Rows.Add(dr);
        
        // The slab boundary is saved under the slab id in DtCurve. GetCurves in the reader finds
        // it again by that id.
        List<Opening> listOpeningTmp = floor.GetElementOpening(listOpeningEle);
        // The openings that GetElementOpening finds for this floor, out of the document-wide list,
        // are passed into GetCurves when the floor outline is taken.
        CurveArray curves = floor.GetCurves(listOpeningTmp);
        for (int i = 0; i < curves.Size; i++)
        {
          Curve curveTmp = curves[i];
          // The loop index becomes the SerialNo, so the import reads the outline back in this
          // order.
          AddCurve(curveTmp, insertID, i);
        }
      }
      //屋顶
      List<RoofBase> listRoof = wrapper.Doc.GetRoof();
      // Roofs go into the same slab table as floors. Roofs with zero structural thickness are
      // skipped, so every roof row has a positive thickness.
      foreach (RoofBase rf in listRoof)
      {
        double widthTmp = rf.GetRoofStructThick();
        if (widthTmp == 0) continue;
        int insertID=rf.Id.IntegerValue;
        DataRow dr = ProjectDeal.DtSlab.NewRow();
        dr["DefId"] = insertID;
        dr["Name"] = rf.Name;
        // Roofs read the roof base level and roof offset parameters but fill the same LevelId and
        // Offset columns as floors. The import therefore handles both alike.
        object temp = rf.GetParameterObject(BuiltInParameter.ROOF_BASE_LEVEL_PARAM);
        if (temp != null)
          dr["LevelId"] = temp;
        temp=rf.GetParameterObject(BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM);
        if (temp != null)
          dr["Offset"] =temp;
        dr["SlabThick"] = widthTmp;
        ProjectDeal.DtSlab.Rows.Add(dr);

        List<Opening> listOpeningTmp = rf.GetElementOpening(listOpeningEle);
        CurveArray curves = rf.GetCurves(listOpeningTmp);
        for (int i = 0; i < curves.Size; i++)
        {
          Curve curveTmp = curves[i];
          AddCurve(curveTmp, insertID, i);
        }
      }

      // This choice is stored with the project data and read back as ProjectDeal.ChangeAColumn
      // when architectural columns are rebuilt.
      ProjectDeal.ChangeAColumn = changeAColumn;

      // All tables filled above, including the curve and point tables built up by the opening,
      // floor and roof loops, are written in one save.
      ProjectDeal.SaveProjData(strDataFile);
    }

    /// <summary>
    /// Returns false when no 3D view can be set or when any step throws, a cancel included. Returns
    /// true after the BuildModel transaction has committed and the created columns have been handed
    /// to ExecuteSplitColumn.
    /// </summary>
    public bool ReadRacData(string strDataFile)
    {
      // The import needs a 3D view. If none can be set, it returns false before any data is read
      // or the model is touched.
      bool ret=wrapper.Doc.Set3DView();
      if (!ret) return false;
 
      // GetProjData refills the ProjectDeal tables from the file. The row counts below then set
      // the progress total.
      ProjectDeal.GetProjData(strDataFile);
      int sum = 0;
      if (ProjectDeal.DtBeam != null) sum += ProjectDeal.DtBeam.Rows.Count;
      if (ProjectDeal.DtAColumn != null) sum += ProjectDeal.DtAColumn.Rows.Count;
      if (ProjectDeal.DtColumn != null) sum += ProjectDeal.DtColumn.Rows.Count;
      if (ProjectDeal.DtWall != null) sum += ProjectDeal.DtWall.Rows.Count;
      if (ProjectDeal.DtSlab != null) sum += ProjectDeal.DtSlab.Rows.Count;
      // Cleared so that a cancel left over from an earlier import cannot stop this one at its
      // first row.
      m_Cancel = false;
      // The total counts only beam, column, wall and slab rows, because only those loops advance
      // the bar. Levels, grids and openings are built without ticking it.
      m_ProgressForm = new ProgressForm(sum, "正在导入数据，请稍候...");
      m_ProgressForm.DoFreshParenForm += frmPF_DoFreshParenForm;
      // With no rows to tick, the form is created but not shown. CloseForm is still called at the
      // end in either case.
      if(sum>0)
        m_ProgressForm.Show();
      // Only the architectural and structural columns made below are added to this list. Walls,
      // beams and slabs are not.
      List<Element> listCreatedEle = new List<Element>();

      Transaction tstart = new Transaction(wrapper.Doc, "BuildModel");
      tstart.Start();
      try
      {
        //先清除所有原有的东西
        List<Level> listLevelsTmp = wrapper.Doc.GetLevels();
        // Every existing level is gathered and removed in one Deletes call. The level map below
        // therefore only ever points at levels made in this transaction.
        ElementSet listEleTmp = new ElementSet();
        foreach (Level l in listLevelsTmp)
        {
          listEleTmp.Insert(l);
        }
        wrapper.Doc.Deletes(listEleTmp);

        //导入信息
        //标高
        Dictionary<string, Level> listLevelsData = new Dictionary<string, Level>();
        for (int i = 0; i < ProjectDeal.DtLevel.Rows.Count; i++)
        {
          DataRow dr =ProjectDeal.DtLevel.Rows[i];
          string strDefId = dr["DefId"].ToString();
          string strName = dr["LevelName"].ToString();
          double elevation = dr["Elevation"].ToString().ToDouble();
          // NewLevel takes the saved elevation exactly as stored, in API units. The saved name is
          // applied straight after creation.
          Level mylevel = wrapper.DocCreater.NewLevel(elevation);
          mylevel.Name = strName;
          // Each rebuilt level gets a structural plan view with the same name.
          VersionAdapter.CreateViewPlanVer(wrapper.Doc, strName, mylevel, ViewDisciplineT.VIEW_DISC_STRUCTURAL, null);
          listLevelsData.Add(strDefId, mylevel);
        }
        //轴网
        for(int i=0;i<ProjectDeal.DtGrid.Rows.Count;i++)
        {
          DataRow dr = ProjectDeal.DtGrid.Rows[i];
          string strDefId = dr["DefId"].ToString();
          string strGridName = dr["GridName"].ToString();
          Grid gridTmp = null;
          // A zero bulge gives a Line and any other value gives an Arc. The cast matches the
          // overload NewGrid expects.
          Curve curve = GetCurve(dr);
          if (curve is Autodesk.Revit.DB.Line)
          {
            gridTmp = wrapper.DocCreater.NewGrid(curve as Autodesk.Revit.DB.Line);
          }
          else
          {
            gridTmp = wrapper.DocCreater.NewGrid(curve as Autodesk.Revit.DB.Arc);
          }
          gridTmp.Name = strGridName;
          // Grids are extended to all levels. All levels were created just above, so they exist
          // before this step.
          gridTmp.ExtendToAllLevels();
        }
        //梁
        List<string> beamDefId = new List<string>(); 
        // Beams are built before columns, unhosted openings, walls and slabs. Every one of these
        // loops draws on the levels made above.
        for (int i = 0; i < ProjectDeal.DtBeam.Rows.Count; i++)
        {
          // Throwing is how a cancel from the progress form stops the import: the catch below
          // closes the form, rolls back the whole "BuildModel" transaction and returns false, so
          // nothing from a cancelled run stays in the model.
          if (m_Cancel) throw new Exception();//通过抛出异常来中断导入
          m_ProgressForm.UpdateProgressBar();
          DataRow dr = ProjectDeal.DtBeam.Rows[i];
          string strLevelId = dr["LevelId"].ToString();
          // The section symbol comes from the row's B and H, passed to GetFrameType with
          // StructuralType.Beam, so BeamSection supplies it.
          FamilySymbol fsTmp = GetFrameType(dr, Autodesk.Revit.DB.Structure.StructuralType.Beam);
          Curve curveTmp = GetCurve(dr);
          Level level = listLevelsData[strLevelId];
          // The beam is placed on the saved curve at the saved reference level. Only a beam that
          // comes back non-null is given its justification and recorded.
          FamilyInstance createdFamIns = wrapper.DocCreater.NewFamilyInstance(curveTmp, fsTmp, level, Autodesk.Revit.DB.Structure.StructuralType.Beam);
          if (createdFamIns != null)
          {
            int alignment = dr["Alignment"].ToString().ToInt();
            if (alignment != 0)
              createdFamIns.SetHJustification(alignment);
            string strDefId = dr["DefId"].ToString();
            beamDefId.Add(strDefId);
          }
        }
        //建筑柱
        List<string> arcolumnDefId = new List<string>();
        for (int i = 0; i < ProjectDeal.DtAColumn.Rows.Count; i++)
        {
          if (m_Cancel) throw new Exception();//通过抛出异常来中断导入
          m_ProgressForm.UpdateProgressBar();
          DataRow dr = ProjectDeal.DtAColumn.Rows[i];
          string strLevelIdBase = dr["BaseLevelId"].ToString();
          string strLevelIdTop = dr["TopLevelId"].ToString();
          // Rotate holds the angle saved for a point-placed column. Curve-placed columns were
          // saved with 0 and are not rotated.
          double angle = dr["Rotate"].ToString().ToDouble();
          Level levelBase = listLevelsData[strLevelIdBase];
          Level levelTop = listLevelsData[strLevelIdTop];
          // Architectural columns are rebuilt as UnknownFraming instances. Their symbol comes from
          // GetArcFrameType, together with the ChangeAColumn choice stored with the data.
          FamilySymbol fsTmp = GetArcFrameType(dr, Autodesk.Revit.DB.Structure.StructuralType.UnknownFraming, ProjectDeal.ChangeAColumn);

          // DownPoint is parsed for every row, since both saved forms of a column fill it.
          XYZ startpoint = dr["DownPoint"].ToString().ToXYZ(1.0, false);
          string strEndPoint = dr["UpPoint"].ToString();
          FamilyInstance createdFamIns = null;
          // An empty UpPoint marks a point-placed column. Otherwise a line from DownPoint to
          // UpPoint is used.
          if (strEndPoint.Length == 0)
          {
            createdFamIns = wrapper.DocCreater.NewFamilyInstance(startpoint, fsTmp, levelBase, Autodesk.Revit.DB.Structure.StructuralType.UnknownFraming);
          }
          else
          {
            XYZ endpoint = dr["UpPoint"].ToString().ToXYZ(1.0, false);
            Autodesk.Revit.DB.Line aline = PubMethodR.CreateBound(startpoint, endpoint);
            createdFamIns = wrapper.DocCreater.NewFamilyInstance(aline, fsTmp, levelBase, Autodesk.Revit.DB.Structure.StructuralType.UnknownFraming);
          }
          if (createdFamIns != null)
          {
            string strDefId = dr["DefId"].ToString();
            arcolumnDefId.Add(strDefId);
            if (angle != 0)
            {
              // The rotation axis is vertical and goes through the base point, so the column turns
              // in plan about its own location.
              Autodesk.Revit.DB.Line axis = PubMethodR.CreateBound(startpoint, startpoint.AddZ(1.0));
              wrapper.Doc.RotateElement(createdFamIns, axis, angle);
            }
            // Levels and offsets are set after placement and rotation, so the saved base and top
            // values override whatever placement assigned.
            createdFamIns.SetBaseLevel(levelBase.Id);
            createdFamIns.SetTopLevel(levelTop.Id);
            createdFamIns.SetBaseOffset(dr["BaseOffset"].ToString().ToDouble());
            createdFamIns.SetTopOffset(dr["TopOffset"].ToString().ToDouble());
            // Recorded for ExecuteSplitColumn, which runs only after the commit.
            listCreatedEle.Add(createdFamIns);
          }
        }
        //结构柱
        List<string> columnDefId = new List<string>();
        for (int i = 0; i < ProjectDeal.DtColumn.Rows.Count; i++)
        {
          if (m_Cancel) throw new Exception();//通过抛出异常来中断导入
          m_ProgressForm.UpdateProgressBar();
          DataRow dr = ProjectDeal.DtColumn.Rows[i];
          string strLevelIdBase = dr["BaseLevelId"].ToString();
          string strLevelIdTop = dr["TopLevelId"].ToString();
          double angle = dr["Rotate"].ToString().ToDouble();
          Level levelBase = listLevelsData[strLevelIdBase];
          Level levelTop = listLevelsData[strLevelIdTop];
          // Structural columns use GetFrameType, so their sections are SectRect or SectCircle
          // rather than the architectural kinds.
          FamilySymbol fsTmp = GetFrameType(dr, Autodesk.Revit.DB.Structure.StructuralType.Column);

          XYZ startpoint = dr["DownPoint"].ToString().ToXYZ(1.0, false);
          string strEndPoint = dr["UpPoint"].ToString();
          FamilyInstance createdFamIns = null;
          if (strEndPoint.Length == 0)
          {
            createdFamIns = wrapper.DocCreater.NewFamilyInstance(startpoint, fsTmp, levelBase, Autodesk.Revit.DB.Structure.StructuralType.Column);
          }
          else
          {
            XYZ endpoint = dr["UpPoint"].ToString().ToXYZ(1.0, false);
            Autodesk.Revit.DB.Line aline = PubMethodR.CreateBound(startpoint, endpoint);
            createdFamIns = wrapper.DocCreater.NewFamilyInstance(aline, fsTmp, levelBase, Autodesk.Revit.DB.Structure.StructuralType.Column);
          }
          if (createdFamIns != null)
          {
            string strDefId = dr["DefId"].ToString();
            columnDefId.Add(strDefId);
            if (angle != 0)
            {
              Autodesk.Revit.DB.Line axis = PubMethodR.CreateBound(startpoint, startpoint.AddZ(1.0));
              wrapper.Doc.RotateElement(createdFamIns, axis, angle);
            }
            createdFamIns.SetBaseLevel(levelBase.Id);
            createdFamIns.SetTopLevel(levelTop.Id);
            createdFamIns.SetBaseOffset(dr["BaseOffset"].ToString().ToDouble());
            createdFamIns.SetTopOffset(dr["TopOffset"].ToString().ToDouble());
            listCreatedEle.Add(createdFamIns);
          }
        }
        //开洞(结构梁，结构板 和 楼板的开洞放在下面加)
        for (int i = 0; i < ProjectDeal.DtOpening.Rows.Count; i++)
        {
          DataRow dr = ProjectDeal.DtOpening.Rows[i];
          string strDefId = dr["DefId"].ToString();
          // HostType and HostId decide which pass builds an opening. This loop takes only rows
          // with type 0 and an empty HostId; NewOpening takes the hosted rows as each wall or slab
          // is created.
          int intHostType = dr["HostType"].ToString().ToInt();
          // Only unhosted openings are built here, between their saved levels. Hosted ones are cut
          // later, when their wall or slab is created.
          if (intHostType == 0 && dr["HostId"].ToString().Length == 0)
          {
            string strLevelIdBase = dr["BaseLevelId"].ToString();
            string strLevelIdTop = dr["TopLevelId"].ToString();
            Level levelBase = listLevelsData[strLevelIdBase];
            Level levelTop = listLevelsData[strLevelIdTop];
            // The outline is read from DtCurve under the opening's DefId, in SerialNo order.
            CurveArray ca = GetCurves(strDefId);
            // NewOpening with a base level, a top level and an outline makes an opening that spans
            // between the two levels. The saved levels and offsets are then set on it again.
            Opening opening = wrapper.DocCreater.NewOpening(levelBase, levelTop, ca);
            opening.SetBaseLevel(levelBase.Id);
            opening.SetTopLevel(levelTop.Id);
            opening.SetBaseOffset(dr["BaseOffset"].ToString().ToDouble());
            opening.SetTopOffset(dr["TopOffset"].ToString().ToDouble());
          }
        }
        //剪力墙
        List<string> wallDefId = new List<string>();
        List<Element> listCreatedWall = new List<Element>();
        for (int i = 0; i < ProjectDeal.DtWall.Rows.Count; i++)
        {
          if (m_Cancel) throw new Exception();//通过抛出异常来中断导入
          m_ProgressForm.UpdateProgressBar();

          DataRow dr = ProjectDeal.DtWall.Rows[i];
          string strDefId = dr["DefId"].ToString();
          string strLevelIdBase = dr["BaseLevelId"].ToString();
          string strLevelIdTop = dr["TopLevelId"].ToString();
          // WallHigh is the raw saved height and is passed to CreateWallVer as is.
          double height = dr["WallHigh"].ToString().ToDouble();
          // The wall type is looked up by thickness converted and rounded, so thicknesses that
          // round to the same value share one type.
          double width = dr["WallThick"].ToString().ToDouble().ConvertFromAPI().Round();
          Level levelBase = listLevelsData[strLevelIdBase];
          // The top level is optional. When its id is not in the map, the wall keeps the height it
          // was created with and only the offsets are applied.
          Level levelTop = null;
          if (listLevelsData.ContainsKey(strLevelIdTop))
          {
            levelTop = listLevelsData[strLevelIdTop];
          }
          Curve curveTmp=GetCurve(dr);
          WallType newWallType = wrapper.Doc.GetWallType(width);
          Wall createdWall = VersionAdapter.CreateWallVer(wrapper.Doc, curveTmp, newWallType, levelBase, height, 0.0, true, true);
          if (createdWall != null)
          {
            string strWallDefId = dr["DefId"].ToString();
            wallDefId.Add(strWallDefId);
            if (levelTop != null)
            {
              createdWall.SetTopLevel(levelTop);
            }
            createdWall.SetBaseOffset(dr["BaseOffset"].ToString().ToDouble());
            createdWall.SetTopOffset(dr["TopOffset"].ToString().ToDouble());
            // Openings for this wall are looked up by its saved DefId. That id matches the HostId
            // stored for Opening rows and for door and window rows alike.
            NewOpening(strDefId, createdWall);
            listCreatedWall.Add(createdWall);
          }
        }
        //楼板
        List<string> slabDefId = new List<string>();
        for (int i = 0; i < ProjectDeal.DtSlab.Rows.Count; i++)
        {
          if (m_Cancel) throw new Exception();//通过抛出异常来中断导入
          m_ProgressForm.UpdateProgressBar();

          DataRow dr = ProjectDeal.DtSlab.Rows[i];
          string strDefId = dr["DefId"].ToString();
          string strLevelId = dr["LevelId"].ToString();
          // The floor type is chosen by rounded thickness, in the same way as wall types above.
          double width = dr["SlabThick"].ToString().ToDouble().ConvertFromAPI().Round();
          // The slab outline comes from the DtCurve rows saved under the slab's DefId, in SerialNo
          // order.
          CurveArray curves = GetCurves(strDefId);
          Level level = listLevelsData[strLevelId];

          FloorType floorType = wrapper.Doc.GetFloorType(width);
          // NewFloor is called with its structural flag set to true. Every rebuilt slab, those
          // saved from roofs included, is therefore a structural floor.
          Floor flr = wrapper.DocCreater.NewFloor(curves, floorType, level, true);
          if (flr != null)
          {
            string strFloorDefId = dr["DefId"].ToString();
            slabDefId.Add(strFloorDefId);
            // The saved offset is applied after creation through the height-above-level parameter.
            flr.SetParameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, dr["Offset"].ToString().ToDouble());
            NewOpening(strDefId, flr);
          }
        }
      }
      catch
      {
        m_ProgressForm.CloseForm();
        tstart.RollBack();
        return false;
      }
      // The form is closed before the commit, so it is already gone when the commit and the column
      // split run.
      m_ProgressForm.CloseForm();
      tstart.Commit();
      // Columns are split only after the transaction has committed, and only the columns created
      // in this run are passed in.
      OperateHelper.ExecuteSplitColumn(wrapper, listCreatedEle);
      return true;
    }

    /// <summary>
    /// Raised by the progress form. It sets the flag that the import loops check before each row,
    /// and then closes the form.
    /// </summary>
    private void frmPF_DoFreshParenForm(OperateEventArgs e)
    {
      m_Cancel = true;
      if (m_ProgressForm != null)
        m_ProgressForm.Close();
    }

    //辅助函数
    private void AddXYZ(XYZ pt,int intHostId,int intSerialNo)
    {
      // Appends one point row. The caller supplies the host id and the 0-based index that GetXYZs
      // later sorts by.
      DataRow dr = ProjectDeal.DtXYZ.NewRow();
      dr["HostId"] = intHostId;
      dr["SerialNo"] = intSerialNo;
      dr["Point"] = pt.ToString("");
      ProjectDeal.DtXYZ.Rows.Add(dr);
    }

    /// <summary>
    /// Stores one boundary curve as start, end and bulge, keyed by host id and position, so
    /// GetCurves can rebuild the loop in order.
    /// </summary>
    private void AddCurve(Curve curve,int intHostId,int intSerialNo)
    {
      XYZ start = new XYZ();
      XYZ end = new XYZ();
      double bulge = 0.0;
      curve.GetCurveData(out start, out end, out bulge);
      DataRow dr = ProjectDeal.DtCurve.NewRow();
      dr["HostId"] = intHostId;
      dr["SerialNo"] = intSerialNo;
      dr["StartPoint"] = start.ToString("");
      dr["EndPoint"] = end.ToString("");
      dr["Bulge"] = bulge;
      ProjectDeal.DtCurve.Rows.Add(dr);
    }

    /// <summary>
    /// Rebuilds a line or arc from a row's StartPoint, EndPoint and Bulge, which is the same triple
    /// that AddCurve and the grid, beam and wall rows store.
    /// </summary>
    private Curve GetCurve(DataRow row)
    {
      // Coordinates are read back with the same ToXYZ(1.0, false) call used for column points, so
      // they stay in the API units they were saved in.
      XYZ start = row["StartPoint"].ToString().ToXYZ(1.0, false);
      XYZ end = row["EndPoint"].ToString().ToXYZ(1.0, false);
      double bulege = row["Bulge"].ToString().ToDouble();
      XYZPair pair = new XYZPair(start, end);
      return pair.NewCurve(bulege);
    }

    private CurveArray GetCurves(string strDefId)
    {
      // An empty array is returned when no curve rows carry this host id.
      CurveArray curves = new CurveArray();
      // The filter value is quoted as a string and the rows are sorted by SerialNo. That sort
      // restores the order in which the boundary was saved, so the rebuilt CurveArray runs in the
      // same sequence as the original loop.
      DataRow[] drs = ProjectDeal.DtCurve.Select("HostId = '" + strDefId + "'", "SerialNo");
      foreach (DataRow dr in drs)
      {
        curves.Append(GetCurve(dr));
      }
      return curves;
    }

    /// <summary>
    /// Reads back the points that AddXYZ saved for one host id. The list is empty when there are
    /// none.
    /// </summary>
    private List<XYZ> GetXYZs(string strDefId)
    {
      List<XYZ> curves = new List<XYZ>();
      // Points come back in SerialNo order. For a wall opening this means index 0 is the lower
      // start corner and index 1 is the raised end corner, as they were written.
      DataRow[] drs = ProjectDeal.DtXYZ.Select("HostId = '" + strDefId + "'", "SerialNo");
      foreach (DataRow dr in drs)
      {
        XYZ pt = dr["Point"].ToString().ToXYZ(1.0, false);
        curves.Add(pt);
      }
      return curves;
    }

    /// <summary>
    /// Passes false for changeAColumn. The Beam and Column branches do not read that flag.
    /// </summary>
    public FamilySymbol GetFrameType(DataRow dr, StructuralType stType)
    {
      return GetFrameType(dr, stType, false);
    }

    /// <summary>
    /// B and H are converted and rounded before use. A zero B returns null. A zero H means a
    /// circular section with diameter B; otherwise the section is rectangular B by H.
    /// </summary>
    public FamilySymbol GetFrameType(DataRow dr, StructuralType stType, bool changeAColumn)
    {
      FamilySymbol fs = null;
      // Both sizes go through ConvertFromAPI and Round first, so the section is chosen by the
      // rounded values rather than the raw API numbers.
      double B = dr["B"].ToString().ToDouble().ConvertFromAPI().Round();
      double H = dr["H"].ToString().ToDouble().ConvertFromAPI().Round();
      if (B == 0) return null;
      SectionEnum tp;
      List<double> pramList = new List<double>();
      // For example, B 400 and H 0 give SectCircle with the list [400], while B 300 and H 600 give
      // SectRect with [300, 600].
      if (H == 0)
      {
        tp = SectionEnum.SectCircle;
        pramList.Add(B);
      }
      else
      {
        tp = SectionEnum.SectRect;
        pramList.Add(B);
        pramList.Add(H);
      }
      // Only Beam, Column and UnknownFraming choose a symbol. Any other structural type leaves fs
      // null, and that null is returned.
      switch (stType)
      {
        case StructuralType.Beam:
          fs = BeamSection.GetBeamType(this.wrapper.Doc, tp, pramList);
          break;

        case StructuralType.Column:
          fs = ColumnSection.GetColumnType(this.wrapper.Doc, tp, pramList);
          break;

        // UnknownFraming, which is used for architectural columns, also takes its symbol from
        // ColumnSection.
        case StructuralType.UnknownFraming:
          if (changeAColumn)
            fs = ColumnSection.GetColumnType(this.wrapper.Doc, tp, pramList);
          else
            fs = ColumnSection.GetColumnType(this.wrapper.Doc, tp, pramList);
          break;
      }
      return fs;
    }

    /// <summary>
    /// Same rules as GetFrameType, but it asks for the architectural section kinds, so the rebuilt
    /// column uses an architectural-style type.
    /// </summary>
    public FamilySymbol GetArcFrameType(DataRow dr, StructuralType stType, bool changeAColumn)
    {
      FamilySymbol fs = null;
      double B = dr["B"].ToString().ToDouble().ConvertFromAPI().Round();
      double H = dr["H"].ToString().ToDouble().ConvertFromAPI().Round();
      if (B == 0) return null;
      SectionEnum tp;
      List<double> pramList = new List<double>();
      // For example, B 500 and H 0 give ArcCircleColumn with [500], while B 400 and H 400 give
      // ArcSquareColum with [400, 400].
      if (H == 0)
      {
        tp = SectionEnum.ArcCircleColumn;
        pramList.Add(B);
      }
      else
      {
        tp = SectionEnum.ArcSquareColum;
        pramList.Add(B);
        pramList.Add(H);
      }
      // The same three structural types choose a symbol as in GetFrameType. Within this class the
      // method is called only with UnknownFraming, from ReadRacData.
      switch (stType)
      {
        case StructuralType.Beam:
          fs = BeamSection.GetBeamType(this.wrapper.Doc, tp, pramList);
          break;

        case StructuralType.Column:
          fs = ColumnSection.GetColumnType(this.wrapper.Doc, tp, pramList);
          break;

        case StructuralType.UnknownFraming:
          if (changeAColumn)
            fs = ColumnSection.GetColumnType(this.wrapper.Doc, tp, pramList);
          else
            fs = ColumnSection.GetColumnType(this.wrapper.Doc, tp, pramList);
          break;
      }
      return fs;
    }

    private void NewOpening(string strHostId,Element element)
    {
      // Openings are attached by the saved host id. This runs right after each wall or slab is
      // created, so the host exists before its openings are cut. HostType 1 means a wall and 2
      // means a floor. Other host types are ignored here; unhosted openings (type 0) are built
      // earlier from their levels.
      DataRow[] dtrs = ProjectDeal.DtOpening.Select("HostId = '" + strHostId + "'");
      foreach(DataRow dr in dtrs)
      {
        string strDefId = dr["DefId"].ToString();
        int intHostType = dr["HostType"].ToString().ToInt();
        switch(intHostType)
        {
          case 1:
            List<XYZ> ptTmp=GetXYZs(strDefId);
            // A wall opening is built from exactly two corner points. Rows with any other point
            // count are skipped.
            if (ptTmp.Count != 2) continue;
            // The wall branch is reached by rows saved with HostType 1. SaveRacData writes that
            // code only for Opening elements hosted in walls and for door and window rows.
            Wall hostWall=element as Wall;
            // The two points are the corners of the cut: the first is low and the second raised,
            // as the save wrote them.
            wrapper.DocCreater.NewOpening(hostWall, ptTmp[0], ptTmp[1]);
            break;
          case 2:
            // Slab openings use their DtCurve outline in SerialNo order.
            CurveArray bdrysTmp = GetCurves(strDefId);
            wrapper.DocCreater.NewOpening(element, bdrysTmp, true);
            break;
        }
      }
    }
    
    /// <summary>
    /// Writes the structural model to XML: beams, structural columns, walls with their openings,
    /// and floors with their openings, followed by an empty deleted-element section. Coordinates
    /// and sizes are passed through ConvertFromAPI and Round before they are written.
    /// </summary>
    public void SaveRstDataXml(string strDataFile)
    {
       // Encoding.Default is the machine's ANSI code page, and the XML declaration records it.
       // Readers depend on that declaration to decode the Chinese element names.
       XmlTextWriter tw = new XmlTextWriter(strDataFile,System.Text.Encoding.Default);
       tw.Formatting = Formatting.Indented;
       tw.WriteStartDocument();
       tw.WriteStartElement("ZENTANORStructData");
       //总体信息
       tw.WriteStartElement("总体信息");
       // The 标志 element is written with the fixed value 0.
       tw.WriteElementString("标志", "0");
       tw.WriteEndElement();

       //梁信息
       int serialNumber = 1;
       // All beams are written here. No type list narrows them, as listBeamType does in
       // SaveRacData.
       List<FamilyInstance> listInst = wrapper.Doc.GetBeam();
       tw.WriteStartElement("梁信息");
       // The count is written before the items and equals the list size, since every beam in the
       // list writes exactly one item.
       tw.WriteElementString("梁数量", listInst.Count.ToString());
       foreach (FamilyInstance fi in listInst)
       {
         Curve curve = fi.Location.GetCurve();
         XYZ start = new XYZ();
         XYZ end = new XYZ();
         double bulge = 0.0;
         curve.GetCurveData(out start, out end, out bulge);
         // Unlike the data tables, the XML carries converted, rounded coordinates. The bulge is
         // written as GetCurveData returns it.
         start = start.ConvertFromAPI().Round();
         end = end.ConvertFromAPI().Round();
         Element elementType = fi.GetElementType();
         //梁宽
         double width = elementType.GetParameterDouble("B").ConvertFromAPI().Round();
         //梁高
         double height = elementType.GetParameterDouble("H").ConvertFromAPI().Round();
         if (width.Equals(0) && height.Equals(0))
         {
           //梁宽
           width = elementType.GetParameterDouble("b").ConvertFromAPI().Round();
           //梁高
           height = elementType.GetParameterDouble("h").ConvertFromAPI().Round();
         }
         string strNum = serialNumber.ToString();
         string strStartPoint = start.ToString("");
         string strEndPoint = end.ToString("");
         string strBulge = bulge.ToString();
         // Section type "1" is written when the height is non-zero and "2" when only a width
         // exists. Width and height are read from "B" and "H" first, and "b" and "h" are used only
         // when both are zero.
         string strHeightWidthRatio = height != 0 ? "1" : "2";
         string strWidth = width.ToString();
         string strHeight = height.ToString();
         string strFamilyName="";
         string strTypeName="";
         // GetElementInfo supplies the family and type names that are written as 族名 and 类型名.
         ElementExtend.GetElementInfo(fi, out strFamilyName, out strTypeName);
         tw.WriteStartElement("梁" + serialNumber);
         tw.WriteElementString("序号", strNum);
         // This structural export fills Rst_ID with the element id and leaves Rac_ID empty.
         // SaveRacDataXml does the reverse for most of its items.
         tw.WriteElementString("Rac_ID","");
         tw.WriteElementString("Rst_ID", (fi.Id.IntegerValue).ToString());
         tw.WriteElementString("族名", strFamilyName);
         tw.WriteElementString("类型名", strTypeName);
         tw.WriteElementString("起点", strStartPoint);
         tw.WriteElementString("终点", strEndPoint);
         tw.WriteElementString("凸度", strBulge);
         tw.WriteElementString("截面类型", strHeightWidthRatio);
         tw.WriteElementString("截面参数1", strWidth);
         tw.WriteElementString("截面参数2", strHeight);
         tw.WriteEndElement();
         serialNumber++;
       }
       tw.WriteEndElement();

       //柱信息
       serialNumber = 1;
       // The columns come from GetStructColumnPoint, and each one is written from its location
       // point and rotation.
       List<FamilyInstance> lstColumnPoint = wrapper.Doc.GetStructColumnPoint();
       tw.WriteStartElement("结构柱信息");
       tw.WriteElementString("结构柱数量", lstColumnPoint.Count.ToString());
       List<string> columnIdStrList = new List<string>();
       foreach (FamilyInstance column in lstColumnPoint)
       {
         double orientation = 0.0;
         XYZ point = column.Location.GetPoint(out orientation).ConvertFromAPI().Round();
         double zDouble = 0;
         // GetElementHeight returns the column height and, through zDouble, the Z that replaces
         // the location point's height below.
         double length = column.GetElementHeight(out zDouble);
         Element elementType = column.GetElementType();
         //柱宽
         double width = elementType.GetParameterDouble("B").ConvertFromAPI().Round();
         //柱高
         double height = elementType.GetParameterDouble("H").ConvertFromAPI().Round();
         if (width.Equals(0) && height.Equals(0))
         {
           //柱宽
           width = elementType.GetParameterDouble("b").ConvertFromAPI().Round();
           //柱高
           height = elementType.GetParameterDouble("h").ConvertFromAPI().Round();
         }
         string strNum = serialNumber.ToString();
         // The point keeps its converted X and Y but takes zDouble as Z. That Z is written as
         // GetElementHeight gives it, with no conversion or rounding in this method.
         string strPoint = point.NewZ(zDouble).ToString("");
         string strOrientation = orientation.ToString();
         string strLength = length.ToString();
         // The section type follows the same rule as for beams: 1 when the height is non-zero, 2
         // otherwise.
         string strHeightWidthRatio = height != 0 ? "1" : "2";
         string strWidth = width.ToString();
         string strHeight = height.ToString();
         string strFamilyName = "";
         string strTypeName = "";
         ElementExtend.GetElementInfo(column, out strFamilyName, out strTypeName);
         tw.WriteStartElement("柱" + serialNumber);
         tw.WriteElementString("序号", strNum);
         tw.WriteElementString("Rac_ID", "");
         tw.WriteElementString("Rst_ID", (column.Id.IntegerValue).ToString());
         tw.WriteElementString("族名", strFamilyName);
         tw.WriteElementString("类型名", strTypeName);
         tw.WriteElementString("定位点", strPoint);
         tw.WriteElementString("角度", strOrientation);
         tw.WriteElementString("柱高", strLength);
         tw.WriteElementString("截面类型", strHeightWidthRatio);
         tw.WriteElementString("截面参数1", strWidth);
         tw.WriteElementString("截面参数2", strHeight);
         tw.WriteEndElement();
         serialNumber++;
       }
       tw.WriteEndElement();

       //墙信息
       List<Opening> listOpening = wrapper.Doc.GetOpening();
       // Two kinds of wall openings are gathered once for the whole document: Opening elements,
       // and family instances from GetWallOpening. Each wall then picks its own openings out of
       // both lists.
       List<FamilyInstance> listWallOpening=wrapper.Doc.GetWallOpening();
       serialNumber = 1;
       List<Wall> listWall = wrapper.Doc.GetWall();
       List<string> wallIdStrList = new List<string>();
       tw.WriteStartElement("剪力墙信息");
       tw.WriteElementString("剪力墙数量", listWall.Count.ToString());
       foreach (Wall wall in listWall)
       {
         List<Opening> listOpeningTmp = wall.GetOpening(listOpening);
         List<FamilyInstance> listWallOpeningTmp = wall.GetOpening(listWallOpening);
         Curve curve = wall.Location.GetCurve();
         XYZ start = new XYZ();
         XYZ end = new XYZ();
         double bulge = 0.0;
         double heightOffset = wall.GetBaseOffset();
         curve.GetCurveData(out start, out end, out bulge);
         // Both end points are raised by the wall's base offset before conversion, so Z is the
         // actual bottom of the wall and not the level elevation.
         start = start.NewZ(start.Z + heightOffset).ConvertFromAPI().Round();
         end = end.NewZ(end.Z + heightOffset).ConvertFromAPI().Round();
         double height =wall.GetHeight().ConvertFromAPI().Round();
         Element elementTop = wall.GetTopLevel();
         if (elementTop != null)
         {
           Level levelTop = elementTop as Level;
           double heightOffsetTop = wall.GetTopOffset();
           // With a top level, the height is measured from the wall bottom to the top level plus
           // its offset. For example, a top at 3000 and a start Z of 0 give 3000. Without a top
           // level, the wall's own height parameter is used.
           height = Math.Abs((levelTop.Elevation + heightOffsetTop).ConvertFromAPI() - start.Z).Round();
         }
         // The thickness is the wall's structural thickness, converted and rounded.
         double thickness = wall.GetWallStructThick().ConvertFromAPI().Round();
         string strNum = serialNumber.ToString();
         string strStartPoint = start.ToString("");
         string strEndPoint = end.ToString("");
         string strBulge = bulge.ToString();
         string strHeight = height.ToString();
         string strThickness = thickness.ToString();
         string strFamilyName = "";
         string strTypeName = "";
         ElementExtend.GetElementInfo(wall, out strFamilyName, out strTypeName);
         tw.WriteStartElement("墙" + strNum);
         tw.WriteElementString("序号", strNum);
         tw.WriteElementString("Rac_ID", "");
         tw.WriteElementString("Rst_ID", (wall.Id.IntegerValue).ToString());
         tw.WriteElementString("族名", strFamilyName);
         tw.WriteElementString("类型名", strTypeName);
         tw.WriteElementString("起点", strStartPoint);
         tw.WriteElementString("终点", strEndPoint);
         tw.WriteElementString("凸度", strBulge);
         tw.WriteElementString("墙高", strHeight);
         tw.WriteElementString("墙厚", strThickness);
         if (listOpeningTmp.Count > 0 || listWallOpeningTmp.Count > 0)
         {
           tw.WriteStartElement("墙洞");
           // The count adds both kinds of opening. Only rectangular Opening elements and the
           // family-instance openings write an item, so the count can be larger than the number of
           // items written.
           tw.WriteElementString("墙洞数量", (listOpeningTmp.Count + listWallOpeningTmp.Count).ToString());
           for (int i = 0; i < listOpeningTmp.Count; i++)
           {
             Opening op = listOpeningTmp[i];
             if (op.IsRectBoundary)
             {
               List<XYZ> ptTmp = op.BoundaryRect.ToList<XYZ>();
               start = ptTmp[0].ConvertFromAPI().Round();
               end = ptTmp[1].ConvertFromAPI().Round();
               // Opening items are numbered by their position in the Opening list, and family
               // instances continue after that list. For example, two Opening elements and one
               // family instance give 墙洞1, 墙洞2 and 墙洞3.
               strNum = (i + 1).ToString();
               strStartPoint = start.ToString("");
               strEndPoint = end.ToString("");
               tw.WriteStartElement("墙洞" + strNum);
               tw.WriteElementString("序号", strNum);
               tw.WriteElementString("Rac_ID", "");
               tw.WriteElementString("Rst_ID", (op.Id.IntegerValue).ToString());
               // For an Opening element, the depth written is the wall's width.
               tw.WriteElementString("深度", wall.Width.ConvertFromAPI().Round().ToString());
               tw.WriteElementString("点1", strStartPoint);
               tw.WriteElementString("点2", strEndPoint);
               tw.WriteEndElement();
             }
           }
           for (int i = 0; i < listWallOpeningTmp.Count; i++)
           {
             FamilyInstance op = listWallOpeningTmp[i];
             LocationPoint pt = op.Location as LocationPoint;
             strNum = (i + 1 + listOpeningTmp.Count).ToString();
             tw.WriteStartElement("墙洞" + strNum);
             tw.WriteElementString("序号", strNum);
             tw.WriteElementString("Rac_ID", "");
             tw.WriteElementString("Rst_ID", (op.Id.IntegerValue).ToString());
             // Only the two opening families named here get points and sizes. For other family
             // names, the points written are whatever start and end were left with from earlier.
             if (op.Symbol.Family.Name.Equals("矩形洞口"))
             {
               double length = op.Symbol.GetParameterDouble("长度L");
               double width = op.Symbol.GetParameterDouble("宽度B");
               double depth = op.Symbol.GetParameterDouble("洞深h");
               // vec points from the wall's end toward its start, so start lies on the start side
               // of the opening centre and end on the other.
               XYZ vec = curve.StartPoint().Subtract(curve.EndPoint()).Normalize();
               // The corners are spread along the wall by half the length L and vertically by half
               // the width B. For example, centre (0,0,1000), L 800, B 600 and a wall running
               // along X give corners at (±400,0,1300) and (∓400,0,700).
               start = pt.Point + vec * length / 2;
               end = pt.Point - vec * length / 2;
               vec = new XYZ(0, 0, 1);
               start = start+(vec * width / 2);
               end = end-(vec * width / 2);
               // The depth comes from the family's own parameter, converted and rounded.
               tw.WriteElementString("深度", depth.ConvertFromAPI().Round().ToString());
             }
             else if (op.Symbol.Family.Name.Equals("圆形洞口"))
             {
               double diameter = op.Symbol.GetParameterDouble("洞口直径D");
               double depth = op.Symbol.GetParameterDouble("洞口深度h");
               XYZ center = pt.Point;
               XYZ vec = curve.StartPoint().Subtract(curve.EndPoint()).Normalize(); 
               // A circular opening is written as the two ends of its diameter along the wall,
               // through its centre.
               start = center + vec * diameter / 2;
               end = center - vec * diameter / 2;
               tw.WriteElementString("直径", diameter.ConvertFromAPI().Round().ToString());
               tw.WriteElementString("深度", depth.ConvertFromAPI().Round().ToString());
             }
             // start and end are still in API units at this point. They are converted and rounded
             // once here, after either branch has run.
             start = start.ConvertFromAPI().Round();
             end = end.ConvertFromAPI().Round();
             tw.WriteElementString("点1", start.ToString(""));
             tw.WriteElementString("点2", end.ToString(""));
             int dir = 1;
             PlanarFace face=wall.GetGeometryObjectFromReference(op.HostFace) as PlanarFace;
             // Direction is 1 when the hosting face points the same way as the wall orientation,
             // or when no planar face is found. Otherwise it is 0.
             if (face!=null && !face.Normal.IsEqual(wall.Orientation)) dir = 0;
             tw.WriteElementString("方向",dir.ToString());
             tw.WriteEndElement();
           }
           tw.WriteEndElement();
         }
         tw.WriteEndElement();
         serialNumber++;
       }
       tw.WriteEndElement();


       //板信息
      serialNumber = 1;
      List<Floor> listFloor = wrapper.Doc.GetFloor();
       tw.WriteStartElement("板信息");
       tw.WriteElementString("板数量", listFloor.Count.ToString());
       foreach (Floor floor in listFloor)
       {
         // Every floor in the document is written. The thickness is the floor's structural
         // thickness, converted and rounded.
         double thickness = floor.GetFloorStructThick().ConvertFromAPI().Round();
         string strNum = serialNumber.ToString();
         string strThickness = thickness.ToString("");
         string strFamilyName = "";
         string strTypeName = "";
         ElementExtend.GetElementInfo(floor, out strFamilyName, out strTypeName);
         tw.WriteStartElement("板" + strNum);
         tw.WriteElementString("序号", strNum);
         tw.WriteElementString("Rac_ID", "");
         tw.WriteElementString("Rst_ID", (floor.Id.IntegerValue).ToString());
         tw.WriteElementString("族名", strFamilyName);
         tw.WriteElementString("类型名", strTypeName);
         tw.WriteElementString("板厚", strThickness);
         // The floor's openings are picked out of the document-wide list and handed to GetCurves.
         // The curves it returns are written as the 板边 block.
         List<Opening> listOpeningTmp = floor.GetOpening(listOpening);
         WriteXmlData(tw, "板", floor.GetCurves(listOpeningTmp));
         if (listOpeningTmp.Count > 0)
         {
           tw.WriteStartElement("板洞口");
           tw.WriteElementString("板洞口数量", listOpeningTmp.Count.ToString());
           for (int i = 0; i < listOpeningTmp.Count; i++)
           {
             Opening op = listOpeningTmp[i];
             strNum = (i + 1).ToString();
             tw.WriteStartElement("板洞口" + strNum);
             tw.WriteElementString("序号", strNum);
             tw.WriteElementString("Rac_ID", "");
             tw.WriteElementString("Rst_ID", (op.Id.IntegerValue).ToString());
             // Each floor opening writes its boundary as a 板洞口边 block, which LoadDataXml reads
             // under 板洞口.
             WriteXmlData(tw, "板洞口", op.BoundaryCurves);
             tw.WriteEndElement();
           }
           tw.WriteEndElement();
         }
         tw.WriteEndElement();
         serialNumber++;
       }
       tw.WriteEndElement();
       //删除的对象
       tw.WriteStartElement("删除构件");
       // The list is empty, so each deleted-element section is written with a count of 0 and no
       // items.
       List<string> deletedEleIDStrList = new List<string>();
       WriteXmlData(tw, "梁", deletedEleIDStrList);
       WriteXmlData(tw, "结构柱", deletedEleIDStrList);
       WriteXmlData(tw, "剪力墙", deletedEleIDStrList);
       WriteXmlData(tw, "板", deletedEleIDStrList);
       tw.WriteEndElement();

       tw.WriteEndElement();
       tw.WriteEndDocument();
       // Flush writes out any buffered output before Close releases the file.
       tw.Flush();
       tw.Close();
    }
    /// <summary>
    /// 将Id列表转意成XML数据项
    /// </summary>
    /// <param name="tw"></param>
    /// <param name="strType"></param>
    /// <param name="listEleId"></param>
    public void WriteXmlData(XmlTextWriter tw, string strType, List<string> listEleId)
    {
      // Writes a strType element that holds a strType + 数量 count and one numbered item per id. An
      // empty list gives only the count 0.
      string strNo = "";
      tw.WriteStartElement(strType);
      tw.WriteElementString(strType + "数量", listEleId.Count.ToString());
      for (int i = 0; i < listEleId.Count; i++)
      {
        string strEleId = listEleId[i];
        strNo = (i + 1).ToString();
        WriteXmlData(tw, strType, strEleId, strNo);
      }
      tw.WriteEndElement();
    }

    public void WriteXmlData(XmlTextWriter tw, string strType, string strEleId, string strNO)
    {
      // Element names are built from the type plus a 1-based number, for example "梁1", with "序号"
      // repeating the same number.
      tw.WriteStartElement(strType + strNO);
      tw.WriteElementString("序号", strNO);
      tw.WriteElementString("Rac_ID", strEleId);
      tw.WriteEndElement();
    }

    /// <summary>
    /// 将CurveArray转意成XML数据项
    /// </summary>
    /// <param name="tw"></param>
    /// <param name="strType"></param>
    /// <param name="curves"></param>
    public void WriteXmlData(XmlTextWriter tw, string strType, CurveArray curves)
    {
      string strNo = "";
      // This writes the "<type>边" block with its count. The loader reads "板边" and "屋顶边" by exactly
      // these names.
      tw.WriteStartElement(strType + "边");
      // The count element is written first, as type + 边数量. The loader skips children with that
      // name and treats every other child as an edge.
      tw.WriteElementString(strType + "边数量", curves.Size.ToString());
      for (int i = 0; i < curves.Size; i++)
      {
        Curve curveTmp = curves[i];
        strNo = (i + 1).ToString();
        WriteXmlData(tw, strType, curveTmp, strNo);
      }
      tw.WriteEndElement();
    }

    public void WriteXmlData(XmlTextWriter tw, string strType, Curve curve, string strNO)
    {
      XYZ start = new XYZ();
      XYZ end = new XYZ();
      double bulge = 0.0;
      // Each edge is stored as converted, rounded start and end points and the bulge as
      // GetCurveData returns it.
      curve.GetCurveData(out start, out end, out bulge);
      start=start.ConvertFromAPI().Round();
      end = end.ConvertFromAPI().Round();
      string strStartPoint = start.ToString("");
      string strEndPoint = end.ToString("");
      string strBulge = bulge.ToString();
      // Each edge element is named type + 边 + n, with n starting at 1. The loader reads edges in
      // document order rather than by these names.
      tw.WriteStartElement(strType + "边" +strNO);
      tw.WriteElementString("序号", strNO);
      tw.WriteElementString("起点", strStartPoint);
      tw.WriteElementString("终点", strEndPoint);
      tw.WriteElementString("凸度", strBulge);
      tw.WriteEndElement();
    }

    /// <summary>
    /// Writes the architectural export that LoadDataXml reads back. Each dictionary maps a type id
    /// to parameter names and values. It decides which instances are written, and it supplies the
    /// extra child elements written with each of them.
    /// </summary>
    public void SaveRacDataXml(string strDataFile, Dictionary<ElementId, Dictionary<string, string>> ArcColumnParamList, Dictionary<ElementId, Dictionary<string, string>> StColumnParamList, Dictionary<ElementId, Dictionary<string, string>> StBeamParamList, Dictionary<ElementId, Dictionary<string, string>> WallParamList, Dictionary<ElementId, Dictionary<string, string>> FloorParamList, Dictionary<ElementId, Dictionary<string, string>> RoofParamList)
    {
       // The root name must stay "建筑构件导出信息", because LoadDataXml selects this exact node when the
       // file is read back.
       XmlTextWriter tw = new XmlTextWriter(strDataFile, System.Text.Encoding.Default);
       tw.Formatting = Formatting.Indented;
       tw.WriteStartDocument();
       tw.WriteStartElement("建筑构件导出信息");

       //标高
       List<Level> levels = wrapper.Doc.GetLevels();
       tw.WriteStartElement("标高信息");
       tw.WriteElementString("标高数量", levels.Count.ToString());
       for (int i = 0; i < levels.Count; i++)
       {
         Level levelTmp = levels[i];
         tw.WriteStartElement("标高" + (i + 1).ToString());
         tw.WriteElementString("序号", (i + 1).ToString());
         tw.WriteElementString("Rac_ID", (levelTmp.Id.IntegerValue).ToString());
         tw.WriteElementString("Rst_ID", "");
         tw.WriteElementString("LevelName", levelTmp.Name);
         tw.WriteElementString("Elevation", levelTmp.Elevation.ToString());
         tw.WriteEndElement();
       }
       tw.WriteEndElement();

       //轴线
       List<Grid> girds = wrapper.Doc.GetGrids();
       tw.WriteStartElement("轴网信息");
       tw.WriteElementString("轴网数量", girds.Count.ToString());
       int tno=1;
       foreach (Grid g in girds)
       {
         Curve curve = g.Curve;
         XYZ start = new XYZ();
         XYZ end = new XYZ();
         double bulge = 0.0;
         curve.GetCurveData(out start, out end, out bulge);
         tw.WriteStartElement("轴网" + tno.ToString());
         tw.WriteElementString("序号", tno.ToString());
         tw.WriteElementString("Rac_ID", (g.Id.IntegerValue).ToString());
         tw.WriteElementString("Rst_ID", "");
         tw.WriteElementString("轴线名称", g.Name);
         tw.WriteElementString("起点", start.ToString(""));
         tw.WriteElementString("终点", end.ToString(""));
         tw.WriteElementString("凸度", bulge.ToString());
         tw.WriteEndElement();
         tno++;
       }
       tw.WriteEndElement();

       //柱信息 分为建筑柱和结构柱
       List<FamilyInstance> columns = wrapper.Doc.FilterElements<FamilyInstance>();
       //建筑柱
       WriteColumnXml(ArcColumnParamList, "建筑柱", tw, columns, BuiltInCategory.OST_Columns);
       //结构柱
       WriteColumnXml(StColumnParamList, "结构柱", tw, columns, BuiltInCategory.OST_StructuralColumns);

       //梁信息
       int serialNumber = 1;
       tw.WriteStartElement("结构梁信息");
       // Beams are picked from the instance list by category and by whether their symbol id is a
       // key of StBeamParamList. Types not chosen in that dictionary are left out.
       List<FamilyInstance> beams = GetFamilyInstance(StBeamParamList, columns, BuiltInCategory.OST_StructuralFraming);
       tw.WriteElementString("结构梁数量", beams.Count.ToString());
       if (beams.Count > 0)
       {
         foreach (FamilyInstance fi in beams)
         {

           Curve curve = fi.Location.GetCurve();
           XYZ start = new XYZ();
           XYZ end = new XYZ();
           double bulge = 0.0;
           curve.GetCurveData(out start, out end, out bulge);
           start = start.ConvertFromAPI().Round();
           end = end.ConvertFromAPI().Round();
           string strNum = serialNumber.ToString();
           string strStartPoint = start.ToString("");
           string strEndPoint = end.ToString("");
           string strBulge = bulge.ToString();
           string strFamilyName="";
           string strTypeName="";
           ElementExtend.GetElementInfo(fi, out strFamilyName, out strTypeName);
           tw.WriteStartElement("梁" + serialNumber);
           tw.WriteElementString("序号", strNum);
           tw.WriteElementString("Rac_ID", (fi.Id.IntegerValue).ToString());
           tw.WriteElementString("Rst_ID", "");
           tw.WriteElementString("族名", strFamilyName);
           tw.WriteElementString("类型名", strTypeName);
           tw.WriteElementString("起点", strStartPoint);
           tw.WriteElementString("终点", strEndPoint);
           tw.WriteElementString("凸度", strBulge);
           // Every dictionary entry is visited, but only the entry keyed by this beam's symbol id
           // writes its parameters.
           foreach (KeyValuePair<ElementId, Dictionary<string, string>> kvp in StBeamParamList)
           {
             foreach (KeyValuePair<string, string> kvp2 in kvp.Value)
             {
               // The "(mm)" suffix is removed because parentheses are not allowed in XML element
               // names. The loader then finds keys such as 矩形宽度B without it.
               if (fi.Symbol.Id == kvp.Key)//与所选尺寸匹配
               {
                 string strParamKey = kvp2.Key.Replace("(mm)", "");
                 tw.WriteElementString(strParamKey, kvp2.Value.ToString());
               }
             }
           }
           tw.WriteEndElement();
           serialNumber++;
         }
       }
       tw.WriteEndElement();

       //墙信息
       List<Opening> listOpening = wrapper.Doc.GetOpening();
       serialNumber = 1;
       tw.WriteStartElement("墙信息");
       List<Wall> listWall = wrapper.Doc.GetWall();
       // Walls are kept only when their type id is a key in WallParamList. Since dictionary keys
       // are unique, each wall is added at most once.
       List<Wall> walls = new List<Wall>();
       //过滤
       foreach (KeyValuePair<ElementId, Dictionary<string, string>> kvp in WallParamList)
       {
         foreach (Autodesk.Revit.DB.Wall w in listWall)
         {
           // A wall is kept when its WallType id equals the key. The outer loop runs over the
           // keys, so walls come out grouped by type in the dictionary's order.
           if (w.WallType.Id == kvp.Key)
           {
             walls.Add(w);
           }
         }
       }
       tw.WriteElementString("墙数量", walls.Count.ToString());
       if (walls.Count > 0)
       {
         foreach (Wall wall in walls)
         {
           Curve curve = wall.Location.GetCurve();
           XYZ start = new XYZ();
           XYZ end = new XYZ();
           double bulge = 0.0;
           double heightOffset = wall.GetBaseOffset();
           curve.GetCurveData(out start, out end, out bulge);
           // The mid point is stored so that the loader can rebuild arcs through three points. Its
           // Z is the start Z plus the base offset.
           XYZ mid = curve.MiddlePoint().NewZ(start.Z + heightOffset).ConvertFromAPI().Round();
           start = start.NewZ(start.Z + heightOffset).ConvertFromAPI().Round();
           end = end.NewZ(end.Z + heightOffset).ConvertFromAPI().Round();
           double height = wall.GetHeight().ConvertFromAPI().Round();
           Element elementTop = wall.GetTopLevel();
           if (elementTop != null)
           {
             Level levelTop = elementTop as Level;
             double heightOffsetTop = wall.GetTopOffset();
             height = Math.Abs((levelTop.Elevation + heightOffsetTop).ConvertFromAPI() - start.Z).Round();
           }
           string strNum = serialNumber.ToString();
           string strStartPoint = start.ToString("");
           string strEndPoint = end.ToString("");
           string strBulge = bulge.ToString();
           string strHeight = height.ToString();
           string strFamilyName = "";
           string strTypeName = "";
           string strMidPoint = mid.ToString("");
           ElementExtend.GetElementInfo(wall, out strFamilyName, out strTypeName);

           tw.WriteStartElement("墙" + strNum);
           tw.WriteElementString("序号", strNum);
           tw.WriteElementString("Rac_ID", (wall.Id.IntegerValue).ToString());
           tw.WriteElementString("Rst_ID", "");
           tw.WriteElementString("族名", strFamilyName);
           tw.WriteElementString("类型名", strTypeName);
           tw.WriteElementString("起点", strStartPoint);
           tw.WriteElementString("终点", strEndPoint);
           tw.WriteElementString("凸度", strBulge);
           tw.WriteElementString("墙高", strHeight);
           tw.WriteElementString("弧中点", strMidPoint);
           foreach (KeyValuePair<ElementId, Dictionary<string, string>> kvp in WallParamList)
           {
             foreach (KeyValuePair<string, string> kvp2 in kvp.Value)
             {
               if (wall.WallType.Id == kvp.Key)//与所选尺寸匹配
               {
                 // Wall parameter names are written as given, without the (mm) removal used for
                 // beams and columns. LoadDataXml takes a wall's thickness only from a child named
                 // 墙宽.
                 tw.WriteElementString(kvp2.Key, kvp2.Value.ToString());
               }
             }

           }

           List<Opening> listOpeningTmp = wall.GetOpening(listOpening);
           if (listOpeningTmp.Count > 0)
           {
             tw.WriteStartElement("墙洞");
             tw.WriteElementString("墙洞数量", (listOpeningTmp.Count).ToString());
             for (int i = 0; i < listOpeningTmp.Count; i++)
             {
               Opening op = listOpeningTmp[i];
               // Only rectangular openings are written for a wall, as their first two boundary
               // points. Other openings count toward 墙洞数量 but write no item.
               if (op.IsRectBoundary)
               {
                 List<XYZ> ptTmp = op.BoundaryRect.ToList<XYZ>();
                 start = ptTmp[0].ConvertFromAPI().Round();
                 end = ptTmp[1].ConvertFromAPI().Round();
                 strNum = (i + 1).ToString();
                 strStartPoint = start.ToString("");
                 strEndPoint = end.ToString("");
                 tw.WriteStartElement("墙洞" + strNum);
                 tw.WriteElementString("序号", strNum);
                 // Wall opening items carry their own id in Rac_ID. LoadDataXml takes the points
                 // from every child whose name contains 点.
                 tw.WriteElementString("Rac_ID", (op.Id.IntegerValue).ToString());
                 tw.WriteElementString("Rst_ID", "");
                 tw.WriteElementString("点1", strStartPoint);
                 tw.WriteElementString("点2", strEndPoint);
                 tw.WriteEndElement();
               }
             }
             tw.WriteEndElement();
           }
           tw.WriteEndElement();
           serialNumber++;
         }
       }
       tw.WriteEndElement();

       //楼板
       serialNumber = 1;
       tw.WriteStartElement("板信息");
       List<Floor> listFloor = wrapper.Doc.GetFloor();
       List<Element> listOpeningEle = new List<Element>();
       listOpeningEle.AddRange(listOpening.ToArray());
       List<Floor> floors = new List<Floor>();
       //过滤
       foreach (KeyValuePair<ElementId, Dictionary<string, string>> kvp in FloorParamList)
       {
         foreach (Autodesk.Revit.DB.Floor f in listFloor)
         {
           // Floors are picked by FloorType id in the same way as walls are picked by WallType id.
           if (f.FloorType.Id == kvp.Key)
           {
             floors.Add(f);
           }
         }
       }
       tw.WriteElementString("板数量", floors.Count.ToString());
       if (floors.Count > 0)
       {
         foreach (Floor floor in floors)
         {
           string strNum = serialNumber.ToString();
           string strFamilyName = "";
           string strTypeName = "";
           ElementExtend.GetElementInfo(floor, out strFamilyName, out strTypeName);
           tw.WriteStartElement("板" + strNum);
           tw.WriteElementString("序号", strNum);
           tw.WriteElementString("Rac_ID", "");
           tw.WriteElementString("Rst_ID", (floor.Id.IntegerValue).ToString());
           tw.WriteElementString("族名", strFamilyName);
           tw.WriteElementString("类型名", strTypeName);
           foreach (KeyValuePair<ElementId, Dictionary<string, string>> kvp in FloorParamList)
           {
             foreach (KeyValuePair<string, string> kvp2 in kvp.Value)
             {
               if (floor.FloorType.Id == kvp.Key)//与所选尺寸匹配
               {
                 // LoadDataXml reads a floor's thickness from 板厚 and its offset from 偏移. These
                 // values therefore reach the import only through parameter keys with those names.
                 tw.WriteElementString(kvp2.Key, kvp2.Value.ToString());
               }
             }
           }
           List<Opening> listOpeningTmp = floor.GetOpening(listOpening);
           // The outline is written as a 板边 block. LoadDataXml rebuilds each edge with
           // XYZPair.NewCurve after ConvertToAPI.
           WriteXmlData(tw, "板", floor.GetCurves(listOpeningTmp));
           if (listOpeningTmp.Count > 0)
           {
             tw.WriteStartElement("板洞口");
             tw.WriteElementString("板洞口数量", listOpeningTmp.Count.ToString());
             for (int i = 0; i < listOpeningTmp.Count; i++)
             {
               Opening op = listOpeningTmp[i];
               strNum = (i + 1).ToString();
               tw.WriteStartElement("板洞口" + strNum);
               tw.WriteElementString("序号", strNum);
               tw.WriteElementString("Rac_ID", "");
               tw.WriteElementString("Rst_ID", (op.Id.IntegerValue).ToString());
               WriteXmlData(tw, "板洞口", op.BoundaryCurves);
               tw.WriteEndElement();
             }
             tw.WriteEndElement();
           }
           tw.WriteEndElement();
           serialNumber++;
         }
       }
       tw.WriteEndElement();

       //屋顶
       serialNumber = 1;
       tw.WriteStartElement("屋顶信息");
       List<RoofBase> listRoof = wrapper.Doc.GetRoof();
       List<RoofBase> roofs = new List<RoofBase>();
       //过滤
       foreach (KeyValuePair<ElementId, Dictionary<string, string>> kvp in RoofParamList)
       {
         foreach (Autodesk.Revit.DB.RoofBase f in listRoof)
         {
           // Roofs are picked by RoofType id.
           if (f.RoofType.Id == kvp.Key)
           {
             roofs.Add(f);
           }
         }
       }
       tw.WriteElementString("屋顶数量", roofs.Count.ToString());
       if (roofs.Count > 0)
       {
         foreach (RoofBase roof in roofs)
         {
           string strNum = serialNumber.ToString();
           string strFamilyName = "";
           string strTypeName = "";
           Autodesk.Revit.DB.Element ele = roof as Autodesk.Revit.DB.Element;
           ElementExtend.GetElementInfo(ele, out strFamilyName, out strTypeName);
           tw.WriteStartElement("屋顶" + strNum);
           tw.WriteElementString("序号", strNum);
           tw.WriteElementString("Rac_ID", (roof.Id.IntegerValue).ToString());
           tw.WriteElementString("Rst_ID", "");
           tw.WriteElementString("族名", strFamilyName);
           tw.WriteElementString("类型名", strTypeName);
           foreach (KeyValuePair<ElementId, Dictionary<string, string>> kvp in RoofParamList)
           {
             // The key is tested once here, before the inner loop, so only the matching entry's
             // parameters are written. LoadDataXml reads only 板厚 from a roof's children.
             if (roof.RoofType.Id == kvp.Key)//与所选尺寸匹配
             {
               foreach (KeyValuePair<string, string> kvp2 in kvp.Value)
               {
                 tw.WriteElementString(kvp2.Key, kvp2.Value.ToString());
               }
             }
           }
           List<Opening> listOpeningTmp = ele.GetOpening(listOpening);
           // The roof outline is written as 屋顶边, the name LoadDataXml looks for under 屋顶信息.
           WriteXmlData(tw, "屋顶", ele.GetCurves(listOpeningTmp));
           if (listOpeningTmp.Count > 0)
           {
             tw.WriteStartElement("屋顶洞口");
             tw.WriteElementString("屋顶洞口数量", listOpeningTmp.Count.ToString());
             for (int i = 0; i < listOpeningTmp.Count; i++)
             {
               Opening op = listOpeningTmp[i];
               strNum = (i + 1).ToString();
               tw.WriteStartElement("屋顶洞口" + strNum);
               tw.WriteElementString("序号", strNum);
               tw.WriteElementString("Rac_ID", (op.Id.IntegerValue).ToString());
               tw.WriteElementString("Rst_ID", "");
               WriteXmlData(tw, "屋顶洞口", op.BoundaryCurves);
               tw.WriteEndElement();
             }
             tw.WriteEndElement();
           }
           tw.WriteEndElement();
           serialNumber++;
         }
       }
       tw.WriteEndElement();

       //门窗信息
       List<FamilyInstance> doors = wrapper.Doc.GetDoor();
       List<FamilyInstance> windows = wrapper.Doc.GetWindow();
       List<FamilyInstance> doorAndwindows = new List<FamilyInstance>();
       doorAndwindows.AddRange(doors);
       doorAndwindows.AddRange(windows);
       serialNumber = 1;
       tw.WriteStartElement("门窗信息");
       // The count covers every door and window. Items are written only for those hosted in
       // straight walls with a non-zero width, so the count can be larger than the number of
       // items.
       tw.WriteElementString("门窗数量", doorAndwindows.Count.ToString());
       foreach (Autodesk.Revit.DB.FamilyInstance fi in doorAndwindows)
       {
         Wall hostWallTmp = fi.Host as Wall;
         if (hostWallTmp != null)
         {
           Curve curveTmp = hostWallTmp.Location.GetCurve();
           if (curveTmp is Autodesk.Revit.DB.Line)
           {
             Element typeElement = fi.GetElementType();
             double length = typeElement.GetParameterObject(BuiltInParameter.DOOR_WIDTH).ToString().ToDouble();
             double height = typeElement.GetParameterObject(BuiltInParameter.DOOR_HEIGHT).ToString().ToDouble();
             if (length == 0)
             {
               length = typeElement.GetParameterObject(BuiltInParameter.WINDOW_WIDTH).ToString().ToDouble();
               height = typeElement.GetParameterObject(BuiltInParameter.WINDOW_HEIGHT).ToString().ToDouble();
             }
             if (length != 0)
             {
               double angle = 0.0;
               XYZ pt = fi.Location.GetPoint(out angle);
               XYZ ptDir = curveTmp.UnitVector();
               XYZ start = pt - ptDir * (length / 2);
               XYZ end = pt + ptDir * (length / 2);
               end = end.AddZ(height);
               int insertID = fi.Id.IntegerValue;
               // serialNumber advances only when an item is written, so item names run 门窗1, 门窗2
               // and on without gaps.
               tw.WriteStartElement("门窗" + serialNumber.ToString());
               // LoadDataXml reads Name, HostId, HostType, Point1 and Point2 from each item, so
               // those element names must stay as written here.
               tw.WriteElementString("DefId", insertID.ToString());
               tw.WriteElementString("Name", fi.Name);
               tw.WriteElementString("HostId", hostWallTmp.Id.IntegerValue.ToString());
               tw.WriteElementString("HostType", "1");
               // Points are converted and rounded here. CreateWallAndOpening turns them back with
               // ConvertToAPI before it cuts the opening.
               tw.WriteElementString("Point1", start.ConvertFromAPI().Round().ToString(""));
               tw.WriteElementString("Point2", end.ConvertFromAPI().Round().ToString(""));
               tw.WriteEndElement();
               serialNumber++;
             }
           }
         }
       }
       tw.WriteEndElement();
       tw.WriteEndElement();
       tw.WriteEndDocument();
       tw.Flush();
       tw.Close();
    }

    /// <summary>
    /// An instance is returned when its category matches and its symbol id is a key of ParamList.
    /// Since keys are unique, each instance appears at most once.
    /// </summary>
    private List<FamilyInstance> GetFamilyInstance(Dictionary<ElementId, Dictionary<string, string>> ParamList, List<FamilyInstance> listInst, BuiltInCategory category)
    {
      // Matches are added key by key. The result is therefore grouped by type in the dictionary's
      // order and, within a type, follows the order of listInst.
      List<FamilyInstance> columns = new List<FamilyInstance>();
      foreach (KeyValuePair<ElementId, Dictionary<string, string>> kvp in ParamList)
      {
        foreach (Autodesk.Revit.DB.FamilyInstance fi in listInst)
        {
          if (fi.Category.IsEqual(category) && fi.Symbol.Id == kvp.Key)
          {
            columns.Add(fi);
          }
        }
      }
      return columns;
    }

    private void WriteColumnXml(Dictionary<ElementId, Dictionary<string, string>> ColumnParamList, string type, XmlTextWriter tw, List<FamilyInstance> listInst, BuiltInCategory category)
    {
       int serialNumber = 1;
       tw.WriteStartElement(type + "信息");
       // The group element is named from type, such as 建筑柱信息, and holds type + 数量 as its count.
       // LoadDataXml switches on these exact names.
       List<FamilyInstance> columns = GetFamilyInstance(ColumnParamList, listInst, category);
       tw.WriteElementString(type + "数量", columns.Count.ToString());
       if (columns.Count > 0)
       {
         foreach (FamilyInstance fi in columns)
         {
           double orientation = 0.0;
           // The location point is converted and rounded first. Its Z is then replaced by the
           // value that GetElementHeight gives.
           XYZ point = fi.Location.GetPoint(out orientation).ConvertFromAPI().Round();
           double zDouble = 0;
           double length = fi.GetElementHeight(out zDouble);
           string strNum = serialNumber.ToString();
           string strPoint = point.NewZ(zDouble).ToString("");
           // Unlike SaveRstDataXml, the angle is converted with ToAngle here. CreateColumn turns
           // it back with ToRadian.
           string strOrientation = (orientation.ToAngle()).ToString();
           string strLength = length.ToString();
           string strFamilyName = "";
           string strTypeName = "";
           ElementExtend.GetElementInfo(fi, out strFamilyName, out strTypeName);
           tw.WriteStartElement("柱" + serialNumber);
           tw.WriteElementString("序号", strNum);
           tw.WriteElementString("Rac_ID", (fi.Id.IntegerValue).ToString());
           tw.WriteElementString("Rst_ID", "");
           tw.WriteElementString("族名", strFamilyName);
           tw.WriteElementString("类型名", strTypeName);
           tw.WriteElementString("定位点", strPoint);
           tw.WriteElementString("角度", strOrientation);
           tw.WriteElementString("柱高", strLength);
           // Only the entry keyed by the column's symbol id writes parameters, with (mm) removed
           // from each name as for beams.
           foreach (KeyValuePair<ElementId, Dictionary<string, string>> kvp in ColumnParamList)
           {
             if (fi.Symbol.Id == kvp.Key)//与所选尺寸匹配
             {
               foreach (KeyValuePair<string, string> kvp2 in kvp.Value)
               {
                 string strParamKey = kvp2.Key.Replace("(mm)", "");
                 tw.WriteElementString(strParamKey, kvp2.Value.ToString());
               }
             }
           }
           tw.WriteEndElement();
           serialNumber++;
         }
       }
       tw.WriteEndElement();
    }

    //以下为加载Rst数据的函数
    public bool InputDataToRac(string fileName)
    {
      // LoadDataXml returns an empty list rather than null for a missing or unrecognised file.
      // That case still runs an empty transaction and returns true.
      bool ret = true;
      // LoadDataXml is called before the try block, so a file that fails to parse throws to the
      // caller of InputDataToRac.
      List<BaseRacData> data = LoadDataXml(fileName);
      if (data != null)
      {
        // The floor openings are cut in a second transaction, after the first one has committed,
        // so the floors they cut already exist in the document.
        Transaction tx = new Transaction(wrapper.Doc, "ZentanorCreateElements");
        try
        {
          Dictionary<ElementId, List<CurveArray>> openings = null;
          tx.Start();
          // The progress total is the number of groups, and CreateElements advances the bar once
          // per group. The floor opening pass below also ticks the same bar, once for each opening
          // loop.
          m_ProgressForm = new ProgressForm(data.Count, "正在导入数据，请稍候...");
          m_ProgressForm.DoFreshParenForm += frmPF_DoFreshParenForm;
          if (data.Count > 0)
            m_ProgressForm.Show();
          // Levels, grids, beams, columns, walls and floors are all built in this first
          // transaction. The returned map holds the opening loops for each new floor.
          openings = CreateElements(data);
          tx.Commit();

          if (openings != null && openings.Count > 0)
          {
            tx.Start();
            foreach (ElementId eid in openings.Keys)
            {
              Element ele= wrapper.Doc.GetElement(eid);
              // Openings are cut only into elements that resolve to a Floor. Every id in the map
              // came from CreateFloorAndOpening.
              Floor flr = ele as Floor;
              if (flr != null)
              {
                foreach (CurveArray ca in openings[eid])
                {
                  m_ProgressForm.UpdateProgressBar();
                  wrapper.DocCreater.NewOpening(flr, ca, true);
                }
              }
            }
            tx.Commit();
          }

          m_ProgressForm.CloseForm();
        }
        catch (Exception ex)
        {
          ret = false;
          m_ProgressForm.CloseForm();
          // The rollback runs only if a transaction is still open. After a commit, nothing is
          // undone.
          if(tx.HasStarted())
            tx.RollBack();
          MessageShow.Show(ex);
        }
      }
      return ret;
    }

    /// <summary>
    /// Walks the groups in file order and sends each item to a builder according to its group's
    /// type. The returned dictionary collects, for each new floor id, the opening outlines that
    /// InputDataToRac cuts after the commit.
    /// </summary>
    private Dictionary<ElementId, List<CurveArray>> CreateElements(List<BaseRacData> data)
    {
      Dictionary<ElementId, List<CurveArray>> ret = new Dictionary<ElementId, List<CurveArray>>();
      // Group order matters here. SaveRacDataXml writes levels first, and the beam, column, wall
      // and floor builders look for existing levels by elevation.
      foreach (BaseRacData baseData in data)
      {
        m_ProgressForm.UpdateProgressBar();
        RacData r = baseData as RacData;
        if (r.Datas != null && r.Datas.Count > 0)
        {
          foreach (BaseRacData b1 in r.Datas)
          {
            // The switch uses the group's Type, not the item's class. Roof groups are loaded with
            // Type Floor, so roofs are built through the floor path.
            switch (baseData.Type)
            {
              // WindowAndDoor groups have no case in this switch. Their items are read only
              // through GetWindowDoorData, while a wall is being built.
              case RacDataType.Level:
                LevelRacData levelData = b1 as LevelRacData;
                if (levelData != null)
                  CreateLevel(levelData);
                break;
              case RacDataType.Grid:
                GridRacData gridData = b1 as GridRacData;
                if (gridData != null)
                {
                  // A grid that fails to build is skipped so the remaining data still loads.
                  try
                  {
                    CreateGrid(gridData);
                  }
                  catch (Exception)
                  {
                  }
                }
                break;
              case RacDataType.Beam:
                BeamRacData beamData = b1 as BeamRacData;
                if (beamData != null)
                  CreateBeam(beamData);
                break;
              case RacDataType.ArcColumn:
                ArcColumnRacData aColumn = b1 as ArcColumnRacData;
                if (aColumn != null)
                  CreateColumn(aColumn);
                break;
              case RacDataType.StColumn:
                StColumnRacData stColumn = b1 as StColumnRacData;
                if (stColumn != null)
                  CreateColumn(stColumn);
                break;
              case RacDataType.Wall:
                WallRacData wallData = b1 as WallRacData;
                // The full data list is passed so that the wall can find the door and window items
                // whose HostId equals its RacID.
                if (wallData != null)
                  CreateWallAndOpening(wallData, true, data);
                break;
              case RacDataType.Floor:
                FloorRacData floorData = b1 as FloorRacData;
                if (floorData != null)
                  CreateFloorAndOpening(floorData, ret);
                break;
              case RacDataType.RoofBase:
                RoofRacData roofData = b1 as RoofRacData;
                if (roofData != null)
                  CreateFloorAndOpening(roofData, ret);
                break;
            }
          }
        }
      }
      return ret;
    }

    private void CreateLevel(LevelRacData levelData)
    {
      string strLevelName = levelData.LevelName;
      double height = levelData.Elevation;
      Level level;
      // A level with the same name is reused and moved to the saved elevation. A new one is
      // created only when no name matches.
      List<Level> levels = wrapper.Doc.GetLevels().FindAll(p => p.Name == strLevelName);
      if (levels.Count > 0)
      {
        level = levels[0];
        level.Elevation = height;
      }
      else
      {
        level = wrapper.DocCreater.NewLevel(height);
        level.Name = strLevelName;
      }
      // A structural plan is added only when no plan view with that name exists, so running the
      // import again does not duplicate views.
      List<ViewPlan> plans = wrapper.Doc.FilterElements<ViewPlan>().FindAll(p => p.Name == strLevelName);
      if (plans.Count == 0)
      {
        VersionAdapter.CreateViewPlanVer(wrapper.Doc, strLevelName, level, ViewDisciplineT.VIEW_DISC_STRUCTURAL, null);
      }
    }

    private void CreateGrid(GridRacData gridData)
    {
      string strGridName = gridData.GridName;
      Grid gridTmp = null;
      XYZ start = gridData.Start;
      XYZ end = gridData.End;
      double bulge = gridData.Bulge;
      XYZPair pair = new XYZPair(start, end);
      // Grid points come from the XML unconverted, because SaveRacDataXml wrote them in API units.
      Curve curve = pair.NewCurve(bulge);
      if (curve is Autodesk.Revit.DB.Line)
      {
        gridTmp = wrapper.DocCreater.NewGrid(curve as Autodesk.Revit.DB.Line);
      }
      else
      {
        gridTmp = wrapper.DocCreater.NewGrid(curve as Autodesk.Revit.DB.Arc);
      }
      gridTmp.Name = strGridName;
      gridTmp.ExtendToAllLevels();
    }

    private void CreateBeam(BeamRacData beamData)
    {
      // Start and end were written converted and rounded, so they are turned back to API units
      // before the curve is built.
      XYZPair pair = new XYZPair(beamData.Start.ConvertToAPI(), beamData.End.ConvertToAPI());
      Curve curve = pair.NewCurve(beamData.Bulge);
      FamilySymbol fs = null;
      List<double> pramList = new List<double>();
      // Only the rectangular width and height keys are used, in dictionary order. Other parameters
      // from the file are ignored.
      foreach (KeyValuePair<string, double> kvp in beamData.Parameters)
      {
        if (kvp.Key == "矩形宽度B" || kvp.Key == "矩形高度H")
          pramList.Add(kvp.Value);
      }
      // Only a rectangular section is asked for, with whatever width and height keys were found. A
      // beam item without both keys passes a shorter parameter list.
      fs = BeamSection.GetBeamType(wrapper.Doc, SectionEnum.SectRect, pramList);
      Level level = null;
      List<Level> levels = wrapper.Doc.GetLevels();
      double dloff = 0;
      // The level is picked from the start point's elevation. The remaining offset is applied to
      // both ends, so beams are placed level at the start height.
      level = levels.GetLevel(beamData.Start.Z.ConvertToAPI(), out dloff);
      // A beam is created only when both a level and a symbol were found. Otherwise the item is
      // skipped without an error.
      if (level != null && fs != null)
      {
        // A failed placement is caught and ignored, so one bad beam does not stop the remaining
        // import.
        try
        {
          FamilyInstance fin = wrapper.DocCreater.NewFamilyInstance(curve, fs, level, Autodesk.Revit.DB.Structure.StructuralType.Beam);
          if (fin != null)
          {
            fin.SetStartOffset(dloff);
            fin.SetEndOffset(dloff);
          }
        }
        catch (Exception)
        {
        }
      }
    }

    private Element CreateColumn(ColumnRacData columnData)
    {
      Element ret = null;
      FamilySymbol fs = null;
      List<double> pramList = new List<double>();
      // Architectural and structural column items both go through this method, and both become
      // structural columns with a rectangular section.
      foreach (KeyValuePair<string, double> kvp in columnData.Parameters)
      {
        if (kvp.Key == "矩形宽度B" || kvp.Key == "矩形高度H")
          pramList.Add(kvp.Value);
      }
      fs = ColumnSection.GetColumnType(wrapper.Doc, SectionEnum.SectRect, pramList);
      //将当前点转为当前层顶面的偏移值
      double bottomLevelElev = columnData.LocationPoint.Z.ConvertToAPI();
      List<Level> levels = wrapper.Doc.GetLevels();
      double bottomOffset = 0;
      Level bottomLevel = levels.GetLevel(bottomLevelElev, out bottomOffset);
      // The top level is found from the bottom level's elevation plus the column height.
      double topLevelElev = bottomLevel.Elevation + columnData.Height.ConvertToAPI();
      double topOffset = 0;
      Level topLevel = levels.GetLevel(topLevelElev, out topOffset);

      if (bottomLevel != null && topLevel != null && fs != null)
      {
        FamilyInstance fin = wrapper.DocCreater.NewFamilyInstance(columnData.LocationPoint.ConvertToAPI(), fs, bottomLevel, Autodesk.Revit.DB.Structure.StructuralType.Column);
        if (fin != null)
        {
          // The base and top levels found above, and their leftover offsets, are applied straight
          // after placement and before the rotation.
          fin.SetBaseLevel(bottomLevel.Id);
          fin.SetTopLevel(topLevel.Id);
          fin.SetBaseOffset(bottomOffset);
          fin.SetTopOffset(topOffset);

          XYZ firstPt = columnData.LocationPoint.ConvertToAPI();
          // The stored angle is in degrees. A quarter turn is added, so an angle of 0 rotates the
          // column 90° about its vertical axis through the location point.
          double orientation = columnData.Angle.ToRadian() + Math.PI / 2;
          // The axis runs from Z 0 to Z 1 through the column's X and Y, so the rotation stays in
          // plan whatever the column's height.
          XYZ secondPt = new XYZ(firstPt.X, firstPt.Y, 0);
          XYZ thirdPt = new XYZ(firstPt.X, firstPt.Y, 1);
          Autodesk.Revit.DB.Line line = PubMethodR.CreateBound(secondPt, thirdPt);
          wrapper.Doc.RotateElement(fin, line, orientation);
        }
      }

      return ret;
    }

    private void CreateWallAndOpening(WallRacData wallData, bool CreateOpen, List<BaseRacData> data)
    {
      XYZPair pair = new XYZPair(wallData.Start.ConvertToAPI(), wallData.End.ConvertToAPI());
      // A zero bulge passes null to NewCurve instead of a mid point. Any other bulge passes the
      // saved arc mid point, which is also turned back to API units.
      Curve curve = pair.NewCurve(wallData.Bulge == 0 ? null : wallData.Middle.ConvertToAPI());
      List<Level> levels = wrapper.Doc.GetLevels();
      double dloff = 0;
      // The level comes from the curve's start Z, and the leftover goes into the base offset.
      Level level = levels.GetLevel(curve.StartPoint().Z, out dloff);
      if (curve != null)
      {
        // The wall is created on that level with no type passed in. The saved thickness is checked
        // and the type changed afterwards.
        Autodesk.Revit.DB.Wall wall = VersionAdapter.CreateWallVer(wrapper.Doc, curve, level, true);
        if (wall != null)
        {
          wall.SetBaseOffset(dloff);
          // The saved height was converted when it was written, so it is turned back to API units
          // here.
          wall.SetHeight(wallData.Height.ConvertToAPI());
          double wallThick = wall.GetWallThickMm();
          double curThick = wallData.Width;
          // The thickness is compared in millimetres. The wall type is changed only when the
          // default thickness differs from the saved width.
          if (!wallThick.Equals(curThick))
          {
            // GetWallType is asked for a type by the saved width, which is the value LoadDataXml
            // read from 墙宽.
            wall.WallType = wrapper.Doc.GetWallType(curThick);
          }
          if (CreateOpen)
          {
            if (wallData.OpeningPoints != null && wallData.OpeningPoints.Count > 0)
            {
              foreach (List<XYZ> openP in wallData.OpeningPoints)
              {
                // Each opening list has at least two points, because LoadDataXml keeps only lists
                // of two or more. Only the first two points are used.
                wrapper.DocCreater.NewOpening(wall, openP[0].ConvertToAPI(), openP[1].ConvertToAPI());
              }
            }
            //窗
            List<WindowAndDoorRacData> list = GetWindowDoorData(data, wallData.RacID);
            if (list.Count > 0)
            {
              foreach (WindowAndDoorRacData wada in list)
              {
                wrapper.DocCreater.NewOpening(wall, wada.Point1.ConvertToAPI(), wada.Point2.ConvertToAPI());
              }
            }
          }
        }
      }
    }

    private void CreateFloorAndOpening(FloorRacData floorData, Dictionary<ElementId, List<CurveArray>> openings)
    {
      Level level = null;
      double doffLevel = 0;
      if (floorData.FloorCurves.Size > 0)
      {
        // The curves in FloorCurves were turned back to API units by LoadDataXml, so this start Z
        // can go straight to GetLevel.
        Curve curveR = floorData.FloorCurves[0] as Autodesk.Revit.DB.Curve;
        List<Level> levels = wrapper.Doc.GetLevels();
        // The level is chosen from the first boundary curve's start Z. A floor with no boundary
        // curves gets no level and is not created.
        level = levels.GetLevel(curveR.StartPoint().Z, out doffLevel);
      }

      double Width = floorData.Width;
      // The floor type is looked up by the saved thickness from 板厚. A null type means the floor is
      // not created.
      FloorType floorType = wrapper.Doc.GetFloorType(Width);
      if (level != null && floorType != null)
      {
        Floor flr = wrapper.DocCreater.NewFloor(floorData.FloorCurves, floorType, level, true);
        if (flr != null)
        {
          // The offset is the leftover above the chosen level plus the saved offset.
          flr.LevelOffset(doffLevel + floorData.Offset.ConvertToAPI());
          // The opening loops are kept against the new floor's id and cut after the first
          // transaction commits.
          openings.Add(flr.Id, floorData.OpeningCurves);
        }
      }
    }

    //辅助函数
    private List<BaseRacData> LoadDataXml(string fileName)
    {
      // Returns one RacData group for each known section, in file order. Unknown sections are
      // ignored, and a missing file gives an empty list.
      List<BaseRacData> ret = new List<BaseRacData>();

      if (File.Exists(fileName))
      {
        System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
        xDoc.Load(fileName);
        // Only a root named "建筑构件导出信息" is read. Any other file returns an empty list, and nothing
        // is created.
        System.Xml.XmlNodeList nodeLst = xDoc.SelectNodes("建筑构件导出信息");
        if (nodeLst.Count > 0)
        {
          System.Xml.XmlNode rootNode = nodeLst[0];
          // Each child of the root is one section, and its name selects the parser below. The case
          // names must match the names SaveRacDataXml writes.
          foreach (System.Xml.XmlNode node in rootNode.ChildNodes)
          {
            string strConstructName = node.Name;
            switch (strConstructName)
            {
              case "标高信息":
                List<BaseRacData> datas = new List<BaseRacData>();
                foreach (System.Xml.XmlNode levelNode in node.ChildNodes)
                {
                  // The count element sits beside the items and is skipped by name. Every other
                  // child is treated as one item.
                  if (!levelNode.Name.Equals("标高数量"))
                  {
                    LevelRacData levelData = new LevelRacData();
                    Dictionary<string, double> pars = new Dictionary<string, double>();
                    foreach (System.Xml.XmlNode levelDataNode in levelNode.ChildNodes)
                    {
                      strConstructName = levelDataNode.Name;
                      switch (strConstructName)
                      {
                        case "LevelName":
                          levelData.LevelName = levelDataNode.InnerText;
                          break;
                        case "Elevation":
                          levelData.Elevation = Convert.ToDouble(levelDataNode.InnerText);
                          break;
                      }
                    }
                    datas.Add(levelData);
                  }
                }
                RacData levelStRData = new RacData();
                levelStRData.Datas = datas;
                levelStRData.Type = RacDataType.Level;
                ret.Add(levelStRData);
                break;
              case "轴网信息":
                List<BaseRacData> gridDatas = new List<BaseRacData>();
                foreach (System.Xml.XmlNode GridNode in node.ChildNodes)
                {
                  if (!GridNode.Name.Equals("轴网数量"))
                  {
                    GridRacData gridData = new GridRacData();
                    Dictionary<string, double> pars = new Dictionary<string, double>();
                    foreach (System.Xml.XmlNode sNode in GridNode.ChildNodes)
                    {
                      strConstructName = sNode.Name;
                      switch (strConstructName)
                      {
                        case "轴线名称":
                          gridData.GridName = sNode.InnerText;
                          break;
                        case "起点":
                          // ConvertToXYZ returns null for text with fewer than three numbers, and
                          // that null is stored as it is.
                          gridData.Start = ConvertToXYZ(sNode.InnerText);
                          break;
                        case "终点":
                          gridData.End = ConvertToXYZ(sNode.InnerText);
                          break;
                        case "凸度":
                          gridData.Bulge = Convert.ToDouble(sNode.InnerText);
                          break;
                      }
                    }
                    gridDatas.Add(gridData);
                  }
                }
                RacData gridRData = new RacData();
                gridRData.Datas = gridDatas;
                gridRData.Type = RacDataType.Grid;
                ret.Add(gridRData);
                break;
              case "结构梁信息":
                List<BaseRacData> beamDatas = new List<BaseRacData>();
                foreach (System.Xml.XmlNode beamNode in node.ChildNodes)
                {
                  if (!beamNode.Name.Equals("结构梁数量"))
                  {
                    BeamRacData beamData = new BeamRacData();
                    Dictionary<string, double> pars = new Dictionary<string, double>();
                    foreach (System.Xml.XmlNode sNode in beamNode.ChildNodes)
                    {
                      strConstructName = sNode.Name;
                      switch (strConstructName)
                      {
                        case "起点":
                          // Beam points stay in the file's converted units here, and CreateBeam
                          // turns them back.
                          beamData.Start = ConvertToXYZ(sNode.InnerText);
                          break;
                        case "终点":
                          beamData.End = ConvertToXYZ(sNode.InnerText);
                          break;
                        case "凸度":
                          beamData.Bulge = Convert.ToDouble(sNode.InnerText);
                          break;
                        default:
                          // Every other child except 构件区分 and 截面类型 becomes a numeric parameter. A
                          // repeated name throws, because Dictionary.Add does not accept
                          // duplicates.
                          if (sNode.Name != "构件区分" && sNode.Name != "截面类型")
                            pars.Add(sNode.Name, sNode.InnerText.ToDouble());
                          break;
                      }
                    }
                    beamData.Parameters = pars;
                    beamDatas.Add(beamData);
                  }
                }
                RacData beamRData = new RacData();
                beamRData.Datas = beamDatas;
                beamRData.Type = RacDataType.Beam;
                ret.Add(beamRData);
                break;
              case "建筑柱信息":
                List<BaseRacData> arcColumnDatas = new List<BaseRacData>();
                foreach (System.Xml.XmlNode archColumNode in node.ChildNodes)
                {
                  if (!archColumNode.Name.Equals("建筑柱数量"))
                  {
                    ArcColumnRacData columnData = new ArcColumnRacData();
                    Dictionary<string, double> pars = new Dictionary<string, double>();
                    foreach (System.Xml.XmlNode sNode in archColumNode.ChildNodes)
                    {
                      strConstructName = sNode.Name;
                      switch (strConstructName)
                      {
                        case "定位点":
                          // Column points stay in converted units here, and CreateColumn turns
                          // them back when it places the column.
                          columnData.LocationPoint = ConvertToXYZ(sNode.InnerText);
                          break;
                        case "角度":
                          columnData.Angle = Convert.ToDouble(sNode.InnerText);
                          break;
                        case "柱高":
                          columnData.Height = Convert.ToDouble(sNode.InnerText);
                          break;
                        default:
                          if (sNode.Name != "构件区分" && sNode.Name != "截面类型")
                            pars.Add(sNode.Name, sNode.InnerText.ToDouble());
                          break;
                      }
                    }
                    columnData.Parameters = pars;
                    arcColumnDatas.Add(columnData);
                  }
                }
                RacData archRData = new RacData();
                archRData.Datas = arcColumnDatas;
                archRData.Type = RacDataType.ArcColumn;
                ret.Add(archRData);
                break;
              case "结构柱信息":
                List<BaseRacData> stColumnDatas = new List<BaseRacData>();
                foreach (System.Xml.XmlNode stColumNode in node.ChildNodes)
                {
                  if (!stColumNode.Name.Equals("结构柱数量"))
                  {
                    StColumnRacData columnData = new StColumnRacData();
                    Dictionary<string, double> pars = new Dictionary<string, double>();
                    foreach (System.Xml.XmlNode sNode in stColumNode.ChildNodes)
                    {
                      strConstructName = sNode.Name;
                      switch (strConstructName)
                      {
                        case "定位点":
                          columnData.LocationPoint = ConvertToXYZ(sNode.InnerText);
                          break;
                        case "角度":
                          columnData.Angle = Convert.ToDouble(sNode.InnerText);
                          break;
                        case "柱高":
                          columnData.Height = Convert.ToDouble(sNode.InnerText);
                          break;
                        default:
                          if (sNode.Name != "构件区分" && sNode.Name != "截面类型")
                            pars.Add(sNode.Name, sNode.InnerText.ToDouble());
                          break;
                      }
                    }
                    columnData.Parameters = pars;
                    stColumnDatas.Add(columnData);
                  }
                }
                RacData stRData = new RacData();
                stRData.Datas = stColumnDatas;
                stRData.Type = RacDataType.StColumn;
                ret.Add(stRData);
                break;
              case "墙信息":
                List<BaseRacData> wallDatas = new List<BaseRacData>();
                foreach (System.Xml.XmlNode wallNode in node.ChildNodes)
                {
                  if (!wallNode.Name.Equals("墙数量"))
                  {
                    WallRacData wallData = new WallRacData();
                    List<List<XYZ>> openingPoints = new List<List<XYZ>>();
                    Dictionary<string, double> pars = new Dictionary<string, double>();
                    foreach (System.Xml.XmlNode sNode in wallNode.ChildNodes)
                    {
                      strConstructName = sNode.Name;
                      switch (strConstructName)
                      {
                        case "Rac_ID":
                          // Rac_ID must parse as an int. It is the value GetWindowDoorData
                          // compares with each door or window HostId.
                          wallData.RacID = System.Convert.ToInt32(sNode.InnerText);
                          break;
                        case "起点":
                          wallData.Start = ConvertToXYZ(sNode.InnerText);
                          break;
                        case "终点":
                          wallData.End = ConvertToXYZ(sNode.InnerText);
                          break;
                        case "凸度":
                          wallData.Bulge = System.Convert.ToDouble(sNode.InnerText);
                          break;
                        case "墙高":
                          wallData.Height = System.Convert.ToDouble(sNode.InnerText);
                          break;
                        case "墙洞":
                          // Every child except the count is one opening, and its points are
                          // collected in document order.
                          foreach (System.Xml.XmlNode wallOpeningNode in sNode.ChildNodes)
                          {
                            if (!wallOpeningNode.Name.Equals("墙洞数量"))
                            {
                              List<XYZ> points = new List<XYZ>();
                              foreach (System.Xml.XmlNode wallOpeningPointNode in wallOpeningNode.ChildNodes)
                              {
                                // Any child whose name contains "点" is read as a corner, so 点1 and
                                // 点2 are taken in document order.
                                if (wallOpeningPointNode.Name.IndexOf("点") != -1)
                                {
                                  points.Add(ConvertToXYZ(wallOpeningPointNode.InnerText));
                                }
                              }
                              // Each opening keeps its own list, which CreateWallAndOpening reads
                              // as [0] and [1]. Openings without two points are not kept.
                              if (points.Count >= 2)
                                openingPoints.Add(points);
                            }
                          }
                          break;
                        case "墙宽":
                          // The width is kept as it is read. CreateWallAndOpening compares it with
                          // the new wall's GetWallThickMm before changing the type.
                          wallData.Width = sNode.InnerText.ToDouble();
                          break;
                        case "弧中点":
                          // The mid point is used only for walls whose bulge is non-zero.
                          wallData.Middle = ConvertToXYZ(sNode.InnerText);
                          break;
                      }
                    }
                    wallData.OpeningPoints = openingPoints;
                    wallDatas.Add(wallData);
                  }
                }
                RacData wallRData = new RacData();
                wallRData.Datas = wallDatas;
                wallRData.Type = RacDataType.Wall;
                ret.Add(wallRData);
                break;
              case "板信息":
                List<BaseRacData> floorDatas = new List<BaseRacData>();
                foreach (System.Xml.XmlNode flNode in node.ChildNodes)
                {
                  if (!flNode.Name.Equals("板数量"))
                  {
                    FloorRacData floorData = new FloorRacData();
                    CurveArray floors = new CurveArray();
                    List<CurveArray> openings = new List<CurveArray>();
                    Dictionary<string, double> pars = new Dictionary<string, double>();
                    foreach (System.Xml.XmlNode sNode in flNode.ChildNodes)
                    {
                      strConstructName = sNode.Name;
                      switch (strConstructName)
                      {
                        case "板边":
                          foreach (System.Xml.XmlNode wallOpeningNode in sNode.ChildNodes)
                          {
                            if (!wallOpeningNode.Name.Equals("板边数量"))
                            {
                              // The indexer returns the first child element with that name, so
                              // each edge element must contain 起点, 终点 and 凸度.
                              XYZ start = ConvertToXYZ(wallOpeningNode["起点"].InnerText);
                              XYZ end = ConvertToXYZ(wallOpeningNode["终点"].InnerText);
                              double bulge = Convert.ToDouble(wallOpeningNode["凸度"].InnerText);
                              // Floor edges are turned back to API units while loading, unlike
                              // walls and beams, which are converted in their builders.
                              XYZPair pair = new XYZPair(start.ConvertToAPI(), end.ConvertToAPI());
                              Curve curveTmp = pair.NewCurve(bulge);
                              // Inserting at Size appends, which keeps the edges in the order they
                              // were written.
                              floors.Insert(curveTmp, floors.Size);
                            }
                          }
                          break;
                        case "板洞口":
                          foreach (System.Xml.XmlNode wallOpeningNode in sNode.ChildNodes)
                          {
                            if (!wallOpeningNode.Name.Equals("板洞口数量"))
                            {
                              CurveArray floorOpenings = new CurveArray();
                              // Each opening item holds a 板洞口边 block, and its children other than
                              // the count are the opening's edges.
                              foreach (System.Xml.XmlNode wallOpeningPointNode in wallOpeningNode["板洞口边"].ChildNodes)
                              {
                                if (!wallOpeningPointNode.Name.Equals("板洞口边数量"))
                                {
                                  XYZ start = ConvertToXYZ(wallOpeningPointNode["起点"].InnerText).ConvertToAPI();
                                  XYZ end = ConvertToXYZ(wallOpeningPointNode["终点"].InnerText).ConvertToAPI();
                                  double bulge = System.Convert.ToDouble(wallOpeningPointNode["凸度"].InnerText);
                                  XYZPair pair = new XYZPair(start, end);
                                  Curve curveTmp = pair.NewCurve(bulge);
                                  floorOpenings.Insert(curveTmp, floorOpenings.Size);
                                }
                              }
                              // Each opening becomes its own CurveArray, so it is cut as a
                              // separate loop.
                              openings.Add(floorOpenings);
                            }
                          }
                          break;
                        case "板厚":
                          // 板厚 is kept in file units, and the builder passes this value directly
                          // to GetFloorType.
                          floorData.Width = Convert.ToDouble(sNode.InnerText);
                          break;
                        case "偏移":
                          // 偏移 is turned back with ConvertToAPI in CreateFloorAndOpening.
                          floorData.Offset = Convert.ToDouble(sNode.InnerText);
                          break;
                      }
                    }
                    floorData.FloorCurves = floors;
                    floorData.OpeningCurves = openings;
                    floorDatas.Add(floorData);
                  }
                }
                RacData floorRData = new RacData();
                floorRData.Datas = floorDatas;
                floorRData.Type = RacDataType.Floor;
                ret.Add(floorRData);
                break;
              case "屋顶信息":
                List<BaseRacData> roofDatas = new List<BaseRacData>();
                foreach (System.Xml.XmlNode flNode in node.ChildNodes)
                {
                  if (!flNode.Name.Equals("屋顶数量"))
                  {
                    // Roof items reuse FloorRacData and read 板厚 but no 偏移, so their Offset stays
                    // as the new object holds it.
                    FloorRacData floorData = new FloorRacData();
                    CurveArray floors = new CurveArray();
                    List<CurveArray> openings = new List<CurveArray>();
                    Dictionary<string, double> pars = new Dictionary<string, double>();
                    foreach (System.Xml.XmlNode sNode in flNode.ChildNodes)
                    {
                      strConstructName = sNode.Name;
                      switch (strConstructName)
                      {
                        // 屋顶边 is the roof's outline block and is read the same way as 板边.
                        case "屋顶边":
                          foreach (System.Xml.XmlNode wallOpeningNode in sNode.ChildNodes)
                          {
                            if (!wallOpeningNode.Name.Equals("屋顶边数量"))
                            {
                              XYZ start = ConvertToXYZ(wallOpeningNode["起点"].InnerText);
                              XYZ end = ConvertToXYZ(wallOpeningNode["终点"].InnerText);
                              double bulge = Convert.ToDouble(wallOpeningNode["凸度"].InnerText);
                              XYZPair pair = new XYZPair(start.ConvertToAPI(), end.ConvertToAPI());
                              Curve curveTmp = pair.NewCurve(bulge);
                              floors.Insert(curveTmp, floors.Size);
                            }
                          }
                          break;
                        case "板洞口":
                          foreach (System.Xml.XmlNode wallOpeningNode in sNode.ChildNodes)
                          {
                            if (!wallOpeningNode.Name.Equals("板洞口数量"))
                            {
                              CurveArray floorOpenings = new CurveArray();
                              foreach (System.Xml.XmlNode wallOpeningPointNode in wallOpeningNode["板洞口边"].ChildNodes)
                              {
                                if (!wallOpeningPointNode.Name.Equals("板洞口边数量"))
                                {
                                  XYZ start = ConvertToXYZ(wallOpeningPointNode["起点"].InnerText).ConvertToAPI();
                                  XYZ end = ConvertToXYZ(wallOpeningPointNode["终点"].InnerText).ConvertToAPI();
                                  double bulge = System.Convert.ToDouble(wallOpeningPointNode["凸度"].InnerText).ConvertToAPI();
                                  XYZPair pair = new XYZPair(start, end);
                                  Curve curveTmp = pair.NewCurve(bulge);
                                  floorOpenings.Insert(curveTmp, floorOpenings.Size);
                                }
                              }
                              openings.Add(floorOpenings);
                            }
                          }
                          break;
                        case "板厚":
                          floorData.Width = Convert.ToDouble(sNode.InnerText);
                          break;
                      }
                    }
                    floorData.FloorCurves = floors;
                    floorData.OpeningCurves = openings;
                    roofDatas.Add(floorData);
                  }
                }
                RacData roofRData = new RacData();
                roofRData.Datas = roofDatas;
                // Roofs are stored as floor data and typed as Floor, so they are rebuilt as
                // floors.
                roofRData.Type = RacDataType.Floor;
                ret.Add(roofRData);
                break;
              case "门窗信息":
                List<BaseRacData> wadDatas = new List<BaseRacData>();
                foreach (System.Xml.XmlNode WindowAndDoor in node.ChildNodes)
                {
                  if (!WindowAndDoor.Name.Equals("结构柱数量"))
                  {
                    // Door and window items are only stored here. They are used later, when their
                    // host wall is built.
                    WindowAndDoorRacData wadData = new WindowAndDoorRacData();
                    foreach (System.Xml.XmlNode sNode in WindowAndDoor.ChildNodes)
                    {
                      strConstructName = sNode.Name;
                      switch (strConstructName)
                      {
                        case "HostId":
                          // HostId must parse as an int.
                          wadData.HostId = System.Convert.ToInt32(sNode.InnerText);
                          break;
                        case "Name":
                          wadData.Name = sNode.InnerText;
                          break;
                        case "HostType":
                          wadData.HostType = System.Convert.ToInt32(sNode.InnerText);
                          break;
                        case "Point1":
                          wadData.Point1 = ConvertToXYZ(sNode.InnerText);
                          break;
                        case "Point2":
                          wadData.Point2 = ConvertToXYZ(sNode.InnerText);
                          break;
                      }
                    }
                    wadDatas.Add(wadData);
                  }
                }
                RacData wadRData = new RacData();
                wadRData.Datas = wadDatas;
                wadRData.Type = RacDataType.WindowAndDoor;
                ret.Add(wadRData);
                break;
            }
          }
        }
      }
      return ret;
    }

    /// <summary>
    /// Returns null unless at least three numeric parts are found. Empty parts are dropped first,
    /// so "1,,2,3" gives (1,2,3).
    /// </summary>
    private XYZ ConvertToXYZ(string strPoint)
    {
      XYZ ret = null;
      if (!string.IsNullOrEmpty(strPoint))
      {
        // Only the first three non-empty parts are used. For example, "1,2,3,4" gives (1,2,3).
        List<string> strPointList = strPoint.Split(',').ToList();
        strPointList.RemoveAll(p => string.IsNullOrEmpty(p));

        if (strPointList != null && strPointList.Count >= 3)
        {
          double x = 0, y = 0, z = 0;
          // double.TryParse uses the current culture. If any of the three parts fails to parse,
          // null is returned.
          if (
               double.TryParse(strPointList[0], out x)
            && double.TryParse(strPointList[1], out y)
            && double.TryParse(strPointList[2], out z))
            ret = new XYZ(x, y, z);
        }
      }

      return ret;
    }

    /// <summary>
    /// Collects the door and window items whose HostId equals the given wall id, across every
    /// WindowAndDoor group.
    /// </summary>
    private List<WindowAndDoorRacData> GetWindowDoorData(List<BaseRacData> data, int hostID)
    {
      List<WindowAndDoorRacData> ret = new List<WindowAndDoorRacData>();
      foreach (BaseRacData baseData in data)
      {
        RacData r = baseData as RacData;
        // A group with no items is skipped before its type is tested, and items whose HostId
        // differs are ignored.
        if (r.Datas != null && r.Datas.Count > 0 && baseData.Type == RacDataType.WindowAndDoor)
        {
          foreach (BaseRacData b1 in r.Datas)
          {
            WindowAndDoorRacData wadData = b1 as WindowAndDoorRacData;
            if (wadData != null && wadData.HostId == hostID)
            {
              ret.Add(wadData);
            }
          }
        }
      }
      return ret;
    }
  }
}
