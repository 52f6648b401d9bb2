namespace ZENTANOR.Room.Forms
{
    partial class OutDoorSheetForm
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
            this.tabCon = new System.Windows.Forms.TabControl();
            this.tabPD = new System.Windows.Forms.TabPage();
            this.pDGrid = new System.Windows.Forms.DataGridView();
            this.tabTJ = new System.Windows.Forms.TabPage();
            this.tjGrid = new System.Windows.Forms.DataGridView();
            this.tabSS = new System.Windows.Forms.TabPage();
            this.ssGrid = new System.Windows.Forms.DataGridView();
            this.tabCon.SuspendLayout();
            this.tabPD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pDGrid)).BeginInit();
            this.tabTJ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tjGrid)).BeginInit();
            this.tabSS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ssGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // tabCon
            // 
            this.tabCon.Controls.Add(this.tabPD);
            this.tabCon.Controls.Add(this.tabTJ);
            this.tabCon.Controls.Add(this.tabSS);
            this.tabCon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCon.Location = new System.Drawing.Point(0, 0);
            this.tabCon.Name = "tabCon";
            this.tabCon.SelectedIndex = 0;
            this.tabCon.Size = new System.Drawing.Size(474, 262);
            this.tabCon.TabIndex = 0;
            // 
            // tabPD
            // 
            this.tabPD.Controls.Add(this.pDGrid);
            this.tabPD.Location = new System.Drawing.Point(4, 22);
            this.tabPD.Name = "tabPD";
            this.tabPD.Padding = new System.Windows.Forms.Padding(3);
            this.tabPD.Size = new System.Drawing.Size(466, 236);
            this.tabPD.TabIndex = 0;
            this.tabPD.Text = "坡道";
            this.tabPD.UseVisualStyleBackColor = true;
            // 
            // pDGrid
            // 
            this.pDGrid.AllowUserToAddRows = false;
            this.pDGrid.AllowUserToDeleteRows = false;
            this.pDGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.pDGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.pDGrid.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.pDGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pDGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pDGrid.Location = new System.Drawing.Point(3, 3);
            this.pDGrid.Name = "pDGrid";
            this.pDGrid.ReadOnly = true;
            this.pDGrid.RowHeadersVisible = false;
            this.pDGrid.RowTemplate.Height = 23;
            this.pDGrid.Size = new System.Drawing.Size(460, 230);
            this.pDGrid.TabIndex = 0;
            // 
            // tabTJ
            // 
            this.tabTJ.Controls.Add(this.tjGrid);
            this.tabTJ.Location = new System.Drawing.Point(4, 22);
            this.tabTJ.Name = "tabTJ";
            this.tabTJ.Padding = new System.Windows.Forms.Padding(3);
            this.tabTJ.Size = new System.Drawing.Size(466, 236);
            this.tabTJ.TabIndex = 1;
            this.tabTJ.Text = "台阶";
            this.tabTJ.UseVisualStyleBackColor = true;
            // 
            // tjGrid
            // 
            this.tjGrid.AllowUserToAddRows = false;
            this.tjGrid.AllowUserToDeleteRows = false;
            this.tjGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.tjGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.tjGrid.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.tjGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tjGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tjGrid.Location = new System.Drawing.Point(3, 3);
            this.tjGrid.Name = "tjGrid";
            this.tjGrid.ReadOnly = true;
            this.tjGrid.RowHeadersVisible = false;
            this.tjGrid.RowTemplate.Height = 23;
            this.tjGrid.Size = new System.Drawing.Size(460, 230);
            this.tjGrid.TabIndex = 1;
            // 
            // tabSS
            // 
            this.tabSS.Controls.Add(this.ssGrid);
            this.tabSS.Location = new System.Drawing.Point(4, 22);
            this.tabSS.Name = "tabSS";
            this.tabSS.Padding = new System.Windows.Forms.Padding(3);
            this.tabSS.Size = new System.Drawing.Size(466, 236);
            this.tabSS.TabIndex = 2;
            this.tabSS.Text = "散水";
            this.tabSS.UseVisualStyleBackColor = true;
            // 
            // ssGrid
            // 
            this.ssGrid.AllowUserToAddRows = false;
            this.ssGrid.AllowUserToDeleteRows = false;
            this.ssGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.ssGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.ssGrid.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ssGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ssGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssGrid.Location = new System.Drawing.Point(3, 3);
            this.ssGrid.Name = "ssGrid";
            this.ssGrid.ReadOnly = true;
            this.ssGrid.RowHeadersVisible = false;
            this.ssGrid.RowTemplate.Height = 23;
            this.ssGrid.Size = new System.Drawing.Size(460, 230);
            this.ssGrid.TabIndex = 1;
            // 
            // OutDoorSheetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 262);
            this.Controls.Add(this.tabCon);
            this.Name = "OutDoorSheetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "室外构件装修表";
            this.tabCon.ResumeLayout(false);
            this.tabPD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pDGrid)).EndInit();
            this.tabTJ.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tjGrid)).EndInit();
            this.tabSS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ssGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabCon;
        private System.Windows.Forms.TabPage tabPD;
        private System.Windows.Forms.TabPage tabTJ;
        private System.Windows.Forms.TabPage tabSS;
        private System.Windows.Forms.DataGridView pDGrid;
        private System.Windows.Forms.DataGridView tjGrid;
        private System.Windows.Forms.DataGridView ssGrid;
    }
}
