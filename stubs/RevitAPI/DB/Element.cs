// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Base of everything a Document holds. An element carries its own parameters, location,
    /// extensible-storage entities and (for elements with a type) a type id; Document.AddElement
    /// gives it an id.
    /// </summary>
    public class Element
    {
        internal List<Parameter> parameters = new List<Parameter>();
        internal Dictionary<Guid, Entity> entities = new Dictionary<Guid, Entity>();
        internal List<GeometryObject> geometry = new List<GeometryObject>();
        private string name = string.Empty;
        private Location location;
        private ElementId typeId = ElementId.InvalidElementId;
        private ElementId levelId = ElementId.InvalidElementId;
        internal BuiltInCategory? builtInCategory;

        public Element()
        {
            Id = ElementId.InvalidElementId;
            OwnerViewId = ElementId.InvalidElementId;
        }

        public ElementId Id { get; internal set; }

        private string uniqueId;

        /// <summary>
        /// The element's id that stays the same across documents; made from a new GUID and the
        /// element id unless a test sets it (stand-in only setter).
        /// </summary>
        public string UniqueId
        {
            get { return uniqueId ?? (uniqueId = Guid.NewGuid().ToString() + "-" + Id.IntegerValue.ToString("x8")); }
            set { uniqueId = value; }
        }
        public Document Document { get; internal set; }

        /// <summary>The view a view-specific element (detail curve, text, tag) belongs to; InvalidElementId for model elements.</summary>
        public ElementId OwnerViewId { get; internal set; }

        public virtual string Name
        {
            get { return name; }
            set
            {
                string old = name;
                Record(() => name = old);
                name = value ?? string.Empty;
            }
        }

        /// <summary>The element's category, from the document's category table; null when it has none.</summary>
        public virtual Category Category
        {
            get { return builtInCategory.HasValue && Document != null ? Document.Settings.Categories.get_Item(builtInCategory.Value) : null; }
        }

        public Location Location
        {
            get { return location; }
            set
            {
                if (value != null) { value.Owner = this; }
                location = value;
            }
        }

        /// <summary>The level the element is based on; InvalidElementId when it has none.</summary>
        public ElementId LevelId
        {
            get { return levelId; }
            set
            {
                ElementId old = levelId;
                Record(() => levelId = old);
                levelId = value;
            }
        }

        /// <summary>The level the element is based on; null when it has none.</summary>
        public Level Level { get { return Document == null ? null : Document.GetElement(levelId) as Level; } }

        public ParameterSet Parameters
        {
            get
            {
                AddBoundParameters();
                var set = new ParameterSet();
                foreach (Parameter parameter in parameters) { set.Append(parameter); }
                return set;
            }
        }

        /// <summary>The built-in parameter the element carries, or null.</summary>
        public Parameter get_Parameter(BuiltInParameter parameterId)
        {
            parameterId = StoredId(parameterId);
            return parameters.FirstOrDefault(p => p.Definition is InternalDefinition && ((InternalDefinition)p.Definition).BuiltInParameter == parameterId);
        }

        /// <summary>
        /// The id a built-in parameter is kept under: a door's or window's width, height and type
        /// mark are one parameter each, whichever id names it.
        /// </summary>
        private BuiltInParameter StoredId(BuiltInParameter parameterId)
        {
            Category category = Category;
            int id = category == null ? 0 : category.Id.IntegerValue;
            if (id != (int)BuiltInCategory.OST_Doors && id != (int)BuiltInCategory.OST_Windows) { return parameterId; }
            switch (parameterId)
            {
                case BuiltInParameter.FAMILY_WIDTH_PARAM: case BuiltInParameter.DOOR_WIDTH: case BuiltInParameter.WINDOW_WIDTH: case BuiltInParameter.CASEWORK_WIDTH: return BuiltInParameter.GENERIC_WIDTH;
                case BuiltInParameter.DOOR_HEIGHT: case BuiltInParameter.WINDOW_HEIGHT: case BuiltInParameter.CASEWORK_HEIGHT: return BuiltInParameter.FAMILY_HEIGHT_PARAM;
                case BuiltInParameter.WINDOW_TYPE_ID: return BuiltInParameter.ALL_MODEL_TYPE_MARK;
                default: return parameterId;
            }
        }

        /// <summary>The parameter of that name (own or bound to the category), or null.</summary>
        public Parameter get_Parameter(string name)
        {
            AddBoundParameters();
            return parameters.FirstOrDefault(p => p.Definition.Name == name);
        }

        /// <summary>
        /// Stand-in only: gives the element a built-in parameter holding the value (double, int,
        /// string or ElementId), or sets it when the element has it already. Creation calls and
        /// tests use it.
        /// </summary>
        public Parameter AddParameter(BuiltInParameter parameterId, object value)
        {
            parameterId = StoredId(parameterId);
            Parameter parameter = get_Parameter(parameterId) ?? NewParameter(new InternalDefinition(parameterId.ToString(), parameterId), value);
            parameter.SetValue(value);
            return parameter;
        }

        /// <summary>Stand-in only: as above, for a parameter known by name (a family or project parameter).</summary>
        public Parameter AddParameter(string name, object value)
        {
            Parameter parameter = get_Parameter(name) ?? NewParameter(new InternalDefinition(name, BuiltInParameter.INVALID), value);
            // A family type's number given by name is one of its sizes: a length, shown under the dimensions group.
            if (this is FamilySymbol && value is double && parameter.Definition.ParameterType == ParameterType.Invalid)
            {
                parameter.Definition.ParameterType = ParameterType.Length;
                parameter.Definition.ParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
            }
            parameter.SetValue(value);
            return parameter;
        }

        private Parameter NewParameter(Definition definition, object value)
        {
            var parameter = new Parameter(this, definition, Parameter.StorageTypeOf(value));
            parameters.Add(parameter);
            return parameter;
        }

        /// <summary>Gives the element the parameters that the document binds to its category.</summary>
        private void AddBoundParameters()
        {
            if (Document == null || Category == null) { return; }
            foreach (KeyValuePair<Definition, Binding> pair in Document.ParameterBindings.entries)
            {
                var binding = pair.Value as ElementBinding;
                bool forTypes = binding is TypeBinding;
                if (binding == null || forTypes != (this is ElementType) || !binding.Categories.Contains(Category)) { continue; }
                if (parameters.Any(p => p.Definition.Name == pair.Key.Name)) { continue; }
                parameters.Add(new Parameter(this, pair.Key, Parameter.StorageTypeOf(pair.Key.ParameterType)));
            }
        }

        public ElementId GetTypeId() { return typeId; }

        public virtual void ChangeTypeId(ElementId typeId)
        {
            ElementId old = this.typeId;
            Record(() => this.typeId = old);
            this.typeId = typeId;
        }

        /// <summary>Whether the element is of a kind that has a type.</summary>
        public bool CanHaveTypeAssigned() { return typeId != ElementId.InvalidElementId; }

        /// <summary>
        /// The box around the element's geometry, or around its location when it has none; null
        /// when it has neither.
        /// </summary>
        public virtual BoundingBoxXYZ get_BoundingBox(View view)
        {
            List<XYZ> points = GetExtentPoints();
            if (points.Count == 0) { return null; }
            return new BoundingBoxXYZ
            {
                Min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                Max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z)),
            };
        }

        /// <summary>The points whose box is the element's bounding box.</summary>
        internal virtual List<XYZ> GetExtentPoints()
        {
            var points = new List<XYZ>();
            foreach (GeometryObject obj in GetGeometryObjects()) { points.AddRange(obj.GetPoints()); }
            if (points.Count == 0 && location is LocationCurve) { points.AddRange(((LocationCurve)location).Curve.Tessellate()); }
            if (points.Count == 0 && location is LocationPoint) { points.Add(((LocationPoint)location).Point); }
            return points;
        }

        /// <summary>The geometry the element holds (solids, curves, ...); empty when none was given.</summary>
        public GeometryElement get_Geometry(Options options)
        {
            return new GeometryElement(GetGeometryObjects());
        }

        /// <summary>Stand-in only: hands the element a piece of geometry (a solid, a curve, ...).</summary>
        public void AddGeometry(GeometryObject geometryObject)
        {
            geometryObject.SetOwner(this);
            geometry.Add(geometryObject);
        }

        /// <summary>What get_Geometry returns.</summary>
        internal virtual IEnumerable<GeometryObject> GetGeometryObjects()
        {
            return geometry;
        }

        /// <summary>A piece of geometry the element makes from its shape, handed to it.</summary>
        internal GeometryObject Owned(GeometryObject geometryObject)
        {
            geometryObject.SetOwner(this);
            return geometryObject;
        }

        public GeometryObject GetGeometryObjectFromReference(Reference reference)
        {
            return reference.GeometryObject;
        }

        public AnalyticalModel GetAnalyticalModel()
        {
            return Document == null ? null : Document.Elements.OfType<AnalyticalModel>().FirstOrDefault(m => m.ElementOwner == this);
        }

        public bool IsHidden(View view) { return view != null && view.hiddenIds.Contains(Id); }

        /// <summary>Model and annotation elements can be hidden; views and types cannot.</summary>
        public bool CanBeHidden(View view) { return !(this is View) && !(this is ElementType); }

        public Entity GetEntity(Schema schema)
        {
            Entity entity;
            return entities.TryGetValue(schema.GUID, out entity) ? new Entity(entity) : new Entity();
        }

        public void SetEntity(Entity entity)
        {
            Guid key = entity.Schema.GUID;
            Entity old;
            bool had = entities.TryGetValue(key, out old);
            Record(() => { if (had) { entities[key] = old; } else { entities.Remove(key); } });
            entities[key] = new Entity(entity);
        }

        public bool DeleteEntity(Schema schema)
        {
            Entity old;
            if (!entities.TryGetValue(schema.GUID, out old)) { return false; }
            Record(() => entities[schema.GUID] = old);
            return entities.Remove(schema.GUID);
        }

        /// <summary>Whether deleting the other element deletes this one too (a hosted instance, an opening, ...).</summary>
        internal virtual bool IsDependentOn(Element other)
        {
            return false;
        }

        /// <summary>Called after one of the element's parameters took a new value (a room updates its height).</summary>
        internal virtual void ParameterSet(Parameter parameter)
        {
        }

        /// <summary>Notes an undo step in the document's open transaction.</summary>
        internal void Record(Action undo)
        {
            if (Document != null) { Document.Record(undo); }
        }

        /// <summary>
        /// A copy of the element with its own parameters, location and entities, not yet in a
        /// document; ElementTransformUtils moves it afterwards.
        /// </summary>
        internal virtual Element Copy()
        {
            var copy = (Element)MemberwiseClone();
            copy.parameters = new List<Parameter>();
            foreach (Parameter parameter in parameters) { copy.parameters.Add(parameter.CopyTo(copy)); }
            copy.entities = entities.ToDictionary(e => e.Key, e => new Entity(e.Value));
            copy.geometry = new List<GeometryObject>(geometry);
            copy.location = location == null ? null : location.Copy(copy);
            copy.Id = ElementId.InvalidElementId;
            copy.uniqueId = null;
            copy.Document = null;
            return copy;
        }

        /// <summary>False once the element has been deleted from its document.</summary>
        public bool IsValidObject { get { return Document == null || Document.GetElement(Id) == this; } }
    

        /// <summary>Changes the type of the element of that id in the document.</summary>
        public static void ChangeTypeId(Document document, ElementId elementId, ElementId typeId)
        {
            document.GetElement(elementId).ChangeTypeId(typeId);
        }

        /// <summary>Changes the type of the elements of those ids in the document; returns the ids.</summary>
        public static System.Collections.Generic.ICollection<ElementId> ChangeTypeId(Document document, System.Collections.Generic.ICollection<ElementId> elementIds, ElementId typeId)
        {
            foreach (ElementId id in elementIds) { ChangeTypeId(document, id, typeId); }
            return elementIds;
        }
}
}
