/*
 * Modifies floors the user picks. The picked floor's type, level offset, thickness, level and
 * boundary are cached in fields. Then every floor with the same Name, or only the picked floor
 * when pickedOnly is set, is edited inside one transaction. In mode 1 a dialog collects a level,
 * an offset and a thickness. Each single-layer floor is moved to that level and offset. When the
 * thickness differs, the floor is given a type named after the thickness, which is reused if it
 * exists or duplicated and resized if not. GetValue separately maps a layer function to the
 * DataTable row whose first column holds that function's label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using System.Windows.Forms;

namespace ZENTANOR.RevitSlab.FloorModify
{
    public  class FloorModifyOper
    {
        private ExternalDataWrapper wrapper;
        public double OffSet;
        public double floorThickness;
        public double angle;
        public FloorType floorType;
        public Level level;
        private CurveArray curveArray;
        public FloorModifyOper(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        public Result Execute(int i)
        {
            Element ele = wrapper.UIApp.PickElement("请选择要修改的板", SelectionFilters.Floor, ObjectType.Element);
            // A null pick ends the command with Failed before any floor data is read.
            if (ele == null)
            {
                return Result.Failed;
            }
            Floor floor = ele as Floor;
            floorType = floor.FloorType;
            // 0弧形板
            // 1结构板         
            return ModifyFloor(ele, i, false);
        }

        /// <summary>
        /// 修改板，修改板类型或修改板参数
        /// </summary>
        public Result ModifyFloor(Element element, int i,Boolean pickedOnly=false)
        {
            // This must run first, because the form created in ModifyStruFloor receives this
            // object, and the thickness comparison there uses the picked floor's cached values.
            GetFloorData(element);
            Floor floor = element as Floor;
            List<Element> floors = wrapper.Doc.FilterElements(typeof(Floor));
            // By default the edit reaches every floor whose Name matches the picked one, not only
            // the floor the user clicked.
            floors.RemoveAll(p => p.Name != floor.Name);
            // With pickedOnly set, only the picked floor is changed.
            if (pickedOnly == true)
            {
                floors.Clear();
                floors.Add(floor);
            }
            if (floor == null)
            {
                return Result.Failed;
            }
            // A single transaction covers all the floors, so an exception from any of them rolls
            // back every change and the method returns Failed.
            Transaction ts = new Transaction(wrapper.Doc, "ModifyArcFloor");
            ts.Start();
            try
            {
                // Only the value 1 calls ModifyStruFloor. Any other value commits an empty
                // transaction and still returns Succeeded.
                switch (i)
                {
                    case 0:// 修改弧形板
                        break;
                    case 1:// 修改结构板
                        ModifyStruFloor(floors);
                        break;
                    default:
                        break;
                }
                ts.Commit();
            }
            catch
            {
                ts.RollBack();
                return Result.Failed;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Caches the floor's data in fields. The public fields are visible to StruFloorModifyForm
        /// through the object passed to it.
        /// </summary>
        private void GetFloorData(Element element)
        {
            Floor floor = element as Floor;
            floorType = floor.FloorType;
            OffSet = floor.GetParameterDouble(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);
            floorThickness = floor.GetParameterDouble(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM);
            level = wrapper.Doc.GetElement(floor.GetParameterElementId(BuiltInParameter.LEVEL_PARAM)) as Level;
            curveArray = floor.GetCurves();
        }

        private void ModifyStruFloor(List<Element> elementList)
        {
            StruFloorModifyForm form = new StruFloorModifyForm(this);
            // form.LevelIndex is later used to index LevelsNoGroundLevel, so it must fall within
            // that list's range.
            LevelInfos levelInfos = wrapper.Doc.GetLevelInfos();
            if (form.ShowDialog() == DialogResult.OK)
            {
                foreach (Element ele in elementList)
                {
                    Floor floor = ele as Floor;
                    CompoundStructure cs = floor.FloorType.GetCompoundStructure();
                    List<CompoundStructureLayer> layers = cs.GetLayers().ToList();
                    // Floors whose type has more than one compound layer are skipped without
                    // notice.
                    if (layers.Count <= 1)
                    {
                        floor.SetParameter(BuiltInParameter.LEVEL_PARAM, levelInfos.LevelsNoGroundLevel[form.LevelIndex].Id);
                        floor.SetParameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, form.OffSet.ConvertToAPI());
                        // The comparison uses the picked floor's thickness for every floor in the
                        // list. For example, if the picked floor is 120 and the form says 150,
                        // each single-layer floor gets type "板-150".
                        if (floorThickness.IsEqual(form.Thickness.ConvertToAPI()) == false)
                        {
                            FloorType type = ModifyFloorType(floorType, form.Thickness);
                            floor.FloorType = type;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the type name from thickness.ToString(), so 150 gives "板-150". An existing type
        /// with that name is returned as it is, without checking its layers. Otherwise the given
        /// type is duplicated, and every Structure-function layer gets the new width, converted
        /// with ConvertToAPI. Other layers keep their widths.
        /// </summary>
        private FloorType ModifyFloorType(FloorType type, double thickness)
        {

            string typeName = "板-" + thickness.ToString();
            FloorType floorType = wrapper.Doc.FindFloorType(typeName);
            if (floorType != null)
                return floorType;
            floorType = type.DuplicateT("板-" + thickness.ToString());
            CompoundStructure cs = floorType.GetCompoundStructure();
            List<CompoundStructureLayer> layerList = cs.GetLayers().ToList();
            foreach (CompoundStructureLayer layer in layerList)
            {
                MaterialFunctionAssignment fun = layer.Function;
                switch (fun)
                {
                    case MaterialFunctionAssignment.Structure:
                        layer.Width = thickness.ConvertToAPI();
                        break;
                }
            }
            // The edited layers are written back into the structure, and then the structure is
            // written into the duplicated type.
            cs.SetLayers(layerList);
            floorType.SetCompoundStructure(cs);
            return floorType;
        }

        /// <summary>
        /// Returns the first row whose first cell equals the label for the given function.
        /// Functions other than the six listed, or a table with no matching row, give null.
        /// </summary>
        private DataRow GetValue(MaterialFunctionAssignment enu, DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                switch (enu)
                {
                    case MaterialFunctionAssignment.Structure:
                        if (row[0].ToString() == "结构层")
                        {
                            return row;
                        }
                        break;
                    case MaterialFunctionAssignment.Finish1:
                        if (row[0].ToString() == "面层1")
                        {
                            return row;
                        }
                        break;
                    case MaterialFunctionAssignment.Finish2:
                        if (row[0].ToString() == "面层2")
                        {
                            return row;
                        }
                        break;
                    case MaterialFunctionAssignment.Insulation:
                        if (row[0].ToString() == "保温层/空气层")
                        {
                            return row;
                        }
                        break;
                    case MaterialFunctionAssignment.Membrane:
                        if (row[0].ToString() == "涂膜层")
                        {
                            return row;
                        }
                        break;
                    case MaterialFunctionAssignment.Substrate:
                        if (row[0].ToString() == "衬底")
                        {
                            return row;
                        }
                        break;
                    default:
                        break;
                }


            }
            return null;
        }



    }
}
