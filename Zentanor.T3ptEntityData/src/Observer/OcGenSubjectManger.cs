/*
 * Provides a single event manager, created on first use, and an observer type that registers with
 * it. OcGenObserver connects to OcGenEventManger.Instance() when it is constructed, unless
 * bAutoConnet is false. Its finalizer disconnects it again. The manager's OnUpdate passes calls
 * straight to the OcLibSubjectManger base. OcGenObserver's own OnUpdate returns 0, so derived
 * observers override it to react.
 */
namespace Zentanor.T3ptEntityData.Observer
{
    public class OcGenEventManger : OcLibSubjectManger
    {
        // 构造单实例对象
        #region Internal object


        /// <summary>
        /// 获取事件管理对象
        /// </summary>
        /// <param name="blnNew">如果对象不存在， 是否新建</param>
        /// <returns></returns>
        public static OcGenEventManger Instance(bool blnNew = true)
        {
            // The first call creates the manager, and later calls return that same object.
            if (_instance == null)
            {
                _instance = new OcGenEventManger();
            }
            return _instance;
        }

        /// <summary>
        ///  单实例对象
        /// </summary>
        protected static OcGenEventManger _instance = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        protected OcGenEventManger()
        {
            // This runs before Instance stores the new object, so setting null here does not clear
            // the stored instance.
            _instance = null;
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~OcGenEventManger()
        {

        }

        #endregion
        #region Over Method

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="pSender"></param>
        /// <param name="lHint"></param>
        /// <param name="wHint">响应类型 为0 全部响应</param>
        /// <param name="type"></param>
        /// <returns></returns>
        public override uint OnUpdate(object pSender, object lHint, uint wHint, uint type = int.MaxValue)
        {
            // Passes the call to the base unchanged. When type is omitted, it arrives as
            // int.MaxValue, that is 2147483647.
            uint nRes = base.OnUpdate(pSender, lHint, wHint, type);

            return nRes;
        }


        #endregion
    }

    public class OcGenObserver : OcLibSubjectObserver
    {
        public OcGenObserver(uint type = 0, bool bAutoConnet = true) : base(type)
        {
            if (bAutoConnet)
            {
                // When bAutoConnet is false, the observer is not registered until Connect is
                // called.
                Connect(type);
            }
        }
        public void Connect(uint type = 0)
        {
            // Every observer registers with the same manager, and this creates the manager if it
            // does not exist yet.
            Connect(OcGenEventManger.Instance(), type);
        }
        public void Disconnect()
        {
            Disconnect(OcGenEventManger.Instance());
        }

        /// <summary>
        /// 判断是否连接成功
        /// </summary>
        /// <returns></returns>
        public bool IsConnect()
        {
            return IsConnect(OcGenEventManger.Instance());
        }
        /// <summary>
        /// 析构函数
        /// </summary>
        ~OcGenObserver()
        {

            // Runs from the finalizer. Because Instance() creates on demand, this can create the
            // manager if none exists.
            Disconnect();
        }

        public override uint OnUpdate(object pSender, object lHint, uint wHint)
        {
            // Ignores the update and returns 0. Derived observers can override this.
            return 0;
        }

    }
}
