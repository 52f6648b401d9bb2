// Part of the ActiveRecord replacement (Castle.ActiveRecord): turns the mapping attributes of the
// record classes into NHibernate mapping XML (hbm), which the served NHibernate package reads.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;

namespace Castle.ActiveRecord
{
    internal static class MappingBuilder
    {
        private static readonly XNamespace Ns = "urn:nhibernate-mapping-2.2";

        public static bool IsRecord(Type type)
        {
            return type.IsClass && !type.IsAbstract && type.IsDefined(typeof(ActiveRecordAttribute), false);
        }

        /// <summary>Mapping document of one record class.</summary>
        public static XDocument Build(Type type)
        {
            ActiveRecordAttribute ar = (ActiveRecordAttribute)Attribute.GetCustomAttribute(type, typeof(ActiveRecordAttribute));
            XElement cls = new XElement(Ns + "class",
                new XAttribute("name", TypeName(type)),
                new XAttribute("table", ar.Table ?? type.Name),
                new XAttribute("lazy", "false"));

            List<XElement> members = new List<XElement>();
            XElement id = null;
            foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                PrimaryKeyAttribute pk = Get<PrimaryKeyAttribute>(prop);
                CompositeKeyAttribute ck = Get<CompositeKeyAttribute>(prop);
                PropertyAttribute pa = Get<PropertyAttribute>(prop);
                BelongsToAttribute bt = Get<BelongsToAttribute>(prop);
                HasManyAttribute hm = Get<HasManyAttribute>(prop);
                if (pk != null)
                {
                    id = new XElement(Ns + "id",
                        new XAttribute("name", prop.Name),
                        new XAttribute("column", pk.Column ?? prop.Name),
                        new XElement(Ns + "generator", new XAttribute("class", pk.Generator == PrimaryKeyType.Assigned ? "assigned" : "native")));
                }
                else if (ck != null)
                {
                    id = new XElement(Ns + "composite-id",
                        new XAttribute("name", prop.Name),
                        new XAttribute("class", TypeName(prop.PropertyType)),
                        new XAttribute("access", ck.Access == PropertyAccess.Field ? "field" : "property"));
                    foreach (PropertyInfo keyProp in prop.PropertyType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        KeyPropertyAttribute kp = Get<KeyPropertyAttribute>(keyProp);
                        if (kp != null)
                        {
                            id.Add(new XElement(Ns + "key-property",
                                new XAttribute("name", keyProp.Name),
                                new XAttribute("column", kp.Column ?? keyProp.Name)));
                        }
                    }
                }
                else if (pa != null)
                {
                    members.Add(new XElement(Ns + "property",
                        new XAttribute("name", prop.Name),
                        new XAttribute("column", pa.Column ?? prop.Name),
                        new XAttribute("insert", pa.Insert ? "true" : "false"),
                        new XAttribute("update", pa.Update ? "true" : "false")));
                }
                else if (bt != null)
                {
                    XElement manyToOne = new XElement(Ns + "many-to-one",
                        new XAttribute("name", prop.Name),
                        new XAttribute("class", TypeName(prop.PropertyType)),
                        new XAttribute("column", bt.Column ?? prop.Name),
                        new XAttribute("insert", bt.Insert ? "true" : "false"),
                        new XAttribute("update", bt.Update ? "true" : "false"),
                        new XAttribute("not-null", bt.NotNull ? "true" : "false"),
                        new XAttribute("lazy", bt.Lazy == FetchWhen.Immediate ? "false" : "proxy"));
                    if (bt.NotFoundBehaviour != NotFoundBehaviour.Default)
                        manyToOne.Add(new XAttribute("not-found", bt.NotFoundBehaviour == NotFoundBehaviour.Ignore ? "ignore" : "exception"));
                    members.Add(manyToOne);
                }
                else if (hm != null)
                {
                    Type itemType = hm.MapType ?? ItemType(prop.PropertyType);
                    XElement oneToMany = new XElement(Ns + "one-to-many", new XAttribute("class", TypeName(itemType)));
                    if (hm.NotFoundBehaviour != NotFoundBehaviour.Default)
                        oneToMany.Add(new XAttribute("not-found", hm.NotFoundBehaviour == NotFoundBehaviour.Ignore ? "ignore" : "exception"));
                    XElement bag = new XElement(Ns + "bag",
                        new XAttribute("name", prop.Name),
                        new XAttribute("lazy", hm.Lazy ? "true" : "false"),
                        new XAttribute("inverse", hm.Inverse ? "true" : "false"));
                    if (!string.IsNullOrEmpty(hm.Table))
                        bag.Add(new XAttribute("table", hm.Table));
                    bag.Add(new XElement(Ns + "key", new XAttribute("column", hm.ColumnKey)));
                    bag.Add(oneToMany);
                    members.Add(bag);
                }
            }
            if (id == null)
                throw new InvalidOperationException("The record " + type.FullName + " has no PrimaryKey or CompositeKey.");
            cls.Add(id);
            cls.Add(members);
            return new XDocument(new XElement(Ns + "hibernate-mapping",
                new XAttribute("auto-import", "false"),
                cls));
        }

        private static T Get<T>(PropertyInfo prop) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(prop, typeof(T));
        }

        private static Type ItemType(Type listType)
        {
            if (listType.IsGenericType)
                return listType.GetGenericArguments()[0];
            throw new InvalidOperationException("HasMany on " + listType.FullName + " needs MapType.");
        }

        private static string TypeName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }
    }
}
