/*
 * Converts the values held by a MultiEditor form control into Revit NamedParam objects. Each value
 * is keyed either by a BuiltInParameter, when the editor key has an IdName, or by its StringName
 * otherwise. GetAutoCastParams converts by runtime type. GetDoubleParams forces every value to
 * double. GetDoubleParam reads one labelled item. Every double value passes through the ToAPI
 * extension before it is wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 多重编辑器扩展。
    /// </summary>
    public static class MultiEditorExtend
    {
        /// <summary>
        /// 取自动转换的参数。
        /// </summary>
        /// <param name="multiEditor"></param>
        /// <returns></returns>
        public static NamedParam[] GetAutoCastParams(this ZENTANOR.DotNetDll.WinForms.MultiEditor multiEditor)
        {
            // Results are collected in a NamedParamSet and returned as an array, so an editor with
            // no named params yields an empty array.
            NamedParamSet namedParams = new NamedParamSet();
            Dictionary<ZENTANOR.DotNetDll.ParameterName, Object> pvInputParams = multiEditor.GetNamedParams();
            object oaParamValue;
            Type typeParamValue;
            foreach (var kvpNamParam in pvInputParams)
            {
                oaParamValue = null;
                // Each value must be non-null, because GetType is called on it directly.
                typeParamValue = kvpNamParam.Value.GetType();
                if (typeParamValue == DoubleType)
                {
                    // Only values whose runtime type is exactly double are converted with ToAPI;
                    // ints, floats and strings fall through to the unchanged branch.
                    oaParamValue = ((double)kvpNamParam.Value).ToAPI();
                }
                else if (typeParamValue == BooleanType)
                {
                    // Booleans are stored as the ints 1 and 0, so true becomes 1.
                    oaParamValue = ((bool)kvpNamParam.Value) ? 1 : 0;
                }
                else
                {
                    oaParamValue = kvpNamParam.Value;
                }
                NamedParam namParam = null;
                // A key with an IdName is cast to BuiltInParameter and takes precedence over any
                // StringName it may also carry.
                if (kvpNamParam.Key.IdName != null)
                {
                    namParam = new NamedParam((BuiltInParameter)kvpNamParam.Key.IdName, oaParamValue);
                }
                else
                {
                    namParam = new NamedParam(kvpNamParam.Key.StringName, oaParamValue);
                }
                namedParams.Add(namParam);
            }
            return namedParams.ToArray();
        }
        /// <summary>
        /// 取Double类型参数。
        /// </summary>
        /// <param name="multiEditor"></param>
        /// <returns></returns>
        public static NamedParam[] GetDoubleParams(this ZENTANOR.DotNetDll.WinForms.MultiEditor multiEditor)
        {
            NamedParamSet namedParams = new NamedParamSet();
            Dictionary<ZENTANOR.DotNetDll.ParameterName, Object> pvInputParams = multiEditor.GetNamedParams();
            foreach (var kvpNamParam in pvInputParams)
            {
                double paramValue = Convert.ToDouble(kvpNamParam.Value);
                paramValue = paramValue.ToAPI();

                NamedParam namParam = null;
                if (kvpNamParam.Key.IdName != null)
                {
                    namParam = new NamedParam((BuiltInParameter)kvpNamParam.Key.IdName, paramValue);
                }
                else
                {
                    namParam = new NamedParam(kvpNamParam.Key.StringName, paramValue);
                }
                namedParams.Add(namParam);
            }
            return namedParams.ToArray();
        }
        /// <summary>
        /// 取一个Double类型参数。
        /// </summary>
        /// <param name="multiEditor"></param>
        /// <param name="strLable"></param>
        /// <returns></returns>
        public static NamedParam GetDoubleParam(this ZENTANOR.DotNetDll.WinForms.MultiEditor multiEditor, string strLable)
        {
            var multiItem = multiEditor.GetEditorItem(strLable);
            if (multiItem == null)
            {
                // A label that matches no editor item throws rather than returning null.
                throw new DotNetDll.WinForms.NotFindLableException(strLable);
            }
            object setValue = multiItem.Value;
            if (setValue == null)
            {
                // An item whose value is null yields a null result, which callers must handle
                // separately from the not-found case.
                return null;
            }
            double paramValue = Convert.ToDouble(setValue);
            paramValue = paramValue.ToAPI();
            // The result is always keyed by the label string, even when the item also has a
            // built-in parameter id.
            return new NamedParam(strLable, paramValue);
        }


        static readonly Type DoubleType = typeof(double);
        static readonly Type IntegerType = typeof(double);
        static readonly Type BooleanType = typeof(bool);
    }
}
