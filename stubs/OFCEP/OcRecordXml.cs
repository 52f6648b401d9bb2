// Replacement of the structural database engine (OFCEP), written from the callers in
// ZENTANOR.T3ptInterfaceWrap: turns a record object (public fields and read/write
// properties, lists, dictionaries and arrays) into XML and fills an object back from it.
// The record store keeps every record in this form and writes it to the project file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace OFCEP
{
    internal static class OcRecordXml
    {
        internal static XElement ToXml(string name, object value, Type declared)
        {
            XElement e = new XElement(name);
            if (value == null)
            {
                e.SetAttributeValue("null", "1");
                return e;
            }
            Type t = value.GetType();
            if (t != declared && Nullable.GetUnderlyingType(declared) != t)
            {
                e.SetAttributeValue("type", t.AssemblyQualifiedName);
            }
            if (IsScalar(t))
            {
                e.Value = (value is IFormattable && !t.IsEnum)
                    ? ((IFormattable)value).ToString(t == typeof(double) || t == typeof(float) ? "R" : null, CultureInfo.InvariantCulture)
                    : value.ToString();
            }
            else if (t.IsArray)
            {
                Array a = (Array)value;
                e.SetAttributeValue("dims", string.Join(",", Enumerable.Range(0, a.Rank).Select(r => a.GetLength(r).ToString(CultureInfo.InvariantCulture))));
                foreach (object item in a)
                {
                    e.Add(ToXml("i", item, t.GetElementType()));
                }
            }
            else if (value is IDictionary)
            {
                Type[] args = t.GetGenericArguments();
                foreach (DictionaryEntry item in (IDictionary)value)
                {
                    e.Add(new XElement("e", ToXml("k", item.Key, args[0]), ToXml("v", item.Value, args[1])));
                }
            }
            else if (value is IList)
            {
                Type itemType = ItemType(t);
                foreach (object item in (IList)value)
                {
                    e.Add(ToXml("i", item, itemType));
                }
            }
            else
            {
                foreach (Member m in Members(t))
                {
                    e.Add(ToXml(m.Name, m.Get(value), m.Type));
                }
            }
            return e;
        }

        /// <summary>
        /// Reads e as a value of type declared. A class value is filled into target when one is
        /// given, else into a new instance; members that e does not name keep their values.
        /// </summary>
        internal static object FromXml(XElement e, Type declared, object target = null)
        {
            if (e.Attribute("null") != null)
            {
                return null;
            }
            Type t = e.Attribute("type") != null ? Type.GetType(e.Attribute("type").Value, true) : declared;
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(string))
            {
                return e.Value;
            }
            if (t.IsEnum)
            {
                return Enum.Parse(t, e.Value);
            }
            if (IsScalar(t))
            {
                return Convert.ChangeType(e.Value, t, CultureInfo.InvariantCulture);
            }
            if (t.IsArray)
            {
                int[] dims = e.Attribute("dims").Value.Split(',').Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                Array a = Array.CreateInstance(t.GetElementType(), dims);
                int[] index = new int[dims.Length];
                foreach (XElement item in e.Elements("i"))
                {
                    a.SetValue(FromXml(item, t.GetElementType()), index);
                    // Row-major order, the order in which ToXml enumerated the array.
                    for (int r = dims.Length - 1; r >= 0 && ++index[r] == dims[r]; r--)
                    {
                        if (r > 0) index[r] = 0;
                    }
                }
                return a;
            }
            object o = target ?? Activator.CreateInstance(t, true);
            if (o is IDictionary)
            {
                IDictionary d = (IDictionary)o;
                Type[] args = t.GetGenericArguments();
                d.Clear();
                foreach (XElement item in e.Elements("e"))
                {
                    d[FromXml(item.Element("k"), args[0])] = FromXml(item.Element("v"), args[1]);
                }
            }
            else if (o is IList)
            {
                IList l = (IList)o;
                l.Clear();
                foreach (XElement item in e.Elements("i"))
                {
                    l.Add(FromXml(item, ItemType(t)));
                }
            }
            else
            {
                foreach (Member m in Members(t))
                {
                    XElement c = e.Element(m.Name);
                    if (c != null)
                    {
                        m.Set(o, FromXml(c, m.Type));
                    }
                }
            }
            return o;
        }

        static bool IsScalar(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime);
        }

        static Type ItemType(Type listType)
        {
            return listType.IsGenericType ? listType.GetGenericArguments()[0] : typeof(object);
        }

        sealed class Member
        {
            internal string Name;
            internal Type Type;
            internal Func<object, object> Get;
            internal Action<object, object> Set;
        }

        static readonly Dictionary<Type, List<Member>> sMembers = new Dictionary<Type, List<Member>>();

        static List<Member> Members(Type t)
        {
            List<Member> list;
            if (!sMembers.TryGetValue(t, out list))
            {
                list = new List<Member>();
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!f.IsInitOnly)
                    {
                        list.Add(new Member { Name = f.Name, Type = f.FieldType, Get = f.GetValue, Set = f.SetValue });
                    }
                }
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (p.CanRead && p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                    {
                        PropertyInfo prop = p;
                        list.Add(new Member { Name = p.Name, Type = p.PropertyType, Get = o => prop.GetValue(o, null), Set = (o, v) => prop.SetValue(o, v, null) });
                    }
                }
                sMembers[t] = list;
            }
            return list;
        }
    }
}
