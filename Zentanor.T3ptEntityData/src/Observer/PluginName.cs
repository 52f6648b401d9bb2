/*
 * Static display names for the external platforms. They are mutable static fields rather than
 * constants, so they can be reassigned at run time.
 */
namespace Zentanor.T3ptEntityData.Observer
{
    /// <summary>
    /// 外部平台名称
    /// </summary>
    public class PluginName
    {
        public static string BentleyName = "Bentley ISM";
        public static string BentlyName = "Bently ISM";
        public static string PdmsName = "AVEVA PDMS";
        public static string RitRevitName = "ZENTANOR AutoDesk Revit";
        public static string DCPName = "ZENTANOR DCP Binary File";
    }
}
