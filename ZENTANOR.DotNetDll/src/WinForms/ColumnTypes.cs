namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// Kind of a DataGridViewPageable column.
    /// </summary>
    public enum ColumnTypes
    {
        Text,
        List,
        Image,
        Check,
        Link,
        // The same kinds under the names part ZENTANOR.XTManage.Common's ZentanorGridViewPageable uses.
        TextBox = Text,
        ComboBox = List,
        CheckBox = Check
    }
}
