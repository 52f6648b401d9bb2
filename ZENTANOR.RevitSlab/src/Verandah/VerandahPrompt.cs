/*
 * Modeless dialog for placing verandah family instances. The DBFamilyLoad control lists the
 * verandah group's family types and parameters. OK hides the form and runs Excute through
 * ExecuteCommandOnce, whose second callback shows the dialog again. Excute resolves the family
 * symbol in one transaction, lets FamilyInstanceCreate place instances, then starts the
 * transaction again to tag the placed instances.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.UserControls;

namespace ZENTANOR.RevitSlab.Verandah
{
    public class VerandahPrompt : ModelessForm
    {
        private System.ComponentModel.IContainer components = null;
        private DBFamilyLoad dbFamilyLoad1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancle;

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
            this.dbFamilyLoad1 = new ZENTANOR.RevitBaseDll.UserControls.DBFamilyLoad();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dbFamilyLoad1
            // 
            this.dbFamilyLoad1.Location = new System.Drawing.Point(1, 1);
            this.dbFamilyLoad1.Name = "dbFamilyLoad1";
            this.dbFamilyLoad1.RfaFile = null;
            this.dbFamilyLoad1.Size = new System.Drawing.Size(464, 241);
            this.dbFamilyLoad1.TabIndex = 12;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(286, 254);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 22);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(382, 254);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 22);
            this.btnCancle.TabIndex = 14;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // VerandahPrompt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 281);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dbFamilyLoad1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "VerandahPrompt";
            this.Text = "阳台";
            this.ResumeLayout(false);

        }

        #endregion
        public VerandahPrompt()
        {
            InitializeComponent();
            this.AutoConfigForm();
            // The control is filled before its labels are changed and the form data is loaded.
            dbFamilyLoad1.LoadData(DbClassGroups.阳台);
            dbFamilyLoad1.ChangeTextValue("阳台样式", "截面类型", "规格型号");
            LoadFormData();
        }

        public string GetTypeParams(out Dictionary<string, object> dicPara)
        {
            return dbFamilyLoad1.GetTypeParams(out dicPara);
        }

        public FamilySymbol GetFamilySymbol()
        {
            Dictionary<string, object> dicPara;
            string typeName = dbFamilyLoad1.GetTypeParams(out dicPara);
            // Looks the symbol up from the selected family file as a Generic Model type; Excute
            // calls this while its transaction is open.
            return wrapper.Doc.GetFamilySymbol(dbFamilyLoad1.RfaFile, BuiltInCategory.OST_GenericModel, typeName, dicPara);
        }

        public void Excute()
        {
            string strMark = "veranda";
            FamilySymbol fs = null;
            using (Transaction ts = new Transaction(wrapper.Doc, "verandah"))
            {
                ts.Start();
                try
                {
                    fs = GetFamilySymbol();
                    // The commit comes before FreeLayerInstance, so placement runs with no
                    // transaction of this method open; the transaction is started again afterwards
                    // only for tagging.
                    ts.Commit();
                    FamilyInstanceCreate fic = new FamilyInstanceCreate(wrapper);
                    FamilyInstance[] ins;
                    fic.FreeLayerInstance(fs, out ins);
                    ts.Start();
                    foreach (FamilyInstance fi in ins)
                    {
                        // Each placed instance gets the verandah group mark and the class name
                        // chosen in the control.
                        fi.SetElementData<string>(DataEnum.GroupMark, strMark);
                        fi.SetElementData<string>(DataEnum.ReBarsClass, dbFamilyLoad1.ClassName);
                    }
                    ts.Commit();
                }
                catch (Exception ex)
                {
                    ex.Show();
                    // Only a still-started transaction is rolled back. A failure during placement
                    // comes after the first commit, so the resolved symbol stays.
                    if (ts.GetStatus() == TransactionStatus.Started)
                        ts.RollBack();
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Hide();
            ExecuteCommandOnce(() => { Excute(); return Result.Succeeded; },
                                     () => { ShowDialog(); return Result.Succeeded; });
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
