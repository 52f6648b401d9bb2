using System;

namespace ZENTANOR.DotNetDll.DataService
{
    /// <summary>
    /// 文件传输进度委托
    /// </summary>
    /// <param name="strFullFileName">文件全名</param>
    /// <param name="intTotal">总长度</param>
    /// <param name="intCurrent">当前长度</param>
    public delegate void ProcessingHandler(String strFullFileName, long intTotal, int intCurrent);
}
