using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 命名参数集
    /// </summary>
    public class NamedParamSet : List<NamedParam>
    {
        /// <summary>
        /// 添加以名称指定的参数
        /// </summary>
        public void Add(string name, object value)
        {
            Add(new NamedParam(name, value));
        }

        /// <summary>
        /// 添加以内置参数指定的参数
        /// </summary>
        public void Add(BuiltInParameter builtInParameter, object value)
        {
            Add(new NamedParam(builtInParameter, value));
        }

        /// <summary>
        /// 是否有该名称的参数
        /// </summary>
        public bool ExistsParam(string name)
        {
            return Exists(p => p.Name == name);
        }

        /// <summary>
        /// 按名称取参数值并转换为 T
        /// </summary>
        public T GetValueT<T>(string name)
        {
            NamedParam param = Find(p => p.Name == name);
            if (param == null)
            {
                throw new KeyNotFoundException(name);
            }
            return ValueT<T>(param);
        }

        /// <summary>
        /// 按位置取参数值并转换为 T
        /// </summary>
        public T GetValueT<T>(int index)
        {
            return ValueT<T>(this[index]);
        }

        private static T ValueT<T>(NamedParam param)
        {
            if (param.Value is T)
            {
                return (T)param.Value;
            }
            if (param.Value is ElementId && typeof(T) == typeof(int))
            {
                return (T)(object)((ElementId)param.Value).IntegerValue;
            }
            return (T)Convert.ChangeType(param.Value, typeof(T));
        }
    }
}
