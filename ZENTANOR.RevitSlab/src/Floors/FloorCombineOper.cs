/*
 * Merges window-selected floors. The floors are grouped into clusters with CanCombine. Each
 * cluster's boundary curves are merged by TopologyPolyFinder, and a new floor is built from the
 * largest combined polygon using the first floor's type, level, structural flag and level offset.
 * The original floors are then deleted. Openings read from the originals are recreated on the new
 * floors in a second transaction, so they are cut only after the new floors exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
namespace ZENTANOR.RevitSlab.Floors

{
    class FloorCombineOper
    {

        protected ExternalDataWrapper wrapper;
        public FloorCombineOper(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        public void CombineFloor()
        {
            List<Element> list = wrapper.UIApp.WindowSelectElement("框选要合并的楼板。", SelectionFilters.Floor);
            // A null or empty selection returns before any grouping or transaction.
            if (list == null || list.Count < 1) return;
            CombineFloor(list);

        }
        private void CombineFloor(List<Element> list)
        {
            if (list.Count < 1)
            {
                return;
            }

            List<List<Floor>> listFloors = new List<List<Floor>>();
            // 分组
            foreach (Floor floor in list)
            {
                // A floor that joins more than one group merges those groups into the first one;
                // only floors that join no group start a new one.
                bool joinedGroup = false;
                List<Floor> target = null;
                // Suppose A and C cannot combine, and B can combine with both. A and C each start
                // a group. B then joins A's group, and C's group is moved into it and emptied.
                // Emptied groups stay in listFloors and are skipped by the Count checks.
                foreach (List<Floor> item in listFloors)
                {
                    if (item.Count > 0 && floor.CanCombine(item))
                    {
                        joinedGroup = true;
                        if (target == null)
                        {
                            target = item;
                            item.Add(floor);
                        }
                        else
                        {
                            target.AddRange(item);
                            item.Clear();
                        }
                    }
                }
                if (!joinedGroup)
                {
                    List<Floor> floorList = new List<Floor>();
                    floorList.Add(floor);
                    listFloors.Add(floorList);
                }

            }

            //生成新的楼板并首先将开洞信息获取到。
            Dictionary<Element, List<CurveArray>> dicOpening = new Dictionary<Element, List<CurveArray>>();


            Transaction ts2 = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            ts2.Start();
            try
            {
                // All openings are fetched once, and each floor then picks its own from this set.
                var allOpening = wrapper.Doc.GetOpening();
                foreach (var lis in listFloors)
                {
                    if (lis.Count >= 1)
                    {
                        var model = lis[0];
                        bool isStruct = model.IsStruct();
                        List<CurveArray> listOpening = new List<CurveArray>();
                        List<Curve> listCurve = new List<Curve>();
                        foreach (var f in lis)
                        {
                            //step 1 获取边界
                            listCurve.AddRange(f.GetBoundarys());
                            //step 2 获取开洞
                            var opens = f.GetOpening(allOpening);
                            foreach (var open in opens)
                            {
                                listOpening.AddRange(open.GetOpeningBorder());
                            }
                        }
                        //step 3 进行合并
                        ZENTANOR.RevitBaseDll.Extends.TopologyPolyFinder finder = new RevitBaseDll.Extends.TopologyPolyFinder(listCurve, 200, true);
                        var set = finder.Find();
                        var largesPoly = set.MaxCombinPolygon;
                        var noLargesPoly = set.OnlyTopologyPolygons;
                        // If the finder returns one separate polygon per floor and no combined
                        // polygon, the floors do not join into one outline. The cluster is left
                        // untouched, so three such floors giving three polygons stay as they are.
                        if (noLargesPoly != null && largesPoly == null && noLargesPoly.GetCount() == lis.Count)
                        {
                            continue;
                        }
                        if (largesPoly != null)
                        {
                            CurveArray ca = largesPoly.CurveArray;// 未考虑Z 轴
                            Floor newFloor = wrapper.Doc.Create.NewFloor(ca, model.FloorType, model.GetLevel(), isStruct);
                            newFloor.LevelOffset(model.LevelOffset());
                            // Openings are stored against the new floor because their borders were
                            // read from the originals, which are deleted on the next line.
                            dicOpening.Add(newFloor, listOpening);
                            wrapper.Doc.Deletes(lis.ToList());
                        }
                    }
                }
                ts2.Commit();
            }
            catch (Exception ex)
            {
                ex.Message.Infomation();
                ts2.RollBack();
            }

            // The second transaction works only from the dicOpening entries collected above.
            Transaction ts3 = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            ts3.Start();
            try
            {
                foreach (var dic in dicOpening)
                {
                    foreach (CurveArray ca in dic.Value)
                    {
                        // Each opening has its own try, so one failing border is reported while
                        // the remaining openings are still created and committed.
                        try
                        {
                            wrapper.DocCreater.NewOpening(dic.Key, ca, false);
                        }
                        catch (Exception ex)
                        {
                            ex.Message.Infomation();
                        }
                    }
                }
                ts3.Commit();
            }
            catch (Exception ex)
            {
                ex.Message.Infomation();
                ts3.RollBack();
            }
         
        }
   

      

    }
}
