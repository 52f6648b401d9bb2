/*
 * Wraps a ParamDefValuePair with three settable fields, a storage value string, a formula and a
 * nullable locked flag, which the constructor leaves unset.
 */
namespace ZENTANOR.FamilyDB.UIs
{
    public class EditParamInfo
    {
        public EditParamInfo(ParamDefValuePair paramDefValuePair)
        {
            ParamDefValuePair = paramDefValuePair;
        }
        public ParamDefValuePair ParamDefValuePair { get; set; }
        public string StorageValueString { get; set; }
        public string Formula { get; set; }
        public bool? Locked { get; set; }
    }
}
