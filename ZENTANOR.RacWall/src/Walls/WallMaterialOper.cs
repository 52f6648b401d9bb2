/*
 * Rebuilds the layer structure of selected Revit walls for an exterior or interior insulation
 * system chosen in a dialog, then shifts each wall so a chosen face or line stays in place.
 * initial reads the walls' structural layer and shows the matching form inside one transaction,
 * then hands the walls to forSetMaterial. For each wall, SetMaterial picks or duplicates a wall
 * type through GetWallType. It then builds CompoundStructureLayer entries from the form's
 * LayerInfo rows with GetFunction and GetMaterial and writes them into that type. The wall is then
 * moved by copying it with a translation and deleting the original, and a false result or an
 * exception rolls back the whole transaction.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll.Extends;
using Autodesk.Revit.DB.Structure;

namespace ZENTANOR.RacWall.Walls
{
    /// <summary>
    /// 外墙保温系统 属性提取
    /// </summary>
    public class WallMaterialOper
    {
        /// <summary>
        /// Supplies the Revit document used for every lookup, the transaction, the copying and the
        /// deletion in this class.
        /// </summary>
        protected ExternalDataWrapper wrapper; 

        /// <summary>
        /// Only stores the wrapper; nothing is read from the document until WallMaterial or
        /// WallMaterialInterior is called.
        /// </summary>
        public WallMaterialOper(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 外墙外保温
        /// </summary>
        /// <param name="wallList"></param>
        /// <returns></returns>
        public Result WallMaterial(List<Wall> wallList)
        {
            // Passing true makes initial show the WallMaterial form and makes SetMaterial apply
            // the exterior rules: an insulation row is required, the exterior shell count is zero
            // and the structural-face alignments reverse Orientation.
            return initial(wallList, true);
        }

        /// <summary>
        /// 内墙内保温
        /// </summary>
        /// <param name="wallList"></param>
        /// <returns></returns>
        public Result WallMaterialInterior(List<Wall> wallList)
        {
            // Passing false makes initial prefill the WallMaterialInterior form with the
            // structural name and thickness, and makes new type names end in "内保温".
            return initial(wallList, false);
        }

        /// <summary>
        /// 获取结构层名称
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="structionLayerName"></param>
        /// <param name="structionLayerThick"></param>
        private void GetStructionLayer(Wall wall, ref string structionLayerName, ref double structionLayerThick)
        {
            // Reads the wall's current type; only the first layer whose function is Structure is
            // used, and every branch inside it ends the loop.
            CompoundStructure cs = wall.WallType.GetCompoundStructure();
            if (cs != null)
            {
                IList<CompoundStructureLayer> layers = cs.GetLayers();
                foreach (CompoundStructureLayer csl in layers)
                {
                    if (csl.Function == MaterialFunctionAssignment.Structure)
                    {
                        // Thickness is written before the material checks, so it is returned even
                        // when the material or its name yields no layer name.
                        structionLayerThick = csl.Width.ConvertFromAPI();
                        Material material = wrapper.Doc.GetElement(csl.MaterialId) as Material;
                        if (material == null)
                            break;
                        // Takes the text after the first '-': a material named "基层 - 砌体墙", as
                        // GetMaterial creates it, gives "砌体墙"; a name without '-' leaves
                        // structionLayerName unchanged.
                        string[] paramgs = material.Name.Split('-');
                        if (paramgs.Length <= 1)
                            break;
                        structionLayerName = paramgs[1].Trim();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 获取建族类型
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="form"></param>
        /// <returns></returns>
        private WallType GetWallType(Wall wall, Form form)
        {
            WallType wt = null;
            // A form that is not WallMaterial is handled as WallMaterialInterior; the exterior
            // path passes the chosen material type and width, the interior path only the width.
            if (form is WallMaterial)
            {
                WallMaterial wm = form as WallMaterial;
                wt = GetWallType(wall, wm.materialType, wm.wallWidth);
            }
            else
            {
                WallMaterialInterior wmi = form as WallMaterialInterior;
                wt = GetWallType(wall, wmi.wallWidth);
            }
            return wt;
        }

        /// <summary>
        /// Rewrites wallType's layers from layerInfos, assigns that type to the wall, then
        /// relocates the wall according to OrientationType. dWallThick is the wall's thickness
        /// measured before the type change, and structionLayerThick returns the old type's
        /// structural thickness. Returns false when there is no type or no rows, or when exterior
        /// rows lack insulation. An unrecognised OrientationType leaves the wall in place with its
        /// new type and still returns true.
        /// </summary>
        private bool SetMaterial(Wall wall, WallType wallType, List<LayerInfo> layerInfos, double dWallThick, string OrientationType, ref double structionLayerThick, bool isWallMaterial)
        {
            double offset1 = 0;//不包括结构层的厚度
            double offset2 = 0;//结构层厚度
            // Index of the last Structure layer in the new list; it is only set on the interior
            // path and only feeds the shell-layer counts.
            int finishIndex = -1;
            // The alignment below uses this wall's own original structure and structural thickness.
            CompoundStructure wallCS1 = wall.WallType.GetCompoundStructure();
            string wallLayerName = "";
            // Reset and re-read from the wall's current type before that type is replaced, so the
            // offsets below compare against the old structural thickness; it stays 0 if the old
            // type has no Structure layer.
            structionLayerThick = 0;
            GetStructionLayer(wall, ref wallLayerName, ref structionLayerThick);
            if (wallType != null && layerInfos != null && layerInfos.Count > 0)
            {
                CompoundStructure cs = wallType.GetCompoundStructure();
                if (cs != null)
                {
                    List<CompoundStructureLayer> layers = new List<CompoundStructureLayer>();
                    // 外墙――内保温的外墙没有做外保温
                    int thickLayerIndex = layerInfos.FindIndex(p => p.Function == "保温层");

                    // The first insulation row steers GetFunction and the last one sets the
                    // interior exterior-shell count; -1 means no row is labelled "保温层".
                    int thickLayerIndexLast = layerInfos.FindLastIndex(p => p.Function == "保温层");
                    
                    // Interior insulation may omit the insulation row, exterior may not; returning
                    // false here makes initial roll back the transaction.
                    if (isWallMaterial && thickLayerIndex < 0)
                    {
                        TaskDialog.Show("revit", "外墙外保温参数中缺少保温层！");
                        return false;
                    }

                    for (int i = 0; i < layerInfos.Count; i++)
                    {
                        LayerInfo layer = layerInfos[i];
                        double thick = layer.Thick;
                        // The layer function depends on the row's position relative to the first
                        // insulation row; a null material leaves the layer with InvalidElementId.
                        MaterialFunctionAssignment mfa = GetFunction(layer.Function, i, thickLayerIndex, isWallMaterial);
                        Material material = GetMaterial(layer.Material);
                        ElementId eid = material != null ? material.Id : ElementId.InvalidElementId;
                        // Row thickness is converted with ConvertToAPI before it enters the layer,
                        // while the offsets below stay in the row's own units.
                        CompoundStructureLayer csl = new CompoundStructureLayer(thick.ConvertToAPI(), mfa, eid);
                        layers.Add(csl);

                        // offset1 sums every row not labelled "结构[1]", and offset2 keeps the
                        // thickness of the last "结构[1]" row, or 0 if none. Example: rows 200
                        // (结构[1]), 80 and 5 give offset1 = 85 and offset2 = 200.
                        if (layer.Function != "结构[1]")
                            offset1 += thick;
                        else
                            offset2 = thick;

                        // IndexOf is taken on each Structure layer, so finishIndex ends at the
                        // last one; unknown labels also map to Structure in GetFunction and move
                        // it too.
                        if (!isWallMaterial && csl.Function == MaterialFunctionAssignment.Structure)
                            finishIndex = layers.IndexOf(csl);
                    }

                    // Replaces every layer of the compound structure; the shell counts are set
                    // afterwards against the new layer count.
                    cs.SetLayers(layers);
                    if (isWallMaterial)
                    {
                        // Example with 5 rows: exterior shell 0 and interior shell 4, leaving the
                        // first row as the only layer outside the shells.
                        cs.SetNumberOfShellLayers(ShellLayerType.Exterior, 0);
                        cs.SetNumberOfShellLayers(ShellLayerType.Interior, layerInfos.Count - 1);
                    }
                    else if (finishIndex != -1)
                    {
                        // Example with 6 rows, last Structure at 2 and last insulation at 4:
                        // interior shell 2 and exterior shell 6 - 4 - 1 = 1. Without insulation
                        // the exterior count starts after the structure layer instead. With no
                        // Structure layer the shell counts are not set here.
                        cs.SetNumberOfShellLayers(ShellLayerType.Interior, finishIndex);
                        if (thickLayerIndexLast != -1)
                        {
                            cs.SetNumberOfShellLayers(ShellLayerType.Exterior, layerInfos.Count - thickLayerIndexLast - 1);
                        }
                        else
                            cs.SetNumberOfShellLayers(ShellLayerType.Exterior, layerInfos.Count - finishIndex - 1);
                    }
                    // The layers only take effect once written back to the type, so every wall
                    // using this type gets them.
                    wallType.SetCompoundStructure(cs);
                }
                // The type is assigned before measuring and copying, so temp is the new thickness
                // and the copy made below carries the new layers.
                wall.WallType  = wallType;

                XYZ orientation = wall.Orientation;
                double temp = wall.GetWallThickMm();
                if (OrientationType == "外墙皮对齐")
                {
                    // Shifts by half the thickness change along Orientation: old 200 and new 280
                    // give (200 - 280) / 2 = -40, a 40 move against Orientation. The copy keeps
                    // the new type, and the original element is deleted afterwards.
                    ElementTransformUtils.CopyElement(wrapper.Doc, wall.Id, orientation * ((dWallThick - temp) / 2.0).ConvertToAPI());
                    wrapper.Doc.DeleteVer(wall);
                }
                else if (OrientationType == "核心层中心线")
                {
                    if (!isWallMaterial)
                        //外墙内保温给的参数是负，内墙内保温是正的，保持一致
                        orientation = -orientation;
                    
                    // Moves by half of offset1: 80 of non-structural rows gives 40 along
                    // Orientation for exterior, or against it once interior mode reverses the
                    // direction.
                    ElementTransformUtils.CopyElement(wrapper.Doc, wall.Id, orientation * (offset1 / 2.0).ConvertToAPI());
                    wrapper.Doc.DeleteVer(wall);
                }
                else if (OrientationType == "结构层外皮" && wallCS1 != null)
                {
                    // wallCS1 holds the original compound structure of this wall. Its layer count
                    // decides whether the old type had only
                    // a structural layer or had extra layers.
                    if (wallCS1.GetLayers().Count > 1)
                    {
                        // With a multi-layer old type only the structural change matters. New 240
                        // against old 200 gives 20 times the reversed Orientation for exterior,
                        // and (200 - 240) / 2 = -20 times Orientation for interior, so both move
                        // 20 against Orientation.
                        if (isWallMaterial)
                        {
                            orientation = -orientation;
                            ElementTransformUtils.CopyElement(wrapper.Doc, wall.Id, orientation * ((offset2 - structionLayerThick) / 2.0).ConvertToAPI());
                        }
                        else
                            ElementTransformUtils.CopyElement(wrapper.Doc, wall.Id, orientation * ((structionLayerThick - offset2) / 2.0).ConvertToAPI());
                    }
                    else if (wallCS1.GetLayers().Count == 1)
                    {
                        // For a single-layer old type offset1 is subtracted as well. With offset2
                        // 200, old 200 and offset1 80, exterior gives -40 times the reversed
                        // Orientation, a 40 move along Orientation. Interior gives -40 times
                        // Orientation, a 40 move against it.
                        if (isWallMaterial)
                        {
                            orientation = -orientation;
                            ElementTransformUtils.CopyElement(wrapper.Doc, wall.Id, orientation * ((offset2 - structionLayerThick - offset1) / 2.0).ConvertToAPI());
                        }
                        else
                            ElementTransformUtils.CopyElement(wrapper.Doc, wall.Id, orientation * ((structionLayerThick - offset2 - offset1) / 2.0).ConvertToAPI());

                    }
                    wrapper.Doc.DeleteVer(wall);
                }
                else if (OrientationType == "结构层内皮" && wallCS1 != null)
                {
                    // Same layout as the exterior-face case with the structural difference
                    // negated. New 240 against old 200 gives -20 times the reversed Orientation
                    // for exterior and +20 times Orientation for interior, so both move 20 along
                    // Orientation.
                    if (wallCS1.GetLayers().Count > 1)
                    {
                        if (isWallMaterial)
                        {
                            orientation = -orientation;
                            ElementTransformUtils.CopyElement(wrapper.Doc, wall.Id, orientation * ((structionLayerThick - offset2) / 2.0).ConvertToAPI());
                        }
                        else
                            ElementTransformUtils.CopyElement(wrapper.Doc, wall.Id, orientation * ((offset2 - structionLayerThick) / 2.0).ConvertToAPI());
                    }
                    else if (wallCS1.GetLayers().Count == 1)
                    {
                        // Single-layer old type with offset2 200, old 200 and offset1 80: exterior
                        // gives (200 - 200 - 80) / 2 = -40 times the reversed Orientation, a 40
                        // move along it, and interior gives -40 times Orientation, a 40 move
                        // against it.
                        if (isWallMaterial)
                        {
                            orientation = -orientation;
                            ElementTransformUtils.CopyElement(wrapper.Doc, wall.Id, orientation * ((structionLayerThick - offset2 - offset1) / 2.0).ConvertToAPI());
                        }
                        else
                            ElementTransformUtils.CopyElement(wrapper.Doc, wall.Id, orientation * ((offset2 - structionLayerThick - offset1) / 2.0).ConvertToAPI());
                    }
                    wrapper.Doc.DeleteVer(wall);
                }
                // Returned even when no alignment branch matched, because the type change alone
                // counts as success.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置材质
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="form"></param>
        /// <param name="dWallThick"></param>
        /// <param name="OrientationType"></param>
        /// <param name="structionLayerThick"></param>
        private bool SetMaterial(Wall wall, Form form, double dWallThick, string OrientationType, ref double structionLayerThick)
        {
            // The form's runtime type selects exterior or interior mode, and the wall type and
            // layer rows are both taken from that same form.
            bool isWallMaterial = false;
            WallType wallType;
            List<LayerInfo> layerInfos;
            if (form is WallMaterial)
            {
                WallMaterial wm = form as WallMaterial;
                isWallMaterial = true;
                wallType = GetWallType(wall, wm);
                layerInfos = wm.GetNamedParams();
            }
            else
            {
                WallMaterialInterior wmi = form as WallMaterialInterior;
                wallType = GetWallType(wall, wmi);
                layerInfos = wmi.GetNamedParams();
            }
            return SetMaterial(wall, wallType, layerInfos, dWallThick, OrientationType, ref structionLayerThick, isWallMaterial);
        }

        /// <summary>
        /// 获取层功能
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="index"></param>
        /// <param name="insulationIndex"></param>
        /// <param name="isWallMaterial">外墙保温为真</param>
        /// <returns></returns>
        private MaterialFunctionAssignment GetFunction(string functionName, int index, int insulationIndex, bool isWallMaterial)
        {
            // Side rows are placed by index against the first insulation row. Exterior mode gives
            // Substrate after it and Finish1 at or before it, and interior mode flips the test.
            // Example with insulation at 2: exterior row 3 is Substrate, and interior row 1 is
            // Substrate. With no insulation (-1) every interior side row becomes Finish1.
            MaterialFunctionAssignment mfa;
            switch (functionName)
            {
                case "基层":
                    mfa = MaterialFunctionAssignment.Structure;
                    break;
                case "保温层":
                    mfa = MaterialFunctionAssignment.Insulation;
                    break;
                case "粘接层":
                case "防水找平层":
                case "界面层":
                case "过滤层":
                case "找平层":
                case "抹面层":
                case "饰面层":
                    if (index > insulationIndex)
                        mfa = MaterialFunctionAssignment.Substrate;
                    else
                        mfa = MaterialFunctionAssignment.Finish1;
                    // Overrides the exterior result, so interior layers get the mirrored
                    // assignment.
                    if (!isWallMaterial)
                    {
                        if (index < insulationIndex)
                            mfa = MaterialFunctionAssignment.Substrate;
                        else
                            mfa = MaterialFunctionAssignment.Finish1;
                    }
                    break;
                // Any other label, including "结构[1]" as SetMaterial uses it, becomes a Structure
                // layer.
                default:
                    mfa = MaterialFunctionAssignment.Structure;
                    break;
            }
            return mfa;
        }

        /// <summary>
        /// 获取材质
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private Material GetMaterial(string name)
        {
            // An existing material whose name equals the row text exactly is returned first; only
            // when none matches is a prefixed name built.
            FilteredElementCollector idc = new FilteredElementCollector(wrapper.Doc);
            idc.WherePasses(new ElementCategoryFilter(BuiltInCategory.OST_Materials));
            IEnumerable<Element> materials = idc.Where(element => element.Name == name);
            if (materials.GetCount() > 0)
                return materials.First() as Material;
            else
            {
                string newMaterialName = "";
                Color color = new Color((byte)(0), (byte)(0), (byte)(0));
                // Each known row text maps to a prefixed name and a fixed color; the part after
                // '-' is what GetStructionLayer later reads back as the structural name.
                switch (name)
                { 
                    case"砌体墙":
                        newMaterialName = "基层 - 砌体墙";
                        color = new Color ((byte)(170),(byte)(100),(byte)(105));
                        break;
                    case "钢筋混凝土墙":
                        newMaterialName = "基层 - 钢筋混凝土墙";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "非粘土砖":
                        newMaterialName = "基层 - 非粘土砖";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "砼砌块":
                        newMaterialName = "基层 - 砼砌块";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "加气砼":
                        newMaterialName = "基层 - 加气砼";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "胶粘剂":
                        newMaterialName = "粘接层 - 胶粘剂";
                        color = new Color ((byte)(117),(byte)(191),(byte)(206));
                        break;
                    case "粘贴剂+锚栓":
                        newMaterialName = "粘接层 - 粘贴剂+锚拴";
                        color = new Color ((byte)(117),(byte)(191),(byte)(206));
                        break;
                    case "胶粉EPS颗粒粘贴浆料":
                        newMaterialName = "粘接层 - 胶粉EPS颗粒粘贴浆料";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "胶粉EPS颗粒浆料":
                        newMaterialName = "找平层 - 胶粉EPS颗粒浆料";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "胶粉EPS颗粒保温浆料":
                        newMaterialName = "找平层 - 胶粉EPS颗粒保温浆料";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "1:3水泥砂浆":
                        newMaterialName = "防水找平层-水泥砂浆";
                        color = new Color ((byte)(127),(byte)(127),(byte)(127));
                        break;
                    case "界面砂浆":
                        newMaterialName = "界面层-界面砂浆";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "聚氨酯界面剂":
                        newMaterialName = "界面层-聚氨酯界面剂";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "EPS板":
                        newMaterialName = "保温层-EPS板";
                        color = new Color ((byte)(127),(byte)(127),(byte)(127));
                        break;
                    case "XPS板":
                        newMaterialName = "保温层-XPS板";
                        color = new Color ((byte)(127),(byte)(127),(byte)(127));
                        break;
                    case "PUR板":
                        newMaterialName = "保温层-PUR板";
                        color = new Color ((byte)(127),(byte)(127),(byte)(127));
                        break;
                    case "双孔XPS板":
                        newMaterialName = "保温层-双孔XPS板";
                        color = new Color ((byte)(127),(byte)(127),(byte)(127));
                        break;
                    case "梯形槽EPS板":
                        newMaterialName = "保温层-梯形槽EPS板";
                        color = new Color ((byte)(127),(byte)(127),(byte)(127));
                        break;
                    case "EPS颗粒浆料":
                        newMaterialName = "保温层-EPS颗粒浆料";
                        color = new Color ((byte)(127),(byte)(127),(byte)(127));
                        break;
                    case "喷涂硬泡聚氨酯":
                        newMaterialName = "保温层-喷涂硬泡聚氨酯";
                        color = new Color ((byte)(255),(byte)(255),(byte)(255));
                        break;
                    case "双面经界面砂浆处理的钢丝网架EPS板":
                        newMaterialName = "保温层-双面经界面砂浆处理的钢丝网架EPS板";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "双面经界面砂浆处理的凹槽EPS板":
                        newMaterialName = "保温层-双面经界面砂浆处理的凹槽EPS板";
                        color = new Color ((byte)(127),(byte)(127),(byte)(127));
                        break;
                    case "胶粉聚苯颗粒":
                        newMaterialName = "保温层-胶粉聚苯颗粒";
                        color = new Color((byte)(255), (byte)(255), (byte)(255));
                        break;
                    case "膨胀玻化微珠":
                        newMaterialName = "保温层-膨胀玻化微珠";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "KB憎水膨珠砂砂浆":
                        newMaterialName = "保温层-KB憎水膨珠砂砂浆";
                        color = new Color ((byte)(127),(byte)(127),(byte)(127));
                        break;
                    case "水泥砂浆厚摸面层":
                        newMaterialName = "过滤层-水泥砂浆厚摸面层";
                        color = new Color ((byte)(127),(byte)(127),(byte)(127));
                        break;
                    case "天然安石粉":
                        newMaterialName = "抹面层-天然安石粉";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "加强型":
                        newMaterialName = "抹面层-加强型";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "抹面胶浆+玻纤网":
                        newMaterialName = "抹面层-抹面胶浆+玻纤网";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "抹面胶浆+耐碱玻纤网":
                        newMaterialName = "抹面层-抹面胶浆+耐碱玻纤网";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "抹面砂浆+耐碱网格布":
                        newMaterialName = "抹面层-抹面砂浆+耐碱网格布";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "抹面胶浆+2层耐碱玻纤网":
                        newMaterialName = "抹面层-抹面胶浆+2层耐碱玻纤网";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "2遍抗裂砂浆+热镀锌网":
                        newMaterialName = "抹面层-2遍抗裂砂浆+热镀锌网";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "2遍抗裂砂浆+耐碱玻纤网":
                        newMaterialName = "抹面层-2遍抗裂砂浆+耐碱玻纤网";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "涂料":
                        newMaterialName = "饰面层-涂料";
                        color = new Color ((byte)(255),(byte)(255),(byte)(255));
                        break;
                    case "面砖":
                        newMaterialName = "饰面层-面砖";
                        color = new Color ((byte)(209),(byte)(178),(byte)(140));
                        break;
                    case "饰面砂浆":
                        newMaterialName = "饰面层-饰面砂浆";
                        color = new Color ((byte)(192),(byte)(192),(byte)(192));
                        break;
                    case "薄石材":
                        newMaterialName = "饰面层-薄石材";
                        color = new Color ((byte)(104),(byte)(104),(byte)(103));
                        break;
                    case "刮(抹)天然安石粉":
                        newMaterialName = "饰面层-刮(抹)天然安石粉";
                        color = new Color ((byte)(104),(byte)(104),(byte)(103));
                        break;
                }

                // Returns null when the document has no materials, and SetMaterial then uses
                // InvalidElementId. A material created earlier under the prefixed name is reused,
                // so repeating a row text does not create it twice. Otherwise the first material
                // in the list is duplicated under the new name and recoloured.
                List<Material> lstMaterial = wrapper.Doc.FilterElements<Material>();
                if (lstMaterial.Count > 0)
                {
                    IEnumerable<Material> dupMaterial = lstMaterial.Where(element => element.Name == newMaterialName);
                    if (dupMaterial.GetCount() > 0)
                        return dupMaterial.First() as Material;
                    Material material = lstMaterial[0].Duplicate(newMaterialName);
                    material.Color = color;
                    return material;
                }
            }

            return null;
        }

        /// <summary>
        /// 获取墙类型
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="materialType"></param>
        /// <param name="width"></param>
        /// <param name="isWallMaterial"></param>
        /// <returns></returns>
        private WallType GetWallType(Wall wall, string materialType, double width, bool isWallMaterial)
        {
            // Finds or creates the type that receives the new layers. With three '|' fields from
            // GetXRacData, a type whose name starts with field0 - field1 - width - mtype and is
            // longer is reused, else a numbered duplicate of the wall's type is made. Otherwise it
            // falls back to the wall name plus mtype.
            string typeName = "";
            string mtype = materialType;
            string value = Operate.GetXRacData(wall);
            WallType wallType = null;

            List<WallType> wallTypes = wrapper.Doc.FilterElements<WallType>();
            // Interior mode adds the widths of every non-structural layer of the current type:
            // width 80 with existing layers of 20 and 10 puts 110 in the name.
            if (!isWallMaterial)
            {
                //wall类型的厚度加上保温层的厚度
                CompoundStructure cs = wall.WallType.GetCompoundStructure();
                if (cs != null)
                {
                    IList<CompoundStructureLayer> layers = cs.GetLayers();

                    foreach (CompoundStructureLayer csl in layers)
                    {
                        if (csl.Function != MaterialFunctionAssignment.Structure)
                            width += csl.Width.ConvertFromAPI();
                    }
                }
            }

            if (value != "")
            {
                string[] xracFields = value.Split('|');
                if (xracFields.Length == 3)
                {
                    typeName = xracFields[0] +" - "+ xracFields[1] + " - " + width + " - " + mtype;

                    //避免喜静里三种墙体墙名有包含的关系
                    //新风廊-喜静条式-200-F与新风廊-喜静条式-200-F1。把F算的在F1里。
                    IEnumerable<WallType> querys = wallTypes.Where(element => element.Name.Length>typeName.Length&&element.Name.Substring(0, typeName.Length).Equals(typeName));
                    List<WallType> ls = querys.ToList();
                    if (ls.Count > 0)
                        return ls[0] as WallType;


                    //未处理好的情况还是相同，加编号
                    int number = 0;
                    // Counts types whose names contain both fields and mtype anywhere and then
                    // adds one, so two such types give the suffix 3 in the new name.
                    foreach (WallType wt in wallTypes)
                    {
                        if (wt.Name.Contains(xracFields[0])&&wt.Name.Contains(xracFields[1])&&wt.Name.Contains(mtype))
                            number++;
                    }
                    number++;
                    typeName = xracFields[0] + " - " + xracFields[1] + " - " + width + " - " + mtype + number.ToString();
                    wallType = wall.WallType.DuplicateT(typeName);
                }
            }
            // Also reached when the data does not split into exactly three fields.
            if (wallType == null)
            {
                typeName = wall.Name+" - " + mtype;

                IEnumerable<WallType> querys2 = wallTypes.Where(element => element.Name.Equals(typeName));
                List<WallType> ls2 = querys2.ToList();
                // An existing type with exactly this name is reused, so running the command again
                // on the same wall writes into the same type.
                wallType = ls2.Count > 0?ls2[0]:wall.WallType.DuplicateT(typeName);
            }

            return wallType;
        }

        private WallType GetWallType(Wall wall, MaterialType materialType, double width)
        {
            // Exterior types get the letter or "自定义" from GetTypeSign as the suffix, and width is
            // used as given.
            string mtype = GetTypeSign(materialType);
            return GetWallType(wall, mtype, width, true);
        }

        private WallType GetWallType(Wall wall, double width)
        { 
            // Interior types always get the fixed suffix "内保温"; passing false makes the width
            // include the existing non-structural layers.
            string mtype = "内保温";
            return GetWallType(wall, mtype, width, false);
        }

        /// <summary>
        /// 类型后缀
        /// </summary>
        /// <param name="materialType"></param>
        /// <returns></returns>
        private string GetTypeSign(MaterialType materialType)
        {
            string value = "";
            // Values outside the enum fall back to "A".
            switch (materialType)
            {
                case MaterialType.A:
                    value = "A";
                    break;
                case MaterialType.B:
                    value = "B";
                    break;
                case MaterialType.C:
                    value = "C";
                    break;
                case MaterialType.D:
                    value = "D";
                    break;
                case MaterialType.E:
                    value = "E";
                    break;
                case MaterialType.F:
                    value = "F";
                    break;
                case MaterialType.G:
                    value = "G";
                    break;
                case MaterialType.Custom:
                    value = "自定义";
                    break;
                default:
                    value = "A";
                    break;
            }
            return value;
        }

        /// <summary>
        /// An empty list returns Cancelled before any transaction or dialog. The dialog runs inside
        /// the transaction, so closing it without OK leaves isSetWallMaterial true, commits an
        /// empty transaction and returns Succeeded.
        /// </summary>
        private Result initial(List<Wall> wallList, bool isWallMaterial)
        {
            string structionLayerName = "";//结构层的名称
            double structionLayerThick = 0;//结构层的厚度
            if (wallList.Count == 0)
                return Result.Cancelled;

            // The variables are overwritten on each pass, so only the last wall's structure name
            // and thickness are kept for the dialog.
            foreach (Wall wall in wallList)
            {
                GetStructionLayer(wall, ref structionLayerName, ref structionLayerThick);
            }

            // One transaction covers every wall, so a failure on any of them also undoes the
            // changes already made to the earlier ones.
            Transaction trans = new Transaction(wrapper.Doc,"CreateWall");
            try
            {
                trans.Start();

                bool isSetWallMaterial = true;
                if (isWallMaterial)
                {
                    WallMaterial tempForm = new WallMaterial(wallList);
                    if (tempForm.ShowDialog() == DialogResult.OK)
                        isSetWallMaterial = forSetMaterial(wallList, tempForm,  ref structionLayerThick);
                }
                else
                {
                    WallMaterialInterior tempForm = new WallMaterialInterior(structionLayerName, structionLayerThick,  wallList);
                    if (tempForm.ShowDialog() == DialogResult.OK)
                        isSetWallMaterial = forSetMaterial(wallList, tempForm,  ref structionLayerThick);
                }

                // False here means SetMaterial rejected a wall, and everything done so far is
                // rolled back.
                if (!isSetWallMaterial)
                {
                    trans.RollBack();
                    return Result.Failed;
                }

                trans.Commit();
            }
            catch (Exception ex)
            {
                // The exception may occur before Start, so RollBack is called only on a
                // transaction that has started.
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }

                ex.Show();
                return Result.Failed;
            }
            return Result.Succeeded;
        }

        private bool forSetMaterial(List<Wall> wallList, Form tempForm, ref double structionLayerThick)
        {
            // The alignment choice is read once from the form and applied to the walls in list
            // order; the first wall that fails stops the loop and leaves the rest untouched.
            string OrientationType;
            if (tempForm is WallMaterial)
            {
                WallMaterial wm = tempForm as WallMaterial;
                OrientationType = wm.GetOrientation();
            }
            else
            {
                WallMaterialInterior wmi = tempForm as WallMaterialInterior;
                OrientationType = wmi.GetOrientation();
            }

            //修改时候类型改了，实例还延用这之前的
            foreach (Wall wall in wallList)
            {
                // The thickness is measured here, before SetMaterial changes the type, and becomes
                // dWallThick for the "外墙皮对齐" shift; structionLayerThick is overwritten by each
                // wall.
                if (!SetMaterial(wall, tempForm, wall.GetWallThickMm(), OrientationType, ref structionLayerThick))
                    return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Exterior insulation variants read from the WallMaterial form; GetTypeSign turns each into
    /// the suffix of the new type name.
    /// </summary>
    public enum MaterialType
    {
        A,
        B,
        C,
        D,
        E,
        F,
        G,
        Custom
    }
    /// <summary>
    /// One row of the layer table read from either form; list order is the order of layers in the
    /// new compound structure.
    /// </summary>
    public struct LayerInfo
    {
        /// <summary>
        /// Compared against the labels in GetFunction and SetMaterial: "保温层" marks insulation and
        /// "结构[1]" is kept out of offset1.
        /// </summary>
        public string Function;

        /// <summary>
        /// Row text that GetMaterial matches exactly against material names, or maps to a prefixed
        /// name when no match exists.
        /// </summary>
        public string Material;

        /// <summary>
        /// Layer thickness before ConvertToAPI; it is also summed into offset1 or stored in offset2
        /// for the alignment shifts.
        /// </summary>
        public double Thick;
    }
}
