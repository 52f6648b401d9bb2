// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A 3D view, looked at from an eye position.</summary>
    public class View3D : View
    {
        public View3D()
        {
            ViewType = ViewType.ThreeD;
        }

        /// <summary>A new isometric 3D view of the type.</summary>
        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId)
        {
            var view = new View3D();
            view.ChangeTypeId(viewFamilyTypeId);
            // The view's name is also its VIEW_NAME parameter.
            view.AddParameter(BuiltInParameter.VIEW_NAME, string.Empty);
            view.SetOrientation(new ViewOrientation3D(XYZ.Zero, new XYZ(-1, 1, 2), new XYZ(-1, 1, -1)));
            return document.AddElement(view);
        }

        public BoundingBoxXYZ SectionBox { get; private set; }
        public bool IsActiveWorkPlaneHidden { get; private set; }

        public void SetOrientation(ViewOrientation3D orientation)
        {
            Origin = orientation.EyePosition;
            UpDirection = orientation.UpDirection.Normalize();
            ViewDirection = (-orientation.ForwardDirection).Normalize();
            RightDirection = orientation.ForwardDirection.CrossProduct(orientation.UpDirection).Normalize();
        }

        public void SetSectionBox(BoundingBoxXYZ boundingBox) { SectionBox = boundingBox; }

        public void HideActiveWorkPlane() { IsActiveWorkPlaneHidden = true; }

        /// <summary>Setting the VIEW_NAME parameter renames the view.</summary>
        internal override void ParameterSet(Parameter parameter)
        {
            base.ParameterSet(parameter);
            var definition = parameter.Definition as InternalDefinition;
            if (definition != null && definition.BuiltInParameter == BuiltInParameter.VIEW_NAME)
            {
                Name = parameter.AsString();
            }
        }
    }
}
