/*
 * Supplies process-wide static values: two lazily cached icons and a set of folder paths based on
 * the location of this library and of its caller. Most folder getters build on AppRunPath, which
 * is one level above the calling assembly's folder. The work, cache and temporary folders each
 * keep a settable static that falls back to a default subfolder when blank. Every folder getter
 * ends its result in a backslash and creates the directory if it is missing, so reading one can
 * touch the file system.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;

namespace ZENTANOR.DotNetDll
{
    public class AppBaseInfo
    {
        /// <summary>
        /// Filled on the first read of AppIcon and reused afterwards; if the resource came back
        /// null it would be fetched again on each read.
        /// </summary>
        private static Icon m_AppIcon;
        public static Icon AppIcon
        {
            get
            {
                if (m_AppIcon == null)
                    m_AppIcon = Properties.Resources.Tssd;
                return m_AppIcon;
            }
        }
        /// <summary>
        /// Same lazy caching as the application icon, for the icon obtained for the name "a.rfa".
        /// </summary>
        private static Icon m_RfaIcon;
        public static Icon RafIcon
        {
            get
            {
                if (m_RfaIcon == null)
                    m_RfaIcon = PubMethod.GetFileIcon("a.rfa", true);
                return m_RfaIcon;
            }
        }
        public static string DllRunPath
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }
        public static string AppRunPath
        {
            get
            {
                // Takes the folder of the calling assembly and steps up one level, so an assembly
                // in ...\App\bin gives ...\App, returned without a trailing backslash.
                return Directory.GetParent(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location)).FullName;
            }
        }
        public static string AppLocalDbFamilyFilePath
        {
            get
            {
                // Not cached: the path is rebuilt and its directory checked on every read.
                string strDBfilePath = AppRunPath;
                if (!strDBfilePath.EndsWith("\\")) strDBfilePath += "\\";

                strDBfilePath += "DB\\Files\\";
                if (!Directory.Exists(strDBfilePath)) Directory.CreateDirectory(strDBfilePath);
                return strDBfilePath;
            }
        }
        private static string m_WorkPath;
        public static string WorkPath
        {
            get
            {
                // A value that is null, empty or only whitespace, whether never set or set that
                // way, falls back to the default subfolder here.
                if (m_WorkPath == null || m_WorkPath.Trim().Length <= 0)
                    m_WorkPath = Path.Combine(AppRunPath, "ZentanorWorks\\");
                // The setter stores the value unchanged, so the trailing backslash is added on the
                // next read rather than at assignment.
                if (!m_WorkPath.EndsWith("\\")) m_WorkPath += "\\";
                if (!Directory.Exists(m_WorkPath)) Directory.CreateDirectory(m_WorkPath);
                return m_WorkPath;
            }
            set
            {
                m_WorkPath = value;
            }
        }
        private static string m_FamilyCachePath;
        public static string FamilyCachePath
        {
            get
            {
                // Same pattern as WorkPath: blank falls back to the default, then a backslash is
                // appended and the directory created.
                if (m_FamilyCachePath == null || m_FamilyCachePath.Trim().Length <= 0)
                    m_FamilyCachePath = Path.Combine(AppRunPath, "ZentanorCaches\\");
                if (!m_FamilyCachePath.EndsWith("\\")) m_FamilyCachePath += "\\";
                if (!Directory.Exists(m_FamilyCachePath)) Directory.CreateDirectory(m_FamilyCachePath);
                return m_FamilyCachePath;
            }
            set
            {
                m_FamilyCachePath = value;
            }
        }
        private static string m_TempPath;
        public static string TempPath
        {
            get
            {
                if (m_TempPath == null || m_TempPath.Trim().Length <= 0)
                    m_TempPath = Path.Combine(AppRunPath, "ZentanorTemps\\");
                if (!m_TempPath.EndsWith("\\")) m_TempPath += "\\";
                if (!Directory.Exists(m_TempPath)) Directory.CreateDirectory(m_TempPath);
                return m_TempPath;
            }
            set
            {
                m_TempPath = value;
            }
        }
    }
}
