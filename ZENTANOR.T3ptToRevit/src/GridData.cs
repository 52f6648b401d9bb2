/*
 * Holds a grid axis read from file element data and creates the matching Revit grid. NewData
 * copies the id, converted end points and bulge from a FileElementData; Create turns those into a
 * line or arc grid, names it, picks its grid type and extends it to all levels.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.T3ptToRevit
{
    public class GridData:EntityData 
    {
        public GridData() {
            m_TypeId = BusinessDeal.CommonClass.EntityType.GRID;
        }
        /// <summary>
        /// 创建轴网
        /// </summary>
        /// <param name="data">轴网数据</param>
        public override Element Create(EntityData data)
        {
            Grid grid = null;
            GridData entity = data as GridData;
            XYZPair pair = new XYZPair(entity.StartPt, entity.EndPt);
            // The bulge decides the curve shape: a curve that IsLine accepts becomes a line grid,
            // and any other curve is passed on as an arc.
            Curve curve = pair.NewCurve(entity.Bulge);
            if (curve.IsLine())
            {
                grid = ExternalDataWrapper.Current.DocCreater.NewGrid(curve as Line);
            }
            else
            {
                grid = ExternalDataWrapper.Current.DocCreater.NewGrid(curve as Arc);
            }
            if (grid != null)
            {
                // Named grids take the name and get a type from GetImportGridType with
                // GridTitleType.First; unnamed grids keep FirstAndLast.
                GridTitleType title = GridTitleType.FirstAndLast;
                if (!string.IsNullOrEmpty(data.Name))
                {
                    grid.Name = data.Name;
                    title = GridTitleType.First;
                }
                grid.GridType = grid.GetImportGridType(title, true);
                //可编辑轴网拉伸到相应标高上，方便查看
                grid.ExtendToAllLevels();
            }
            return grid;
        }
        public override void NewData(FileBaseData data)
        {
            FileElementData entity = data as FileElementData;
            if (entity != null)
            {
                ID = entity.Id.ToString();
                StartPt = entity.Data_StartPt.Point.ConvertToAPI();
                EndPt = entity.Data_EndPt.Point.ConvertToAPI();
                Bulge = entity.Bulge;
                TypeId = BusinessDeal.CommonClass.EntityType.GRID;
            }
            
        }
    }
}
