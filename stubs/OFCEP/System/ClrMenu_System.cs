// Plain stand-in for the structural database engine (OFCEP): the system menu works on the
// engine's own window (units, selection, views, meshing), which is not rebuilt; each command
// does nothing.
namespace OFCEP.System
{
    public class ClrMenu_System
    {
        public static void OnUnitDilaog() { }

        public static void OnSelectNoselect() { }

        public static void OnSelectRectange() { }

        public static void OnSelectPolyline() { }

        public static void OnViewISO() { }

        public static void OnViewTop() { }

        public static void OnViewBottom() { }

        public static void OnViewLeft() { }

        public static void OnViewRight() { }

        public static void OnViewBack() { }

        public static void OnViewFront() { }

        public static void OnButtonMesh() { }
    }
}
