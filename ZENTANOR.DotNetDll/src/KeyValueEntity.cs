namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 键值对实体(下拉列表等控件的选项)：Key为内部值，Value为显示文本，Tag为附带的对象
    /// </summary>
    public class KeyValueEntity
    {
        public KeyValueEntity()
        {
        }

        public KeyValueEntity(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }

        public string Key { get; set; }

        public string Value { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// 控件显示的文本(Value)
        /// </summary>
        public override string ToString()
        {
            return this.Value;
        }
    }
}
