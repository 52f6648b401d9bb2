/*
 * Wraps a Revit wall to read its concrete grade and apply concrete settings through a
 * ConcreteCompoundStructure built from the wall type.
 */
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
  public class ConcreteWall:IConcrete
  {
    private ConcreteWall()
    {
    }
    public ConcreteWall(Wall wall)
    {
      this.ResetWall(wall);
    }
    public void ResetWall(Wall wall)
    {
      // Only basic walls get a structure; null or other kinds clear both fields, so ConcreteGrade
      // then reads 0 and SetConcrete does nothing.
      if (wall != null && wall.WallType.Kind == WallKind.Basic)
      {
        m_wall = wall;
        CCS = new ConcreteCompoundStructure(m_wall.WallType.GetCompoundStructure(), wall.Document);
      }
      else
      {
        m_wall = null;
        CCS = null;
      }
    }
    public int ConcreteGrade
    {
      get
      {
        int result = 0;
        if (CCS != null)
        {
          result = CCS.ConcreteGrade;
        }
        return result;
      }
    }
    public void SetConcrete(string concrete)
    {
      if (CCS != null)
      {
        CCS.SetConcrete(concrete);
        // Writing back to the WallType changes every wall of that type, and Revit needs an open
        // transaction for it.
        m_wall.WallType.SetCompoundStructure(CCS.CompoundStructure);
      }
    }
    private ConcreteCompoundStructure CCS;

    private Wall m_wall;
  }
}
