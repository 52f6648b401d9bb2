/*
 * Builds the add-in's Revit ribbon from an XML menu definition embedded in this assembly.
 * LoadMenus first checks the active add-in id. GetConfigTabs then reads the XML in two passes:
 * Panel elements yield panels holding only the buttons whose Modules meet the licensed feature
 * list and whose RevitVer flags admit the running release, and Tab elements then pick, by MenuTab
 * text, which of those buttons each tab shows. ApplyConfigTabs turns the resulting tab, panel and
 * button data into ribbon tabs, panels, pulldowns, stacks and separators. Errors are shown to the
 * user and reported as a false or null result rather than thrown.
 */
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Xml;
using ZENTANOR.DotNetDll.RUtility;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitMenu.Configuration
{
    public class MenuConfig
    {
        /// <summary>
        /// Returns false without touching the ribbon when no add-in id is active, when the id is
        /// not the one fixed product id, or when no tab survives filtering; otherwise returns the
        /// result of ApplyConfigTabs. listMenu is the list of licensed module names handed on to
        /// GetConfigTabs.
        /// </summary>
        public static bool LoadMenus(UIControlledApplication application, string strInstallPath,
                    List<string> listMenu)
        {
            try
            {
                if (application.ActiveAddInId == null)
                {
                    return false;
                }
                Guid productid = application.ActiveAddInId.GetGUID();
                string productName = "";
                // Only this single id fills productName; any other add-in id leaves it empty and
                // stops at the length check below.
                if (productid.ToString().ToUpper() == "EABBE53F-04A0-4D10-905F-FE4DB67E1F3C")
                {
                    productName = DotNetDll.Security2.Product.TSBIM.ToString();
                }
                if (productName.Length == 0)
                {
                    return false;
                }
                // VersionNumber is a year string such as "2014"; GetConfigTabs matches it against
                // the RevitVer flags of each button.
                string strRevitVersion = application.ControlledApplication.VersionNumber;
                ZentanorTabData[] tabs = GetConfigTabs( strInstallPath, strRevitVersion, listMenu);
                // A null result means GetConfigTabs has already shown its own error. An empty
                // array means no tab kept a panel. Both cases show this message as well.
                if (tabs == null || tabs.Length <= 0)
                {
                    MessageShow.Show("示例软件菜单加载错误：菜单配置文件异常");
                    return false;
                }
                return ApplyConfigTabs(application, tabs);
            }
            catch (Exception ex)
            {
                // Exceptions from ApplyConfigTabs or the Revit ribbon API end up here, so they
                // never reach the add-in startup.
                MessageShow.Show("示例软件菜单加载错误", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Case-insensitive mapping of an XML style name. Any unrecognised text, including an empty
        /// attribute, falls back to Pushdown. A null argument throws from ToLower.
        /// </summary>
        public static ButtonStyles GetButtonStyle(string strBtnsTyle)
        {
            ButtonStyles buttonStyle = ButtonStyles.Pushdown;
            switch (strBtnsTyle.ToLower())
            {
                case "separator":
                    buttonStyle = ButtonStyles.Separator;
                    break;
                case "large":
                    buttonStyle = ButtonStyles.Large;
                    break;
                case "pushdown":
                    buttonStyle = ButtonStyles.Pushdown;
                    break;
                case "stacked":
                    buttonStyle = ButtonStyles.Stacked;
                    break;
                default:
                    break;
            }
            return buttonStyle;
        }

        /// <summary>
        /// Builds a flag set by substring search, so one attribute can name several releases. For
        /// example, "R12,R14" gives R12|R14 = 5, and "r15" gives R15 = 8 because the text is
        /// upper-cased first. Text naming none of them yields Unkonw (0), which fails every release
        /// case in GetConfigTabs.
        /// </summary>
        public static RevitVer GetRevitVer(string strRevitVer)
        {
            RevitVer revitVer = RevitVer.Unkonw;
            if (strRevitVer.ToUpper().IndexOf("R12") > -1)
            {
                revitVer = revitVer | RevitVer.R12;
            }
            if (strRevitVer.ToUpper().IndexOf("R13") > -1)
            {
                revitVer = revitVer | RevitVer.R13;
            }
            if (strRevitVer.ToUpper().IndexOf("R14") > -1)
            {
                revitVer = revitVer | RevitVer.R14;
            }
            if (strRevitVer.ToUpper().IndexOf("R15") > -1)
            {
                revitVer = revitVer | RevitVer.R15;
            }
            return revitVer;
        }

        /// <summary>
        /// Reads the embedded MenuConfig.xml and returns the tabs to create. strInstallPath locates
        /// the RibbonImage and DLL folders, strRevitVersion filters buttons by release, and listFea
        /// holds the licensed module names. A missing required attribute or child element throws
        /// inside the try and turns into an error message and a null result.
        /// </summary>
        public static ZentanorTabData[] GetConfigTabs(string strInstallPath, string strRevitVersion, List<string> listFea)
        {
            try
            {
                string strResource = "ZENTANOR.RevitMenu.MenuConfig.xml";
                // The resource name must match the embedded file's name exactly; otherwise the
                // stream is null and Load throws into the catch below.
                Stream stream = Assembly.GetAssembly(typeof(MenuApp)).GetManifestResourceStream(strResource);
                XmlDocument xmlDom = new XmlDocument();
                xmlDom.Load(stream);
                XmlElement xmlRoot = xmlDom.DocumentElement;
                string strImageFolder = Path.Combine(strInstallPath, "RibbonImage");
                // Holds every panel that kept at least one button. The Tab pass below copies from
                // these panels rather than rereading the XML.
                List<ZentanorPanelData> listBtnsOfSingleTabList = new List<ZentanorPanelData>();
                XmlNodeList listPanel = xmlRoot.SelectNodes("Panel");
                foreach (XmlNode panel in listPanel)
                {
                    // All five panel attributes are required; a missing one throws a
                    // NullReferenceException that the outer catch reports.
                    string strPanelName = panel.Attributes["PanelName"].Value.Trim();
                    bool boolGroupFlag = bool.Parse(panel.Attributes["GroupFlag"].Value.Trim());
                    string strGroupImage = panel.Attributes["GroupImage"].Value.Trim();
                    string strBtnsTyle = panel.Attributes["ButtonStyles"].Value.Trim();
                    string strRevitVer = panel.Attributes["RevitVer"].Value.Trim();
                    RevitVer revitVer = GetRevitVer(strRevitVer);
                    ButtonStyles btnsTypes = GetButtonStyle(strBtnsTyle);
                    // An empty GroupImage falls back to LargeImage.png, so every panel built here
                    // carries a non-empty image path.
                    if (strGroupImage.Length <= 0)
                    {
                        strGroupImage = Path.Combine(strImageFolder, "LargeImage.png");
                    }
                    else
                    {
                        strGroupImage = Path.Combine(strImageFolder, strGroupImage);
                    }
                    ZentanorPanelData ZENTANORPanelData = new ZentanorPanelData(strPanelName, boolGroupFlag, strGroupImage, btnsTypes);
                    XmlNodeList listBtn = panel.SelectNodes("Button");
                    List<ZentanorButtonData> listBtns = new List<ZentanorButtonData>();
                    foreach (XmlNode btn in listBtn)
                    {
                        // Each button inherits the panel's style and release flags unless it
                        // carries its own ButtonStyles or RevitVer attribute.
                        ButtonStyles iBtnsTypes = btnsTypes;
                        RevitVer btnRevitVer = revitVer;
                        if (btn.Attributes.Count > 0)
                        {
                            XmlAttribute btnStylesAttr = btn.Attributes["ButtonStyles"];
                            if (btnStylesAttr != null)
                            { 
                                string iBtnStyle = btnStylesAttr.Value.Trim();
                                iBtnsTypes = GetButtonStyle(iBtnStyle);
                            }
                            XmlAttribute btnRevitVerAttr = btn.Attributes["RevitVer"];
                            if (btnRevitVerAttr != null)
                            {
                                string iBtnRevitVer = btnRevitVerAttr.Value.Trim();
                                btnRevitVer = GetRevitVer(iBtnRevitVer);
                            }
                        }
                        string strMenuTab = btn.SelectSingleNode("MenuTab").InnerText.Trim();
                        string Modules = btn.SelectSingleNode("Modules").InnerText.Trim();
                        // Entries are compared with listFea exactly as split, so "A, B" yields "
                        // B" with its leading space.
                        string[] listModules = Modules.Split(',');
                        //如果模块交集不为空则有授权
                        bool condition =false;
                        foreach (string fea in listModules)
                        {
                            if (listFea.Contains(fea))
                            {
                                condition = true;break;
                            }
                        }
                        if (condition)
                        {
                            ZentanorButtonData ZENTANORButtonData = null;
                            // A button element with more than three child nodes is treated as a
                            // full command button, and every element read below must then exist.
                            // One with three or fewer child nodes becomes a bare item carrying
                            // only MenuTab.
                            if (btn.ChildNodes.Count > 3)
                            {
                                string strButtonName = btn.SelectSingleNode("ButtonName").InnerText.Trim();
                                string strButtonText = btn.SelectSingleNode("ButtonText").InnerText.Trim();
                                string strButtonAppImageName = btn.SelectSingleNode("ImageName").InnerText.Trim();
                                string strAssemblyName = btn.SelectSingleNode("DllName").InnerText.Trim();
                                string strClassName = btn.SelectSingleNode("ClassName").InnerText.Trim();
                                // DllName is taken as relative to the DLL folder under the install
                                // path.
                                strAssemblyName = Path.Combine(strInstallPath, @"DLL\" + strAssemblyName);
                                string strToolTip = btn.SelectSingleNode("ToolTip").InnerText.Trim();
                                string strLongDescription = btn.SelectSingleNode("LongDescription").InnerText.Trim();
                                //按照版本替换文件
                                string append = "";
                                append = "R14.dll";
                                // ImageName stays a base path without an extension;
                                // ApplyConfigTabs appends "16.png" and ".png" to it.
                                strButtonAppImageName = Path.Combine(strImageFolder, strButtonAppImageName);
                                // For example, "...\DLL\Tool.dll" becomes "...\DLL\ToolR14.dll".
                                strAssemblyName = strAssemblyName.Replace(".dll", append);

                                ZENTANORButtonData = new ZentanorButtonData(ZENTANORPanelData,strMenuTab, strButtonName, strButtonText, strButtonAppImageName, strAssemblyName, strClassName);
                                ZENTANORButtonData.ToolTip = strToolTip;
                                ZENTANORButtonData.LongDescription = strLongDescription;
                            }
                            else
                            {
                                // In a bare item every field except MenuTab stays null until
                                // Styles and UseVersion are set below.
                                ZENTANORButtonData = new ZentanorButtonData(strMenuTab); 
                            }
                            ZENTANORButtonData.Styles = iBtnsTypes;
                            ZENTANORButtonData.UseVersion = btnRevitVer;
                            // A continue inside this switch skips to the next XML button, so the
                            // item is never added. For example, flags R13|R14 under "2014" give (6
                            // & 4) == 4 and the button stays; under "2012" they give (6 & 1) == 0
                            // and it is dropped. Any version string not listed here keeps every
                            // button regardless of its flags.
                            switch (strRevitVersion)
                            {
                                case "2012":
                                    if ((btnRevitVer & RevitVer.R12) != RevitVer.R12)
                                    {continue;} break;
                                case "2013":
                                    if ((btnRevitVer & RevitVer.R13) != RevitVer.R13)
                                    {continue;} break;
                                case "2014":
                                    if ((btnRevitVer & RevitVer.R14) != RevitVer.R14)
                                    {continue;} break;
                                case "2015":
                                    if ((btnRevitVer & RevitVer.R15) != RevitVer.R15)
                                    {continue;} break;
                                default:
                                    break;
                            }
                            listBtns.Add(ZENTANORButtonData);
                        }
                    }
                    // Panels left with no buttons after licence and version filtering are dropped
                    // here and never reach the Tab pass.
                    if (listBtns.Count > 0)
                    {
                        ZENTANORPanelData.Buttons.AddRange(listBtns.ToArray());
                        listBtnsOfSingleTabList.Add(ZENTANORPanelData);
                    }
                }
                // Second pass: each licensed Tab selects, from the surviving panels, the buttons
                // whose MenuTab contains this tab's MenuTab text.
                XmlNodeList listTab = xmlRoot.SelectNodes("Tab");
                List<ZentanorTabData> listTabData = new List<ZentanorTabData>();
                foreach (XmlNode tab in listTab)
                {
                    string strTabName = tab.Attributes["TabName"].Value.Trim();
                    string strMenuTab = tab.SelectSingleNode("MenuTab").InnerText.Trim();
                    string strModules = tab.SelectSingleNode("Modules").InnerText.Trim();
                    string[] listModules = strModules.Split(',');
                    //如果模块交集不为空则有授权
                    bool condition = false;
                    foreach (string fea in listModules)
                    {
                        if (listFea.Contains(fea))
                        {
                            condition = true;
                            break;
                        }
                    }
                    if (condition)
                    {
                        List<ZentanorPanelData> listPanelData = new List<ZentanorPanelData>();
                        // Each tab gets a fresh panel copy holding only its matching buttons, so
                        // one XML panel can appear in several tabs with different subsets. The
                        // button objects themselves are shared between these copies.
                        foreach (ZentanorPanelData panel in listBtnsOfSingleTabList)
                        {
                            ZentanorButtonData[] SingleResultBtns = panel.FilterButtons(strMenuTab);
                            if (SingleResultBtns != null && SingleResultBtns.Length > 0)
                            {
                                ZentanorPanelData panelObj = new ZentanorPanelData(panel.PanelName,panel.GroupFlag,panel.GroupImage,panel.Styles);
                                panelObj.Buttons.AddRange(SingleResultBtns);
                                listPanelData.Add(panelObj);
                            }
                        }
                        ZentanorTabData singleConfiTabData = new ZentanorTabData(strTabName);
                        singleConfiTabData.TabText = strMenuTab;
                        singleConfiTabData.Panels.AddRange(listPanelData.ToArray());
                        // A licensed tab whose MenuTab matches no surviving button is left out of
                        // the result.
                        if (singleConfiTabData.Panels.Count > 0)
                        {
                            listTabData.Add(singleConfiTabData);
                        }
                    }
                }
                return listTabData.ToArray();
            }
            catch (Exception ex)
            {
                // The stack trace is shown along with the message; LoadMenus then shows its own
                // message for the null result.
                ZENTANOR.RevitBaseDll.Extends.MessageShow.Show("示例软件菜单加载错误",ex.Message+ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Creates the ribbon for each tab in array order. Exceptions from the Revit API are not
        /// caught here and reach the handler in LoadMenus. Returns true whenever it runs to the
        /// end.
        /// </summary>
        public static bool ApplyConfigTabs(UIControlledApplication app, ZentanorTabData[] configTabs)
        {
            foreach (ZentanorTabData tabData in configTabs)
            {
                try
                {
                    // GetRibbonPanels throws when no tab of that name exists yet, and the catch
                    // then creates the tab; a tab that already exists is reused.
                    app.GetRibbonPanels(tabData.TabName);
                }
                catch
                {
                    app.CreateRibbonTab(tabData.TabName);
                }
                foreach (ZentanorPanelData itemPnlData in tabData.Panels)
                {
                    // Shows a message for the first button whose assembly file is missing. Its
                    // result is not checked, so the panel is still built.
                    itemPnlData.ValidateData();
                    RibbonPanel ribbonPanel = app.CreateRibbonPanel(tabData.TabName, itemPnlData.PanelName);

                    PulldownButton pulldown = null;

                    List<PushButtonData> listStackedbutton = new List<PushButtonData>();
                    // pulldown and listStackedbutton carry state across iterations: pulldown is
                    // the open pulldown that consecutive Pushdown items join, and
                    // listStackedbutton holds up to two Stacked items still waiting to be placed.
                    for (int j = 0; j < itemPnlData.Buttons.Count; j++)
                    {
                        ZentanorButtonData buttonData = itemPnlData.Buttons[j];
                        PushButtonData push = null;
                        // Separators get no PushButtonData, so push stays null for them.
                        if (buttonData.Styles != ButtonStyles.Separator)
                        {
                            push = new PushButtonData(buttonData.ButtonName, buttonData.ButtonText, buttonData.AssemblyName, buttonData.ClassName);
                            // The tooltip and long description are copied only when an image base
                            // name is set. For example, an ImageName of ...\RibbonImage\Wall loads
                            // Wall16.png as the small image and Wall.png as the large one.
                            if (string.IsNullOrEmpty(buttonData.ImageName) == false)
                            {
                                push.Image = new BitmapImage(new Uri(buttonData.ImageName+"16.png"));
                                push.LargeImage = new BitmapImage(new Uri(buttonData.ImageName + ".png"));
                                push.ToolTip = buttonData.ToolTip;
                                push.LongDescription = buttonData.LongDescription;
                            }
                        }
                        // Stacked buttons still pending (one or two) are flushed before any other
                        // kind of item, since a stack only completes at three or at the panel's
                        // last button.
                        if (buttonData.Styles != ButtonStyles.Stacked)
                        {
                            if (listStackedbutton.Count == 1)
                            {
                                ribbonPanel.AddItem(listStackedbutton[0]);
                            }
                            else if (listStackedbutton.Count == 2)
                            {
                                ribbonPanel.AddStackedItems(listStackedbutton[0], listStackedbutton[1]);
                            }
                            listStackedbutton.Clear();
                        }
                        switch (buttonData.Styles)
                        {
                            case ButtonStyles.Separator:
                                // Clearing pulldown makes the next Pushdown item open a new
                                // pulldown. Large and Stacked items do not clear it, so Pushdown
                                // items on either side of them join the same pulldown.
                                pulldown = null;
                                ribbonPanel.AddSeparator();
                                break;
                            case ButtonStyles.Large:
                                ribbonPanel.AddItem(push);
                                break;
                            case ButtonStyles.Pushdown:
                                if (pulldown == null)
                                {
                                    // The index j makes the pulldown's internal name unique within
                                    // the panel; for example, panel "Walls" at index 3 gives
                                    // "pushWalls3".
                                    PulldownButtonData pulldownbuttondata = new PulldownButtonData("push" + itemPnlData.PanelName + j, itemPnlData.PanelName);
                                    pulldown = ribbonPanel.AddItem(pulldownbuttondata) as PulldownButton;
                                    // Panels built by GetConfigTabs always have a non-empty
                                    // GroupImage, so the group image and the literal "ToolTip" and
                                    // "LongDescription" texts are applied here.
                                    if (itemPnlData.GroupImage.Length > 0)
                                    {
                                        pulldown.LargeImage = new BitmapImage(new Uri(itemPnlData.GroupImage));
                                        pulldown.Image = new BitmapImage(new Uri(itemPnlData.GroupImage));
                                        pulldown.ItemText = itemPnlData.PanelName; pulldown.ToolTip = "ToolTip"; pulldown.LongDescription = "LongDescription";
                                    }
                                }
                                // The first button added to a pulldown gives it its text. When
                                // that button has an image, it also replaces the group image and
                                // the placeholder texts set above.
                                if (pulldown.GetItems().Count == 0)
                                {
                                    pulldown.ItemText = buttonData.ButtonText;
                                    if (string.IsNullOrEmpty(buttonData.ImageName) == false)
                                    {
                                        pulldown.Image = new BitmapImage(new Uri(buttonData.ImageName + "16.png"));
                                        pulldown.LargeImage = new BitmapImage(new Uri(buttonData.ImageName + ".png"));
                                        pulldown.ToolTip = buttonData.ToolTip;
                                        pulldown.LongDescription = buttonData.LongDescription;
                                    }
                                }
                                pulldown.AddPushButton(push);
                                break;
                            // Stacked items are placed in threes. At the panel's last button, a
                            // leftover pair becomes a two-item stack and a single leftover becomes
                            // a plain item. For example, five consecutive Stacked buttons that end
                            // the panel give a stack of three and then a stack of two; four give a
                            // stack of three and one plain button.
                            case ButtonStyles.Stacked:
                                listStackedbutton.Add(push);
                                if (listStackedbutton.Count == 3)
                                {
                                    ribbonPanel.AddStackedItems(listStackedbutton[0], listStackedbutton[1], listStackedbutton[2]);
                                    listStackedbutton.Clear();
                                }
                                else if (listStackedbutton.Count == 2 && j == (itemPnlData.Buttons.Count - 1))
                                {
                                    ribbonPanel.AddStackedItems(listStackedbutton[0], listStackedbutton[1]);
                                    listStackedbutton.Clear();
                                }
                                else if (j == (itemPnlData.Buttons.Count - 1))
                                {
                                    ribbonPanel.AddItem(push);
                                    listStackedbutton.Clear();
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false when no add-in id is active. Otherwise it passes the add-in's GUID, the
        /// Revit product and the version string to RevitStartHelper.ClearAddInFile and returns that
        /// method's result.
        /// </summary>
        public static bool ClearAddInFile(UIControlledApplication application)
        {
            if (application.ActiveAddInId == null)
            {
                return false;
            }
            Guid productid = application.ActiveAddInId.GetGUID();
            string product = application.ControlledApplication.Product.ToString();
            string strRevitVersion = application.ControlledApplication.VersionNumber;
           return RevitStartHelper.ClearAddInFile(productid, product, strRevitVersion);
        }
    }
}
