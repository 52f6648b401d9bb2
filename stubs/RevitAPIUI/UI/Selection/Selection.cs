// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>
    /// The user's selection and picks. The user's clicks come from Answers, a queue a test (or
    /// the host stand-in) fills: a Reference or an Element for PickObject, an XYZ for PickPoint,
    /// a list of References or Elements for PickObjects and PickElementsByRectangle, a PickedBox
    /// for PickBox; a face or point pick takes the face of the element nearest the point (see
    /// OnFace), an edge pick its edge nearest the point (OnEdge).
    /// An answer the filter does not allow is passed over, as the host ignores a
    /// click on such an element. When the queue is empty, Prompt (if set) is asked; no answer
    /// means the user cancelled: OperationCanceledException.
    /// </summary>
    public class Selection
    {
        /// <summary>Stand-in only: the user's next picks, in order.</summary>
        public static readonly Queue<object> Answers = new Queue<object>();

        /// <summary>
        /// Stand-in only: asked, with the status prompt and the kind of answer wanted, when
        /// Answers is empty; returns the answer, or null to cancel.
        /// </summary>
        public static Func<string, Type, object> Prompt { get; set; }

        private readonly Document document;

        internal Selection(Document document)
        {
            this.document = document;
        }

        /// <summary>The elements now selected in the document.</summary>
        public SelElementSet Elements
        {
            get
            {
                UIApplication.Session session = UIApplication.SessionOf(document.Application);
                SelElementSet set;
                if (!session.Selections.TryGetValue(document, out set))
                {
                    set = new SelElementSet();
                    session.Selections.Add(document, set);
                }
                return set;
            }
        }

        public Reference PickObject(ObjectType objectType) { return PickObject(objectType, null, string.Empty); }
        public Reference PickObject(ObjectType objectType, string statusPrompt) { return PickObject(objectType, null, statusPrompt); }
        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter) { return PickObject(objectType, selectionFilter, string.Empty); }

        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            while (true)
            {
                Reference reference = ToReference(Next(statusPrompt, typeof(Reference)));
                if (objectType == ObjectType.Face || objectType == ObjectType.PointOnElement) { reference = OnFace(reference); }
                if (objectType == ObjectType.Edge) { reference = OnEdge(reference); }
                if (Allows(selectionFilter, reference, objectType)) { return reference; }
            }
        }

        public IList<Reference> PickObjects(ObjectType objectType) { return PickObjects(objectType, null, string.Empty); }
        public IList<Reference> PickObjects(ObjectType objectType, string statusPrompt) { return PickObjects(objectType, null, statusPrompt); }
        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter) { return PickObjects(objectType, selectionFilter, string.Empty); }

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            return ToList(Next(statusPrompt, typeof(IList<Reference>))).Select(ToReference).Where(r => Allows(selectionFilter, r, objectType)).ToList();
        }

        public IList<Element> PickElementsByRectangle() { return PickElementsByRectangle(null, string.Empty); }
        public IList<Element> PickElementsByRectangle(string statusPrompt) { return PickElementsByRectangle(null, statusPrompt); }
        public IList<Element> PickElementsByRectangle(ISelectionFilter selectionFilter) { return PickElementsByRectangle(selectionFilter, string.Empty); }

        public IList<Element> PickElementsByRectangle(ISelectionFilter selectionFilter, string statusPrompt)
        {
            return ToList(Next(statusPrompt, typeof(IList<Element>))).Select(a => document.GetElement(ToReference(a)))
                .Where(e => e != null && (selectionFilter == null || selectionFilter.AllowElement(e))).ToList();
        }

        public XYZ PickPoint() { return PickPoint(ObjectSnapTypes.None, string.Empty); }
        public XYZ PickPoint(string statusPrompt) { return PickPoint(ObjectSnapTypes.None, statusPrompt); }
        public XYZ PickPoint(ObjectSnapTypes snapSettings) { return PickPoint(snapSettings, string.Empty); }

        public XYZ PickPoint(ObjectSnapTypes snapSettings, string statusPrompt)
        {
            return Expect<XYZ>(Next(statusPrompt, typeof(XYZ)));
        }

        public PickedBox PickBox(PickBoxStyle style) { return PickBox(style, string.Empty); }

        public PickedBox PickBox(PickBoxStyle style, string statusPrompt)
        {
            return Expect<PickedBox>(Next(statusPrompt, typeof(PickedBox)));
        }

        private static object Next(string statusPrompt, Type wanted)
        {
            lock (Answers)
            {
                if (Answers.Count > 0) { return Answers.Dequeue(); }
            }
            object answer = Prompt == null ? null : Prompt(statusPrompt, wanted);
            if (answer == null) { throw new Autodesk.Revit.Exceptions.OperationCanceledException("The user cancelled the pick: " + statusPrompt); }
            return answer;
        }

        private static T Expect<T>(object answer) where T : class
        {
            var result = answer as T;
            if (result == null) { throw new InvalidOperationException("The queued pick answer is a " + answer.GetType().Name + ", not a " + typeof(T).Name + "."); }
            return result;
        }

        private static Reference ToReference(object answer)
        {
            var element = answer as Element;
            return element != null ? new Reference(element) : Expect<Reference>(answer);
        }

        private static IEnumerable<object> ToList(object answer)
        {
            return Expect<IEnumerable>(answer).Cast<object>();
        }

        /// <summary>
        /// A face pick answered with an element (or a point on it) and no face: the element's face
        /// nearest the point, the first face when no point is given, as a click on the element
        /// lands on its face. A face of an instance's symbol geometry stays in the symbol's
        /// coordinates, as the host gives it.
        /// </summary>
        private Reference OnFace(Reference reference)
        {
            Element element = document.GetElement(reference);
            if (reference.GeometryObject != null || element == null) { return reference; }
            Face best = null;
            double nearest = double.MaxValue;
            foreach (GeometryObject geometryObject in element.get_Geometry(new Options()))
            {
                var instance = geometryObject as GeometryInstance;
                IEnumerable<GeometryObject> pieces = instance == null ? new[] { geometryObject } : instance.SymbolGeometry;
                foreach (Face face in pieces.OfType<Solid>().SelectMany(solid => solid.Faces))
                {
                    Face placed = instance == null ? face : (Face)face.Transformed(instance.Transform);
                    IntersectionResult hit = reference.GlobalPoint == null ? null : placed.Project(reference.GlobalPoint);
                    double distance = reference.GlobalPoint == null ? 0 : hit == null ? double.MaxValue / 2 : hit.Distance;
                    if (best == null || distance < nearest) { best = face; nearest = distance; }
                }
            }
            return best == null ? reference : new Reference(element, reference.GlobalPoint, best);
        }

        /// <summary>An edge pick answered with an element (or a point on it) and no edge: the edge of the element's solids nearest the point.</summary>
        private Reference OnEdge(Reference reference)
        {
            Element element = document.GetElement(reference);
            if (reference.GeometryObject != null || element == null) { return reference; }
            Edge best = null;
            double nearest = double.MaxValue;
            foreach (Edge edge in element.get_Geometry(new Options()).OfType<Solid>().SelectMany(solid => solid.Edges.Cast<Edge>()))
            {
                double distance = reference.GlobalPoint == null ? 0 : edge.AsCurve().Distance(reference.GlobalPoint);
                if (best == null || distance < nearest) { best = edge; nearest = distance; }
            }
            return best == null ? reference : new Reference(element, reference.GlobalPoint, best);
        }

        /// <summary>A pick of whole elements asks the filter about the element only; other picks ask about the reference too.</summary>
        private bool Allows(ISelectionFilter filter, Reference reference, ObjectType objectType)
        {
            if (filter == null) { return true; }
            Element element = document.GetElement(reference);
            return element != null && filter.AllowElement(element) && (objectType == ObjectType.Element || filter.AllowReference(reference, reference.GlobalPoint));
        }
    }
}
