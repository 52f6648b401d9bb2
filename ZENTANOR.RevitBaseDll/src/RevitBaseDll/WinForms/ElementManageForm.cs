/*
 * Hosts a fixed-size dialog of four radio-button groups where the user picks which elements an
 * operation targets, what the operation is, its scope and how elements are selected. The public
 * Item, Range, Select and Type properties read those choices on demand and turn them into enum
 * values. On load, the form runs an ElementManage built from the shared wrapper and this form
 * through ExecuteCommand. Changing the operation enables or disables the scope group. Switching
 * the selection style calls AnewExecute.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    public class ElementManageForm : ModelessForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbElementType = new System.Windows.Forms.GroupBox();
            this.rdoCategory = new System.Windows.Forms.RadioButton();
            this.rdoFamily = new System.Windows.Forms.RadioButton();
            this.rdoType = new System.Windows.Forms.RadioButton();
            this.rdoElement = new System.Windows.Forms.RadioButton();
            this.gbOperate = new System.Windows.Forms.GroupBox();
            this.btnShow = new System.Windows.Forms.Button();
            this.rdoDelete = new System.Windows.Forms.RadioButton();
            this.rdoHide = new System.Windows.Forms.RadioButton();
            this.rdoIsolation = new System.Windows.Forms.RadioButton();
            this.gbRange = new System.Windows.Forms.GroupBox();
            this.rdoProject = new System.Windows.Forms.RadioButton();
            this.rdoView = new System.Windows.Forms.RadioButton();
            this.gbSelect = new System.Windows.Forms.GroupBox();
            this.rdoRect = new System.Windows.Forms.RadioButton();
            this.rdoPick = new System.Windows.Forms.RadioButton();
            this.gbElementType.SuspendLayout();
            this.gbOperate.SuspendLayout();
            this.gbRange.SuspendLayout();
            this.gbSelect.SuspendLayout();
            this.SuspendLayout();

            // 
            // gbElementType
            // 
            this.gbElementType.Controls.Add(this.rdoCategory);
            this.gbElementType.Controls.Add(this.rdoFamily);
            this.gbElementType.Controls.Add(this.rdoType);
            this.gbElementType.Controls.Add(this.rdoElement);
            this.gbElementType.Location = new System.Drawing.Point(12, 12);
            this.gbElementType.Name = "gbElementType";
            this.gbElementType.Size = new System.Drawing.Size(284, 47);
            this.gbElementType.TabIndex = 0;
            this.gbElementType.TabStop = false;
            this.gbElementType.Text = "图元选项";

            // 
            // rdoCategory
            // 
            this.rdoCategory.AutoSize = true;
            this.rdoCategory.Location = new System.Drawing.Point(206, 20);
            this.rdoCategory.Name = "rdoCategory";
            this.rdoCategory.Size = new System.Drawing.Size(71, 16);
            this.rdoCategory.TabIndex = 3;
            this.rdoCategory.Text = "同一分类";
            this.rdoCategory.UseVisualStyleBackColor = true;

            // 
            // rdoFamily
            // 
            this.rdoFamily.AutoSize = true;
            this.rdoFamily.Location = new System.Drawing.Point(141, 20);
            this.rdoFamily.Name = "rdoFamily";
            this.rdoFamily.Size = new System.Drawing.Size(59, 16);
            this.rdoFamily.TabIndex = 2;
            this.rdoFamily.Text = "同一族";
            this.rdoFamily.UseVisualStyleBackColor = true;

            // 
            // rdoType
            // 
            this.rdoType.AutoSize = true;
            this.rdoType.Location = new System.Drawing.Point(64, 20);
            this.rdoType.Name = "rdoType";
            this.rdoType.Size = new System.Drawing.Size(71, 16);
            this.rdoType.TabIndex = 1;
            this.rdoType.Text = "同一类型";
            this.rdoType.UseVisualStyleBackColor = true;

            // 
            // rdoElement
            // 
            this.rdoElement.AutoSize = true;
            this.rdoElement.Checked = true;
            this.rdoElement.Location = new System.Drawing.Point(11, 20);
            this.rdoElement.Name = "rdoElement";
            this.rdoElement.Size = new System.Drawing.Size(47, 16);
            this.rdoElement.TabIndex = 0;
            this.rdoElement.TabStop = true;
            this.rdoElement.Text = "图元";
            this.rdoElement.UseVisualStyleBackColor = true;

            // 
            // gbOperate
            // 
            this.gbOperate.Controls.Add(this.btnShow);
            this.gbOperate.Controls.Add(this.rdoDelete);
            this.gbOperate.Controls.Add(this.rdoHide);
            this.gbOperate.Controls.Add(this.rdoIsolation);
            this.gbOperate.Location = new System.Drawing.Point(12, 65);
            this.gbOperate.Name = "gbOperate";
            this.gbOperate.Size = new System.Drawing.Size(284, 45);
            this.gbOperate.TabIndex = 1;
            this.gbOperate.TabStop = false;
            this.gbOperate.Text = "操作类型";

            // 
            // btnShow
            // 
            this.btnShow.Location = new System.Drawing.Point(190, 16);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(75, 23);
            this.btnShow.TabIndex = 5;
            this.btnShow.Text = "全部显示";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new EventHandler(this.btnShow_Click);

            // 
            // rdoDelete
            // 
            this.rdoDelete.AutoSize = true;
            this.rdoDelete.Checked = true;
            this.rdoDelete.Location = new System.Drawing.Point(11, 20);
            this.rdoDelete.Name = "rdoDelete";
            this.rdoDelete.Size = new System.Drawing.Size(47, 16);
            this.rdoDelete.TabIndex = 4;
            this.rdoDelete.TabStop = true;
            this.rdoDelete.Text = "删除";
            this.rdoDelete.UseVisualStyleBackColor = true;
            this.rdoDelete.CheckedChanged += new EventHandler(this.rdoOperate_CheckedChanged);

            // 
            // rdoHide
            // 
            this.rdoHide.AutoSize = true;
            this.rdoHide.Location = new System.Drawing.Point(117, 20);
            this.rdoHide.Name = "rdoHide";
            this.rdoHide.Size = new System.Drawing.Size(47, 16);
            this.rdoHide.TabIndex = 2;
            this.rdoHide.Text = "隐藏";
            this.rdoHide.UseVisualStyleBackColor = true;
            this.rdoHide.CheckedChanged += new EventHandler(this.rdoOperate_CheckedChanged);

            // 
            // rdoIsolation
            // 
            this.rdoIsolation.AutoSize = true;
            this.rdoIsolation.Location = new System.Drawing.Point(64, 20);
            this.rdoIsolation.Name = "rdoIsolation";
            this.rdoIsolation.Size = new System.Drawing.Size(47, 16);
            this.rdoIsolation.TabIndex = 0;
            this.rdoIsolation.Text = "隔离";
            this.rdoIsolation.UseVisualStyleBackColor = true;
            this.rdoIsolation.CheckedChanged += new EventHandler(this.rdoOperate_CheckedChanged);

            // 
            // gbRange
            // 
            this.gbRange.Controls.Add(this.rdoProject);
            this.gbRange.Controls.Add(this.rdoView);
            this.gbRange.Location = new System.Drawing.Point(12, 116);
            this.gbRange.Name = "gbRange";
            this.gbRange.Size = new System.Drawing.Size(135, 45);
            this.gbRange.TabIndex = 2;
            this.gbRange.TabStop = false;
            this.gbRange.Text = "范围";

            // 
            // rdoProject
            // 
            this.rdoProject.AutoSize = true;
            this.rdoProject.Location = new System.Drawing.Point(64, 20);
            this.rdoProject.Name = "rdoProject";
            this.rdoProject.Size = new System.Drawing.Size(47, 16);
            this.rdoProject.TabIndex = 4;
            this.rdoProject.Text = "项目";
            this.rdoProject.UseVisualStyleBackColor = true;

            // 
            // rdoView
            // 
            this.rdoView.AutoSize = true;
            this.rdoView.Checked = true;
            this.rdoView.Location = new System.Drawing.Point(11, 20);
            this.rdoView.Name = "rdoView";
            this.rdoView.Size = new System.Drawing.Size(47, 16);
            this.rdoView.TabIndex = 3;
            this.rdoView.TabStop = true;
            this.rdoView.Text = "视图";
            this.rdoView.UseVisualStyleBackColor = true;

            // 
            // gbSelect
            // 
            this.gbSelect.Controls.Add(this.rdoRect);
            this.gbSelect.Controls.Add(this.rdoPick);
            this.gbSelect.Location = new System.Drawing.Point(153, 116);
            this.gbSelect.Name = "gbSelect";
            this.gbSelect.Size = new System.Drawing.Size(143, 45);
            this.gbSelect.TabIndex = 5;
            this.gbSelect.TabStop = false;
            this.gbSelect.Text = "选择方式";

            // 
            // rdoRect
            // 
            this.rdoRect.AutoSize = true;
            this.rdoRect.Location = new System.Drawing.Point(77, 20);
            this.rdoRect.Name = "rdoRect";
            this.rdoRect.Size = new System.Drawing.Size(47, 16);
            this.rdoRect.TabIndex = 4;
            this.rdoRect.Text = "框选";
            this.rdoRect.UseVisualStyleBackColor = true;
            this.rdoRect.CheckedChanged += new EventHandler(this.rdoSelect_CheckedChanged);

            // 
            // rdoPick
            // 
            this.rdoPick.AutoSize = true;
            this.rdoPick.Checked = true;
            this.rdoPick.Location = new System.Drawing.Point(22, 20);
            this.rdoPick.Name = "rdoPick";
            this.rdoPick.Size = new System.Drawing.Size(47, 16);
            this.rdoPick.TabIndex = 3;
            this.rdoPick.TabStop = true;
            this.rdoPick.Text = "单选";
            this.rdoPick.UseVisualStyleBackColor = true;
            this.rdoPick.CheckedChanged += new EventHandler(this.rdoSelect_CheckedChanged);

            // 
            // ElementManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(308, 172);
            this.Controls.Add(this.gbSelect);
            this.Controls.Add(this.gbRange);
            this.Controls.Add(this.gbOperate);
            this.Controls.Add(this.gbElementType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ElementManageForm";
            this.Text = "图元控制";
            this.gbElementType.ResumeLayout(false);
            this.gbElementType.PerformLayout();
            this.gbOperate.ResumeLayout(false);
            this.gbOperate.PerformLayout();
            this.gbRange.ResumeLayout(false);
            this.gbRange.PerformLayout();
            this.gbSelect.ResumeLayout(false);
            this.gbSelect.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// ElementManage 的构造函数 
        /// </summary>
        public ElementManageForm()
        {
            // Every control is created here, so this call has to come before any code that reads
            // or wires a control.
            this.InitializeComponent();
            this.AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base call raises the Load event before this form's own data loading and command
            // start.
            base.OnLoad(e);
            this.LoadFormData();

            // The lambda is handed to ExecuteCommand rather than run directly, and its return
            // value is the result of manage.Execute.
            this.ExecuteCommand(() =>
            {
                this.ActiveRevitForm();
                // This form is passed in whole, and its Item, Range, Select and Type properties
                // report the radio choices at the moment they are read.
                ElementManage manage = new ElementManage(this.wrapper, this);
                return manage.Execute();
            });
        }

        /// <summary>
        /// 获得用户选择的图元
        /// </summary>
        public ElementItem Item
        {
            get
            {
                // WinForms keeps the radio buttons of one GroupBox mutually exclusive, so the
                // checks are tested in order and rdoCategory is the fall-through. For example,
                // with rdoFamily checked the first two tests fail and Family is returned.
                if (this.rdoElement.Checked)
                {
                    return ElementItem.FamilyInstance;
                }

                if (this.rdoType.Checked)
                {
                    return ElementItem.ElementType;
                }

                if (this.rdoFamily.Checked)
                {
                    return ElementItem.Family;
                }

                return ElementItem.Category;
            }
        }

        /// <summary>
        /// 获得图元用户选择的范围
        /// </summary>
        public ElementRange Range
        {
            get
            {
                // Any state other than rdoView checked, including neither button checked, reports
                // Project.
                if (this.rdoView.Checked)
                {
                    return ElementRange.View;
                }

                return ElementRange.Project;
            }
        }

        /// <summary>
        /// 获得图元选择的方式
        /// </summary>
        public SelectType Select
        {
            get
            {
                // Any state other than rdoPick checked reports Window.
                if (this.rdoPick.Checked)
                {
                    return SelectType.Pick;
                }

                return SelectType.Window;
            }
        }

        /// <summary>
        /// 获得操作的方式
        /// </summary>
        public WorkType Type
        {
            get
            {
                // Tested in order Delete, Isolation, then Hide as the fall-through;
                // rdoElement-style defaults make Delete the initial result.
                if (this.rdoDelete.Checked)
                {
                    return WorkType.Delete;
                }

                if (this.rdoIsolation.Checked)
                {
                    return WorkType.Isolation;
                }

                return WorkType.Hide;
            }
        }

        /// <summary>
        /// 全部显示按钮的事件订阅方法
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            HideOrDisplayElement.ShowAllHideElement();
        }

        /// <summary>
        /// 图元操作单选按钮的事件订阅方法
        /// </summary>
        private void rdoOperate_CheckedChanged(object sender, EventArgs e)
        {
            // Scope applies only to deletion. Choosing Hide or Isolation greys out gbRange but
            // leaves its buttons as they were, so Range still returns the last choice.
            if (this.rdoDelete.Checked)  // 图元删除时 范围可选
            {
                this.gbRange.Enabled = true;
            }
            else
            {
                this.gbRange.Enabled = false;
            }
        }

        /// <summary>
        /// 选择方式单选按钮的事件订阅方法
        /// </summary>
        private void rdoSelect_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both the button losing its check and the button gaining it.
            // The Checked test makes one switch between rdoPick and rdoRect call AnewExecute once,
            // not twice.
            RadioButton btn = sender as RadioButton;
            if (btn.Checked)
            {
                this.AnewExecute();
            }
        }

        /// <summary>
        /// Only disposed when non-null, as guarded in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbElementType;
        private System.Windows.Forms.RadioButton rdoCategory;
        private System.Windows.Forms.RadioButton rdoFamily;
        private System.Windows.Forms.RadioButton rdoType;
        private System.Windows.Forms.RadioButton rdoElement;
        private System.Windows.Forms.GroupBox gbOperate;
        private System.Windows.Forms.RadioButton rdoHide;
        private System.Windows.Forms.RadioButton rdoIsolation;
        private System.Windows.Forms.RadioButton rdoDelete;
        private System.Windows.Forms.GroupBox gbRange;
        private System.Windows.Forms.RadioButton rdoProject;
        private System.Windows.Forms.RadioButton rdoView;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.GroupBox gbSelect;
        private System.Windows.Forms.RadioButton rdoRect;
        private System.Windows.Forms.RadioButton rdoPick;
    }
}
