// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The definition of a built-in or family/project parameter (BuiltInParameter.INVALID for the latter).</summary>
    public class InternalDefinition : Definition
    {
        internal InternalDefinition(string name, BuiltInParameter builtInParameter)
            : base(name, ParameterType.Invalid)
        {
            BuiltInParameter = builtInParameter;
            string shown;
            if (ShownNames.TryGetValue(builtInParameter, out shown)) { Name = shown; }
        }

        /// <summary>The names this host version shows built-in parameters under, for those the add-ins look up by name; others keep their enum name.</summary>
        private static readonly System.Collections.Generic.Dictionary<BuiltInParameter, string> ShownNames = new System.Collections.Generic.Dictionary<BuiltInParameter, string>
        {
            { BuiltInParameter.FUNCTION_PARAM, "功能" },
            { BuiltInParameter.HOST_AREA_COMPUTED, "面积" },
            { BuiltInParameter.CURVE_ELEM_LENGTH, "长度" },
            { BuiltInParameter.HOST_VOLUME_COMPUTED, "体积" },
            { BuiltInParameter.WALL_ATTR_WIDTH_PARAM, "厚度" },
            { BuiltInParameter.STRUCTURAL_MATERIAL_PARAM, "结构材质" },
            { BuiltInParameter.GENERIC_WIDTH, "宽度" },
            { BuiltInParameter.FAMILY_HEIGHT_PARAM, "高度" },
            { BuiltInParameter.WALL_BASE_OFFSET, "底部偏移" },
            { BuiltInParameter.WALL_TOP_OFFSET, "顶部偏移" },
            { BuiltInParameter.STAIRS_BASE_OFFSET, "底部偏移" },
            { BuiltInParameter.STAIRS_TOP_OFFSET, "顶部偏移" },
        };

        public BuiltInParameter BuiltInParameter { get; private set; }
    }
}
