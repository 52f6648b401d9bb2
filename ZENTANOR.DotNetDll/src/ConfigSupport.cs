/*
 * Supplies one process-wide ConfigFile, created on first access to Default, that keeps settings in
 * binary format in a fixed file name beside the calling assembly's file.
 */
using ZENTANOR.DotNetDll.Configration;
using System.IO;

namespace ZENTANOR.DotNetDll
{
    public class ConfigSupport : ZENTANOR.DotNetDll.Configration.ConfigFile
    {
        private static ConfigSupport _Default;

        protected ConfigSupport(string strConfigFileName)
            :base(ConfigFileFormats.Binary, strConfigFileName)
        {
        }

        public static ConfigSupport Default
        {
            get
            {
                if (_Default == null)
                {
                    _Default = new ConfigSupport(ConfigFileName);
                }
                return _Default;
            }
        }


        private static string ConfigFileName
        {
            get
            {
                // GetCallingAssembly reports the assembly of the method that called this getter,
                // and Location is that assembly's file path on disk.
                string strDir = System.Reflection.Assembly.GetCallingAssembly().Location;
                string strDirectory = Path.GetDirectoryName(strDir);
                return Path.Combine(strDirectory, "ZENTANORRevitConfig.dll");
            }
        }
    }
}
