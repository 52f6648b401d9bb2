/*
 * Holds one configuration entry as three strings (an ID, a name and a value), each a get/set
 * property over a private backing field, with no validation or conversion.
 */
namespace ZENTANOR.FamilyDB.ServerConfig.DataEntity
{
    public class SystemConfigDataEntity
    {
        public string Config_ID
        {
            get { return m_Config_ID; }
            set { m_Config_ID = value; }
        }

        public string ConfigName
        {
            get { return m_ConfigName; }
            set { m_ConfigName = value; }
        }

        public string ConfigValue
        {
            get { return m_ConfigValue; }
            set { m_ConfigValue = value; }
        }

        /// <summary>
        /// Fields start as empty strings, so an unset property reads "" rather than null, though
        /// the setters store any value given, null included.
        /// </summary>
        private string m_Config_ID = string.Empty;
        private string m_ConfigName = string.Empty;
        private string m_ConfigValue = string.Empty;
    }
}
