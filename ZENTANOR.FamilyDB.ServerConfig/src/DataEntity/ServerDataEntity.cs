/*
 * Holds one server record as seven string properties with no logic or validation of its own; every
 * backing field starts as an empty string, so a new instance returns empty values rather than null
 * until a caller assigns null.
 */
namespace ZENTANOR.FamilyDB.ServerConfig.DataEntity
{
    public class ServerDataEntity
    {
        /// <summary>
        /// Initialised to string.Empty so that reading a property on a fresh object needs no null
        /// check.
        /// </summary>
        private string m_Server_ID = string.Empty;
        private string m_IP = string.Empty;
        private string m_SavePath = string.Empty;

        private string m_XType = string.Empty;

        private string m_Flag = string.Empty;

        private string m_Usr_ID = string.Empty;

        /// <summary>
        /// Kept as plain text; no date parsing or format check happens here.
        /// </summary>
        private string m_OperDate = string.Empty;

        public string Server_ID
        {
            get { return m_Server_ID; }
            set { m_Server_ID = value; }
        }

        public string IP
        {
            get { return m_IP; }
            set { m_IP = value; }
        }

        public string SavePath
        {
            get { return m_SavePath; }
            set { m_SavePath = value; }
        }

        public string XType
        {
            get { return m_XType; }
            set { m_XType = value; }
        }

        public string Flag
        {
            get { return m_Flag; }
            set { m_Flag = value; }
        }

        public string Usr_ID
        {
            get { return m_Usr_ID; }
            set { m_Usr_ID = value; }
        }

        public string OperDate
        {
            get { return m_OperDate; }
            set { m_OperDate = value; }
        }


    }
}
