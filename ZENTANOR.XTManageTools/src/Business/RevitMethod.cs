/*
 * Records files against a catalogue class and optionally uploads them to that class's project
 * storage. The constructor resolves the class record by ID, then its project (through the
 * top-level class ID) and the project's storage, and keeps all three for the instance methods.
 * UploadFile sends the file to an RVT2 subfolder under a generated alias and then creates an
 * archive record. CreateArchives only creates the record and points it at the local path. The
 * static UploadFile builds the remote target path and reports success as a boolean.
 */
using NHibernate.Criterion;
using Castle.ActiveRecord;
using ZENTANOR.DotNetDll;
using ZENTANOR.XTManageTools.DataModel;
using System.IO;
using ProjectData = ZENTANOR.XTManageTools.DataModel.ProjectData;

namespace ZENTANOR.XTManageTools.Business
{
    public class RevitMethod
    {
        /// <summary>
        /// Each field stays null when its lookup fails. The instance methods dereference them
        /// without checks, so they need a class ID whose class, project and storage all resolve.
        /// </summary>
        private ClassData m_ClassData = null;
        private ProjectData m_ProjectData = null;
        private StorageData m_StorageData = null;
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="classID">构件目录的ID。</param>
        public RevitMethod(string classID)
        {
            ICriterion criterion = Expression.Eq(ClassData.Properties.ClassID, classID);
            m_ClassData = ClassData.FindOne(criterion);
            if (m_ClassData != null)
            {
                m_ProjectData = DataMethodBus.GetProjectDataByClassId(m_ClassData.FirstClassID);
                // This only changes the loaded object, and nothing here saves it. The archive
                // records built below copy this aligned Package_ID.
                if (m_ProjectData!=null && m_ClassData.Package_ID!=m_ProjectData.Package_ID)
                {
                    m_ClassData.Package_ID = m_ProjectData.Package_ID;
                }
                if(m_ProjectData!=null)
                {
                    m_StorageData = ActiveRecordBase<StorageData>.Get(m_ProjectData.Storage_ID);

                }
            }

        }
        /// <summary>
        /// 上传文件到服务器。
        /// </summary>
        /// <param name="savePath">保存文件的地址。</param>
        /// <param name="archType">文件类型。</param>
        public void UploadFile(string savePath,int archType)
        {
            FileInfo savePathInfo=new FileInfo(savePath);
            // Storage gets a StorageData only when the project was found.
            string subFoldName = Path.Combine(m_StorageData.SubPath,"RVT2");
            ArchivesData archivesData = new ArchivesData();
            archivesData.Arch_ID = ArchivesData.GetNewId("ABC");
            archivesData.Class_ID = m_ClassData.Class_ID;
            archivesData.ArchName = savePathInfo.Name;
            archivesData.ShowName = savePathInfo.Name;
            // The GUID key plus the original extension, such as ".rvt", becomes the stored file
            // name, so uploads with the same name do not collide on the server.
            archivesData.Alias = PubMethod.CreateGuidKey() + savePathInfo.Extension;
            archivesData.FileSize = savePathInfo.Length;
            archivesData.Storage_ID = m_ProjectData.Storage_ID;
            archivesData.ClassPath = m_ClassData.ClassPath;
            archivesData.Package_ID = m_ClassData.Package_ID;
            archivesData.Proj_ID = m_ClassData.Proj_ID;
            archivesData.Spec_ID = m_ClassData.Spec_ID;
            archivesData.Phase_ID = m_ClassData.Phase_ID;
            archivesData.ArchType = archType;
            // The record is created after the upload; if the upload fails, no record is left.
            XTManage.Common.FileOperate.UploadFile(savePathInfo.FullName,subFoldName,archivesData.Alias);


            archivesData.Create();
        }

        public void CreateArchives(string savePath, int archType)
        {
            FileInfo savePathInfo = new FileInfo(savePath);
            ArchivesData archivesData = new ArchivesData();
            archivesData.Arch_ID = ArchivesData.GetNewId("ABC");
            archivesData.Class_ID = m_ClassData.Class_ID;
            archivesData.ArchName = savePathInfo.Name;
            archivesData.ShowName = savePathInfo.Name;
            // No upload happens here. The alias keeps the path exactly as passed in, so the record
            // refers to the file where it already is.
            archivesData.Alias = savePath;
            archivesData.FileSize = savePathInfo.Length;
            archivesData.Storage_ID = m_ProjectData.Storage_ID;
            archivesData.ClassPath = m_ClassData.ClassPath;
            archivesData.Package_ID = m_ClassData.Package_ID;
            archivesData.Proj_ID = m_ClassData.Proj_ID;
            archivesData.Spec_ID = m_ClassData.Spec_ID;
            archivesData.Phase_ID = m_ClassData.Phase_ID;
            archivesData.Create();

        }

        /// <summary>
        /// 上传文件到服务器。
        /// </summary>
        /// <param name="localPath">文件路径.</param>
        /// <param name="subFoldName">指定人子文件夹名.</param>
        /// <param name="fileName">服务器上文件的名字.</param>
        /// <param name="serverData">服务器端.</param>
        public static bool UploadFile(string localPath, string subFoldName, string fileName, XTManage.Common.DataModel.ServerData serverData)
        {
            using (DotNetDll.DataService.RemoteDataService remoteDataService = new DotNetDll.DataService.RemoteDataService(serverData.IP))
            {
                // With Path "D:\Data" and no subfolder the target is "D:\Data\" + fileName. If
                // Path already ends with "\" nothing is added. With subfolder "RVT2" the target is
                // "D:\Data\RVT2\" + fileName.
                string ftpPath = serverData.Path + (string.IsNullOrEmpty(subFoldName) ? (serverData.Path.EndsWith("\\") ? "" : "\\") : string.Format("\\{0}\\", subFoldName)) + fileName;
                string resultStr = remoteDataService.UploadFileHelper(localPath, ftpPath,true);
                // Only an empty result string counts as success. Any other text, including null,
                // returns false.
                if (resultStr == "")
                    return true;
                return false;
            }
        }

    }
}
