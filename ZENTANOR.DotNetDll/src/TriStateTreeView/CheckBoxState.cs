namespace TriStateTreeView
{
    /// <summary>
    /// Check state of a tree node: unchecked, checked, or mixed when only some children are
    /// checked.
    /// </summary>
    public enum CheckBoxState
    {
        Unchecked,
        Checked,
        Mixed
    }
}
