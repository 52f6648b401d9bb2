/*
 * Extension methods that attach one string to a Revit element under one of three
 * extensible-storage schemas: level, material and joint. Each schema has its own fixed GUID,
 * schema name and single string field. The public Set and Get pairs pass their GUID and field name
 * to two private helpers, so the field name used by a setter must match the one used by its
 * getter. Setters register the schema on first use and replace the element's entity for that
 * schema. Getters return null when the schema is not registered or the element carries no entity
 * for it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System;
using System.Linq;

namespace ZENTANOR.RevitBaseDll.XData
{
    /// <summary>
    /// 标高扩展数据
    /// </summary>
    public static class ZentanorLevel
    {
        /// <summary>
        /// 标高Xdata数据Guid
        /// </summary>
        public static Guid m_ZentanorLevelId = new Guid("{713AEE2E-2264-4292-A9E9-3912BBD9DEDD}");

        /// <summary>
        /// 材料数据Guid
        /// </summary>
        public static Guid m_ZentanorMaterialId = new Guid("{0755B0E4-02F3-497A-A4C2-C1CFC7DE8DD7}");

        /// <summary>
        /// 焊接点设置数据Guid
        /// </summary>
        public static Guid m_ZentanorJointDataId = new Guid(("{691bf6b7-d161-4636-8e3c-e3e9fdb53663}"));

        /// <summary>
        /// 设置标高的扩展数据
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="xData"></param>
        /// <returns></returns>
        public static Element SetLevelXData(this Element elem, string xData)
        {
            // The field name "XData" here must match the one used in GetLevelXData.
            return SetLevelXData(elem, xData, m_ZentanorLevelId, "ZentanorLevelXData", "XData");
        }

        /// <summary>
        /// 获取标高的扩展数据
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static string GetLevelXData(this Element elem)
        {
            return GetLevelXData(elem, m_ZentanorLevelId, "XData");

        }


        /// <summary>
        /// 设置材料的扩展数据
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="xData"></param>
        /// <returns></returns>
        public static Element SetMaterialXData(this Element elem, string xData)
        {
            return SetLevelXData(elem, xData, m_ZentanorMaterialId, "ZentanorMaterialXData", "MaterialXData");
        }

        /// <summary>
        /// 获取材料的扩展数据
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static string GetMaterialXData(this Element elem)
        {
            return GetLevelXData(elem, m_ZentanorMaterialId, "MaterialXData");
        }


        /// <summary>
        /// 设置焊接点的扩展数据
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="xData"></param>
        /// <returns></returns>
        public static Element SetJointXData(this Element elem, string xData)
        {
            return SetLevelXData(elem, xData, m_ZentanorJointDataId, "ZentanorJointXData", "JointXData");
        }

        /// <summary>
        /// 获取焊接点的扩展数据
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static string GetJointXData(this Element elem)
        {
            return GetLevelXData(elem, m_ZentanorJointDataId, "JointXData");
        }


        /// <summary>
        /// 设置扩展数据
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="xData"></param>
        /// <returns></returns>
        private static Element SetLevelXData(this Element elem, string xData, Guid guid, string schemaName, string simpleName)
        {
            try
            {
                // Reuses a schema already registered under this GUID. If that schema lacks a field
                // with simpleName, GetField returns null, the Set call fails, and the catch below
                // absorbs the failure.
                Schema schema = Schema.Lookup(guid);
                if (schema == null)
                {
                    SchemaBuilder schemaBuilder = new SchemaBuilder(guid);
                    // Public read and write access lets any add-in read or overwrite the stored
                    // value.
                    schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
                    schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
                    schemaBuilder.SetSchemaName(schemaName);
                    schemaBuilder.SetDocumentation("");
                    schemaBuilder.AddSimpleField(simpleName, typeof(string));
                    schema = schemaBuilder.Finish();
                }

                Entity entity = new Entity(schema);
                Field field = schema.GetField(simpleName);
                entity.Set<string>(field, xData);
                // Replaces any earlier entity of this schema on the element. Like other model
                // changes in the Revit API, this needs an open transaction.
                elem.SetEntity(entity);
            }
            catch (Exception ex)
            {
                // Failures are only written to the console. The caller gets the same element back
                // and cannot tell that nothing was stored.
                System.Console.WriteLine(ex.Message);
            }
            return elem;
        }

        /// <summary>
        /// 获取扩展数据
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="guid"></param>
        /// <param name="simpleName"></param>
        /// <returns></returns>
        private static string GetLevelXData(this Element elem, Guid guid, string simpleName)
        {
            string xData = null;
            Schema schema = Schema.Lookup(guid);
            if (schema != null)
            {
                Entity entity = elem.GetEntity(schema);
                // GetEntity returns an invalid entity when the element has none for this schema,
                // so IsValid is checked before reading the field.
                if (entity.IsValid())
                {
                    Field field = schema.GetField(simpleName);
                    xData = entity.Get<string>(field);
                }
            }
            return xData;
        }
    }

}
