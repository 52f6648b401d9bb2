// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>
    /// The edit mode of one stairs element. Start makes new stairs between two levels, of the
    /// document's first stairs type; runs and landings are then added in transactions of their
    /// own. Disposed without Commit, the stairs and all they hold are deleted again.
    /// </summary>
    public class StairsEditScope : IDisposable
    {
        private readonly Document document;
        private ElementId stairsId = ElementId.InvalidElementId;
        private bool committed;

        public StairsEditScope(Document document, string transactionName)
        {
            this.document = document;
        }

        public bool IsActive { get; private set; }

        public ElementId Start(ElementId baseLevelId, ElementId topLevelId)
        {
            if (IsActive) { throw new InvalidOperationException("The stairs edit scope has started already."); }
            var stairs = new Stairs();
            StairsType type = null;
            foreach (Element element in document.Elements)
            {
                type = element as StairsType;
                if (type != null) { break; }
            }
            if (type != null) { stairs.ChangeTypeId(type.Id); }
            stairs.AddParameter(BuiltInParameter.STAIRS_BASE_LEVEL_PARAM, baseLevelId);
            stairs.AddParameter(BuiltInParameter.STAIRS_TOP_LEVEL_PARAM, topLevelId);
            stairs.AddParameter(BuiltInParameter.STAIRS_BASE_OFFSET, 0.0);
            stairs.AddParameter(BuiltInParameter.STAIRS_TOP_OFFSET, 0.0);
            stairs.LevelId = baseLevelId;
            stairsId = document.AddElement(stairs).Id;
            IsActive = true;
            return stairsId;
        }

        public ElementId Commit()
        {
            if (!IsActive) { throw new InvalidOperationException("The stairs edit scope has not started."); }
            committed = true;
            IsActive = false;
            return stairsId;
        }

        public void Dispose()
        {
            if (IsActive && !committed) { document.Delete(stairsId); }
            IsActive = false;
        }
    }
}
