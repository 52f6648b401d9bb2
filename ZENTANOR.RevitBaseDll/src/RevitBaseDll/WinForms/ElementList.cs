/*
 * Presents a list of element names and returns the element the user confirms through SelectedEle
 * with DialogResult OK, or sets DialogResult Cancel. The constructor stores the element list, Load
 * copies each Name into listBox1 in the same order, and confirmation maps the selected row index
 * back into that list. The list must therefore not change between loading and confirming.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Revit.DB;

using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// 选择元素所含有的事件参数类
    /// </summary>
    public class ElementSelectEventArgs : EventArgs
    {
        /// <summary>
        /// 初始化该类
        /// </summary>
        /// <param name="form">参数form为窗体对象</param>
        /// <param name="list">参数list为元素集合</param>
        public ElementSelectEventArgs(Form form,List<Element> list)
        {
            // Both values are stored as given; the list reference is kept, not copied.
            this.SelectForm = form;
            this.SelectElement = list;
        }
        /// <summary>
        /// 窗体属性
        /// </summary>
        public Form SelectForm { get; set; }
        /// <summary>
        /// 元素属性
        /// </summary>
        public List<Element> SelectElement { get; set; }
    }


    /// <summary>
    /// 列表模式窗体
    /// </summary> 
    public class ElementList : ModelessForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Button btnConfirm;
        /// <summary>
        /// Index-aligned with listBox1's rows; btnConfirm_Click relies on that alignment.
        /// </summary>
        private List<Element> m_ListElement;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBox1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(245, 220);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择";
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(3, 17);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(239, 200);
            this.listBox1.TabIndex = 1;
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(144, 238);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(76, 24);
            this.btnCancle.TabIndex = 8;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(48, 238);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 7;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // ElementList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(269, 273);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.groupBox1);
            this.Name = "ElementList";
            this.Text = "图元";
            this.Load += new EventHandler(ElementList_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// 初始化ElementList
        /// </summary>
        public ElementList(List<Element> listElement)
        {
            InitializeComponent();
            this.AutoConfigForm();
            m_ListElement = listElement;
            // A double-click on a row acts the same as the confirm button.
            listBox1.DoubleClick += new EventHandler(listBox1_DoubleClick);
        }


        void listBox1_DoubleClick(object sender, EventArgs e)
        {
            // btnConfirm_Click ignores its arguments, so nulls are enough.
            btnConfirm_Click(null, null);
        }

        void ElementList_Load(object sender, EventArgs e)
        {
            foreach (Element ele in m_ListElement)
            {
                // Only names are listed. The selection is mapped back to an element by row position
                // when confirmed.
                listBox1.Items.Add(ele.Name);
            }

            // SelectedItem matches by value, so a name repeated later still selects row 0, the
            // first element. An empty list leaves nothing selected, and confirming then shows the
            // prompt.
            if (m_ListElement.Count > 0)
                listBox1.SelectedItem = m_ListElement[0].Name;
        }

        /// <summary>
        /// 返回元素
        /// </summary>
        public Element SelectedEle { get; set; }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Guards the index lookup below, since SelectedIndex is -1 when nothing is selected.
            if (this.listBox1.SelectedItem == null)
            {
              MessageBox.Show("请选择图元。");
                return;
            }
            // The element at the picked row is returned, so rows with duplicate names stay distinct.
            SelectedEle = m_ListElement[listBox1.SelectedIndex];
            this.DialogResult = DialogResult.OK ;
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // SelectedEle is not cleared here, so callers should check DialogResult before reading
            // it.
            this.DialogResult = DialogResult.Cancel;
        }

    }
}
