/*
 * Finds or builds Revit grid types whose names encode their look, and assigns them to grids. The
 * public entry points all lead to name builders that write the head display mode, numbered or
 * unnumbered head, middle and end colors, end length, head size class and head radius into one
 * string. That string is looked up among the document's grid types, and a type is duplicated and
 * its parameters, head family symbol and head flags set to match only when the lookup misses.
 * Settings come from GetOption, which reads a saved form dictionary into a fresh GridOptionEntity
 * that starts from defaults. All lookups and edits go through the shared current document in
 * ExternalDataWrapper, so the editing calls need an open Revit transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// The two GetGridTypeName builders use the same field order and format, so a type created from
    /// options can later be found again by a name rebuilt from that type's own parameters.
    /// </summary>
    public static class GridTypeExtend
    {
        /// <summary>
        /// Defaults to no head display (None) and a numbered head; the lookup-or-create work
        /// happens in the private GetGridType.
        /// </summary>
        public static GridType GetGridType(this Grid grid)
        {
            return grid.GetGridType(GridTitleType.None, true);
        }

        /// <summary>
        /// The head size class comes from the grid's name length, e.g. a grid named "12" gets class
        /// 0.65.
        /// </summary>
        public static GridType GetGridType(this Grid grid, GridTitleType tagType, bool isShowName = true)
        {
            return grid.Name.GetGridType(tagType, isShowName);
        }

        /// <summary>
        /// Import mode forces both line colors to 128-128-128 before the name is built, so imported
        /// grids end up sharing gray types.
        /// </summary>
        public static GridType GetImportGridType(this Grid grid, GridTitleType tagType, bool isShowName = true)
        {
            return grid.Name.GetGridType(tagType, isShowName, true);
        }

        /// <summary>
        /// Works from a bare name, so a type can be resolved before any Grid exists.
        /// </summary>
        public static GridType GetGridType(this string gridName, GridTitleType tagType, bool isShowName = true)
        {
            return GetGridType(gridName, tagType, isShowName, false);
        }
        /// <summary>
        /// 获取轴网类型
        /// </summary>
        /// <param name="gridName">轴网名称</param>
        /// <param name="tagType">轴网标头显示方式</param>
        /// <param name="isShowName">标头名称是否显示</param>
        /// <param name="isImport">是否导入</param>
        /// <returns>轴网类型</returns>
        private static GridType GetGridType(this string gridName, GridTitleType tagType, bool isShowName, bool isImport)
        {
            // With default options, tagType None, a numbered head and a one-letter name, the
            // target name is "None 有编号 中段颜色128-128-128 末段颜色0-255-0 末段长度3750 轴网标头0.5 R5 mm". An
            // empty or null name is treated as length 1, which gives class 0.5.
            GridType type = null;
            //获取接口类
            var gridOption = GetOption();
            // GetOption builds a new object on each call, so this gray override does not carry
            // over to later callers.
            if (isImport)
            {
                //如果是导入，轴网类型,颜色固定为（128，128，128）
                gridOption.GridCenterColor = string.Format("{0}-{1}-{2}", 128, 128, 128);
                gridOption.GridEndColor = gridOption.GridCenterColor;
            }
            //轴网标头符号类型
            var titleSymbleType = GetGridTitleSymbol(string.IsNullOrEmpty(gridName) ? 1 :gridName.Length);
            //轴网类型名称
            var name = GetGridTypeName(tagType, isShowName, gridOption, titleSymbleType);
            //获取界面选择的轴网类型名称
            var types = ExternalDataWrapper.Current.Doc.FilterElements<GridType>(null);
            // The match is exact and case-sensitive, so an existing type is reused only when every
            // encoded setting is the same.
            type = types.Find(p => p.Name.Equals(name));
            //如果没找到，则重新复制一个
            if (type == null)
            {
                // The duplicate starts as a copy of whichever grid type the filter returned first,
                // so any parameter not set below keeps that type's value. The steps run in a fixed
                // order: colors, patterns and end length first, then the head symbol, then the
                // head flags.
                type = types[0].DuplicateT<GridType>(name);
                type = type.ChangeGridType(gridOption);
                //设置轴网标头大小和类型
                type = type.SettingTitleSize(gridOption.GridTitleR, isShowName, titleSymbleType);
                type = type.ChangeTagType(tagType);
            }
            return type;
        }
        /// <summary>
        /// 设置轴网类型
        /// </summary>
        /// <param name="grid">轴网</param>
        /// <param name="type">轴网类型</param>
        private static void SetGridType(this Grid grid, GridType type)
        {
            // A null grid or null type makes this a silent no-op.
            if (grid != null && type != null)
            {
                // A grid that is a segment of a multi-segment grid takes its type from the parent
                // element. The parent is retyped instead, and the segment is not touched.
                var entityId = MultiSegmentGrid.GetMultiSegementGridId(grid);
                //如果是多段轴网
                if (entityId != null)
                {
                    var mSegGrid = ExternalDataWrapper.Current.Doc.GetElement(entityId) as MultiSegmentGrid;
                    if (mSegGrid != null)
                    {
                        mSegGrid.ChangeTypeId(type.Id);
                        return;
                    }
                }
                grid.GridType = type;
            }
        }
        /// <summary>
        /// Keeps the type's current head size class and numbered state and changes only the head
        /// display mode, so the target name differs from the current one only in its leading mode
        /// text. On a miss the given type is duplicated, so its colors, patterns and head symbol
        /// carry over and only the head flags are rewritten.
        /// </summary>
        public static GridType ChangeGridType(this GridType type, GridTitleType tagType)
        {
            var newType = type;
            //获取标题符号类型
            var symbol = GetGridTitleSymbol(type);
            //是否显示名称
            var isShowName = GetGridTypeIsShowName(type);
            //获取名称
            var name = type.GetGridTypeName(tagType, symbol, isShowName);
            //获取轴网类型
            newType = name.GetGridTypeByName();
            if (newType == null)
            {
                //如果不存在该类型则，复制类型，设置名称
                newType = type.DuplicateT<GridType>(name);
                //设置类型
                newType = newType.ChangeTagType(tagType);
            }
            return newType;
        }
        /// <summary>
        /// 改变轴网类型
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="length">长度</param>
        /// <returns>新轴网类型</returns>
        public static GridType ChangeGridType(this GridType type, int length, bool isShowName)
        {
            // Keeps the current head display mode but takes the size class from length and the
            // numbered state from isShowName. The result is either an existing match or a new
            // duplicate with its own head symbol.
            var newType = type;
            //获取标题符号类型
            var symbol = GetGridTitleSymbol(length);
            //获取名称
            var name = type.GetGridTypeName(type.GetGridTitleType(), symbol, isShowName);
            //设置标题
            newType = type.ChangeGridTitle(length, isShowName, name);
            return newType;
        }
        private static GridType ChangeGridTitle(this GridType type, int length, bool isShowName, string name)
        {

            // The name comes from the caller. On a miss, the source type is duplicated and given a
            // head symbol that matches isShowName and the size class of length, while the radius
            // is carried over from the source's current head.
            var newType = name.GetGridTypeByName();
            if (newType == null)
            {
                //如果不存在该类型则，复制类型，设置名称
                newType = type.DuplicateT<GridType>(name);
                //获取半径
                var titleElement = type.GetParameterElement((BuiltInParameter)(-1006700));
                // If the source has no head element, the duplicate keeps the head it copied.
                if (titleElement != null)
                {
                    // The radius is read from the head symbol's 半径 parameter in internal units,
                    // then passed through ConvertFromAPI and rounded before it is used to name or
                    // reuse a head symbol.
                    var value = titleElement.GetParameterDouble("半径").ConvertFromAPI();
                    var symbol = GetGridTitleSymbol(length);
                    newType = newType.SettingTitleSize(value.Round(), isShowName, symbol);
                }
            }
            return newType;
        }
        /// <summary>
        /// Scans every grid type in the current document on each call and returns the first exact,
        /// case-sensitive name match, or null if there is none.
        /// </summary>
        public static GridType GetGridTypeByName(this string name)
        {
            var types = ExternalDataWrapper.Current.Doc.FilterElements<GridType>(null);
            return types.Find(p => p.Name.Equals(name));
        }
        public static GridType ChangeGridType(this GridType type, int length)
        {
            // Resolves to the private (GridTitleType, int) overload, which keeps the type's
            // current head display mode and numbered state and takes the size class from length.
            return type.ChangeGridType(type.GetGridTitleType(), length);
        }
        public static void ChangeGridType2(this Grid grid, GridType newType)
        {
            if (grid != null && newType != null)
            {
                // The value of the parameter that the options code labels as end color is copied
                // from the grid's old type onto newType before the grid is retyped. The write goes
                // onto newType itself, so every grid already using that type sees it.
                var oldType = grid.GridType;
                var lineStyleId = oldType.GetParameterInteger((BuiltInParameter)(-1006709));
                newType.SetParameter((BuiltInParameter)(-1006709), lineStyleId);
                grid.SetGridType(newType);
            }
        }
        public static void ChangeGridType(this Grid grid, GridType newType)
        {
            // A null-guarded wrapper around SetGridType, which also handles multi-segment grids.
            if (grid != null && newType != null)
            {
                grid.SetGridType(newType);
            }
        }
        public static void ChangeGridType(this Grid grid, GridTitleType tagType, bool isShowName = true)
        {
            // Resolves or creates a type from the saved options for this grid's name length and
            // assigns it; a null result leaves the grid as it is.
            var type = grid.GetGridType(tagType, isShowName);
            if (type != null)
            {
                grid.ChangeGridType(type);
            }
        }
        public static void ChangeGridType(this Grid grid, GridType type, GridTitleType tagType)
        {
            // The size class follows the grid's own name length, e.g. a grid named "A" gets class
            // 0.5, "1/A" gets 0.65 and "A-12" gets 1.2.
            var newType = type.ChangeGridType(tagType, grid.Name.Length);
            grid.ChangeGridType(newType);
        }
        /// <summary>
        /// 改变轴网类型
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="tagType">标头类型</param>
        /// <param name="nameLength">名称长度</param>
        /// <returns>新类型</returns>
        private static GridType ChangeGridType(this GridType type, GridTitleType tagType, int nameLength)
        {
            // Unlike the public length overload, this one reads the numbered state from the type's
            // current head family instead of taking it as an argument.
            var newType = type;
            //获取标题符号类型
            var symbol = GetGridTitleSymbol(nameLength);
            //是否显示名称
            var isShowName = GetGridTypeIsShowName(type);
            //获取名称
            var name = type.GetGridTypeName(tagType, symbol, isShowName);
            if (!string.IsNullOrEmpty(name))
            {
                //获取已有轴网类型
                newType = name.GetGridTypeByName();
                // On a miss, ChangeGridTitle duplicates the type and sets up its head, and the
                // head flags are then written only on that new type.
                if (newType == null)
                {
                    //创建类型
                    newType = type.ChangeGridTitle(nameLength, isShowName, name);
                    //设置属性
                    newType = newType.ChangeTagType(tagType);
                }
            }
            return newType;
        }
        /// <summary>
        /// 设置轴网类型的轴网标头
        /// </summary>
        /// <param name="type">轴网类型</param>
        /// <param name="size">标头半径</param>
        /// <returns>轴网类型</returns>
        private static GridType SettingTitleSize(this GridType type, double size, bool isShowName = true, double symbolType = 0.5)
        {
            //从类型参数中找到标头族参数
            var parameter = type.GetParameter((BuiltInParameter)(-1006700));
            // Without the head parameter, the type is returned unchanged.
            if (parameter != null)
            {
                //创建族参数
                var famName = "Zentanor_轴网标头-圆-无编号";
                // Unnumbered heads are named only by radius, and numbered heads by size class and
                // radius, e.g. class 0.65 with size 5 gives a name ending "0.65 R5mm".
                var name = string.Format("Tsz轴网标头无编号R{0}mm", size);
                if (isShowName)
                {
                    famName = "Zentanor_轴网标头-圆";
                    name = string.Format("Tsz轴网标头{0} R{1}mm", symbolType, size);
                }
                name = string.Format(name, symbolType, size);
                //获取族类型
                var doc = ExternalDataWrapper.Current.Doc;
                var types = doc.GetElements<FamilySymbol>((BuiltInCategory)(-2006040));
                // A symbol found by exact name is reused with whatever radius it already has; only
                // a symbol made here gets its 半径 set.
                var symbol = types.Find(p => p.Name.Equals(name));
                if (symbol == null)
                {
                    // On a miss, the family file is loaded from a folder under the application's
                    // run path. If that file does not exist, no symbol is found and the head
                    // parameter is left alone.
                    var path = System.IO.Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\Grid\" + famName + ".rfa");
                    if (System.IO.File.Exists(path))
                    {
                        symbol = doc.GetFamilySymbol(path, (BuiltInCategory)(-2006040));
                        if (symbol != null)
                        {
                            // The loaded symbol is duplicated under the computed name, so each
                            // size and radius combination gets its own symbol, and the radius is
                            // stored in internal units through ConvertToAPI.
                            symbol = symbol.DuplicateT<FamilySymbol>(name);
                            //设置族类型的参数
                            symbol.SetParameter("半径", size.ConvertToAPI());
                        }
                    }
                }
                if (symbol != null)
                {
                    // Works as a one-hot switch. The integer parameter whose name equals the size
                    // class text, e.g. "0.65", is set to 1, and every other integer parameter is
                    // set to 0. GetGridTitleSymbol(GridType) reads these same flags back.
                    var pas = symbol.GetParameters();
                    foreach (var pa in pas)
                    {
                        if (pa.StorageType == StorageType.Integer)
                        {
                            if (pa.GetName().Equals(symbolType.ToString()))
                            {
                                pa.Set(1);
                            }
                            else
                            {
                                pa.Set(0);
                            }
                        }
                    }
                    // Points the type's head parameter at the symbol, which changes the head of
                    // every grid using this type.
                    parameter.Set(symbol.Id);
                }
            }
            return type;
        }
        private static string GetGridTypeName(this GridType type)
        {
            // Rebuilds a type's name only from its current parameters: head flags, head family and
            // the colors, length and radius read by the builder.
            var tagType = type.GetGridTitleType();
            var symbol = GetGridTitleSymbol(type);
            var isShowName = GetGridTypeIsShowName(type);
            return type.GetGridTypeName(tagType, symbol, isShowName);
        }
        private static bool GetGridTypeIsShowName(this GridType type)
        {
            // The result is true unless the head is the unnumbered family, and a missing head
            // element counts as unnumbered. For a FamilySymbol the family name is compared;
            // otherwise the element's own name is.
            var result = false;
            var labelTypeElement = type.GetParameterElement((BuiltInParameter)(-1006700));
            if (labelTypeElement != null)
            {
                var headSymbol = labelTypeElement as FamilySymbol;
                var headName = headSymbol != null ? headSymbol.Family.Name : labelTypeElement.Name;
                if (!(headName.Equals("Zentanor_轴网标头-圆-无编号")))
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 获取轴网类型名称
        /// </summary>
        /// <param name="type">轴网类型</param>
        /// <param name="tagType">标头类型</param>
        /// <returns></returns>
        private static string GetGridTypeName(this GridType type, GridTitleType tagType, double titleType, bool isShowName)
        {
            // Colors are written as R-G-B like the option strings, e.g. 128-128-128. The end
            // length is converted from internal units and multiplied by 100, the inverse of the
            // division by 100 applied when options are written, so a stored 37.5 reads back as
            // 3750.
            var nameStr = new System.Text.StringBuilder();
            //轴网标头显示方式
            nameStr.Append(tagType.ToString());
            if (isShowName)
            {
                nameStr.Append(" 有编号");
            }
            else
            {
                nameStr.Append(" 无编号");
            }
            //获取轴网类型颜色
            var midcolor = type.GetParameterInteger((BuiltInParameter)(-1006706));
            var color = RevitUtils.GetColor(midcolor);
            nameStr.Append(string.Format(" 中段颜色{0}-{1}-{2}", color.Red, color.Green, color.Blue));
            //获取轴网类型线处理方式
            var endcolor = type.GetParameterInteger((BuiltInParameter)(-1006709));
            color = RevitUtils.GetColor(endcolor);
            nameStr.Append(string.Format(" 末段颜色{0}-{1}-{2}", color.Red, color.Green, color.Blue));
            //获取轴网类型长度
            double length = 0;
            var parameter = type.GetParameter((BuiltInParameter)(-1006711));
            // A missing end-length parameter puts 0 into the name.
            if (parameter != null)
            {
                length = type.GetParameterDouble((BuiltInParameter)(-1006711));
            }
            nameStr.Append(" 末段长度" + (length.ConvertFromAPI() * 100).Round());
            var elem = type.GetParameterElement((BuiltInParameter)(-1006700));
            // The size class and radius are appended only when a head element exists, so the name
            // of a type without a head ends at the end length.
            if (elem != null)
            {
                nameStr.Append(" 轴网标头" + titleType);
                double r = 0;
                parameter = elem.GetParameter("半径");
                // A head without a 半径 parameter is named with R0.
                if (parameter != null)
                {
                    r = parameter.AsDouble().ConvertFromAPI().Round();
                }
                nameStr.Append(" R" + r);
                nameStr.Append(" mm");
            }
            return nameStr.ToString();
        }
        private static string GetGridTypeName(GridTitleType tagType, bool isShowName, GridOptionEntity gridOption, double titleSymbleType)
        {
            // Option values are copied into the name as they are, e.g. GridEndLength 3750 gives
            // "末段长度3750" and GridTitleR 5 gives "R5".
            var nameStr = new System.Text.StringBuilder();
            //轴网标头显示方式
            nameStr.Append(tagType.ToString());
            if (isShowName)
            {
                nameStr.Append(" 有编号");
            }
            else
            {
                nameStr.Append(" 无编号");
            }
            //获取轴网类型颜色
            nameStr.Append(" 中段颜色" + gridOption.GridCenterColor);
            //获取轴网类型线处理方式
            nameStr.Append(" 末段颜色" + gridOption.GridEndColor);
            nameStr.Append(" 末段长度" + gridOption.GridEndLength);
            nameStr.Append(" 轴网标头" + titleSymbleType);
            nameStr.Append(" R" + gridOption.GridTitleR);
            nameStr.Append(" mm");
            return nameStr.ToString();
        }

        private static GridType ChangeTagType(this GridType type, GridTitleType tagType)
        {
            // Maps the display mode onto two 0/1 flags, called top and bottom here: None gives
            // 0/0, All 1/1, Start 0/1 and End 1/0. Any other value falls to default and writes
            // 0/0.
            int top = 0;
            int bottom = 0;
            switch (tagType)
            {
                case GridTitleType.None:
                    top = 0;
                    bottom = 0;
                    break;
                case GridTitleType.All:
                    top = 1;
                    bottom = 1;
                    break;
                case GridTitleType.Start:
                    top = 0;
                    bottom = 1;
                    break;
                case GridTitleType.End:
                    top = 1;
                    bottom = 0;
                    break;
                default:
                    break;
            }
            // Both flags are written on every call, on the shared type, so all grids of this type
            // change together.
            type.SetParameter((BuiltInParameter)(-1008004), top);
            type.SetParameter((BuiltInParameter)(-1008005), bottom);
            return type;
        }
        private static double GetGridTitleSymbol(int length)
        {
            // Maps a name length to a head size class: 0 or 1 gives 0.5, 2 or 3 gives 0.65, and 4
            // or more gives 1.2. For example "A" gives 0.5, "1/A" gives 0.65 and "A-12" gives 1.2;
            // negative lengths also give 0.5.
            double result = 0.5;
            if (length < 2)
            {
                result = 0.5;
            }
            else if (length == 3 || length == 2)
            {
                result = 0.65;
            }
            else if (length > 3)
            {
                result = 1.2;
            }
            return result;
        }
        /// <summary>
        /// 获取标题符号类型
        /// </summary>
        /// <param name="type">标题类型</param>
        /// <returns>0.5,0.65,1.2</returns>

        private static double GetGridTitleSymbol(GridType type)
        {
            // Checks the flags in the order 0.5, 0.65, 1.2 and keeps the last one that is set, so
            // if several are 1 the later one wins. A result of 0 means there is no head or no flag
            // is set, and a rebuilt name then contains "轴网标头0".
            double result = 0;
            var labelTypeElement = type.GetParameterElement((BuiltInParameter)(-1006700));
            if (labelTypeElement != null)
            {
                var pa = labelTypeElement.GetParameter("0.5");
                if (pa != null)
                {
                    if (pa.AsInteger() != 0)
                    {
                        result = 0.5;
                    }
                }
                pa = labelTypeElement.GetParameter("0.65");
                if (pa != null)
                {
                    if (pa.AsInteger() != 0)
                    {
                        result = 0.65;
                    }
                }
                pa = labelTypeElement.GetParameter("1.2");
                if (pa != null)
                {
                    if (pa.AsInteger() != 0)
                    {
                        result = 1.2;
                    }
                }
            }
            return result;
        }
        private static GridType ChangeGridType(this GridType gridType, GridOptionEntity gridOption)
        {
            // A null type is returned as null. Colors are parsed from "R-G-B" option strings, e.g.
            // "0-255-0" gives pure green, and the line kind parameters get fixed values.
            if (gridType != null)
            {
                var middleRgb = gridOption.GridCenterColor.GetRColor();
                var endGrp = gridOption.GridEndColor.GetRColor();

                //中段关键线类型
                gridType.SetParameter((BuiltInParameter)(-1006704), 2);
                //中段处理线类型
                gridType.SetParameter((BuiltInParameter)(-1006705), 1);
                //中段颜色
                gridType.SetParameter((BuiltInParameter)(-1006706), RevitUtils.GetColor(middleRgb));
                //末端处理类型
                gridType.SetParameter((BuiltInParameter)(-1006708), 1);
                //末端颜色
                gridType.SetParameter((BuiltInParameter)(-1006709), RevitUtils.GetColor(endGrp));
                //末端填充类型
                #region 末端填充类型

                var length1 = 30000d;
                var length2 = 0.0018d;
                var lengthList = new List<double> { length1, length2 };
                // Each pattern is fetched by name, with its segment lengths passed along; if none
                // comes back, the pattern parameter keeps its old value.
                var patternEle = gridType.Document.GetLinePatternByName("Tsz轴线末段填充图案", lengthList);
                if (patternEle != null)
                {
                    gridType.SetParameter((BuiltInParameter)(-1006710), patternEle.Id);
                }
                #endregion
                #region 中段填充类型

                length1 = 0.041666666;
                length2 = 0.0104166666;
                lengthList = new List<double> { length1, length2, length2, length2 };
                patternEle = gridType.Document.GetLinePatternByName("Tsz轴线中段填充图案", lengthList);
                if (patternEle != null)
                {
                    gridType.SetParameter((BuiltInParameter)(-1006707), patternEle.Id);
                }
                #endregion
                //基线长度
                gridType.SetParameter((BuiltInParameter)(-1006711), (gridOption.GridEndLength / 100d).ConvertToAPI());
            }
            return gridType;
        }


        /// <summary>
        /// 获取界面选择后的值
        /// </summary>
        /// <returns>选择值，非空</returns>
        public static GridOptionEntity GetOption()
        {
            // Starts from the constructor defaults, and each key found in the saved form
            // dictionary overrides one field. A missing, empty or non-dictionary entry leaves pure
            // defaults.
            var gridOption = new GridOptionEntity();
            try
            {
                // Reads the value stored under the grid form's key in the default config file;
                // anything that is not a Dictionary<string, object> is ignored.
                var option = ((ConfigFile)ConfigSupport.Default)["ZENTANOR.RevitGrid.Forms.GridDimensionForm"];
                var entity = option as Dictionary<string, Object>;
                if (entity != null && entity.Count > 0)
                {
                    var cboTopRule = "cboTopRule";
                    var cboLeftRule = "cboLeftRule";
                    var nudNumber = "nudNumber";
                    var txtStartNumber = "txtStartNumber";
                    var txtArcEndDimesion = "txtArcEndDimesion";
                    var txtArcStartDimesion = "txtArcStartDimesion";
                    var txtEndDimension = "txtEndDimension";
                    var txtStartDimesion = "txtStartDimesion";
                    var txtJumpNumber = "txtJumpNumber";
                    var chkIsCreateDim = "chkIsCreateDim";
                    var txtD = "txtD";
                    var chkCreateGrid = "chkCreateGrid";
                    var chkLeft = "chkLeft";
                    var chkRight = "chkRight";
                    var chkDown = "chkDown";
                    var chkTop = "chkTop";
                    var drpLocation = "drpLocation";
                    var txtCenterColor = "txtCenterColor";
                    var txtEndColor = "txtEndColor";
                    var txtEndLength = "txtEndLength";
                    if (entity.ContainsKey(cboTopRule))
                    {
                        gridOption.KaiJian = GetNameRule(entity[cboTopRule].ToString());
                    }
                    if (entity.ContainsKey(cboLeftRule))
                    {
                        gridOption.JinShen = GetNameRule(entity[cboLeftRule].ToString());
                    }
                    if (entity.ContainsKey(nudNumber))
                    {

                        gridOption.KaiJianStr = Convert.ToInt32(entity[nudNumber]);
                    }
                    if (entity.ContainsKey(txtStartNumber))
                    {
                        gridOption.JinShenStr = entity[txtStartNumber].ToString();
                    }
                    if (entity.ContainsKey(txtArcEndDimesion))
                    {
                        gridOption.ArcDimensionLength = (Convert.ToDouble(entity[txtArcEndDimesion]));
                    }
                    if (entity.ContainsKey(txtArcStartDimesion))
                    {
                        gridOption.ArcUnDimensionLength = (Convert.ToDouble(entity[txtArcStartDimesion]));
                    }
                    if (entity.ContainsKey(txtEndDimension))
                    {
                        gridOption.DimensionLength = (Convert.ToDouble(entity[txtEndDimension]));
                    }
                    if (entity.ContainsKey(txtStartDimesion))
                    {
                        gridOption.UnDimensionLength = (Convert.ToDouble(entity[txtStartDimesion]));
                    }
                    if (entity.ContainsKey(txtJumpNumber))
                    {
                        gridOption.JumpNumber = entity[txtJumpNumber].ToString();
                    }
                    if (entity.ContainsKey(chkIsCreateDim))
                    {
                        gridOption.IsCreateDimension = (Convert.ToBoolean(entity[chkIsCreateDim]));
                    }
                    if (entity.ContainsKey(txtD))
                    {
                        // The form stores a diameter and halving it gives the radius, e.g. 10
                        // becomes GridTitleR 5.
                        gridOption.GridTitleR = Convert.ToDouble(entity[txtD]) / 2;
                    }
                    if (entity.ContainsKey(chkCreateGrid))
                    {
                        gridOption.IsDisplayTag = (Convert.ToBoolean(entity[chkCreateGrid]));
                    }
                    // Both check boxes must be present and non-null before the side mode is set,
                    // with left passed as start and right as end.
                    if (entity.ContainsKey(chkLeft) && entity.ContainsKey(chkRight))
                    {
                        var left = entity[chkLeft];
                        if (left != null)
                        {
                            var lBool = Convert.ToBoolean(left);
                            var right = entity[chkRight];
                            if (right != null)
                            {
                                var dBool = Convert.ToBoolean(right);
                                gridOption.JinShenType = GetTagType(lBool, dBool);
                            }
                        }
                    }
                    // Here down is the start and top is the end, e.g. down checked and top
                    // unchecked gives Start.
                    if (entity.ContainsKey(chkDown) && entity.ContainsKey(chkTop))
                    {
                        var down = entity[chkDown];
                        if (down != null)
                        {
                            var dBool = Convert.ToBoolean(down);
                            var top = entity[chkTop];
                            if (top != null)
                            {
                                var tBool = Convert.ToBoolean(top);
                                gridOption.KaiJianType = GetTagType(dBool, tBool);
                            }
                        }
                    }
                    if (entity.ContainsKey(drpLocation))
                    {
                        gridOption.SectionTagType = GridTitleType.End;
                    }
                    if (entity.ContainsKey(txtEndLength))
                    {
                        gridOption.GridEndLength = entity[txtEndLength].ToString().ToDouble();
                    }
                    if (entity.ContainsKey(txtCenterColor))
                    {
                        gridOption.GridCenterColor = entity[txtCenterColor].ToString();
                    }
                    if (entity.ContainsKey(txtEndColor))
                    {
                        gridOption.GridEndColor = entity[txtEndColor].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed conversion shows the exception and returns the options filled so far.
                // Fields read before the failing key keep their values, and later fields keep
                // their defaults.
                MessageShow.Show(ex);
            }
            return gridOption;
        }
        /// <summary>
        /// 轴网平面显示方式，底也是开间，顶也是开间
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static GridTitleType getTagType(string name)
        {
            // Any text other than the three listed values, including null, maps to End.
            switch (name)
            {
                case "无":
                    return GridTitleType.None;
                case "两者":
                    return GridTitleType.All;
                case "顶":
                    return GridTitleType.Start;
            }
            return GridTitleType.End;
        }
        public static GridTitleType GetTagType(bool start, bool end)
        {
            // Truth table: both true gives All, only start gives Start, only end gives End, and
            // neither gives None.
            if (start)
            {
                if (end)
                {
                    return GridTitleType.All;
                }
            }
            if (start && !end)
            {
                return GridTitleType.Start;
            }
            if (!start)
            {
                if (end)
                {
                    return GridTitleType.End;
                }
            }
            return GridTitleType.None;
        }
        public static GridNameRule GetNameRule(string name)
        {
            // Only the three exact display strings are recognised; anything else, including null,
            // gives Number.
            switch (name)
            {
                case "1,2,3,...":
                    return GridNameRule.Number;
                case "A,B,C,...AA,AB,AC...":
                    return GridNameRule.ChristcrossRow;
                case "A,B,C,...A1,B1,C1...":
                    return GridNameRule.Both;
            }
            return GridNameRule.Number;
        }
        public static Autodesk.Revit.DB.Color GetRColor(this string txt)
        {
            // Parses "R-G-B" through GetColor and drops alpha; null or empty text yields
            // Color.Empty, whose channels are all 0.
            System.Drawing.Color color = txt.GetColor();
            return new Color(color.R, color.G, color.B);
        }
        /// <summary>
        /// 颜色转换
        /// </summary>
        /// <param name="txt">120-120-120</param>
        /// <returns></returns>
        public static System.Drawing.Color GetColor(this  string txt)
        {
            // Splits on '-', dropping empty parts, and reads the first three parts as red, green
            // and blue, e.g. "120-120-120" gives (120,120,120). The text must have at least three
            // parts; any extra parts are ignored.
            var result = System.Drawing.Color.Empty;
            if (!string.IsNullOrEmpty(txt))
            {
                var rgbs = txt.Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                result = System.Drawing.Color.FromArgb(rgbs[0].ToInt(), rgbs[1].ToInt(), rgbs[2].ToInt());
            }
            return result;
        }

    }
    /// <summary>
    /// A plain settings object filled by GetOption; the constructor's defaults stay in place for
    /// any field the saved form lacks.
    /// </summary>
    [Serializable]
    public class GridOptionEntity
    {
        public GridOptionEntity()
        {
            //轴网开间和进深类型
            this.KaiJian = GridNameRule.Number;
            this.KaiJianStr = 1;
            this.JinShen = GridNameRule.ChristcrossRow;
            this.JinShenStr = "A";
            this.ArcDimensionLength = 1000;
            this.ArcUnDimensionLength = 1000;
            this.DimensionLength = 5000;
            this.UnDimensionLength = 5000;
            this.JumpNumber = "I,O,Z";
            this.IsCreateDimension = false;
            // With the default radius 5, grid type names end in "R5 mm".
            this.GridTitleR = 5;
            this.IsDisplayTag = false;
            this.KaiJianType = GridTitleType.Start;
            this.JinShenType = GridTitleType.Start;
            // The default 3750 appears as "末段长度3750" in names and is written onto the type divided
            // by 100.
            this.GridEndLength = 3750;
            this.GridCenterColor = "128-128-128";
            this.GridEndColor = "0-255-0";
        }
        /// <summary>
        /// 标题长度
        /// </summary>
        public double DimensionLength { get; set; }
        /// <summary>
        /// 非标题长度
        /// </summary>
        public double UnDimensionLength { get; set; }
        /// <summary>
        /// 弧尺寸标题长度
        /// </summary>
        public double ArcDimensionLength { get; set; }
        /// <summary>
        /// 弧尺寸非标题长度
        /// </summary>
        public double ArcUnDimensionLength { get; set; }
        /// <summary>
        /// 开间编号类型
        /// </summary>
        public GridNameRule KaiJian { get; set; }
        /// <summary>
        /// 进深编号类型
        /// </summary>
        public GridNameRule JinShen { get; set; }
        /// <summary>
        /// 开间编号类型为Number,的开始值
        /// </summary>
        public int KaiJianStr { get; set; }
        /// <summary>
        /// 进深编号类型为（Number，Alphabet,Christcross,Both）时的开始值
        /// </summary>
        public string JinShenStr { get; set; }
        /// <summary>
        /// 跨越轴线名称"I,O,Z"
        /// </summary>
        public string JumpNumber { get; set; }
        /// <summary>
        /// 是否创建尺寸标注
        /// </summary>
        public bool IsCreateDimension { get; set; }
        /// <summary>
        /// 轴网标头半径
        /// </summary>
        public double GridTitleR { get; set; }
        public List<string> JumpList
        {
            get
            {
                // Splits JumpNumber on commas and drops empty parts, e.g. "I,O,Z" gives I, O and
                // Z, while null or empty gives an empty list. Spaces are kept, so "I, O" yields "
                // O". A new list is built on each read, so changes to it are not stored.
                var results = new List<string>();
                if (!string.IsNullOrEmpty(JumpNumber))
                {
                    var nums = JumpNumber.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    results = nums.ToList();
                }
                return results;
            }
        }
        /// <summary>
        /// 是否创建轴网标记
        /// </summary>
        public bool IsDisplayTag { get; set; }
        /// <summary>
        /// 开间的显示方式顶和底
        /// </summary>
        public GridTitleType KaiJianType { get; set; }
        /// <summary>
        /// 进深的显示方式左和右
        /// </summary>
        public GridTitleType JinShenType { get; set; }
        /// <summary>
        /// 剖面显示方式
        /// </summary>
        public GridTitleType SectionTagType { get; set; }
        /// <summary>
        /// 末段线的长度
        /// </summary>
        public double GridEndLength { get; set; }
        /// <summary>
        /// 轴网中线的颜色值
        /// </summary>
        public string GridCenterColor { get; set; }
        /// <summary>
        /// 轴网末端的颜色值
        /// </summary>
        public string GridEndColor { get; set; }
    }
}
