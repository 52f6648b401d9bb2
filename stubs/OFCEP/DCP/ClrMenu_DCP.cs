// Plain stand-in for the structural database engine (OFCEP): the property and result menu
// opens the engine's own windows, which are not rebuilt; each command does nothing.
namespace OFCEP.DCP
{
    public class ClrMenu_DCP
    {
        public static void OnPropertyAll() { }

        public static void OnPropertySect() { }

        public static void OnPropertyThick() { }

        public static void OnPropertyMaterial() { }

        public static void OnDemoPostReac() { }

        public static void OnDemoPostDefm() { }

        public static void OnDemoPostForcememb() { }

        public static void OnDemoPostForcewall() { }
    }
}
