/*
 * Stores a beam type on any Revit element as an int field named "XData" in an extensible-storage
 * schema identified by a fixed GUID. SetBeamXData creates and registers the schema the first time
 * it is needed and writes an entity to the element. GetBeamXData reads that entity back.
 * DeleteBeamXData removes it.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace ZENTANOR.RevitBaseDll.XData
{
    /// <summary> 天正梁ExtensibleStorage扩展。 </summary>
    public static class ZentanorBeam
    {
        /// <summary> 扩展属性集ID。 </summary>
        public static Guid m_ZentanorBeamId = new Guid("E6C4357E-A50C-400d-8AAC-2811E456C392");

        /// <summary> 设置构件对象梁扩展属性。 </summary>
        /// <param name="elem"> 架构构件对象。 </param>
        /// <param name="xData"> 梁类型值。 </param>
        /// <returns> Ture：设置成功，False：设置失败。 </returns>
        [Obsolete("建议使用ElementDataStorage.SetElementData(T)方法")]
        public static bool SetBeamXData(this Element elem, BeamTypeEnum xData)
        {
            bool result = true;
            try
            {
                // Once the schema is registered, later calls reuse it. The field name and its int
                // type must therefore stay exactly as built below.
                Schema schema = Schema.Lookup(m_ZentanorBeamId);

                if (schema == null)
                {
                    SchemaBuilder builder = new SchemaBuilder(m_ZentanorBeamId);
                    builder.SetReadAccessLevel(AccessLevel.Public);
                    builder.SetWriteAccessLevel(
                      AccessLevel.Public);
                    builder.SetSchemaName("ZentanorBeamXData");
                    builder.SetDocumentation("");
                    builder.AddSimpleField("XData", typeof(int));

                    schema = builder.Finish();
                }

                // SetEntity replaces any existing entity of this schema on the element. Because it
                // modifies the document, it needs an open transaction.
                Entity entity = new Entity(schema);
                Field fd = schema.GetField("XData");

                entity.Set<int>(fd, (int)xData);

                elem.SetEntity(entity);
            }
            catch
            {
                // Any failure, including a call made without an open transaction, is reported only
                // as false.
                result = false;
            }
            return result;
        }

        /// <summary> 获取架构构件对象扩展属性。 </summary>
        /// <param name="elem"> 架构构件对象。 </param>
        /// <returns> 梁类型值。 </returns>
        [Obsolete("建议使用ElementDataStorage.GetElementData(T)方法")]
        public static BeamTypeEnum GetBeamXData(this Element elem)
        {
            // Primary is returned both when it is stored and when the schema or entity is absent,
            // so callers cannot tell these cases apart.
            BeamTypeEnum xdata = BeamTypeEnum.Primary;
            Schema schema = Schema.Lookup(m_ZentanorBeamId);
            if (schema != null)
            {
                Entity entity = elem.GetEntity(schema);
                if (entity.IsValid())
                {
                    Field fd = schema.GetField("XData");
                    // The stored int is cast without checking, so a value that matches no enum
                    // member passes through unchanged.
                    xdata = (BeamTypeEnum)entity.Get<int>(fd);
                }
            }

            return xdata;
        }

        /// <summary> 删除架构构件对象扩展属性。 </summary>
        /// <param name="elem"> 架构构件对象。 </param>
        /// <returns> Ture：删除成功，False：删除失败。 </returns>
        [Obsolete("建议使用ElementDataStorage.DeleteStorageEntity()方法")]
        public static bool DeleteBeamXData(this Element elem)
        {
            Schema schema = Schema.Lookup(m_ZentanorBeamId);
            // If the schema was never registered, the method returns false without touching the
            // element.
            return schema != null && elem.DeleteEntity(schema);
        }
    }
}
