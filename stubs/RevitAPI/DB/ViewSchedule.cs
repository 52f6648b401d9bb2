// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A schedule: a table of the elements of one category, with the fields of its definition.</summary>
    public class ViewSchedule : View
    {
        public ViewSchedule()
        {
            ViewType = ViewType.Schedule;
        }

        public ScheduleDefinition Definition { get; private set; }

        /// <summary>A schedule of the category's elements.</summary>
        public static ViewSchedule CreateSchedule(Document document, ElementId categoryId)
        {
            var schedule = new ViewSchedule();
            schedule.Definition = new ScheduleDefinition(document, categoryId);
            return document.AddElement(schedule);
        }

        /// <summary>A schedule of the category's elements (areas of the area scheme).</summary>
        public static ViewSchedule CreateSchedule(Document document, ElementId categoryId, ElementId areaSchemeId)
        {
            return CreateSchedule(document, categoryId);
        }
    }
}
