// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>The parameters and types of a family document.</summary>
    public class FamilyManager
    {
        internal FamilyManager(Document document)
        {
            Parameters = new FamilyParameterSet();
            Types = new FamilyTypeSet();
        }

        public FamilyParameterSet Parameters { get; private set; }
        public FamilyTypeSet Types { get; private set; }

        /// <summary>Adds a shared parameter to the family.</summary>
        public FamilyParameter AddParameter(ExternalDefinition familyDefinition, BuiltInParameterGroup parameterGroup, bool isInstance)
        {
            return Add(familyDefinition, parameterGroup, isInstance);
        }

        /// <summary>Adds a family parameter of the name and type.</summary>
        public FamilyParameter AddParameter(string parameterName, BuiltInParameterGroup parameterGroup, ParameterType parameterType, bool isInstance)
        {
            return Add(new InternalDefinition(parameterName, BuiltInParameter.INVALID) { ParameterType = parameterType }, parameterGroup, isInstance);
        }

        /// <summary>Replaces a (shared) parameter by a family parameter of the new name, keeping its type.</summary>
        public FamilyParameter ReplaceParameter(FamilyParameter currentParameter, string parameterName, BuiltInParameterGroup parameterGroup, bool isInstance)
        {
            Parameters.Erase(currentParameter);
            return AddParameter(parameterName, parameterGroup, currentParameter.Definition.ParameterType, isInstance);
        }

        /// <summary>Marks the parameter as reporting (measured from the geometry, not set).</summary>
        public void MakeReporting(FamilyParameter familyParameter)
        {
            familyParameter.IsReporting = true;
        }

        private FamilyParameter Add(Definition definition, BuiltInParameterGroup parameterGroup, bool isInstance)
        {
            if (Parameters.Any(p => p.Definition.Name == definition.Name))
            {
                throw new System.ArgumentException("The family has a parameter named \"" + definition.Name + "\" already.");
            }
            definition.ParameterGroup = parameterGroup;
            var parameter = new FamilyParameter(definition, isInstance);
            Parameters.Append(parameter);
            return parameter;
        }
    }
}
