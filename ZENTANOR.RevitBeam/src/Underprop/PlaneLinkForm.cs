/*
 * Shows a dialog for the trimmed width and height of the upper and lower connection plates, then
 * hands the four sizes to its caller. The constructor builds the controls and lets the base form
 * configure itself. InitData, an override of a base-class hook, fills the item lists, then either
 * restores saved entries or writes defaults. OK sets the dialog result and closes. The caller then
 * reads the four properties, each of which parses the current box text and converts it to API
 * units.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBeam.Properties;

namespace ZENTANOR.RevitBeam.Underprop
{
   /// <summary>
   /// Dialog for the trimmed width and height of the upper and lower connection plates; values are
   /// read through the properties in millimetres and returned in API units.
   /// </summary>
   public class PlaneLinkForm:BaseLinkForm
    {
       private IContainer components = null;

       protected override void Dispose(bool disposing)
       {
              if (disposing && components != null)
               {
                   components.Dispose();
               }
               base.Dispose(disposing);
        }
       #region InitializeComponent
       /// <summary>
       /// groupBox1 and picImg are configured but not created here, because they are inherited from
       /// BaseLinkForm. Each SetChildIndex call brings its group box or button to the front of the
       /// z-order.
       /// </summary>
       private void InitializeComponent()
       {
           this.groupBox3 = new System.Windows.Forms.GroupBox();
           this.cboDownWidth = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
           this.cboDownHeight = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
           this.label3 = new System.Windows.Forms.Label();
           this.label4 = new System.Windows.Forms.Label();
           this.groupBox2 = new System.Windows.Forms.GroupBox();
           this.cboTopWidth = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
           this.cboTopHeight = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
           this.label2 = new System.Windows.Forms.Label();
           this.label1 = new System.Windows.Forms.Label();
           this.btnCancel = new System.Windows.Forms.Button();
           this.btnOk = new System.Windows.Forms.Button();
           this.groupBox1.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
           this.groupBox3.SuspendLayout();
           this.groupBox2.SuspendLayout();
           this.SuspendLayout();
           // groupBox1           
           this.groupBox1.Size = new System.Drawing.Size(143, 191); 
           // picImg           
           this.picImg.Image = global::ZENTANOR.RevitBeam.Properties.Resources.columnZCLink;
           this.picImg.Size = new System.Drawing.Size(137, 171);
           this.picImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
           // groupBox3
           this.groupBox3.Controls.Add(this.cboDownWidth);
           this.groupBox3.Controls.Add(this.cboDownHeight);
           this.groupBox3.Controls.Add(this.label3);
           this.groupBox3.Controls.Add(this.label4);
           this.groupBox3.Location = new System.Drawing.Point(153, 94);
           this.groupBox3.Name = "groupBox3";
           this.groupBox3.Size = new System.Drawing.Size(157, 76);
           this.groupBox3.TabIndex = 27;
           this.groupBox3.TabStop = false;
           this.groupBox3.Text = "下连接板参数";
           // cboDownWidth
           this.cboDownWidth.AllowFireSelectedIndexChanged = true;
           this.cboDownWidth.FormattingEnabled = true;
           this.cboDownWidth.HistoryDataCacheName = null;
           this.cboDownWidth.Location = new System.Drawing.Point(71, 22);
           this.cboDownWidth.MaxValue = null;
           this.cboDownWidth.MinValue = null;
           this.cboDownWidth.Name = "cboDownWidth";
           this.cboDownWidth.NumberOnly = true;
           this.cboDownWidth.Size = new System.Drawing.Size(76, 20);
           this.cboDownWidth.TabIndex = 2;
           this.cboDownWidth.Value = null;
           // cboDownHeight
           this.cboDownHeight.AllowFireSelectedIndexChanged = true;
           this.cboDownHeight.FormattingEnabled = true;
           this.cboDownHeight.HistoryDataCacheName = null;
           this.cboDownHeight.Location = new System.Drawing.Point(71, 47);
           this.cboDownHeight.MaxValue = null;
           this.cboDownHeight.MinValue = null;
           this.cboDownHeight.Name = "cboDownHeight";
           this.cboDownHeight.NumberOnly = true;
           this.cboDownHeight.Size = new System.Drawing.Size(76, 20);
           this.cboDownHeight.TabIndex = 3;
           this.cboDownHeight.Value = null;
           // label3           
           this.label3.AutoSize = true;
           this.label3.Location = new System.Drawing.Point(12, 51);
           this.label3.Name = "label3";
           this.label3.Size = new System.Drawing.Size(53, 12);
           this.label3.TabIndex = 7;
           this.label3.Text = "剪裁后高";           
           // label4           
           this.label4.AutoSize = true;
           this.label4.Location = new System.Drawing.Point(12, 25);
           this.label4.Name = "label4";
           this.label4.Size = new System.Drawing.Size(53, 12);
           this.label4.TabIndex = 2;
           this.label4.Text = "剪裁后宽";
           // groupBox2
           this.groupBox2.Controls.Add(this.cboTopWidth);
           this.groupBox2.Controls.Add(this.cboTopHeight);
           this.groupBox2.Controls.Add(this.label2);
           this.groupBox2.Controls.Add(this.label1);
           this.groupBox2.Location = new System.Drawing.Point(153, 12);
           this.groupBox2.Name = "groupBox2";
           this.groupBox2.Size = new System.Drawing.Size(157, 76);
           this.groupBox2.TabIndex = 26;
           this.groupBox2.TabStop = false;
           this.groupBox2.Text = "上连接板参数";
           // cboTopWidth
           this.cboTopWidth.AllowFireSelectedIndexChanged = true;
           this.cboTopWidth.FormattingEnabled = true;
           this.cboTopWidth.HistoryDataCacheName = null;
           this.cboTopWidth.Location = new System.Drawing.Point(71, 22);
           this.cboTopWidth.MaxValue = null;
           this.cboTopWidth.MinValue = null;
           this.cboTopWidth.Name = "cboTopWidth";
           this.cboTopWidth.NumberOnly = true;
           this.cboTopWidth.Size = new System.Drawing.Size(76, 20);
           this.cboTopWidth.TabIndex = 2;
           this.cboTopWidth.Value = null;
           // cboTopHeight
           this.cboTopHeight.AllowFireSelectedIndexChanged = true;
           this.cboTopHeight.FormattingEnabled = true;
           this.cboTopHeight.HistoryDataCacheName = null;
           this.cboTopHeight.Location = new System.Drawing.Point(71, 47);
           this.cboTopHeight.MaxValue = null;
           this.cboTopHeight.MinValue = null;
           this.cboTopHeight.Name = "cboTopHeight";
           this.cboTopHeight.NumberOnly = true;
           this.cboTopHeight.Size = new System.Drawing.Size(76, 20);
           this.cboTopHeight.TabIndex = 3;
           this.cboTopHeight.Value = null;
           // label2          
           this.label2.AutoSize = true;
           this.label2.Location = new System.Drawing.Point(12, 51);
           this.label2.Name = "label2";
           this.label2.Size = new System.Drawing.Size(53, 12);
           this.label2.TabIndex = 7;
           this.label2.Text = "剪裁后高";
           // label1           
           this.label1.AutoSize = true;
           this.label1.Location = new System.Drawing.Point(12, 25);
           this.label1.Name = "label1";
           this.label1.Size = new System.Drawing.Size(53, 12);
           this.label1.TabIndex = 2;
           this.label1.Text = "剪裁后宽";
           // btnCancel           
           this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
           this.btnCancel.Location = new System.Drawing.Point(235, 172);
           this.btnCancel.Name = "btnCancel";
           this.btnCancel.Size = new System.Drawing.Size(75, 23);
           this.btnCancel.TabIndex = 30;
           this.btnCancel.Text = "取消";
           this.btnCancel.UseVisualStyleBackColor = true;
           this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
           // btnOk           
           this.btnOk.Location = new System.Drawing.Point(153, 172);
           this.btnOk.Name = "btnOk";
           this.btnOk.Size = new System.Drawing.Size(75, 23);
           this.btnOk.TabIndex = 29;
           this.btnOk.Text = "确定";
           this.btnOk.UseVisualStyleBackColor = true;
           this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
           // PlaneLinkForm           
           this.AcceptButton = this.btnOk;
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.CancelButton = this.btnCancel;
           this.ClientSize = new System.Drawing.Size(316, 200);
           this.Controls.Add(this.btnCancel);
           this.Controls.Add(this.btnOk);
           this.Controls.Add(this.groupBox3);
           this.Controls.Add(this.groupBox2);
           this.Location = new System.Drawing.Point(0, 0);
           this.Name = "PlaneLinkForm";
           this.Controls.SetChildIndex(this.groupBox1, 0);
           this.Controls.SetChildIndex(this.groupBox2, 0);
           this.Controls.SetChildIndex(this.groupBox3, 0);
           this.Controls.SetChildIndex(this.btnOk, 0);
           this.Controls.SetChildIndex(this.btnCancel, 0);
           this.groupBox1.ResumeLayout(false);
           ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
           this.groupBox3.ResumeLayout(false);
           this.groupBox3.PerformLayout();
           this.groupBox2.ResumeLayout(false);
           this.groupBox2.PerformLayout();
           this.ResumeLayout(false);           
       }
       #endregion

       public PlaneLinkForm():base()
        {
            // InitializeComponent runs first so that any control AutoConfigForm touches already
            // exists.
            InitializeComponent(); 
            base.AutoConfigForm();
        }
       protected GroupBox groupBox3;
       protected NumericComBox cboDownWidth;
       protected NumericComBox cboDownHeight;
       protected Label label3;
       protected Label label4;
       protected GroupBox groupBox2;
       protected NumericComBox cboTopWidth;
       protected NumericComBox cboTopHeight;
       protected Label label2;
       protected Label label1;
       private Button btnCancel;
       private Button btnOk;

       /// <summary>
       /// Item lists must be filled before loading saved data, so a restored value can match an
       /// existing item; defaults apply only when nothing was loaded.
       /// </summary>
       protected override void InitData()
       {
           initial();
           if (!base.LoadFormData())
           {
               setDefaultValue();
           }
       }
       private void initial()
       {
           // Both plates share the same width list and the same height list; typing is still
           // allowed, so values outside these lists can reach the properties.
           object[] allItems1 = new object[]{ 130, 140, 150, 160, 170, 180, 190, 200 };
           object[] allItesm2 = new object[] { 190, 200, 210, 220, 230, 240, 250, 260,280 };
           // Each list is cleared before AddRange, so a repeated initial call does not duplicate
           // items.
           cboTopWidth.Items.Clear();
           cboTopWidth.Items.AddRange(allItems1);
           cboTopHeight.Items.Clear();
           cboTopHeight.Items.AddRange(allItesm2);
           cboDownWidth.Items.Clear();
           cboDownWidth.Items.AddRange(allItems1);
           cboDownHeight.Items.Clear();
           cboDownHeight.Items.AddRange(allItesm2);
       }
       private void setDefaultValue()
       {
           // These defaults match the fallbacks in the properties below, so an unparsable entry
           // gives the same size as a fresh dialog.
           this.cboTopWidth.Text = "140";
           this.cboTopHeight.Text = "220";
           this.cboDownWidth.Text = "160";
           this.cboDownHeight.Text = "210";
       }
       private void btnOk_Click(object sender, EventArgs e)
       {
           // Unlike btnCancel, btnOk gets no DialogResult in the designer, so the OK result that
           // callers check is set here before closing.
           this.DialogResult = System.Windows.Forms.DialogResult.OK;
           this.Close();
       }
       private void btnCancel_Click(object sender, EventArgs e)
       {
           // btnCancel is also the form's CancelButton, so pressing Esc leads here through the
           // same Click handler.
           Cancel();
       }
       /// <summary>
       /// Any text that does not parse as a double falls back to 140 before unit conversion, e.g.
       /// an empty box yields 140d.ConvertToAPI().
       /// </summary>
       public double TopWidth
       {
           get
           {
               double width;
               // The Text property is parsed rather than a selected item, so a typed size such as
               // 175 is returned even though it is not in the list. Parsing follows the current
               // culture's number format.
               if (double.TryParse(this.cboTopWidth.Text, out width))
               {
                   return width.ConvertToAPI();
               }
               return 140d.ConvertToAPI();
           }
       }
       /// <summary>
       /// Unparsable text falls back to 220, the same value setDefaultValue writes.
       /// </summary>
       public double TopHeight
       {
           get
           {
               double height;
               if (double.TryParse(this.cboTopHeight.Text, out height))
               {
                   return height.ConvertToAPI();
               }
               // The fallback value is converted just like parsed input, so callers always receive
               // API units.
               return 220d.ConvertToAPI();
           }
       }
       /// <summary>
       /// Unparsable text falls back to 160, the same value setDefaultValue writes.
       /// </summary>
       public double DownWidth
       {
           get
           {
               double width;
               if (double.TryParse(this.cboDownWidth.Text, out width))
               {
                   return width.ConvertToAPI();
               }
               return 160d.ConvertToAPI();
           }
       }
       /// <summary>
       /// Unparsable text falls back to 210, the same value setDefaultValue writes.
       /// </summary>
       public double DownHeight
       {
           get
           {
               double height;
               // Text such as "210.5" parses and is converted as it stands, with no rounding to a
               // list item and no check against a range.
               if (double.TryParse(this.cboDownHeight.Text, out height))
               {
                   return height.ConvertToAPI();
               }
               return 210d.ConvertToAPI();
           }
       }
         
    }
}
