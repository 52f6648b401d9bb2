/*
 * Records files as archives of one folder class. The constructor loads the class by ID, then its
 * project through the class's FirstClassID, then the project's storage, and caches all three. The
 * instance methods copy each file's name and size, plus the class's project, package, Spec_ID and
 * Phase_ID values, into a new ArchivesData. UploadFile first copies the file into the storage;
 * CreateArchives records it where it lies. The static UploadFile stands apart and sends a file to
 * a remote server.
 */
using ZENTANOR.XTCenter.DataModel;
using NHibernate.Criterion;
using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;
using ZENTANOR.XTManage.Common.DataModel;
using ZENTANOR.DotNetDll.DataService;
using System.IO;
using ZENTANOR.DotNetDll;
using ProjectData = ZENTANOR.XTCenter.DataModel.ProjectData;

namespace ZENTANOR.XTCenter.Business.CreateRevitProject
{
    public class RevitMethod
    {
        private ClassData m_ClassData = null;
        private ProjectData m_ProjectData = null;
        private StorageData m_StorageData = null;

        /// <summary>
        /// If the class or project is not found, the matching fields stay null and the instance
        /// methods later fail on a null reference.
        /// </summary>
        public RevitMethod(string classID)
        {
            m_ClassData = ClassData.FindOne(Restrictions.Eq(ClassData.Properties.ClassID, classID));
            if (m_ClassData != null)
            {
                m_ProjectData = ProjectBus.GetProjectDataByClassId(m_ClassData.FirstClassID);
                // The loaded class takes the project's Package_ID, so archives created from it
                // carry the project's package.
                if (m_ProjectData != null && m_ClassData.Package_ID != m_ProjectData.Package_ID)
                {
                    m_ClassData.Package_ID = m_ProjectData.Package_ID;
                }
                if (m_ProjectData != null)
                {
                    m_StorageData = StorageData.Get(m_ProjectData.Storage_ID);
                }
            }
        }

        /// <summary>
        /// Copies the file to the storage's Other subfolder, then records it as an archive of this
        /// folder.
        /// </summary>
        public void UploadFile(string savePath)
        {
            FileInfo fileInfo = new FileInfo(savePath);
            string folderName = Path.Combine(m_StorageData.SubPath, "Other");
            ArchivesData archivesData = new ArchivesData();
            archivesData.Arch_ID = ArchivesData.GetNewId("ABC");
            archivesData.Class_ID = m_ClassData.Class_ID;
            archivesData.ArchName = fileInfo.Name;
            archivesData.ShowName = fileInfo.Name;
            // The stored copy is named by a fresh GUID key plus the original extension, e.g.
            // plan.rvt becomes <guid>.rvt, so uploads with the same name get distinct files;
            // ArchName and ShowName keep the original name.
            archivesData.Alias = PubMethod.CreateGuidKey() + fileInfo.Extension;
            archivesData.FileSize = fileInfo.Length;
            archivesData.Storage_ID = m_ProjectData.Storage_ID;
            archivesData.ClassPath = m_ClassData.ClassPath;
            archivesData.Package_ID = m_ClassData.Package_ID;
            archivesData.Proj_ID = m_ClassData.Proj_ID;
            archivesData.Spec_ID = m_ClassData.Spec_ID;
            archivesData.Phase_ID = m_ClassData.Phase_ID;
            // The record is created after the copy, so a failed upload leaves no record without
            // its file.
            FileOperate.UploadFile(fileInfo.FullName, folderName, archivesData.Alias);            

            archivesData.Create();
        }

        public void CreateArchives(string savePath)
        {
            FileInfo fileInfo = new FileInfo(savePath);
            ArchivesData archivesData = new ArchivesData();
            archivesData.Arch_ID = ArchivesData.GetNewId("ABC");
            archivesData.Class_ID = m_ClassData.Class_ID;
            archivesData.ArchName = fileInfo.Name;
            archivesData.ShowName = fileInfo.Name;
            // Here Alias holds the full given path, since no copy is made.
            archivesData.Alias = savePath;
            archivesData.FileSize = fileInfo.Length;
            archivesData.Storage_ID = m_ProjectData.Storage_ID;
            archivesData.ClassPath = m_ClassData.ClassPath;
            archivesData.Package_ID = m_ClassData.Package_ID;
            archivesData.Proj_ID = m_ClassData.Proj_ID;
            archivesData.Spec_ID = m_ClassData.Spec_ID;
            archivesData.Phase_ID = m_ClassData.Phase_ID;
            archivesData.Create();
        }

        public static bool UploadFile(string localPath, string subFoldName, string fileName, ServerData serverData)
        {
            using (RemoteDataService remoteData = new RemoteDataService(serverData.IP))
            {
                // With no subfolder, a backslash is added only if Path lacks one; a subfolder is
                // wrapped in backslashes, e.g. Path D:\Store, subfolder Other and file a.rvt give
                // D:\Store\Other\a.rvt.
                string filePath = serverData.Path + (string.IsNullOrEmpty(subFoldName) ? (serverData.Path.EndsWith(@"\") ? "" : @"\") : string.Format(@"\{0}\", subFoldName)) + fileName;
                string strRet = remoteData.UploadFileHelper(localPath, filePath, true);
                // Success is reported only when UploadFileHelper returns an empty string.
                return (strRet == "");
            }
        }
    }
}
