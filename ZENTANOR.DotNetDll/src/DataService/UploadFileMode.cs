namespace ZENTANOR.DotNetDll.DataService
{
    /// <summary>
    /// 文件上传模式(UploadFile的uploadMode)
    /// </summary>
    public enum UploadFileMode
    {
        /// <summary>
        /// 追加写入到文件末尾(后续的数据块)
        /// </summary>
        Append = 0,
        /// <summary>
        /// 新文件(第一个数据块)：同名文件已存在时，服务端重命名后保存
        /// </summary>
        Overwrite = 1
    }
}
