/*
 * Extension methods that search a Revit ParameterSet by name or by built-in id. Each one copies
 * the set into a List and runs a linear Find, FindAll or Exists over it.
 */
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class ParameterSetExtend
    {
        /// <summary>
        /// Finds a parameter by name in a parameter set.
        /// </summary>
        public static Parameter FindParameter(this ParameterSet parameters, string name)
        {
            // Returns the first match or null. The match on Definition.Name is case-sensitive.
            return parameters.ToList<Parameter>().Find(p => p.Definition.Name == name);
        }

        /// <summary>
        /// Finds all parameters with the given name in a parameter set.
        /// </summary>
        public static System.Collections.Generic.List<Parameter> FindParameters(this ParameterSet parameters, string name)
        {
            // Returns an empty list when no parameter has the name.
            return parameters.ToList<Parameter>().FindAll(p => p.Definition.Name == name);
        }

        public static Parameter FindParameterIgnoreCase(this ParameterSet parameters, string name)
        {
            // string.Compare with ignoreCase true makes "width" match "Width".
            return parameters.ToList<Parameter>().Find(p => string.Compare(p.GetName(), name, true) == 0);
        }

        public static bool ExistsParameter(this ParameterSet parameters, string name)
        {
            // Unlike FindParameter, this matches on GetName rather than Definition.Name, and the
            // comparison is case-sensitive.
            return parameters.ToList<Parameter>().Exists(p => p.GetName() == name);
        }

        public static bool ExistsParameter(this ParameterSet parameters, BuiltInParameter builtInParameter)
        {
            // Compares the BuiltInParameter of each parameter's definition, cast to
            // InternalDefinition, against the requested value.
            return parameters.ToList<Parameter>().Exists(p => (p.Definition as InternalDefinition).BuiltInParameter == builtInParameter);
        }
    }
}
