namespace ZENTANOR.DotNetDll.DataAccess
{
    /// <summary>
    /// 系统日志实体(System_Logging_Tb的一行)，各字段均为文本，未设置时为空字符串
    /// </summary>
    public class SystemLoggingDataEntity
    {
        public string Logging_ID { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string Content { get; set; } = string.Empty;
        public string Event_ID { get; set; } = string.Empty;
        public string Module_ID { get; set; } = string.Empty;
        public string XType { get; set; } = string.Empty;
        public string Usr_ID { get; set; } = string.Empty;
        public string CnName { get; set; } = string.Empty;
        public string OperDate { get; set; } = string.Empty;
        public string Machine { get; set; } = string.Empty;
        public string IP { get; set; } = string.Empty;
        public string Remark { get; set; } = string.Empty;
    }
}
