/*
 * Builds a small top-most tool window, parented to the main window, whose menu strip holds one
 * item per open document. Each item's drop-down lists that document's open view windows, followed
 * by auto-save, close, open-location and hide entries. LoadOpenedViews schedules
 * LoadOpenedViewsHandler one second later. The handler finds or creates the document item,
 * rebuilds its view entries, marks the active view through SetActiveView, and shows and
 * repositions the form via ShowTool and AutoChangeSize. Menu item Tags carry all the state:
 * top-level items hold the Document, view entries hold a TuiView, and the auto-save menu holds
 * first a marker string and then a Timer. UnloadDocumentMenu removes a document's item, stops its
 * timer and hides the form once no item is left.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Autodesk.Revit;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Component;
using MessageBox = ZENTANOR.DotNetDll.MessageShowBase;
using Autodesk.Revit.UI;
using UserApp = ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// 视图切换工具窗体类
    /// </summary>
    public class ViewTool : System.Windows.Forms.Form
    {
        /// <summary>
        /// 获取或设置当前进程的主窗口句柄
        /// </summary>
        protected IntPtr Hwnd;
        /// <summary>
        /// Counts retries of the delayed load when no view windows were found; it is only 0 or 1
        /// and is reset to 0 once a load goes through.
        /// </summary>
        private int retryCount;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each top-level item stands for one document and keeps that Document in its Tag; several
        /// methods cast the Tag straight to Document.
        /// </summary>
        private MenuStrip menuStrip1;
        /// <summary>
        /// 视图切换工具视图隐藏事件
        /// </summary>
        public Action HideToolView;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up a fixed tool window with no control box or taskbar entry that stays on top;
        /// document items are added at runtime by LoadOpenedViewsHandler.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(136, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ViewTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(136, 25);
            this.ControlBox = false;
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ViewTool";
            this.RightToLeftLayout = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "视图控制工具";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ViewTool()
        {
            // The main window handle is read once here and refreshed later by
            // LoadOpenedViewsHandler when its window text comes back empty.
            this.Hwnd = RevitProcess.GetMainWindowHandle();
            this.retryCount = 0;
            this.InitializeComponent();
        }
        /// <summary>
        /// 加载当前打开的所有视图
        /// </summary>
        /// <param name="docment"></param>
        public void LoadOpenedViews(Autodesk.Revit.DB.Document docment)
        {
            //延时一秒后加载，避免因文档切换后视图数据未刷新的情况
            TimeoutCallbackHandler timeouthandler = LoadOpenedViewsHandler;
            TimeoutCallback tout = new TimeoutCallback(
                timeouthandler, 1000, new object[] { docment });
            // LoadOpenedViewsHandler receives the document as values[0], so the array must keep
            // this single-element shape.
            ObjectManager.Default.Add(tout);
        }
        /// <summary>
        /// 卸载菜单
        /// </summary>
        public void UnloadDocumentMenu(string strDocumentPath)
        {
            ToolStripMenuItem split = null;
            foreach (ToolStripMenuItem item in this.menuStrip1.Items)
            {
                // Documents are matched by GetPathNameOrTitle rather than by reference, so a
                // document reached through another object still finds its item.
                if (item.Tag != null && ((Autodesk.Revit.DB.Document)item.Tag).GetPathNameOrTitle() == strDocumentPath)
                {
                    split = item;
                    break;
                }
            }

            if (split != null)
            {
                foreach (ToolStripMenuItem childItem in split.DropDownItems)
                {
                    // Among the child items, only the auto-save settings menu gets a Timer in its
                    // Tag, after its first minute entry is clicked; stopping the timer here keeps
                    // it from saving a document that is being unloaded.
                    Timer tim = childItem.Tag as Timer;
                    if (tim != null)
                    {
                        tim.Stop();
                        childItem.Tag = null;
                    }
                }
                this.menuStrip1.Items.Remove(split);
                AutoChangeSize();
                // AllowHide is true only when the strip has no items left, so the form is hidden
                // only after the last document is removed.
                if (this.AllowHide)
                {
                    this.Hide();
                }
            }
        }
        /// <summary>
        /// 设置视图
        /// </summary>
        protected void SetActiveView(Autodesk.Revit.DB.View value)
        {
            if (value == null)
            {
                return;
            }
            // All checks are cleared first, so at most one view entry across all documents stays
            // checked.
            foreach (ToolStripMenuItem owner in this.menuStrip1.Items)
            {
                foreach (ToolStripMenuItem childItem in owner.DropDownItems)
                {
                    childItem.Checked = false;
                }
            }
            Autodesk.Revit.DB.Document doc = value.Document;
            ToolStripMenuItem current = null;
            foreach (ToolStripMenuItem item in this.menuStrip1.Items)
            {
                if (doc.GetPathNameOrTitle() == ((Autodesk.Revit.DB.Document)item.Tag).GetPathNameOrTitle())
                {
                    foreach (ToolStripMenuItem tool in item.DropDownItems)
                    {
                        TuiView tv = tool.Tag as TuiView;
                        // A view entry is found by ElementId equality with the requested view; the
                        // loop keeps going so that every other entry of this document is
                        // unchecked.
                        if (tv != null && tv.View != null && tv.View.Id == value.Id)
                        {
                            current = tool;
                            tool.Checked = true;
                            continue;
                        }
                        else
                        {
                            tool.Checked = false;
                        }
                    }
                }
            }
            if (current != null)
            {
                ToolStripMenuItem groupBtn = current.OwnerItem as ToolStripMenuItem;
                if (groupBtn != null)
                {
                    foreach (ToolStripMenuItem firstDropBtn in this.menuStrip1.Items)
                    {
                        Autodesk.Revit.DB.Document tagDoc = (Autodesk.Revit.DB.Document)firstDropBtn.Tag;
                        string dn = tagDoc.GetShortTitle();
                        // Document titles are refreshed on every call, so a renamed or newly saved
                        // document shows its current short title.
                        if (firstDropBtn.Text != dn)
                        {
                            firstDropBtn.Text = dn;
                        }
                        firstDropBtn.ForeColor = System.Drawing.Color.Black;
                        // The local named allowHide actually drives Visible for the drop-down
                        // entries. With a single document every entry stays visible. With two or
                        // more, only the document that owns the active view is shown in blue with
                        // visible entries, and the entries of the others are hidden.
                        bool allowHide = menuStrip1.Items.Count == 1;

                        if ((groupBtn == firstDropBtn) && menuStrip1.Items.Count > 1)
                        {
                            firstDropBtn.ForeColor = System.Drawing.Color.Blue;
                            allowHide = true;
                        }
                        foreach (ToolStripItem item in firstDropBtn.DropDownItems)
                        {
                            item.Visible = allowHide;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 异步处理加载文档中打开的视图
        /// </summary>
        /// <param name="values"></param>
        protected void LoadOpenedViewsHandler(object[] values)
        {
            // Every exception in the handler is swallowed, so a failed load leaves the menu as it
            // was.
            try
            {
                string title = Win32APIMethod.GetWindowText(this.Hwnd);
                // An empty or missing window title is taken to mean the stored handle no longer
                // points at the main window, so the handle is fetched again before views are
                // looked up.
                if (title == null || title.Trim().Length <= 0)
                {
                    this.Hwnd = RevitProcess.GetMainWindowHandle();
                }

                Autodesk.Revit.DB.Document document = values[0] as Autodesk.Revit.DB.Document;

                // The document's view windows are looked up under the main window handle; these
                // TuiView objects carry both the View and its window handle.
                TuiView[] tuiviews = document.GetOpenTUIViews(Hwnd);
                //2015-05-20 增加未获取到窗口重试机制
                if (tuiviews == null || tuiviews.Length <= 0)
                {
                    // Only one retry is made. If the second attempt also finds nothing, retryCount
                    // is reset and the code goes on with whatever tuiviews holds.
                    if (retryCount <= 0)
                    {
                        retryCount++;
                        TimeoutCallbackHandler timeouthandler = LoadOpenedViewsHandler;
                        TimeoutCallback tout = new TimeoutCallback(
                            timeouthandler, 1000, new object[] { document });
                        ObjectManager.Default.Add(tout);
                        return;
                    }
                }
                retryCount = 0;
                //获取文档项
                ToolStripMenuItem docitem = null;
                foreach (ToolStripMenuItem item in this.menuStrip1.Items)
                {
                    if (((Autodesk.Revit.DB.Document)item.Tag).GetPathNameOrTitle() == document.GetPathNameOrTitle())
                    {
                        docitem = item;
                        break;
                    }
                }

                // A new document item is wired up once, here. Its handlers read the document back
                // from the item's Tag, so they keep working after later rebuilds.
                if (docitem == null)
                {
                    string docName = document.GetShortTitle();
                    docitem = new ToolStripMenuItem(docName);
                    docitem.Tag = document;
                    docitem.DropDownOpening += (sender, e) =>
                        {
                            ToolStripMenuItem docOwnerItem = sender as ToolStripMenuItem;
                            Autodesk.Revit.DB.Document doc = docOwnerItem.Tag as Autodesk.Revit.DB.Document;
                            TuiView[] views = doc.GetOpenTUIViews(Hwnd);
                            // A built drop-down holds the views plus four fixed entries:
                            // auto-save, close, open-location and hide. For example, 3 views give
                            // 7 items, and any other count triggers a delayed reload.
                            if (views.Length + 4 != docOwnerItem.DropDownItems.Count)
                            {
                                LoadOpenedViews(doc);
                            }
                        };
                    // A left click on the document title activates the checked view entry, or the
                    // first view entry when none is checked.
                    docitem.MouseDown += (sender, e) =>
                        {
                            if (e.Button == MouseButtons.Left)
                            {
                                ToolStripMenuItem docOwnerItem = sender as ToolStripMenuItem;
                                ToolStripMenuItem selectedItem = null;
                                foreach (ToolStripMenuItem childItem in docOwnerItem.DropDownItems)
                                {
                                    TuiView tool = childItem.Tag as TuiView;
                                    if (tool != null)
                                    {
                                        if (selectedItem == null)
                                        {
                                            selectedItem = childItem;
                                        }
                                        if (childItem.Checked)
                                        {
                                            selectedItem = childItem;
                                        }
                                    }
                                }
                                if (selectedItem != null)
                                {
                                    this.MenuViewItem_Click(selectedItem, EventArgs.Empty);
                                }
                            }
                        };
                    // A right click on the document title closes every view window of that
                    // document through its stored handle.
                    docitem.MouseUp += (sender, e) =>
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            ToolStripMenuItem docOwnerItem = sender as ToolStripMenuItem;
                            foreach (ToolStripMenuItem childItem in docOwnerItem.DropDownItems)
                            {
                                TuiView tool = childItem.Tag as TuiView;
                                if (tool != null)
                                {
                                    this.CloseWindow(tool.Hwnd);
                                }
                            }
                        }
                    };
                    this.menuStrip1.Items.Add(docitem);

                    // The auto-save menu is added only when the item is created, so its chosen
                    // interval and timer survive later view reloads.
                    this.LoadAutoSaveMemus(docitem.DropDownItems);
                }


                //移除无用的视图
                if (docitem.DropDownItems.Count > 0)
                {
                    ToolStripItem[] items = new ToolStripItem[docitem.DropDownItems.Count];
                    docitem.DropDownItems.CopyTo(items, 0);
                    // Items are copied into an array first because removing from DropDownItems
                    // while enumerating it would fail. Only the auto-save menu survives: its Tag
                    // is the marker string before the first interval click and a Timer afterwards.
                    foreach (ToolStripItem item in items)
                    {
                        ToolStripMenuItem tool = item as ToolStripMenuItem;
                        if (tool != null)
                        {
                            //去掉无用的菜单项
                            if (tool.Tag == null || tool.Tag.ToString() != "AutoSaveTimer")
                            {
                                if (!(tool.Tag is Timer))
                                {
                                    docitem.DropDownItems.Remove(item);
                                }
                            }
                        }
                    }
                }


                foreach (TuiView v in tuiviews)
                {
                    ToolStripMenuItem viewitem = new ToolStripMenuItem(v.View.Name);
                    viewitem.Tag = v;
                    viewitem.Click += new EventHandler(this.MenuViewItem_Click);
                    // Each view is inserted just before the last remaining item, which is the
                    // auto-save menu. For example, [AutoSave] becomes [V1, AutoSave] and then [V1,
                    // V2, AutoSave], so views keep their order.
                    docitem.DropDownItems.Insert(Math.Max(0, docitem.DropDownItems.Count - 1), viewitem);
                }
                //关闭
                ToolStripMenuItem closeitem = new ToolStripMenuItem(
                    "关闭--" + document.Title);
                // The close entry closes every view window of its owning document; the document
                // itself is reached only through those windows.
                closeitem.Click += (sender, e) =>
                    {
                        ToolStripMenuItem owner = (sender as ToolStripMenuItem).OwnerItem as ToolStripMenuItem;
                        foreach (ToolStripMenuItem childItem in owner.DropDownItems)
                        {
                            TuiView tool = childItem.Tag as TuiView;
                            if (tool != null)
                            {
                                this.CloseWindow(tool.Hwnd);
                            }
                        }
                    };
                docitem.DropDownItems.Add(closeitem);
                //打开文件所在位置
                ToolStripMenuItem openitem = new ToolStripMenuItem(
                    "打开文件所在位置");
                openitem.Click += (sender, e) =>
                {
                    ToolStripMenuItem owner = (sender as ToolStripMenuItem).OwnerItem as ToolStripMenuItem;
                    Autodesk.Revit.DB.Document doc = owner.Tag as Autodesk.Revit.DB.Document;
                    // A document that has never been saved has an empty PathName, so the user gets
                    // a message instead of a file location.
                    if (doc != null && doc.PathName != null && doc.PathName.Length > 0)
                    {
                        PubMethod.NavigateFile(doc.PathName);
                    }
                    else
                    {
                        MessageBox.Infomation("当前文件未保存！");
                    }
                };
                docitem.DropDownItems.Add(openitem);

                //工具控制条关闭
                ToolStripMenuItem closeToolItem = new ToolStripMenuItem(
                    "关闭视图控制工具");
                closeToolItem.Click += (sender, e) =>
                {
                    // The form only hides when a HideToolView handler is attached; without one
                    // this entry does nothing.
                    if (HideToolView != null)
                    {
                        HideToolView();
                        this.Visible = false;
                    }
                };
                docitem.DropDownItems.Add(closeToolItem);
                // Checking the active view runs after every entry has been rebuilt, since
                // SetActiveView looks the view up among the new entries.
                SetActiveView(document.ActiveView);
                this.ShowTool();
            }
            catch
            {
                /*捕获视图打开异常*/
            }
        }
        private void CloseWindow(IntPtr hwnd)
        {
            Win32APIMethod.CloseWindow(hwnd);
        }
        /// <summary>
        /// 加载自动保存菜单
        /// </summary>
        protected void LoadAutoSaveMemus(ToolStripItemCollection owner)
        {
            ToolStripMenuItem autoSaveTimermenu = new ToolStripMenuItem("自动保存设置");
            autoSaveTimermenu.Tag = "AutoSaveTimer";
            owner.Add(autoSaveTimermenu);
            // Each value is in minutes and is kept in the entry's Tag, then turned into
            // milliseconds when the timer is set.
            int[] minits = { 1, 5, 10, 20, 30, 60 };
            foreach (int min in minits)
            {
                ToolStripMenuItem m = new ToolStripMenuItem(min + " 分钟");
                autoSaveTimermenu.DropDownItems.Add(m);
                m.Tag = min;
                m.Click += (sender, e) =>
                    {
                        ToolStripMenuItem item = sender as ToolStripMenuItem;
                        ToolStripMenuItem owneritem = item.OwnerItem as ToolStripMenuItem;
                        foreach (ToolStripMenuItem tmp in owneritem.DropDownItems)
                        {
                            if (tmp == item)
                            {
                                // Clicking an entry toggles it and unchecks its siblings, so at
                                // most one interval is checked and clicking the checked one turns
                                // auto-save off.
                                tmp.Checked = !tmp.Checked;
                            }
                            else
                            {
                                tmp.Checked = false;
                            }
                        }
                        // One timer per document is created lazily on the first click and stored
                        // in the auto-save menu's Tag, replacing the marker string.
                        Timer timer = owneritem.Tag as Timer;
                        if (timer == null)
                        {
                            ToolStripMenuItem rootitem = owneritem.OwnerItem as ToolStripMenuItem;
                            timer = new Timer();
                            owneritem.Tag = timer;
                            // For example, the 5-minute entry gives 5 * 1000 * 60 = 300000 ms.
                            timer.Interval = (int)item.Tag * 1000 * 60;
                            // The timer keeps the document's top-level item, so each tick saves
                            // whatever Document that item's Tag holds at that moment.
                            timer.Tag = rootitem;
                            timer.Tick += (a, b) =>
                            {
                                ToolStripMenuItem rootItem1 = timer.Tag as ToolStripMenuItem;
                                if (rootItem1 != null)
                                {
                                    Autodesk.Revit.DB.Document doc = rootItem1.Tag as Autodesk.Revit.DB.Document;
                                    if (doc != null)
                                    {
                                        try
                                        {
                                            // Save failures are ignored, so the timer keeps
                                            // running and tries again on the next tick.
                                            doc.Save();
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            };
                            if (item.Checked)
                            {
                                timer.Start();
                            }
                        }
                        else
                        {
                            // Once the timer exists, checking an entry sets the new interval and
                            // starts it, and unchecking stops it.
                            if (item.Checked)
                            {
                                timer.Interval = (int)item.Tag * 1000 * 60;
                                timer.Start();
                            }
                            else
                            {
                                timer.Stop();
                            }
                        }

                    };
            }
        }
        /// <summary>
        /// 设置工具的父窗口并显示工具
        /// </summary>
        protected void ShowTool()
        {
            // The form is re-parented to the main window only when it is shown again; its size and
            // position are refreshed on every call.
            if (!this.Visible)
            {
                Win32APIMethod.SetParent(
                    this.Handle, Hwnd);
                this.Show();
            }
            this.AutoChangeSize();
        }
        /// <summary>
        /// 视图菜单项单击后切换至相应的视图
        /// </summary>
        private void MenuViewItem_Click(object sender, EventArgs e)
        {
            // The document comes from the clicked entry's parent item; entries without a Document
            // there are ignored.
            Autodesk.Revit.DB.Document doc = (sender as ToolStripMenuItem).OwnerItem.Tag as Autodesk.Revit.DB.Document;
            if (doc == null)
            {
                return;
            }
            UIDocument uidoc = new UIDocument(doc);
            foreach (ToolStripMenuItem owner in this.menuStrip1.Items)
            {
                foreach (ToolStripMenuItem childItem in owner.DropDownItems)
                {
                    childItem.Checked = false;
                }
            }
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            item.Checked = true;
            if (item != null)
            {
                TuiView test = item.Tag as TuiView;
                if (test != null)
                {
                    try
                    {
                        // After the view switch, activation goes back to the main window and the
                        // entry is disabled. If the switch throws, the view's own window is shown
                        // by handle and the entry stays enabled.
                        uidoc.ActiveView = test.View;
                        Win32APIMethod.SetActiveWindow(
                            new HandleRef(null, this.Hwnd));
                        item.Enabled = false;
                    }
                    catch
                    {
                        Win32APIMethod.ShowWindow(test.Hwnd);
                        item.Enabled = true;
                    }
                }
            }
        }

        #region 视图切换工具布局相关

        /// <summary>
        /// 自动调整视图控制窗体大小
        /// </summary>
        public void AutoChangeSize()
        {
            // The width is the larger of 136 and 25 plus the widths of all document items. For
            // example, items of 60 and 80 give 165.
            int minWidth = 136;
            int itemsWidth = 25;
            foreach (ToolStripMenuItem item in this.menuStrip1.Items)
            {
                itemsWidth += item.Width;
            }
            Width = Math.Max(minWidth, itemsWidth);
            //要相对于Revit主窗口进行定位,也不能用最大值做参数
            try
            {
                Autodesk.Revit.UI.Rectangle drawArearect = UserApp.Current.UIApp.DrawingAreaExtents;
                Autodesk.Revit.UI.Rectangle appRect = UserApp.Current.UIApp.MainWindowExtents;
                // This reduces to drawing-area right minus main-window left, minus the form's
                // width and a 28-pixel margin, in coordinates relative to the main window, which
                // is the parent. For example, window left 0, drawing-area right 1900 and width 165
                // give 1707.
                int Left = appRect.Right - appRect.Left - (appRect.Right - drawArearect.Right) - Width - 28;
                // The vertical position works the same way against the drawing area's bottom edge,
                // with a 20-pixel margin, which keeps the form near the drawing area's lower right
                // corner.
                int Top = appRect.Bottom - appRect.Top - (appRect.Bottom - drawArearect.Bottom) - Height - 20;
                this.Location = new System.Drawing.Point(Left, Top);
                this.Refresh();
            }
            catch
            {
            }
        }
        /// <summary>
        /// 允许隐藏视图控制工具条
        /// </summary>
        protected bool AllowHide
        {
            get
            {
                return this.menuStrip1.Items.Count == 0;
            }
        }
        #endregion 视图切换工具布局相关

        #region Windows 基础消息事件
        /// <summary>
        /// WIndows窗口消息处理
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Messages with this number are dropped here and never reach the base handler, so the
            // form does not react to them.
            if (m.Msg == 0x00A3)
            {
                return;
            }

            base.WndProc(ref m);
        }

        protected override void OnActivated(EventArgs e)
        {

            base.OnActivated(e);
            // Each time this form is activated, activation is handed back to the stored main
            // window handle.
            Win32APIMethod.SetActiveWindow(new HandleRef(null, this.Hwnd));
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!this.Visible)
            {
                // When the form is hidden, activation goes back to the main window as well.
                Win32APIMethod.SetActiveWindow(new HandleRef(null, this.Hwnd));
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // The form is repainted after every location change and move.
            Refresh();
        }
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            Refresh();
        }
        #endregion Windows 基础消息事件
        /// <summary>
        /// 清理菜单数据
        /// </summary>
        public void ClearMenu()
        {
            // All document items are removed at once; unlike UnloadDocumentMenu, this touches
            // neither the form's size nor its visibility.
            this.menuStrip1.Items.Clear();
        }
    }
}
