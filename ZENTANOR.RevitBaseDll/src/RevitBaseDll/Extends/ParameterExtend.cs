/*
 * Extension methods on Revit Parameter and Element that read and write parameter values by storage
 * type, find parameters by name, built-in id, group or shared definition, and map element
 * categories to level-related built-in parameters. Readers branch on StorageType and return a
 * neutral default (0, "", InvalidElementId or null) when the parameter is missing or of another
 * storage type. The typed Element writers return false for a missing or read-only parameter and
 * throw when the storage type differs from the value's type. The Mm variants route values through
 * DoubleExtend conversions and rounding. Lookups that resolve ElementIds or shared definitions
 * read the document and UI application from ExternalDataWrapper.Current, so that object must be
 * set before they are called.
 */
#region Header

using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using ZENTANOR.DotNetDll;

#endregion // Namespaces

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class ParameterExtend
    {
        #region Parameter
        /// <summary>
        /// Clears an ElementId-valued parameter by writing InvalidElementId. A read-only parameter
        /// returns false without writing. Like every Set call in this class, the write needs an
        /// open Revit transaction.
        /// </summary>
        public static bool SetParaNullId(this Parameter para)
        {
            ElementId et = ElementId.InvalidElementId;
            if (!para.IsReadOnly)
            {
                para.Set(et);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any exception raised while reading Definition is caught and turned into null, including
        /// the NullReferenceException that a null p causes inside the try, so callers must handle a
        /// null name.
        /// </summary>
        public static string GetName(this Parameter p)
        {
            try
            {
                return p.Definition.Name;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// get parameter value
        /// </summary>
        /// <returns>parameter value, not string type</returns>
        public static object GetParameterValue(this Parameter parameter)
        {
            // A null parameter returns null, so callers such as GetParameterObject can pass the
            // result of a failed lookup straight in.
            if (parameter == null)
            {
                return null;
            }
            // The boxed type depends on storage: double in Revit internal units, int, string, or
            // the display text for None. ElementId storage returns its IntegerValue, not the
            // ElementId. For example, a parameter pointing at element 12345 returns boxed int
            // 12345, and that int must be wrapped back into an ElementId before it is passed to
            // SetParameterValue.
            switch (parameter.StorageType)
            {
                case StorageType.Double:
                    {
                        return parameter.AsDouble();
                    }
                case StorageType.ElementId:
                    {
                        return parameter.AsElementId().IntegerValue;
                    }
                case StorageType.Integer:
                    {
                        return parameter.AsInteger();
                    }
                case StorageType.None:
                    {
                        return parameter.AsValueString();
                    }
                case StorageType.String:
                    {
                        return parameter.AsString();
                    }
                default:
                    {
                        return null;
                    }
            }
        }
        /// <summary>
        /// Returns 0 both for a null parameter and for any non-Double storage, so a result of 0
        /// cannot be told apart from a real zero value.
        /// </summary>
        public static double GetParameterDouble(this Parameter parameter)
        {
            if (parameter == null)
            {
                return 0;
            }
            if (parameter.StorageType == StorageType.Double)
            {
                return parameter.AsDouble();
            }
            return 0;
        }
        /// <summary>
        /// Passes the internal-unit double through DoubleExtend.ConvertFromAPI and then Round. A
        /// null or non-Double parameter feeds 0 into the conversion.
        /// </summary>
        public static double GetParameterDoubleMm(this Parameter parameter)
        {
            return DoubleExtend.ConvertFromAPI(parameter.GetParameterDouble()).Round();
        }
        /// <summary>
        /// InvalidElementId is the single sentinel for both "no parameter" and "not an ElementId
        /// parameter"; callers in this class compare against it.
        /// </summary>
        public static ElementId GetParameterElementId(this Parameter parameter)
        {
            if (parameter == null)
            {
                return ElementId.InvalidElementId;
            }
            if (parameter.StorageType == StorageType.ElementId)
            {
                return parameter.AsElementId();
            }
            return ElementId.InvalidElementId;
        }
        /// <summary>
        /// Same default rule as GetParameterDouble: 0 for null or any storage other than Integer.
        /// </summary>
        public static int GetParameterInteger(this Parameter parameter)
        {
            if (parameter == null)
            {
                return 0;
            }
            if (parameter.StorageType == StorageType.Integer)
            {
                return parameter.AsInteger();
            }
            return 0;
        }
        /// <summary>
        /// Yields display text only for None storage; every other case, including null, gives an
        /// empty string.
        /// </summary>
        public static string GetParameterNone(this Parameter parameter)
        {
            if (parameter == null)
            {
                return "";
            }
            if (parameter.StorageType == StorageType.None)
            {
                return parameter.AsValueString();
            }
            return "";
        }
        /// <summary>
        /// Unlike the other typed readers, this one does not return a default for other storage
        /// types. It falls back to AsValueString, the formatted display text, so a Double or
        /// Integer parameter still yields text. Only a null parameter gives "".
        /// </summary>
        public static string GetParameterString(this Parameter parameter)
        {
            if (parameter == null)
            {
                return "";
            }
            if (parameter.StorageType == StorageType.String)
            {
                return parameter.AsString();
            }
            return parameter.AsValueString();
        }
        public static void SetParameterValue(this Parameter parameter, object value)
        {
            if (parameter.IsReadOnly)
            {
                return;
            }
            switch (parameter.StorageType)
            {
                case StorageType.Double:
                    {
                        parameter.Set(Convert.ToDouble(value));
                        break;
                    }
                case StorageType.ElementId:
                    {
                        parameter.Set((ElementId)value);
                        break;
                    }
                case StorageType.Integer:
                    {
                        parameter.Set(Convert.ToInt32(value));
                        break;
                    }
                case StorageType.None:
                    {
                        parameter.SetValueString(value as string);
                        break;
                    }
                case StorageType.String:
                    {
                        parameter.Set(value.ToString());
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// The checks run in a fixed order. A missing name returns false, a read-only parameter
        /// returns false, and a storage mismatch throws. Only then is the value written and true
        /// returned. This overload uses exact-name lookup only, with no case-insensitive retry.
        /// </summary>
        public static bool SetParameter(this Element elem, string parameterName, int value)
        {
            ParameterSet paraSet = elem.Parameters;
            Parameter para = paraSet.FindParameter(parameterName);
            if (para == null)
            {
                return false;
            }
            if (!para.IsReadOnly)
            {
                StorageType storageType = para.StorageType;
                if (StorageType.Integer != storageType)
                {
                    throw new Exception("The types of value and parameter are different!");
                }
                para.Set(value);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Tries FindParameter first, then FindParameterIgnoreCase, so a case mismatch in the name
        /// can still match. The double is written as given, in Revit internal units; SetParameterMm
        /// converts before calling here.
        /// </summary>
        public static bool SetParameter(this Element elem, string parameterName, double value)
        {
            ParameterSet paraSet = elem.Parameters;
            Parameter para = paraSet.FindParameter(parameterName);
            if (para == null)
            {
                para = paraSet.FindParameterIgnoreCase(parameterName);
                if (para == null)
                {
                    return false;
                }
            }
            if (!para.IsReadOnly)
            {
                StorageType storageType = para.StorageType;
                if (StorageType.Double != storageType)
                {
                    throw new Exception("The types of value and parameter are different!");
                }
                para.Set(value);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Uses the same two-step name lookup. It requires Double storage and writes the text
        /// through SetValueString, which parses it as the user interface would, in the document's
        /// display units. For example, "1200" on a length parameter is read in the project's length
        /// unit. The bool returned by SetValueString is discarded, so true only means the call was
        /// made.
        /// </summary>
        public static bool SetParameterValue(this Element elem, string parameterName, string value)
        {
            ParameterSet paraSet = elem.Parameters;
            Parameter para = paraSet.FindParameter(parameterName);
            if (para == null)
            {
                para = paraSet.FindParameterIgnoreCase(parameterName);
                if (para == null)
                {
                    return false;
                }
            }
            if (!para.IsReadOnly)
            {
                StorageType storageType = para.StorageType;
                if (StorageType.Double != storageType)
                {
                    throw new Exception("The types of value and parameter are different!");
                }
                para.SetValueString(value);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Exact-name lookup only. String storage is required, otherwise the method throws.
        /// </summary>
        public static bool SetParameter(this Element elem, string parameterName, string value)
        {
            ParameterSet paraSet = elem.Parameters;
            Parameter para = paraSet.FindParameter(parameterName);
            if (para == null)
            {
                return false;
            }
            if (!para.IsReadOnly)
            {
                StorageType storageType = para.StorageType;
                if (StorageType.String != storageType)
                {
                    throw new Exception("The types of value and parameter are different!");
                }
                para.Set(value);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Exact-name lookup only. ElementId storage is required; passing InvalidElementId clears
        /// the reference, as SetParaNullId does.
        /// </summary>
        public static bool SetParameter(this Element elem, string parameterName, ElementId value)
        {
            ParameterSet paraSet = elem.Parameters;
            Parameter para = paraSet.FindParameter(parameterName);
            if (para == null)
            {
                return false;
            }
            if (!para.IsReadOnly)
            {
                StorageType storageType = para.StorageType;
                if (StorageType.ElementId != storageType)
                {
                    throw new Exception("The types of value and parameter are different!");
                }
                para.Set(value);
                return true;
            }
            return false;
        }
        /// <summary>
        /// The built-in overloads look the parameter up with get_Parameter by enum id, so name
        /// spelling plays no part. They keep the same false, false, throw, write order as the
        /// name-based versions.
        /// </summary>
        public static bool SetParameter(this Element elem, BuiltInParameter paraIndex, int value)
        {
            Parameter para = elem.get_Parameter(paraIndex);
            if (para == null)
            {
                return false;
            }
            if (!para.IsReadOnly)
            {
                StorageType storageType = para.StorageType;
                if (StorageType.Integer != storageType)
                {
                    throw new Exception("The types of value and parameter are different!");
                }
                para.Set(value);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Double storage is required. The value is in internal units; SetParameterMm wraps this
        /// overload with a conversion.
        /// </summary>
        public static bool SetParameter(this Element elem, BuiltInParameter paraIndex, double value)
        {
            Parameter para = elem.get_Parameter(paraIndex);
            if (para == null)
            {
                return false;
            }
            if (!para.IsReadOnly)
            {
                StorageType storageType = para.StorageType;
                if (StorageType.Double != storageType)
                {
                    throw new Exception("The types of value and parameter are different!");
                }
                para.Set(value);
                return true;
            }
            return false;
        }
        public static bool SetParameter(this Element elem, BuiltInParameter paraIndex, string value)
        {
            Parameter para = elem.get_Parameter(paraIndex);
            if (para == null)
            {
                return false;
            }
            if (!para.IsReadOnly)
            {
                StorageType storageType = para.StorageType;
                if (StorageType.String != storageType)
                {
                    throw new Exception("The types of value and parameter are different!");
                }
                para.Set(value);
                return true;
            }
            return false;
        }
        public static bool SetParameter(this Element elem, BuiltInParameter paraIndex, ElementId value)
        {
            Parameter para = elem.get_Parameter(paraIndex);
            if (para == null)
            {
                return false;
            }
            if (!para.IsReadOnly)
            {
                StorageType storageType = para.StorageType;
                if (StorageType.ElementId != storageType)
                {
                    throw new Exception("The types of value and parameter are different!");
                }
                para.Set(value);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Converts with ConvertToAPI and delegates to the double overload. It therefore inherits
        /// that overload's case-insensitive retry and its throw on non-Double storage.
        /// </summary>
        public static bool SetParameterMm(this Element elem, string parameterName, double value)
        {
            return elem.SetParameter(parameterName, value.ConvertToAPI());
        }
        /// <summary>
        /// Converts with ConvertToAPI and delegates to the built-in double overload, which throws
        /// on non-Double storage.
        /// </summary>
        public static bool SetParameterMm(this Element elem, BuiltInParameter paraIndex, double value)
        {
            return elem.SetParameter(paraIndex, value.ConvertToAPI());
        }
        /// <summary>
        /// get the specified parameter, top level, not the symbol of family instance
        /// </summary>
        /// <param name="elem">The building element containing the parameter.</param>
        /// <param name="name">The parameter name is not case sensitive.</param>
        /// <returns>The parameter found, otherwise null.</returns>
        public static Parameter GetParameter(this Element elem, string name)
        {
            // Searches only the element's own Parameters collection. A FamilyInstance's type
            // parameters are not found here; GetParameterObject(string) adds a fallback to the
            // symbol for that case.
            ParameterSet paraSet = elem.Parameters;
            return paraSet.FindParameter(name);
        }

        /// <summary>
        /// Collects the element's parameters with this name and keeps the shared ones. It then
        /// looks up the definition by name through ExternalDataWrapper.Current.UIApp and returns
        /// the first shared parameter whose GUID equals that definition's GUID. The result is null
        /// when no definition is found or no parameter matches the GUID. Matching by GUID means a
        /// shared and a project parameter with the same name are not confused.
        /// </summary>
        public static Parameter GetSharedParameter(this Element elem, string name)
        {
            List<Parameter> paraList = elem.GetParameters(name).ToList<Parameter>();
            List<Parameter> paraList2 = paraList.FindAll(p => p.IsShared);
            Definition d = null;
            if (ExtendForSharedParameter.ExistDefinition(ExternalDataWrapper.Current.UIApp, name, ref d))
            {
                ExternalDefinition exDefiniton = d as ExternalDefinition;
                if (paraList.Count > 0)
                {
                    List<Parameter> pList = paraList2.FindAll(p => p.GUID == exDefiniton.GUID);
                    if (pList.Count > 0)
                    {
                        return pList[0];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// get the specified parameters, top level, not the symbol of family instance
        /// </summary>
        /// <param name="elem">The building element containing the parameter.</param>
        /// <param name="name">The parameter name is not case sensitive.</param>
        /// <returns>The parameters found, otherwise empty.</returns>
        public static List<Parameter> GetParameters(this Element elem, string name)
        {
            // Returns whatever FindParameters yields for the element's own parameter set, so
            // several parameters sharing one name can all be returned.
            ParameterSet paraSet = elem.Parameters;
            return paraSet.FindParameters(name);
        }
        /// <summary>
        /// get the specified parameter, top level, not the symbol of family instance
        /// </summary>
        /// <param name="elem">The building element containing the parameter.</param>
        /// <param name="name">The parameter name is not case sensitive.</param>
        /// <returns>The parameter found, otherwise null.</returns>
        public static Parameter GetParameterIgnoreCase(this Element elem, string name)
        {
            // Same scope as GetParameter(string), with the lookup delegated to
            // FindParameterIgnoreCase.
            ParameterSet paraSet = elem.Parameters;
            return paraSet.FindParameterIgnoreCase(name);
        }

        /// <summary>
        /// The result of GetParameter is used without a null check, so the element must carry this
        /// built-in parameter before the call.
        /// </summary>
        public static bool GetParameterReadOnly(this Element elem, BuiltInParameter id)
        {
            bool blnRes = false;
            Parameter lastParaLevel = elem.GetParameter(id);
            blnRes = lastParaLevel.IsReadOnly;
            return blnRes;
        }
        /// <summary>
        /// Guarded by ExsitsParameter, so a missing parameter does not throw. It returns None both
        /// when the parameter is absent and when its storage really is None.
        /// </summary>
        public static StorageType GetParameterStorageType(this Element elem, BuiltInParameter id)
        {
            StorageType sTypeInt = StorageType.None;
            if (elem.ExsitsParameter(id))
            {
                Parameter lastPara = elem.GetParameter(id);
                sTypeInt = lastPara.StorageType;
            }
            return sTypeInt;
        }

        /// <summary>
        /// get the parameter of built-in paramter index, top level, not the symbol of family instance
        /// </summary>
        /// <param name="elem">building element containing the parameter</param>
        /// <param name="id">The built-in parameter index.</param>
        /// <returns>The parameter found, otherwise not found.</returns>
        public static Parameter GetParameter(this Element elem, BuiltInParameter id)
        {
            // Thin wrapper over get_Parameter, which returns null when the element lacks the
            // built-in parameter; the reader methods below depend on that null.
            return elem.get_Parameter(id);
        }
        public static List<Parameter> GetParameters(this Element elem)
        {
            // Returns a new list copied from the element's parameter set, so callers can sort or
            // filter it without touching the element.
            return elem.Parameters.ToList<Parameter>();
        }

        /// <summary>
        /// Keeps parameters of the group whose IsReadOnly equals the flag; pass false to get only
        /// editable ones. The group overload below always returns a list, so in practice the result
        /// is never null here.
        /// </summary>
        public static List<Parameter> GetParameters(this Element elem, BuiltInParameterGroup group, bool blnReadOnly)
        {
            List<Parameter> bipsFound = null;
            List<Parameter> bips = elem.GetParameters(group);
            if (bips != null)
            {
                bipsFound = new List<Parameter>();

                foreach (Parameter p in bips)
                {
                    if (p.IsReadOnly == blnReadOnly)
                    {
                        bipsFound.Add(p);
                    }
                }
            }
            return bipsFound;
        }
        /// <summary>
        /// Compares each parameter's Definition.ParameterGroup with the requested group. Order
        /// follows the enumeration of elem.Parameters, and no matches give an empty list.
        /// </summary>
        public static List<Parameter> GetParameters(this Element elem, BuiltInParameterGroup group)
        {
            List<Parameter> bips = new List<Parameter>();
            foreach (Parameter p in elem.Parameters)
            {
                if (p.Definition.ParameterGroup == group)
                {
                    bips.Add(p);
                }
            }
            return bips;
        }

        /// <summary>
        /// Reads the parameters from the element's type rather than the instance. A null result
        /// means GetElementType returned null; an empty list means the type exists but nothing
        /// matched.
        /// </summary>
        public static List<Parameter> GetTypeParameters(this Element elem, BuiltInParameterGroup group, bool blnReadOnly)
        {
            List<Parameter> bipsFound = null;
            Element typeInfo = elem.GetElementType();
            if (typeInfo != null)
            {
                bipsFound = typeInfo.GetParameters(group, blnReadOnly);
            }
            return bipsFound;
        }
        /// <summary>
        /// Gathers editable parameters of the group cast from this numeric value into a name-sorted
        /// map. Values come from GetParameterDoubleMm, so a non-Double parameter contributes the
        /// converted form of 0. When two parameters share a name, the first one enumerated wins.
        /// </summary>
        public static SortedDictionary<string, double> GetGeometryParameters(this Element elem)
        {
            SortedDictionary<string, double> dicPara = new SortedDictionary<string, double>();

            List<Parameter> bipsFound1 = elem.GetParameters((BuiltInParameterGroup)(-5000101), false);
            foreach (Parameter p in bipsFound1)
            {
                string name = p.GetName();
                double value = p.GetParameterDoubleMm();
                if (!dicPara.ContainsKey(name))
                {
                    dicPara.Add(name, value);
                }
            }
            return dicPara;
        }
        /// <summary>
        /// Unlike the double version, this one has no duplicate-name check. Two parameters with the
        /// same name make Dictionary.Add throw ArgumentException. Non-Integer parameters contribute
        /// 0.
        /// </summary>
        public static SortedDictionary<string, int> GetGeometryParametersInt(this Element elem)
        {
            SortedDictionary<string, int> dicPara = new SortedDictionary<string, int>();
            List<Parameter> bipsFound1 = elem.GetParameters((BuiltInParameterGroup)(-5000175), false);
            foreach (Parameter p in bipsFound1)
            {
                string name = p.GetName();
                int value = p.GetParameterInteger();
                dicPara.Add(name, value);
            }
            return dicPara;
        }
        #endregion // Parameter api

        #region Parameter values

        /// <summary>
        /// A null element returns null. A missing parameter also returns null, because
        /// get_Parameter yields null and GetParameterValue handles it.
        /// </summary>
        public static object GetParameterObject(this Element elem, BuiltInParameter paraIndex)
        {
            if (elem == null)
            {
                return null;
            }
            Parameter para = elem.get_Parameter(paraIndex);
            return para.GetParameterValue();
        }
        public static object GetParameterObject(this Element elem, string parameterName)
        {
            if (elem == null)
            {
                return null;
            }
            // Uses Revit's own name lookup on the instance first. For a FamilyInstance, a null
            // result retries on its Symbol. For example, a type-only parameter on a door instance
            // is missed on the instance and then read from the door's symbol.
            Parameter para = elem.get_Parameter(parameterName);

            //如果实例没有 找类型
            if (para == null && elem is FamilyInstance)
            {
                FamilyInstance fi = elem as FamilyInstance;
                para = fi.Symbol.get_Parameter(parameterName);
            }

            if (para == null)
            {
                return null;
            }
            return para.GetParameterValue();
        }

        /// <summary>
        /// Returns "" for a missing parameter. A found parameter yields text for any storage type
        /// through the AsValueString fallback.
        /// </summary>
        public static string GetParameterString(this Element elem, string parameterName)
        {
            Parameter para = elem.GetParameter(parameterName);
            if (para != null)
            {
                return para.GetParameterString();
            }
            return "";
        }
        /// <summary>
        /// No null check is needed here, because Parameter.GetParameterString returns "" for a null
        /// parameter.
        /// </summary>
        public static string GetParameterString(this Element elem, BuiltInParameter paraIndex)
        {
            Parameter para = elem.GetParameter(paraIndex);
            return para.GetParameterString();
        }
        /// <summary>
        /// 是否具备strName参数
        /// </summary>
        /// <param name="elem">元素</param>
        /// <param name="strName">参数名称</param>
        /// <returns>true为具备，false为不具备</returns>
        public static bool ExsitsParameter(this Element elem, string strName)
        {
            // Existence uses the same element-level lookup as GetParameter(string), so a parameter
            // present only on the type reports false.
            Parameter para = elem.GetParameter(strName);
            return (para != null);
        }
        public static bool ExsitsParameter(this Element elem, BuiltInParameter paraIndex)
        {
            Parameter para = elem.GetParameter(paraIndex);
            return (para != null);
        }
        /// <summary>
        /// A missing parameter reaches GetParameterDouble as null and yields 0.
        /// </summary>
        public static double GetParameterDouble(this Element elem, BuiltInParameter paraIndex)
        {
            Parameter para = elem.GetParameter(paraIndex);
            return para.GetParameterDouble();
        }
        public static double GetParameterDoubleMm(this Element elem, BuiltInParameter paraIndex)
        {
            // Converts through ConvertFromAPI and rounds, in the same way as the Parameter-level
            // Mm reader.
            return DoubleExtend.ConvertFromAPI(elem.GetParameterDouble(paraIndex)).Round();
        }
        /// <summary>
        /// Returns 0 both when the name is missing and when the storage is not Double.
        /// </summary>
        public static double GetParameterDouble(this Element elem, string strName)
        {
            Parameter para = elem.GetParameter(strName);
            if (para == null)
            {
                return 0;
            }
            return para.GetParameterDouble();
        }
        /// <summary>
        /// A missing name gives the converted form of 0.
        /// </summary>
        public static double GetParameterDoubleMm(this Element elem, string strName)
        {
            return DoubleExtend.ConvertFromAPI(elem.GetParameterDouble(strName)).Round();
        }
        /// <summary>
        /// InvalidElementId covers three cases: a missing parameter, a non-ElementId storage type,
        /// or an unset reference.
        /// </summary>
        public static ElementId GetParameterElementId(this Element elem, BuiltInParameter paraIndex)
        {
            Parameter para = elem.GetParameter(paraIndex);
            if (para != null)
            {
                return para.GetParameterElementId();
            }
            return ElementId.InvalidElementId;
        }
        public static ElementId GetParameterElementId(this Element elem, string strName)
        {
            Parameter para = elem.GetParameter(strName);
            if (para != null)
            {
                return para.GetParameterElementId();
            }
            return ElementId.InvalidElementId;
        }
        /// <summary>
        /// The id is resolved in ExternalDataWrapper.Current.Doc, not elem.Document. The element
        /// must belong to that current document, or the id may resolve to a different element or to
        /// none. A null or invalid id returns null without a lookup.
        /// </summary>
        public static Element GetParameterElement(this Element elem, BuiltInParameter paraIndex)
        {
            ElementId id = elem.GetParameterElementId(paraIndex);
            if (id == null || id == ElementId.InvalidElementId)
            {
                return null;
            }
            return ExternalDataWrapper.Current.Doc.GetElement(id);
        }
        /// <summary>
        /// Same resolution rule as the built-in overload, with the id read by name.
        /// </summary>
        public static Element GetParameterElement(this Element elem, string strName)
        {
            ElementId id = elem.GetParameterElementId(strName);
            if (id == null || id == ElementId.InvalidElementId)
            {
                return null;
            }
            return ExternalDataWrapper.Current.Doc.GetElement(id);
        }
        /// <summary>
        /// A missing parameter passes null on to GetParameterInteger, which returns 0.
        /// </summary>
        public static int GetParameterInteger(this Element elem, BuiltInParameter paraIndex)
        {
            Parameter para = elem.GetParameter(paraIndex);
            return para.GetParameterInteger();
        }
        /// <summary>
        /// Null-safe for the same reason: the Parameter-level reader turns a missing parameter into
        /// 0.
        /// </summary>
        public static int GetParameterInteger(this Element elem, string strName)
        {
            Parameter para = elem.GetParameter(strName);
            return para.GetParameterInteger();
        }
        /// <summary>
        /// Returns "" unless the parameter exists with None storage.
        /// </summary>
        public static string GetParameterNone(this Element elem, BuiltInParameter paraIndex)
        {
            Parameter para = elem.GetParameter(paraIndex);
            return para.GetParameterNone();
        }

        #endregion // Parameter values

        #region parameter tools
        /// <summary>
        /// Tests every name of the BuiltInParameter enum against the element, which means one
        /// get_Parameter call per enum name. Any exception is written to the console, and the list
        /// built up to that point is returned.
        /// </summary>
        public static List<BuiltInParameter> GetBuiltInParameters(this Element elem)
        {
            List<BuiltInParameter> listRes = new List<BuiltInParameter>();
            try
            {
                string[] names = Enum.GetNames(typeof(BuiltInParameter));
                foreach (string s in names)
                {
                    BuiltInParameter EnumValue = (BuiltInParameter)Enum.Parse(typeof(BuiltInParameter), s);
                    if (elem.ExsitsParameter(EnumValue))
                    {
                        listRes.Add(EnumValue);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }
            return listRes;
        }
        /// <summary>
        /// 获取元素上bip参数对应的标高信息
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static Dictionary<BuiltInParameter, Level> GetBuiltInParameterLevelDatas(this Element element)
        {
            // Each candidate from GetBuiltInParameterLevels is read as an ElementId, and only
            // valid ids are resolved as Level in the element's own document. A candidate that is
            // unset or missing on the element is skipped, so the map can hold fewer entries than
            // the candidate list.
            Dictionary<BuiltInParameter, Level> dicDatas = new Dictionary<BuiltInParameter, Level>();
            List<BuiltInParameter> listBip = element.GetBuiltInParameterLevels();
            foreach (BuiltInParameter bip in listBip)
            {
                ElementId levelId = element.GetParameterElementId(bip);
                if (levelId != null && levelId != ElementId.InvalidElementId)
                {
                    Level level = element.Document.GetElementT<Level>(levelId);
                    dicDatas.Add(bip, level);
                }
            }
            return dicDatas;
        }
        /// <summary>
        /// 获取与标高相关的属性集合
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static List<BuiltInParameter> GetBuiltInParameterLevels(this Element element)
        {
            // Picks the level-related built-in parameters for the element's category. Multi-level
            // categories list the top parameter before the base one. Categories not listed fall to
            // the default, which yields two candidates, and GetBuiltInParameterLevelDatas keeps
            // only those the element really carries.
            List<BuiltInParameter> listParams = new List<BuiltInParameter>();
            BuiltInCategory bic = element.GetCategory();
            switch (bic)
            {
                case BuiltInCategory.OST_Walls://墙
                // These numeric category values share the wall branch and receive the same two
                // wall constraint parameters.
                case (BuiltInCategory)(-2000997):
                case (BuiltInCategory)(-2000998):
                    {
                        listParams.Add(BuiltInParameter.WALL_HEIGHT_TYPE);
                        listParams.Add(BuiltInParameter.WALL_BASE_CONSTRAINT);
                        break;
                    }
                // Both column categories use the family top and base level parameters;
                // IsBaseLevelParameter and IsTopLevelParameter classify them.
                case BuiltInCategory.OST_StructuralColumns://结构柱
                case BuiltInCategory.OST_Columns://建筑柱
                    {
                        listParams.Add(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                        listParams.Add(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
                        break;
                    }
                // Stairs and ramps share one pair of stair level parameters.
                case BuiltInCategory.OST_Stairs:
                case BuiltInCategory.OST_Ramps:
                    {
                        listParams.Add(BuiltInParameter.STAIRS_TOP_LEVEL_PARAM);
                        listParams.Add(BuiltInParameter.STAIRS_BASE_LEVEL_PARAM);
                        break;
                    }
                // A single candidate given as a numeric parameter value; the classifiers below
                // return false for it.
                case BuiltInCategory.OST_Roofs:
                    {
                        listParams.Add((BuiltInParameter)(-1001708));
                        break;
                    }
                // Two numeric parameter values. IsBaseLevelParameter matches the first and
                // IsTopLevelParameter matches the second, so these casts must stay in step with
                // those methods.
                case BuiltInCategory.OST_Rooms:
                    {
                        listParams.Add((BuiltInParameter)(-1006916));
                        listParams.Add((BuiltInParameter)(-1006922));
                        break;
                    }
                // Both numeric category values share one numeric level parameter.
                case (BuiltInCategory)(-2000182):
                case (BuiltInCategory)(-2000181):
                    {
                        listParams.Add((BuiltInParameter)(-1012801));
                        break;
                    }
                case BuiltInCategory.OST_IOSModelGroups:
                    {
                        listParams.Add((BuiltInParameter)(-1133500));
                        break;
                    }
                case BuiltInCategory.OST_StairsRailing://扶手
                    {
                        listParams.Add((BuiltInParameter)(-1008620));
                        break;
                    }
                // Structural framing is probed only for its reference level parameter.
                case BuiltInCategory.OST_StructuralFraming:
                    {
                        listParams.Add(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
                        break;
                    }
                case (BuiltInCategory)(-2001336):
                    {
                        listParams.Add((BuiltInParameter)(-1140709));
                        break;
                    }
                // Floors and ceilings share the same numeric parameter that the default branch
                // also tries first.
                case BuiltInCategory.OST_Floors:
                case BuiltInCategory.OST_Ceilings:
                    {
                        listParams.Add((BuiltInParameter)(-1001952));
                        break;
                    }
                // Family-based categories each carry a single level, read from FAMILY_LEVEL_PARAM.
                case BuiltInCategory.OST_Doors:
                case BuiltInCategory.OST_Windows:
                case BuiltInCategory.OST_GenericModel://常规模型
                case BuiltInCategory.OST_Furniture:
                case BuiltInCategory.OST_CurtainWallPanels://幕墙嵌板
                case BuiltInCategory.OST_CurtainWallMullions://竖挺
                case BuiltInCategory.OST_LightingFixtures:
                case BuiltInCategory.OST_SpecialityEquipment:
                case BuiltInCategory.OST_Planting:
                case BuiltInCategory.OST_Entourage:
                    {
                        listParams.Add(BuiltInParameter.FAMILY_LEVEL_PARAM);
                        break;
                    }
                default:
                    {
                        // The default tries two candidates, so an element of an unlisted category
                        // can report either level or both.
                        listParams.Add((BuiltInParameter)(-1001952));
                        listParams.Add(BuiltInParameter.FAMILY_LEVEL_PARAM);
                        break;
                    }
            }
            return listParams;
        }
        /// <summary>
        /// 判断bip是否是element的主基准标高属性
        /// </summary>
        /// <param name="bip"></param>
        /// <returns></returns>
        public static bool IsBaseLevelParameter(this Element elem, BuiltInParameter bip)
        {
            // Covers the same wall, column, stair/ramp and room groups as
            // GetBuiltInParameterLevels. Every other category returns false, even for its only
            // candidate; for example, a door with FAMILY_LEVEL_PARAM gives false.
            BuiltInCategory bic = elem.GetCategory();
            switch (bic)
            {
                case BuiltInCategory.OST_Walls://墙
                case (BuiltInCategory)(-2000997):
                case (BuiltInCategory)(-2000998):
                    {
                        return bip == BuiltInParameter.WALL_BASE_CONSTRAINT;
                    }
                case BuiltInCategory.OST_StructuralColumns://结构柱
                case BuiltInCategory.OST_Columns://建筑柱
                    {
                        return bip == BuiltInParameter.FAMILY_BASE_LEVEL_PARAM;
                    }
                case BuiltInCategory.OST_Stairs:
                case BuiltInCategory.OST_Ramps:
                    {
                        return bip == BuiltInParameter.STAIRS_BASE_LEVEL_PARAM;
                    }
                case BuiltInCategory.OST_Rooms:
                    {
                        return bip == (BuiltInParameter)(-1006916);
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        /// <summary>
        /// 判断bip是否是element的顶部标高属性
        /// </summary>
        /// <param name="bip"></param>
        /// <returns></returns>
        public static bool IsTopLevelParameter(this Element elem, BuiltInParameter bip)
        {
            // Mirrors IsBaseLevelParameter for the top parameter of each group. Changes to the
            // category lists above must be repeated in both methods to keep the classification
            // consistent.
            BuiltInCategory bic = elem.GetCategory();
            switch (bic)
            {
                case BuiltInCategory.OST_Walls://墙
                case (BuiltInCategory)(-2000997):
                case (BuiltInCategory)(-2000998):
                    {
                        return bip == BuiltInParameter.WALL_HEIGHT_TYPE;
                    }
                case BuiltInCategory.OST_StructuralColumns://结构柱
                case BuiltInCategory.OST_Columns://建筑柱
                    {
                        return bip == BuiltInParameter.FAMILY_TOP_LEVEL_PARAM;
                    }
                case BuiltInCategory.OST_Stairs:
                case BuiltInCategory.OST_Ramps:
                    {
                        return bip == BuiltInParameter.STAIRS_TOP_LEVEL_PARAM;
                    }
                case BuiltInCategory.OST_Rooms:
                    {
                        return bip == (BuiltInParameter)(-1006922);
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        #endregion
    }
}
