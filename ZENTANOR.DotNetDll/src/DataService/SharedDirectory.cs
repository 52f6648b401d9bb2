/*
 * Manages Windows file shares through WMI: it creates a share for a directory, removes shares by
 * path or share name, and lists accounts and NTFS access rules. Share names are always derived
 * from the directory path by GetSharedName, so creating, granting and removing for one path all
 * resolve to the same share. CreateShareFolder creates the share first and then calls
 * SetShareFolderPermissionFull, which goes through SetShareFolderPermission. That method reads the
 * share's security descriptor, replaces or appends one ACE in its DACL, and writes the descriptor
 * back. Most public methods report failure as a message string instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Security.AccessControl;
using System.Security.Principal;

namespace ZENTANOR.DotNetDll.DataService
{
    public class SharedDirectory
    {
        /// <summary>
        /// 创建共享目录，并赋目录权限(相当于 安全-编辑-添加 )
        /// </summary>
        /// <param name="strDirectoryPath">需要共享的目录</param>
        /// <param name="strDomain">域用户的域名</param>
        /// <param name="accounts">域用户 或 本机用户的用户名</param>
        public static string[] CreateShareFolder(string strDirectoryPath, string strDomain, params string[] accounts)
        {
            // Any exception, including the one thrown for a failed Everyone grant, ends up as the
            // first element of the returned array.
            try
            {
                if (!Directory.Exists(strDirectoryPath))
                {
                    Directory.CreateDirectory(strDirectoryPath);
                }
                // The name drops the drive colon and backslashes. For example, D:\Data\Share gives
                // XT_DDataShare.
                string strName = GetSharedName(strDirectoryPath);

                ManagementClass mc = new ManagementClass("win32_share");
                // Win32_Share.Create takes its arguments through this parameter object; the
                // properties below fill it.
                ManagementBaseObject inPar = mc.GetMethodParameters("Create");
                //共享路径
                inPar["Path"] = strDirectoryPath;
                //共享名
                inPar["Name"] = strName;
                //共享类型
                inPar["Type"] = ShareResTypes.DiskDrive;
                //允许的同时访问数量
                inPar["MaximumAllowed"] = null;
                //共享描述
                inPar["Description"] = null;
                inPar["Password"] = null;
                inPar["Access"] = null;

                ManagementBaseObject outPar = mc.InvokeMethod("Create", inPar, null);
                // Create reports failure through ReturnValue rather than an exception, so the code
                // is mapped to a message below.
                UInt32 ret = (UInt32)outPar.Properties["ReturnValue"].Value;
                string strError = string.Empty;
                // Codes outside the listed cases fall to default and leave the message empty, so
                // they count as success.
                switch (ret)
                {
                    case 0:
                        strError = string.Empty;
                        break;
                    case 2:
                        strError = "无权访问";
                        break;
                    case 8:
                        strError = "未知失败";
                        break;
                    case 9:
                        strError = "非法的共享名";
                        break;
                    case 10:
                        strError = "非法的层次";
                        break;
                    case 21:
                        strError = "非法的参数";
                        break;
                    case 22:
                        strError = "重复共享";
                        break;
                    case 23:
                        strError = "重定向路径";
                        break;
                    case 24:
                        strError = "未知的目录";
                        break;
                    case 25:
                        strError = "网络名不存在";
                        break;
                    default:
                        break;
                }

                //无论是 域用户  或  本机用户 ，都支持这样的设置
                if (accounts != null && accounts.Length > 0)
                {
                    // An error from a per-account grant is reported to the caller; the other
                    // accounts are still granted.
                    foreach (string account in accounts)
                    {
                        string err = SetShareFolderPermissionFull(strDirectoryPath, strDomain, account, false);
                        // Only the first error is kept, and only when Create itself reported none;
                        // later account errors are dropped.
                        if (err != null && err.Length > 0 && strError.Length == 0)
                        {
                            strError = err;
                        }
                    }
                }
                else
                {
                    // With no accounts given, Everyone gets full control. A null domain makes
                    // IsUserExists look the name up through the WMI account query.
                    string err = SetShareFolderPermissionFull(strDirectoryPath, null, "Everyone", false);
                    if (err != null && err.Length > 0)
                    {
                        throw new Exception(err);
                    }
                }
                return new string[] { strError, "" };
            }
            catch (Exception e)
            {
                return new string[] { e.Message, "" };
            }
        }

        /// <summary>
        /// 删除共享目录-指定目录
        /// </summary>
        /// <param name="strDirectoryPath">删除共享目录的路径</param>
        public static string RemoveShareFolder(string strDirectoryPath)
        {
            // Share names are derived and not looked up, so this only finds shares made with the
            // same naming rule.
            string strName = GetSharedName(strDirectoryPath);
            return RemoveShareFolderByName(strName);
        }

        /// <summary>
        /// 删除共享目录-指定共享名称
        /// </summary>
        /// <param name="strSharedName">删除共享目录的共享名</param>
        public static string RemoveShareFolderByName(string strSharedName)
        {
            try
            {
                // Every share is enumerated and compared in code instead of filtered in the query.
                // The name comparison is exact and case-sensitive.
                ObjectQuery oq = new ObjectQuery("Select * from Win32_Share");
                ManagementObjectSearcher mos = new ManagementObjectSearcher(oq);
                ManagementObjectCollection moc = mos.Get();
                foreach (ManagementObject mo in moc)
                {
                    object objSharedName = mo.GetPropertyValue("Name");
                    if (objSharedName != null && objSharedName.ToString() == strSharedName)
                    {
                        // Every share whose name matches is deleted. If none match, the method
                        // still returns an empty string.
                        mo.InvokeMethod("Delete", null, null);
                    }
                }

                return string.Empty;

            }
            catch (ManagementException e)
            {
                return e.Message;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// 获得域中的用户名列表
        /// </summary>
        public static string[] GetDomainAccounts()
        {
            try
            {
                ObjectQuery oq = new ObjectQuery("Select * from Win32_Account");
                ManagementObjectSearcher mos = new ManagementObjectSearcher(oq);
                ManagementObjectCollection moc = mos.Get();
                List<string> lstAccount = new List<string>();
                foreach (ManagementObject mo in moc)
                {
                    //Win32_Account．用户域的用户名
                    object objValue = mo.GetPropertyValue("Name");
                    if (objValue != null && objValue.ToString().Length > 0)
                    {
                        lstAccount.Add(objValue.ToString());
                    }
                }
                return lstAccount.ToArray();

            }
            catch (Exception e)
            {
                // On failure the array has a single element starting with "ERROR:", so callers
                // must check the first element before treating entries as names.
                return new string[] { "ERROR:" + e.Message };
            }
        }

        /// <summary>
        /// Reads the directory's NTFS access rules, not the share permissions, and returns four
        /// strings per rule: account, rights, type and a blank separator. For example, two rules
        /// give eight strings. Returns null on any failure, including a missing directory.
        /// </summary>
        public static string[] GetDirectorySecurityInfos(string fileName)
        {
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(fileName);
                DirectorySecurity dSecurity = dInfo.GetAccessControl(AccessControlSections.Access);
                // Both explicit and inherited rules are included, and identities are translated to
                // account names instead of SIDs.
                AuthorizationRuleCollection acl = dSecurity.GetAccessRules(true, true, typeof(NTAccount));
                //遍历权限列表
                List<string> lstStrings = new List<string>();
                foreach (FileSystemAccessRule ace in acl)
                {
                    lstStrings.Add("Account：" + ace.IdentityReference.Value);
                    lstStrings.Add("FileSystemRights：" + ace.FileSystemRights);
                    lstStrings.Add("AccessControlType：" + ace.AccessControlType);
                    lstStrings.Add("");
                }

                return lstStrings.ToArray();
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// 设置共享目录的完全控制权限
        /// </summary>
        public static string SetShareFolderPermissionFull(string strDirectoryPath, string strUserDomain, string strUserName, bool deny)
        {
            // The combined mask is applied as one ACE; deny turns the same mask into a deny entry
            // instead of an allow entry.
            AccessMasks accessMask = AccessMasks.FileReadData | AccessMasks.FileWriteData |
                AccessMasks.FileAppendData | AccessMasks.FileReadEA | AccessMasks.FileWriteEA |
                AccessMasks.FileExecute | AccessMasks.FileDeleteChild | AccessMasks.FileReadAttributes |
                AccessMasks.FileWriteAttributes | AccessMasks.Delete | AccessMasks.ReadControl |
                AccessMasks.WriteDac | AccessMasks.WriteOwner | AccessMasks.Synchronize;

            return SetShareFolderPermission(strDirectoryPath, strUserDomain, strUserName, accessMask, deny);
        }


        /// <summary>
        /// 给指定文件的共享目录添加权限
        /// </summary>
        /// <param name="deny">True：拒绝，False：允许</param>
        public static string SetShareFolderPermission(string strDirectoryPath, string strUserDomain, string strUserName, AccessMasks accessMask, bool deny)
        {
            string strError = "";
            if (!IsUserExists(strUserDomain, strUserName))
            {
                strError = string.Format("用于[{0}]不存在", strUserName);
                return strError;
            }

            //获得共享目录的名称
            string strSharedName = GetSharedName(strDirectoryPath);

            //获取共享安全设置(LogicalShareSecuritySettingObject)
            ManagementObject oTargetObject = null;
            // The share name is escaped because it is placed inside a quoted WQL literal.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_LogicalShareSecuritySetting where Name = '" + EscapeWql(strSharedName) + "'");
            ManagementObjectCollection queryCollection = searcher.Get();
            if (queryCollection.Count > 0)
            {
                // Only the first matching setting is used.
                foreach (ManagementObject objItem in queryCollection)
                {
                    oTargetObject = objItem;
                    break;
                }
            }
            if (oTargetObject == null)
            {
                strError = string.Format("无法获取共享目录[{0}]的共享安全设置！", strSharedName);
                return strError;
            }

            //（安全描述符 SecurityDescriptorObject ）管理对象
            ManagementBaseObject SecurityDescriptorObjectGetMethodResult = oTargetObject.InvokeMethod("GetSecurityDescriptor", null, null);
            if (SecurityDescriptorObjectGetMethodResult == null)
            {
                strError = string.Format("无法获取共享目录[{0}]的安全描述符(SecurityDescriptorObject)", strSharedName);
                return strError;
            }
            // GetSecurityDescriptor reports failure through ReturnValue, and only 0 is accepted.
            if ((uint)SecurityDescriptorObjectGetMethodResult.Properties["ReturnValue"].Value != 0)
            {
                strError = string.Format("共享目录[{0}]的安全描述符(SecurityDescriptorObject)的返回值错误！", strSharedName);
                return strError;
            }
            ManagementBaseObject SecurityDescriptorObjectAttributes = SecurityDescriptorObjectGetMethodResult.Properties["Descriptor"].Value as ManagementBaseObject;
            ManagementBaseObject[] DACL = SecurityDescriptorObjectAttributes.Properties["DACL"].Value as ManagementBaseObject[];
            ManagementObject userAccount = GetUserAccountObject(strUserDomain, strUserName);

            //域权限设置
            int updateIndex = 0;
            if (DACL != null && DACL.Length > 0)
            {
                bool isexists = false;                              //默认不存在
                for (int i = 0; i < DACL.Length; i++)
                {
                    ManagementBaseObject objAce = DACL[i];
                    ManagementBaseObject objTrustee = objAce.Properties["Trustee"].Value as ManagementBaseObject;
                    string strTmp = objTrustee.Properties["Domain"].Value as string;
                    string strUserNamer = objTrustee.Properties["Name"].Value as string;
                    strTmp = strTmp == null ? string.Empty : strTmp;
                    string currentUserDomain = (strUserDomain == null ? string.Empty : strUserDomain);
                    // Trustee matching ignores case, and a null domain on either side counts as
                    // empty. For example, a null domain with user Bob matches a trustee with no
                    // domain and name BOB.
                    if (currentUserDomain.ToLower() == strTmp.ToLower() && strUserName.ToLower() == strUserNamer.ToLower())
                    {
                        isexists = true;
                        updateIndex = i;
                        break;
                    }
                }

                if (!isexists)
                {
                    // With three entries and no match, updateIndex becomes 3 and the array grows
                    // to four, so the new entry is appended after the existing ones.
                    updateIndex = DACL.Length;
                    Array.Resize(ref DACL, DACL.Length + 1);
                }
            }
            else
            {
                DACL = new ManagementBaseObject[1];
            }
            // The account's SID string is used to load Win32_SID, which supplies the binary form
            // and length the trustee needs.
            ManagementObject oSecurityIdentifierObjectOfUser = new ManagementObject(string.Format("Win32_SID.SID='{0}'", (string)userAccount.Properties["SID"].Value));
            oSecurityIdentifierObjectOfUser.Get();
            ManagementObject oTrusteeObjectOfUser = CreateTrustee(strUserDomain, strUserName, oSecurityIdentifierObjectOfUser);
            ManagementObject oAccessControlEntryObject = CreateAccessControlEntry(oTrusteeObjectOfUser, accessMask, deny);
            DACL[updateIndex] = oAccessControlEntryObject;
            // The modified DACL is written into the descriptor that was read, so its other parts
            // are sent back unchanged.
            SecurityDescriptorObjectAttributes.Properties["DACL"].Value = DACL;

            ManagementBaseObject inParams = oTargetObject.GetMethodParameters("SetSecurityDescriptor");
            inParams["Descriptor"] = SecurityDescriptorObjectAttributes;
            oTargetObject.InvokeMethod("SetSecurityDescriptor", inParams, null);

            strError = string.Empty;
            return strError;
        }

        /// <summary>
        /// 去掉共享目录的权限
        /// </summary>
        public static string RemoveShareFolderACEntry(string strDirectoryPath, string strUserDomain, string strUserName)
        {
            string strError = "";
            if (!IsUserExists(strUserDomain, strUserName))
            {
                strError = string.Format("用于[{0}]不存在", strUserName);
                return strError;
            }

            //获得共享目录的名称
            string strSharedName = GetSharedName(strDirectoryPath);

            //获取共享安全设置(LogicalShareSecuritySettingObject)
            ManagementObject oTargetObject = null;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_LogicalShareSecuritySetting where Name = '" + EscapeWql(strSharedName) + "'");
            ManagementObjectCollection queryCollection = searcher.Get();
            if (queryCollection.Count > 0)
            {
                foreach (ManagementObject objItem in queryCollection)
                {
                    oTargetObject = objItem;
                    break;
                }
            }
            if (oTargetObject == null)
            {
                strError = string.Format("无法获取共享目录[{0}]的共享安全设置！", strSharedName);
                return strError;
            }

            //（安全描述符 SecurityDescriptorObject ）管理对象
            ManagementBaseObject SecurityDescriptorObjectGetMethodResult = oTargetObject.InvokeMethod("GetSecurityDescriptor", null, null);
            if (SecurityDescriptorObjectGetMethodResult == null)
            {
                strError = string.Format("无法获取共享目录[{0}]的安全描述符(SecurityDescriptorObject)", strSharedName);
                return strError;
            }
            if ((uint)SecurityDescriptorObjectGetMethodResult.Properties["ReturnValue"].Value != 0)
            {
                strError = string.Format("共享目录[{0}]的安全描述符(SecurityDescriptorObject)的返回值错误！", strSharedName);
                return strError;
            }
            ManagementBaseObject SecurityDescriptorObjectAttributes = SecurityDescriptorObjectGetMethodResult.Properties["Descriptor"].Value as ManagementBaseObject;
            ManagementBaseObject[] DACL = SecurityDescriptorObjectAttributes.Properties["DACL"].Value as ManagementBaseObject[];
            GetUserAccountObject(strUserDomain, strUserName);

            if (DACL != null && DACL.Length > 0)
            {
                List<ManagementBaseObject> updated = new List<ManagementBaseObject>();
                for (int i = 0; i < DACL.Length; i++)
                {
                    ManagementBaseObject objAce = DACL[i];
                    ManagementBaseObject objTrustee = objAce.Properties["Trustee"].Value as ManagementBaseObject;
                    string strTmp = objTrustee.Properties["Domain"].Value as string;
                    string strUserNamer = objTrustee.Properties["Name"].Value as string;
                    strTmp = strTmp == null ? string.Empty : strTmp;
                    string currentUserDomain = (strUserDomain == null ? string.Empty : strUserDomain);
                    // Kept entries are those whose domain or name differs from the user, using the
                    // same case-insensitive match and null-domain handling as the grant path.
                    if (!(currentUserDomain.ToLower() == strTmp.ToLower() && strUserName.ToLower() == strUserNamer.ToLower()))
                    {
                        updated.Add(objAce);
                    }
                }
                DACL = updated.ToArray();
            }
            // When the DACL was null or empty it is written back as it was read.
            SecurityDescriptorObjectAttributes.Properties["DACL"].Value = DACL;

            ManagementBaseObject inParams = oTargetObject.GetMethodParameters("SetSecurityDescriptor");
            inParams["Descriptor"] = SecurityDescriptorObjectAttributes;
            oTargetObject.InvokeMethod("SetSecurityDescriptor", inParams, null);

            strError = string.Empty;
            return strError;
        }

        /// <summary>
        /// Returns the first Win32_Account matching the name, and the domain too when one is given,
        /// or null when none match.
        /// </summary>
        private static ManagementObject GetUserAccountObject(string domain, string alias)
        {
            ManagementObject userAccount = null;
            string strAccount = string.Empty;
            if (string.IsNullOrEmpty(domain))
            {
                // A null alias stays null after escaping, and string.Format renders it as empty,
                // so the query then looks for an empty name.
                strAccount = string.Format("select * from Win32_Account where Name = '{0}' ", EscapeWql(alias));
            }
            else
            {
                strAccount = string.Format("select * from Win32_Account where Name = '{0}' and Domain='{1}'", EscapeWql(alias), EscapeWql(domain));
            }

            ManagementObjectSearcher searcher = new ManagementObjectSearcher(strAccount);

            ManagementObjectCollection queryCollection = searcher.Get();
            if (queryCollection.Count > 0)
            {
                foreach (ManagementObject objItem in queryCollection)
                {
                    userAccount = objItem;
                    break;
                }
            }
            return userAccount;
        }

        /// <summary>
        /// Makes a value usable inside a single-quoted WQL string. Backslashes are doubled first so
        /// that the backslash added before a quote is not doubled as well. For example, a'b\c
        /// becomes a\'b\\c.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// 创建对象 Win32_Trustee
        /// </summary>
        private static ManagementObject CreateTrustee(string domain, string userName, ManagementObject securityIdentifierOfUser)
        {
            // Builds an in-memory Win32_Trustee that is used only inside the ACE passed to
            // SetSecurityDescriptor.
            ManagementClass oTrusteeClass = new ManagementClass("Win32_Trustee");
            ManagementObject oTrusteeObject = oTrusteeClass.CreateInstance();
            oTrusteeObject.Properties["Domain"].Value = domain;
            oTrusteeObject.Properties["Name"].Value = userName;
            // SID takes the binary form from Win32_SID, while SIDString takes its text form.
            oTrusteeObject.Properties["SID"].Value = securityIdentifierOfUser.Properties["BinaryRepresentation"].Value;
            oTrusteeObject.Properties["SidLength"].Value = securityIdentifierOfUser.Properties["SidLength"].Value;
            oTrusteeObject.Properties["SIDString"].Value = securityIdentifierOfUser.Properties["SID"].Value;
            return oTrusteeObject;
        }

        /// <summary>
        /// Win32_ACE
        /// </summary>
        private static ManagementObject CreateAccessControlEntry(ManagementObject trustee, AccessMasks accessMask, bool deny)
        {
            ManagementClass oAceClass = new ManagementClass("Win32_ACE");
            ManagementObject oAceObject = oAceClass.CreateInstance();
            // AceFlags 0 sets no inheritance flags, and AceType 0 or 1 are the Windows allowed and
            // denied ACE types.
            oAceObject.Properties["AccessMask"].Value = accessMask;
            oAceObject.Properties["AceFlags"].Value = 0u;
            oAceObject.Properties["AceType"].Value = (uint)(deny ? 1 : 0);
            oAceObject.Properties["Trustee"].Value = trustee;
            return oAceObject;
        }

        /// <summary>
        /// 验证 域用户 或 系统用户 是否存在
        /// </summary>
        public static bool IsUserExists(string sUserDomain, string userName)
        {
            // With no domain the WMI account list is searched; with a domain the users of that
            // domain (or machine) are searched.
            if (string.IsNullOrEmpty(sUserDomain))
            {
                // Without a domain, existence is decided by the WMI account query.
                return GetUserAccountObject(sUserDomain, userName) != null ? true : false;
            }
            else
            {
                bool isExists = false;
                System.DirectoryServices.DirectoryEntry child = null;
                try
                {
                    // With a domain, the WinNT directory provider is asked for a user object under
                    // that domain or machine name. Find throws when there is none, so reaching the
                    // next line means the user exists.
                    System.DirectoryServices.DirectoryEntry root = new
                         System.DirectoryServices.DirectoryEntry("WinNT://" + sUserDomain);
                    child = root.Children.Find(userName, "user");
                    isExists = true;
                }
                catch
                {
                    // Every exception counts as not found, including an unreachable domain.
                    isExists = false;
                }
                return isExists;
            }
        }

        /// <summary>
        /// 获得目录的共享名称
        /// </summary>
        public static string GetSharedName(string strDirectoryPath)
        {
            // Removes invalid path characters, colons, backslashes and Path.PathSeparator, then
            // adds the XT_ prefix. Forward slashes are kept. Paths that differ only in removed
            // characters give the same name; for example, D:\ab and D:\a\b both give XT_Dab.
            char[] pathChars = System.IO.Path.GetInvalidPathChars();
            List<char> inValidChars = new List<char>(pathChars);
            inValidChars.Add(':');
            inValidChars.Add('\\');
            inValidChars.Add(System.IO.Path.PathSeparator);

            foreach (char item in inValidChars)
            {
                strDirectoryPath = strDirectoryPath.Replace(item.ToString(), string.Empty);
            }
            return "XT_" + strDirectoryPath;
        }
    }
}
