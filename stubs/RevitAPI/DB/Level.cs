// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A named height.</summary>
    public class Level : Element
    {
        private double elevation;

        public Level()
        {
            builtInCategory = BuiltInCategory.OST_Levels;
        }

        public double Elevation
        {
            get { return elevation; }
            set
            {
                double old = elevation;
                Record(() => elevation = old);
                elevation = value;
            }
        }

        /// <summary>The level's type (its head symbol and line).</summary>
        public LevelType LevelType
        {
            get { return Document == null ? null : Document.GetElement(GetTypeId()) as LevelType; }
            set { ChangeTypeId(value.Id); }
        }
    }
}
