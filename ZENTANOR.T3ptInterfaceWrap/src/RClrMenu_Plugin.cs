/*
 * Forwards plugin menu commands to the static handlers of the same names in OFCEP.ClrMenu_Plugin.
 * These cover adding and deleting plugins, the table command, and the section and material
 * imports, each with one argument-free call.
 */
namespace  ZENTANOR.T3ptInterfaceWrap{
    public class RClrMenu_Plugin
    {
        public static void  OnAddPlugin()
        {

            OFCEP.ClrMenu_Plugin.OnAddPlugin();

        } 

        public static void  OnDeletePlugin()
        {

            OFCEP.ClrMenu_Plugin.OnDeletePlugin();

        } 
        public static void  OnTable()
        {

            OFCEP.ClrMenu_Plugin.OnTable();

        } 
        public static void  OnDataBaseImportSect()
        {

            OFCEP.ClrMenu_Plugin.OnDataBaseImportSect();

        } 
        public static void  OnDataBaseImportMaterial()
        {

            OFCEP.ClrMenu_Plugin.OnDataBaseImportMaterial();

        } 
    }
}
