namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 专业信息（Base_Specialty_Tb的一行）
    /// </summary>
    public class SpecialtyDataEntity
    {
        public string Spec_ID { get; set; }
        public string SpecName { get; set; }
        public string DataOrder { get; set; }
        public string OperUsrID { get; set; }
        public string OperDate { get; set; }
        public string Remark { get; set; }
    }
}
