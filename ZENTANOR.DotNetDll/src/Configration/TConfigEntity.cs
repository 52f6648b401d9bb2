namespace ZENTANOR.DotNetDll.Configration
{
    /// <summary>
    /// 一项设置值（文本）
    /// </summary>
    public class TConfigEntity
    {
        public TConfigEntity(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
