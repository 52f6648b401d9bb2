using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace ZENTANOR.RevitBaseDll
{
    /// <summary>
    /// 构件扩展数据（ExtensibleStorage）：每个 DataEnum 键与值的类型对应一个架构，
    /// 单值存为简单字段，列表存为数组字段，字典存为映射字段。
    /// </summary>
    public static class ElementDataStorage
    {
        private const string FieldName = "Data";

        /// <summary>
        /// 读取扩展数据，没有时返回类型的默认值
        /// </summary>
        public static T GetElementData<T>(this Element elem, DataEnum key)
        {
            Type keyType, valueType;
            bool isArray = Classify(typeof(T), out keyType, out valueType);
            Schema schema = Schema.Lookup(SchemaId(key, isArray, keyType, valueType));
            if (elem == null || schema == null)
            {
                return default(T);
            }
            Entity entity = elem.GetEntity(schema);
            if (!entity.IsValid())
            {
                return default(T);
            }
            Field field = schema.GetField(FieldName);
            if (keyType != null)
            {
                return (T)Copy(entity.Get<object>(field), keyType, valueType, false);
            }
            if (isArray)
            {
                return (T)Copy(entity.Get<object>(field), null, valueType, true);
            }
            return entity.Get<T>(field);
        }

        /// <summary>
        /// 读取字典扩展数据，没有时返回 null
        /// </summary>
        public static IDictionary<K, V> GetElementData<K, V>(this Element elem, DataEnum key)
        {
            return GetElementData<IDictionary<K, V>>(elem, key);
        }

        /// <summary>
        /// 设置扩展数据
        /// </summary>
        public static bool SetElementData<T>(this Element elem, DataEnum key, T value)
        {
            try
            {
                Type keyType, valueType;
                Type type = value != null && typeof(T) == typeof(object) ? value.GetType() : typeof(T);
                bool isArray = Classify(type, out keyType, out valueType);
                Guid id = SchemaId(key, isArray, keyType, valueType);
                Schema schema = Schema.Lookup(id);
                if (schema == null)
                {
                    SchemaBuilder builder = new SchemaBuilder(id);
                    builder.SetReadAccessLevel(AccessLevel.Public);
                    builder.SetWriteAccessLevel(AccessLevel.Public);
                    builder.SetSchemaName("ZentanorData" + (int)key);
                    if (keyType != null)
                        builder.AddMapField(FieldName, keyType, valueType);
                    else if (isArray)
                        builder.AddArrayField(FieldName, valueType);
                    else
                        builder.AddSimpleField(FieldName, valueType);
                    schema = builder.Finish();
                }
                Entity entity = new Entity(schema);
                Field field = schema.GetField(FieldName);
                if (keyType != null || isArray)
                    entity.Set<object>(field, Copy(value, keyType, valueType, isArray));
                else
                    entity.Set<T>(field, value);
                elem.SetEntity(entity);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 设置字典扩展数据
        /// </summary>
        public static bool SetElementData<K, V>(this Element elem, DataEnum key, IDictionary<K, V> value)
        {
            return SetElementData<IDictionary<K, V>>(elem, key, value);
        }

        /// <summary>
        /// 设置列表扩展数据
        /// </summary>
        public static bool SetElementData<T>(this Element elem, DataEnum key, IList<T> value)
        {
            return SetElementData<IList<T>>(elem, key, value);
        }

        /// <summary>
        /// 删除该键的全部扩展数据
        /// </summary>
        public static bool DeleteStorageEntity(this Element elem, DataEnum key)
        {
            bool result = false;
            foreach (Schema schema in Schema.ListSchemas())
            {
                if (schema.SchemaName == "ZentanorData" + (int)key && elem.GetEntity(schema).IsValid())
                {
                    result |= elem.DeleteEntity(schema);
                }
            }
            return result;
        }

        /// <summary>
        /// 值的存放形式：字典给出键类型，列表返回 true，值类型为元素类型
        /// </summary>
        private static bool Classify(Type type, out Type keyType, out Type valueType)
        {
            keyType = null;
            valueType = type;
            if (type == typeof(string))
            {
                return false;
            }
            Type dict = Interfaces(type).FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IDictionary<,>));
            if (dict != null)
            {
                keyType = dict.GetGenericArguments()[0];
                valueType = dict.GetGenericArguments()[1];
                return false;
            }
            Type list = Interfaces(type).FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            if (list != null)
            {
                valueType = list.GetGenericArguments()[0];
                return true;
            }
            return false;
        }

        private static IEnumerable<Type> Interfaces(Type type)
        {
            return type.IsInterface ? new[] { type }.Concat(type.GetInterfaces()) : type.GetInterfaces();
        }

        /// <summary>
        /// 复制列表或字典，存入与读出的都是新对象
        /// </summary>
        private static object Copy(object value, Type keyType, Type valueType, bool isArray)
        {
            if (value == null)
            {
                return null;
            }
            if (keyType != null)
            {
                var dict = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(keyType, valueType));
                foreach (object pair in (IEnumerable)value)
                {
                    Type pairType = pair.GetType();
                    dict[pairType.GetProperty("Key").GetValue(pair, null)] = pairType.GetProperty("Value").GetValue(pair, null);
                }
                return dict;
            }
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(valueType));
            foreach (object item in (IEnumerable)value)
            {
                list.Add(item);
            }
            return list;
        }

        private static Guid SchemaId(DataEnum key, bool isArray, Type keyType, Type valueType)
        {
            string text = "ZENTANOR.ElementData/" + key + "/" + (keyType != null ? "map:" + keyType.FullName + "," : isArray ? "array:" : "") + valueType.FullName;
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }
    }
}
