/*
 * Forwards DCP menu commands to the static handlers of the same names in OFCEP.DCP.ClrMenu_DCP, so
 * callers reach them through this R-prefixed class. Each method that has a body makes exactly one
 * call, with no arguments and no return value, so the outcome of a command stays inside the called
 * handler. The property, post-processing and data commands all follow this one-line pattern.
 */
namespace ZENTANOR.T3ptInterfaceWrap
{
    public class RClrMenu_DCP
    {
        public static void OnPropertyAll()
        {

            OFCEP.DCP.ClrMenu_DCP.OnPropertyAll();

        }

        public static void OnPropertySect()
        {

            OFCEP.DCP.ClrMenu_DCP.OnPropertySect();

        }

        public static void OnPropertyThick()
        {

            OFCEP.DCP.ClrMenu_DCP.OnPropertyThick();

        }

        public static void OnPropertyMaterial()
        {

            OFCEP.DCP.ClrMenu_DCP.OnPropertyMaterial();

        }

        public static void OnDemoDataIMPORT()
        {

        }

        public static void OnDemoDataExport()
        {

        }

        public static void OnDemoPostReac()
        {

            OFCEP.DCP.ClrMenu_DCP.OnDemoPostReac();

        }

        public static void OnDemoPostDefm()
        {

            OFCEP.DCP.ClrMenu_DCP.OnDemoPostDefm();

        }

        public static void OnDemoPostForcememb()
        {

            OFCEP.DCP.ClrMenu_DCP.OnDemoPostForcememb();

        }

        public static void OnDemoPostForcewall()
        {

            OFCEP.DCP.ClrMenu_DCP.OnDemoPostForcewall();

        }
    }
}
