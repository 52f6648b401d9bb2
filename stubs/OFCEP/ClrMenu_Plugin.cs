// Plain stand-in for the structural database engine (OFCEP): the plugin menu opens the
// engine's own windows, which are not rebuilt; each command does nothing.
namespace OFCEP
{
    public class ClrMenu_Plugin
    {
        public static void OnAddPlugin() { }

        public static void OnDeletePlugin() { }

        public static void OnTable() { }

        public static void OnDataBaseImportSect() { }

        public static void OnDataBaseImportMaterial() { }
    }
}
