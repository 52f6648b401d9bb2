/*
 * Maps rows of Rfa_FamilyParamDef_Tb to FamilyParamDefData objects through Castle ActiveRecord,
 * one row per caller-assigned ParamDef_ID. Each row carries a Family_ID string plus many flag and
 * code columns, all non-nullable ints, so unset values are saved as 0. FamilyTypeParamValueKey
 * uses ParamDef_ID as one of its two key parts.
 */
using System; 
using System.Web; 

using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common
{
    [ActiveRecord("Rfa_FamilyParamDef_Tb")]
    public class FamilyParamDefData:ZentanorRecordBase<FamilyParamDefData>
    {
        /// <summary>
        /// Assigned key: ParamDef_ID is a varchar that the database does not generate, so set it
        /// before a new row is saved.
        /// </summary>
        [PrimaryKeyAttribute(PrimaryKeyType.Assigned,Column="ParamDef_ID")]
        public string ParamDef_ID { get; set; }

        /// <summary>
        /// Family_ID is a plain string in the same column name as FamilyData's key; no association
        /// is mapped.
        /// </summary>
        [PropertyAttribute("Family_ID")]
        public string Family_ID { get; set; }

        /// <summary>
        /// IsShared and the other Is and Def columns are ints rather than bools, unlike UserData's
        /// flags, so compare them with numbers.
        /// </summary>
        [PropertyAttribute("IsShared")]
        public int IsShared { get; set; }

        [PropertyAttribute("DefName")]
        public string DefName { get; set; }

        [PropertyAttribute("DisplayName")]
        public string DisplayName { get; set; }

        [PropertyAttribute("DefBuiltInParameter")]
        public int DefBuiltInParameter { get; set; }

        [PropertyAttribute("DefParameterGroup")]
        public int DefParameterGroup { get; set; }

        [PropertyAttribute("DefParameterType")]
        public int DefParameterType { get; set; }

        [PropertyAttribute("DefVisible")]
        public int DefVisible { get; set; }

        [PropertyAttribute("DefIsReadOnly")]
        public int DefIsReadOnly { get; set; }

        [PropertyAttribute("StorageType")]
        public int StorageType { get; set; }

        [PropertyAttribute("DisplayUnitType")]
        public int DisplayUnitType { get; set; }

        [PropertyAttribute("IsInstance")]
        public int IsInstance { get; set; }

        [PropertyAttribute("Formula")]
        public string Formula { get; set; }

        [PropertyAttribute("IsParameterLockable")]
        public int IsParameterLockable { get; set; }

        [PropertyAttribute("IsParameterLocked")]
        public int IsParameterLocked { get; set; }

        [PropertyAttribute("IsDeterminedByFormula")]
        public int IsDeterminedByFormula { get; set; }

        [PropertyAttribute("IsReadOnly")]
        public int IsReadOnly { get; set; }

        [PropertyAttribute("IsReporting")]
        public int IsReporting { get; set; }

        [PropertyAttribute("CanAssignFormula")]
        public int CanAssignFormula { get; set; }

        /// <summary>
        /// GUID is kept as a string, so no Guid parsing or format check happens on load or save.
        /// </summary>
        [PropertyAttribute("GUID")]
        public string GUID { get; set; }

        [PropertyAttribute("DefaultValue")]
        public string DefaultValue { get; set; }

        /// <summary>
        /// The attribute string, not the property name, picks the column, so renaming the C#
        /// property alone keeps the mapping.
        /// </summary>
        [PropertyAttribute("RangValue")]
        public string RangValue { get; set; }

        [PropertyAttribute("IsNormer")]
        public int IsNormer { get; set; }

        [PropertyAttribute("IsShow")]
        public int IsShow { get; set; }

        [PropertyAttribute("DataOrder")]
        public int DataOrder { get; set; }

        [PropertyAttribute("OperUsrID")]
        public string OperUsrID { get; set; }

        /// <summary>
        /// OperDate and UpdateDate are non-nullable, so an unset date is saved as
        /// DateTime.MinValue.
        /// </summary>
        [PropertyAttribute("OperDate")]
        public DateTime OperDate { get; set; }

        [PropertyAttribute("UpdateUsrID")]
        public string UpdateUsrID { get; set; }

        [PropertyAttribute("UpdateDate")]
        public DateTime UpdateDate { get; set; }
    }

}
