using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSlab.FloorModify
{
  partial class StruFloorModifyForm
  {
    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.cboLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
      this.lblLevel = new System.Windows.Forms.Label();
      this.txtThickness = new ZENTANOR.DotNetDll.NumericTextBox();
      this.cboStyle = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
      this.cboFloorLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
      this.label3 = new System.Windows.Forms.Label();
      this.lblThickness = new System.Windows.Forms.Label();
      this.lblType = new System.Windows.Forms.Label();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(56, 161);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 2;
      this.btnOK.Text = "确定";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(148, 161);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "取消";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.cboLevel);
      this.groupBox1.Controls.Add(this.lblLevel);
      this.groupBox1.Controls.Add(this.txtThickness);
      this.groupBox1.Controls.Add(this.cboStyle);
      this.groupBox1.Controls.Add(this.cboFloorLevel);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.lblThickness);
      this.groupBox1.Controls.Add(this.lblType);
      this.groupBox1.Location = new System.Drawing.Point(3, 2);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(220, 149);
      this.groupBox1.TabIndex = 4;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "基本设置";
      // 
      // cboLevel
      // 
      this.cboLevel.FormattingEnabled = true;
      this.cboLevel.Location = new System.Drawing.Point(69, 89);
      this.cboLevel.MaxValue = null;
      this.cboLevel.MinValue = null;
      this.cboLevel.Name = "cboLevel";
      this.cboLevel.NumberOnly = false;
      this.cboLevel.Size = new System.Drawing.Size(137, 20);
      this.cboLevel.TabIndex = 23;
      this.cboLevel.Tag = "板顶标高";
      // 
      // lblLevel
      // 
      this.lblLevel.AutoSize = true;
      this.lblLevel.Location = new System.Drawing.Point(10, 92);
      this.lblLevel.Name = "lblLevel";
      this.lblLevel.Size = new System.Drawing.Size(53, 12);
      this.lblLevel.TabIndex = 22;
      this.lblLevel.Text = "标高偏移";
      // 
      // txtThickness
      // 
      this.txtThickness.EnableContextMenu = true;
      this.txtThickness.EnablePaste = true;
      this.txtThickness.isintegral = false;
      this.txtThickness.IsNegativeNumber = false;
      this.txtThickness.Isreadonly = true;
      this.txtThickness.Location = new System.Drawing.Point(81, 121);
      this.txtThickness.MaxValue = null;
      this.txtThickness.MinValue = null;
      this.txtThickness.Name = "txtThickness";
      this.txtThickness.PointNumber = -1;
      this.txtThickness.Size = new System.Drawing.Size(125, 21);
      this.txtThickness.TabIndex = 21;
      this.txtThickness.Text = "200";
      this.txtThickness.Value = 200D;
      // 
      // cboStyle
      // 
      this.cboStyle.FormattingEnabled = true;
      this.cboStyle.Items.AddRange(new object[] {
            "现浇砼板",
            "预制砼板",
            "压型钢组合板"});
      this.cboStyle.Location = new System.Drawing.Point(69, 20);
      this.cboStyle.MaxValue = null;
      this.cboStyle.MinValue = null;
      this.cboStyle.Name = "cboStyle";
      this.cboStyle.NumberOnly = false;
      this.cboStyle.Size = new System.Drawing.Size(137, 20);
      this.cboStyle.TabIndex = 20;
      // 
      // cboFloorLevel
      // 
      this.cboFloorLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboFloorLevel.FormattingEnabled = true;
      this.cboFloorLevel.Location = new System.Drawing.Point(69, 56);
      this.cboFloorLevel.MaxValue = null;
      this.cboFloorLevel.MinValue = null;
      this.cboFloorLevel.Name = "cboFloorLevel";
      this.cboFloorLevel.NumberOnly = false;
      this.cboFloorLevel.Size = new System.Drawing.Size(137, 20);
      this.cboFloorLevel.TabIndex = 19;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(10, 59);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(53, 12);
      this.label3.TabIndex = 18;
      this.label3.Text = "标    高";
      // 
      // lblThickness
      // 
      this.lblThickness.AutoSize = true;
      this.lblThickness.Location = new System.Drawing.Point(10, 124);
      this.lblThickness.Name = "lblThickness";
      this.lblThickness.Size = new System.Drawing.Size(65, 12);
      this.lblThickness.TabIndex = 4;
      this.lblThickness.Text = "结构层厚度";
      // 
      // lblType
      // 
      this.lblType.AutoSize = true;
      this.lblType.Location = new System.Drawing.Point(10, 23);
      this.lblType.Name = "lblType";
      this.lblType.Size = new System.Drawing.Size(53, 12);
      this.lblType.TabIndex = 0;
      this.lblType.Text = "类    型";
      // 
      // StruFloorModifyForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(230, 189);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Name = "StruFloorModifyForm";
      this.Text = "楼板修改";
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.GroupBox groupBox1;
    public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboStyle;
    public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboFloorLevel;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label lblThickness;
    private System.Windows.Forms.Label lblType;
    private NumericTextBox txtThickness;
    private ComboBoxEx cboLevel;
    private Label lblLevel;
  }
}
