using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room.HelperClass
{
    /// <summary>
    /// 房间、面积标记：在当前平面视图中给本层尚未标记的房间（0）或面积（1）加标记，标记放在其位置点上
    /// </summary>
    public class RoomAndAreaNote
    {
        ExternalDataWrapper wrapper;

        public RoomAndAreaNote(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 标记
        /// </summary>
        /// <param name="value">0：房间标记；1：面积标记</param>
        public Result Execute(int value)
        {
            View view = wrapper.Doc.ActiveView;
            Level level = view.GenLevel;
            if (level == null)
            {
                return Result.Cancelled;
            }
            Transaction trans = new Transaction(wrapper.Doc, value == 0 ? "RoomNote" : "AreaNote");
            trans.Start();
            try
            {
                if (value == 0)
                {
                    List<ElementId> tagged = wrapper.Doc.FilterElements(new RoomTagFilter()).Cast<RoomTag>()
                        .Where(p => p.OwnerViewId == view.Id).Select(p => p.TaggedLocalRoomId).ToList();
                    foreach (Autodesk.Revit.DB.Architecture.Room room in wrapper.Doc.GetElements(new RoomFilter()))
                    {
                        LocationPoint point = room.Location as LocationPoint;
                        if (point == null || room.LevelId != level.Id || tagged.Contains(room.Id)) continue;
                        wrapper.DocCreater.NewRoomTag(new LinkElementId(room.Id), new UV(point.Point.X, point.Point.Y), view.Id);
                    }
                }
                else
                {
                    List<ElementId> tagged = wrapper.Doc.FilterElements<AreaTag>()
                        .Where(p => p.OwnerViewId == view.Id).Select(p => p.Area.Id).ToList();
                    foreach (Area area in wrapper.Doc.GetElements(new AreaFilter()))
                    {
                        LocationPoint point = area.Location as LocationPoint;
                        if (point == null || area.LevelId != level.Id || tagged.Contains(area.Id)) continue;
                        wrapper.DocCreater.NewAreaTag(view as ViewPlan, area, new UV(point.Point.X, point.Point.Y));
                    }
                }
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
