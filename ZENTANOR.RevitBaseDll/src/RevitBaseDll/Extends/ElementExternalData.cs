/*
 * Stores typed values on a Revit element through Extensible Storage, with one single-field schema
 * per field name, value type and element category. Each typed Get/Set pair funnels into
 * GetExternalData and SetExternalData. These find a schema by a generated name (GetSchema), or
 * create one on write (CheckSchema), and then read or replace the element's entity for that
 * schema. Types that have no simple field of their own (Int64, char, DateTime) are stored under a
 * suffixed field name as a string or an int. Read failures of any kind return null or false rather
 * than throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    //使用方法：1、element.GetString("test").Dump();2、element.SetString("test", "我我我"); 
    public class ElementExternalData
    {
        #region 字段

        /// <summary>
        /// Every schema name built by CreateSchemaName begins with this prefix.
        /// </summary>
        private const string PrefixFlag = "TSZAUTO_";

        protected Element element;
        /// <summary>
        /// When true, each write opens and commits its own transaction on
        /// ExternalDataWrapper.Current.Doc. When false, the write runs inside whatever transaction
        /// the caller has open.
        /// </summary>
        protected bool autoTransaction;
        #endregion

        #region 构造

        public ElementExternalData(Element element)
        {
            this.element = element;
            autoTransaction = true;
        }

        /// <summary>
        /// ExtensibleStorage的操作不需要事务，
        /// </summary>
        public ElementExternalData(Element element, bool autoTransaction)
        {
            this.element = element;
            this.autoTransaction = autoTransaction;
        }

        #endregion

        #region 方法
        #region 单数据集GetSet操作方法

        /// <summary>
        /// 获取某个元素的通过Schemas存储的长度、名称、数量数据
        /// </summary>
        /// <param name="fieldName">字段名称</param>
        /// <returns>不存在该参数时返回null</returns>
        public string GetString(string fieldName)
        {
            // Every nullable getter below returns null when the schema, entity or field is
            // missing, or when reading throws. A stored default value such as 0 or false therefore
            // stays distinct from "not stored".
            string value;
            if (GetExternalData<string>(fieldName, out value))
            {
                return value;
            }
            return null;
        }
        public byte? GetByte(string fieldName)
        {
            byte value;
            if (GetExternalData<byte>(fieldName, out value))
            {
                return value;
            }
            return null;
        }
        public Int16? GetInt16(string fieldName)
        {
            Int16 value;
            if (GetExternalData<Int16>(fieldName, out value))
            {
                return value;
            }
            return null;
        }
        public Int32? GetInt32(string fieldName)
        {
            Int32 value;
            if (GetExternalData<Int32>(fieldName, out value))
            {
                return value;
            }
            return null;
        }
        public Int64? GetInt64(string fieldName)
        {
            string text;
            Int64 value;
            // The value lives in a string field named fieldName + "_Int64", written with the
            // invariant culture. A "test" Int64 never collides with a "test" Int32, because both
            // the field name and the type differ.
            if (GetExternalData<string>(fieldName + "_Int64", out text) && Int64.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return null;
        }
        public bool? GetBoolean(string fieldName)
        {
            bool value;
            if (GetExternalData<bool>(fieldName, out value))
            {
                return value;
            }
            return null;
        }

        public char? GetChar(string fieldName)
        {
            int value;
            // Chars are kept as an int field under fieldName + "_Char" and cast back. Writing 'A'
            // stores 65 and reading casts 65 back to 'A'.
            if (GetExternalData<int>(fieldName + "_Char", out value))
            {
                return (char)value;
            }
            return null;
        }
        public Double? GetDouble(string fieldName)
        {
            Double value;
            if (GetExternalData<Double>(fieldName, out value))
            {
                return value;
            }
            return null;
        }
        public float? GetFloat(string fieldName)
        {
            float value;
            if (GetExternalData<float>(fieldName, out value))
            {
                return value;
            }
            return null;
        }
        public DateTime? GetDateTime(string fieldName)
        {
            string text;
            DateTime value;
            // Paired with SetDateTime's round-trip "o" format. RoundtripKind keeps the stored Kind
            // (UTC, local or unspecified) when parsing back.
            if (GetExternalData<string>(fieldName + "_DateTime", out text) && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value))
            {
                return value;
            }
            return null;
        }
        public XYZ GetXYZ(string fieldName)
        {
            XYZ value;
            if (GetExternalData<XYZ>(fieldName, out value))
            {
                return value;
            }
            return null;
        }
        public UV GetUV(string fieldName)
        {
            UV value;
            if (GetExternalData<UV>(fieldName, out value))
            {
                return value;
            }
            return null;
        }
        public ElementId GetElementId(string fieldName)
        {
            ElementId value;
            if (GetExternalData<ElementId>(fieldName, out value))
            {
                return value;
            }
            return null;
        }

        public bool SetString(string fieldName, string value)
        {
            return SetExternalData<string>(fieldName, value);
        }
        public bool SetByte(string fieldName, byte value)
        {
            return SetExternalData<byte>(fieldName, value);
        }
        public bool SetInt16(string fieldName, short value)
        {
            return SetExternalData<Int16>(fieldName, value);
        }
        public bool SetInt32(string fieldName, int value)
        {
            return SetExternalData<Int32>(fieldName, value);
        }
        public bool SetInt64(string fieldName, long value)
        {
            // Stored as text because long is not one of the simple field types a schema field can
            // hold.
            return SetExternalData<string>(fieldName + "_Int64", value.ToString(CultureInfo.InvariantCulture));
        }
        public bool SetBoolean(string fieldName, bool value)
        {
            return SetExternalData<bool>(fieldName, value);
        }
        public bool SetChar(string fieldName, char value)
        {
            return SetExternalData<int>(fieldName + "_Char", value);
        }
        public bool SetDouble(string fieldName, double value)
        {
            return SetExternalData<double>(fieldName, value);
        }
        public bool SetFloat(string fieldName, float value)
        {
            return SetExternalData<float>(fieldName, value);
        }
        public bool SetDateTime(string fieldName, DateTime value)
        {
            // The "o" format keeps full precision and the Kind, so GetDateTime restores the same
            // instant.
            return SetExternalData<string>(fieldName + "_DateTime", value.ToString("o", CultureInfo.InvariantCulture));
        }
        public bool SetXYZ(string fieldName, XYZ value)
        {
            return SetExternalData<XYZ>(fieldName, value);
        }
        public bool SetUV(string fieldName, UV value)
        {
            return SetExternalData<UV>(fieldName, value);
        }
        public bool SetElementId(string fieldName, ElementId value)
        {
            return SetExternalData<ElementId>(fieldName, value);
        }
        #endregion
        #region 支撑方法

        /// <summary>
        /// Lists every schema loaded in the session that this code may read and keeps only those
        /// for which the element carries a valid entity.
        /// </summary>
        public Schema[] Schemas
        {
            get
            {
                IList<Schema> schemas = Schema.ListSchemas();
                List<Schema> sps = new List<Schema>();
                foreach (var schema in schemas)
                {
                    if (!schema.ReadAccessGranted())
                    {
                        continue;
                    }
                    Autodesk.Revit.DB.ExtensibleStorage.Entity ent = element.GetEntity(schema);
                    if (ent != null && ent.IsValid())
                    {
                        sps.Add(schema);
                    }
                }
                return sps.ToArray();
            }
        }

        /// <summary>
        /// The value is reset to default(T) first, so every false return leaves the out parameter
        /// at its default.
        /// </summary>
        public virtual bool GetExternalData<T>(string fieldName, out T value)
        {
            value = default(T);
            try
            {
                Schema schema = GetSchema<T>(fieldName);
                if (schema == null) { return false; }
                Autodesk.Revit.DB.ExtensibleStorage.Entity ent = element.GetEntity(schema);
                if (ent != null && ent.IsValid())
                {
                    Field field = schema.GetField(fieldName);
                    if (ent.RecognizedField(field))
                    {
                        // Fields with units (double, float, XYZ, UV) must be read with a display
                        // unit. DUT_CUSTOM matches the UT_Custom unit type that CheckSchema gives
                        // such fields.
                        if (field.UnitType != UnitType.UT_Undefined)
                        {
                            value = ent.Get<T>(field, DisplayUnitType.DUT_CUSTOM);
                        }
                        else
                        {
                            value = ent.Get<T>(field);
                        }
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns false instead of throwing when any step fails. If an exception follows
        /// tran.Start(), the transaction is rolled back here.
        /// </summary>
        public virtual bool SetExternalData<T>(string fieldName, T value)
        {
            Transaction tran = null;
            try
            {
                // The schema is found or built before any transaction starts, so a schema is
                // created even when the later write fails.
                Schema schema = CheckSchema<T>(fieldName);
                if (schema == null)
                {
                    return false;
                }
                if (autoTransaction)
                {
                    tran = new Transaction(ExternalDataWrapper.Current.Doc, PubMethod.CreateUniqueName());
                }
                if (tran != null)
                {
                    tran.Start();
                }
                // A fresh entity holding only this field replaces the element's entity for the
                // schema. Because each schema has just one field, no other stored value is lost.
                Autodesk.Revit.DB.ExtensibleStorage.Entity ent = new Autodesk.Revit.DB.ExtensibleStorage.Entity(schema);
                Field field = schema.GetField(fieldName);
                if (field.UnitType != UnitType.UT_Undefined)
                {
                    ent.Set<T>(field, value, DisplayUnitType.DUT_CUSTOM);
                }
                else
                {
                    ent.Set<T>(field, value);
                }
                element.SetEntity(ent);
                if (tran != null)
                {
                    tran.Commit();
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Disposing a started transaction rolls it back.
                if (tran != null)
                {
                    tran.Dispose();
                }
            }
        }
        /// <summary>
        /// Matches on both the generated name and a field with the same name and value type. Asking
        /// for "test" as Int32 will therefore not return the schema that holds "test" as string.
        /// </summary>
        protected virtual Schema GetSchema<T>(string fieldName)
        {
            Type type = typeof(T);
            string schemaName = CreateSchemaName(fieldName, type);
            IList<Schema> schemas = Schema.ListSchemas();
            foreach (Schema temp in schemas)
            {
                if (temp.SchemaName == schemaName)
                {
                    //schema名称必须一致，不然会出现唯一性找不到的问题
                    IList<Field> fields = temp.ListFields();
                    foreach (Field tempField in fields)
                    {
                        if (tempField.FieldName == fieldName && tempField.ValueType == type)
                        {
                            return temp;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 添加架构
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fieldName">字段名称</param>
        /// <returns>返回schema</returns>
        protected virtual Schema CheckSchema<T>(string fieldName)
        {
            Schema schema = GetSchema<T>(fieldName);
            if (schema != null)
            {
                return schema;
            }
            // A new GUID is generated for each schema created. Two calls for the same field name
            // and type yield one schema only because the GetSchema lookup above finds the first
            // one.
            Guid guid = Guid.NewGuid();
            schema = Schema.Lookup(guid);
            if (schema == null)
            {
                Type type = typeof(T);
                string schemaName = CreateSchemaName(fieldName, type);
                SchemaBuilder schemaBuilder = new SchemaBuilder(guid);
                schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
                schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
                schemaBuilder.SetSchemaName(schemaName);
                schemaBuilder.SetDocumentation(fieldName);
                // The field is named after fieldName and typed by T. Types that need units get
                // UT_Custom so that reads and writes can use DUT_CUSTOM.
                FieldBuilder fbuilder = schemaBuilder.AddSimpleField(fieldName, type);
                if (fbuilder.NeedsUnits())
                {
                    fbuilder.SetUnitType(UnitType.UT_Custom);
                }
                schema = schemaBuilder.Finish();
            }
            return schema;

        }
        /// <summary>
        /// 创建唯一的Schema名称
        /// </summary>
        protected virtual string CreateSchemaName(string fieldName, Type fieldType)
        {
            // A "test" string on an element in category "Structural Columns" gives
            // "TSZAUTO_Structural_Columns_test_System_String". With no category, the name is
            // "TSZAUTO__test_System_String". Dots, hyphens and plus signs in the type name become
            // underscores.
            return PrefixFlag + (element.Category == null ? "" : element.Category.Name.Replace(" ", "_")) + "_" + fieldName + "_" + fieldType.ToString().Replace(".", "_").Replace("-", "_").Replace("+", "_");
        }
        #endregion
        #endregion
    }
}
