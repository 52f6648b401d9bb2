namespace ZENTANOR.XTCenter.DataModel
{
    /// <summary>
    /// One row of the project resource view (Proj_AllResource_Vw): a sub-folder (BaseType 0) or a
    /// file of a folder, with the names of the users and project it refers to. Built from query
    /// rows, not stored. Permission is the logged-in user's right on it, Parent the folder it was
    /// listed under.
    /// </summary>
    public class ClassArchData
    {
        public string ObjectID { get; set; }
        public string ObjectName { get; set; }
        public string SuperID { get; set; }
        public string FirstClassID { get; set; }
        public int BaseType { get; set; }
        public string ClassPath { get; set; }
        public long FileSize { get; set; }
        public string OperUsrID { get; set; }
        public string OperCnName { get; set; }
        public string OperDate { get; set; }
        public string ModifyUsrID { get; set; }
        public string ModifyCnName { get; set; }
        public string ModifyDate { get; set; }
        public int Status { get; set; }
        public string CheckOutUsrID { get; set; }
        public string CheckOutCnName { get; set; }
        public string CheckOutDate { get; set; }
        public string CheckInDetails { get; set; }
        public string Type_ID { get; set; }
        public string TypeName { get; set; }
        public string Proj_ID { get; set; }
        public string ProjName { get; set; }
        public string ProjCode { get; set; }
        public string Spec_ID { get; set; }
        public string SpecName { get; set; }
        public string Phase_ID { get; set; }
        public string PhaseName { get; set; }
        public string Package_ID { get; set; }
        public ClassPermData Permission { get; set; }
        public ClassData Parent { get; set; }
    }
}
