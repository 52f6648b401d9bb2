/*
 * Payload object for the notification sent before an export. oSuccess holds the outcome flag.
 */
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Observer
{
    /*
    在多方数据导出时， 其他平台获取了此消息表示需要导出你的数据， 
    你需要调用 OcGenEventManger.Instance().OnUpdate(this, this);
    */

    // 已知所有平台做的不一样，绑定数据解读不同导致，无法导出定制所有信息
    // 默认导出，
    // 各自做自己的，各自的导出最方便
    public class DataPluginExportDoBefore
    {
        public DataPluginExportDoBefore() { }
        /// <summary>
        /// Clears oSuccess, so a true value left from an earlier use is not read again.
        /// </summary>
        public void Init()
        {
            oSuccess = false;
        }
        public bool oSuccess { set; get; }
    }
}
