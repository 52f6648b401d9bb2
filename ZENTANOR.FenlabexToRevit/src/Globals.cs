/*
 * Holds the shared state and helpers of a Revit add-in for rebar quantities. Its jobs are
 * registering two dockable panes and hiding them when a document is first created or opened,
 * appending log lines, and keeping one serialized SaveRebarData object in the project information
 * element. Every save reads the stored object through Deserialize, changes it, serializes it again
 * and writes it back inside a transaction that rolls back on any exception. The Binder class
 * limits deserialization to a fixed list of type definitions and loads add-in assemblies from the
 * DLL folder when needed.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using System.IO;
using ZENTANOR.RevitBaseDll;
using Autodesk.Revit.DB;
using System.Windows;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using Autodesk.Revit.DB.Events;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.FenlabexToRevit
{
    /// <summary>
    /// Static-only holder; its rebar type lists and pane flag are process-wide and shared by every
    /// open document.
    /// </summary>
    public class Globals
    {
        public const string ApplicationName = "钢筋算量";
        public const string DiagnosticsPanelName = "钢筋算量";
        /// <summary>
        /// Static command context; nothing here assigns it, so it stays null until other code sets
        /// it.
        /// </summary>
        public static ExternalCommandData m_commandData = null;

        /// <summary>
        /// Fixed pane ids; registration and every show or hide call must use these same values.
        /// </summary>
        public static DockablePaneId m_bottomDockablePanelId = new DockablePaneId(new Guid("652EB9C0-1B6C-4AB6-A809-E8DE1EB70A0A"));

        public static DockablePaneId m_leftDockablePanelId = new DockablePaneId(new Guid("1639079F-D36C-46FD-BE52-A8BE315E18B1"));

        /// <summary>
        /// True once the panes have been hidden for the current document session; a document
        /// closing resets it.
        /// </summary>
        private static bool m_isHide = false;

        private static List<RebarHookType> rebarHookTypeList;

        private static List<RebarBarType> rebarBarTypeList;
        public static List<RebarHookType> RebarHookTypeList
        {
            get { return Globals.rebarHookTypeList; }
            set { Globals.rebarHookTypeList = value; }
        }
        public static List<RebarBarType> RebarBarTypeList
        {
            get { return Globals.rebarBarTypeList; }
            set { Globals.rebarBarTypeList = value; }
        }

        /// <summary>
        /// Looks up the pane by id and shows or hides it; if no pane is found, nothing happens.
        /// </summary>
        private static void SetWindowVisibility(UIApplication application, DockablePaneId dockablePaneId, bool state)
        {
            DockablePane dockablePane = application.GetDockablePane(dockablePaneId);
            if (dockablePane != null)
            {
                if (state)
                    dockablePane.Show();
                else
                    dockablePane.Hide();
            }
        }
        /// <summary>
        /// Startup-time overload; unlike the UIApplication version, it catches any lookup or
        /// show/hide exception and shows the exception text in a dialog.
        /// </summary>
        private static void SetWindowVisibility(UIControlledApplication application, DockablePaneId dockablePaneId, bool state)
        {
            try
            {
                DockablePane dockablePane = application.GetDockablePane(dockablePaneId);
                if (dockablePane != null)
                {
                    if (state)
                        dockablePane.Show();
                    else
                        dockablePane.Hide();
                }
            }
            catch(Exception er)
            {
                TaskDialog.Show("hide", er.ToString());
            }
           
        }
        public static void ShowPanels(UIApplication application)
        {
            SetWindowVisibility(application, Globals.m_bottomDockablePanelId, true);
            SetWindowVisibility(application, Globals.m_leftDockablePanelId, true);
        }

        public static  void HidePanels(UIApplication application)
        {
            SetWindowVisibility(application, Globals.m_bottomDockablePanelId, false);
            SetWindowVisibility(application, Globals.m_leftDockablePanelId, false);
        }
        public static void HidePanels(UIControlledApplication application)
        {
            SetWindowVisibility(application, Globals.m_bottomDockablePanelId, false);
            SetWindowVisibility(application, Globals.m_leftDockablePanelId, false);
        }
        /// <summary>
        /// Takes a UIControlledApplication, so it runs at add-in startup. It registers both panes,
        /// wires the left window to the bottom page, and hooks document events.
        /// </summary>
        public static void RegisterPage(UIControlledApplication application)
        {
            RevitDockablePage bottomWindow = new RevitDockablePage();
            application.RegisterDockablePane(Globals.m_bottomDockablePanelId, "构件钢筋详细列表", (IDockablePaneProvider)bottomWindow);
            LeftWindow leftWindow = LeftWindow.Window;
            // The left window reaches the bottom page only through this delegate, so it must be
            // attached to the same bottomWindow instance that is registered below.
            leftWindow.m_showDatAction += new Action<DataTable, ShowName>(bottomWindow.ShowData);
            application.RegisterDockablePane(Globals.m_leftDockablePanelId, "构件管理", (IDockablePaneProvider)leftWindow);
            // Created and opened documents share one rule: hide the panes only the first time
            // after startup or after a close, while m_isHide is false.
            application.ControlledApplication.DocumentCreated += (s, dc) =>
            {
                if (!m_isHide)
                {
                    Globals.HidePanels(application);
                    m_isHide = true;
                }
            };
            application.ControlledApplication.DocumentOpened += (s, e) =>
            {
                if (!m_isHide)
                {
                    Globals.HidePanels(application);
                    m_isHide = true;
                }
            };
            // Resetting here makes the next created or opened document hide the panes again.
            application.ControlledApplication.DocumentClosed += (s, e) => { m_isHide = false; };
        }

        /// <summary>
        /// Appends one line, prefixed with the long time, to a file named by the current culture's
        /// long date string under the Log folder. Any exception is swallowed, so logging never
        /// interrupts the caller.
        /// </summary>
        public static void Log(string msg)
        {
            try
            {
                string folder = Path.Combine(AppBaseInfo.AppRunPath, "Log");

                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                using (StreamWriter sw = File.AppendText(string.Format("{1}\\{0}.txt", DateTime.Now.ToLongDateString(), folder)))
                {
                    sw.WriteLine(DateTime.Now.ToLongTimeString() + ":" + msg);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns true only if the fixed config file exists and its whole content is exactly "1".
        /// Surrounding whitespace or a trailing newline gives false.
        /// </summary>
        public static Boolean IsTest()
        {
            string file="D:\\config.txt";
            if (!File.Exists(file)) return false;
            var config = File.ReadAllText(file);
            
            if (config == "1") return true; else
               return false;
 
        }




        /// <summary>
        /// Replaces or adds one table in the stored DataSet, then rewrites the whole serialized
        /// object. Exceptions, including a failed read of the existing data, roll back silently.
        /// </summary>
        public static void SaveDataToProject(DataTable dt, Document doc)
        {
            using (Transaction transaction = new Transaction(doc, "SaveDataToProject"))
            {
                try
                {
                    transaction.Start();

                    BinaryFormatter serializer = new BinaryFormatter();
                    serializer.Binder = new Binder();
                    // Deserialize returns an empty object when nothing is stored; the ?? covers
                    // its `as` cast yielding null.
                    SaveRebarData srd = Deserialize(doc) ?? new SaveRebarData();

                    //删除这个table避免重复导致查找失败
                    if (srd.DataSet.Tables.Contains(dt.TableName))
                        srd.DataSet.Tables.Remove(dt.TableName);

                    // DataTableCollection.Add throws if the table already belongs to another
                    // DataSet; that exception rolls the transaction back.
                    srd.DataSet.Tables.Add(dt);
                    List<byte> datas;
                    using (MemoryStream stream = new MemoryStream())
                    {
                        serializer.Serialize(stream, srd);
                        datas = stream.ToArray().ToList();
                    }
                    // The whole object goes under the single DataEnum.SaveDataForReinforcement
                    // entry, so each save overwrites all earlier tables and keys.
                    doc.ProjectInformation.SetElementData(DataEnum.SaveDataForReinforcement, datas);

                    transaction.Commit();

                }
                catch (Exception)
                {
                    transaction.RollBack();
                }
            }

        }

        /// <summary>
        /// Upserts value under key as a T[] array. Example: SaveDataToProject("a", new[]{"x"}, doc)
        /// stores a string[] that GetListFromProject&lt;string[]&gt;("a", doc) reads back.
        /// </summary>
        public static void SaveDataToProject<T>(string key, T[] value, Document doc)
        {
            using (Transaction transaction = new Transaction(doc, "SaveDataToProject"))
            {
                try
                {
                    transaction.Start();

                    IFormatter serializer = new BinaryFormatter();
                    serializer.Binder = new Binder();
                    SaveRebarData srd = Deserialize(doc) ?? new SaveRebarData();

                    if (srd.Dictionary.ContainsKey(key))
                        srd.Dictionary[key] = value;
                    else
                    {
                        srd.Dictionary.Add(key, value);
                    }

                    List<byte> datas;
                    using (MemoryStream stream = new MemoryStream())
                    {
                        serializer.Serialize(stream, srd);
                        datas = stream.ToArray().ToList();
                    }
                    doc.ProjectInformation.SetElementData(DataEnum.SaveDataForReinforcement, datas);

                    transaction.Commit();

                }
                catch (Exception)
                {
                    transaction.RollBack();
                }
            }

        }
        /// <summary>
        /// Writes the given object as the complete stored data and discards whatever was stored
        /// before.
        /// </summary>
        public static void SaveDataToProject<T>(SaveRebarData srd, Document doc)
        {
            using (Transaction transaction = new Transaction(doc, "SaveDataToProject"))
            {
                try
                {
                    transaction.Start();

                    IFormatter serializer = new BinaryFormatter();
                    serializer.Binder = new Binder();

                    List<byte> datas;
                    using (MemoryStream stream = new MemoryStream())
                    {
                        serializer.Serialize(stream, srd);
                        datas = stream.ToArray().ToList();
                    }
                    doc.ProjectInformation.SetElementData(DataEnum.SaveDataForReinforcement, datas);

                    transaction.Commit();

                }
                catch (Exception)
                {
                    transaction.RollBack();
                }
            }

        }
        /// <summary>
        /// Returns the named table, or null when it is absent or deserialization throws.
        /// </summary>
        public static DataTable GetDataTableFromProject(string tableName, Document doc)
        {
            try
            {
                SaveRebarData srd = Deserialize(doc);

                if (srd != null && srd.DataSet.Tables.Contains(tableName))
                {
                    return srd.DataSet.Tables[tableName];
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// T must be the exact stored type, usually an array because the keyed save stores T[]. A
        /// wrong T makes the cast throw, which is caught and gives default(T).
        /// </summary>
        public static T GetListFromProject<T>(string key, Document doc)
        {
            try
            {
                SaveRebarData srd = Deserialize(doc);

                if (srd != null && srd.Dictionary.ContainsKey(key))
                {
                    return (T)srd.Dictionary[key];
                }
            }
            catch
            {

            }
            return default(T);
        }
        /// <summary>
        /// 获取所有钢筋数据
        /// </summary>
        public static SaveRebarData Deserialize(Document doc)
        {
            // Reads the raw bytes from the same entry the save methods write.
            IList<byte> bytes = doc.ProjectInformation.GetElementData<IList<byte>>(DataEnum.SaveDataForReinforcement);
            if (bytes != null)
            {
                using (MemoryStream stream = new MemoryStream(bytes.ToArray()))
                {
                    BinaryFormatter deserializer = new BinaryFormatter();
                    deserializer.Binder = new Binder();
                    // Exceptions from a bad stream or from Binder rejecting a type are not caught
                    // here; they reach the caller.
                    return deserializer.Deserialize(stream) as SaveRebarData;
                }

            }
            // With no stored bytes, callers get an empty object, not null.
            return new SaveRebarData();
        }

        /// <summary>
        /// 清除下钢筋部件
        /// </summary>
        public static void ClearSaveData(Document doc)
        {
            // Overwrites the stored data with a serialized empty SaveRebarData, removing every
            // table and key at once.
            using (Transaction transaction = new Transaction(doc, "ClearSaveData"))
            {
                try
                {
                    transaction.Start();

                    BinaryFormatter serializer = new BinaryFormatter();
                    SaveRebarData srd = new SaveRebarData();

                    List<byte> datas;
                    using (MemoryStream stream = new MemoryStream())
                    {
                        serializer.Serialize(stream, srd);
                        datas = stream.ToArray().ToList();
                    }
                    doc.ProjectInformation.SetElementData(DataEnum.SaveDataForReinforcement, datas);

                    transaction.Commit();

                }
                catch (Exception)
                {
                    transaction.RollBack();
                }
            }
        }
    }

    /// <summary>  
    /// 保存钢筋绘制的数据信息  
    /// </summary>  
    [Serializable]
    public class SaveRebarData
    {
        /// <summary>  
        /// 钢筋列表  
        /// </summary>  
        Dictionary<string, object> _dictionary;

        /// <summary>  
        /// 表格数据  
        /// </summary>  
        DataSet dataSet;

        /// <summary>  
        /// 钢筋列表
        /// </summary>  
        public Dictionary<string, object> Dictionary
        {
            get { return _dictionary; }
            set { _dictionary = value; }
        }

        /// <summary>  
        /// 表格数据  
        /// </summary>  
        public DataSet DataSet
        {
            get { return dataSet; }
            set { dataSet = value; }
        }

        /// <summary>
        /// Both members start empty, so a fresh object never has a null dictionary or DataSet.
        /// </summary>
        public SaveRebarData()
        {
            Dictionary = new Dictionary<string, object>();
            DataSet = new DataSet();
        }
    }
    /// <summary>
    /// Deserialization binder used by every read path. It resolves type names against this
    /// assembly, the add-in DLL folder, then normal loading. It throws unless the resolved type
    /// passes IsStored.
    /// </summary>
    public class Binder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// 钢筋数据保存时写入的类型（泛型按其定义），只还原这些类型
        /// </summary>
        private static readonly Type[] StoredTypes = { typeof(SaveRebarData), typeof(Dictionary<,>), typeof(KeyValuePair<,>),
            EqualityComparer<string>.Default.GetType().GetGenericTypeDefinition(), typeof(List<>), typeof(string), typeof(object),
            typeof(DataSet), typeof(Version), typeof(System.Drawing.Bitmap), typeof(RebarData), typeof(ArcStrideData),
            typeof(RebarStringData), typeof(ZentanorRebarFunType), typeof(ZentanorRebarPosType) };

        /// <summary>
        /// Resolution order: this assembly by name first, then a DLL file from the add-in folder,
        /// then Type.GetType with the full assembly-qualified name.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            string dllName = assemblyName.Split(',')[0];
            string dllPath = AppBaseInfo.AppRunPath + "\\DLL\\" + dllName + ".dll";
            bool isThis = thisAssembly.FullName == assemblyName;
            Type type = thisAssembly.GetType(typeName);
            // The file is loaded only for an assembly other than this one, when the file exists,
            // when this assembly lacks the type, and when some allowed type comes from an assembly
            // with that simple name.
            if (!isThis && File.Exists(dllPath) && type == null && StoredTypes.Any(t => t.Assembly.GetName().Name == dllName))
            {
                Assembly thisAssemblyFromFile = Assembly.LoadFile(dllPath);
                type = thisAssemblyFromFile.GetType(typeName);
            }
            if (type == null) type = Type.GetType(typeName + ", " + assemblyName);
            // A type that cannot be found, or that fails the allow-list check, aborts
            // deserialization with a SerializationException.
            if (type == null || !IsStored(type))
                throw new SerializationException("项目中的钢筋数据含有不应保存的类型：" + typeName);
            return type;
        }

        /// <summary>
        /// Arrays are checked by element type. Generic types are matched by their definition's full
        /// name and assembly simple name, and every generic argument is then checked recursively.
        /// </summary>
        private static bool IsStored(Type type)
        {
            if (type.IsArray) return IsStored(type.GetElementType());
            Type definition = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
            // Example: Dictionary<string, object> passes because Dictionary`2, string and object
            // are all listed; List<int> fails because Int32 is not listed.
            return StoredTypes.Any(t => t.FullName == definition.FullName && t.Assembly.GetName().Name == definition.Assembly.GetName().Name)
                && type.GetGenericArguments().All(IsStored);
        }
    }
}
