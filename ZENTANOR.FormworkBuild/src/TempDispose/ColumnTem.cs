/*
 * Shows a modeless dialog for laying formwork panels around rectangular columns, and on confirm
 * places one panel on each plan edge of each such column. The constructor keeps the column list.
 * The Load handler fills the mode combo box, and its selection handler swaps the preview image and
 * enables or disables the overhang length C. Confirm runs Execute on the stored list inside one
 * transaction and then closes the form. Execute reads the mode text and length C straight from the
 * controls, so what it builds follows their state at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.FormworkBuild.TempDispose
{
    public class ColumnTem : ModelessForm
    {
        /// <summary>
        /// Holds the two preview bitmaps. The selection handler finds them by the key names set in
        /// InitializeComponent, so renaming a key there breaks the image swap.
        /// </summary>
        private ImageList imageList1;
        private RadioButton rBtnYes;
        private ComboBoxEx cmbType;
        private Label label3;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Overhang length C in millimetres, starting at 200. Execute reads its Text, not its
        /// Value, and uses it only in the wrap mode.
        /// </summary>
        private NumericTextBox txtCCLength;
        private Label label37;
        private System.Windows.Forms.GroupBox groupBox1;
        private PictureBox pictureBox1;
        private Button btnCancle;
        private Button btnConfirm;
        /// <summary>
        /// The elements chosen before the dialog opens. The Confirm handler passes them to Execute.
        /// </summary>
        private List<Element> listElement;
        private System.ComponentModel.IContainer components = null;

        //构造函数
        public ColumnTem(List<Element> _listElement)
        {
            listElement = _listElement;
            InitializeComponent();
        }
        /// <summary>
        /// 加载事件初始化
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitData();
        }
        /// <summary>
        /// 加载界面数据
        /// </summary>
        protected void InitData()
        {
            base.LoadFormData();
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose. The image list was created
            // inside it, so it is freed here as well.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnTem));
            this.rBtnYes = new System.Windows.Forms.RadioButton();
            this.cmbType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.txtCCLength = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // rBtnYes
            // 
            this.rBtnYes.AutoSize = true;
            this.rBtnYes.Checked = true;
            this.rBtnYes.Location = new System.Drawing.Point(12, 12);
            this.rBtnYes.Name = "rBtnYes";
            this.rBtnYes.Size = new System.Drawing.Size(59, 16);
            this.rBtnYes.TabIndex = 49;
            this.rBtnYes.TabStop = true;
            this.rBtnYes.Text = "矩形柱";
            this.rBtnYes.UseVisualStyleBackColor = true;
            // 
            // cmbType
            // 
            this.cmbType.AllowCacheHistoryData = false;
            this.cmbType.AllowFireSelectedIndexChanged = true;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.HistoryDataCacheName = null;
            this.cmbType.Location = new System.Drawing.Point(76, 19);
            this.cmbType.MaxValue = null;
            this.cmbType.MinValue = null;
            this.cmbType.Name = "cmbType";
            this.cmbType.NumberOnly = false;
            this.cmbType.Size = new System.Drawing.Size(71, 20);
            this.cmbType.TabIndex = 51;
            this.cmbType.Value = null;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 50;
            this.label3.Text = "配模方式";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.btnCancle);
            this.groupBox3.Controls.Add(this.btnConfirm);
            this.groupBox3.Controls.Add(this.txtCCLength);
            this.groupBox3.Controls.Add(this.label37);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.cmbType);
            this.groupBox3.Location = new System.Drawing.Point(142, 27);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(196, 149);
            this.groupBox3.TabIndex = 52;
            this.groupBox3.TabStop = false;
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(105, 121);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 22);
            this.btnCancle.TabIndex = 55;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(8, 121);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 22);
            this.btnConfirm.TabIndex = 54;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // txtCCLength
            // 
            this.txtCCLength.EnableContextMenu = true;
            this.txtCCLength.EnablePaste = true;
            this.txtCCLength.isintegral = false;
            this.txtCCLength.IsNegativeNumber = false;
            this.txtCCLength.Isreadonly = true;
            this.txtCCLength.Location = new System.Drawing.Point(76, 75);
            this.txtCCLength.MaxValue = null;
            this.txtCCLength.MinValue = null;
            this.txtCCLength.Name = "txtCCLength";
            this.txtCCLength.PointNumber = -1;
            this.txtCCLength.Size = new System.Drawing.Size(71, 21);
            this.txtCCLength.TabIndex = 53;
            this.txtCCLength.Text = "200";
            this.txtCCLength.Value = new double?(200d);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(10, 78);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(59, 12);
            this.label37.TabIndex = 52;
            this.label37.Text = "超出柱边C";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Location = new System.Drawing.Point(12, 27);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(130, 149);
            this.groupBox1.TabIndex = 53;
            this.groupBox1.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(3, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(124, 129);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "bbzb.bmp");
            this.imageList1.Images.SetKeyName(1, "bqzb.bmp");
            // 
            // ColumnTem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 183);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.rBtnYes);
            this.Name = "ColumnTem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "柱模布置";
            this.Load += new System.EventHandler(this.ColumnTem_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void ColumnTem_Load(object sender, EventArgs e)
        { 
            string[] type = { "板齐柱边", "板包柱边" };
            // The count check stops a second Load from adding the two modes twice. The flush mode
            // is the default.
            if (cmbType.Items.Count == 0)
            {
                cmbType.Items.AddRange(type);
                // Setting the index raises SelectedIndexChanged, which at once sets up the flush
                // mode: length 0, box disabled and the flush preview image.
                if (cmbType.SelectedItem == null) 
                    this.cmbType.SelectedIndex = 0;
            }
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string LinkType = cmbType.Text;
            // These case labels must match the strings added in ColumnTem_Load exactly. Any other
            // text leaves the picture and the length box unchanged.
            switch (LinkType)
            {
                case "板齐柱边":
                    // In the flush mode C is forced to 0 and locked. Execute does not read C in
                    // this mode anyway.
                    txtCCLength.Text = (0).ToString();
                    pictureBox1.Image = imageList1.Images["bqzb.bmp"];
                    txtCCLength.Enabled = false;
                    break;
                case "板包柱边":
                    // The text is left as it is, so after switching from flush to wrap the box
                    // still shows 0 until the user changes it. Execute would then extend each edge
                    // by 0.
                    txtCCLength.Enabled = true;
                    pictureBox1.Image = imageList1.Images["bbzb.bmp"];
                    break;
            }
        }
        
        /// <summary>
        /// 执行函数
        /// </summary>
        /// <param name="listElement"></param>
        public Autodesk.Revit.UI.Result Execute(List<Element> listElement)
        {
            // All panels for all columns go into one transaction, so any exception rolls back
            // every placement from this run and shows the error.
            Transaction trans = new Transaction(wrapper.Doc, "PickLine");
            trans.Start();
            try
            {
                CreatTempalte CreatTempalte = new CreatTempalte();
                FamilySymbol familySymbol = null;
                // The panel family comes from the folder that LoadPartRfa returns. Every panel in
                // this run uses the same symbol.
                string rvtFileName = FormworkBaseBus.LoadPartRfa(ZENTANOR.RevitBaseDll.Componets.DbClassGroups.Temporarily) + "空板.rfa";
                familySymbol = FamilySymbolExtend.GetFamilySymbol(wrapper.Doc, rvtFileName, BuiltInCategory.OST_GenericModel);
                // Every list entry is cast to FamilyInstance. Families with other names fall to
                // the default case and get no panels.
                foreach (FamilyInstance ins in listElement)
                {
                    string name = ins.Symbol.Family.Name;
                    // Only the two listed rectangular column family names get panels.
                    switch (name)
                    {
                        case "矩形建筑柱":
                        case "矩形柱":
                            // Height is top level minus base level, minus the base offset, plus
                            // the top offset. For example, levels at 0 and 3000 with a base offset
                            // of 100 and a top offset of 50 give 2950.
                            double height = (ins.GetParameterElement(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM) as Level).Elevation.ConvertFromAPI() - (ins.GetParameterElement(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM) as Level).Elevation.ConvertFromAPI() - ins.GetParameterDoubleMm(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM) + ins.GetParameterDoubleMm(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
                            // These are the plan edges of the column outline. Each edge gets one
                            // panel, and its index i decides the flush-mode extension below.
                            List<Curve> copeLines = ins.GetOriginalPlanarCurve(-XYZ.BasisZ);
                            for (int i = 0; i < copeLines.Count; i++)
                            {
                                double length = 0;
                                // In the flush mode, edges with an even index keep their own
                                // length and edges with an odd index are lengthened by 105 through
                                // ExtendLengthMm. The result therefore depends on the order of the
                                // curves from GetOriginalPlanarCurve.
                                if (this.cmbType.Text == "板齐柱边")
                                {
                                    if (i % 2 == 0)
                                    {
                                        length = copeLines[i].Length.ConvertFromAPI();
                                    }
                                    else
                                    {
                                        copeLines[i] = copeLines[i].ExtendLengthMm(105);
                                        length = copeLines[i].Length.ConvertFromAPI();
                                    }
                                }
                                else
                                {
                                    copeLines[i] = copeLines[i].ExtendStartMm(System.Convert.ToDouble(this.txtCCLength.Text));
                                    length = copeLines[i].Length.ConvertFromAPI();
                                }
                                // Each panel is placed at the edge's end point, facing back along
                                // the edge and hosted on the column, then turned 180° about the
                                // column's location point. Its width is the edge length after any
                                // extension.
                                FamilyInstance nIns = wrapper.DocCreater.NewFamilyInstance(copeLines[i].EndPoint(), familySymbol, -copeLines[i].UnitVector(), ins, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                                // This cast requires a point-based column location.
                                nIns.SetRotation(Math.PI, ((ins.Location as LocationPoint).Point));
                                // The values are in millimetres. Height is the same for every
                                // panel of this column.
                                nIns.SetParameterMm("高度", height);
                                nIns.SetParameterMm("宽度", length);
                            }
                            break;
                        default:
                            break;
                    }
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.RollBack();
                // After a rollback the error is shown, and the method still returns normally to
                // the caller.
                MessageShow.Show(ex);
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Execute catches its own exceptions, so the form closes whether the placement
            // succeeded or was rolled back.
            Execute(listElement);
            this.Close();
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Closes without starting a transaction, so the model is not changed.
            this.Close();
        }
    }

}
