using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.UserControls;
namespace ZENTANOR.RevitColumn
{
    partial class CreateTypeColumn 
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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

            this.ucLevel = new ZENTANOR.RevitBaseDll.UserControls.BaseTopLevel();
            this.baseTopLevel1 = new ZENTANOR.RevitBaseDll.UserControls.BaseTopLevel();
            this.dbFamilyLoad1 = new ZENTANOR.RevitBaseDll.UserControls.DBFamilyLoad();
            this.pickPointSelect1 = new ZENTANOR.RevitBaseDll.UserControls.PickPointSelect();
            this.concreteGrade1 = new ZENTANOR.RevitBaseDll.UserControls.ConcreteGrade();
            this.insertParameter1 = new ZENTANOR.RevitBaseDll.UserControls.InsertParameter();
            this.chkMove = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ucLevel
            // 
            this.ucLevel.BaseOffset = 0;
            this.ucLevel.Location = new System.Drawing.Point(12, 271);
            this.ucLevel.Name = "ucLevel";
            this.ucLevel.Size = new System.Drawing.Size(200, 127);
            this.ucLevel.TabIndex = 0;
            this.ucLevel.TopOffset = 0;
            // 
            // baseTopLevel1
            // 
            this.baseTopLevel1.BaseOffset = 0;
            this.baseTopLevel1.Location = new System.Drawing.Point(198, 181);
            this.baseTopLevel1.Name = "baseTopLevel1";
            this.baseTopLevel1.Size = new System.Drawing.Size(192, 119);
            this.baseTopLevel1.TabIndex = 0;
            this.baseTopLevel1.TopOffset = 0;
            // 
            // dbFamilyLoad1
            // 
            this.dbFamilyLoad1.Location = new System.Drawing.Point(12, -6);
            this.dbFamilyLoad1.Name = "dbFamilyLoad1";
            this.dbFamilyLoad1.RfaFile = null;
            this.dbFamilyLoad1.Size = new System.Drawing.Size(469, 243);
            this.dbFamilyLoad1.TabIndex = 1;
            // 
            // pickPointSelect1
            // 
            this.pickPointSelect1.CreateType = ZENTANOR.RevitBaseDll.CreateStyles.PickPoint;
            this.pickPointSelect1.Location = new System.Drawing.Point(222, 345);
            this.pickPointSelect1.Name = "pickPointSelect1";
            this.pickPointSelect1.Size = new System.Drawing.Size(260, 53);
            this.pickPointSelect1.TabIndex = 2;
            // 
            // concreteGrade1
            // 
            this.concreteGrade1.ConcreteText = "C30";
            this.concreteGrade1.Location = new System.Drawing.Point(12, 247);
            this.concreteGrade1.Name = "concreteGrade1";
            this.concreteGrade1.Size = new System.Drawing.Size(117, 28);
            this.concreteGrade1.TabIndex = 3;
            // 
            // insertParameter1
            // 
            this.insertParameter1.AValue = 0;
            this.insertParameter1.Location = new System.Drawing.Point(222, 240);
            this.insertParameter1.Name = "insertParameter1";
            this.insertParameter1.Size = new System.Drawing.Size(260, 99);
            this.insertParameter1.TabIndex = 4;
            this.insertParameter1.XValue = 0;
            this.insertParameter1.YValue = 0;
            // 
            // chkMove
            // 
            this.chkMove.AutoSize = true;
            this.chkMove.Location = new System.Drawing.Point(140, 252);
            this.chkMove.Name = "chkMove";
            this.chkMove.Size = new System.Drawing.Size(60, 16);
            this.chkMove.TabIndex = 20;
            this.chkMove.Text = "随轴网";
            this.chkMove.UseVisualStyleBackColor = true;
            // 
            // CreateTypeColumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 401);
            this.Controls.Add(this.chkMove);
            this.Controls.Add(this.insertParameter1);
            this.Controls.Add(this.concreteGrade1);
            this.Controls.Add(this.pickPointSelect1);
            this.Controls.Add(this.dbFamilyLoad1);
            this.Controls.Add(this.ucLevel);
            this.Name = "CreateTypeColumn";
            this.Text = "柱";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private BaseTopLevel ucLevel;
        private BaseTopLevel baseTopLevel1;
        private DBFamilyLoad dbFamilyLoad1;
        private PickPointSelect pickPointSelect1;
        private ConcreteGrade concreteGrade1;
        private InsertParameter insertParameter1;
        private CheckBox chkMove;
    }
}
