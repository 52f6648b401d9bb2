/*
 * Declares a delegate that takes a new and an old name and returns a bool.
 */
namespace ZENTANOR.FamilyDB.UIs
{
    public delegate bool CheckNameInvalidateHandler(string newName, string oldName);
}
