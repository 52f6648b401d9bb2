// Replacement of the ActiveRecord mapping attributes (Castle.ActiveRecord), written from the
// callers in parts ZENTANOR.XTManage.Common, ZENTANOR.XTCenter.Business and
// ZENTANOR.XTManageTools. ActiveRecordStarter reads them to build NHibernate mappings.
using System;

namespace Castle.ActiveRecord
{
    /// <summary>How a primary key gets its value.</summary>
    public enum PrimaryKeyType
    {
        /// <summary>The database generates it (identity, sequence, ... as the dialect picks).</summary>
        Native,
        /// <summary>The caller sets it before the record is created.</summary>
        Assigned
    }

    /// <summary>When a BelongsTo link is loaded.</summary>
    public enum FetchWhen
    {
        /// <summary>With the record itself.</summary>
        Immediate,
        /// <summary>On first use, through a proxy.</summary>
        OnInvoke
    }

    /// <summary>What a link does when the row it names does not exist.</summary>
    public enum NotFoundBehaviour
    {
        Default,
        Exception,
        Ignore
    }

    /// <summary>How NHibernate reaches a mapped member.</summary>
    public enum PropertyAccess
    {
        Property,
        Field
    }

    /// <summary>Marks a class as a record of the named table.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ActiveRecordAttribute : Attribute
    {
        public ActiveRecordAttribute()
        {
        }

        public ActiveRecordAttribute(string table)
        {
            Table = table;
        }

        public string Table { get; set; }
    }

    /// <summary>Base of the attributes that map one member to a column.</summary>
    public abstract class ColumnMappingAttribute : Attribute
    {
        public string Column { get; set; }
    }

    /// <summary>The single-column primary key of a record.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PrimaryKeyAttribute : ColumnMappingAttribute
    {
        public PrimaryKeyAttribute()
        {
            Generator = PrimaryKeyType.Native;
        }

        public PrimaryKeyAttribute(PrimaryKeyType generator)
        {
            Generator = generator;
        }

        public PrimaryKeyAttribute(PrimaryKeyType generator, string column)
        {
            Generator = generator;
            Column = column;
        }

        public PrimaryKeyType Generator { get; set; }
    }

    /// <summary>A plain column. Insert or Update false leave the column out of those statements.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PropertyAttribute : ColumnMappingAttribute
    {
        public PropertyAttribute()
        {
            Insert = true;
            Update = true;
        }

        public PropertyAttribute(string column) : this()
        {
            Column = column;
        }

        public bool Insert { get; set; }

        public bool Update { get; set; }
    }

    /// <summary>A key made of several columns; the property's type holds KeyProperty members.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CompositeKeyAttribute : Attribute
    {
        public CompositeKeyAttribute()
        {
            Access = PropertyAccess.Property;
        }

        public PropertyAccess Access { get; set; }
    }

    /// <summary>One column of a composite key class.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class KeyPropertyAttribute : ColumnMappingAttribute
    {
    }

    /// <summary>A link to the record whose key the column holds (many-to-one).</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class BelongsToAttribute : ColumnMappingAttribute
    {
        public BelongsToAttribute()
        {
            Insert = true;
            Update = true;
            Lazy = FetchWhen.OnInvoke;
        }

        public BelongsToAttribute(string column) : this()
        {
            Column = column;
        }

        public bool Insert { get; set; }

        public bool Update { get; set; }

        public bool NotNull { get; set; }

        public FetchWhen Lazy { get; set; }

        public NotFoundBehaviour NotFoundBehaviour { get; set; }
    }

    /// <summary>The records of MapType (or the list's item type) whose ColumnKey holds this key.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class HasManyAttribute : Attribute
    {
        public HasManyAttribute()
        {
        }

        public HasManyAttribute(Type mapType)
        {
            MapType = mapType;
        }

        public Type MapType { get; set; }

        public string Table { get; set; }

        public string ColumnKey { get; set; }

        public bool Lazy { get; set; }

        public bool Inverse { get; set; }

        public NotFoundBehaviour NotFoundBehaviour { get; set; }
    }
}
