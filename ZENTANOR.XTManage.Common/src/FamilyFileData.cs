/*
 * Maps rows of Rfa_FamilyFile_Tb to FamilyFileData objects, identified by the FamilyFileKey
 * defined alongside FamilyFileClientData, so a row here and one in Rfa_FamilyFileClient_Tb with
 * the same Family_ID and SerialNo have equal keys.
 */
using System; 
using System.Web; 

 
using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common
{
    [ActiveRecord("Rfa_FamilyFile_Tb")]
    public class FamilyFileData : ZentanorRecordBase<FamilyFileData>
    {
        [CompositeKey()]
        public FamilyFileKey FamilyFileID { get; set; }

        [PropertyAttribute("FileName")]
        public string FileName { get; set; }

        [PropertyAttribute("Alias")]
        public string Alias { get; set; }

        /// <summary>
        /// FileSize is a long and DownloadTimes an int, both non-nullable, so unset values are
        /// saved as 0.
        /// </summary>
        [PropertyAttribute("FileSize")]
        public long FileSize { get; set; }

        [PropertyAttribute("SavePath")]
        public string SavePath { get; set; }

        /// <summary>
        /// Server_ID uses the same column name as ServerData's key but is a plain string with no
        /// mapped association.
        /// </summary>
        [PropertyAttribute("Server_ID")]
        public string Server_ID { get; set; }

        [PropertyAttribute("Picture2d")]
        public string Picture2d { get; set; }

        [PropertyAttribute("Picture3d")]
        public string Picture3d { get; set; }

        [PropertyAttribute("PictureSm")]
        public string PictureSm { get; set; }

        [PropertyAttribute("Version")]
        public string Version { get; set; }

        [PropertyAttribute("Remark")]
        public string Remark { get; set; }

        [PropertyAttribute("DownloadTimes")]
        public int DownloadTimes { get; set; }
    }
}
