/*
 * Lists the operations on family types and their parameters, and a separate set of class actions.
 */
using ZENTANOR.FamilyDB.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    public enum FamilyTypeOperates { NewType, Rename, DeleteType, AddParam, ModifyParam, DeleteParam, EditParamValue };
    public enum ClassOperateActions { Add, AddSub, Move, Delete, Update };
}
