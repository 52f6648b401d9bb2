using System;
using System.Collections.Generic;
using ZENTANOR.DotNetDll.Security2;
using System.Xml;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// Reads the proxy and license-server settings from the XML file passed to the constructor.
    /// Every value is read again from the loaded document on each call, and nothing is cached in
    /// this class.
    /// </summary>
    public class BitConfig
    {
        /// <summary>
        /// Owns the loaded XML document. It is only set in the constructor.
        /// </summary>
        private XmlManger xmlManager;

        /// <summary>
        /// The file name goes straight to XmlManger. How a missing or malformed file is handled is
        /// up to that class.
        /// </summary>
        public BitConfig(string strXmlFileName)
        {
            xmlManager = new XmlManger(strXmlFileName);
        }

        /// <summary>
        /// 获得代理服务器
        /// 比特代理服务器只需要包含一个Proxy节点，系统只取第一个代理服务器，其他节点被忽略
        /// 如代理服务器设置错误可能会导致册登失败
        /// </summary>
        public ProxyServer GetProxyServer()
        {
            // Only the first BitConfig/Proxy node is used, as the summary says. Any further Proxy
            // nodes are ignored.
            XmlNode xmlNode = xmlManager.GetNode("BitConfig/Proxy");
            //如果没有配置代理，返回null
            if (xmlNode == null)
            {
                // A missing Proxy node means no proxy is configured. Callers must check for null
                // before using the result.
                return null;
            }

            // A missing attribute comes back as an empty string. Convert.ToUInt32 throws
            // FormatException on an empty string, so a Proxy node without a numeric "port" throws
            // instead of returning null. A missing host, userid or password becomes an empty
            // string.
            ProxyServer proxyServer = new ProxyServer(
                GetAttributeValue(xmlNode.Attributes, "host"),
                Convert.ToUInt32(GetAttributeValue(xmlNode.Attributes, "port")),
                GetAttributeValue(xmlNode.Attributes, "userid"),
                GetAttributeValue(xmlNode.Attributes, "password"));

            // The return value is either null or a fully built proxy. A half-built proxy is never
            // returned.
            return proxyServer;
        }

        /// <summary>
        /// Finds an attribute by name regardless of letter case, so "Host", "HOST" and "host" all
        /// match. It never returns null. A missing attribute, including when several attributes
        /// differ only by case, gives the first match or an empty string.
        /// </summary>
        private string GetAttributeValue(XmlAttributeCollection attrs, string key)
        {
            // Lower-casing the key here keeps the comparison in the loop symmetric, so callers can
            // pass any casing.
            key = key.ToLower();
            // The first attribute whose name matches wins. Attribute order in the file decides
            // this when names differ only by case.
            foreach (XmlAttribute item in attrs)
            {
                // Both sides use ToLower with the current culture. The comparison therefore
                // depends on the thread culture rather than being an ordinal match.
                if (item.Name.ToLower() == key)
                {
                    // The value is returned as written in the file, without trimming. Surrounding
                    // spaces reach the callers, and Convert.ToUInt32 accepts leading and trailing
                    // white space.
                    return item.Value;
                }
            }
            // An empty string stands for "attribute absent". Callers tell missing from present by
            // checking Length, as the timeout check does.
            return string.Empty;
        }

        /// <summary>
        /// 获得注册服务器信息
        /// </summary>
        public LANServer[] GetLANServers()
        {
            // Built fresh on each call, so the returned array is never shared between callers.
            List<LANServer> LANServerList = new List<LANServer>();

            // Every BitConfig/Server node is used, in document order, unlike the proxy where only
            // the first counts. The resulting array keeps that order.
            List<XmlNode> xmlNodeList = xmlManager.GetNodeList("BitConfig/Server");
            // No Server nodes gives an empty array, never null.
            foreach (XmlNode item in xmlNodeList)
            {
                // Type and host may be empty strings when absent. A missing or non-numeric port
                // throws FormatException and aborts the whole list. One bad node means no servers
                // are returned at all.
                LANServer lanServer = new LANServer(
                    GetAttributeValue(item.Attributes, "type"),
                    GetAttributeValue(item.Attributes, "host"),
                    Convert.ToUInt32(GetAttributeValue(item.Attributes, "port")));

                // Timeout is optional. When the attribute is missing, the LANServer keeps whatever
                // Timeout its constructor set.
                string timeout = GetAttributeValue(item.Attributes, "timeout");
                // Only a non-empty value is converted. An empty timeout attribute is treated the
                // same as a missing one and does not throw.
                if (timeout.Length > 0)
                {
                    // A present but non-numeric or negative timeout throws FormatException or
                    // OverflowException, just like a bad port.
                    lanServer.Timeout = Convert.ToUInt32(timeout);
                }

                // Servers are added even when type or host are empty. Validation is left to the
                // code that consumes the list.
                LANServerList.Add(lanServer);
            }

            // Copies the list into a new array. Later changes to the array do not affect anything
            // held here.
            return LANServerList.ToArray();
        }
    }
}

namespace ZENTANOR.DotNetDll.Security2
{
#region 类型定义

    /// <summary>
    /// 激活方式
    /// </summary>
    [Flags]
    public enum AhenTypes {
        /// <summary>
        /// 未知
        /// </summary>
        Unknow = 0,
        /// <summary>
        /// 加密锁
        /// </summary>
        USB = 1,
        /// <summary>
        /// 局域网
        /// </summary>
        Local=2,
        /// <summary>
        /// 组织
        /// </summary>
        Group=4,
        /// <summary>
        /// 演示许可
        /// </summary>
        Demo = 8,
        /// <summary>
        /// 浮动
        /// </summary>
        Float = 16,
        /// <summary>
        /// 云端
        /// </summary>
        Cloud = 32
    }

    /// <summary>
    /// 激活方式
    /// </summary>
    public enum AhenTypeExtends
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknow = 0,
        /// <summary>
        /// 离线
        /// </summary>
        OffLine = 1,
        /// <summary>
        /// 在线
        /// </summary>
        OnLine = 2,
        /// <summary>
        /// 自动
        /// </summary>
        Auto = 3,
    }

    /// <summary>
    /// 验证方式
    /// </summary>
    public enum AuthenTypes
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknow = 0,
        /// <summary>
        /// 加密锁验证
        /// </summary>
        Hasp = 1,
        /// <summary>
        /// 比特系统验证
        /// </summary>
        Bitanswer = 2
    }

    /// <summary>
    /// The values are stored as uint, so a cast from a negative int does not map to any member.
    /// Existing (0) is the "no binding" case and is also the default value of the type.
    /// </summary>
    public enum BindingType : uint
    {
        /// <summary>
        /// 不绑定
        /// </summary>
        Existing = 0,
        /// <summary>
        /// 本机绑定
        /// </summary>
        Local = 1,
        /// <summary>
        /// USB精灵绑定
        /// </summary>
        UsbStorage = 2,
    }

    /// <summary>
    /// 比特方式
    /// </summary>
    public enum BitActions
    {
        /// <summary>
        /// 激活
        /// </summary>
        Active,
        /// <summary>
        /// 显示信息
        /// </summary>
        ShowInfo,
        /// <summary>
        /// 释放
        /// </summary>
        Revoke,
        /// <summary>
        /// 升级重新激活
        /// </summary>
        UpdateReActive,
        /// <summary>
        /// 注销
        /// </summary>
        Logout,
    }

    /// <summary>
    /// 比特错误码
    /// </summary>
    public enum BitErrorCodes
    {
        /// <summary>
        /// 成功
        /// </summary>
        BIT_SUCCESS =                     0x0000 ,
        /// <summary>
        /// 网络不通,需要检查本机网络畅通
        /// </summary>
        BIT_ERR_NETWORK =                 0x0101 ,
        /// <summary>
        /// 无效的句柄
        /// </summary>
        BIT_ERR_WRONG_HANDLE =            0x0102 ,
        /// <summary>
        /// 无效的参数
        /// </summary>
        BIT_ERR_INVALID_PARAMETER =       0x0103 ,
        /// <summary>
        /// 要取得数据的 buffer 不够大
        /// </summary>
        BIT_ERR_BUFFER_SMALL =            0x0104 ,
        /// <summary>
        /// 服务器返回了错误的数据
        /// </summary>
        BIT_ERR_APPLICATION_DATA =        0x0105 ,
        /// <summary>
        /// 创建心跳线程失败
        /// </summary>
        BIT_ERR_HEARTBEAT_THREAD =        0x0106 ,
        /// <summary>
        /// 服务器忙
        /// </summary>
        BIT_ERR_SERVER_BUSY =             0x0107 ,
        /// <summary>
        /// 和服务器连接断开
        /// </summary>
        BIT_ERR_SERVER_DOWN =             0x0108 ,
        /// <summary>
        /// 需要返回 bool 返回值，但是取到的数据结果为空
        /// </summary>
        BIT_ERR_RETURN_NULL =             0x0109 ,
        /// <summary>
        /// 执行了无效的操作
        /// </summary>
        BIT_ERR_CMD_TYPE =                0x010A ,
        /// <summary>
        /// 返回的字符串存在异常
        /// </summary>
        BIT_ERR_BADSTRING =               0x010B ,
        /// <summary>
        /// 实体句柄为空
        /// </summary>
        BIT_ERR_HANDLE_NULL =             0x010C ,
        /// <summary>
        /// 离线申请码无效[错误]（不是离线）
        /// </summary>
        BIT_ERR_INVALID_OFF_LINE_SN =     0x010E ,
        /// <summary>
        /// 离线申请码被拒绝
        /// </summary>
        BIT_ERR_OFF_LINE_SN_DENIED =      0x010F ,
        /// <summary>
        /// 缺少离线申请码“安全配置”文件
        /// </summary>
        BIT_ERR_OFF_LINE_SN_NOT_FIND =    0x0110 ,
        /// <summary>
        /// 离线申请码签名验证错误
        /// </summary>
        BIT_ERR_OFF_LINE_SN_SIGNATURE =   0x0111 ,
        /// <summary>
        /// 运行过程中出现异常（如内存读取错误，桌面客户端版本不兼容）
        /// </summary>
        BIT_ERR_RUN_TIME_ERROR =          0x0112 ,
        /// <summary>
        /// 启动监视线程失败
        /// </summary>
        BIT_ERR_CHECK_THREAD =            0x0113 ,
        /// <summary>
        /// 找不到申请码文件(“授权证书”文件，通常为lic文件
        /// </summary>
        BIT_ERR_SN_FILE_NOT_FOUND =       0x0114 ,
        /// <summary>
        /// 未知错误
        /// </summary>
        BIT_ERR_UNEXPECTED =              0x0115 ,
        /// <summary>
        /// 申请码下载未完成（没有验证信息）
        /// </summary>
        BIT_ERR_DOWNLOAD_UNCOMPLETE =     0x0116 ,
        /// <summary>
        /// 积分消费超过限制
        /// </summary>
        BIT_ERR_POINTS_OVER =             0x0117 ,
        /// <summary>
        /// TLV 缓冲区溢出
        /// </summary>
        BIT_ERR_TLV_BUF_OVER =            0x0118 ,
        /// <summary>
        /// USB 设备被插入了多次
        /// </summary>
        BIT_ERR_MORE_USB_DISK =           0x0119 ,
        /// <summary>
        /// USB 设备被移除
        /// </summary>
        BIT_ERR_NO_USB_DISK =             0x011A ,
        /// <summary>
        /// 没有得到机器码
        /// </summary>
        BIT_ERR_GET_MID =                 0x011B ,
        /// <summary>
        /// 非法的序列号
        /// </summary>
        BIT_ERR_SN_INVALID =              0x011C ,
        /// <summary>
        /// 检测到时间被非法修改（通常是系统时间）
        /// </summary>
        BIT_ERR_TIME_TAMPER =             0x011D ,
        /// <summary>
        /// 文件没有被加密
        /// </summary>
        BIT_ERR_NOT_ENCRYPTED =           0x011E ,
        /// <summary>
        /// 密钥不配配
        /// </summary>
        BIT_ERR_KEY_NOT_MATCH =           0x011F ,
        /// <summary>
        /// 绑定策略不匹配
        /// </summary>
        BIT_ERR_BINDINGPOLICY_NOT_MATCHED = 0x0120 ,
        /// <summary>
        /// 扩展模块加载失败,需要注销系统或重启系统
        /// </summary>
        BIT_ERR_LOAD_EXTENSION_FAILED =   0x0121 ,
        /// <summary>
        /// 内存分配失败
        /// </summary>
        BIT_ERR_MALLOC_FAILED =           0x0122 ,
        /// <summary>
        /// 许可已被释放
        /// </summary>
        BIT_ERR_REVOKED =                 0x0123,

        /// <summary>
        /// 需要登录
        /// </summary>
        BIT_ERR_NEED_LOGIN =              0x0201 ,
        /// <summary>
        /// 空参数
        /// </summary>
        BIT_ERR_NULL_PARAMETER =          0x0202 ,
        /// <summary>
        /// 系统错误:服务器参数错误
        /// </summary>
        BIT_ERR_SRV_INVALID_PARAMETER =   0x0203 ,
        /// <summary>
        /// 未知异常(服务器)
        /// </summary>
        BIT_ERR_UNKNOWN_EXCEPTION =       0x0204 ,
        /// <summary>
        /// 未知变量(服务器)
        /// </summary>
        BIT_ERR_UNKNOWN_VAR =             0x0205 ,
        /// <summary>
        /// 产品已经被禁用了
        /// </summary>
        BIT_ERR_PRODUCT_DISABLED =        0x0206 ,
        /// <summary>
        /// 供应商已经被禁用了 
        /// </summary>
        BIT_ERR_DEVELOPER_DISABLED =      0x0207 ,
        /// <summary>
        /// Web服务已停止 
        /// </summary>
        BIT_ERR_WEB_SERVICE_STOP =        0x0208 ,
        /// <summary>
        /// 产品ID不匹配
        /// </summary>
        BIT_ERR_PRODUCT_NOT_MATCH =       0x020A,

        /// <summary>
        /// 字符串长度不正确
        /// </summary>
        BIT_ERR_STRING_LENGH =            0x0301 ,
        /// <summary>
        /// 非法的客户端命令
        /// </summary>
        BIT_ERR_BADCOMMAND =              0x0302 ,
        /// <summary>
        /// 数据错误
        /// </summary>
        BIT_ERR_CMD_LENGTH =              0x0303 ,

        /// <summary>
        /// functionIndex 字段越界，必须在 1-255 之间 
        /// </summary>
        BIT_ERR_FEATURE_ADDR =            0x0501 ,
        /// <summary>
        /// functionIndex 字段为0，不符合预期
        /// </summary>
        BIT_ERR_FEATURE_ZERO =            0x0502 ,
        /// <summary>
        /// 序列号中的功能找不到
        /// </summary>
        BIT_ERR_FEATURE_NOT_FOUND =       0x0503 ,
        /// <summary>
        /// 与预期的功能类型不匹配
        /// </summary>
        BIT_ERR_FEATURE_TYPE_NOT_MATCH =  0x0504 ,
        /// <summary>
        /// 功能类型参数错误
        /// </summary>
        BIT_ERR_FEATURE_TYPE_PARAM =      0x0505 ,

        /// <summary>
        /// 未找到指定的数据
        /// </summary>
        BIT_ERR_DATA_NOT_FOUND =          0x0601 ,
        /// <summary>
        /// 索引大于长度
        /// </summary>
        BIT_ERR_DATA_INDEX_OVER_LENGTH =  0x0602 ,
        /// <summary>
        /// 超过最大size
        /// </summary>
        BIT_ERR_DATA_OVER_MAX_SIZE =      0x0603 ,
        /// <summary>
        /// 超过最大属性个数
        /// </summary>
        BIT_ERR_DATA_OVER_MAX_COUNT =     0x0604 ,

        /// <summary>
        /// License已经过期了
        /// </summary>
        BIT_ERR_SN_LICENSE_EXPIRATION =   0x0701 ,
        /// <summary>
        /// 超过License允许的用户数
        /// </summary>
        BIT_ERR_SN_USER_NUMBER_OVER =     0x0702 ,
        /// <summary>
        /// 超过License允许的容量
        /// </summary>
        BIT_ERR_SN_VOLUME_NUMBER_OVER =   0x0703 ,
        /// <summary>
        /// 超过最大执行次数
        /// </summary>
        BIT_ERR_SN_EXECUTION_COUNTER_OVER = 0x0704 ,
        /// <summary>
        /// 序列号被手动禁用了
        /// </summary>
        BIT_ERR_SN_DISABLED =             0x0705 ,
        /// <summary>
        /// 序列号不存在
        /// </summary>
        BIT_ERR_SN_NOT_FOUND =            0x0706 ,
        /// <summary>
        /// 超过允许的并发数
        /// </summary>
        BIT_ERR_SN_OVER_MAX_SESSION_COUNT = 0x0707 ,
        /// <summary>
        /// 执行的命令超过预期
        /// </summary>
        BIT_ERR_SN_EXECUTE_MORE_COMMAND = 0x0708,
        /// <summary>
        /// 由于频繁的攻击被禁用了 
        /// </summary>
        BIT_ERR_SN_DISABLED_FOR_ATTACK = 0x0709,
        /// <summary>
        /// USB丢失错误
        /// </summary>
        BIT_ERR_MISSING_USB =             0x070D ,
        /// <summary>
        /// 无效的申请码 
        /// </summary>
        BIT_ERR_SN_INVALID_FORMAT =       0x070E ,
        /// <summary>
        /// 模块无权限
        /// </summary>
        BIT_ERR_MODULE_NO_PERMISSION =    0x0710,
        /// <summary>
        /// 模块数量超过
        /// </summary>
        BIT_ERR_MODULE_NUMBER_OVER =      0x0711,
        /// <summary>
        /// 授权不足
        /// </summary>
        BIT_ERROR_CAPACITY_EXHAUSTED =    0x0712,
        /// <summary>
        /// 未使用授权
        /// </summary>
        BIT_ERROR_CAPACITY_NOT_USED =     0x0713,
        /// <summary>
        /// 证书类型不匹配
        /// </summary>
        BIT_ERR_SN_TYPE_NOT_MATCH =       0x0714,

        /// <summary>
        /// Opens the 0x08xx group of offline serial-number codes. The codes are grouped by their
        /// high byte: 0x01xx for client-side errors, 0x02xx for server and login errors, 0x03xx for
        /// commands, 0x05xx for features, 0x06xx for data, 0x07xx for the license itself, 0x08xx
        /// for offline use, and 0x09xx and 0x0Axx for server and user errors.
        /// BIT_ERR_SNISGROUP_BUTNONURL is listed last but its value 0x0126 falls in the 0x01xx
        /// group. Its number, not its position, decides which group it belongs to.
        /// </summary>
        BIT_ERR_OFF_LINE_ERR =            0x0801 ,
        /// <summary>
        /// 当前的序列号是离线序列号
        /// </summary>
        BIT_ERR_OFF_LINE =                0x0802 ,
        /// <summary>
        /// 离线序列号上传次数已到，需重新下载 
        /// </summary>
        BIT_ERR_DOWNLOAD_OVER =           0x0803 ,
        /// <summary>
        /// 离线文件签名失败（和上传的不一致） 
        /// </summary>
        BIT_ERR_SIGNATURE =               0x0804 ,
        /// <summary>
        /// 离线序列号已经存在（不用下载）或离线后重新激活
        /// </summary>
        BIT_ERR_OFF_LINE_EXISTED =        0x0805 ,
        /// <summary>
        /// 离线序列号已经上传，但是需要升级，需重新下载 
        /// </summary>
        BIT_ERR_OFF_LINE_UPDATE_AGAIN =   0x0806 ,
        /// <summary>
        /// 本地时间错误，和服务器时间不在预期范围内
        /// </summary>
        BIT_ERR_WRONG_LOCAL_TIME =        0x0807 ,
        /// <summary>
        /// 没有可升级的， 版本不符合 
        /// </summary>
        BIT_ERR_NO_AVAILABLE_UPDATE =     0x0808 ,
        /// <summary>
        /// 仅提供本地升级（不能从比特服务器上下载文件）
        /// </summary>
        BIT_ERR_LOCAL_SERVICE_UPDATE =    0x0809 ,

        /// <summary>
        /// 产品ID不存在
        /// </summary>
        BIT_ERR_PRODUCT_NOT_FOUND =       0x0901 ,
        /// <summary>
        /// 供应商ID不存在
        /// </summary>
        BIT_ERR_DEVELOPER_NOT_FOUND =     0x0902 ,
        /// <summary>
        /// 无效的机器码
        /// </summary>
        BIT_ERR_INVALID_MID_FROMAT =      0x0903 ,
        /// <summary>
        /// 服务器不支持该命令
        /// </summary>
        BIT_ERR_COMMAND_NOT_SUPPORT =     0x0904 ,
        /// <summary>
        /// 服务器不支持该版本
        /// </summary>
        BIT_ERR_VERSION_NOT_SUPPORT =     0x0905 ,
        /// <summary>
        /// 用户名错误，或密码错误（没有使用）
        /// </summary>
        BIT_ERR_BINDING_INFO_     =       0x0906 ,
        /// <summary>
        /// 数据错误
        /// </summary>
        BIT_ERR_CMD_DATA_LENGTH  =        0x0907 ,
        /// <summary>
        /// 数据表签名错误
        /// </summary>
        BIT_ERR_TABLE_SIGN       =        0x090A ,
        /// <summary>
        /// 服务器签名失败
        /// </summary>
        BIT_ERR_BIT_SERVICER_SIGN =       0x0A01 ,
        /// <summary>
        /// 服务器，分配内存失败
        /// </summary>
        BIT_ERR_BIT_ALLOC_MEMORY =        0x0A02 ,
        /// <summary>
        /// 服务器，数据表错误
        /// </summary>
        BIT_ERR_CONFIG_FILE =             0x0A03 ,
        /// <summary>
        /// 用户，用户名错误
        /// </summary>
        BIT_ERR_INVALID_USER =            0x0A04 ,
        /// <summary>
        /// 用户，原密码错误
        /// </summary>
        BIT_ERR_OLD_PASSWORD_WRONG =      0x0A06 ,
        /// <summary>
        /// 用户，两次输入的密码不匹配
        /// </summary>
        BIT_ERR_PASSWORD_NOT_MATCHED =    0x0A07 ,
        /// <summary>
        /// 上传文件到服务器失败（离线）
        /// </summary>
        BIT_ERR_UPLOAD_FAILURE =          0x0A09 ,
        /// <summary>
        /// 加载扩展模块失败
        /// </summary>
        BIT_ERR_LOAD_EXTENTION =          0x0A11 ,
        /// <summary>
        /// 页面不存在
        /// </summary>
        BIT_ERR_PAGE_NOT_FOUND =          0x0A12 ,
        /// <summary>
        /// 序列号已经存在
        /// </summary>
        BIT_ERR_SN_EXISTED =              0x0A13 ,

        /// <summary>
        /// 错误请求地址：序列号是组织类型，却没有提供URL地址（可能是使用演示版本产品里面提供的序列号，需要在对应的控件产品中提供）
        /// </summary>
        BIT_ERR_SNISGROUP_BUTNONURL    =  0x0126 ,
    }

    /// <summary>
    /// 调用过程中，发现错误需要处理的情况，使用该委托通知调用者
    /// </summary>
    /// <param name="mfeature"></param>
    /// <param name="policy"></param>
    public delegate bool ErrorProcessHandler(MultiFeature mfeature, DisplayPolicy policy);

    /// <summary>
    /// 功能对象
    /// </summary>
    [Serializable]
    public enum Features
    {
        /// <summary>
        /// 默认模块（启动程序列出的模块）
        /// </summary>
        Default = 0,
        /// <summary>
        /// BIM公用
        /// </summary>
        [FeatureDisplayAttribute("星河BIM公用模块")]
        TSCOM = 15,
        /// <summary>
        /// 结构三维建模正式用户版
        /// </summary>
        [FeatureDisplayAttribute("星河")]
        TSRA = 1,
        /// <summary>
        /// 结构三维建模专家版
        /// </summary>
        [FeatureDisplayAttribute("三维结构建模软件")]
        TSRS = 2,
        /// <summary>
        /// 钢筋算量软件
        /// </summary>
        [FeatureDisplayAttribute("钢筋算量软件")]
        FENLABEX = 3,
        /// <summary>
        /// 三维施工图软件
        /// </summary>
        [FeatureDisplayAttribute("结构三维施工图软件")]
        TSPTREVIT = 4,
        /// <summary>
        /// 钢结构三维施工图软件
        /// </summary>
        [FeatureDisplayAttribute("钢结构三维施工图软件")]
        T3PTREVIT = 5,
        /// <summary>
        /// 平台-数据中心
        /// </summary>
        [FeatureDisplayAttribute("数据中心")]
        TSDCP = 6,
        /// <summary>
        /// 楼梯碰撞检查软件
        /// </summary>
        [FeatureDisplayAttribute("楼梯碰撞检查软件")]
        TS3DSC = 7,
        /// <summary>
        /// 管理平台
        /// </summary>
        [FeatureDisplayAttribute("BIM协同管理平台")]
        TS3DCM = 8,
        /// <summary>
        /// 族化管理平台
        /// </summary>
        [FeatureDisplayAttribute("族库管理平台")]
        TSRFA = 9,
        /// <summary>
        /// 单层厂房
        /// </summary>
        [FeatureDisplayAttribute("单层工业厂房")]
        TSCF = 10,
        /// <summary>
        /// 三维钢筋仿真
        /// </summary>
        [FeatureDisplayAttribute("三维钢筋软件")]
        TS3DSR = 11,
        /// <summary>
        /// 设计资源管理系统
        /// </summary>
        [FeatureDisplayAttribute("设计资源管理系统")]
        TSDRM = 12,
        /// <summary>
        /// 打印备份管理
        /// </summary>
        [FeatureDisplayAttribute("打印备份管理系统")]
        TSPBBC = 13,
        /// <summary>
        /// 三维结构模板软件
        /// </summary>
        [FeatureDisplayAttribute("三维结构模板软件")]
        TS3DSF = 14,
    }

    /// <summary>
    /// 功能对象
    /// </summary>
    public enum FeaturesBits
    {
        /// <summary>
        /// 默认模块（显示名取字段名）
        /// </summary>
        [FeatureDisplayAttribute()]
        Default = 0,
        /// <summary>
        /// BIM公用
        /// </summary>
        [FeatureDisplayAttribute("星河BIM公用模块")]
        TSCOM = 15,
        /// <summary>
        /// 结构三维建模正式用户版
        /// </summary>
        [FeatureDisplayAttribute("星河")]
        TSRA = 1,
        /// <summary>
        /// 结构三维建模专家版
        /// </summary>
        [FeatureDisplayAttribute("三维结构建模软件")]
        TSRS = 2,
        /// <summary>
        /// 钢筋算量软件
        /// </summary>
        [FeatureDisplayAttribute("钢筋算量软件")]
        FENLABEX = 3,
        /// <summary>
        /// 三维施工图软件
        /// </summary>
        [FeatureDisplayAttribute("结构三维施工图软件")]
        TSPTREVIT = 4,
        /// <summary>
        /// 钢结构三维施工图软件
        /// </summary>
        [FeatureDisplayAttribute("钢结构三维施工图软件")]
        T3PTREVIT = 5,
        /// <summary>
        /// 平台-数据中心
        /// </summary>
        [FeatureDisplayAttribute("数据中心")]
        TSDCP = 6,
        /// <summary>
        /// 楼梯碰撞检查软件
        /// </summary>
        [FeatureDisplayAttribute("楼梯碰撞检查软件")]
        TS3DSC = 7,
        /// <summary>
        /// 管理平台
        /// </summary>
        [FeatureDisplayAttribute("BIM协同管理平台")]
        TS3DCM = 8,
        /// <summary>
        /// 族化管理平台
        /// </summary>
        [FeatureDisplayAttribute("族库管理平台")]
        TSRFA = 9,
        /// <summary>
        /// 单层厂房
        /// </summary>
        [FeatureDisplayAttribute("单层工业厂房")]
        TSCF = 10,
        /// <summary>
        /// 三维钢筋仿真
        /// </summary>
        [FeatureDisplayAttribute("三维钢筋软件")]
        TS3DSR = 11,
        /// <summary>
        /// 设计资源管理系统
        /// </summary>
        [FeatureDisplayAttribute("设计资源管理系统")]
        TSDRM = 12,
        /// <summary>
        /// 打印备份管理
        /// </summary>
        [FeatureDisplayAttribute("打印备份管理系统")]
        TSPBBC = 13,
        /// <summary>
        /// 三维结构模板软件
        /// </summary>
        [FeatureDisplayAttribute("三维结构模板软件")]
        TS3DSF = 14,
    }

    /// <summary>
    /// session类型
    /// </summary>
    public enum InfoType
    {
        /// <summary>
        /// 授权服务器地址，支持“127.0.0.1”、“127.0.0.1:5555”，“服务器1：127.0.0.1:5555;服务器2：127.0.0.2:5555;”
        /// </summary>
        BIT_LIST_SRV_ADDR = 0x00,
        /// <summary>
        /// 本地授权的信息（在没有识别到授权码时分配给 arraySerialNumber 的控件SN）,主要判断是演示（1）还使用（2）
        /// </summary>
        BIT_LIST_LOCAL_SN_INFO = 0x01,
        /// <summary>
        /// 本地授权的控件功能列表信息
        /// </summary>
        BIT_LIST_LOCAL_SN_FEATURE_INFO = 0x02,
        /// <summary>
        /// 本地授权信息
        /// </summary>
        BIT_LIST_LOCAL_SN_LIC_INFO = 0x03,
    }

    /// <summary>
    /// 登录模式
    /// </summary>
    public enum LoginMode
    {
        /// <summary>
        /// 本地认证（加密锁）
        /// </summary>
        Local = 1,
        /// <summary>
        /// 在线认证（比特系统）
        /// </summary>
        Remote = 2,
        /// <summary>
        /// 自动认证
        /// </summary>
        Auto = 3,
        /// <summary>
        /// 在线认证（缓存）
        /// </summary>
        RemoteCache = 6,
        /// <summary>
        /// 自动认证（缓存）
        /// </summary>
        AutoCache = 7,
        /// <summary>
        /// U盘认证
        /// </summary>
        Usb = 8,
    }

    /// <summary>
    /// Online is 1 and Offline is 2 here. In AhenTypeExtends, OffLine is 1 and OnLine is 2, so
    /// casting one enum to the other swaps online and offline. Convert between them by name, never
    /// by numeric value.
    /// </summary>
    public enum ActiveTypes
    {
        /// <summary>
        /// 联机激活
        /// </summary>
        Online = 1,
        /// <summary>
        /// 离线激活
        /// </summary>
        Offline = 2,
    }


    /// <summary>
    /// 关联操作类型
    /// </summary>
    [Serializable]
    public enum OperateTypes
    {
        /// <summary>
        /// Or操作，任意满足
        /// </summary>
        Or = 1,
        /// <summary>
        /// And操作，全部满足
        /// </summary>
        And = 2,
    }

    /// <summary>
    /// 展示选项
    /// </summary>
    [Serializable]
    [Flags]
    public enum PolicyOptions : int
    {
        /// <summary>
        /// 马上加密
        /// </summary>
        RightAway = 1,
        /// <summary>
        /// 延迟加密
        /// </summary>
        Delay = 2,
        /// <summary>
        /// 计数加密
        /// </summary>
        Counter = 4,
        /// <summary>
        /// 随机加密
        /// </summary>
        Random = 8,
        /// <summary>
        /// 線程加密
        /// </summary>
        Thread = 16
    }

    /// <summary>
    /// 解密结果
    /// </summary>
    [Serializable]
    public enum Results
    {
        /// <summary>
        /// 失败
        /// </summary>
        Failed,
        /// <summary>
        /// 成功
        /// </summary>
        Success,
        /// <summary>
        /// 错误
        /// </summary>
        Error,
    }

    /// <summary>
    /// Session类型
    /// </summary>
    public enum SessionType
    {
        /// <summary>
        /// session对应的激活数据类型伪序列号节点
        /// </summary>
        XML_TYPE_SN_INFO = 0x0003,
        /// <summary>
        /// session对应的激活数据类型功能节点
        /// </summary>
        XML_TYPE_FEATURE_INFO  = 0x0004,
        /// <summary>
        /// 客户端对应的服务器地址
        /// </summary>
        BIT_ADDRESS = 0x0101,
        /// <summary>
        /// 客户端时间
        /// </summary>
        BIT_SYS_TIME = 0x0201,
        /// <summary>
        /// 激活方式
        /// </summary>
        BIT_CONTROL_TYPE = 0x0302,
        /// <summary>
        /// 授权的一共有多少套
        /// </summary>
        BIT_VOL_NUM = 0x0303,
        /// <summary>
        /// 起始时间
        /// </summary>
        BIT_START_DATE = 0x0304,
        /// <summary>
        /// 结束时间
        /// </summary>
        BIT_END_DATE = 0x0305,
        /// <summary>
        /// 有效期（天数）
        /// </summary>
        BIT_EXPIRATION_DAYS = 0x0306,
        /// <summary>
        /// 授权的一共有多少套
        /// </summary>
        BIT_USAGE_NUM = 0x0307,
        /// <summary>
        /// 客户端消耗数量
        /// </summary>
        BIT_CONSUMED_USAGE_NUM = 0x0308,
        /// <summary>
        /// 同时并发数量
        /// </summary>
        BIT_CONCURRENT_NUM = 0x0309,
        /// <summary>
        /// 激活日期
        /// </summary>
        BIT_ACTIVATE_DATE = 0x030A,
        /// <summary>
        /// 授权的一共有多少用户
        /// </summary>
        BIT_USER_LIMIT = 0x030B,
        /// <summary>
        /// 上次和服务器联系的时间
        /// </summary>
        BIT_LAST_REMOTE_ACCESS_DATE = 0x030C,

        /// <summary>
        /// 最大离线分钟数（0表示无限制）
        /// </summary>
        BIT_MAX_OFFLINE_MINUTES = 0x030D,
        /// <summary>
        /// 下次连线时间（0表示无限制）
        /// </summary>
        BIT_NEXT_CONNECT_DATE = 0x030E
    }

    /// <summary>
    /// 服务器返回的监控结果
    /// </summary>
    /// <returns></returns>
    public delegate TResults CheckHandler();



    /// <summary>
    /// 展示选项
    /// </summary>
    [Serializable]
    [Flags]
    public enum ShowOptions : int
    {
        /// <summary>
        /// 显示错误消息
        /// </summary>
        Message = 1,
        /// <summary>
        /// 改变图片数据
        /// </summary>
        ErrorData = 2,
        /// <summary>
        /// 锁定被保护类型让其无法操作
        /// </summary>
        LockData = 4
    }

    #endregion

    /// <summary>
    /// 认证实例
    /// </summary>
    public interface IAuthenProxy : IDisposable
    {
        /// <summary>
        /// 功能
        /// </summary>
        Features Feature { get; }
        /// <summary>
        /// 用户
        /// </summary>
        string SN { get; }
        /// <summary>
        /// 登录
        /// </summary>
        /// <returns></returns>
        bool Login();
        /// <summary>
        /// 注销
        /// </summary>
        /// <returns></returns>
        bool Logout();
        /// <summary>
        /// 获得是否已经注册成功
        /// </summary>
        /// <returns></returns>
        bool IsLogined();
        /// <summary>
        /// 获得序列号是否成功
        /// </summary>
        /// <returns></returns>
        bool IsValid();
        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        string Encrypt(string value);
        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        bool Encrypt(ref string value);
        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        string Decrypt(string value);
        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        bool Decrypt(ref string value);
        /// <summary>
        /// 校验
        /// </summary>
        /// <returns></returns>
        bool Validate();

        /// <summary>
        /// 版本判断
        /// </summary>
        /// <param name="versionInfo"></param>
        /// <returns></returns>
        bool Validate(VersionInfo versionInfo);

        /// <summary>
        /// 是否已经被释放了，一般是被主动调用的方法
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// 指定随机数能不能获取到
        /// </summary>
        /// <returns></returns>
        bool RandomAccess();
    }

    /// <summary>
    /// 实体工厂
    /// </summary>
    public interface IScheduler : IDisposable
    {
        /// <summary>
        /// 对应的功能
        /// </summary>
        Features[] Feature { get; }
        /// <summary>
        /// 是否已经启动
        /// </summary>
        TResults IsStarted { get; }
        /// <summary>
        /// 准备开始
        /// </summary>
        TResults Prepare();
        /// <summary>
        /// 开始
        /// </summary>
        TResults Start();
        /// <summary>
        /// 停止
        /// </summary>
        TResults Stop();
        /// <summary>
        /// 重置工厂
        /// </summary>
        TResults Reset();
        /// <summary>
        /// 校验所有
        /// </summary>
        TResults CheckAll();
        /// <summary>
        /// 校验1
        /// </summary>
        TResults Check1();
        /// <summary>
        /// 校验2
        /// </summary>
        TResults Check2();
        /// <summary>
        /// 校验3
        /// </summary>
        TResults Check3();
        /// <summary>
        /// 校验4
        /// </summary>
        TResults Check4();
        /// <summary>
        /// 校验5
        /// </summary>
        TResults Check5();
        /// <summary>
        /// 校验6
        /// </summary>
        TResults Check6();
        /// <summary>
        /// 有错误发生
        /// </summary>
        void RaiseError(MultiFeature mfeature);
        /// <summary>
        /// 清除错误
        /// </summary>
        void ResetError(MultiFeature mfeature);
    }

    /// <summary>
    /// 版本信息接口
    /// </summary>
    public interface IVersionInfo
    {
        /// <summary>
        /// 主版本
        /// </summary>
        int MajorVersion { get; }
        /// <summary>
        /// 次版本
        /// </summary>
        int MinorVersion { get; }
    }
}
