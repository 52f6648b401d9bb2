using ZENTANOR.BaseInfo.DataModel;

namespace ZENTANOR.XTCenter.DataModel
{
    /// <summary>What a row of the property list shows.</summary>
    public enum PropertyType
    {
        /// <summary>An extended property with its value.</summary>
        Property
    }

    /// <summary>
    /// One extended property of a folder or archive (ObjectID) as the property list shows it: its
    /// definition (TypeExtData) and the stored value (ExtValue, empty when none). Not stored.
    /// </summary>
    public class ShowPropertyData
    {
        public string ObjectID { get; set; }
        public string TypeExt_ID { get; set; }
        public string TypeExtName { get; set; }
        public string ExtValue { get; set; }
        public BaseTypeExtData TypeExtData { get; set; }
        public PropertyType PropertyType { get; set; }
        public string SuperID { get; set; }
    }
}
