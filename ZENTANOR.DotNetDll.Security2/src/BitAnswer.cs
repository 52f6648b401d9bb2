/*
 * Wraps the native BitExterner licensing calls in a disposable object that holds one session
 * handle. Login or LoginEx fill that handle, and the feature, data-item and session methods pass
 * it back to the native side. The info, update, revoke, proxy and local-server methods pass the
 * shared applicationData instead of the handle. A nonzero native status is logged and, in most
 * methods, thrown as BitAnswerException; Login2, LogoutEx, SetProxy2 and SetLocalServer2 return it
 * instead. Methods with variable-length output start with a fixed buffer and retry once at a
 * larger size when the native call reports status 260.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace ZENTANOR.DotNetDll.Security2 {
    public sealed class BitAnswer : IDisposable {
        /// <summary>
        /// Status the output methods treat as "buffer too small": they then allocate a buffer of
        /// the size left in len by the first call and repeat the call once; a second 260 or any
        /// other nonzero status is thrown.
        /// </summary>
        private const int BufferOverflowStatus = 260;
        /// <summary>
        /// Static, so every instance hands the same bytes to each native call that takes
        /// application data.
        /// </summary>
        private static  byte[] applicationData = new byte[]
        {
            0x00 /* application data placeholder */
        };
        /// <summary>
        /// One server entry parsed by GetListServerInfo from the server-list XML; all three
        /// properties come from attributes of a server element.
        /// </summary>
        [Serializable]
        public sealed class ServerInfo {
            public string IP { get; set; }
            public uint Port { get; set; }
            public string HostName { get; set; }
            /// <summary>
            /// For example, HostName "a", IP "b" and Port 80 give "a(b):80".
            /// </summary>
            public override string ToString() {
                return this.HostName + "(" + this.IP + "):" + this.Port.ToString();
            }
        }
        /// <summary>
        /// Native session handle, written through ref by Login, Login2 and LoginEx; zero means no
        /// session, which is what Dispose tests. Logout does not reset it; only Dispose sets it
        /// back to zero.
        /// </summary>
        uint handle;


        string m_AuthorizationString;
        /// <summary>
        /// Lazily filled from GetSN; an empty result is not kept, so each read retries GetSN until
        /// a serial is found.
        /// </summary>
        public string AuthorizationString {
            get {
                if (string.IsNullOrEmpty(this.m_AuthorizationString)) {
                    this.m_AuthorizationString = this.GetSN();
                }
                return this.m_AuthorizationString;
            }
        }

        #region private
        /// <summary>
        /// Logs nothing for status 0. Reading AuthorizationString may call into the native
        /// session-info function, and "未知" is logged when no serial can be obtained. Two entries
        /// are written: the method, code and serial, then the code with the BitAnswerException
        /// message.
        /// </summary>
        private void LogStatus(string method, int status) {
            if (status != 0) {
                string an = this.AuthorizationString;
                if (string.IsNullOrEmpty(an))
                    an = "未知";
                SecurityLogger.WriterDelay("BITERRORSTATUS：" + method + " CODE：" + status + " SN：" + an);
                SecurityLogger.WriterDelay("BITERRORCODE：" + status + (new BitAnswerException(status).Message));
            }
        }
        /// <summary>
        /// Same log entry without the serial lookup. GetSessionInfo has to use this one:
        /// AuthorizationString calls GetSN, which calls GetSessionInfo, so a failing GetSessionInfo
        /// that logged through LogStatus would call itself again without end.
        /// </summary>
        private void LogStatus2(string method, int status) {
            if (status != 0) {
                SecurityLogger.WriterDelay("BITERRORSTATUS：" + method + " CODE：" + status);
            }
        }
        #endregion

        #region public

        #region LoginMode matrix
        /// <summary>
        /// Throws on any nonzero status, so a value that is returned is always status 0.
        /// </summary>
        public BitErrorCodes Login(string url, string sn, LoginMode mode) {
            int ret = (int)BitExterner.Bit_Login(url, sn, applicationData, ref handle,(int)mode);
            if (ret != 0) {
                this.LogStatus("Login", ret);
                throw new BitAnswerException(ret);
            }
            return (BitErrorCodes)ret;
        }
        /// <summary>
        /// Same native login as Login, but a failure is only logged and returned; the caller must
        /// check for a nonzero code.
        /// </summary>
        public BitErrorCodes Login2(string url, string sn, LoginMode mode) {
            int ret = (int)BitExterner.Bit_Login(url, sn, applicationData, ref handle, (int)mode);
            if (ret != 0) {
                SecurityLogger.WriterDelay("BitExterner.Bit_Login status != 0");
                this.LogStatus("Login", ret);
            }
            return (BitErrorCodes)ret;
        }
        /// <summary>
        /// Login variant that also passes a feature id and an XML scope string; it throws on
        /// failure in the same way as Login.
        /// </summary>
        public BitErrorCodes LoginEx(string url, string sn,uint featureId, string xmlScope, LoginMode mode) {
            int ret = (int)BitExterner.Bit_LoginEx(url, sn,featureId,xmlScope, applicationData, ref handle, (int)mode);
            if (ret != 0) {
                this.LogStatus("LoginEx", ret);
                throw new BitAnswerException(ret);
            }
            return (BitErrorCodes)ret;
        }
        #endregion

        /// <summary>
        /// Ends the native session; handle keeps its value afterwards, so Dispose will call Logout
        /// again unless handle was reset there.
        /// </summary>
        public BitErrorCodes Logout() {
            int ret = (int)BitExterner.Bit_Logout(handle);
            if (ret != 0) {
                this.LogStatus("Logout", ret);
                throw new BitAnswerException(ret);
            }
            return (BitErrorCodes)ret;
        }
        /// <summary>
        /// Non-throwing logout; LogStatus ignores status 0, so only failures are logged.
        /// </summary>
        public BitErrorCodes LogoutEx() {
            int ret = (int)BitExterner.Bit_Logout(handle);
            this.LogStatus("LogoutEx", ret);
            return (BitErrorCodes)ret;
        }
        /// <summary>
        /// The four parameters go to the native conversion unchanged, and the result is whatever
        /// the call wrote into result.
        /// </summary>
        public uint ConvertFeature(uint featureId, uint para1, uint para2, uint para3, uint para4) {
            uint result = 0;
            int ret = (int)BitExterner.Bit_ConvertFeature(handle, featureId, para1, para2, para3, para4, ref result);
            if (ret != 0) {
                this.LogStatus("ConvertFeature", ret);
                throw new BitAnswerException(ret);
            }
            return result;
        }
        public uint QueryFeature(uint featureId) {
            uint value = 0;
            int ret = (int)BitExterner.Bit_QueryFeature(handle, featureId, ref value);
            if (ret != 0) {
                this.LogStatus("QueryFeature", ret);
                throw new BitAnswerException(ret);
            }
            return value;
        }
        /// <summary>
        /// Checks LockCacheManager first, and a cached value is returned without any native call or
        /// use of the handle. Only a successful native read is added to the cache; a failed read
        /// throws and caches nothing.
        /// </summary>
        public uint ReadFeature(uint featureId) {
            uint? fv = LockCacheManager.ReadFeature(featureId);
            if (fv != null)
                return fv.Value;
            uint value = 0;
            int ret = (int)BitExterner.Bit_ReadFeature(handle, featureId, ref value);
            if (ret != 0) {
                this.LogStatus("ReadFeature", ret);
                throw new BitAnswerException(ret);
            }
            LockCacheManager.CacheFeature(featureId, value);
            return value;
        }
        /// <summary>
        /// Writes go straight to the native call; LockCacheManager is not called here.
        /// </summary>
        public void WriteFeature(uint featureId, uint featureValue) {
            int ret = (int)BitExterner.Bit_WriteFeature(handle, featureId, featureValue);
            if (ret != 0) {
                this.LogStatus("WriteFeature", ret);
                throw new BitAnswerException(ret);
            }
        }

        /// <summary>
        /// The output buffer is the same length as the input. A null plainBuffer fails at .Length
        /// with NullReferenceException, which this catch does not handle; only
        /// AccessViolationException is logged here.
        /// </summary>
        public byte[] EncryptFeature(uint featureId, byte[] plainBuffer) {
            try {
                byte[] resultBuffer = new byte[plainBuffer.Length];
                int ret = (int)BitExterner.Bit_EncryptFeature(handle, featureId, plainBuffer, resultBuffer, (uint)(plainBuffer.Length));
                if (ret != 0) {
                    this.LogStatus("EncryptFeature", ret);
                    throw new BitAnswerException(ret);
                }
                return resultBuffer;
            }
            catch (AccessViolationException x) {
                GC.Collect();

                // The log lists every input byte in decimal, separated by commas: bytes {1, 2,
                // 255} give "PlainBuffer = 1,2,255".
                string argsstr = "FeatureId = {0}, PlainBuffer = {1}";
                string plainstr = string.Empty;
                if (plainBuffer != null) {
                    StringBuilder sb = new StringBuilder();
	                foreach (byte item in plainBuffer) {
                        if (sb.Length > 0)
                            sb.Append(",");
                        sb.Append(item.ToString());
	                }
                    plainstr = sb.ToString();
                }
                else
                    plainstr = "null";
                argsstr =  string.Format(argsstr,featureId,plainstr);
                SecurityLogger.WriterDelay("EncryptFeature = " +x.ToString() + " \n Args ： " + argsstr);
                // After logging, the same exception object is thrown on to the caller.
                throw x;
            }
        }

        /// <summary>
        /// resultBuffer is declared outside the try so the catch can report its length; it is still
        /// null there if the failure came before or during its allocation.
        /// </summary>
        public byte[] DecryptFeature(uint featureId, byte[] cipherBuffer) {
            byte[] resultBuffer = null;
            try {
                resultBuffer = new byte[cipherBuffer.Length];
                int ret = (int)BitExterner.Bit_DecryptFeature(handle, featureId, cipherBuffer, resultBuffer, (uint)(cipherBuffer.Length));
                if (ret != 0) {
                    this.LogStatus("DecryptFeature", ret);
                    throw new BitAnswerException(ret);
                }
                return resultBuffer;
            }
            catch (AccessViolationException x) {
                GC.Collect();

                string argsstr = "FeatureId = {0}, CipherBuffer = {1},plainBuffer = {2}";
                string cipherstr = string.Empty;
                if (cipherBuffer != null) {
                    StringBuilder sb = new StringBuilder();
                    foreach (byte item in cipherBuffer) {
                        if (sb.Length > 0)
                            sb.Append(",");
                        sb.Append(item.ToString());
                    }
                    cipherstr = sb.ToString();
                }
                else
                    cipherstr = "null";

                // Only the length of the output buffer is logged, not its contents.
                string plainstr = string.Empty;
                if (resultBuffer != null)
                    plainstr = "Length:" + resultBuffer.Length;
                else
                    plainstr = "null";

                argsstr = string.Format(argsstr, featureId, cipherstr, plainstr);
                SecurityLogger.WriterDelay("DecryptFeature = " + x.ToString() + " \n Args ： " + argsstr);

                throw x;
            }
        }
        /// <summary>
        /// Returns the value the native release call wrote back; a nonzero status throws.
        /// </summary>
        public uint ReleaseFeature(uint featureId) {
            uint value = 0;
            int ret = (int)BitExterner.Bit_ReleaseFeature(handle, featureId, ref value);
            if (ret != 0) {
                this.LogStatus("ReleaseFeature", ret);
                throw new BitAnswerException(ret);
            }
            return value;
        }

        public uint GetDataItemNum() {
            uint num = 0;
            int ret = (int)BitExterner.Bit_GetDataItemNum(handle, ref num);
            if (ret != 0) {
                this.LogStatus("GetDataItemNum", ret);
                throw new BitAnswerException(ret);
            }
            return num;
        }
        /// <summary>
        /// Uses a fixed 129-byte buffer with no retry on status 260. All 129 bytes are decoded as
        /// GBK and the len written back is not used, so bytes the native call left as zero come out
        /// as '\0' characters.
        /// </summary>
        public string GetDataItemName(uint index) {
            uint len = 129;
            byte[] stemp = new byte[len];
            int ret = (int)BitExterner.Bit_GetDataItemName(handle, index, stemp, ref len);
            if (ret != 0)
            {
                this.LogStatus("GetDataItemName", ret);
                throw new BitAnswerException(ret);
            }

            return Encoding.GetEncoding("gbk").GetString(stemp);
        }
        /// <summary>
        /// Uses a fixed 1024-byte buffer with no retry on status 260. Exactly the len bytes
        /// reported back are copied out: if len comes back as 16, a 16-byte array is returned.
        /// </summary>
        public byte[] GetDataItem(string dataItemName) {
            uint len = 1024;
            byte[] stemp = new byte[len];
            int ret = (int)BitExterner.Bit_GetDataItem(handle, dataItemName, stemp, ref len);
            if (ret != 0) {
                this.LogStatus("GetDataItem", ret);
                throw new BitAnswerException(ret);
            }
            byte[] reslut = new byte[len];
            Array.Copy(stemp, reslut, len);
            return reslut;
        }
        /// <summary>
        /// The length sent to the native call is taken from the array itself; a null value throws
        /// NullReferenceException before the call.
        /// </summary>
        public void SetDataItem(string dataItemName, byte[] dataItemValue) {
            int ret = (int)BitExterner.Bit_SetDataItem(handle, dataItemName, dataItemValue, (uint)(dataItemValue.Length));
            if (ret != 0) {
                this.LogStatus("SetDataItem", ret);
                throw new BitAnswerException(ret);
            }
        }
        public void RemoveDataItem(string dataItemName) {
            int ret = (int)BitExterner.Bit_RemoveDataItem(handle, dataItemName);
            if (ret != 0) {
                this.LogStatus("RemoveDataItem", ret);
                throw new BitAnswerException(ret);

            }
        }
        /// <summary>
        /// Starts with a 10 KB buffer. It logs through LogStatus2 to avoid the recursion through
        /// AuthorizationString, and every '\0' is removed from the UTF-8 text.
        /// </summary>
        public string GetSessionInfo(SessionType type) {
            uint len = 10 * 1024;
            byte[] docTemp = new byte[len];
            int ret = (int)BitExterner.Bit_GetSessionInfo(handle, (uint)type, docTemp, ref len);
            if (ret == BufferOverflowStatus) {
                docTemp = new byte[len];
                ret = (int)BitExterner.Bit_GetSessionInfo(handle, (uint)type, docTemp, ref  len);
            }
            if (ret != 0) {
                this.LogStatus2("GetSessionInfo", ret);
                throw new BitAnswerException(ret);
            }
            return Encoding.UTF8.GetString(docTemp).Replace("\0", "");
        }
        /// <summary>
        /// Swallows every exception, including native failures from GetSessionInfo, and returns
        /// null on failure or when the text is blank.
        /// </summary>
        public AuthInfoObject GetSessionInfoEx() {
            try {
                string info = this.GetSessionInfo(SessionType.XML_TYPE_SN_INFO);
                if (info != null && info.Trim().Length > 0) {
                    AuthInfoObject aio = new AuthInfoObject(info.Trim());
                    return aio;
                }
            }
            catch {
            }
            return null;
        }
        /// <summary>
        /// Reads the "sn" node of the session XML and returns an empty string when there is no
        /// session info or anything throws.
        /// </summary>
        public string GetSN() {
            try {
                AuthInfoObject aio = this.GetSessionInfoEx();
                if (aio != null)
                    return aio.GetNodeValue("sn");
            }
            catch {
            }
            return string.Empty;
        }
        /// <summary>
        /// Takes a serial string and applicationData instead of the session handle. NUL, CR and LF
        /// characters are all removed from the decoded text.
        /// </summary>
        public string GetInfo(string sn, InfoType type) {
            uint len = 10 * 1024;
            byte[] docTemp = new byte[len];
            int ret = (int)BitExterner.Bit_GetInfo(sn, applicationData, (uint)type, docTemp, ref len);
            if (ret == BufferOverflowStatus) {
                docTemp = new byte[len];
                ret = (int)BitExterner.Bit_GetInfo(sn, applicationData, (uint)type, docTemp, ref len);
            }
            if (ret != 0) {
                this.LogStatus("GetInfo", ret);
                throw new BitAnswerException(ret);
            }
            string s2 = Encoding.UTF8.GetString(docTemp);
            s2 = s2.Replace("\0", string.Empty).Replace("\n", string.Empty).Replace("\r", string.Empty);
            return s2;
        }
        /// <summary>
        /// Starts with 512 bytes and retries once at the reported size on status 260.
        /// </summary>
        public string GetProductPath() {
            uint len = 512;
            byte[] docTemp = new byte[len];
            int ret = (int)BitExterner.Bit_GetProductPath(applicationData, docTemp, ref len);
            if (ret == BufferOverflowStatus) {
                docTemp = new byte[len];
                ret = (int)BitExterner.Bit_GetProductPath(applicationData, docTemp, ref len);
            }
            if (ret != 0) {
                this.LogStatus("GetProductPath", ret);
                throw new BitAnswerException(ret);
            }
            string s2 = Encoding.UTF8.GetString(docTemp);
            s2 = s2.Replace("\0", string.Empty).Replace("\n", string.Empty).Replace("\r", string.Empty);
            return s2;
        }
        /// <summary>
        /// The whole XML is lower-cased before parsing so that the lower-case element and attribute
        /// names match, which also lower-cases hostnames in the result. Every server element needs
        /// ip, port and hostname attributes. A missing attribute, a port that is not a number, or
        /// any native or XML error makes the method return null; a document with no server elements
        /// gives an empty array.
        /// </summary>
        public ServerInfo[] GetListServerInfo(string sn) {
            try {
                string xml = this.GetInfo(sn, InfoType.BIT_LIST_SRV_ADDR);
                xml = xml.ToLower();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNodeList xnl = doc.SelectNodes("serverinfo");
                List<ServerInfo> listServerInfo = new List<ServerInfo>();
                foreach (XmlNode nxl1 in xnl) {
                    XmlNodeList xnl2 = nxl1.SelectNodes("server");
                    foreach (XmlNode nxl2 in xnl2) {
                        ServerInfo si = new ServerInfo();
                        si.IP = nxl2.Attributes["ip"].Value.Trim();
                        si.Port = Convert.ToUInt32(nxl2.Attributes["port"].Value.Trim());
                        si.HostName = nxl2.Attributes["hostname"].Value.Trim();
                        listServerInfo.Add(si);
                    }
                }
                return listServerInfo.ToArray();
            }
            catch {
                return null;
            }
        }
        /// <summary>
        /// Throws on any nonzero status without logging it.
        /// </summary>
        public void UpdateOnline(string url, string sn) {
            int ret = (int)BitExterner.Bit_UpdateOnline(url, sn, applicationData);
            if (ret != 0) {
                throw new BitAnswerException(ret);
            }
        }
        /// <summary>
        /// Starts with a 2 MB buffer, retries once on status 260, and strips '\0' from the text.
        /// </summary>
        public string GetRequestInfo(string sn, BindingType bindingType) {
            uint len = 2 * 1024 * 1024;
            byte[] docTemp = new byte[len];
            int ret = (int)BitExterner.Bit_GetRequestInfo(sn, applicationData, (uint)bindingType, docTemp, ref len);
            if (ret == BufferOverflowStatus) {
                docTemp = new byte[len];
                ret = (int)BitExterner.Bit_GetRequestInfo(sn, applicationData, (uint)bindingType, docTemp, ref len);
            }
            if (ret != 0) {
                this.LogStatus("GetRequestInfo", ret);
                throw new BitAnswerException(ret);
            }
            return Encoding.UTF8.GetString(docTemp).Replace("\0", "");
        }
        /// <summary>
        /// Unlike GetRequestInfo, the '\0' characters are not removed here, so unused buffer bytes
        /// stay at the end of the string; the same holds for ApplyUpdateInfo and Revoke.
        /// </summary>
        public string GetUpdateInfo(string url, string sn, string requestInfo) {
            uint len = 1000 * 1024;
            byte[] docTemp = new byte[len];
            int ret = (int)BitExterner.Bit_GetUpdateInfo(url, sn, applicationData, requestInfo, docTemp, ref len);
            if (ret == BufferOverflowStatus) {
                docTemp = new byte[len];
                ret = (int)BitExterner.Bit_GetUpdateInfo(url, sn, applicationData, requestInfo, docTemp, ref len);
            }
            if (ret != 0) {
                this.LogStatus("GetUpdateInfo", ret);
                throw new BitAnswerException(ret);
            }
            return Encoding.UTF8.GetString(docTemp);
        }
        public string ApplyUpdateInfo(string updateInfo) {
            uint len = 2 * 1024 * 1024;
            byte[] docTemp = new byte[len];
            int ret = (int)BitExterner.Bit_ApplyUpdateInfo(applicationData, updateInfo, docTemp, ref len);
            if (ret == BufferOverflowStatus) {
                docTemp = new byte[len];
                ret = (int)BitExterner.Bit_ApplyUpdateInfo(applicationData, updateInfo, docTemp, ref len);
            }
            if (ret != 0) {
                this.LogStatus("ApplyUpdateInfo", ret);
                throw new BitAnswerException(ret);
            }
            return Encoding.UTF8.GetString(docTemp);
        }
        public void SetDbPath(string path) {
            int ret = (int)BitExterner.Bit_SetDbPath(path);
            if (ret != 0) {
                this.LogStatus("SetDbPath", ret);
                throw new BitAnswerException(ret);
            }
        }
        public string Revoke(string url, string sn) {
            uint len = 10 * 1024;
            byte[] docTemp = new byte[len];
            int ret = (int)BitExterner.Bit_Revoke(url, sn, applicationData,docTemp,ref len);
            if (ret == BufferOverflowStatus) {
                docTemp = new byte[len];
                ret = (int)BitExterner.Bit_Revoke(url, sn, applicationData, docTemp, ref len);
            }
            if (ret != 0) {
                this.LogStatus("Revoke", ret);
                throw new BitAnswerException(ret);
            }
            return Encoding.UTF8.GetString(docTemp);
        }
        /// <summary>
        /// Calls the same native revoke with a null output buffer and does not retry on status 260;
        /// any nonzero status is logged and thrown.
        /// </summary>
        public void RevokeOnline(string url, string sn) {
            uint len = 10 * 1024;
            int ret = (int)BitExterner.Bit_Revoke(url, sn, applicationData, null, ref len);
            if (ret != 0) {
                this.LogStatus("RevokeOnline", ret);
                throw new BitAnswerException(ret);
            }
        }
        public void SetProxy(string host, uint port, string userId, string password) {
            int ret = (int)BitExterner.Bit_SetProxy(applicationData, host, port, userId, password);
            if (ret != 0) {
                this.LogStatus("SetProxy", ret);
                throw new BitAnswerException(ret);
            }
        }
        /// <summary>
        /// Same native call as SetProxy, but a failure is only logged and returned as a code.
        /// </summary>
        public BitErrorCodes SetProxy2(string host, uint port, string userId, string password)
        {
            int ret = (int)BitExterner.Bit_SetProxy(applicationData, host, port, userId, password);
            if (ret != 0)
            {
                this.LogStatus("SetProxy2", ret);
            }
            return (BitErrorCodes) ret;
        }

        public void SetLocalServer(string host, uint port, uint timeoutSeconds) {
            int ret = (int)BitExterner.Bit_SetLocalServer(applicationData, host, port, timeoutSeconds);
            if (ret != 0) {
                this.LogStatus("SetLocalServer", ret);
                throw new BitAnswerException(ret);
            }
        }

        /// <summary>
        /// Returns false instead of throwing; failures are logged under the name "SetLocalServer",
        /// the same as the throwing variant.
        /// </summary>
        public bool SetLocalServer2(string host, uint port, uint timeoutSeconds)
        {
            int ret = (int)BitExterner.Bit_SetLocalServer(applicationData, host, port, timeoutSeconds);
            if (ret != 0)
            {
                this.LogStatus("SetLocalServer", ret);
                return false;
            }
            return true;
        }
        #endregion

        #region static

        /// <summary>
        /// Maps by member name, so FeaturesBits must have a member with the same name as the
        /// Features value. Otherwise Enum.Parse throws, and a value with no name makes GetName
        /// return null, which Parse rejects.
        /// </summary>
        public static FeaturesBits GetFeaturesBit(Features feature) {
            string bitName = Enum.GetName(typeof(Features), feature);
            return (FeaturesBits)Enum.Parse(typeof(FeaturesBits), bitName);
        }

        /// <summary>
        /// Reverse of GetFeaturesBit, with the same rule that the names must match.
        /// </summary>
        public static Features GetFeatures(FeaturesBits featureBit)
        {
            string featureName = Enum.GetName(typeof(FeaturesBits), featureBit);
            return (Features)Enum.Parse(typeof(Features), featureName);
        }
        #endregion

    

        #region IDisposable 成员

        /// <summary>
        /// Logs out only when a session handle is set, and swallows any failure. If Logout throws,
        /// handle stays nonzero, so a later Dispose tries again.
        /// </summary>
        public void Dispose() {
            try {
                if (handle != 0) {
                    this.Logout();
                    handle = 0;
                }
            }
            catch {
            }
        }

        #endregion
    }

}
