namespace ZENTANOR.XTManage.Common.Forms
{
    partial class ZentanorPagination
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtPage = new ZENTANOR.Win.UI.ZentanorTextBox();
            this.zentanorLabel1 = new ZENTANOR.Win.UI.ZentanorLabel();
            this.lblTotal = new ZENTANOR.Win.UI.ZentanorLabel();
            this.zentanorLabel2 = new ZENTANOR.Win.UI.ZentanorLabel();
            this.zentanorLabel3 = new ZENTANOR.Win.UI.ZentanorLabel();
            this.drpPageRows = new ZENTANOR.Win.UI.ZentanorDropDownList();
            this.btnJumpPage = new ZENTANOR.Win.UI.ZentanorButton();
            this.btnLastPage = new ZENTANOR.Win.UI.ZentanorButton();
            this.btnFirstPage = new ZENTANOR.Win.UI.ZentanorButton();
            this.btnNextPage = new ZENTANOR.Win.UI.ZentanorButton();
            this.btnPrevPage = new ZENTANOR.Win.UI.ZentanorButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drpPageRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJumpPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLastPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFirstPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrevPage)).BeginInit();
            this.SuspendLayout();
            // 
            // txtPage
            // 
            this.txtPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPage.Location = new System.Drawing.Point(211, 5);
            this.txtPage.Name = "txtPage";
            this.txtPage.Size = new System.Drawing.Size(36, 20);
            this.txtPage.TabIndex = 5;
            this.txtPage.TabStop = false;
            // 
            // zentanorLabel1
            // 
            this.zentanorLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.zentanorLabel1.Location = new System.Drawing.Point(189, 7);
            this.zentanorLabel1.Name = "zentanorLabel1";
            this.zentanorLabel1.Size = new System.Drawing.Size(19, 17);
            this.zentanorLabel1.TabIndex = 6;
            this.zentanorLabel1.Text = "第";
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.Location = new System.Drawing.Point(250, 7);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(56, 17);
            this.lblTotal.TabIndex = 7;
            this.lblTotal.Text = "/1111 页";
            // 
            // zentanorLabel2
            // 
            this.zentanorLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.zentanorLabel2.Location = new System.Drawing.Point(3, 7);
            this.zentanorLabel2.Name = "zentanorLabel2";
            this.zentanorLabel2.Size = new System.Drawing.Size(31, 17);
            this.zentanorLabel2.TabIndex = 8;
            this.zentanorLabel2.Text = "每页";
            // 
            // zentanorLabel3
            // 
            this.zentanorLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.zentanorLabel3.Location = new System.Drawing.Point(84, 7);
            this.zentanorLabel3.Name = "zentanorLabel3";
            this.zentanorLabel3.Size = new System.Drawing.Size(19, 17);
            this.zentanorLabel3.TabIndex = 9;
            this.zentanorLabel3.Text = "行";
            // 
            // drpPageRows
            // 
            this.drpPageRows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drpPageRows.DropDownStyle = ZENTANOR.Win.ZentanorDropDownStyle.DropDownList;
            this.drpPageRows.FilterExpression = null;
            this.drpPageRows.Location = new System.Drawing.Point(40, 5);
            this.drpPageRows.Name = "drpPageRows";
            this.drpPageRows.Size = new System.Drawing.Size(38, 20);
            this.drpPageRows.TabIndex = 10;
            this.drpPageRows.Text = "zentanorDropDownList1";
            this.drpPageRows.SelectedValueChanged += new System.EventHandler(this.drpPageRows_SelectedValueChanged);
            // 
            // btnJumpPage
            // 
            this.btnJumpPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnJumpPage.Image = global::ZENTANOR.XTManage.Common.Properties.Resources.vistaRefresh;
            this.btnJumpPage.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJumpPage.Location = new System.Drawing.Point(312, 3);
            this.btnJumpPage.Name = "btnJumpPage";
            this.btnJumpPage.Size = new System.Drawing.Size(34, 24);
            this.btnJumpPage.TabIndex = 4;
            this.btnJumpPage.Click += new System.EventHandler(this.btnJumpPage_Click);
            // 
            // btnLastPage
            // 
            this.btnLastPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLastPage.Image = global::ZENTANOR.XTManage.Common.Properties.Resources.BindingNavigatorMoveLastItem_Image;
            this.btnLastPage.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLastPage.Location = new System.Drawing.Point(394, 3);
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Size = new System.Drawing.Size(34, 24);
            this.btnLastPage.TabIndex = 3;
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFirstPage.Image = global::ZENTANOR.XTManage.Common.Properties.Resources.BindingNavigatorMoveFirstItem_Image;
            this.btnFirstPage.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFirstPage.Location = new System.Drawing.Point(110, 3);
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Size = new System.Drawing.Size(34, 24);
            this.btnFirstPage.TabIndex = 2;
            this.btnFirstPage.Click += new System.EventHandler(this.btnFirstPage_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextPage.Image = global::ZENTANOR.XTManage.Common.Properties.Resources.BindingNavigatorMoveNextItem_Image;
            this.btnNextPage.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNextPage.Location = new System.Drawing.Point(354, 3);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(34, 24);
            this.btnNextPage.TabIndex = 1;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevPage.Image = global::ZENTANOR.XTManage.Common.Properties.Resources.BindingNavigatorMovePreviousItem_Image;
            this.btnPrevPage.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrevPage.Location = new System.Drawing.Point(150, 3);
            this.btnPrevPage.Name = "btnPrevPage";
            this.btnPrevPage.Size = new System.Drawing.Size(34, 24);
            this.btnPrevPage.TabIndex = 0;
            this.btnPrevPage.Click += new System.EventHandler(this.btnPrevPage_Click);
            // 
            // ZentanorPagination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.drpPageRows);
            this.Controls.Add(this.zentanorLabel3);
            this.Controls.Add(this.zentanorLabel2);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.zentanorLabel1);
            this.Controls.Add(this.txtPage);
            this.Controls.Add(this.btnJumpPage);
            this.Controls.Add(this.btnLastPage);
            this.Controls.Add(this.btnFirstPage);
            this.Controls.Add(this.btnNextPage);
            this.Controls.Add(this.btnPrevPage);
            this.Name = "ZentanorPagination";
            this.Size = new System.Drawing.Size(435, 30);
            this.Load += new System.EventHandler(this.ZentanorPagination_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drpPageRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJumpPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLastPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFirstPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrevPage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZENTANOR.Win.UI.ZentanorButton btnPrevPage;
        private ZENTANOR.Win.UI.ZentanorButton btnNextPage;
        private ZENTANOR.Win.UI.ZentanorButton btnFirstPage;
        private ZENTANOR.Win.UI.ZentanorButton btnLastPage;
        private ZENTANOR.Win.UI.ZentanorButton btnJumpPage;
        private ZENTANOR.Win.UI.ZentanorTextBox txtPage;
        private ZENTANOR.Win.UI.ZentanorLabel zentanorLabel1;
        private ZENTANOR.Win.UI.ZentanorLabel lblTotal;
        private ZENTANOR.Win.UI.ZentanorLabel zentanorLabel2;
        private ZENTANOR.Win.UI.ZentanorLabel zentanorLabel3;
        private ZENTANOR.Win.UI.ZentanorDropDownList drpPageRows;
    }
}
