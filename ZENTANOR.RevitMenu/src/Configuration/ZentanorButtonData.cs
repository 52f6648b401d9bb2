/*
 * Holds one ribbon command read from the menu XML, in one of two forms: a bare form with only
 * MenuTab, or a full form with name, text, image base path, assembly path and command class.
 * GetConfigTabs sets Styles and UseVersion after construction, and ApplyConfigTabs reads the
 * fields to build push buttons.
 */
namespace ZENTANOR.RevitMenu.Configuration
{
    public class ZentanorButtonData
    {
        public ZentanorButtonData(string menuTab)
        {
            this.MenuTab = menuTab;
        }

        /// <summary>
        /// Always sets IsGroup to false.
        /// </summary>
        public ZentanorButtonData(ZentanorPanelData penelData, string menuTab,string strButtonName, string strButtonText, string strImageName, string strAssemblyName, string strClassName)
            : this(penelData, menuTab, strButtonName, strButtonText, strImageName, strAssemblyName, strClassName, false)
        {
        }

        public ZentanorButtonData(ZentanorPanelData penelData, string menuTab, string strButtonName, string strButtonText, string strImageName, string strAssemblyName, string strClassName, bool isGroup)
        {
            ZentanorPanelData = penelData;
            MenuTab = menuTab;
            this.ButtonName = strButtonName;
            this.ButtonText = strButtonText;
            this.ImageName = strImageName;
            this.AssemblyName = strAssemblyName;
            this.ClassName = strClassName;
            this.IsGroup = isGroup;
        }

        public ZentanorPanelData ZentanorPanelData { get; set; }

        /// <summary>
        /// FilterButtons matches this by substring against a tab's MenuTab, so one value can serve
        /// several tabs.
        /// </summary>
        public string MenuTab { get; set; }

        public RevitVer UseVersion { get; set; }

        public string ButtonName { get; set; }

        public string ButtonText { get; set; }

        /// <summary>
        /// A base path without an extension; "16.png" and ".png" are appended to it for the small
        /// and large images.
        /// </summary>
        public string ImageName { get; set; }

        public string AssemblyName { get; set; }

        public string ClassName { get; set; }

        public bool IsGroup { get; set; }

        public ButtonStyles Styles { get; set; }

        public string ToolTip { get; set; }

        public string LongDescription { get; set; }
    }
}
