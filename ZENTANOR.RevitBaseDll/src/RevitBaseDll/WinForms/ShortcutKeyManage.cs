/*
 * Reads shortcut entries from XML files whose root children carry CommandId, CommandName,
 * Shortcuts and Paths attributes, and writes them into the per-version KeyboardShortcuts.xml under
 * the user's ApplicationData folder. LoadKeyShortcut and LoadKeyData both go through
 * GetKeyFilePath. That method copies the shipped file when the host file is missing and otherwise
 * merges it in with EditKeyXml. EditKeyXml builds a merged list in GetEditKeyXml and hands it to
 * SaveXml, which patches or appends ShortcutItem nodes in the host file. KeyData holds one entry,
 * and its Shortcuts value packs several keys separated by '#'.
 */
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// Merges the add-in's shortcut entries, those whose ids contain "ZENTANOR.", from the shipped
    /// Data file into the host's per-version KeyboardShortcuts.xml.
    /// </summary>
    public class ShortcutKeyManage
    {
        /// <summary>
        /// May be null. RevitPath then yields an empty string instead of a host file path.
        /// </summary>
        protected ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wrapper;

        public ShortcutKeyManage(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper _wrapper)
        {
            this.wrapper = _wrapper;
        }
        /// <summary>
        /// Builds the host file path from wrapper.App.VersionName each time it is read.
        /// </summary>
        public string RevitPath
        {
            get
            {
                var path = "";
                if (wrapper != null)
                {
                    path = GetRevitFilePath(wrapper);
                }
                return path;
            }
        }

        /// <summary>
        /// The shipped source file, found at Data\KeyboardShortcuts.xml under the application run
        /// folder.
        /// </summary>
        public static string ZentanorFilePath
        {
            get
            {
                return Path.Combine(ZENTANOR.DotNetDll.AppBaseInfo.AppRunPath, "Data\\KeyboardShortcuts.xml");
            }
        }

        /// <summary>
        /// Syncs the host file first through GetKeyFilePath, which can copy or rewrite it, and then
        /// reads it back. Returns an empty list when the host file does not exist afterwards.
        /// </summary>
        public List<KeyData> LoadKeyData()
        {
            List<KeyData> list = new List<KeyData>();
            var file = GetKeyFilePath();
            if (File.Exists(file))
            {
                list = LoadXML(file);
            }
            return list;
        }

        /// <summary>
        /// Turns each child of the root element into a KeyData, matching attribute names exactly
        /// and ignoring any others. Returns an empty list when the file is missing. Setting
        /// XmlResolver to null stops the load from fetching external DTDs or entities.
        /// </summary>
        static List<KeyData> LoadXML(string path)
        {
            List<KeyData> list = new List<KeyData>();
            if (File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                if (doc != null)
                {
                    // Entries are read from the children of the document's root element, which
                    // holds the ShortcutItem nodes.
                    XmlNode node = doc.DocumentElement;
                    if (node != null)
                    {
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            KeyData key = new KeyData();
                            foreach (XmlAttribute att in childNode.Attributes)
                            {
                                switch (att.Name)
                                {
                                    case "CommandId": key.Id = att.Value; break;
                                    case "CommandName": key.Name = att.Value; break;
                                    case "Shortcuts": key.Shortcuts = att.Value; break;
                                    case "Paths": key.Path = att.Value; break;
                                    default: break;
                                }
                            }
                            // Nodes without a CommandName are dropped even when they have a
                            // CommandId.
                            if (!string.IsNullOrEmpty(key.Name))
                            {
                                list.Add(key);
                            }
                        }

                    }
                }
            }
            return list;
        }

        string GetKeyFilePath()
        {
            return GetKeyFilePath(RevitPath, ZentanorFilePath);
        }

        public void EditKeyXml(bool isReplace)
        {
            EditKeyXml(RevitPath, ZentanorFilePath, isReplace);
        }

        public void SaveXml(List<KeyData> list)
        {
            SaveXml(RevitPath, list);
        }

        /// <summary>
        /// 获取Revit目录下的路径，并修改
        /// </summary>
        static string GetKeyFilePath(string revitFile, string zentanorFile)
        {
            // Does nothing when the shipped file is absent; the host path is still returned
            // unchanged.
            if (File.Exists(zentanorFile))
            {
                if (!File.Exists(revitFile))//不存在则复制
                {
                    // File.Copy without overwrite runs only when the host file is missing. The
                    // whole shipped file, including entries without the ZENTANOR. prefix, becomes
                    // the host file.
                    File.Copy(zentanorFile, revitFile);
                }
                else
                {
                    // Merges with isReplace false, so host shortcuts that are already non-empty
                    // are kept.
                    EditKeyXml(revitFile, zentanorFile, false);
                }
            }
            return revitFile;
        }

        /// <summary>
        /// 一定会修改
        /// </summary>
        public static void EditKeyXml(string revitFile, string zentanorFile, bool isReplace)
        {
            // GetEditKeyXml returns null when either list is null. SaveXml then returns without
            // touching the file.
            var list = GetEditKeyXml(revitFile, zentanorFile, isReplace);
            SaveXml(revitFile, list);
        }

        public static void SaveXml(string revitFile, List<KeyData> list)
        {
            // A null or empty list returns before the file is even loaded.
            if (list == null || list.Count <= 0) return;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Load throws when the host file is missing or is not valid XML. There is no catch
            // here, so the exception reaches the caller.
            doc.Load(revitFile);
            if (doc == null) return;

            var firstNode = doc.DocumentElement;

            foreach (var key in list)
            {
                // Searches the whole document for the first ShortcutItem whose CommandId equals
                // the entry's id.
                XmlNode nodeKey = doc.SelectSingleNode("//ShortcutItem[@CommandId=\"" + key.Id + "\"]");

                if (nodeKey != null)
                {
                    XmlAttribute shortcuts = nodeKey.Attributes["Shortcuts"];
                    if (shortcuts == null)
                    {
                        shortcuts = doc.CreateAttribute("Shortcuts");
                    }
                    else
                    {
                        // The existing attribute is removed and appended again with the new value,
                        // so Shortcuts ends up as the node's last attribute. CommandName and Paths
                        // on a matched node are never changed.
                        nodeKey.Attributes.Remove(shortcuts);
                    }

                    shortcuts.Value = key.Shortcuts;
                    nodeKey.Attributes.Append(shortcuts);
                }
                else
                {
                    // New items go under the root element with attributes in the order name, id,
                    // shortcuts, paths.
                    XmlNode node_new = doc.CreateNode(XmlNodeType.Element, "ShortcutItem", "");
                    XmlAttribute name_new = doc.CreateAttribute("CommandName");
                    name_new.Value = key.Name;

                    XmlAttribute id_new = doc.CreateAttribute("CommandId");
                    id_new.Value = key.Id;

                    XmlAttribute path_new = doc.CreateAttribute("Paths");
                    path_new.Value = key.Path;

                    XmlAttribute keys_new = doc.CreateAttribute("Shortcuts");
                    keys_new.Value = key.Shortcuts;

                    node_new.Attributes.Append(name_new);
                    node_new.Attributes.Append(id_new);

                    node_new.Attributes.Append(keys_new);
                    node_new.Attributes.Append(path_new);

                    firstNode.AppendChild(node_new);
                }
            }
            // Overwrites the host file in place. Host entries that are not in the list stay in the
            // file untouched.
            doc.Save(revitFile);
        }

        /// <summary>
        /// Merges the shipped entries into the host entries, keeping only ids that contain
        /// "ZENTANOR.". For example, take host A "" and B "K" with shipped A "X", B "Y" and C "Z".
        /// With isReplace false the result is A "X" (it was empty), B "K" (kept) and C "Z" (added).
        /// With isReplace true, B becomes "Y". When the host has no ZENTANOR. entries, the filtered
        /// shipped list is returned as it is.
        /// </summary>
        static List<KeyData> GetEditKeyXml(string revitFile, string zentanorFile, bool isReplace)
        {
            List<KeyData> revitKeyDataList = LoadXML(revitFile);
            List<KeyData> zentanorKeyDataList = LoadXML(zentanorFile);

            //只保留Tsz相关的命令
            if (revitKeyDataList != null && zentanorKeyDataList != null)
            {
                revitKeyDataList = revitKeyDataList.FindAll(p => p.Id.IndexOf("ZENTANOR.") != -1);
                zentanorKeyDataList = zentanorKeyDataList.FindAll(p => p.Id.IndexOf("ZENTANOR.") != -1);

                if (revitKeyDataList.Count > 0)
                {
                    foreach (var item in zentanorKeyDataList)
                    {
                        // Ids are compared with a case-sensitive exact Equals.
                        var keyData = revitKeyDataList.Find(p => p.Id.Equals(item.Id));
                        if (keyData == null)
                        {
                            revitKeyDataList.Add(item);
                        }
                        else
                        {
                            //如果为空或者强行替换
                            if (string.IsNullOrEmpty(keyData.Shortcuts) || isReplace)
                            {
                                // Finds the first entry with that id, which is the same object
                                // keyData points to, and overwrites its Shortcuts in the list.
                                int index = revitKeyDataList.FindIndex(p => p.Id.Equals(keyData.Id));
                                revitKeyDataList[index].Shortcuts = item.Shortcuts;
                            }
                        }
                    }
                    return revitKeyDataList;
                }
                else
                {
                    return zentanorKeyDataList;
                }
            }
            return null;
        }

        /// <summary>
        /// 加载快捷键
        /// </summary>
        public static void LoadKeyShortcut(UIControlledApplication uicApp)
        {
            // Merges only when the host file already exists, so this path never copies the shipped
            // file. It always merges with isReplace false.
            string revitPath = GetRevitFilePath(uicApp);//获取Revit路径
            if (File.Exists(revitPath))
            {
                GetKeyFilePath(revitPath, ZentanorFilePath);
            }
        }

        static string GetRevitFilePath(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wra)
        {
            string versionName = wra.App.VersionName;
            return GetRevitFilePath(versionName);
        }

        static string GetRevitFilePath(UIControlledApplication uicApp)
        {
            String versionName = uicApp.ControlledApplication.VersionName;
            return GetRevitFilePath(versionName);
        }

        /// <summary>
        /// The version name is inserted verbatim as the folder between Autodesk\Revit and
        /// KeyboardShortcuts.xml under ApplicationData.
        /// </summary>
        static string GetRevitFilePath(string versionName)
        {
            string pathFormat = "{0}\\Autodesk\\Revit\\{1}\\KeyboardShortcuts.xml";
            string path = string.Format(pathFormat,
                System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                versionName);
            return path;
        }
    }

    public class KeyData
    {
        /// <summary>
        /// Backing fields, so the Path and Shortcuts getters return "" instead of null.
        /// </summary>
        private string path, shortcuts;

        /// <summary>
        /// colId
        /// </summary>
        public static string IdStr
        {
            get
            {
                return "colId";
            }
        }

        /// <summary>
        /// colIsEdit
        /// </summary>
        public static string IsEditStr
        {
            get
            {
                return "colIsEdit";
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public static string NameStr
        {
            get
            {
                return "名称";
            }
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        public static string KeyStr
        {
            get
            {
                return "快捷键";
            }
        }
        /// <summary>
        /// 路径
        /// </summary>
        public static string PathStr
        {
            get
            {
                return "路径";
            }
        }

        public static string ShortcutStr
        {
            get
            {
                return "colShortcuts";
            }

        }

        public string Id { get; set; }

        public string Name { get; set; }

        public string Path
        {
            get
            {
                if (path != null)
                {
                    return path;
                }
                return "";
            }
            set
            {
                path = value;
            }
        }

        public string Shortcuts
        {
            get
            {
                if (shortcuts != null)
                {
                    return shortcuts;
                }
                return "";
            }
            set
            {
                shortcuts = value;
            }
        }

        public bool IsEdit { get; set; }

        /// <summary>
        /// Splits Shortcuts on '#' and drops empty pieces. For example "AB#CD" gives ["AB","CD"],
        /// while "#" or "" gives an empty list.
        /// </summary>
        public List<string> Keys()
        {
            var keys = new List<string>();
            if (!string.IsNullOrEmpty(Shortcuts))
            {
                keys.AddRange(Shortcuts.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries));
            }
            return keys;
        }

        /// <summary>
        /// Joins the keys with '#' and trims the trailing separator. For example ["AB","CD"] first
        /// becomes "AB#CD#" and then "AB#CD". An empty list gives "". A list holding one empty
        /// string gives "#", because a length of 1 is not trimmed.
        /// </summary>
        public static string FormatKeys(List<string> keys)
        {
            string key = "";
            keys.ForEach(p => { key += p + "#"; });
            if (key.Length > 1)
            {
                key = key.Substring(0, key.Length - 1);
            }
            return key;
        }
    }
}
