/*
 * Holds one ribbon tab: TabName comes from the XML Tab attribute, TabText from its MenuTab, and
 * its panel list is created on first access, so it is never null.
 */
using System;
using System.Collections.Generic;

namespace ZENTANOR.RevitMenu.Configuration
{
    public class ZentanorTabData
    {
        List<ZentanorPanelData> m_Panels;

        public ZentanorTabData(string strTabName)
        {
            this.TabName = strTabName;
        }

        /// <summary>
        /// Tab名称
        /// </summary>
        public string TabName { get; set; }

        public string TabText { get; set; }

        public List<ZentanorPanelData> Panels
        {
            get
            {
                if (m_Panels == null)
                {
                    m_Panels = new List<ZentanorPanelData>();
                }
                return m_Panels;
            }
        }

        /// <summary>
        /// Collects buttons from all panels whose assembly, class, name or text contains
        /// strFindText, case-sensitively, skipping null fields. Unlike FilterButtons, it returns an
        /// empty array rather than null when nothing matches. An empty search text matches every
        /// button that has at least one of those fields set.
        /// </summary>
        public ZentanorButtonData[] FindButtonItem(string strFindText)
        {
            List<ZentanorButtonData> listBtns = new List<ZentanorButtonData>();
            foreach (ZentanorPanelData panel in this.Panels)
            {
                foreach (ZentanorButtonData btnData in panel.Buttons)
                {
                    if (
                        (btnData.AssemblyName != null && btnData.AssemblyName.IndexOf(strFindText) > -1)
                        || (btnData.ClassName != null && btnData.ClassName.IndexOf(strFindText) > -1)
                        || (btnData.ButtonName != null && btnData.ButtonName.IndexOf(strFindText) > -1)
                        || (btnData.ButtonText != null && btnData.ButtonText.IndexOf(strFindText) > -1)
                        )
                    {
                        listBtns.Add(btnData);
                    }
                }
            }
            return listBtns.ToArray();
        }
    }
}
