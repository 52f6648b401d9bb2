namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// Handler of Browser.SelectedFolderChanged.
    /// </summary>
    public delegate void SelectedFolderChangedEventHandler(object sender, SelectedFolderChangedEventArgs e);
}
