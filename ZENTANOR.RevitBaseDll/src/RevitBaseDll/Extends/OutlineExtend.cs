/*
 * Extends Outline with GetLines, which builds eight points from the minimum and maximum
 * coordinates and joins them into twelve lines in a fixed order: two four-line loops, then four
 * connecting lines.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ZENTANOR.RevitBaseDll.Extends
{
  /// <summary>
  /// 可使用Outline类拓展的方法有
  /// 1.获取长方体的12条边组成的集合
  /// </summary>
  public static class OutlineExtend
  {
    /// <summary>
    /// 获取ol的12条边线。
    /// </summary>
    /// <param name="ol">长方体</param>
    /// <returns>12条边线组成的列表。</returns>
    public static List<Line> GetLines(this Outline ol)
    {
      List<Line> lines = new List<Line>();
      XYZ ma = ol.MaximumPoint;
      XYZ mi = ol.MinimumPoint;
      XYZ p1 = ma.NewZ(mi.Z);
      XYZ p2 = new XYZ(mi.X, ma.Y, mi.Z);
      XYZ p3 = mi;
      XYZ p4 = new XYZ(ma.X, mi.Y, mi.Z);
      XYZ p5 = ma;
      XYZ p6 = new XYZ(mi.X, ma.Y, ma.Z);
      XYZ p7 = mi.NewZ(ma.Z);
      XYZ p8 = new XYZ(ma.X, mi.Y, ma.Z);
      // The first four lines close the loop p1-p2-p3-p4 and the next four the loop p5-p6-p7-p8.
      lines.Add(p1.NewLine(p2));
      lines.Add(p2.NewLine(p3));
      lines.Add(p3.NewLine(p4));
      lines.Add(p4.NewLine(p1));


      lines.Add(p5.NewLine(p6));
      lines.Add(p6.NewLine(p7));
      lines.Add(p7.NewLine(p8));
      lines.Add(p8.NewLine(p5));
      // The last four join each point of the first loop to its partner in the second, giving
      // twelve lines.
      lines.Add(p1.NewLine(p5));
      lines.Add(p2.NewLine(p6));
      lines.Add(p3.NewLine(p7));
      lines.Add(p4.NewLine(p8));
      return lines;
    }
  }
}
