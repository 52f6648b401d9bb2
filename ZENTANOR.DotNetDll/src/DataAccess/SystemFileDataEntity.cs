namespace ZENTANOR.DotNetDll.DataAccess
{
    /// <summary>
    /// 数据文件实体(System_File_Tb的一行)，各字段均为文本，未设置时为空字符串
    /// </summary>
    public class SystemFileDataEntity
    {
        public string ObjectID { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;
        public string FileName { get; set; } = string.Empty;
        public string ShowName { get; set; } = string.Empty;
        public string Alias { get; set; } = string.Empty;
        public string FileSize { get; set; } = string.Empty;
        public string SavePath { get; set; } = string.Empty;
        public string FullPath { get; set; } = string.Empty;
        public string Server_ID { get; set; } = string.Empty;
        public string XType { get; set; } = string.Empty;
        public string Usr_ID { get; set; } = string.Empty;
        public string OperDate { get; set; } = string.Empty;
    }
}
