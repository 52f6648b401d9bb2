/*
 * Holds one ribbon panel's settings and its button list. It also provides the list operations used
 * when building the menu: selecting buttons by tab, detecting and resolving duplicate names, and
 * checking that assembly files exist. Buttons is created on first access, so it is never null.
 */
using System.Collections.Generic;
using System.IO;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitMenu.Configuration
{
    public class ZentanorPanelData
    {
        List<ZentanorButtonData> m_Buttons;

        public ZentanorPanelData(string strPanelName, bool boolGroupFlag, string strGroupImage, ButtonStyles buttonLayers)
        {
            this.PanelName = strPanelName;
            this.GroupFlag = boolGroupFlag;
            this.GroupImage = strGroupImage;
            // Styles is the panel's default, which GetConfigTabs copies into each button unless
            // the button overrides it.
            this.Styles = buttonLayers;
        }

        public string PanelName { get; set; }

        public bool GroupFlag { get; set; }

        public string GroupImage { get; set; }

        public RevitVer UseVersion { get; set; }

        public ButtonStyles Styles { get; set; }

        public bool Enabled { get; set; }

        public string Title { get; set; }

        public bool Visible { get; set; }

        //按钮集合
        public List<ZentanorButtonData> Buttons
        {
            get
            {
                if (m_Buttons == null)
                {
                    m_Buttons = new List<ZentanorButtonData>();
                }
                return m_Buttons;
            }
        }

        /// <summary>
        /// A case-sensitive substring match on each button's MenuTab; an empty menuTab matches
        /// every button. Returns null rather than an empty array when nothing matches.
        /// </summary>
        public ZentanorButtonData[] FilterButtons(string menuTab)
        {
            List<ZentanorButtonData> listBtns = new List<ZentanorButtonData>();
            foreach (ZentanorButtonData btnData in this.Buttons)
            {
                if (btnData.MenuTab.IndexOf(menuTab) > -1)
                {
                    listBtns.Add(btnData);
                }
            }
            if (listBtns.Count > 0)
            {
                return listBtns.ToArray();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Compares every pair of distinct button objects and returns true as soon as two different
        /// buttons share a ButtonName. An empty or single-button list gives false.
        /// </summary>
        public bool ExistsSameName()
        {
            foreach (ZentanorButtonData btnData in this.Buttons)
            {
                 foreach (ZentanorButtonData btnData2 in this.Buttons)
                {
                     if (btnData != btnData2)
                     {
                         if (btnData.ButtonName == btnData2.ButtonName)
                         {
                             return true;
                         }
                     }
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps buttons in order. It drops repeats of an object already kept, and any button whose
        /// name, assembly and class all equal those of a kept one. A same-named button with a
        /// different assembly or class has a new GUID appended to its ButtonName in place. For
        /// example, A(X, a.dll, K), B(X, b.dll, K) and C(X, a.dll, K) keep A and a renamed B, and
        /// drop C. Returns null when the list is empty.
        /// </summary>
        public ZentanorButtonData[] ClearSameNameAndAppTypeButtons()
        {
            List<ZentanorButtonData> listBtns = new List<ZentanorButtonData>();
            foreach (ZentanorButtonData btnData in this.Buttons)
            {
                bool sameImageFlag = false;
                foreach (ZentanorButtonData btnData2 in listBtns)
                {
                    //同一个对象不再重复加入
                    if (btnData == btnData2)
                    {
                        sameImageFlag = true;
                        break;
                    }
                    if (btnData.ButtonName == btnData2.ButtonName)
                    {
                        //相同名称但执行文件不是同一个也继续改名
                        //相同的文件名的应用程序不允许出现
                        if (btnData.AssemblyName == btnData2.AssemblyName && btnData.ClassName == btnData2.ClassName)
                        {
                            sameImageFlag = true;
                            break;
                        }
                        else
                        {
                            btnData.ButtonName = btnData.ButtonName + System.Guid.NewGuid();
                        }
                    }
                }
                if (sameImageFlag == false)
                {
                    listBtns.Add(btnData);
                }
            }
            if (listBtns.Count > 0)
            {
                return listBtns.ToArray();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Stops at the first non-separator button whose non-empty AssemblyName names no existing
        /// file, shows that path in a message and returns false. Buttons with no assembly path
        /// pass.
        /// </summary>
        public bool ValidateData()
        {
            foreach (ZentanorButtonData btnData in this.Buttons)
            {
                if (btnData.Styles != ButtonStyles.Separator && !string.IsNullOrEmpty(btnData.AssemblyName) && File.Exists(btnData.AssemblyName) == false)
                {
                    DotNetDll.MessageShowBase.Infomation(btnData.AssemblyName + " 不存在！");
                    return false;
                }
            }
            return true;
        }
    }
}
