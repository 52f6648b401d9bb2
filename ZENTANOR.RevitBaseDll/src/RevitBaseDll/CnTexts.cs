/*
 * Builds one shared instance on first use. It reads the public fields of four types through
 * reflection and takes the name from each field's single CnTextAttribute. Each name goes into one
 * of four maps, keyed by the field's integer value. The GetCnText overloads turn a Revit enum or
 * GuiChengTypes value into that name and fall back to the enum's own text. Exists reports whether
 * a name was collected, and GetCnTexts hands out the map for a chosen CnTextTypes option.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autodesk.Revit.DB;
namespace ZENTANOR.RevitBaseDll
{
    public class CnTexts
    {
        /// <summary>
        /// Each map is keyed by the integer value of an attributed field and holds that field's
        /// attribute name; all four are filled only in the constructor.
        /// </summary>
        private Dictionary<int, string> listGuiChengTypeNames = new Dictionary<int, string>();

        private Dictionary<int, string> listStorageTypeNames = new Dictionary<int, string>();

        private Dictionary<int, string> listParamTypeNames = new Dictionary<int, string>();

        private Dictionary<int, string> listParamGroupNames = new Dictionary<int, string>();
        private static CnTexts __Default = null;
        private CnTexts()
        {
            // The two arrays are parallel, so types[i] fills lists[i]; reordering one without the
            // other would send names into the wrong map.
            System.Type[] types = new Type[] { typeof(GuiChengTypes), typeof(StorageTypeNames), typeof(ParameterTypeNames), typeof(ParameterGroupNames) };
            Dictionary<int, string>[] lists = new Dictionary<int, string>[] { listGuiChengTypeNames, listStorageTypeNames, listParamTypeNames, listParamGroupNames };

            for (int i = 0; i < types.Length; i++)
            {
                var type = types[i];
                var fields = type.GetFields();
                if (fields != null)
                {
                    foreach (var field in fields)
                    {
                        // Only fields carrying exactly one CnTextAttribute are used; fields
                        // without one are skipped.
                        var attrs = field.GetCustomAttributes(typeof(CnTextAttribute), false);
                        if (attrs != null && attrs.Length == 1)
                        {
                            var attr = attrs[0] as CnTextAttribute;
                            if (attr != null)
                            {
                                // GetValue(null) reads a static field's value. Add throws if two
                                // attributed fields of one type share a value, which aborts
                                // construction and leaves Default unset, so the next read tries
                                // again.
                                var value = field.GetValue(null);
                                lists[i].Add((int)value, attr.Name);
                            }
                        }
                    }
                }
            }
        }

        public static CnTexts Default
        {
            get
            {
                // Built on the first read and reused afterwards.
                if (__Default == null)
                {
                    __Default = new CnTexts();
                }
                return __Default;
            }
        }

        public string GetCnText(StorageType value)
        {
            // The lookup goes by integer value: a value with an entry returns its attribute name,
            // and any other value returns the enum's own ToString text.
            int key = (int)value;
            if (listStorageTypeNames.ContainsKey(key))
            {
                return listStorageTypeNames[key];
            }
            return value.ToString();
        }
        public string GetCnText(ParameterType value)
        {
            int key = (int)value;
            if (listParamTypeNames.ContainsKey(key))
            {
                return listParamTypeNames[key];
            }
            return value.ToString();
        }
        public string GetCnText(BuiltInParameterGroup value)
        {
            int key = (int)value;
            if (listParamGroupNames.ContainsKey(key))
            {
                return listParamGroupNames[key];
            }
            return value.ToString();
        }
        public string GetCnText(GuiChengTypes value)
        {
            int key = (int)value;
            if (listGuiChengTypeNames.ContainsKey(key))
            {
                return listGuiChengTypeNames[key];
            }
            return value.ToString();
        }
        /// <summary>
        /// 查询是否包含指定类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Exists(StorageType value)
        {
            // Reports only whether a name was collected; GetCnText still returns text for values
            // that have no entry.
            int key = (int)value;
            return listStorageTypeNames.ContainsKey(key);
        }

        /// <summary>
        /// 查询是否包含指定类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Exists(GuiChengTypes value)
        {
            int key = (int)value;
            return listGuiChengTypeNames.ContainsKey(key);
        }
        /// <summary>
        /// 查询是否包含指定类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Exists(ParameterType value)
        {
            int key = (int)value;
            return listParamTypeNames.ContainsKey(key);
        }
        /// <summary>
        /// 查询是否包含指定类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Exists(BuiltInParameterGroup value)
        {
            int key = (int)value;
            return listParamGroupNames.ContainsKey(key);
        }
        /// <summary>
        /// 获取所有类型
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        public Dictionary<int, string> GetCnTexts(CnTextTypes option)
        {
            // Returns the map itself rather than a copy, so a caller's changes affect later
            // GetCnText and Exists results; an unmatched option gets a fresh empty map.
            switch (option)
            {
                case CnTextTypes.StorageType:
                    return listStorageTypeNames;
                case CnTextTypes.ParameterType:
                    return listParamTypeNames;
                case CnTextTypes.ParameterGroup:
                    return listParamGroupNames;
                case CnTextTypes.GuiChengType:
                    return listGuiChengTypeNames;
            }
            return new Dictionary<int, string>();
        }
    }
}
