namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// Kind of text a ComboBoxMemory accepts; the RegexAttribute on a member supplies its
    /// validate, text and value patterns.
    /// </summary>
    public enum ComboBoxMemoryTextType
    {
        /// <summary>
        /// Any text, unchanged.
        /// </summary>
        [Regex("", "", "", "", "", "")]
        任意字符,

        /// <summary>
        /// Patterns set by hand through the Zentanor*Pattern properties.
        /// </summary>
        自定义
    }
}
