namespace Zentanor.T3ptEntityData.Db
{
    public class clrCMDBCommand
    {
        public clrCMDBCommand()
        {
            Init();
        }

        public void Init()
        {
            // Only the name is reset; the three long codes keep their values, which are zero on a
            // new command.
            m_csCmdName = "";
        }

        /// <summary>
        /// 命令名字
        /// </summary>
        public string m_csCmdName { get; set; }
        /// <summary>
        /// 命令类型
        /// </summary>
        public long m_nTstType { get; set; }
        /// <summary>
        /// 操作命令
        /// </summary>
        public long m_nCmd { get; set; }
        /// <summary>
        /// 更新类型
        /// </summary>
        public long m_eUpdateType { get; set; }
    }
}
