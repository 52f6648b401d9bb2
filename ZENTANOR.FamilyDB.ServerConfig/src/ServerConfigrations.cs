/*
 * Builds file paths under the process's current working directory and reads the connection string
 * from the config file there. Each property recomputes its result on every read, so nothing is
 * cached. Reading LoggerFileName may create a Logs folder. Reading CurrentConnectString opens and
 * disposes a ConfigFile each time.
 */
using System.IO;
using ZENTANOR.DotNetDll.Configration;
using System.Collections.Generic;
using System;
namespace ZENTANOR.FamilyDB.ServerConfig
{
    public class ServerConfigrations
    {
        public static string ConfigFileName
        {
            get
            {
                // The working directory can differ from the executable's folder, so the resolved
                // path follows any change to it.
                var path = Environment.CurrentDirectory;
                return Path.Combine(path, "ZENTANORDataSources.config");
            }
        }
        public static string LoggerFileName
        {
            get
            {
                var path = Environment.CurrentDirectory;
                path = Path.Combine(path, "Logs");
                // Checked on every read, so the log folder is recreated if it was deleted.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return Path.Combine(path, "ZENTANORServerConfigLog.txt");
            }
        }
        public static string CurrentConnectString
        {
            get
            {
                using (ConfigFile cFile = new ConfigFile(ConfigFileName))
                {
                    if (cFile.ContainsKey("ConnectString"))
                    {
                        // Items is cast to a dictionary to index by key; the stored object is
                        // returned through ToString.
                        return ((Dictionary<string, object>)cFile.Items)["ConnectString"].ToString();
                    }

                }
                // Reached when the key is missing, so callers get an empty string rather than
                // null.
                return string.Empty;
            }
        }
    }
}
