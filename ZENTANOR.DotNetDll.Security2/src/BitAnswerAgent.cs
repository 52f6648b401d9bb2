/*
 * Wraps one BitAnswer license session that every agent instance shares through a static field; an
 * instance only carries the Features value it checks. Login creates that session under a lock and
 * logs in with AutoCache, retrying once against the first listed local server when needed, and
 * every failure leaves the field null. Query, validation, encryption and decryption calls use the
 * shared session with this agent's feature id. They return false or the input unchanged on a null
 * session or a failing call, and queue error text in ErrorControler.Messages instead of throwing.
 * ExecuteCommand drives the activation, info, revoke and re-activation dialogs, logging in on
 * demand. GetAllConfigFeatures parses the session's feature XML and caches the array, which the
 * module-name helpers turn into display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Xml;
using System.Runtime;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 授权服务类，直接操作 BitAnswer 提供的接口完成加解密操作
    /// <para>
    /// 此类线程间共享
    /// </para>
    /// </summary>
    public sealed class BitAnswerAgent : IAuthenProxy, IDisposable
    {
        #region Security Bridge Application

        /// <summary>
        /// BitAnswer 授权对象
        /// </summary>
        private static BitAnswer bitanswer = null;
        /// <summary>
        /// 线程异步对象
        /// </summary>
        private static object SyncObject = new object();

        /// <summary>
        /// 获取或设置 BitAnswer 对象
        /// </summary>
        internal static BitAnswer BitanswerObject
        {
            get { return bitanswer; }
            // Reads and writes the same static field as every other member, so assigning it
            // replaces the session for all agents at once.
            set { bitanswer = value; }
        }

        /// <summary>
        /// 模块属性标注
        /// </summary>
        private static Dictionary<FeaturesBits,string> m_listAttris = null;

        /// <summary>
        /// 功能模块值
        /// </summary>
        public Features feature;

        /// <summary>
        /// 功能模块值
        /// </summary>
        public Features Feature
        {
            get { return feature; }
        }

        /// <summary>
        /// 使用 Features 功能掩码实例化对象
        /// </summary>
        /// <param name="feature"></param>
        public BitAnswerAgent(Features feature)
        {
            this.feature = feature;
        }

        /// <summary>
        /// 功能模块值
        /// </summary>
        public FeaturesBits FeaturesBit
        {
            // Converted from the Features value on every read, so it always follows the current
            // feature field.
            get { return BitAnswer.GetFeaturesBit(this.Feature); }
        }

        /// <summary>
        /// 获取模块显示名称
        /// </summary>
        /// <param name="featuresBit"></param>
        /// <returns></returns>
        public static string GetModuleName(FeaturesBits featuresBit)
        {
            // The name table is built once, on the first call, from every FeaturesBits field that
            // carries a FeatureDisplayAttribute. Later calls only look values up in it.
            if (BitAnswerAgent.m_listAttris == null)
            {
                Type type = typeof(FeaturesBits);
                System.Reflection.FieldInfo[] fieldInfos = type.GetFields();
                BitAnswerAgent.m_listAttris = new Dictionary<FeaturesBits, string>();

                object[] objs;
                FeatureDisplayAttribute displayAttribute;
                foreach (var fi in fieldInfos)
                {
                    objs = fi.GetCustomAttributes(typeof(FeatureDisplayAttribute), true);
                    // Only fields with exactly one FeatureDisplayAttribute are mapped; fields
                    // without one get no entry and so resolve to an empty name below.
                    if (objs != null && objs.Length == 1)
                    {
                        displayAttribute = objs[0] as FeatureDisplayAttribute;
                        if (displayAttribute.DisplayName == null || displayAttribute.DisplayName.Length <= 0)
                        {
                            // A blank display name falls back to the enum member name; a member
                            // Mod with an empty attribute is shown as Mod. The name is written
                            // back onto the attribute object.
                            displayAttribute.DisplayName = fi.Name;
                        }
                        // GetValue(null) reads the static enum member's value, which becomes the
                        // dictionary key.
                        BitAnswerAgent.m_listAttris.Add((FeaturesBits)fi.GetValue(null), displayAttribute.DisplayName);
                    }
                }
            }

            if (BitAnswerAgent.m_listAttris.ContainsKey(featuresBit))
            {
                return BitAnswerAgent.m_listAttris[featuresBit];
            }

            // An unmapped value yields an empty string, and GetActivedModules drops empty names.
            return string.Empty;
        }

        /// <summary>
        /// 获取获取模块未授权错误消息
        /// </summary>
        /// <returns></returns>
        private string GetModuleExceptionMessage()
        {
            string moduleName = GetModuleName(this.FeaturesBit);
            // The display name comes from GetModuleName, so an unmapped feature produces empty
            // parentheses in the message.
            string message = "模块 (" + moduleName + ") 尚未授权访问，请联系示例软件售后服务试用购买，联系电话400-000-0000！";

            return message;
        }

        /// <summary>
        /// 绑定授权掩码
        /// </summary>
        public uint FeaturesId
        {
            // The numeric FeaturesBits value, passed as the feature id to EncryptFeature and
            // DecryptFeature.
            get { return (uint)this.FeaturesBit; }
        }

        /// <summary>
        /// 插入授权错误消息
        /// </summary>
        /// <param name="message"></param>
        private void AppendMessage(string message)
        {
            // Errors go into the shared ErrorControler.Messages queue so that callers get a plain
            // false or unchanged value rather than an exception.
            ErrorControler.Messages.Enqueue(message);
        }
        /// <summary>
        /// 插入授权错误消息
        /// </summary>
        /// <param name="ex"></param>
        private void AppendMessage(Exception ex)
        {
            ErrorControler.Messages.Enqueue(ex.ToString());
        }

        #endregion

        /// <summary>
        /// 执行选项
        /// </summary>
        /// <param name="bitAction"></param>
        public static void ExecuteCommand(BitActions bitAction)
        {
            // Every case except Logout first logs in with AutoCache when no session exists, and
            // each handles a failed login in its own way.
            switch (bitAction)
            {
                case BitActions.Logout:
                    {
                        if (bitanswer != null)
                        {
                            // LogoutEx ends the session before the static field is cleared, so
                            // later calls see no session.
                            bitanswer.LogoutEx();
                            bitanswer = null;
                        }
                        break;
                    }
                case BitActions.Active:
                    {
                        AuthorizationConfigration authorizationConfigration = null;
                        if (bitanswer == null)
                        {
                            bitanswer = new BitAnswer();
                            // When this login fails, the activation dialog opens in its
                            // not-activated mode. The new session is kept only if that dialog
                            // returns OK, and the break skips the second dialog either way.
                            BitErrorCodes status = bitanswer.Login2(null, null, LoginMode.AutoCache);
                            if (status != BitErrorCodes.BIT_SUCCESS)
                            {
                                authorizationConfigration = new AuthorizationConfigration(bitanswer, "当前尚未激活", false);
                                if (authorizationConfigration.ShowDialog() != DialogResult.OK)
                                {
                                    bitanswer = null;
                                }
                                break;
                            }
                        }

                        // Reached with an existing session or one that just logged in; the dialog
                        // opens in its activated mode.
                        authorizationConfigration = new AuthorizationConfigration(bitanswer, "当前已经激活", true);
                        authorizationConfigration.ShowDialog();
                        break;
                    }
                case BitActions.ShowInfo:
                    {
                        if (bitanswer == null)
                        {
                            bitanswer = new BitAnswer();
                            BitErrorCodes status = bitanswer.Login2(null, null, LoginMode.AutoCache);
                            if (status != BitErrorCodes.BIT_SUCCESS)
                            {
                                // A failed login discards the new object, shows a notice and
                                // returns without opening the info dialog.
                                bitanswer = null;
                                MessageShowBase.Infomation("授权尚未激活，无法显示授权信息！");
                                return;
                            }
                        }

                        AuthorizationInfo authorizationInfo = new AuthorizationInfo(bitanswer);

                        authorizationInfo.ShowDialog();
                        break;
                    }
                case BitActions.Revoke:
                    {
                        if (bitanswer == null)
                        {
                            bitanswer = new BitAnswer();
                            BitErrorCodes status = bitanswer.Login2(null, null, LoginMode.AutoCache);
                            if (status != BitErrorCodes.BIT_SUCCESS)
                            {
                                bitanswer = null;
                                MessageShowBase.Infomation("授权尚未激活，无法进行“返还”操作！");
                                return;
                            }
                        }

                        //如果是 互联网授权锁 或者 局域网授权锁， 则还回不能操作
                        AuthInfoObject authInfoObject = bitanswer.GetSessionInfoEx();
                        // Revoke goes ahead only when the session reports a local floating
                        // license; a null info object also lets it proceed.
                        if (authInfoObject != null && !authInfoObject.IsLocalFloat)
                        {
                            MessageShowBase.Infomation("当前授权不是单机浮动授权，无法进行此操作！");
                            return;
                        }

                        RevokeConfigration revokeConfigration = new RevokeConfigration(BitActions.Revoke, bitanswer);
                        revokeConfigration.ShowDialog();

                        break;
                    }
                case BitActions.UpdateReActive:
                    {
                        if (bitanswer == null)
                        {
                            bitanswer = new BitAnswer();
                            BitErrorCodes status = bitanswer.Login2(null, null, LoginMode.AutoCache);
                            if (status != BitErrorCodes.BIT_SUCCESS)
                            {
                                // A failed login here does not stop the command; the re-activation
                                // dialog still opens below.
                                bitanswer = null;
                            }
                        }

                        RevokeConfigration revokeConfigration = null;
                        if (bitanswer != null)
                        {
                            revokeConfigration = new RevokeConfigration(BitActions.UpdateReActive, bitanswer);
                        }
                        else
                        {
                            // Without a session, the dialog gets a fresh, not logged-in BitAnswer
                            // that is not stored in the static field.
                            revokeConfigration = new RevokeConfigration(BitActions.UpdateReActive, new BitAnswer());
                        }
                        revokeConfigration.ShowDialog();

                        break;
                    }
                default: break;
            }
        }

        /// <summary>
        /// 获取已经授权模块
        /// </summary>
        private static Features[] m_AllFeatures = null;

        /// <summary>
        /// 获取当前锁允许进入的所有掩码
        /// </summary>
        /// <returns></returns>
        public static Features[] GetAllConfigFeatures()
        {
            // Once an array has been stored it is returned on every later call, without the
            // session being read again.
            if (BitAnswerAgent.m_AllFeatures != null)
            {
                return BitAnswerAgent.m_AllFeatures;
            }

            List<Features> featureList = new List<Features>();

            if (BitAnswerAgent.bitanswer == null)
            {
                // With no session the result is null and nothing is cached, so a call made after a
                // later Login will parse the XML.
                return null;
            }

            try
            {
                string featureInfo = string.Empty;

                // The loop runs at most once; it only reads the feature XML while a session
                // exists.
                while (BitAnswerAgent.bitanswer != null)
                {
                    featureInfo = BitAnswerAgent.bitanswer.GetSessionInfo(SessionType.XML_TYPE_FEATURE_INFO);
                    break;
                }

                if (featureInfo != null && featureInfo.Trim().Length > 0)
                {
                    FeaturesBits[] featureBits = (FeaturesBits[])Enum.GetValues(typeof(FeaturesBits));

                    //构造 XmlDocument 对象
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(featureInfo.Trim());

                    // Each feature element under sessionInfo/features contributes its id
                    // attribute.
                    XmlNodeList xmlNodeList = doc.SelectNodes("sessionInfo/features/feature");
                    foreach (XmlNode node in xmlNodeList)
                    {
                        // A missing id attribute or a non-numeric value throws. The catch below
                        // shows the message and returns null without caching anything.
                        int featureOnId = Convert.ToInt32(node.Attributes["id"].Value);
                        FeaturesBits f = (FeaturesBits)featureOnId;

                        //在锁中已经导入的掩码内
                        foreach (FeaturesBits fb in featureBits)
                        {
                            // Only ids that equal a defined FeaturesBits member are kept; an id of
                            // 5, for example, is added only if some member has the value 5.
                            if (fb == f)
                            {
                                featureList.Add(BitAnswer.GetFeatures(f));
                            }
                        }
                    }
                }

                // An empty or blank XML string still caches an empty array, so later calls return
                // no features without asking the session again.
                BitAnswerAgent.m_AllFeatures = featureList.ToArray();

                return BitAnswerAgent.m_AllFeatures;
            }
            catch (Exception ex)
            {
                // Exceptions surface as a message box, not in the error queue, and the null return
                // leaves the cache unset.
                MessageShowBase.Infomation(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取当前锁中授权的模块名称
        /// </summary>
        /// <returns></returns>
        public static string[] GetActivedModules()
        {
            List<string> results = new List<string>();
            // May return null when there is no session; the result is then an empty array rather
            // than null.
            Features[] result = GetAllConfigFeatures();
            if (result != null && result.Length > 0)
            {
                FeaturesBits featureBits;
                string name;
                foreach (Features feature in result)
                {
                    featureBits = (FeaturesBits)feature;
                    name = GetModuleName(featureBits);
                    // Empty names and names already collected are skipped, so two features that
                    // share a display name appear only once.
                    if (name != null && name.Length > 0 && !(results.Contains(name)))
                    {
                        results.Add(name);
                    }
                }
            }

            return results.ToArray();
        }

        /// <summary>
        /// 获取获取所有已经授权模块相关的消息
        /// </summary>
        /// <returns></returns>
        public static string GetActivedModulesMessage()
        {
            string message = string.Empty;

            string[] modules = GetActivedModules();

            if (modules != null && modules.Length > 0)
            {
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < modules.Length; i++)
                {
                    string mod = modules[i];
                    builder.Append(mod);
                    if (i != (modules.Length - 1))
                    {
                        // The separator goes only between names: A, B and C join as A，B，C. With no
                        // modules the result is an empty string.
                        builder.Append("，");
                    }
                }
                message = builder.ToString();
            }

            return message;
        }

        #region IAuthenProxy 成员

        /// <summary>
        /// 登录，初始化 BitAnswer 类
        /// <para>使用默认 AutoCache 模式登录</para>
        /// </summary>
        /// <returns></returns>
        public bool Login()
        {
            SecurityLogger.WriterDelay("bitanswerAgent Login()");
            // The lock keeps two threads from creating the session at once. If a session already
            // exists, the loop is skipped and true is returned without the session being checked.
            lock (BitAnswerAgent.SyncObject)
            {
                while (BitAnswerAgent.bitanswer == null)
                {
                    try
                    {
                        SecurityLogger.WriterDelay("bitanswerAgent Login() bitanswer == null");
                        BitAnswerAgent.bitanswer = new BitAnswer();
                        SecurityLogger.WriterDelay("new BitAnswer() is Success");

                        // AutoCache mode with both arguments null; the result decides whether the
                        // local-server retry below is needed.
                        BitErrorCodes status = BitAnswerAgent.bitanswer.Login2(null, null, LoginMode.AutoCache);
                        SecurityLogger.WriterDelay("bitanswer.Login2(null, null, LoginMode.AutoCache) is Completed");

                        if (status != BitErrorCodes.BIT_SUCCESS)
                        {
                            // An expired license queues the configured expiration text and throws
                            // CancelOperateExcepiton. The catch below turns that into a cleared
                            // session and a false result.
                            if (status == BitErrorCodes.BIT_ERR_SN_LICENSE_EXPIRATION)
                            {
                                SecurityLogger.WriterDelay("status is BIT_ERR_SN_LICENSE_EXPIRATION");
                                ErrorControler.Messages.Enqueue(SchedulerConfigration.ExpirationErrorMessage);
                                throw new CancelOperateExcepiton();
                            }

                            //兼容局域网授权锁， 因为局域网授权锁只有将服务器的IP和端口号赋值给一个全局变量后才能进行其他锁位操作
                            //如果当前状态为授权锁位被收回状态， 则表明是局域网授权， 客户端在调用登录方式时会报这个错误
                            //但是如果获取IP和端口号， 则能继续登陆成功，此为局域网授权锁特性
                            if (status == BitErrorCodes.BIT_ERR_REVOKED)
                            {
                                SecurityLogger.WriterDelay("status is BIT_ERR_REVOKED");
                                //如果返回还正确码， 则当前不具有授权
                                //则提示授权已经返还给授权服务器
                                ErrorControler.Messages.Enqueue(SchedulerConfigration.AuthenHasGiveBackErrorMessage);
                                throw new CancelOperateExcepiton();
                            }


                            // Only the first listed server is used; with none listed, the status
                            // stays at the first login's failure code.
                            BitAnswer.ServerInfo[] serverInfos = BitAnswerAgent.bitanswer.GetListServerInfo(null);
                            BitAnswer.ServerInfo serverInfo = (serverInfos != null && serverInfos.Length > 0) ? serverInfos[0] : null;

                            //如果未取到， 则不赋值
                            if (serverInfo != null)
                            {
                                SecurityLogger.WriterDelay("bitanswer.GetListServerInfo(null) is Completed");
                                SecurityLogger.WriterDelay("SetLocalServer is Begining");
                                //如果在C# 中调用， 必须先为局域网授权方式设置IP和端口号， 否则将不能对锁做任何操作
                                bool result = BitAnswerAgent.bitanswer.SetLocalServer2(serverInfo.IP, serverInfo.Port, 8);
                                SecurityLogger.WriterDelay("SetLocalServer is Completed Result = " + result);

                                //设置好服务器后重新登陆
                                status = BitAnswerAgent.bitanswer.Login2(null, null, LoginMode.AutoCache);
                            }

                            // Covers both a missing server and a retry that still failed. The
                            // numeric status is wrapped in BitAnswerException only to obtain its
                            // message text for FailedGetAuthMessage.
                            if (status != BitErrorCodes.BIT_SUCCESS)
                            {
                                BitAnswerException ex = new BitAnswerException((int)status);

                                string error = string.Format(SchedulerConfigration.FailedGetAuthMessage, ex.Message);

                                ErrorControler.Messages.Enqueue(error);

                                throw new CancelOperateExcepiton();
                            }
                        }
                        else
                        {
                            SecurityLogger.WriterDelay("bitanswer.Login2(null, null, LoginMode.AutoCache) is Success");
                        }
                        // Success on either attempt ends the loop, so the loop never runs a second
                        // time.
                        break;
                    }
                    catch (BitAnswerException)
                    {
                        // Every catch clears the half-built session so that the next Login starts
                        // from scratch.
                        BitAnswerAgent.bitanswer = null;
                        return false;
                    }
                    catch (CancelOperateExcepiton)
                    {
                        BitAnswerAgent.bitanswer = null;
                        return false;
                    }
                    catch (DllNotFoundException)
                    {
                        // A missing driver library is the only failure that shows a message box
                        // here.
                        MessageShowBase.Infomation("无法加载锁驱动程序！");
                        BitAnswerAgent.bitanswer = null;
                        return false;
                    }
                    catch (Exception)
                    {
                        BitAnswerAgent.bitanswer = null;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 注销登录，释放 BitAnswer 类资源
        /// </summary>
        /// <returns></returns>
        public bool Logout()
        {
            lock (BitAnswerAgent.SyncObject)
            {
                // The same lock as Login, so logging out cannot interleave with a login in
                // progress.
                ClearStatus();
            }

            return true;
        }

        #region 配置

        /// <summary>
        /// 查看授权键字符串值
        /// </summary>
        public string SN
        {
            get
            {
                // With no session this returns an empty string; the loop runs at most once.
                while (BitAnswerAgent.bitanswer == null)
                {
                    SecurityLogger.WriterDelay("get_SN at bitanswer is null");
                    return string.Empty;
                }
                return BitAnswerAgent.bitanswer.AuthorizationString;
            }
        }

        /// <summary>
        /// 客户端是否登录
        /// </summary>
        /// <returns></returns>
        public bool IsLogined()
        {
            while (BitAnswerAgent.bitanswer == null)
            {
                    SecurityLogger.WriterDelay("IsLogined at bitanswer is null" );
                return false;
            }

            try
            {
                //尝试获取当前状态，如果与服务器断开链接，将产生异常
                BitAnswerAgent.bitanswer.GetSessionInfo(SessionType.XML_TYPE_SN_INFO);
                return true;
            }
            catch (BitAnswerException ex)
            {
                SecurityLogger.WriterDelay("IsLogined ERROR = " + ex.Message);
                AppendMessage(ex);
                // Only error code 268 ends the session and reports false. Any other
                // BitAnswerException is queued and still reports true, and other exception types
                // propagate to the caller.
                if (ex.ErrorCode == 268)
                {
                    //如果是授权期满状态， 则清除锁位
                    Logout();
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 创建的功能模块是否允许
        /// <para>如果当前会话没有登录，将直接返回false</para>
        /// <para>如果当前会话登录成功，将继续授权模块状态</para>
        /// </summary>
        /// <returns></returns>
        public bool QueryFeature()
        {
            while (BitAnswerAgent.bitanswer == null)
            {
                SecurityLogger.WriterDelay("QueryFeature at bitanswer is null");
                return false;
            }

            try
            {
                // QueryFeature signals denial by throwing, so a return means access is allowed and
                // any exception maps to false.
                BitAnswerAgent.bitanswer.QueryFeature((uint)this.FeaturesBit);
                return true;
            }
            catch (Exception ex)
            {
                SecurityLogger.WriterDelay("QueryFeature ERROR = " + ex.Message);
                AppendMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// 是否登录
        /// <para>即登陆状态活跃</para>
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Checks the session through IsLogined, not this agent's feature.
            return this.IsLogined();
        }

        #endregion

        #region 验证模块

        /// <summary>
        /// 验证模块是否允许
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            while (BitAnswerAgent.bitanswer == null)
            {
                SecurityLogger.WriterDelay("Validate at bitanswer is null");
                return false;
            }

            try
            {
                // The same check as QueryFeature, with its own log prefix.
                BitAnswerAgent.bitanswer.QueryFeature((uint)this.FeaturesBit);
                return true;
            }
            catch (Exception ex)
            {
                SecurityLogger.WriterDelay("Validate ERROR = " + ex.Message);
                AppendMessage(ex);
                return false;
            }
        }

        public bool Validate(VersionInfo versionInfo)
        {
            while (BitAnswerAgent.bitanswer == null)
            {
                SecurityLogger.WriterDelay("Validate at bitanswer is null");
                return false;
            }

            try
            {
                //允许进入此模块
                BitAnswerAgent.bitanswer.QueryFeature((uint)this.FeaturesBit);

                //取当次授权占用模块的点数
                uint featureValue = BitAnswerAgent.bitanswer.ReadFeature((uint)this.FeaturesBit);

                //解析当前值是否与服务端相同
                VersionYear versionYear = new VersionYear((int)featureValue);

                //允许许可版本的值
                while (!versionYear.Years.Contains(versionInfo.MajorVersion))
                {
                    {
                        //提示当前配置的锁值与客户端配置不符
                        string message = SchedulerConfigration.ModuleDenyShow;
                        // The denial text is ModuleDenyShow formatted with the enum member name
                        // and major version joined by an underscore; member Mod with version 2016
                        // gives Mod_2016. The loop runs at most once because it returns. It is
                        // reached only when the major version is absent from the VersionYear
                        // decoded from the feature's value.
                        message = string.Format(message, (this.FeaturesBit.ToString() + "_" + versionInfo.MajorVersion.ToString()));
                        SecurityLogger.WriterDelay("Validate ERROR = " + message);
                        AppendMessage(message);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                SecurityLogger.WriterDelay("Validate ERROR = " + ex.Message);
                AppendMessage(ex);
                return false;
            }
        }

        #endregion

        #region 数据加解密

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string Encrypt(string value)
        {

            // Without a session the plaintext comes back unchanged, so the return value alone does
            // not show whether encryption happened.
            while (BitAnswerAgent.bitanswer == null)
            {
                SecurityLogger.WriterDelay("Encrypt at bitanswer is null");
                //出现此状态， 则无法加解密， 则直接返回原文
                return value;
            }

            try
            {
                // The text is encoded as UTF-8, encrypted for this feature id, and Base64-encoded
                // on success.
                byte[] orignal = Encoding.UTF8.GetBytes(value);

                orignal = BitAnswerAgent.bitanswer.EncryptFeature(this.FeaturesId, orignal);

                //验证特征是否需要继续工作,如果不允许访问， 此处值将返回false而抛错
                while (!this.QueryFeature())
                {
                    // The feature is checked after encrypting. If access is denied, the ciphertext
                    // is dropped and the plaintext is returned.
                    return value;
                }

                return Convert.ToBase64String(orignal);
            }
            catch (BitAnswerException ex)
            {
                SecurityLogger.WriterDelay("Encrypt ERROR = " + ex.Message);

                //模块未授权 1283
                if (ex.ErrorCode == 1283)
                {
                    // Error 1283 queues the module-specific message built from its display name;
                    // other codes queue the exception text.
                    AppendMessage(this.GetModuleExceptionMessage());
                }
                else
                {
                    AppendMessage(ex);
                }
                return value;
            }
            catch (AccessViolationException ex)
            {
                // An access violation forces a garbage collection and is only logged, not queued,
                // before the input is returned.
                GC.Collect();
                SecurityLogger.WriterDelay("Encrypt AccessViolationException ERROR = " + ex.ToString());
                return value;
            }
            catch (Exception ex)
            {
                SecurityLogger.WriterDelay("Encrypt ERROR = " + ex.Message);
                AppendMessage(ex);
                return value;
            }
        }
        /// <summary>
        /// 加解密
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Encrypt(ref string value)
        {

            while (BitAnswerAgent.bitanswer == null)
            {
                SecurityLogger.WriterDelay("Encrypt Ref  at bitanswer is null");
                return false;
            }

            try
            {
                byte[] orignal = Encoding.UTF8.GetBytes(value);

                orignal = BitAnswerAgent.bitanswer.EncryptFeature(this.FeaturesId, orignal);

                // The ref parameter receives the Base64 text before the feature check, so on a
                // denial it holds ciphertext while the method returns false.
                value = Convert.ToBase64String(orignal);

                //验证特征是否需要继续工作,如果不允许访问， 此处值将返回false而抛错
                while (!this.QueryFeature())
                {
                    return false;
                }

                return true;
            }
            catch (BitAnswerException ex)
            {
                SecurityLogger.WriterDelay("Encrypt Ref ERROR = " + ex.Message);

                //模块未授权 1283
                if (ex.ErrorCode == 1283)
                {
                    // The same 1283 handling as the string-returning overload, but the caller
                    // receives false here.
                    AppendMessage(this.GetModuleExceptionMessage());
                }
                else
                {
                    AppendMessage(ex);
                }

                return false;
            }
            catch (AccessViolationException ex)
            {
                // On an access violation this overload returns true, and value keeps whatever it
                // held when the exception was raised.
                GC.Collect();
                SecurityLogger.WriterDelay("Encrypt Ref AccessViolationException ERROR = " + ex.ToString());
                return true;
            }
            catch (Exception ex)
            {
                SecurityLogger.WriterDelay("Encrypt Ref ERROR = " + ex.Message);
                AppendMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string Decrypt(string value)
        {
            while (BitAnswerAgent.bitanswer == null)
            {
                SecurityLogger.WriterDelay("Decrypt at bitanswer is null");
                //出现此状态， 则无法加解密， 则直接返回原文
                return value;
            }

            try
            {
                // The input must be Base64. Invalid text throws FormatException, which the general
                // catch turns into returning the input unchanged.
                byte[] orignal = Convert.FromBase64String(value);

                orignal = BitAnswerAgent.bitanswer.DecryptFeature(this.FeaturesId, orignal);

                //验证特征是否需要继续工作,如果不允许访问， 此处值将返回false而抛错
                while (!this.QueryFeature())
                {
                    // As in Encrypt, a denied feature returns the original Base64 input and drops
                    // the decrypted bytes.
                    return value;
                }

                // The decrypted bytes are read back as UTF-8, mirroring the encoding used in
                // Encrypt.
                return Encoding.UTF8.GetString(orignal);
            }
            catch (BitAnswerException ex)
            {
                SecurityLogger.WriterDelay("Decrypt ERROR = " + ex.Message);

                //模块未授权 1283
                if (ex.ErrorCode == 1283)
                {
                    AppendMessage(this.GetModuleExceptionMessage());
                }
                else
                {
                    AppendMessage(ex);
                }

                return value;
            }
            catch (AccessViolationException ex)
            {
                GC.Collect();
                SecurityLogger.WriterDelay("Decrypt AccessViolationException ERROR = " + ex.ToString());
                return value;
            }
            catch (Exception ex)
            {
                SecurityLogger.WriterDelay("Decrypt ERROR = " + ex.Message);
                AppendMessage(ex);
                return value;
            }
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Decrypt(ref string value)
        {
            while (BitAnswerAgent.bitanswer == null)
            {

                SecurityLogger.WriterDelay("Decrypt Ref at bitanswer is null");
                return false;
            }

            try
            {

                byte[] orignal = Convert.FromBase64String(value);

                orignal = BitAnswerAgent.bitanswer.DecryptFeature(this.FeaturesId, orignal);

                // The plaintext is assigned before the feature check, so on a denial value already
                // holds it while the method returns false.
                value = Encoding.UTF8.GetString(orignal);

                //验证特征是否需要继续工作,如果不允许访问， 此处值将返回false而抛错
                while (!this.QueryFeature())
                {
                    return false;
                }

                return true;
            }
            catch (BitAnswerException ex)
            {
                SecurityLogger.WriterDelay("Decrypt Ref ERROR = " + ex.Message);

                //模块未授权 1283
                if (ex.ErrorCode == 1283)
                {
                    AppendMessage(this.GetModuleExceptionMessage());
                }
                else
                {
                    AppendMessage(ex);
                }

                return false;
            }
            catch (AccessViolationException ex)
            {
                GC.Collect();
                SecurityLogger.WriterDelay("Decrypt Ref AccessViolationException ERROR = " + ex.ToString());
                // On an access violation this overload also returns true, with value left as it
                // was when the exception was raised.
                return true;
            }
            catch (Exception ex)
            {
                SecurityLogger.WriterDelay("Decrypt Ref ERROR = " + ex.Message);
                AppendMessage(ex);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// IAuthenProxy 继承的提供类型状态标记， 是否销毁初始化
        /// </summary>
        public bool IsDisposed
        {
            // Reflects the shared static session, so once any agent clears it, every agent reports
            // disposed.
            get { return BitAnswerAgent.bitanswer == null; }
        }

        /// <summary>
        /// 授权类型
        /// </summary>
        public AuthenTypes AuthenType
        {
            get { return AuthenTypes.Bitanswer; }
        }

        /// <summary>
        /// 场景执行核查任务模块调用
        /// </summary>
        /// <returns></returns>
        public bool RandomAccess()
        {
            // Returns true when the probe passes. Because IsLogined reports true for most session
            // errors, only a missing session or code 268 leads to the fresh login below.
            while (this.IsLogined())
            {
                SecurityLogger.WriterDelay("RandomAccess() true");
                return true;
            }

            SecurityLogger.WriterDelay("RandomAccess() false");
            this.ClearStatus();
            // The session is cleared first so that Login, which skips work when a session exists,
            // really logs in again.
            return this.Login();
        }

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// 释放相关资源接口
        /// </summary>
        public void Dispose()
        {
            // Clears the static session, which ends it for every agent, not only this one.
            ClearStatus();
        }
        /// <summary>
        /// 清除授权工作状态
        /// </summary>
        private void ClearStatus()
        {
            if (BitAnswerAgent.bitanswer != null)
            {
                try
                {
                    try
                    {
                        // Errors from Logout are ignored; the finally block still nulls the field,
                        // so the agent always ends up without a session.
                        BitAnswerAgent.bitanswer.Logout();
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    BitAnswerAgent.bitanswer = null;
                }
            }
        }

        #endregion
    }
}
