/*
 * Supplies the section parameters and plan outline of a concave balcony. GetSectionPara resets the
 * inherited table to two parameters, a and c. GetCurveArray takes a reference line from a wall
 * pick (through PickWallExteriorLine) or a beam pick. It then fills the inherited curve array with
 * four bound lines forming a closed rectangle that is as long as the line and a minus c deep.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSlab.Verandah
{
  /// <summary>
  /// 凹阳台
  /// </summary>
  public class VerandahConcave : VerandahInit, IVerandah
  {

    public System.Data.DataTable GetSectionPara()
    {
      // Clearing first means repeated calls leave only these two rows. Each row holds a key, a
      // default and the allowed choices; a, for example, defaults to 1000 and ranges from 600 to
      // 1500 in steps of 100.
      m_Table.Clear();
      m_Table.Rows.Add("a", 1000, new int[] { 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 });
      m_Table.Rows.Add("c", 200, new int[] { 200, 300, 400, 500, 600, 700, 800, 900, 1000 });
      return m_Table;
    }

    public CurveArray GetCurveArray(LocationWay locationWay, ExternalDataWrapper wrapper, Dictionary<string, double> dicPara)
    {
      // The curve array is inherited and reused, so it is cleared and each call returns only the
      // new outline.
      m_Curves.Clear();

      Line line = null;

      if (locationWay == LocationWay.Wall)
      {
        line = PickWallExteriorLine(wrapper, "点取三面墙的中间墙...");
      }
      else
      {
        line = VerandahRectangle.PickLine(locationWay, wrapper, "请拾取三面梁的中间直");  //点取三面梁的中间直梁对象...
      }


      // A failed or cancelled pick returns null, whereas a non-positive depth returns the empty
      // array.
      if (null == line) return null;

      if (null != line)
      {
        //转换后单位为英尺
        double depth = (dicPara["a"] - dicPara["c"]).ConvertToAPI();
        // With a not larger than c the outline stays empty: nothing is built and the next pick follows.
        if (depth <= 0) return m_Curves;

        //得到梁宽;
        double length = line.Length;
        //算出梁方向旋转-90的矢量;
        XYZ normal = line.Direction.VectorRotate(-Math.PI / 2);
        //得到梁中点;
        XYZ pt = line.StartPoint() + 0.5 * length * line.Direction;
        // ptFirst keeps the line's midpoint so the fourth segment closes the loop back to it.
        XYZ ptEnd, ptFirst = pt;

        // For a line from (0,0) to (10,0), pt is (5,0) and ptEnd is (-5,0). The next two points
        // are shifted by depth along the normal (a=1000, c=200 gives 800 before conversion), and
        // the outline returns to (5,0).
        ptEnd = pt - length * line.Direction;

        m_Curves.Append(PubMethodR.CreateBound(pt, ptEnd));
        pt = ptEnd;
        ptEnd = pt + depth * normal;
        m_Curves.Append(PubMethodR.CreateBound(pt, ptEnd));
        pt = ptEnd;
        ptEnd = pt + length * line.Direction;
        m_Curves.Append(PubMethodR.CreateBound(pt, ptEnd));
        m_Curves.Append(PubMethodR.CreateBound(ptEnd, ptFirst));
      }
      return m_Curves;
    }

    /// <summary>
    /// 点取墙中间外围
    /// </summary>
    /// <param name="wrapper"></param>
    /// <param name="msg"></param>
    /// <returns></returns>
    public static Line PickWallExteriorLine(ExternalDataWrapper wrapper, string msg)
    {
      Reference refer = wrapper.UIApp.PickReference(msg, SelectionFilters.Wall, ObjectType.Element);

      Line lineWallInt = null;

      if (refer != null)
      {
        Wall wall = wrapper.Doc.GetElement(refer) as Wall;

        if (wall != null)
        {
          // The wall's right side curve is flattened to Z=0 so it can be intersected with the
          // other walls' side lines in plan.
          lineWallInt = wall.GetSideCurve(SideTypes.Right).NewZ(0) as Line;

          if (null != lineWallInt)
          {
            XYZ dir = wall.Orientation.VectorRotate(Math.PI / 2);  //墙法向旋转90度的矢量;
            XYZ prj = refer.GlobalPoint.NewZ(0);                   //点取点投影到Z=0;

            List<Line> ls = new List<Line>();

            // Only walls inside the picked wall's bounding box are checked. A wall is kept when
            // its right side line is perpendicular to the picked one and intersects it.
            foreach (Element ele in wrapper.Doc.GetElements(wall.get_BoundingBox(null)))
            {
              if (ele is Wall)
              {
                var line = (ele as Wall).GetSideCurve(SideTypes.Right).NewZ(0) as Line;

                if (line != null && lineWallInt.Direction.AngleTo(line.Direction).IsEqual(Math.PI / 2))
                {
                  var inter = lineWallInt.GetIntersection(line);
                  if (inter != null)
                  {
                    ls.Add(line as Line);
                  }
                }
              }
            }

            // With exactly two side walls, the new line starts halfway between the two
            // intersections and is as long as the distance between them. For intersections at
            // (0,0) and (4,0), it starts at (2,0) with length 4 along dir.
            if (ls.Count == 2)
            {
              var inter1 = lineWallInt.GetIntersection(ls[0]);
              var inter2 = lineWallInt.GetIntersection(ls[1]);

              XYZ pt = (inter1 + inter2) / 2;
              lineWallInt = PubMethodR.CreateBound(pt, pt + inter1.DistanceTo(inter2) * dir);
            }
            else    //采用默认值(凹宽);
            {
              // With any other number of side walls, the whole side line's midpoint and length are
              // used.
              var pt = lineWallInt.MiddlePoint();
              lineWallInt = PubMethodR.CreateBound(pt, pt + lineWallInt.Length * dir);
            }
          }
        }
      }

      return lineWallInt;
    }

    /// <summary>
    /// Both ends return the same fixed value for every outline.
    /// </summary>
    public int OutSideStart { get { return 2; } }

    public int OutSideEnd { get { return 2; } }
  }
}
