using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ZENTANOR.DotNetDll.Configration;
using System;

namespace ZENTANOR.RevitBaseDll.UserControls
{
    public class PickCurveSelect : UserControl, IAllowSendCmd, IControlDataAdapter
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        #region userAdd

        // 定义一个事件 
        public event EventHandler SelectChanged;

        #endregion

        private GroupBox groupBox1;
        private RadioButton rdoPolyLine;
        private RadioButton rdoAnyArc;
        private RadioButton rdoAnyLine;
        private RadioButton rdoUseArea;
        private RadioButton rdoUseGrid;
        private RadioButton rdoUseLine;

        public PickCurveSelect()
        {
            InitializeComponent();
            rdoUseLine.CheckedChanged += rdo_CheckedChanged;
            rdoUseGrid.CheckedChanged += rdo_CheckedChanged;
            rdoUseArea.CheckedChanged += rdo_CheckedChanged;
            rdoAnyLine.CheckedChanged += rdo_CheckedChanged;
            rdoPolyLine.CheckedChanged += rdo_CheckedChanged;
            rdoAnyArc.CheckedChanged += rdo_CheckedChanged; //设置更改添加事件
        }

        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            OnSelectChanged(sender, e);
        }

        private void OnSelectChanged(object sender, EventArgs e)
        {
            if (SelectChanged != null)
            {
                SelectChanged(sender, e);
            }
        }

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoPolyLine = new System.Windows.Forms.RadioButton();
            this.rdoAnyArc = new System.Windows.Forms.RadioButton();
            this.rdoAnyLine = new System.Windows.Forms.RadioButton();
            this.rdoUseArea = new System.Windows.Forms.RadioButton();
            this.rdoUseGrid = new System.Windows.Forms.RadioButton();
            this.rdoUseLine = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.rdoPolyLine);
            this.groupBox1.Controls.Add(this.rdoAnyArc);
            this.groupBox1.Controls.Add(this.rdoAnyLine);
            this.groupBox1.Controls.Add(this.rdoUseArea);
            this.groupBox1.Controls.Add(this.rdoUseGrid);
            this.groupBox1.Controls.Add(this.rdoUseLine);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 48);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "操作方式";
            // 
            // rdoPolyLine
            // 
            this.rdoPolyLine.AutoSize = true;
            this.rdoPolyLine.Location = new System.Drawing.Point(287, 22);
            this.rdoPolyLine.Name = "rdoPolyLine";
            this.rdoPolyLine.Size = new System.Drawing.Size(71, 16);
            this.rdoPolyLine.TabIndex = 5;
            this.rdoPolyLine.Text = "连续直线";
            this.rdoPolyLine.UseVisualStyleBackColor = true;
            // 
            // rdoAnyArc
            // 
            this.rdoAnyArc.AutoSize = true;
            this.rdoAnyArc.Location = new System.Drawing.Point(374, 22);
            this.rdoAnyArc.Name = "rdoAnyArc";
            this.rdoAnyArc.Size = new System.Drawing.Size(47, 16);
            this.rdoAnyArc.TabIndex = 4;
            this.rdoAnyArc.Text = "圆弧";
            this.rdoAnyArc.UseVisualStyleBackColor = true;
            // 
            // rdoAnyLine
            // 
            this.rdoAnyLine.AutoSize = true;
            this.rdoAnyLine.Location = new System.Drawing.Point(221, 22);
            this.rdoAnyLine.Name = "rdoAnyLine";
            this.rdoAnyLine.Size = new System.Drawing.Size(47, 16);
            this.rdoAnyLine.TabIndex = 3;
            this.rdoAnyLine.Text = "直线";
            this.rdoAnyLine.UseVisualStyleBackColor = true;
            // 
            // rdoUseArea
            // 
            this.rdoUseArea.AutoSize = true;
            this.rdoUseArea.Location = new System.Drawing.Point(153, 22);
            this.rdoUseArea.Name = "rdoUseArea";
            this.rdoUseArea.Size = new System.Drawing.Size(47, 16);
            this.rdoUseArea.TabIndex = 2;
            this.rdoUseArea.Text = "区域";
            this.rdoUseArea.UseVisualStyleBackColor = true;
            // 
            // rdoUseGrid
            // 
            this.rdoUseGrid.AutoSize = true;
            this.rdoUseGrid.Location = new System.Drawing.Point(85, 22);
            this.rdoUseGrid.Name = "rdoUseGrid";
            this.rdoUseGrid.Size = new System.Drawing.Size(47, 16);
            this.rdoUseGrid.TabIndex = 1;
            this.rdoUseGrid.Text = "轴线";
            this.rdoUseGrid.UseVisualStyleBackColor = true;
            // 
            // rdoUseLine
            // 
            this.rdoUseLine.AutoSize = true;
            this.rdoUseLine.Checked = true;
            this.rdoUseLine.Location = new System.Drawing.Point(13, 22);
            this.rdoUseLine.Name = "rdoUseLine";
            this.rdoUseLine.Size = new System.Drawing.Size(47, 16);
            this.rdoUseLine.TabIndex = 0;
            this.rdoUseLine.TabStop = true;
            this.rdoUseLine.Text = "单段";
            this.rdoUseLine.UseVisualStyleBackColor = true;
            // 
            // PickCurveSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "PickCurveSelect";
            this.Size = new System.Drawing.Size(439, 55);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		public CreateStyles CreateType
		{
			get
			{
				if (rdoUseLine.Checked) return CreateStyles.UseLine;
				if (rdoUseGrid.Checked) return CreateStyles.UseGrid;
				if (rdoUseArea.Checked) return CreateStyles.UseArea;
				if (rdoAnyLine.Checked) return CreateStyles.AnyLine;
				if (rdoPolyLine.Checked) return CreateStyles.PolyLine;
				if (rdoAnyArc.Checked) return CreateStyles.AnyArc;
				return CreateStyles.UseLine;
			}
			set
			{
				CreateStyles createStyle = value;
				switch (createStyle)
				{
					case CreateStyles.UseLine:
						rdoUseLine.Checked = true;
						break;
					case CreateStyles.UseGrid:
						rdoUseGrid.Checked = true;
						break;
					case CreateStyles.UseArea:
						rdoUseArea.Checked = true;
						break;
					case CreateStyles.AnyLine:
						rdoAnyLine.Checked = true;
						break;
					case CreateStyles.PolyLine:
						rdoPolyLine.Checked = true;
						break;
					case CreateStyles.AnyArc:
						rdoAnyArc.Checked = true;
						break;
					default:
						rdoUseLine.Checked = true;
						break;
				}
			}
		}

		public Type ControlType
		{
			get { return typeof (PickCurveSelect); }
		}

		public object GetCtrlData(Control control)
		{
			return (int) CreateType;
		}

		public bool SetCtrlData(Control control, object value)
		{
			CreateType = (CreateStyles) value;
			return true;
		}
	}
}
