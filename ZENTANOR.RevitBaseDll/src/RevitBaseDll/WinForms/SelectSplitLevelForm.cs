/*
 * Shows the level names from the list given to the constructor as checkable entries and, on
 * confirm, works out which levels remain once the ticked ones are dropped. OnLoad fills the list
 * box with names only. btnSure_Click maps each ticked name back to the first level with that name,
 * removes it, and publishes the rest through Levels. Levels is set only by that handler, so
 * callers read it after the dialog reports OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// 在分层前选择不参与分层的标高
    /// </summary>
    public class SelectSplitLevelForm : ZENTANOR.RevitBaseDll.WinForms.ModelessForm
    {
        /// <summary>
        /// 设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CheckedListBox chklbPlan;
        private Button btnSure;
        private GroupBox groupBox1;
        private List<Level> AllLevelList;  //所有标高变量
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.chklbPlan = new System.Windows.Forms.CheckedListBox();
            this.btnSure = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chklbPlan
            // 
            this.chklbPlan.CheckOnClick = true;
            this.chklbPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chklbPlan.FormattingEnabled = true;
            this.chklbPlan.Location = new System.Drawing.Point(3, 17);
            this.chklbPlan.Name = "chklbPlan";
            this.chklbPlan.Size = new System.Drawing.Size(247, 206);
            this.chklbPlan.TabIndex = 1;
            // 
            // btnSure
            // 
            this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSure.Location = new System.Drawing.Point(152, 233);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 0;
            this.btnSure.Text = "确定";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chklbPlan);
            this.groupBox1.Location = new System.Drawing.Point(2, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(253, 226);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "请选择不参与分层的标高";
            // 
            // SelectSplitLevelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 264);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSure);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = true;
            this.Name = "SelectSplitLevelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择不参与分层的标高";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectLevelForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Kept private so the form cannot be built without a level list; it also skips
        /// InitializeComponent.
        /// </summary>
        private SelectSplitLevelForm()
        { }
        /// <summary>
        /// The only public constructor; it stores a reference to the caller's list rather than a
        /// copy.
        /// </summary>
        public SelectSplitLevelForm(List<Level> allLevelList)
        {
            InitializeComponent();
            AllLevelList = allLevelList;
        }

        /// <summary>
        ///  存储从选择界面返回的标高对象
        /// </summary>
        public List<Level> Levels
        {
            // Stays null until confirm runs with a non-empty level list.
            get;
            private set;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.LoadFormData();

            //绑定所有标高到列表框
            if (AllLevelList != null)
            {
                foreach (Level level in AllLevelList)
                {
                    // Only the level name is stored as the item, so the confirm handler maps
                    // ticked entries back to levels by name.
                    chklbPlan.Items.Add(level.Name, false);
                }
            }
        }

        //确认  按钮事件
        private void btnSure_Click(object sender, EventArgs e)
        {
            List<Level> levels = new List<Level>();

            // With a null or empty level list, Levels is left unset, yet the dialog still closes
            // with OK.
            if (this.AllLevelList != null && this.AllLevelList.Count > 0)
            {
                // levels and AllLevelList are one list object, so each Remove below also shrinks
                // the caller's list, and later Find calls search the already shortened list.
                levels = this.AllLevelList;
                foreach (object checkedItem in chklbPlan.CheckedItems)
                {
                    string name = checkedItem.ToString();
                    // When several levels share a name, Find returns the first one, so each ticked
                    // entry removes only that level.
                    Level level = this.AllLevelList.Find(p => p.Name.Equals(name));

                    levels.Remove(level);
                }
                // Levels now holds the unticked levels, that is, those that take part in
                // splitting.
                this.Levels = levels;
            }
            // Set on every click, whether or not any entry is ticked.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        //窗口关闭事件
        private void SelectLevelForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
