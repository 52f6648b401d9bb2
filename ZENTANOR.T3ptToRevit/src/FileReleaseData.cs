/*
 * Parses one member-end release record into a member id and two flags saying whether the start and
 * the end are hinged.
 */
using System;
using Autodesk.Revit.DB.Structure;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 杆端释放的四个选项
    /// </summary>
    public class FileReleaseData : FileBaseData
    {
        public static string iEL = "iEL ID";//杆件Id
        public static string ReleaseI = "Release I";
        public static string ReleaseJ = "Release J";
        public int Id
        {
            get;
            set;
        }
        /// <summary>
        /// 是否与起点铰接
        /// </summary>
        public bool StartIsGJ
        {
            get;
            set;
        }
        /// <summary>
        /// 是否与终点铰接
        /// </summary>
        public bool EndIsGJ
        {
            get;
            set;
        }

        public override FileBaseData NewData(string[] values)
        {
            FileReleaseData releData = null;
            // Records with fewer than three fields yield null, and a non-numeric id makes
            // Convert.ToInt32 throw.
            if (values.Length >= 3)
            {
                releData = new FileReleaseData();
                int id = Convert.ToInt32(values[0]);
                releData.Id = id;
                // Only the exact text 0, after trimming, marks an end as hinged; for example,
                // fields 12, 0, 1 give Id 12, StartIsGJ true and EndIsGJ false.
                releData.StartIsGJ = values[1].Trim().Equals("0");
                releData.EndIsGJ = values[2].Trim().Equals("0");
            }
            return releData;
        }
    }
}
