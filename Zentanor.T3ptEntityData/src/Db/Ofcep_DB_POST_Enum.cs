/*
 * Each named value in both enums is a distinct power of two. View update targets or transaction
 * states can therefore be combined with | and tested with &, and zero means none.
 */
namespace Zentanor.T3ptEntityData.Db
{
    public enum EBDBObserverUpdateType
    {
        EBDBOT_NULL = 0,//无
        EBDBOT_2DView = (1 << 0),
        EBDBOT_3DView = (1 << 1),
        EBDBOT_Table = (1 << 2),
        EBDBOT_StartPage = (1 << 3),
        BatchUpdate = (1 << 4),//批量更新
    }

    public enum EBDBTransactionType
    {
        EBDBTT_FREE = 0,            //空闲状态
        EBDBTT_Remove_PreTemp = (1 << 0),    //前处理的临时模型【BEGIN】
        EBDBTT_Remove_Post = (1 << 1),    //删除后处理结果【BEGIN】
        CMD_Test = (1 << 2),    //命令事务
    }
}
