/*
 * A column-editing dialog for Revit. SetDefaultData fills the family picker, the level and offset
 * control, the rotation angle, the grid-move box and the concrete grade from an existing
 * FamilyInstance. The caller then reads the user's edits back through the read-only properties.
 * Set IsStruct before SetDefaultData, because it chooses which database class group is loaded. The
 * concrete grade control is enabled only while the selected family class name contains '砼'.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.UserControls;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitColumn
{
    public class ColumnModifyForm : ModelessForm
    {
        private IContainer components;
        private RevitBaseDll.UserControls.DBFamilyLoad dbFamilyLoad1;
        private RevitBaseDll.UserControls.InsertParameter insertParameter1;
        private System.Windows.Forms.CheckBox chkMove;
        private RevitBaseDll.UserControls.ConcreteGrade concreteGrade1;
        private RevitBaseDll.UserControls.BaseTopLevel ucLevel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public ColumnModifyForm()
        {
            InitializeComponent();
            AutoConfigForm();//自动调整布局
        }

        /// <summary>
        /// The 'as' cast yields null when the control holds something that is not a Level, so
        /// callers should check for null.
        /// </summary>
        public Level BaseLevel
        {
            get { return ucLevel.BaseLevel as Level; }
        }

        public Level TopLevelT
        {
            get { return ucLevel.TopLevel as Level; }
        }

        public double BaseOffset
        {
            get { return ucLevel.BaseOffset; }
        }

        public double TopOffset
        {
            get { return ucLevel.TopOffset; }
        }

        /// <summary>
        /// Reports whether the grade control is enabled, not whether a grade was typed. The enabled
        /// state is set by dbFamilyLoad1_ClassChanged.
        /// </summary>
        public bool IsConcrete
        {
            get { return this.concreteGrade1.Enabled; }
        }

        public string ConcreteText
        {
            get { return concreteGrade1.ConcreteText; }
        }

        public bool GridMove
        {
            get 
            {
                if (this.chkMove.Checked)
                {
                    return true;
                }
                return false;
            }
        }

        public string RfaFile
        {
            get { return this.dbFamilyLoad1.RfaFile; }
        }

        /// <summary>
        /// Passes straight through to the family picker; the returned string and dicPara both come
        /// from dbFamilyLoad1.
        /// </summary>
        public string GetTypeParams(out Dictionary<string, object> dicPara)
        {
            return this.dbFamilyLoad1.GetTypeParams(out dicPara);
        }
        /// <summary>
        /// Read only by SetDefaultData, so changing it afterwards has no effect on the loaded
        /// families.
        /// </summary>
        public bool IsStruct { get; set; }

        public double XValue
        {
            get { return this.insertParameter1.XValue; }
        }

        public double YValue
        {
            get { return this.insertParameter1.YValue; }
        }

        public double AValue
        {
            get { return this.insertParameter1.AValue; }
        }

        public void SetDefaultData(FamilyInstance inst)
        {
            // The handler is attached before LoadData and FindFamily, so any class change they
            // raise also updates the concrete control.
            this.dbFamilyLoad1.ClassChanged += new EventHandler(dbFamilyLoad1_ClassChanged);
            RevitBaseDll.Componets.DbClassGroups dbclass = RevitBaseDll.Componets.DbClassGroups.Column;
            if (IsStruct)
            {
                dbclass = RevitBaseDll.Componets.DbClassGroups.StrColumn;
            }
            else
            {
                dbclass= RevitBaseDll.Componets.DbClassGroups.Column;
            }
            dbFamilyLoad1.LoadData(dbclass);
            // wrapper and LevelInfos come from the ModelessForm base; the levels must be loaded
            // before BaseLevel and TopLevel are assigned below.
            ucLevel.LoadLevel(wrapper.ActiveView, LevelInfos, false);
            // FindFamily selects the instance's current family and type by name, which makes it
            // the starting choice.
            string fatherName = inst.GetFamily().Name;
            string symbName = inst.GetFamilySymbol().Name;
            this.dbFamilyLoad1.FindFamily(fatherName, symbName);

            ucLevel.BaseLevel = inst.GetBaseLevel();
            ucLevel.TopLevel = inst.GetTopLevel();
            // The offsets pass through ConvertFromAPI, so the offset properties hold converted
            // values rather than raw API values.
            ucLevel.BaseOffset = inst.GetBaseOffset().ConvertFromAPI();
            ucLevel.TopOffset = inst.GetTopOffset().ConvertFromAPI();

            // The rotation is stored as ToAngle of the instance rotation. XValue and YValue keep
            // their designer value of 0.
            this.insertParameter1.AValue = DotNetDll.DoubleExt.ToAngle(inst.GetRotation());
            this.chkMove.Checked = inst.GetGridMove();
            this.concreteGrade1.ConcreteText = inst.GetConcreteGrade();


        }

        void dbFamilyLoad1_ClassChanged(object sender, EventArgs e)
        {
            // For example, a class name containing '砼' gives index ≥ 0 and enables the grade; any
            // other name disables it.
            int index = dbFamilyLoad1.ClassName.IndexOf('砼');
            if (index > -1)
            {
                concreteGrade1.Enabled = true;
            }
            else
            {
                concreteGrade1.Enabled = false;
            }
        }

        #region 设计器
        /// <summary> 清理所有正在使用的资源。</summary>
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
            this.dbFamilyLoad1 = new RevitBaseDll.UserControls.DBFamilyLoad();
            this.insertParameter1 = new RevitBaseDll.UserControls.InsertParameter();
            this.chkMove = new System.Windows.Forms.CheckBox();
            this.concreteGrade1 = new RevitBaseDll.UserControls.ConcreteGrade();
            this.ucLevel = new RevitBaseDll.UserControls.BaseTopLevel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dbFamilyLoad1
            // 
            this.dbFamilyLoad1.Location = new System.Drawing.Point(5, 5);
            this.dbFamilyLoad1.Name = "dbFamilyLoad1";
            this.dbFamilyLoad1.RfaFile = null;
            this.dbFamilyLoad1.Size = new System.Drawing.Size(469, 243);
            this.dbFamilyLoad1.TabIndex = 2;
            // 
            // insertParameter1
            // 
            this.insertParameter1.AValue = 0;
            this.insertParameter1.Location = new System.Drawing.Point(214, 254);
            this.insertParameter1.Name = "insertParameter1";
            this.insertParameter1.Size = new System.Drawing.Size(260, 106);
            this.insertParameter1.TabIndex = 5;
            this.insertParameter1.XValue = 0;
            this.insertParameter1.YValue = 0;
            // 
            // chkMove
            // 
            this.chkMove.AutoSize = true;
            this.chkMove.Location = new System.Drawing.Point(130, 260);
            this.chkMove.Name = "chkMove";
            this.chkMove.Size = new System.Drawing.Size(84, 16);
            this.chkMove.TabIndex = 23;
            this.chkMove.Text = "随轴网移动";
            this.chkMove.UseVisualStyleBackColor = true;
            // 
            // concreteGrade1
            // 
            this.concreteGrade1.ConcreteText = "C30";
            this.concreteGrade1.Location = new System.Drawing.Point(8, 255);
            this.concreteGrade1.Name = "concreteGrade1";
            this.concreteGrade1.Size = new System.Drawing.Size(117, 28);
            this.concreteGrade1.TabIndex = 22;
            // 
            // ucLevel
            // 
            this.ucLevel.BaseOffset = 0;
            this.ucLevel.Location = new System.Drawing.Point(8, 275);
            this.ucLevel.Name = "ucLevel";
            this.ucLevel.Size = new System.Drawing.Size(200, 127);
            this.ucLevel.TabIndex = 21;
            this.ucLevel.TopOffset = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(280, 379);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 24;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(381, 379);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ColumnModifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 408);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkMove);
            this.Controls.Add(this.concreteGrade1);
            this.Controls.Add(this.ucLevel);
            this.Controls.Add(this.insertParameter1);
            this.Controls.Add(this.dbFamilyLoad1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ColumnModifyForm";
            this.Text = "柱修改";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK only sets DialogResult; closing and reading the properties are left to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes without setting DialogResult here.
            this.Close();
        }

        #endregion
    }
}
