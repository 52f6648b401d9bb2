/*
 * Extends IDisposable with a caller-set Tag object, a Disposable flag and a separate DisposeCoerce
 * method.
 */
using System;
using System.ComponentModel;

namespace ZENTANOR.DotNetDll.Component
{
    /// <summary>
    /// 允许被释放的接口类型
    /// </summary>
    public interface IAllowDisposable : IDisposable
    {
        object Tag { set; get; }
        bool Disposable { get; }
        void DisposeCoerce();
    }
}
