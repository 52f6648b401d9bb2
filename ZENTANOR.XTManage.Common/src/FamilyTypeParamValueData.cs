/*
 * Maps Rfa_FamilyTypeParamValue_Tb, whose rows are identified by a ParamDef_ID and FamilyType_ID
 * pair held in FamilyTypeParamValueKey, to FamilyTypeParamValueData objects.
 */
using System; 
using System.Web; 

using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common
{
    [Serializable]
    public class FamilyTypeParamValueKey
    {
        [KeyProperty]
        public string ParamDef_ID { get; set; }

        [KeyProperty]
        public string FamilyType_ID { get; set; }

        /// <summary>
        /// Joins the parts with a space, so "P1" and "T2" give "P1 T2"; GetHashCode hashes this
        /// text, so equal keys hash alike.
        /// </summary>
        public override string ToString()
        {
            return ParamDef_ID + " " + FamilyType_ID;
        }

        /// <summary>
        /// Null or another type is never equal; both parts must match.
        /// </summary>
        public override bool Equals(object obj)
        {
            FamilyTypeParamValueKey key = obj as FamilyTypeParamValueKey;
            if (key == null)
                return false;
            else
                return key.ParamDef_ID == this.ParamDef_ID && key.FamilyType_ID == this.FamilyType_ID;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }



    [ActiveRecord("Rfa_FamilyTypeParamValue_Tb")]
    public class FamilyTypeParamValueData : ZentanorRecordBase<FamilyTypeParamValueData>
    {
        [CompositeKey()]
        public FamilyTypeParamValueKey FamilyTypeParamValueID { get; set; }

        /// <summary>
        /// HasValue is a non-nullable int, saved as 0 when unset; StorageValue and
        /// StorageValueString are both plain strings with no conversion done here.
        /// </summary>
        [Property("HasValue")]
        public int HasValue { get; set; }

        [Property("StorageValue")]
        public string StorageValue { get; set; }

        [Property("StorageValueString")]
        public string StorageValueString { get; set; }

        [Property("Remark")]
        public string Remark { get; set; }

        [Property("OperUsrID")]
        public string OperUsrID { get; set; }

        [Property("OperDate")]
        public DateTime OperDate { get; set; }

        [Property("UpdateUsrID")]
        public string UpdateUsrID { get; set; }

        [Property("UpdateDate")]
        public DateTime UpdateDate { get; set; }
    }

}
