/*
 * Shows a modeless checklist of storey bands, each a pair of consecutive levels, and hands the
 * checked bands to HideOrDisplayElement to show their elements, or restores all hidden elements.
 * OnLoad picks the row naming from an integer FunType stored on the project information under a
 * fixed extensible-storage schema. It then binds the LevelComprosim rows to the checklist, and the
 * button handlers read the same objects back from CheckedItems.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// 列表模式窗体
    /// </summary> 
    /// index>: 0000：0146
    public class ElementDisplayLevel : ModelessForm
    {
        /// <summary>
        /// Designer-created controls; after OnLoad, chklbShow holds LevelComprosim objects rather
        /// than strings.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnDisplay;
        private System.Windows.Forms.CheckBox chkAllSelect;
        private System.Windows.Forms.Button btnVisi;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckedListBox chklbShow;
        /// <summary>
        /// 分层显示窗口的初始化函数
        /// </summary>
        public ElementDisplayLevel()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }

        /// <summary>
        /// 窗体加载时完成的操作
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                List<LevelComprosim> listlevelcomp = new List<LevelComprosim>();

                // 检查项目中是否存在建筑工程阶段的扩展存储（建筑层）
                Schema schema = Schema.Lookup(new Guid("{F6B2E176-A7A7-4d4c-A460-FC97AB1B4598}"));
                // Schema.Lookup returns null when the schema is not registered in the session, so
                // GetEntity is called only when it exists.
                Entity entity = schema != null ? ExternalDataWrapper.Current.Doc.ProjectInformation.GetEntity(schema) : null;
                // Without this schema or its stored entity, rows fall back to the "base至top" naming below.
                if (entity != null && entity.IsValid())
                {
                    Field field = schema.GetField("FunType");

                    ViewDisciplineT intModelType;
                    // If parsing fails, intModelType keeps the enum's default value, which then
                    // goes through the same comparisons; a value matching neither branch leaves
                    // the list empty and the checklist shows no rows.
                    Enum.TryParse(entity.Get<int>(field).ToString(), out intModelType);

                    if (intModelType == ViewDisciplineT.Architectural)
                    {
                        List<Level> levellist = wrapper.Doc.GetLevels();
                        // Each row pairs level i with level i+1 in the order GetLevels returns
                        // them, so n levels give n-1 rows and fewer than two give none. With L1,
                        // L2, L3 the rows are named L1 and L2 here, L2 and L3 in the structural
                        // branch, and L1至L2, L2至L3 in the fallback.
                        for (int i = 0; i < levellist.Count - 1; i++)
                        {
                            Level basilevel = levellist[i];
                            // A base level with this exact name gets no row, though it can still
                            // be the top level of the row before it.
                            if (basilevel.Name == "室外地坪")
                                continue;
                            Level toplevel = levellist[i + 1];
                            listlevelcomp.Add(new LevelComprosim { BasiLevel = basilevel, TopLevel = toplevel,
                                                                   Name = string.Format("{0}", basilevel.Name) });
                        }
                    }
                    else if (intModelType == ViewDisciplineT.Structural)
                    {
                        List<Level> levellist = wrapper.Doc.GetLevels();
                        for (int i = 0; i < levellist.Count - 1; i++)
                        {
                            Level basilevel = levellist[i];
                            Level toplevel = levellist[i + 1];
                            listlevelcomp.Add(new LevelComprosim
                            {
                                BasiLevel = basilevel,
                                TopLevel = toplevel,
                                Name = string.Format("{0}", toplevel.Name)
                            });
                        }
                    }
                }
                else
                {
                    List<Level> levellist = wrapper.Doc.GetLevels();
                    for (int i = 0; i < levellist.Count - 1; i++)
                    {
                        Level basilevel = levellist[i];
                        Level toplevel = levellist[i + 1];
                        listlevelcomp.Add(new LevelComprosim
                        {
                            BasiLevel = basilevel,
                            TopLevel = toplevel,
                            Name = string.Format("{0}至{1}", basilevel.Name ,toplevel.Name)
                        });
                    }
                }
                // ValueMember and DisplayMember both point at Name, so the box shows each row's
                // Name while the items stay LevelComprosim objects for btnVisi_Click.
                this.chklbShow.DataSource = listlevelcomp;
                this.chklbShow.ValueMember = "Name";
                this.chklbShow.DisplayMember = "Name";
            }
            catch (System.Exception ex)
            {
                // Any failure while building the list is reported and the form closes instead of
                // staying open half-filled.
                ex.Show();
                this.Close();
            }            
        }

        /// <summary>
        /// 显示选中按钮
        /// </summary>
        /// <index>0000：0157</index>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnVisi_Click(object sender, EventArgs e)
        {
            // OfType returns the bound LevelComprosim objects; with nothing checked an empty list
            // is passed on as is.
            List<LevelComprosim> listlevel = this.chklbShow.CheckedItems.OfType<LevelComprosim>().ToList();
            HideOrDisplayElement.ShowLevelElement(listlevel);
            ActiveRevitForm();
        }

        /// <summary>
        /// 全部显示按钮
        /// </summary>
        /// <index>0000：0159</index>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnDisplay_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike btnVisi_Click, errors here are caught and shown instead of leaving the
                // click handler.
                HideOrDisplayElement.ShowAllHideElement();
                ActiveRevitForm();
            }
            catch (System.Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// 全选改变时触发的事件
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void chkAllSelect_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < this.chklbShow.Items.Count; i++)
            {
                // Every item's check state follows the box, so unticking it clears all checks,
                // including ones set by hand.
                this.chklbShow.SetItemChecked(i, this.chkAllSelect.Checked);
            }
        }

        #region Windows 窗体设计器生成的代码


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <index>0000：0167</index>
        /// <param name="disposing">是否关闭窗口</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDisplay = new System.Windows.Forms.Button();
            this.chkAllSelect = new System.Windows.Forms.CheckBox();
            this.btnVisi = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chklbShow = new System.Windows.Forms.CheckedListBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDisplay
            // 
            this.btnDisplay.Location = new System.Drawing.Point(66, 300);
            this.btnDisplay.Name = "btnDisplay";
            this.btnDisplay.Size = new System.Drawing.Size(63, 23);
            this.btnDisplay.TabIndex = 7;
            this.btnDisplay.Text = "全部显示";
            this.btnDisplay.UseVisualStyleBackColor = true;
            this.btnDisplay.Click += new System.EventHandler(this.btnDisplay_Click);
            // 
            // chkAllSelect
            // 
            this.chkAllSelect.AutoSize = true;
            this.chkAllSelect.Location = new System.Drawing.Point(12, 304);
            this.chkAllSelect.Name = "chkAllSelect";
            this.chkAllSelect.Size = new System.Drawing.Size(48, 16);
            this.chkAllSelect.TabIndex = 6;
            this.chkAllSelect.Text = "全选";
            this.chkAllSelect.UseVisualStyleBackColor = true;
            this.chkAllSelect.CheckedChanged += new System.EventHandler(this.chkAllSelect_CheckedChanged);
            // 
            // btnVisi
            // 
            this.btnVisi.Location = new System.Drawing.Point(135, 300);
            this.btnVisi.Name = "btnVisi";
            this.btnVisi.Size = new System.Drawing.Size(63, 23);
            this.btnVisi.TabIndex = 5;
            this.btnVisi.Text = "显示选中";
            this.btnVisi.UseVisualStyleBackColor = true;
            this.btnVisi.Click += new System.EventHandler(this.btnVisi_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chklbShow);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(183, 281);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "楼层列表";
            // 
            // chklbShow
            // 
            this.chklbShow.CheckOnClick = true;
            this.chklbShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chklbShow.FormattingEnabled = true;
            this.chklbShow.HorizontalScrollbar = true;
            this.chklbShow.Location = new System.Drawing.Point(3, 17);
            this.chklbShow.Name = "chklbShow";
            this.chklbShow.Size = new System.Drawing.Size(177, 261);
            this.chklbShow.TabIndex = 0;
            // 
            // ElementDisplayLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(207, 332);
            this.Controls.Add(this.btnDisplay);
            this.Controls.Add(this.chkAllSelect);
            this.Controls.Add(this.btnVisi);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ElementDisplayLevel";
            this.Text = "分层显示";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

    /// <summary>
    /// 分层显示类
    /// </summary>
    public class LevelComprosim
    {
        /// <summary>
        /// 说明
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 基层对象
        /// </summary>
        public Level BasiLevel { get; set; }
        /// <summary>
        /// 顶层坐标对象
        /// </summary>
        public Level TopLevel { get; set; }
    }

}
