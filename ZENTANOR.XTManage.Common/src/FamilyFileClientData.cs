/*
 * Defines FamilyFileKey, the Family_ID and SerialNo pair that identifies rows both in
 * Rfa_FamilyFileClient_Tb here and in Rfa_FamilyFile_Tb through FamilyFileData.
 */
using System; 
using System.Web; 

using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common
{
    [Serializable]
    public class FamilyFileKey
    {
        [KeyProperty]
        public string Family_ID { get; set; }

        [KeyProperty]
        public int SerialNo { get; set; }

        /// <summary>
        /// Joins the parts with a space, so Family_ID "F01" and SerialNo 3 give "F01 3";
        /// GetHashCode hashes this text.
        /// </summary>
        public override string ToString()
        {
            return Family_ID + " " + SerialNo.ToString();
        }

        /// <summary>
        /// Null or an object that is not a FamilyFileKey is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            FamilyFileKey key = obj as FamilyFileKey;
            if (key == null)
                return false;
            else
                return key.Family_ID == this.Family_ID && key.SerialNo == this.SerialNo;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

    }


    [ActiveRecord("Rfa_FamilyFileClient_Tb")]
    public class FamilyFileClientData:ZentanorRecordBase<FamilyFileClientData>
    {
        /// <summary>
        /// Both key parts must be set before saving, since neither is generated.
        /// </summary>
        [CompositeKey()]
        public FamilyFileKey FamilyFileClientID { get; set; }

        [Property("FileName")]
        public string FileName { get; set; }

        [Property("OperUsrID")]
        public string OperUsrID { get; set; }

    }

}
