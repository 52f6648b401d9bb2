/*
 * A plain data holder pairing a name and integer id with a parameter id and type.
 */
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitSign.Signs
{
    public class FilterParamterList
    {
        public string Name { get; set; }
        public int IdValue { get; set; }
        public ElementId ParamterId { get; set; }
        public ParameterType ParamterType { get; set; }
    }
}
