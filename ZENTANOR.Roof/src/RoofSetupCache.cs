/*
 * Holds one shared IRoofSetup in a static, settable Default property.
 */
namespace ZENTANOR.Roof
{
    public class RoofSetupCache
    {
        public static IRoofSetup Default
        {
            get;
            set;
        }
    }
}
