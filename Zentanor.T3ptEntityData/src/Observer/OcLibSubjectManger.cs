/*
 * Implements a publish-subscribe hub in which observers register with a manager under a numeric
 * type, and the manager's OnUpdate calls each matching observer's OnUpdate synchronously. The
 * manager keeps every observer keyed by its hash code, a second map that groups them by type, and
 * a hash-to-type map, and Add and Del keep these maps in step. Observers use the protected Connect
 * and Disconnect, which wrap Add and Del and track a connected flag. A static registry maps a type
 * number to one manager so that the manager can be looked up by that number.
 */
using System.Collections.Generic;

namespace Zentanor.T3ptEntityData.Observer
{
    public class OcLibSubjectObserver
    {
        public const uint ESOT_Default = 0;
        public const uint ESOT_ALL = 0x7FFFFFFF; //注意int最大值为2147483647 ,通过int32_t类型来转换一下。

        /// <summary>
        /// Add sets this to the type the observer was registered under. Connect falls back to it
        /// when it is called with the default type.
        /// </summary>
        public uint m_eObserverType;//uint32_t EOcLibSubjectObserverType
        /// <summary>
        /// Points to this object while it is connected and is null otherwise, so it acts as the
        /// connected flag checked by Connect, Disconnect and IsConnect.
        /// </summary>
        private OcLibSubjectObserver m_pThis;
        /// <summary>
        /// 私有订阅类型被发送时，不考虑订阅类型的公有订阅者收不到这个消息
        /// 私有订阅类型(不为全保留字)和非全保留字的公有订阅类型之间是相互排斥不会有混淆
        /// 默认为false不可以被其他者订阅
        /// </summary>
        public bool mPrivate;

        /// <summary>
        /// Because the constructor is protected, only subclasses can create observers. A new
        /// observer starts unconnected and public, since mPrivate defaults to false.
        /// </summary>
        protected OcLibSubjectObserver(uint type = ESOT_Default)
        {
            m_pThis = null;
        }

        ~OcLibSubjectObserver() { }

        /// <summary>
        /// 事件订阅派生类要复写些函数
        /// </summary>
        /// <param name="pSender"></param>
        /// <param name="lHint"></param>
        /// <param name="wHint"></param>
        /// <returns></returns>
        public virtual uint OnUpdate(object pSender, object lHint, uint wHint)
        {
            // The base handler ignores its arguments and returns 0, and the manager discards the
            // value it returns.
            return 0;
        }

        /// <summary>
        /// true 私有不可被其他者订阅 false 可以 
        /// </summary>
        /// <returns></returns>
        public bool isPrivate() { return mPrivate; }

        /// <summary>
        /// 默认设为true私有不可被其他者订阅，如果弄错的话，不会抛异常将接收不到消息
        /// </summary>
        /// <param name="bPrivate"></param>
        /// <returns></returns>
        public void setPrivate(bool bPrivate = true) { mPrivate = bPrivate; }

        /// <summary>
        /// 绑定 子类要确保在这里绑定
        /// 因为设计的原因函数是保护级别的其他类也不能调用的到，所以可以在这里控制绑定的时机
        /// </summary>
        /// <param name="pSubject"></param>
        protected virtual void Connect(OcLibSubjectManger pSubject, uint type = ESOT_Default)
        {
            // With the default type the stored m_eObserverType is used instead. On a first connect
            // that value is still 0, so the observer lands in group 0.
            if (type == ESOT_Default)
            {
                type = m_eObserverType;
            }

            // 设为NULL后，只有一次绑定生效
            if (m_pThis != null)
            {
                // The flag belongs to the observer, not to each manager. After Connect(A), a later
                // Connect(B) returns here and B never receives this observer.
                return;
            }
            m_pThis = this;
            pSubject.Add(m_pThis, type);
        }

        /// <summary>
        /// 解绑
        /// </summary>
        /// <param name="pSubject"></param>
        protected virtual void Disconnect(OcLibSubjectManger pSubject)
        {
            if (m_pThis == null)
            {
                return;
            }
            // Del finds the observer by its hash code and by its current type. The flag is then
            // cleared so that Connect can add the observer again.
            pSubject.Del(m_pThis);
            m_pThis = null;
        }

        /// <summary>
        /// 是否绑定在对应对象实例上
        /// </summary>
        /// <param name="pSubject"></param>
        /// <returns></returns>
        protected virtual bool IsConnect(OcLibSubjectManger pSubject)
        {
            // The flag and the manager's own record must both agree, so an observer connected to a
            // different manager reports false here.
            return m_pThis != null && pSubject.Exist(m_pThis);
        }
    }

    #region 创建观察者模式

    /// <summary>
    /// 多个观察者类
    /// </summary>
    public class OcLibSubjectManger
    {
        public const uint ESOT_Default = 0;
        public const uint ESOT_ALL = 0x7FFFFFFF;   //注意int最大值为2147483647 ,通过int32_t类型来转换一下。
        
        /// <summary>
        /// Holds every registered observer keyed by GetHashCode. It is the set used for ESOT_ALL
        /// broadcasts and by Exist.
        /// </summary>
        protected Dictionary<int, OcLibSubjectObserver> m_aInstances;
        /// <summary>
        /// 以订阅类型为索引的公有订阅者集合
        /// 对于订阅者集合为浅拷贝
        /// </summary>
        protected Dictionary<uint, Dictionary<int, OcLibSubjectObserver>> m_aInstancesEx;

        /// <summary>
        /// 订阅者对应的类型只有key为订阅者哈希，value为订阅类型，不存观察者，防止其释放了过来还是找的到。
        /// </summary>
        protected Dictionary<int, uint> m_aInstancesType;

        protected OcLibSubjectManger()
        {
            m_aInstances = new Dictionary<int, OcLibSubjectObserver>();
            m_aInstancesEx = new Dictionary<uint, Dictionary<int, OcLibSubjectObserver>>();
            m_aInstancesType = new Dictionary<int, uint>();
        }
        ~OcLibSubjectManger() { }

        /// <summary>
        /// 只会传递数据给全保留字类型的订阅者和订阅参数type类型符合的订阅者
        /// </summary>
        /// <param name="pSender"></param>
        /// <param name="lHint"></param>
        /// <param name="wHint"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual uint OnUpdate(object pSender, object lHint, uint wHint, uint type = ESOT_ALL)
        {
            Dictionary<int, OcLibSubjectObserver> aInsInfo = m_aInstances;
            // A specific type switches to the group stored under exactly that key, so observers
            // added under ESOT_ALL or under any other type are not called. An unknown type leaves
            // aInsInfo null, and nothing runs.
            if (type != ESOT_ALL)
            {
                aInsInfo = null;
                if (m_aInstancesEx.ContainsKey(type))
                {
                    aInsInfo = m_aInstancesEx[type];
                }
            }
            if (aInsInfo != null)
            {
                foreach (OcLibSubjectObserver item in new List<OcLibSubjectObserver>(aInsInfo.Values))
                {
                    OcLibSubjectObserver pInsTemp = item;
                    bool bDoIt = false;
                    if (pInsTemp != null)
                    {
                        bDoIt = true;
                        //订阅者是私有类型且和订阅事件类型不符合的话私有订阅者不收取消息
                        if (pInsTemp.mPrivate && pInsTemp.m_eObserverType != type)
                        {
                            // Inside a typed group, Add has set every member's type to the group
                            // key, so this exclusion normally takes effect in ESOT_ALL broadcasts.
                            // A private observer of type 5 is skipped there because 5 differs from
                            // 0x7FFFFFFF, while a public observer of type 5 is called.
                            bDoIt = false;
                        }
                    }

                    if (bDoIt)
                    {
                        // Handlers run synchronously in dictionary order, over the observers added
                        // when the update began, so a handler may connect or disconnect on this
                        // manager.
                        pInsTemp.OnUpdate(pSender, lHint, wHint);
                    }
                }
            }
            // Always returns 0, and the observers' results are not collected.
            return 0;
        }

        public void Add(OcLibSubjectObserver pConnector, uint type = ESOT_Default)
        {
            // Presence is judged by hash code, so an observer whose hash code matches one already
            // registered is skipped without notice. A repeated Add of the same observer keeps its
            // first type.
            if(!Exist(pConnector))
            {
                pConnector.m_eObserverType = type;
                m_aInstances.Add(pConnector.GetHashCode(), pConnector);
                m_aInstancesType.Add(pConnector.GetHashCode(), type);
                
                if (m_aInstancesEx.ContainsKey(type))            
                {  
                    Dictionary<int, OcLibSubjectObserver> aInsInfo = m_aInstancesEx[type];
                    aInsInfo.Add(pConnector.GetHashCode(), pConnector);
                }
                else
                {
                    Dictionary<int, OcLibSubjectObserver> aInsInfo2 = new Dictionary<int,OcLibSubjectObserver>();
                    aInsInfo2.Add(pConnector.GetHashCode(), pConnector);
                    m_aInstancesEx.Add(type, aInsInfo2);                                   
                }
            }
        }

        public void Del(OcLibSubjectObserver pConnector)
        {
            // An observer that is not in the main map is ignored. Otherwise its group is looked up
            // through the m_eObserverType that Add wrote onto it.
            if (m_aInstances.ContainsKey(pConnector.GetHashCode()))
                m_aInstances.Remove(pConnector.GetHashCode());
            else
                return;

            if (m_aInstancesEx.ContainsKey(pConnector.m_eObserverType))
            {
                Dictionary<int, OcLibSubjectObserver> aInsInfo = m_aInstancesEx[pConnector.m_eObserverType];
                if (aInsInfo.ContainsKey(pConnector.GetHashCode()))
                {
                    aInsInfo.Remove(pConnector.GetHashCode());
                    // The hash-to-type entry is removed only when the group removal succeeds. A
                    // group dictionary that becomes empty stays in m_aInstancesEx.
                    m_aInstancesType.Remove(pConnector.GetHashCode());
                }
                
            }
        }

        public bool Exist(OcLibSubjectObserver pConnector)
        {
            return m_aInstances.ContainsKey(pConnector.GetHashCode()); 
        }


        //管理者可以全局化
        private static Dictionary<uint, OcLibSubjectManger> mmapSubjectManger = new Dictionary<uint, OcLibSubjectManger>();
        /// <summary>
        /// 注册管理者实例指针
        /// </summary>
        /// <param name="type"></param>
        /// <param name="manger"></param>
        /// <returns></returns>
        public static bool registerSubjectManger(uint type, OcLibSubjectManger manger)
        {
            bool bRes = false;
            // The first manager registered for a type wins, and a later call with the same type
            // returns false and leaves the earlier manager in place. The map is static, so
            // registrations last for the whole process.
            if (!mmapSubjectManger.ContainsKey(type))
            {
                mmapSubjectManger.Add(type,manger);
                bRes = true;
            }
            return bRes;
        }

        /// <summary>
        /// 获取管理者实例的指针
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static OcLibSubjectManger getSubjectManger(uint type)
        {
            OcLibSubjectManger res = null;
            // Returns null when nothing is registered under the type, so callers must check the
            // result before using it.
            if (mmapSubjectManger.ContainsKey(type))
            {
                res = mmapSubjectManger[type];
            }
            return res;
        }
    }

    #endregion
}
