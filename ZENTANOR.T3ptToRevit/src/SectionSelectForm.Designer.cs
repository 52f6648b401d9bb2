using System.Windows.Forms;
namespace ZENTANOR.T3ptToRevit
{
    partial class SectionSelectForm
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
            this.TreeMenu = new System.Windows.Forms.TreeView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkBeam = new System.Windows.Forms.CheckBox();
            this.chkColumn = new System.Windows.Forms.CheckBox();
            this.chkWall = new System.Windows.Forms.CheckBox();
            this.chkFloor = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeMenu
            // 
            this.TreeMenu.CheckBoxes = true;
            this.TreeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeMenu.Location = new System.Drawing.Point( 3, 17 );
            this.TreeMenu.Name = "TreeMenu";
            this.TreeMenu.Size = new System.Drawing.Size( 221, 150 );
            this.TreeMenu.TabIndex = 0;
            this.TreeMenu.AfterCheck += new System.Windows.Forms.TreeViewEventHandler( this.TreeMenu_AfterCheck );
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.TreeMenu );
            this.groupBox1.Location = new System.Drawing.Point( 2, 5 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 227, 170 );
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "项目层信息";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point( 47, 203 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size( 75, 23 );
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point( 146, 203 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // chkBeam
            // 
            this.chkBeam.AutoSize = true;
            this.chkBeam.Location = new System.Drawing.Point( 60, 181 );
            this.chkBeam.Name = "chkBeam";
            this.chkBeam.Size = new System.Drawing.Size( 36, 16 );
            this.chkBeam.TabIndex = 9;
            this.chkBeam.Text = "梁";
            this.chkBeam.UseVisualStyleBackColor = true;
            this.chkBeam.CheckedChanged += new System.EventHandler( this.CheckedChanged );
            // 
            // chkColumn
            // 
            this.chkColumn.AutoSize = true;
            this.chkColumn.Location = new System.Drawing.Point( 105, 181 );
            this.chkColumn.Name = "chkColumn";
            this.chkColumn.Size = new System.Drawing.Size( 36, 16 );
            this.chkColumn.TabIndex = 10;
            this.chkColumn.Text = "柱";
            this.chkColumn.UseVisualStyleBackColor = true;
            this.chkColumn.CheckedChanged += new System.EventHandler( this.CheckedChanged );
            // 
            // chkWall
            // 
            this.chkWall.AutoSize = true;
            this.chkWall.Location = new System.Drawing.Point( 150, 181 );
            this.chkWall.Name = "chkWall";
            this.chkWall.Size = new System.Drawing.Size( 36, 16 );
            this.chkWall.TabIndex = 11;
            this.chkWall.Text = "墙";
            this.chkWall.UseVisualStyleBackColor = true;
            this.chkWall.CheckedChanged += new System.EventHandler( this.CheckedChanged );
            // 
            // chkFloor
            // 
            this.chkFloor.AutoSize = true;
            this.chkFloor.Location = new System.Drawing.Point( 190, 181 );
            this.chkFloor.Name = "chkFloor";
            this.chkFloor.Size = new System.Drawing.Size( 36, 16 );
            this.chkFloor.TabIndex = 12;
            this.chkFloor.Text = "板";
            this.chkFloor.UseVisualStyleBackColor = true;
            this.chkFloor.CheckedChanged += new System.EventHandler( this.CheckedChanged );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( -2, 181 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 59, 12 );
            this.label1.TabIndex = 13;
            this.label1.Text = "选择构件:";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.labMessage} );
            this.statusStrip1.Location = new System.Drawing.Point( 0, 232 );
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size( 229, 22 );
            this.statusStrip1.TabIndex = 14;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labMessage
            // 
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size( 131, 17 );
            this.labMessage.Text = "toolStripStatusLabel1";
            // 
            // SectionSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 229, 254 );
            this.Controls.Add( this.statusStrip1 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.chkFloor );
            this.Controls.Add( this.chkWall );
            this.Controls.Add( this.chkColumn );
            this.Controls.Add( this.chkBeam );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnOK );
            this.Controls.Add( this.groupBox1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SectionSelectForm";
            this.Text = "构件选择";
            this.groupBox1.ResumeLayout( false );
            this.statusStrip1.ResumeLayout( false );
            this.statusStrip1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView TreeMenu;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkBeam;
        private System.Windows.Forms.CheckBox chkColumn;
        private System.Windows.Forms.CheckBox chkWall;
        private System.Windows.Forms.CheckBox chkFloor;
        private System.Windows.Forms.Label label1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel labMessage;
    }
}
