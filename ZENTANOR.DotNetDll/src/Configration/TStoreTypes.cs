using System;

namespace ZENTANOR.DotNetDll.Configration
{
    /// <summary>
    /// 数值类型
    /// </summary>
    [Serializable]
    public enum TStoreTypes : int
    {
        // 数值类型
        Integer = 1, Double = 2, String =3,
    }
}
