/*
 * Provides the plugin's WPF page as a Revit dockable pane, tabbed behind the Project Browser, and
 * swaps the pane content to show a table. ShowData builds the display control by type name from
 * this assembly, fills it with the table and puts it in place of the panel's first child.
 */
using System;
using System.Data;
using System.Reflection;
using Autodesk.Revit.UI;
using System.Windows.Controls;

namespace ZENTANOR.FenlabexToRevit
{
    public partial class RevitDockablePage : Page, IDockablePaneProvider
    {
        public Action m_showDatAction;

        public RevitDockablePage()
        {
            InitializeComponent();
        }

        #region IDockablePaneProvider

        public void SetupDockablePane(DockablePaneProviderData data)
        {
            //将创建好的窗体类赋值
            data.FrameworkElement = this as System.Windows.FrameworkElement;
            //配置窗体初始状态 - 停靠位置和与原有组件托管关系
            data.InitialState = new DockablePaneState
            {
                DockPosition = DockPosition.Tabbed,
                TabBehind = DockablePanes.BuiltInDockablePanes.ProjectBrowser
            };
        }



        public void ShowData(DataTable showTable, ShowName showName = ShowName.ShowAll)
        {
            if (showTable != null)
            {
                // Config.GetFullName maps showName to a type name; if that name does not give a
                // ShowData instance, the pane is left unchanged.
                Assembly assembly = Assembly.LoadFrom(this.GetType().Assembly.Location);//获取程序集
                ShowData paleteControl = assembly.CreateInstance(Config.GetFullName(showName)) as ShowData;//创建类实例

                if (paleteControl == null) return;
                // Only the first child is removed before the new control is added.
                if (Panel.Children.Count > 0) Panel.Children.RemoveAt(0);
                paleteControl.Show(showTable);
                Panel.Children.Add(paleteControl);
            }
        }
        #endregion
    }
}
