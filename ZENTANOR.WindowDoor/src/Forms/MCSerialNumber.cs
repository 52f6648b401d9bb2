/*
 * Lets the user edit the code prefix assigned to each door or window type and stores the result in
 * the shared configuration. A combo picks the category, and LoadTypeDetails rebuilds the grid from
 * built-in default codes overlaid with the dictionary saved for that category. OK writes the
 * grid's parameters under the category's config key and then closes. Cancel closes without writing
 * and makes SaveFormData skip the base save. The static GetSerialNumberConfig reads the same keys,
 * so other code sees exactly what OK stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.WindowDoor.Forms
{
    public class MCSerialNumber : ModelessForm
    {
        public const string SerialNumberConfigNameM = "ZENTANOR.WindowDoor.SerialNumberConfigNameM";//门编号设置
        public const string SerialNumberConfigNameC = "ZENTANOR.WindowDoor.SerialNumberConfigNameC";//窗编号设置

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblSillHeights;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox drpTypes;
        private GridViewParamEditor gridViewEditor;

        public MCSerialNumber()
        {
            InitializeComponent();
        }
        protected override void InitializeData()
        {
            base.InitializeData();
            
            gridViewEditor.ColumnLable.HeaderText = "类型";
            gridViewEditor.ColumnLable.Width = 200;
            gridViewEditor.ColumnValue.HeaderText = "代号";
            gridViewEditor.ColumnValue.Width = 160;
            // Selecting index 0 picks the door category before the form state is loaded.
            drpTypes.SelectedIndex = 0;
            this.LoadFormData(drpTypes);
            // The grid is rebuilt after LoadFormData(drpTypes) so that it matches the category the
            // combo shows at that point.
            LoadTypeDetails();
            this.LoadFormData();
        }
        private void drpTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edits made in the grid before switching are lost, because OK saves only the category
            // selected at that moment.
            LoadTypeDetails();
        }
        public TelementTypes CurrectTelementType
        {
            get
            {
                // Any text other than "门", including empty text when nothing is selected, yields
                // Window.
                return (drpTypes.Text.Trim() == "门") ? TelementTypes.Door : TelementTypes.Window;
            }
        }
        /// <summary>
        /// Rebuilds the grid for the current category with the codes saved by OK, the default code
        /// where a type has none saved, discarding whatever was in the grid.
        /// </summary>
        private void LoadTypeDetails()
        {
            var domains = new List<GridEditorRow>();
            if (CurrectTelementType == TelementTypes.Door)
            {
                domains.Add(new GridEditorRow("单扇平开门", new object[] { "M" }, false));
                domains.Add(new GridEditorRow("双扇平开门", new object[] { "M" }, false));
                domains.Add(new GridEditorRow("单扇推拉门", new object[] { "M" }, false));
                domains.Add(new GridEditorRow("双扇推拉门", new object[] { "M" }, false));
                domains.Add(new GridEditorRow("门连窗", new object[] { "MLC" }, false));
                domains.Add(new GridEditorRow("单扇防火门（甲级）", new object[] { "FM甲" }, false));
                domains.Add(new GridEditorRow("单扇防火门（乙级）", new object[] { "FM乙" }, false));
                domains.Add(new GridEditorRow("单扇防火门（丙级）", new object[] { "FM丙" }, false));
                domains.Add(new GridEditorRow("双扇防火门（甲级）", new object[] { "FM甲" }, false));
                domains.Add(new GridEditorRow("双扇防火门（乙级）", new object[] { "FM乙" }, false));
                domains.Add(new GridEditorRow("双扇防火门（丙级）", new object[] { "FM丙" }, false));
                domains.Add(new GridEditorRow("卷帘门", new object[] { "JM" }, false));
                domains.Add(new GridEditorRow("人防门", new object[] { "RFM" }, false));
                domains.Add(new GridEditorRow("提升门", new object[] { "TM" }, false));
                domains.Add(new GridEditorRow("折叠门", new object[] { "ZM" }, false));
                domains.Add(new GridEditorRow("子母门", new object[] { "ZMM" }, false));
            }
            else
            {
                domains.Add(new GridEditorRow("固定窗", new object[] { "C" }, false));
                domains.Add(new GridEditorRow("单扇平开窗", new object[] { "C" }, false));
                domains.Add(new GridEditorRow("双扇平开窗", new object[] { "C" }, false));
                domains.Add(new GridEditorRow("单扇推拉窗", new object[] { "C" }, false));
                domains.Add(new GridEditorRow("双扇推拉窗", new object[] { "C" }, false));
                domains.Add(new GridEditorRow("单扇立转窗", new object[] { "C" }, false));
                domains.Add(new GridEditorRow("双扇立转窗", new object[] { "C" }, false));
                domains.Add(new GridEditorRow("普通百叶窗", new object[] { "C" }, false));
                domains.Add(new GridEditorRow("凸窗", new object[] { "TC" }, false));
            }
            // When nothing has been saved yet, this is null and every row keeps its built-in code.
            Dictionary<string, string> saved = GetSerialNumberConfig(CurrectTelementType);
            if (saved != null)
            {
                foreach (GridEditorRow row in domains)
                {
                    // Rows whose label is missing from the saved dictionary keep their default,
                    // and saved keys that match no row are ignored. For example, if the saved
                    // window dictionary is {"凸窗":"TC1"}, the 凸窗 row shows TC1 and the other window
                    // rows show C.
                    if (saved.ContainsKey(row.Lable))
                        row.DefaultValue = saved[row.Lable];
                }
            }
            gridViewEditor.LoadEditorRows(domains.ToArray());
        }

        /// <summary>
        /// 保存窗体数据
        /// </summary>
        public override bool SaveFormData()
        {
            // On Cancel this returns true without calling the base save, so the form's state is
            // not persisted.
            if (DialogResult == DialogResult.Cancel)
                return true;
            return base.SaveFormData();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Saving happens before Close, while the grid still holds the user's values.
            SaveSerialNumberConfig();
            DialogResult = DialogResult.OK;
            this.Close();
        }
        private void SaveSerialNumberConfig()
        {
            var main = gridViewEditor.Parameters;
            // The property only returns Door or Window, so one of the two keys is always written.
            // The whole grid dictionary replaces what was stored under that key.
            switch (CurrectTelementType)
            {
                case TelementTypes.Door:
                    ConfigSupport.Default[SerialNumberConfigNameM] = main;
                    break;
                case TelementTypes.Window:
                    ConfigSupport.Default[SerialNumberConfigNameC] = main;
                    break;
            }
        }
        /// <summary>
        /// Any type other than Door reads the window key. The result may be null if nothing was
        /// saved, which callers must handle as LoadTypeDetails does.
        /// </summary>
        public static Dictionary<string, string> GetSerialNumberConfig(TelementTypes _hostTelementType)
        {

            switch (_hostTelementType)
            {
                case TelementTypes.Door:
                    return ConfigSupport.Default.GetObjectT<Dictionary<string, string>>(SerialNumberConfigNameM);
                default:
                    return ConfigSupport.Default.GetObjectT<Dictionary<string, string>>(SerialNumberConfigNameC);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and only on explicit disposal; the
            // base class handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo uses DropDownList, so its text can only be "门" or "窗" (or empty before a
        /// selection), which is what CurrectTelementType relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.drpTypes = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblSillHeights = new System.Windows.Forms.Label();
            this.gridViewEditor = new GridViewParamEditor();
            this.SuspendLayout();
            // 
            // drpTypes
            // 
            this.drpTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpTypes.FormattingEnabled = true;
            this.drpTypes.Items.AddRange(new object[] { "门", "窗" });
            this.drpTypes.Location = new System.Drawing.Point(73, 7);
            this.drpTypes.Name = "drpTypes";
            this.drpTypes.Size = new System.Drawing.Size(121, 20);
            this.drpTypes.TabIndex = 40;
            this.drpTypes.SelectedIndexChanged += new System.EventHandler(this.drpTypes_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(213, 349);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 37;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(125, 349);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 36;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblSillHeights
            // 
            this.lblSillHeights.AutoSize = true;
            this.lblSillHeights.Location = new System.Drawing.Point(8, 11);
            this.lblSillHeights.Name = "lblSillHeights";
            this.lblSillHeights.Size = new System.Drawing.Size(59, 12);
            this.lblSillHeights.TabIndex = 23;
            this.lblSillHeights.Text = "门/窗类别";
            // 
            // gridViewEditor
            // 
            this.gridViewEditor.Location = new System.Drawing.Point(10, 40);
            this.gridViewEditor.Name = "gridViewEditor";
            this.gridViewEditor.Size = new System.Drawing.Size(391, 303);
            this.gridViewEditor.TabIndex = 41;
            // 
            // MCSerialNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 382);
            this.Controls.Add(this.gridViewEditor);
            this.Controls.Add(this.drpTypes);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblSillHeights);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MCSerialNumber";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "门窗编号";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
