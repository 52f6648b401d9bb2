// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Storage model: a Document keeps its elements in a dictionary by ElementId (AddElement gives
    /// the next id); each Element carries its own parameters, location, entities and geometry.
    /// While a Transaction/SubTransaction/TransactionGroup is open, changes are logged as undo
    /// steps, so RollBack restores them. Nothing is read from or written to disk.
    /// </summary>
    public class Document : IDisposable
    {
        private readonly SortedDictionary<int, Element> elements = new SortedDictionary<int, Element>();
        private int nextId = 1;
        private readonly List<Action> undoLog = new List<Action>();
        internal Transaction openTransaction;
        internal int openGroups;
        private FamilyManager familyManager;

        /// <summary>
        /// Stand-in only: an empty document of the application. A path ending in .rfa makes a
        /// family document; the file itself is not read.
        /// </summary>
        public Document(Application application, string pathName)
        {
            Application = application;
            PathName = pathName ?? string.Empty;
            Title = string.IsNullOrEmpty(PathName) ? "Project" + (application.documents.Count + 1) : Path.GetFileNameWithoutExtension(PathName);
            IsFamilyDocument = PathName.EndsWith(".rfa", StringComparison.OrdinalIgnoreCase);
            Settings = new Settings(this);
            ParameterBindings = new BindingMap();
            Create = new Autodesk.Revit.Creation.Document(this);
            ProjectInformation = AddElement(new ProjectInfo());
            application.documents.Add(this);
        }

        public Application Application { get; private set; }
        public string Title { get; private set; }
        public string PathName { get; private set; }
        public bool IsFamilyDocument { get; private set; }
        public Autodesk.Revit.Creation.Document Create { get; private set; }
        public Settings Settings { get; private set; }
        public BindingMap ParameterBindings { get; private set; }
        public ProjectInfo ProjectInformation { get; private set; }

        private View activeView;

        /// <summary>
        /// The view shown for the document; UIDocument.ActiveView changes it. Once that view is
        /// deleted, the host shows another view of the document: the floor plan of the lowest
        /// level, else the first view.
        /// </summary>
        public View ActiveView
        {
            get
            {
                if (activeView == null || GetElement(activeView.Id) == activeView) { return activeView; }
                List<View> views = elements.Values.OfType<View>().Where(v => !v.IsTemplate).ToList();
                return views.OfType<ViewPlan>().Where(v => v.GenLevel != null && v.ViewType == ViewType.FloorPlan).OrderBy(v => v.GenLevel.Elevation).FirstOrDefault() ?? views.FirstOrDefault();
            }
            internal set { activeView = value; }
        }

        /// <summary>The family's parameters and types; null for a project document.</summary>
        public FamilyManager FamilyManager
        {
            get
            {
                if (IsFamilyDocument && familyManager == null) { familyManager = new FamilyManager(this); }
                return familyManager;
            }
        }

        public event EventHandler<DocumentClosingEventArgs> DocumentClosing;

        /// <summary>The pairs of element ids whose geometry is joined (JoinGeometryUtils).</summary>
        internal List<KeyValuePair<int, int>> joins = new List<KeyValuePair<int, int>>();

        /// <summary>The elements in id order.</summary>
        internal IEnumerable<Element> Elements { get { return elements.Values; } }

        /// <summary>Stand-in only: puts the element into the document under the next free id.</summary>
        public T AddElement<T>(T element) where T : Element
        {
            element.Id = new ElementId(nextId++);
            element.Document = this;
            elements.Add(element.Id.IntegerValue, element);
            Record(() => elements.Remove(element.Id.IntegerValue));
            return element;
        }

        public Element GetElement(ElementId id)
        {
            Element element;
            return id != null && elements.TryGetValue(id.IntegerValue, out element) ? element : null;
        }

        /// <summary>The element of that unique id, or null.</summary>
        public Element GetElement(string uniqueId)
        {
            return elements.Values.FirstOrDefault(e => e.UniqueId == uniqueId);
        }

        private readonly Dictionary<Guid, ElementId> sharedParameterIds = new Dictionary<Guid, ElementId>();

        /// <summary>The document's id of the shared parameter, the same on every element; given on first use.</summary>
        internal ElementId SharedParameterId(ExternalDefinition definition)
        {
            ElementId id;
            if (!sharedParameterIds.TryGetValue(definition.GUID, out id))
            {
                id = new ElementId(nextId++);
                sharedParameterIds.Add(definition.GUID, id);
            }
            return id;
        }

        /// <summary>The name of the parameter of that id: a built-in parameter's, or that of any element's parameter with the id; null when none.</summary>
        internal string ParameterName(ElementId parameterId)
        {
            if (parameterId.IntegerValue < 0 && Enum.IsDefined(typeof(BuiltInParameter), parameterId.IntegerValue))
            {
                return ((BuiltInParameter)parameterId.IntegerValue).ToString();
            }
            Parameter parameter = elements.Values.SelectMany(e => e.Parameters.Cast<Parameter>()).FirstOrDefault(p => p.Id == parameterId);
            return parameter == null ? null : parameter.Definition.Name;
        }

        public Element GetElement(Reference reference)
        {
            return reference == null ? null : GetElement(reference.ElementId);
        }

        /// <summary>Deletes the element and what depends on it (instances and openings it hosts); returns all ids deleted.</summary>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            var deleted = new List<ElementId>();
            Element element = GetElement(elementId);
            if (element == null) { return deleted; }
            elements.Remove(elementId.IntegerValue);
            Record(() => elements[elementId.IntegerValue] = element);
            deleted.Add(elementId);
            foreach (Element dependent in elements.Values.Where(e => e.IsDependentOn(element)).ToList())
            {
                deleted.AddRange(Delete(dependent.Id));
            }
            return deleted;
        }

        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            var deleted = new List<ElementId>();
            foreach (ElementId id in elementIds.ToList()) { deleted.AddRange(Delete(id)); }
            return deleted;
        }

        /// <summary>Nothing is deferred in the stand-in, so there is nothing to bring up to date.</summary>
        public void Regenerate()
        {
        }

        /// <summary>Joins touching walls, floors and the like; the stand-in keeps no joins, so there is nothing to do.</summary>
        private Units units = new Units();

        /// <summary>A copy of the document's display units.</summary>
        public Units GetUnits() { return units.Copy(); }

        public void SetUnits(Units newUnits)
        {
            Units old = units;
            Record(() => units = old);
            units = newUnits.Copy();
        }

        public void AutoJoinElements()
        {
        }

        /// <summary>
        /// Loads a family file. A real .rfa is the host's binary format; here the file is the
        /// placeholder XML that FAMILYFORMAT describes (README "Family files"): the family's
        /// category, its types, and their parameters. An empty file, or one that is not such XML,
        /// gives a family named as the file with one type of the same name.
        /// </summary>
        public bool LoadFamily(string filename, out Family family)
        {
            family = null;
            string name = Path.GetFileNameWithoutExtension(filename);
            if (!File.Exists(filename)) { return false; }
            System.Xml.Linq.XElement root = null;
            try { root = System.Xml.Linq.XDocument.Load(filename).Root; } catch (System.Xml.XmlException) { }
            if (root == null || root.Name.LocalName != "Family") { root = new System.Xml.Linq.XElement("Family"); }
            // A family name is taken once per category: one of that name in another category does not stop the load.
            BuiltInCategory category;
            Category familyCategory = Enum.TryParse((string)root.Attribute("Category") ?? string.Empty, out category) ? Settings.Categories.get_Item(category) : null;
            if (elements.Values.OfType<Family>().Any(f => f.Name == name && f.FamilyCategory == familyCategory)) { return false; }
            family = AddElement(new Family { Name = name, FamilyCategory = familyCategory });
            LoadParameters(family, root);
            var types = root.Elements("Type").ToList();
            if (types.Count == 0) { AddElement(new FamilySymbol(family) { Name = name }); }
            foreach (System.Xml.Linq.XElement type in types)
            {
                LoadParameters(AddElement(new FamilySymbol(family) { Name = (string)type.Attribute("Name") ?? name }), type);
            }
            return true;
        }

        /// <summary>
        /// Gives the element the parameters that the placeholder lists (name, storage type, value;
        /// Double in mm when Unit="mm", in degrees when Unit="deg" (stored in radians), ElementId
        /// of the material named by Material=""); a name that is a BuiltInParameter member names
        /// that built-in parameter. A family's parameter marked Instance="true" is kept for the
        /// family's instances instead.
        /// </summary>
        private static void LoadParameters(Element element, System.Xml.Linq.XElement owner)
        {
            var invariant = System.Globalization.CultureInfo.InvariantCulture;
            foreach (System.Xml.Linq.XElement p in owner.Elements("Parameter"))
            {
                string text = (string)p.Attribute("Value") ?? string.Empty;
                string unit = (string)p.Attribute("Unit");
                object value;
                switch ((string)p.Attribute("StorageType"))
                {
                    case "Double":
                        double number = text.Length == 0 ? 0 : double.Parse(text, invariant);
                        value = unit == "mm" ? number / 304.8 : unit == "deg" ? number * Math.PI / 180 : number;
                        break;
                    case "Integer": value = text.Length == 0 ? 0 : int.Parse(text, invariant); break;
                    case "ElementId": value = p.Attribute("Material") != null ? MaterialNamed(element.Document, (string)p.Attribute("Material")) : new ElementId(text.Length == 0 ? -1 : int.Parse(text, invariant)); break;
                    default: value = text; break;
                }
                var family = element as Family;
                if (family != null && (string)p.Attribute("Instance") == "true") { family.InstanceParameters.Add(new KeyValuePair<string, object>((string)p.Attribute("Name"), value)); }
                else
                {
                    AddParameterNamed(element, (string)p.Attribute("Name"), value);
                    // A length (in mm) or an angle (in degrees) is shown under the dimensions group; another number is a plain number.
                    Parameter added = element.get_Parameter((string)p.Attribute("Name"));
                    if (value is double && added != null && added.Definition is InternalDefinition && ((InternalDefinition)added.Definition).BuiltInParameter == BuiltInParameter.INVALID)
                    {
                        added.Definition.ParameterType = unit == "mm" ? ParameterType.Length : unit == "deg" ? ParameterType.Angle : ParameterType.Number;
                        added.Definition.ParameterGroup = unit == "mm" || unit == "deg" ? BuiltInParameterGroup.PG_GEOMETRY : BuiltInParameterGroup.INVALID;
                    }
                }
            }
        }

        /// <summary>A material the family brings: the project's material of that name, else a new one.</summary>
        private static ElementId MaterialNamed(Document document, string name)
        {
            Material material = document.elements.Values.OfType<Material>().FirstOrDefault(m => m.Name == name);
            return (material ?? document.AddElement(new Material { Name = name })).Id;
        }

        /// <summary>Gives the element the parameter: the built-in one when the name is a BuiltInParameter member.</summary>
        internal static void AddParameterNamed(Element element, string name, object value)
        {
            BuiltInParameter builtIn;
            if (Enum.TryParse(name, out builtIn) && Enum.GetName(typeof(BuiltInParameter), builtIn) == name) { element.AddParameter(builtIn, value); }
            else { element.AddParameter(name, value); }
        }

        public bool LoadFamily(string filename)
        {
            Family family;
            return LoadFamily(filename, out family);
        }

        public bool Save()
        {
            Application.OnDocumentSaving(this);
            Application.OnDocumentSaved(this);
            return true;
        }

        /// <summary>
        /// Saves the document under a new path, which it then has. The stand-in does not write
        /// its elements: the file is a copy of the one the document was opened from (an empty
        /// file for a new document).
        /// </summary>
        public void SaveAs(string filepath)
        {
            if (File.Exists(PathName)) { File.Copy(PathName, filepath, true); } else { File.WriteAllBytes(filepath, new byte[0]); }
            PathName = filepath;
            Title = Path.GetFileNameWithoutExtension(filepath);
        }

        public bool Close(bool saveModified)
        {
            if (DocumentClosing != null) { DocumentClosing(this, new DocumentClosingEventArgs(this)); }
            Application.OnDocumentClosing(this);
            Application.documents.Remove(this);
            Application.OnDocumentClosed();
            return true;
        }

        public void Dispose()
        {
        }

        /// <summary>Logs an undo step while a transaction or group is open.</summary>
        internal void Record(Action undo)
        {
            if (openTransaction != null || openGroups > 0) { undoLog.Add(undo); }
        }

        internal int UndoMark { get { return undoLog.Count; } }

        /// <summary>Undoes the steps logged after the mark.</summary>
        internal void UndoTo(int mark)
        {
            for (int i = undoLog.Count - 1; i >= mark; i--) { undoLog[i](); }
            undoLog.RemoveRange(mark, undoLog.Count - mark);
        }

        /// <summary>Forgets the log once nothing is open any more.</summary>
        internal void ForgetUndoIfClosed()
        {
            if (openTransaction == null && openGroups == 0) { undoLog.Clear(); }
        }

        /// <summary>Opens the family for editing: a new family document named after it.</summary>
        public Document EditFamily(Family loadedFamily)
        {
            if (!loadedFamily.IsEditable) { throw new InvalidOperationException("The family cannot be edited."); }
            return new Document(Application, loadedFamily.Name + ".rfa");
        }

        /// <summary>The worksets of the document; the stand-in's documents are not workshared, so it has none.</summary>
        public WorksetTable GetWorksetTable()
        {
            return new WorksetTable(this);
        }
    

        /// <summary>Closes the document, saving it when modified (as Close(true)).</summary>
        public bool Close() { return Close(true); }

        /// <summary>The creation methods of a family document.</summary>
        public Autodesk.Revit.Creation.FamilyItemFactory FamilyCreate
        {
            get { return IsFamilyDocument ? new Autodesk.Revit.Creation.FamilyItemFactory(this) : null; }
        }
}
}
