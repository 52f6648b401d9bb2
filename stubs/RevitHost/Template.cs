// Plain stand-in of the host's default project template: the types every new project holds, one
// of each kind that the add-ins take from a new document, named as the template names them and
// carrying the parameters the add-ins read. Host.OpenDocument fills a new project from it.
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace RevitHost
{
    internal static class Template
    {
        private const double Mm = 1 / 304.8;

        public static void Fill(Document doc)
        {
            // The metric template's project units: millimetres, square metres, cubic metres.
            Units units = doc.GetUnits();
            units.SetFormatOptions(UnitType.UT_Length, new FormatOptions(DisplayUnitType.DUT_MILLIMETERS, 1));
            units.SetFormatOptions(UnitType.UT_Area, new FormatOptions(DisplayUnitType.DUT_SQUARE_METERS, 0.01));
            units.SetFormatOptions(UnitType.UT_Volume, new FormatOptions(DisplayUnitType.DUT_CUBIC_METERS, 0.01));
            doc.SetUnits(units);
            doc.AddElement(new LevelType { Name = "正负零标高" });
            doc.AddElement(new LevelType { Name = "下标头" });
            WallType wall = AddHostType(doc, new WallType { Name = "常规 - 200mm", Kind = WallKind.Basic }, 200);
            wall.AddParameter(BuiltInParameter.FUNCTION_PARAM, (int)WallFunction.Exterior);
            wall.AddParameter(BuiltInParameter.WALL_ATTR_WIDTH_PARAM, 200 * Mm);
            WallType curtain = doc.AddElement(new WallType { Name = "幕墙", Kind = WallKind.Curtain });
            curtain.AddParameter(BuiltInParameter.FUNCTION_PARAM, (int)WallFunction.Exterior);
            // Its horizontal and vertical grids have no layout (0), justified at the centre (2).
            foreach (BuiltInParameter grid in new[] { BuiltInParameter.SPACING_LAYOUT_HORIZ, BuiltInParameter.SPACING_LAYOUT_VERT, BuiltInParameter.SPACING_NUM_DIVISIONS_HORIZ, BuiltInParameter.SPACING_NUM_DIVISIONS_VERT, BuiltInParameter.CURTAINGRID_ADJUST_BORDER_HORIZ, BuiltInParameter.CURTAINGRID_ADJUST_BORDER_VERT }) { curtain.AddParameter(grid, 0); }
            foreach (BuiltInParameter grid in new[] { BuiltInParameter.SPACING_JUSTIFICATION_HORIZ, BuiltInParameter.SPACING_JUSTIFICATION_VERT }) { curtain.AddParameter(grid, 2); }
            foreach (BuiltInParameter grid in new[] { BuiltInParameter.SPACING_LENGTH_HORIZ, BuiltInParameter.SPACING_LENGTH_VERT, BuiltInParameter.CURTAINGRID_ANGLE_HORIZ, BuiltInParameter.CURTAINGRID_ANGLE_VERT, BuiltInParameter.CURTAINGRID_ORIGIN_HORIZ, BuiltInParameter.CURTAINGRID_ORIGIN_VERT }) { curtain.AddParameter(grid, 0.0); }
            doc.AddElement(new WallType { Name = "外部 - 砌块勒脚砖墙", Kind = WallKind.Stacked }).AddParameter(BuiltInParameter.FUNCTION_PARAM, (int)WallFunction.Exterior);
            AddHostType(doc, new FloorType { Name = "常规 - 150mm" }, 150);
            AddHostType(doc, new RoofType { Name = "常规 - 125mm" }, 125);
            // The wall sweep (cornice) type, of the host's default profile.
            ElementType sweep = doc.AddElement(new ElementType(BuiltInCategory.OST_Cornices) { Name = "檐口" });
            sweep.AddParameter(BuiltInParameter.WALL_SWEEP_PROFILE_PARAM, ElementId.InvalidElementId);
            sweep.AddParameter(BuiltInParameter.MATERIAL_ID_PARAM, ElementId.InvalidElementId);
            // The slab edge type, of the host's default profile.
            doc.AddElement(new SlabEdgeType { Name = "楼板边缘" }).AddParameter(BuiltInParameter.SLAB_EDGE_PROFILE_PARAM, ElementId.InvalidElementId);
            // The gutter type, its profile (the unnamed parameter id the gutter code reads) the host's default.
            doc.AddElement(new GutterType { Name = "檐沟 - 斜角" }).AddParameter((BuiltInParameter)(-1012836), ElementId.InvalidElementId);
            // The cast-in-place concrete of each grade and the floor finishes, which the slab forms take by name.
            for (int grade = 15; grade <= 80; grade += 5) { doc.AddElement(new Material { Name = "混凝土，现场浇注 - C" + grade }); }
            foreach (string finish in new[] { "水泥砂浆", "水磨石", "瓷砖", "大理石", "木地板" }) { doc.AddElement(new Material { Name = finish }); }
            // The wall finishes that 勒脚 and 墙裙 take by default.
            foreach (string finish in new[] { "面砖", "胶合板" }) { doc.AddElement(new Material { Name = finish }); }

            FillPatternElement solid = doc.AddElement(new FillPatternElement { Name = "实体填充", Target = FillPatternTarget.Drafting });
            FilledRegionType region = doc.AddElement(new FilledRegionType { Name = "实体填充 - 黑色" });
            region.AddParameter(BuiltInParameter.FILLED_REGION_SOLID_FILL_PARAM, solid.Id);
            region.AddParameter(BuiltInParameter.FILL_PATTERN_COLOR, 0);
            region.AddParameter((BuiltInParameter)(-1002115), solid.Id);
            region.AddParameter((BuiltInParameter)(-1006304), 0);

            TextNoteType text = doc.AddElement(new TextNoteType { Name = "仿宋_3.5mm" });
            text.AddParameter(BuiltInParameter.TEXT_FONT, "仿宋");
            text.AddParameter(BuiltInParameter.TEXT_SIZE, 3.5 * Mm);
            text.AddParameter(BuiltInParameter.TEXT_WIDTH_SCALE, 0.7);
            foreach (DimensionStyleType style in new[] { DimensionStyleType.Linear, DimensionStyleType.Angular, DimensionStyleType.ArcLength })
            {
                string name = style == DimensionStyleType.Linear ? "线性" : style == DimensionStyleType.Angular ? "角度" : "弧长";
                DimensionType dimension = doc.AddElement(new DimensionType { Name = name + "尺寸标注样式", StyleType = style });
                dimension.AddParameter(BuiltInParameter.TEXT_FONT, "仿宋");
                dimension.AddParameter(BuiltInParameter.TEXT_SIZE, 3.5 * Mm);
                dimension.AddParameter(BuiltInParameter.TEXT_WIDTH_SCALE, 0.7);
                dimension.AddParameter(BuiltInParameter.LINE_COLOR, 0);
            }

            AddGridType(doc);
            AddStairsTypes(doc);
            doc.AddElement(new ViewFamilyType { Name = "天花板平面", ViewFamily = ViewFamily.CeilingPlan });
            doc.AddElement(new ViewFamilyType { Name = "结构平面", ViewFamily = ViewFamily.StructuralPlan });
            doc.AddElement(new ViewFamilyType { Name = "建筑剖面", ViewFamily = ViewFamily.Section });
            doc.AddElement(new ViewFamilyType { Name = "三维视图", ViewFamily = ViewFamily.ThreeDimensional });
            doc.AddElement(new ViewFamilyType { Name = "面积平面", ViewFamily = ViewFamily.AreaPlan });
            doc.AddElement(new AreaScheme { Name = "总建筑面积" });
            doc.AddElement(new AreaScheme { Name = "套内面积" });
            LinePattern longDash = new LinePattern("长划线");
            longDash.SetSegments(new[] { new LinePatternSegment(LinePatternSegmentType.Dash, 12 * Mm), new LinePatternSegment(LinePatternSegmentType.Space, 3 * Mm) });
            LinePatternElement.Create(doc, longDash);

            FamilySymbol door = AddSymbol(doc, "单扇 - 与墙齐", "750 x 2000mm", BuiltInCategory.OST_Doors);
            door.AddParameter(BuiltInParameter.GENERIC_WIDTH, 750 * Mm);
            door.AddParameter(BuiltInParameter.FAMILY_HEIGHT_PARAM, 2000 * Mm);
            FamilySymbol window = AddSymbol(doc, "推拉窗", "C0915", BuiltInCategory.OST_Windows);
            window.AddParameter(BuiltInParameter.GENERIC_WIDTH, 900 * Mm);
            window.AddParameter(BuiltInParameter.FAMILY_HEIGHT_PARAM, 1500 * Mm);
            FamilySymbol column = AddSymbol(doc, "矩形柱", "475 x 610mm", BuiltInCategory.OST_Columns);
            column.AddParameter("宽度", 475 * Mm);
            column.AddParameter("深度", 610 * Mm);
            FamilySymbol structuralColumn = AddSymbol(doc, "混凝土 - 矩形 - 柱", "300 x 450mm", BuiltInCategory.OST_StructuralColumns);
            structuralColumn.AddParameter("b", 300 * Mm);
            structuralColumn.AddParameter("h", 450 * Mm);
            FamilySymbol beam = AddSymbol(doc, "混凝土 - 矩形梁", "300 x 600mm", BuiltInCategory.OST_StructuralFraming);
            beam.AddParameter("b", 300 * Mm);
            beam.AddParameter("h", 600 * Mm);
            AddSymbol(doc, "梁原位标注", "梁原位标注", BuiltInCategory.OST_StructuralFramingTags);
        }

        /// <summary>A wall, floor or roof type of one structural layer as thick as given (mm).</summary>
        private static T AddHostType<T>(Document doc, T type, double thickness) where T : HostObjAttributes
        {
            doc.AddElement(type).SetCompoundStructure(new CompoundStructure(new[] { new CompoundStructureLayer(thickness * Mm, MaterialFunctionAssignment.Structure, ElementId.InvalidElementId) }));
            return type;
        }

        private static FamilySymbol AddSymbol(Document doc, string familyName, string typeName, BuiltInCategory category)
        {
            Family family = doc.AddElement(new Family { Name = familyName, FamilyCategory = doc.Settings.Categories.get_Item(category) });
            return doc.AddElement(new FamilySymbol(family) { Name = typeName });
        }

        /// <summary>
        /// The grid type with heads at both ends: its head symbol, the colours, patterns and end
        /// length of its line (the unnamed parameter ids the grid code reads).
        /// </summary>
        private static void AddGridType(Document doc)
        {
            FamilySymbol head = AddSymbol(doc, "符号_单圆轴号", "宽度系数 0.65", BuiltInCategory.OST_GridHeads);
            GridType type = doc.AddElement(new GridType { Name = "6.5mm 编号" });
            type.AddParameter((BuiltInParameter)(-1006700), head.Id);
            foreach (int id in new[] { -1006704, -1006705, -1006706, -1006708, -1006709 })
            {
                type.AddParameter((BuiltInParameter)id, 0);
            }
            type.AddParameter((BuiltInParameter)(-1006707), ElementId.InvalidElementId);
            type.AddParameter((BuiltInParameter)(-1006710), ElementId.InvalidElementId);
            type.AddParameter((BuiltInParameter)(-1006711), 0.0);
            foreach (BuiltInParameter parameter in new[] { BuiltInParameter.GRID_BUBBLE_END_1, BuiltInParameter.GRID_BUBBLE_END_2,
                BuiltInParameter.DATUM_BUBBLE_START_VISIBILITY, BuiltInParameter.DATUM_BUBBLE_END_VISIBILITY, BuiltInParameter.ELEVATION_ELEMENT_TREAD_MATERIAL,
                BuiltInParameter.ELEVATION_ELEMENT_RISE_MATERIAL, BuiltInParameter.ELEVATION_ELEMENT_CONICAL_SHADED_GEOM })
            {
                type.AddParameter(parameter, 0);
            }
            type.AddParameter(BuiltInParameter.START_BUBBLE_END_TOGGLE_RADIO, 1);
            type.AddParameter(BuiltInParameter.END_BUBBLE_END_TOGGLE_RADIO, 1);
        }

        /// <summary>The built-in cast-in-place stairs: its monolithic run and landing types.</summary>
        private static void AddStairsTypes(Document doc)
        {
            StairsRunType run = doc.AddElement(new StairsRunType { Name = "整体梯段" });
            run.AddParameter(BuiltInParameter.STAIRS_RUNTYPE_UNDERSIDE_SURFACE_TYPE, 1);
            run.AddParameter(BuiltInParameter.STAIRS_RUNTYPE_STRUCTURAL_DEPTH, 150 * Mm);
            run.AddParameter(BuiltInParameter.STAIRS_TRISERTYPE_TREAD, 0);
            run.AddParameter(BuiltInParameter.STAIRS_TRISERTYPE_RISER, 0);
            StairsLandingType landing = doc.AddElement(new StairsLandingType { Name = "整体平台" });
            landing.AddParameter(BuiltInParameter.STAIRS_LANDINGTYPE_THICKNESS, 300 * Mm);
            landing.AddParameter(BuiltInParameter.STAIRS_LANDINGTYPE_HAS_MONOLITHIC_SUPPORT, 1);
            StairsType stairs = doc.AddElement(new StairsType { Name = "整体浇筑楼梯", RunType = run.Id, LandingType = landing.Id });
            foreach (BuiltInParameter support in new[] { BuiltInParameter.STAIRSTYPE_LEFT_SIDE_SUPPORT, BuiltInParameter.STAIRSTYPE_RIGHT_SIDE_SUPPORT, BuiltInParameter.STAIRSTYPE_INTERMEDIATE_SUPPORT })
            {
                stairs.AddParameter(support, 0);
            }
            stairs.LeftSideSupportType = ElementId.InvalidElementId;
            stairs.RightSideSupportType = ElementId.InvalidElementId;
        }
    }
}
