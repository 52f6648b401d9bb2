/*
 * Carries one family lock record as a BaseEntity, with every field held as a string, including the
 * Locked flag, the begin and complete times and the operator date.
 */
using ZENTANOR.RevitBaseDll.Componets;


namespace ZENTANOR.FamilyDB.Componets
{
    public class DbFamilyLockedData : BaseEntity
    {
        public string Family_ID { get; set; }
        public string Locked { get; set; }
        public string BeginTime { get; set; }
        public string CompleteTime { get; set; }
        public string OperUsrID { get; set; }
        public string OperCnName { get; set; }
        public string OperDate { get; set; }
        public string Remark { get; set; }
    }
}
