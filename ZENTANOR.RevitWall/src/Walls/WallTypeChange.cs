/*
 * Lets the user pick structural or architectural walls and switches their structural flag.
 * ChangeWallType stores the mode in j and opens a selection window. When that window raises
 * DoDealElement, each selected wall is converted, copied in place and its original deleted, all in
 * one transaction.
 */
using System;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace ZENTANOR.RevitWall.Walls
{
    internal class WallTypeChange
    {
        protected Win32WindowImpl winImpl = null;
        protected ExternalDataWrapper wrapper;
        protected int j;

        public WallTypeChange(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;

        }

        public void ChangeWallType(int i)
        {
            j = i;
            string p_MsgSelect = "结构墙";
            ISelectionFilter SelectedType = SelectionFilters.StWall;
            // A value of 1 selects architectural walls; every other value keeps the structural
            // filter and prompt.
            if (i == 1)
            {
                p_MsgSelect = "建筑墙";
                SelectedType = SelectionFilters.AcWall;
            }
            ElementSelect frmSect = new ElementSelect(
                SelectedType,
                p_MsgSelect
                );
            // winImpl is not assigned in this class, so it is still null here.
            frmSect.Show(winImpl);
            frmSect.DoDealElement += frmSect_DoDealElement;
        }

        void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> elements = e.SelectElement;
            if (elements != null && elements.Count > 0)
            {
                Transaction ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                try
                {
                    Wall wall = null;
                    ts.Start();
                    foreach (Element element in elements)
                    {
                        ElementId idSource = element.Id; //将id值带出
                        double lineWidth = 0;
                        wall = element as Wall;
                        // The same value j that was given to ChangeWallType is passed here.
                        wall.SetIsStructural(j); //对已选择墙群进行结构和非结构转换
                        // lineWidth is 0, so Orientation * 0 is a zero vector and the copy lands
                        // at the wall's own position.
                        ElementTransformUtils.CopyElement(wrapper.Doc, idSource, wall.Orientation * lineWidth.ConvertToAPI());
                        wrapper.Doc.DeleteVer(wall);
                    }

                    ts.Commit();
                    MessageShow.Show("转换成功。");

                }
                catch (Exception ex)
                {
                    // If Start itself failed, there is nothing to roll back; otherwise every
                    // conversion made so far is undone.
                    if (ts.HasStarted()) { ts.RollBack(); }
                    MessageShow.Show(ex);
                }


            }

        }
    }
}
