/*
 * A WinForms dialog, derived from StairFather, collects parameters for a single-run straight stair
 * and places a matching family instance in Revit. On load it prepares the form and the two level
 * lists, then hands Execute to ExecuteCommand. Execute first corrects the stair room length if the
 * run does not fit. It then works inside one transaction: pick a line, load the family, resolve a
 * type through FamilySymbol from GetSectionParas, and place the instance on the base level, raised
 * by the base offset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using Line = Autodesk.Revit.DB.Line;
using View = Autodesk.Revit.DB.View;
using Point = System.Drawing.Point;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.StStairies
{
	public class StStairSingle : StairFather
	{
		#region 字段

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Replaced by a new dictionary on every GetSectionParas call, so entries never accumulate
		/// between calls.
		/// </summary>
		private Dictionary<string, double> SectionParas = new Dictionary<string, double>();

		#endregion

		#region 构造函数

		public StStairSingle()
		{
			InitializeComponent();
			this.AutoConfigForm();
            ChildType = "单跑直梯";
		}

		#endregion

		#region 事件

		protected override void OnLoad(EventArgs e)
		{

			base.OnLoad(e);
			this.InitData();
			this.LoadFormData();
            this.LoadLevel(cmbTopLevel, cmbBaseLevel);
			this.ExecuteCommand(Execute);
		}

		public Result Execute()
		{
			// Required length is step count times tread width plus lower landing length; e.g. 10 ×
			// 280 + 1000 = 3800.
			double tempVal = TBtbSingle * TBwidth + PTBlowerLen;
			double tempLen = TDltjLen;
			if (tempVal > tempLen)
			{
				MessageShow.Show("楼梯间长度不合要求,已默认修改,请查证!");
				// With a room length of 3500 and a required length of 3800, the room becomes 3900
				// and the middle landing 100, so the run always fits with a 100 margin.
				tempLen = tempVal + 100;
                cboTDltjLen.Text = tempLen.ToString();
                cboPTBmiddleLen.Text = (tempLen - tempVal).ToString();
			}
            using (Transaction trans = new Transaction((Document)wrapper.Doc, Guid.NewGuid().ToString()))
			{
				trans.Start();
				try
				{
					Line baseLine = wrapper.UIApp.PickLine("请点取楼梯插入点...", "请点取楼梯插入方向。");
					// Returning here leaves the transaction uncommitted when the using block
					// disposes it.
					if (null == baseLine) { return Result.Cancelled; };
					CurrentFamily = FamilyExtend.LoadFamilyExt(wrapper.Doc, FamilyFilePath, BuiltInCategory.OST_GenericModel);
					Level limitLevel = BaseLevel;
                    FamilySymbol familyType = FamilySymbol;
					if (null != familyType)
					{
						// The preview is sized to the picture box and only updates the form.
						Image img = familyType.GetPreviewImage(new System.Drawing.Size(picPlanView.Width, picPlanView.Height));
						if (null != img) { picPlanView.Image = img; }
					}
					if (null != familyType && null != limitLevel)
					{
						// The instance is placed in the base level's view of the same type as the
						// active view; if no such view exists, nothing is created but the
						// transaction still commits.
						View view = limitLevel.GetView(wrapper.ActiveView.GetViewTypeT());
						FamilyInstance inst = null;
						if (null != view)
						{
							// The picked line is first dropped to the base level elevation; the
							// base offset is applied afterwards as a separate move.
							inst = wrapper.DocCreater.NewFamilyInstance(baseLine.NewZ(limitLevel.Elevation), familyType, view);
						}

						if (null != inst)
						{
                            ElementTransformUtils.MoveElement((Document)wrapper.Doc, inst.Id, new XYZ(0, 0, BaseOffset.ConvertToAPI()));
						}
					}
					trans.Commit();
				}
				catch (Exception ex)
				{
					trans.RollBack();
					MessageShow.Show(ex);
				}
			}
			// Also reached after a rollback in the catch block.
			return Result.Succeeded;
		}

		public Family CurrentFamily { get; set; }

		#endregion

		#region 公共属性限制

		public FamilySymbol FamilySymbol
		{
			get
			{
				if (null == CurrentFamily)
				{
					return null;
				}
				// Each access rebuilds the parameter dictionary and looks up the type from it.
				return CurrentFamily.GetFamilySymbol(this.GetSectionParas());
			}
		}
        public Level BaseLevel { get { return cmbBaseLevel.GetTagItemT<Level>(); } }
        public Level TopLevelT { get { return this.cmbTopLevel.GetTagItemT<Level>(); } }

		#endregion

		#region 自动方法
		private Dictionary<string, double> GetSectionParas()
		{
			//数据定义
			SectionParas = new Dictionary<string, double>();
			SectionParas.Add("踏步宽度", this.TBwidth);
			SectionParas.Add("楼梯间长度", this.TDltjLen);
			SectionParas.Add("楼梯宽度", this.TDltWidth);
			SectionParas.Add("低端平台板长度", this.PTBlowerLen);

            SectionParas.Add("梯板厚度", this.TDtbThick);
            SectionParas.Add("梯井宽度", this.TDtjWidth);
            SectionParas.Add("楼层梯梁高", this.TLfloorHigh);
            SectionParas.Add("楼层梯梁宽", this.TLfloorWidth);


			SectionParas.Add("楼梯高度", TDhigh);
			SectionParas.Add("踏步数", TBtbSingle);

			//不同的类型参数
			string str = StairType;
			// Only the BT, CT and DT types add landing entries, DT adding two; any other type adds
			// none.
			if ("BT" == str) { SectionParas.Add("BT平台长度", PTBlen); }
			if ("CT" == str) { SectionParas.Add("CT平台长度", PTBlen); }
			if ("DT" == str) { SectionParas.Add("DT低端平台长度", PTBlenLower); SectionParas.Add("DT高端平台长度", PTBlenHigh); }

			return SectionParas;
		}

		protected override double GetTotalHigh()
		{
            Level topLevel = TopLevelT;
            Level baseLevel = BaseLevel;
			double val = 0;

			if (null != topLevel && null != baseLevel)
			{
                // Total height is top elevation plus top offset minus base elevation and base
                // offset; e.g. 3000 + 0 − 0 − 150 = 2850. It stays 0 if either level is missing.
                val = topLevel.Elevation.ConvertFromAPI() + TopOffset - BaseLevel.Elevation.ConvertFromAPI() - BaseOffset;
			}
			return val;
		}
		private void InitData()
		{
            this.cboStairType.SelectedIndex = 0;
		}

        protected override void cboTDhigh_TextChanged(object sender, EventArgs e)
        {
            // Riser height is stair height divided by step count, shown to one decimal; e.g. 1800
            // / 12 = 150.
            double tread = TDhigh / TBtbSingle;
            cboTBhigh.Text = Math.Round(tread, 1).ToString();
        }

		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            groupBox3.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(244, 156);
            this.groupBox3.Size = new System.Drawing.Size(135, 102);
            // 
            // cboTBtbTotal
            // 
            this.cboTBtbTotal.Location = new System.Drawing.Point(77, 135);
            this.cboTBtbTotal.Visible = false;
            // 
            // label7
            // 
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.Text = "踏步数";
            // 
            // cboTBtbSingle
            // 
            this.cboTBtbSingle.Location = new System.Drawing.Point(72, 69);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(6, 138);
            this.label24.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(244, 298);
            this.groupBox2.Size = new System.Drawing.Size(135, 78);
            // 
            // cboTLmiddleHigh
            // 
            this.cboTLmiddleHigh.Location = new System.Drawing.Point(237, 86);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(166, 90);
            // 
            // cboTLmiddleWidth
            // 
            this.cboTLmiddleWidth.Location = new System.Drawing.Point(237, 62);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(166, 66);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(244, 423);
            this.groupBox4.Size = new System.Drawing.Size(135, 84);
            // 
            // cboPTBhighLen
            // 
            this.cboPTBhighLen.Location = new System.Drawing.Point(210, 37);
            this.cboPTBhighLen.Size = new System.Drawing.Size(53, 20);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(151, 40);
            // 
            // cboPTBhighThick
            // 
            this.cboPTBhighThick.Location = new System.Drawing.Point(210, 137);
            this.cboPTBhighThick.Size = new System.Drawing.Size(53, 20);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(151, 140);
            // 
            // cboPTBmiddleLen
            // 
            this.cboPTBmiddleLen.Location = new System.Drawing.Point(75, 57);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(151, 87);
            this.label20.Visible = false;
            // 
            // cboPTBmiddleThick
            // 
            this.cboPTBmiddleThick.Visible = false;
            // 
            // label21
            // 
            this.label21.Visible = false;
            // 
            // cboPTBlowerLen
            // 
            this.cboPTBlowerLen.Location = new System.Drawing.Point(72, 31);
            this.cboPTBlowerLen.Size = new System.Drawing.Size(53, 20);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(13, 34);
            this.label22.Text = "低端板长";
            // 
            // cboPTBlowerThick
            // 
            this.cboPTBlowerThick.Location = new System.Drawing.Point(210, 111);
            this.cboPTBlowerThick.Size = new System.Drawing.Size(53, 20);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(13, 60);
            this.label23.Text = "高端板长";
            // 
            // picPlanView
            // 
            this.picPlanView.Size = new System.Drawing.Size(367, 131);
            // 
            // StStairSingle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 513);
            this.Name = "StStairSingle";
            this.Text = "板式单跑直梯参数设定";
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
	}
}
