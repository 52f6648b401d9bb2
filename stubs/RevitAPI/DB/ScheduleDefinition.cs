// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>The fields (columns) of a schedule.</summary>
    public class ScheduleDefinition
    {
        private readonly Document document;
        private readonly List<ScheduleField> fields = new List<ScheduleField>();

        internal ScheduleDefinition(Document document, ElementId categoryId)
        {
            this.document = document;
            CategoryId = categoryId;
        }

        public ElementId CategoryId { get; private set; }

        /// <summary>The fields that can be added: the parameters the category's elements carry.</summary>
        public IList<SchedulableField> GetSchedulableFields()
        {
            return document.Elements.Where(e => !(e is ElementType) && e.Category != null && e.Category.Id == CategoryId)
                .SelectMany(e => e.Parameters.Cast<Parameter>())
                .Select(p => p.Definition.Name).Distinct()
                .Select(n => new SchedulableField(n)).ToList();
        }

        public ScheduleField AddField(SchedulableField schedulableField)
        {
            var field = new ScheduleField(schedulableField.Name);
            fields.Add(field);
            return field;
        }

        public int GetFieldCount() { return fields.Count; }

        public ScheduleField GetField(int index) { return fields[index]; }
    }
}
