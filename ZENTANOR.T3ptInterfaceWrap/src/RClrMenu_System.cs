/*
 * Forwards system menu commands to OFCEP.System.ClrMenu_System, with each method making a single
 * call that takes no arguments and returns nothing. The commands are a unit dialog, three
 * selection commands, seven view directions and a mesh button. Each method keeps the callee's name
 * exactly, including spellings such as OnUnitDilaog and OnSelectRectange, so a rename on either
 * side has to be made on both.
 */
namespace ZENTANOR.T3ptInterfaceWrap
{
    public class RClrMenu_System
    {
        public static void OnUnitDilaog()
        {

            OFCEP.System.ClrMenu_System.OnUnitDilaog();

        }

        public static void OnSelectNoselect()
        {

            OFCEP.System.ClrMenu_System.OnSelectNoselect();

        }

        public static void OnSelectRectange()
        {

            OFCEP.System.ClrMenu_System.OnSelectRectange();

        }

        public static void OnSelectPolyline()
        {

            OFCEP.System.ClrMenu_System.OnSelectPolyline();

        }

        public static void OnViewISO()
        {

            OFCEP.System.ClrMenu_System.OnViewISO();

        }
        public static void OnViewTop()
        {

            OFCEP.System.ClrMenu_System.OnViewTop();

        }
        public static void OnViewBottom()
        {

            OFCEP.System.ClrMenu_System.OnViewBottom();

        }
        public static void OnViewLeft()
        {

            OFCEP.System.ClrMenu_System.OnViewLeft();

        }
        public static void OnViewRight()
        {

            OFCEP.System.ClrMenu_System.OnViewRight();

        }
        public static void OnViewBack()
        {

            OFCEP.System.ClrMenu_System.OnViewBack();

        }
        public static void OnViewFront()
        {

            OFCEP.System.ClrMenu_System.OnViewFront();

        }
        /// <summary>
        /// OnButtonMesh is the only entry here outside the unit, selection and view groups.
        /// </summary>
        public static void OnButtonMesh()
        {

            OFCEP.System.ClrMenu_System.OnButtonMesh();

        }

    }



}
