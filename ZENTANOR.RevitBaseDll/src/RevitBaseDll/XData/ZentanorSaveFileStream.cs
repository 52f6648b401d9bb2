/*
 * Stores two kinds of data on the current document's ProjectInformation element through extensible
 * storage. The first is a file's bytes together with its name, and the second is a string array of
 * joint settings. SaveOfcepFile picks an .ofcep file, reads it and stores it through
 * SaveFloorData. GetT3PTData writes the stored bytes back out as a file in the application run
 * folder and returns that path. The save and clear methods change the document, so like any Revit
 * model change they need an open transaction.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.XData
{
    /// <summary>
    /// 设置轨道的扩展数据
    /// </summary>
    public class ZentanorSaveFileStream
    {
        /// <summary>
        /// T3PT文件流
        /// </summary>
        public static Guid m_T3PTSetup = new Guid("{C85304D3-571A-47CA-8679-5F57C327EDE4}");

        /// <summary>
        /// 焊接点设置
        /// </summary>
        public static Guid m_JointSetup = new Guid("{7D9687FA-1894-42F1-8BC4-A18CB94D0896}");

        /// <summary>
        /// Creates the schema with a FileName string and a t3ptData byte array on first use. Each
        /// call replaces the single entity of this schema on ProjectInformation.
        /// </summary>
        public static void SaveFloorData(byte[] array, string FileName)
        {
            Schema schema = Schema.Lookup(m_T3PTSetup);
            if (schema == null)
            {
                SchemaBuilder schemaBuilder = new SchemaBuilder(m_T3PTSetup);
                schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
                schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
                schemaBuilder.SetSchemaName("T3PTData");
                schemaBuilder.SetDocumentation("Storage the information of the T3PT ");
                schemaBuilder.AddSimpleField("FileName", typeof(string));
                schemaBuilder.AddArrayField("t3ptData", typeof(byte));
                schema = schemaBuilder.Finish();
            }
            Entity entity = new Entity(schema);

            Field field = schema.GetField("t3ptData");
            entity.Set<IList<byte>>(field, array);

            field = schema.GetField("FileName");
            entity.Set<string>(field, FileName);
            ExternalDataWrapper.Current.Doc.ProjectInformation.SetEntity(entity);

        }

        /// <summary>
        /// Stores the whole array as the jointData field and replaces any earlier joint entity.
        /// </summary>
        public static void SaveJointData(string[] array)
        {
            Schema schema = Schema.Lookup(m_JointSetup);
            if (schema == null)
            {
                SchemaBuilder schemaBuilder = new SchemaBuilder(m_JointSetup);
                schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
                schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
                schemaBuilder.SetSchemaName("JointData");
                schemaBuilder.SetDocumentation("Storage the information of the T3PT ");
                schemaBuilder.AddArrayField("jointData", typeof(string));
                schema = schemaBuilder.Finish();
            }
            Entity entity = new Entity(schema);
            Field field = schema.GetField("jointData");
            entity.Set<IList<string>>(field, array);
            ExternalDataWrapper.Current.Doc.ProjectInformation.SetEntity(entity);
        }


        /// <summary>
        /// Uses the current document when none is passed. Returns null when there is no document,
        /// when the schema is not registered or when ProjectInformation has no entity for it.
        /// </summary>
        public static string GetT3PTData(Document doc = null)
        {
            if (doc == null)
            {
                doc = ExternalDataWrapper.Current.Doc;
            }

            if (doc == null) { return null; }
            string fileNames = null;
            Schema schema = Schema.Lookup(m_T3PTSetup);
            if (schema != null)
            {
                Entity entity = doc.ProjectInformation.GetEntity(schema);
                if (entity.IsValid())
                {
                    Field field = schema.GetField("t3ptData");
                    IList<byte> data = entity.Get<IList<byte>>(field);
                    field = schema.GetField("FileName");
                    // GetFileName strips any folder from the stored name, so the output always
                    // lands directly in the application run folder.
                    string fileName = Path.GetFileName(entity.Get<string>(field));
                    fileNames = DotNetDll.AppBaseInfo.AppRunPath + @"\" + fileName;
                    if (File.Exists(fileNames))
                    {
                        // Deleting first matters because OpenOrCreate alone would keep bytes from
                        // a longer earlier file after the newly written data.
                        File.Delete(fileNames);
                    }
                    using (System.IO.FileStream fs = new System.IO.FileStream(fileNames, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
                    {
                        fs.Write(data.ToArray(), 0, data.Count);
                        fs.Close();
                    }
                }
            }
            return fileNames;
        }

        /// <param name="strRitFileName">文件名前缀</param>
        /// <param name="ofcepFileName">如果不为Null,则是新的</param>
        public static void SaveOfcepFile(string strRitFileName, string ofcepFileName = null)
        {
            #region 查询目录下的ofcp文件
            // The folder of strRitFileName is listed even when ofcepFileName is given. GetFiles
            // throws if that folder does not exist.
            var directoryName = Path.GetDirectoryName(strRitFileName);
            var files = Directory.GetFiles(directoryName);
            if (ofcepFileName == null && files != null && files.Length > 0)
            {
                foreach (var file in files)
                {
                    var extension = Path.GetExtension(file);
                    // Only the top folder is searched, and the extension is compared
                    // case-insensitively. The first match in the order GetFiles returns is the one
                    // used.
                    if (extension.ToLower().Equals(".ofcep"))
                    {
                        ofcepFileName = file;
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(ofcepFileName))
            {
                using (var fs = new FileStream(ofcepFileName, FileMode.Open, FileAccess.Read))
                {
                    byte[] fileData = new byte[fs.Length];
                    fs.Read(fileData, 0, fileData.Length);
                    // Only the file name is stored, not its folder, which is why GetT3PTData
                    // rebuilds the path from the application run folder.
                    var FileName = Path.GetFileName(ofcepFileName);
                    SaveFloorData(fileData, FileName);
                    fs.Close();
                }
            }
            #endregion
        }

        /// <summary>
        /// 删除轨道剖切文件
        /// </summary>
        public static void ClearT3PTData()
        {
            Schema schema = null;
            schema = Schema.Lookup(m_T3PTSetup);
            if (schema != null)
            {
                // Removes only the entity from ProjectInformation; the schema stays registered in
                // the session.
                ExternalDataWrapper.Current.Doc.ProjectInformation.DeleteEntity(schema);
            }
        }

        /// <summary>
        /// Returns a new list copied from the stored field. Returns null when there is no
        /// ProjectInformation, when the schema is not registered or when no entity is stored.
        /// </summary>
        public static List<string> GetJointData()
        {
            if (ExternalDataWrapper.Current.Doc.ProjectInformation == null)
            {
                return null;
            }
            Schema schema = Schema.Lookup(m_JointSetup);
            if (schema != null)
            {
                Entity entity = ExternalDataWrapper.Current.Doc.ProjectInformation.GetEntity(schema);
                if (entity.IsValid())
                {
                    Field field = schema.GetField("jointData");
                    return entity.Get<IList<string>>(field).ToList();
                }
            }
            return null;
        }
    }
}
