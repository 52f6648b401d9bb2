/*
 * Imports a folder tree of exported family XML packages into the public family database. The user
 * picks a folder, and each directory level is mapped to a class node found or created under the
 * chosen class. ExecuteCommand resets the shared static state (progress window, skipped-name list,
 * step counter), then LeadingInDirectory recurses through the tree and calls LeadingIn once per
 * .xml file. LeadingIn turns XML attributes into family, file, parameter-definition, type and
 * type-value records by matching attribute names to property names through reflection, converting
 * each value with SetPropertyValue. Referenced files are copied under the server save path.
 * Families whose name already exists in the target class are skipped and listed in the final
 * message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// 导入工程
    /// </summary>
    public class LeadingInBus
    {
        #region

       
        /// <summary>
        /// Shared across the whole run and closed and replaced at the start of each import. It
        /// stays null when the tree holds no .xml files, which is why every update is guarded by a
        /// null check.
        /// </summary>
        private static ProgressStatus progress = null;

        /// <summary>
        /// Collects the names of skipped families, each followed by ";". ExecuteCommand trims the
        /// last separator before showing the list.
        /// </summary>
        private static string m_UnLeadingInFamily = "";

        /// <summary>
        /// Next step number passed to UpdateStatus. It is reset to 0 per import and advanced once
        /// per reported step.
        /// </summary>
        private static int index = 0;

        /// <summary>
        /// 数据库
        /// </summary>
        static SqlDataBase objSqlDataBase
        {
            get
            {
                return ManageObjects.SqlDataBase;
            }
        }

        /// <summary>
        /// 客户端数据服务接口
        /// </summary>
        static ZENTANOR.DotNetDll.DataService.RemoteDataService DataService
        {
            get
            {
                return ManageObjects.DataService;
            }
        }

        /// <summary>
        /// Static initializer, so the public save location is read once during type initialization
        /// rather than per import. Every copied file uses this Server_ID and SavePath.
        /// </summary>
        private static DbServerData m_Server = objSqlDataBase.GetFamilySavePath(XDataTypes.Public);

        #endregion

        #region

        /// <summary>
        /// 导入工程
        /// </summary>
        /// <param name="classData"></param>
        public static void ExecuteCommand(DbClassData classData)
        {

            // If the dialog is cancelled, nothing is created or imported.
            FolderBrowserDialogEx folderDlg = new FolderBrowserDialogEx();
            folderDlg.Description = "选择目录";
            if (folderDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (classData == null)
                {
                    return;
                }
                DirectoryInfo dirInfo = new DirectoryInfo(folderDlg.SelectedPath);
                // The selected folder itself becomes (or reuses) a child class of classData, found
                // by parent ID plus the folder's name.
                DbClassData newClassData = objSqlDataBase.GetClassData(XDataTypes.Public, classData.Class_ID, dirInfo.Name);
                //如果当前路径不存在目标分类，则新建分类
                if (newClassData == null)
                {
                    //族分类中数量
                    var count = objSqlDataBase.GetClassDatas(XDataTypes.Public, classData.Class_ID).Count;

                    newClassData = new DbClassData();
                    newClassData.ClassName = dirInfo.Name;
                    //父级
                    newClassData.SuperID = classData.Class_ID;
                    // Places the new class after its existing siblings; with 3 children already
                    // present, DataOrder becomes 4.
                    newClassData.DataOrder = count + 1;
                    newClassData.OperUsrID = LoginUserInfo.LoginUserID;
                    newClassData.OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    newClassData.IsShow = true;
                    newClassData.IsDefault = true;
                    newClassData.Spec_ID = classData.Spec_ID;
                    // Uses whatever Class_ID holds at this point, before AddClassData runs,
                    // appended to the parent's LevelID with a "-".
                    newClassData.LevelID = classData.LevelID + "-" + newClassData.Class_ID;

                    objSqlDataBase.AddClassData(XDataTypes.Public, newClassData);
                }
                // Counts .xml files in the selected folder and all its subfolders, with the same
                // filter LeadingInDirectory uses, so the budget matches the files visited.
                int familyCount = GetFileCount(dirInfo);
                // Closes a window left over from an earlier run before a new one is built.
                if (progress != null)
                {
                    progress.Close();
                    progress = null;
                }
                if (familyCount > 0)
                {
                    // LeadingIn reports four steps for each imported or skipped file, so 5 files
                    // give a range of 20.
                    familyCount *= 4;
                    progress = new ProgressStatus(familyCount, "导入文件");
                    progress.Show();
                }
                m_UnLeadingInFamily = "";
                index = 0;
                // Runs with the reset counter and skipped list; the class tree is created on the
                // way down.
                LeadingInDirectory(dirInfo, newClassData);
                if (!string.IsNullOrEmpty(m_UnLeadingInFamily))
                {
                    // Drops the trailing ";", so "A;B;" becomes "A;B" in the message.
                    m_UnLeadingInFamily = m_UnLeadingInFamily.Substring(0, m_UnLeadingInFamily.Length - 1);
                    if (progress != null)
                    {
                        progress.Finish();
                    }
                    MessageShowBase.Infomation("部分导入完成，其中（" + m_UnLeadingInFamily + "）族已经存在");
                }
                else
                {
                    if (progress != null)
                    {
                        progress.Finish();
                    }
                    MessageShowBase.Infomation("导入完成");
                }
            }
        }

        static int GetFileCount(DirectoryInfo dirInfo)
        {
            // EndsWith here is case-sensitive, so a file named "x.XML" is neither counted nor
            // imported.
            int count = dirInfo.GetFiles().Where(m => m.Name.EndsWith(".xml")).ToArray().Length;
            DirectoryInfo[] dirs = dirInfo.GetDirectories();
            foreach (var newDirInfo in dirs)
            {
                count += GetFileCount(newDirInfo);
            }
            return count;
        }

        /// <summary>
        /// Imports the files of one directory into classData, then maps each subdirectory to a
        /// child class and recurses, so parents always exist before their children.
        /// </summary>
        static void LeadingInDirectory(DirectoryInfo dirInfo, DbClassData classData)
        {
            // Files of this level are imported before any subdirectory is visited.
            FileInfo[] fileInfos = dirInfo.GetFiles().Where(m => m.Name.EndsWith(".xml")).ToArray();
            foreach (var file in fileInfos)
            {
                //导入族
                LeadingIn(file.FullName, classData.Class_ID);
            }
        
            DirectoryInfo[] dirs = dirInfo.GetDirectories();
            foreach (var newDirInfo in dirs)
            {
                // Same find-or-create rule as ExecuteCommand, keyed on the parent class ID and the
                // subdirectory name.
                DbClassData newClassData = objSqlDataBase.GetClassData(XDataTypes.Public,classData.Class_ID, newDirInfo.Name);
                //如果当前路径不存在目标分类，则新建分类
                if (newClassData== null)
                {
                    //族分类中数量
                    var count = objSqlDataBase.GetClassDatas(XDataTypes.Public, classData.Class_ID).Count;

                    newClassData = new DbClassData();
                    newClassData.ClassName = newDirInfo.Name;

                    //父级
                    newClassData.SuperID = classData.Class_ID;
                    // Sibling count is re-read for every new class, so classes created earlier in
                    // this loop push later ones further down.
                    newClassData.DataOrder = count + 1;
                    newClassData.OperUsrID = LoginUserInfo.LoginUserID;
                    newClassData.OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    newClassData.IsShow = true;
                    newClassData.IsDefault = true;
                    newClassData.Spec_ID = classData.Spec_ID;
                    newClassData.LevelID = classData.LevelID + "-" + newClassData.Class_ID;

                    objSqlDataBase.AddClassData(XDataTypes.Public, newClassData);
                }

                if (newClassData != null)
                {
                    //递归导入族
                    LeadingInDirectory(newDirInfo, newClassData);
                }
            }
        }

        /// <summary>
        /// 导入
        /// </summary>
        static void LeadingIn(string filePath, string ClassID)
        {
            // Drops the first path segment: "Root\A\B" becomes "A\B". With no backslash the path
            // is empty, and files land directly in the save folder.
            string classPath = objSqlDataBase.GetClassPath(XDataTypes.Public, ClassID);
            int slashIndex = classPath.IndexOf("\\");
            if (slashIndex < 0)
            {
                classPath = string.Empty;
            }
            else
            {
                classPath = classPath.Substring(slashIndex + 1);
            }
            // A missing file returns without advancing the progress counter.
            if (!File.Exists(filePath))
            {
                return;
            }
            XDocument xDoc = XDocument.Load(filePath);
            // Directory of the XML file; every file named inside it is resolved relative to this
            // folder.
            string sourcepath = filePath.Substring(0, filePath.LastIndexOf('\\'));

            // The root name is matched exactly as written. Without it or its Family child, the
            // file is skipped silently.
            XElement rootElement = xDoc.Element("ExportMesssagePakeage");
            XElement element = rootElement == null ? null : rootElement.Element("Family");
            if (element == null)
            {
                return;
            }

            // Property lists are read once per file and reused for every element of that kind;
            // only attributes whose names equal a property name are read.
            Type familyType = typeof(DbFamilyData);
            PropertyInfo[] familyProinfo = familyType.GetProperties();

            familyType = typeof(DbFamilyFileData);
            PropertyInfo[] familyFileProinfo = familyType.GetProperties();

            familyType = typeof(DbFamilyParamDefData);
            PropertyInfo[] familyParamDefInfo = familyType.GetProperties();

            familyType = typeof(DbFamilyTypeData);
            PropertyInfo[] familyTypeInfo = familyType.GetProperties();

            familyType = typeof(DbFamilyTypeParamVData);
            PropertyInfo[] familyTypeParamVInfo = familyType.GetProperties();

            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();

            DbFamilyData objDbFamilyData = new DbFamilyData();
            // Set before the attribute loop, so a Class_ID attribute in the XML would replace it.
            // The name check below uses the ClassID parameter, not this property.
            objDbFamilyData.Class_ID = ClassID;
            foreach (var pro in familyProinfo)
            {
                XAttribute attr = element.Attribute(pro.Name);
                if (attr != null)
                {
                    // Among enum properties only BuiltInCategory is filled, from its integer
                    // value; other enum properties keep their defaults.
                    if (pro.PropertyType.IsEnum)
                    {
                        switch (pro.PropertyType.ToString())
                        {
                            case "Autodesk.Revit.DB.BuiltInCategory":
                                BuiltInCategory family_Category = (BuiltInCategory)Convert.ToInt32(attr.Value);
                                pro.SetValue(objDbFamilyData, family_Category, null);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                        pro.SetValue(objDbFamilyData, SetPropertyValue(pro, attr), null);
                }
            }

            //已存在族数据
            if (objSqlDataBase.CheckFamilyNameExists(XDataTypes.Public,ClassID, objDbFamilyData.FamilyName))
            {
                // Counts a skipped family as all four of its steps, so the bar still reaches its
                // full range.
                m_UnLeadingInFamily = m_UnLeadingInFamily + objDbFamilyData.FamilyName + ";";

                for (int i = 0; i < 4; i++)
                {
                    if (progress != null)
                    {
                        progress.UpdateStatus(index);
                        index++;
                    }
                }
                return;
            }

            // From here on, Family_ID read back from this object is the key written into every
            // child record.
            objSqlDataBase.AddFamilyData(XDataTypes.Public, objDbFamilyData);
            if (progress != null)
            {
                progress.UpdateStatus(index);
                index++;
            }

            #region 族文件相关数据

            XElement familyFile = element.Element("FamilyFile");

            // Defaults set before the attribute loop; attributes with the same names override
            // them.
            DbFamilyFileData objDbFamilyFileData = new DbFamilyFileData();
            objDbFamilyFileData.Family_ID = objDbFamilyData.Family_ID;
            objDbFamilyFileData.SerialNo = 0;
            objDbFamilyFileData.Server_ID = m_Server.Server_ID;
            objDbFamilyFileData.DownloadTimes = "0";

            foreach (var pro in familyFileProinfo)
            {
                XAttribute attr = familyFile.Attribute(pro.Name);
                if (attr != null)
                {
                    pro.SetValue(objDbFamilyFileData, SetPropertyValue(pro, attr), null);
                }
            }

       
            // A non-empty Alias triggers copying the file named by FileName. Alias is then
            // rewritten to the copy's file name, and SavePath holds the relative class path with a
            // leading backslash.
            if (!string.IsNullOrEmpty(objDbFamilyFileData.Alias))
            {
                objDbFamilyFileData.SavePath = "\\" + classPath;
                string sourceFamilyPath = sourcepath + string.Format(@"\{0}", objDbFamilyFileData.FileName);
                // No separator is inserted, so SavePath must end with one: "D:\Fam\" plus "A\B"
                // gives "D:\Fam\A\B".
                string newPath = m_Server.SavePath + classPath;
                string targetPath = newPath + string.Format(@"\{0}", objDbFamilyFileData.FileName);
                // Rejects a file name that resolves outside the package folder or the target
                // folder (for example "..\x.rfa"), before any folder is created or anything is
                // copied.
                CheckFilePaths(sourcepath, sourceFamilyPath, newPath, targetPath);

                if (!Directory.Exists(newPath))
                {
                    Directory.CreateDirectory(newPath);
                }

                // Copy without overwrite throws if the target already exists.
                File.Copy(sourceFamilyPath, targetPath);
                objDbFamilyFileData.Alias = Path.GetFileName(targetPath);
            }

            //拷贝文件
            if (!string.IsNullOrEmpty(objDbFamilyFileData.Picture2d))
            {
                string sourceFamilyPath = sourcepath + string.Format(@"\{0}", objDbFamilyFileData.Picture2d);
                string newPath = m_Server.SavePath + classPath;
                string targetPath = newPath + string.Format(@"\{0}", objDbFamilyFileData.Picture2d);
                CheckFilePaths(sourcepath, sourceFamilyPath, newPath, targetPath);

                if (!Directory.Exists(newPath))
                {
                    Directory.CreateDirectory(newPath);
                }

                File.Copy(sourceFamilyPath, targetPath);
                objDbFamilyFileData.Picture2d = Path.GetFileName(targetPath);
            }

            if (!string.IsNullOrEmpty(objDbFamilyFileData.Picture3d))
            {
                string sourceFamilyPath = sourcepath + string.Format(@"\{0}", objDbFamilyFileData.Picture3d);
                string newPath = m_Server.SavePath + classPath;
                string targetPath = newPath + string.Format(@"\{0}", objDbFamilyFileData.Picture3d);
                CheckFilePaths(sourcepath, sourceFamilyPath, newPath, targetPath);

                if (!Directory.Exists(newPath))
                {
                    Directory.CreateDirectory(newPath);
                }

                File.Copy(sourceFamilyPath, targetPath);
                objDbFamilyFileData.Picture3d = Path.GetFileName(targetPath);
            }

            if (!string.IsNullOrEmpty(objDbFamilyFileData.PictureSm))
            {
                string sourceFamilyPath = sourcepath + string.Format(@"\{0}", objDbFamilyFileData.PictureSm);
                string newPath = m_Server.SavePath + classPath;
                string targetPath = newPath + string.Format(@"\{0}", objDbFamilyFileData.PictureSm);
                CheckFilePaths(sourcepath, sourceFamilyPath, newPath, targetPath);

                if (!Directory.Exists(newPath))
                {
                    Directory.CreateDirectory(newPath);
                }

                File.Copy(sourceFamilyPath, targetPath);
                objDbFamilyFileData.PictureSm = Path.GetFileName(targetPath);
            }

            #endregion

            // Inserted after the copies, so the stored names refer to the copied files.
            objSqlDataBase.AddFamilyFileData(XDataTypes.Public, objDbFamilyFileData);
            if (progress != null)
            {
                progress.UpdateStatus(index);
                index++;
            }

            #region 参数相关数据

            try
            {
                // Every FamilyParamDef element becomes one definition record tied to the new
                // family.
                XElement[] familyParamDefs = element.Elements("FamilyParamDef").ToArray();
                foreach (var ParamDef in familyParamDefs)
                {
                    DbFamilyParamDefData objDbFamilyParamDefData = new DbFamilyParamDefData();
                    foreach (var pro in familyParamDefInfo)
                    {
                        XAttribute attr = ParamDef.Attribute(pro.Name);
                        if (attr != null)
                        {
                            if (pro.PropertyType.IsEnum)
                            {
                                switch (pro.PropertyType.ToString())
                                {
                                    case "Autodesk.Revit.DB.BuiltInCategory":
                                        BuiltInCategory FamilyParamDef_BuiltInCategory = (BuiltInCategory)Convert.ToInt32(attr.Value);
                                        pro.SetValue(objDbFamilyParamDefData, FamilyParamDef_BuiltInCategory, null);
                                        break;
                                    case "Autodesk.Revit.DB.BuiltInParameter":
                                        BuiltInParameter FamilyParamDef_BuiltInParameter = (BuiltInParameter)Convert.ToInt32(attr.Value);
                                        pro.SetValue(objDbFamilyParamDefData, FamilyParamDef_BuiltInParameter, null);
                                        break;
                                    case "Autodesk.Revit.DB.BuiltInParameterGroup":
                                        BuiltInParameterGroup FamilyParamDef_BuiltInParameterGroup = (BuiltInParameterGroup)Convert.ToInt32(attr.Value);
                                        pro.SetValue(objDbFamilyParamDefData, FamilyParamDef_BuiltInParameterGroup, null);
                                        break;
                                    case "Autodesk.Revit.DB.ParameterType":
                                        ParameterType FamilyParamDef_ParameterType = (ParameterType)Convert.ToInt32(attr.Value);
                                        pro.SetValue(objDbFamilyParamDefData, FamilyParamDef_ParameterType, null);
                                        break;
                                    case "Autodesk.Revit.DB.StorageType":
                                        StorageType FamilyParamDef_StorageType = (StorageType)Convert.ToInt32(attr.Value);
                                        pro.SetValue(objDbFamilyParamDefData, FamilyParamDef_StorageType, null);
                                        break;
                                    case "Autodesk.Revit.DB.DisplayUnitType":
                                        DisplayUnitType FamilyParamDef_DisplayUnitType = (DisplayUnitType)Convert.ToInt32(attr.Value);
                                        pro.SetValue(objDbFamilyParamDefData, FamilyParamDef_DisplayUnitType, null);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else if (pro.PropertyType.IsArray)
                            {
                                // Split at commas with no trimming: "a, b" yields "a" and " b".
                                string[] values = attr.Value.Split(',');

                                pro.SetValue(objDbFamilyParamDefData, values, null);
                            }
                            else
                                pro.SetValue(objDbFamilyParamDefData, SetPropertyValue(pro, attr), null);

                        }
                    }
                    // The exported ID is kept and then cleared before insert, so the database
                    // assigns a new one. The old-to-new pair is recorded for the type values
                    // below. Add throws if two definitions share an exported ID.
                    var exportParamDef_ID = objDbFamilyParamDefData.ParamDef_ID;
                    objDbFamilyParamDefData.Family_ID = objDbFamilyData.Family_ID;
                    objDbFamilyParamDefData.ParamDef_ID = null;
                    objSqlDataBase.AddFamilyParamDefData(XDataTypes.Public, objDbFamilyParamDefData);

                    keyValuePairs.Add(exportParamDef_ID, objDbFamilyParamDefData.ParamDef_ID);                
                }

            }
            catch (Exception)
            {
                throw;
            }
            // One step covers all parameter definitions, however many there are.
            if (progress != null)
            {
                progress.UpdateStatus(index);
                index++;
            }

            #endregion

            #region 类型数据

            XElement[] familyTypes = element.Elements("FamilyType").ToArray();
            foreach (var ParamDef in familyTypes)
            {
                DbFamilyTypeData objDbFamilyTypeData = new DbFamilyTypeData();
                foreach (var pro in familyTypeInfo)
                {
                    XAttribute attr = ParamDef.Attribute(pro.Name);
                    if (attr != null)
                    {
                        pro.SetValue(objDbFamilyTypeData, SetPropertyValue(pro, attr), null);
                    }
                }
                // Set after the attribute loop, so it always wins over a Family_ID found in the
                // XML.
                objDbFamilyTypeData.Family_ID = objDbFamilyData.Family_ID;
                objSqlDataBase.AddFamilyTypeData(XDataTypes.Public, objDbFamilyTypeData);

                #region 类型对应值

                // Type values must come after the definitions, because their ParamDef_ID is
                // translated through keyValuePairs.
                XElement[] ValueList = ParamDef.Elements("ParamValue").ToArray();
                foreach (var Value in ValueList)
                {
                    DbFamilyTypeParamVData objDbFamilyTypeParamVData = new DbFamilyTypeParamVData();
                    foreach (var pro in familyTypeParamVInfo)
                    {
                        XAttribute attr = Value.Attribute(pro.Name);
                        if (attr != null)
                        {
                            if (pro.PropertyType.IsEnum)
                            {
                                switch (pro.PropertyType.ToString())
                                {
                                    case "Autodesk.Revit.DB.StorageType":
                                        StorageType FamilyParamDef_StorageType = (StorageType)Convert.ToInt32(attr.Value);
                                        pro.SetValue(objDbFamilyTypeParamVData, FamilyParamDef_StorageType, null);
                                        break;
                                    case "Autodesk.Revit.DB.DisplayUnitType":
                                        DisplayUnitType FamilyParamDef_DisplayUnitType = (DisplayUnitType)Convert.ToInt32(attr.Value);
                                        pro.SetValue(objDbFamilyTypeParamVData, FamilyParamDef_DisplayUnitType, null);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                                pro.SetValue(objDbFamilyTypeParamVData, SetPropertyValue(pro, attr), null);
                        }

                    }
                    objDbFamilyTypeParamVData.FamilyType_ID = objDbFamilyTypeData.FamilyType_ID;
                    // Looks up the exported definition ID; a value pointing to a definition not
                    // listed in this file throws KeyNotFoundException.
                    var valuesID = keyValuePairs[objDbFamilyTypeParamVData.ParamDef_ID];

                    objDbFamilyTypeParamVData.ParamDef_ID = valuesID;               
                    objSqlDataBase.AddFamilyTypeParamValueData(XDataTypes.Public, objDbFamilyTypeParamVData);
                }

                #endregion               
            }
            // One step covers all types and their values.
            if (progress != null)
            {
                progress.UpdateStatus(index);
                index++;
            }

            #endregion
        }

        /// <summary>
        /// Throws InvalidDataException naming the source file when either file would resolve
        /// outside its folder.
        /// </summary>
        private static void CheckFilePaths(string sourceFolder, string sourceFile, string targetFolder, string targetFile)
        {
            if (!IsInsideFolder(sourceFolder, sourceFile) || !IsInsideFolder(targetFolder, targetFile))
            {
                throw new InvalidDataException("文件路径无效: " + sourceFile);
            }
        }

        /// <summary>
        /// Normalizes both paths and compares them case-insensitively. The trailing separator on
        /// the base stops "C:\Fam" from accepting "C:\Family\x". An empty base means the current
        /// directory. Example: base "C:\Pkg" with "C:\Pkg\..\x.rfa" resolves to "C:\x.rfa" and
        /// fails.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Converts an attribute string by the property's type. An empty value gives null for date,
        /// int, long, double and bool types, and any other type gets the raw string.
        /// </summary>
        private static object SetPropertyValue(PropertyInfo familyPro, XAttribute attribute)
        {
            if (familyPro.PropertyType == typeof(DateTime) || familyPro.PropertyType == typeof(DateTime?))
            {
                if (string.IsNullOrEmpty(attribute.Value))
                {
                    return null;
                }
                else
                {
                    // Parsed with the current culture's date format.
                    return Convert.ToDateTime(attribute.Value);
                }
            }
            else if (familyPro.PropertyType == typeof(int) || familyPro.PropertyType == typeof(int?))
            {
                if (string.IsNullOrEmpty(attribute.Value))
                {
                    return null;
                }
                else
                {
                    // Boolean text is accepted for integer properties: "true" becomes 1 and
                    // "false" becomes 0.
                    if (attribute.Value == "true" || attribute.Value == "false")
                    {
                        return attribute.Value == "true" ? 1 : 0;
                    }
                    else
                        return Convert.ToInt32(attribute.Value);
                }
            }
            else if (familyPro.PropertyType == typeof(long) || familyPro.PropertyType == typeof(long?))
            {
                if (string.IsNullOrEmpty(attribute.Value))
                {
                    return null;
                }
                else
                {
                    if (attribute.Value == "true" || attribute.Value == "false")
                    {
                        return attribute.Value == "true" ? 1 : 0;
                    }
                    else
                        return Convert.ToInt64(attribute.Value);
                }
            }
            else if (familyPro.PropertyType == typeof(double) || familyPro.PropertyType == typeof(double?))
            {
                if (string.IsNullOrEmpty(attribute.Value))
                {
                    return null;
                }
                else
                {
                    if (attribute.Value == "true" || attribute.Value == "false")
                    {
                        return attribute.Value == "true" ? 1 : 0;
                    }
                    else
                        return Convert.ToDouble(attribute.Value);
                }
            }
            else if (familyPro.PropertyType == typeof(bool) || familyPro.PropertyType == typeof(bool?))
            {
                if (string.IsNullOrEmpty(attribute.Value))
                {
                    return null;
                }
                else
                {
                    // Only lowercase "true" and "false" or "0" and "1" are recognized; anything
                    // else, including "True", becomes false.
                    if (attribute.Value == "true" || attribute.Value == "false")
                    {
                        return Convert.ToBoolean(attribute.Value);
                    }
                    if (attribute.Value == "0" || attribute.Value == "1")
                    {
                        return attribute.Value == "0" ? false : true;
                    }

                    return false;
                }
            }
            else
                return attribute.Value;
        }

        #endregion
    }
}
