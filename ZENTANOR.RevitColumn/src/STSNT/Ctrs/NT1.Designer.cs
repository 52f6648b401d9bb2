namespace ZENTANOR.RevitColumn.STSNT.Ctrs
{
    partial class NT1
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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numericTextBox14 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.numericTextBox15 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.numericTextBox16 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.numericTextBox17 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.numericTextBox4 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.numericTextBox3 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.numericTextBox2 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.numericTextBox1 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.numericTextBox12 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.numericTextBox13 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.numericTextBox10 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.numericTextBox11 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.numericTextBox8 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numericTextBox9 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.numericTextBox6 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericTextBox7 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numericTextBox5 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.drpTopLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.numericTextBox14);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.numericTextBox15);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.numericTextBox16);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.numericTextBox17);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Location = new System.Drawing.Point(1, 241);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(372, 70);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "柱截面";
            // 
            // numericTextBox14
            // 
            this.numericTextBox14.EnableContextMenu = true;
            this.numericTextBox14.EnablePaste = true;
            this.numericTextBox14.isintegral = false;
            this.numericTextBox14.IsNegativeNumber = false;
            this.numericTextBox14.Isreadonly = true;
            this.numericTextBox14.Location = new System.Drawing.Point(278, 44);
            this.numericTextBox14.MaxValue = null;
            this.numericTextBox14.MinValue = null;
            this.numericTextBox14.Name = "numericTextBox14";
            this.numericTextBox14.PointNumber = -1;
            this.numericTextBox14.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox14.TabIndex = 33;
            this.numericTextBox14.Value = null;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(201, 47);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 12);
            this.label15.TabIndex = 32;
            this.label15.Text = "垫板中心距c";
            // 
            // numericTextBox15
            // 
            this.numericTextBox15.EnableContextMenu = true;
            this.numericTextBox15.EnablePaste = true;
            this.numericTextBox15.isintegral = false;
            this.numericTextBox15.IsNegativeNumber = false;
            this.numericTextBox15.Isreadonly = true;
            this.numericTextBox15.Location = new System.Drawing.Point(79, 44);
            this.numericTextBox15.MaxValue = null;
            this.numericTextBox15.MinValue = null;
            this.numericTextBox15.Name = "numericTextBox15";
            this.numericTextBox15.PointNumber = -1;
            this.numericTextBox15.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox15.TabIndex = 31;
            this.numericTextBox15.Value = null;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 49);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 12);
            this.label16.TabIndex = 30;
            this.label16.Text = "垫板厚度t6";
            // 
            // numericTextBox16
            // 
            this.numericTextBox16.EnableContextMenu = true;
            this.numericTextBox16.EnablePaste = true;
            this.numericTextBox16.isintegral = false;
            this.numericTextBox16.IsNegativeNumber = false;
            this.numericTextBox16.Isreadonly = true;
            this.numericTextBox16.Location = new System.Drawing.Point(278, 20);
            this.numericTextBox16.MaxValue = null;
            this.numericTextBox16.MinValue = null;
            this.numericTextBox16.Name = "numericTextBox16";
            this.numericTextBox16.PointNumber = -1;
            this.numericTextBox16.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox16.TabIndex = 29;
            this.numericTextBox16.Value = null;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(207, 23);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 28;
            this.label17.Text = "垫板长度b2";
            // 
            // numericTextBox17
            // 
            this.numericTextBox17.EnableContextMenu = true;
            this.numericTextBox17.EnablePaste = true;
            this.numericTextBox17.isintegral = false;
            this.numericTextBox17.IsNegativeNumber = false;
            this.numericTextBox17.Isreadonly = true;
            this.numericTextBox17.Location = new System.Drawing.Point(79, 20);
            this.numericTextBox17.MaxValue = null;
            this.numericTextBox17.MinValue = null;
            this.numericTextBox17.Name = "numericTextBox17";
            this.numericTextBox17.PointNumber = -1;
            this.numericTextBox17.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox17.TabIndex = 27;
            this.numericTextBox17.Value = null;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 23);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 26;
            this.label18.Text = "垫板宽度b1";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.numericTextBox4);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.numericTextBox3);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.numericTextBox2);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.numericTextBox1);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Location = new System.Drawing.Point(1, 1);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(372, 70);
            this.groupBox5.TabIndex = 16;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "柱截面";
            // 
            // numericTextBox4
            // 
            this.numericTextBox4.EnableContextMenu = true;
            this.numericTextBox4.EnablePaste = true;
            this.numericTextBox4.isintegral = false;
            this.numericTextBox4.IsNegativeNumber = false;
            this.numericTextBox4.Isreadonly = true;
            this.numericTextBox4.Location = new System.Drawing.Point(278, 40);
            this.numericTextBox4.MaxValue = null;
            this.numericTextBox4.MinValue = null;
            this.numericTextBox4.Name = "numericTextBox4";
            this.numericTextBox4.PointNumber = -1;
            this.numericTextBox4.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox4.TabIndex = 33;
            this.numericTextBox4.Value = null;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(207, 47);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 32;
            this.label12.Text = "腹板厚度tw";
            // 
            // numericTextBox3
            // 
            this.numericTextBox3.EnableContextMenu = true;
            this.numericTextBox3.EnablePaste = true;
            this.numericTextBox3.isintegral = false;
            this.numericTextBox3.IsNegativeNumber = false;
            this.numericTextBox3.Isreadonly = true;
            this.numericTextBox3.Location = new System.Drawing.Point(79, 44);
            this.numericTextBox3.MaxValue = null;
            this.numericTextBox3.MinValue = null;
            this.numericTextBox3.Name = "numericTextBox3";
            this.numericTextBox3.PointNumber = -1;
            this.numericTextBox3.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox3.TabIndex = 31;
            this.numericTextBox3.Value = null;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 47);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 30;
            this.label11.Text = "翼缘厚度tf";
            // 
            // numericTextBox2
            // 
            this.numericTextBox2.EnableContextMenu = true;
            this.numericTextBox2.EnablePaste = true;
            this.numericTextBox2.isintegral = false;
            this.numericTextBox2.IsNegativeNumber = false;
            this.numericTextBox2.Isreadonly = true;
            this.numericTextBox2.Location = new System.Drawing.Point(278, 16);
            this.numericTextBox2.MaxValue = null;
            this.numericTextBox2.MinValue = null;
            this.numericTextBox2.Name = "numericTextBox2";
            this.numericTextBox2.PointNumber = -1;
            this.numericTextBox2.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox2.TabIndex = 29;
            this.numericTextBox2.Value = null;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(213, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 28;
            this.label5.Text = "截面高度h";
            // 
            // numericTextBox1
            // 
            this.numericTextBox1.EnableContextMenu = true;
            this.numericTextBox1.EnablePaste = true;
            this.numericTextBox1.isintegral = false;
            this.numericTextBox1.IsNegativeNumber = false;
            this.numericTextBox1.Isreadonly = true;
            this.numericTextBox1.Location = new System.Drawing.Point(79, 20);
            this.numericTextBox1.MaxValue = null;
            this.numericTextBox1.MinValue = null;
            this.numericTextBox1.Name = "numericTextBox1";
            this.numericTextBox1.PointNumber = -1;
            this.numericTextBox1.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox1.TabIndex = 27;
            this.numericTextBox1.Value = null;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 26;
            this.label3.Text = "截面宽度b";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.numericTextBox12);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.numericTextBox13);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.numericTextBox10);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.numericTextBox11);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.numericTextBox8);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.numericTextBox9);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.numericTextBox6);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.numericTextBox7);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.numericTextBox5);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.drpTopLevel);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Location = new System.Drawing.Point(1, 79);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(372, 156);
            this.groupBox4.TabIndex = 15;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "定位参数";
            // 
            // numericTextBox12
            // 
            this.numericTextBox12.EnableContextMenu = true;
            this.numericTextBox12.EnablePaste = true;
            this.numericTextBox12.isintegral = false;
            this.numericTextBox12.IsNegativeNumber = false;
            this.numericTextBox12.Isreadonly = true;
            this.numericTextBox12.Location = new System.Drawing.Point(278, 130);
            this.numericTextBox12.MaxValue = null;
            this.numericTextBox12.MinValue = null;
            this.numericTextBox12.Name = "numericTextBox12";
            this.numericTextBox12.PointNumber = -1;
            this.numericTextBox12.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox12.TabIndex = 49;
            this.numericTextBox12.Value = null;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(172, 133);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(101, 12);
            this.label13.TabIndex = 48;
            this.label13.Text = "竖向加劲肋厚度t5";
            // 
            // numericTextBox13
            // 
            this.numericTextBox13.EnableContextMenu = true;
            this.numericTextBox13.EnablePaste = true;
            this.numericTextBox13.isintegral = false;
            this.numericTextBox13.IsNegativeNumber = false;
            this.numericTextBox13.Isreadonly = true;
            this.numericTextBox13.Location = new System.Drawing.Point(79, 128);
            this.numericTextBox13.MaxValue = null;
            this.numericTextBox13.MinValue = null;
            this.numericTextBox13.Name = "numericTextBox13";
            this.numericTextBox13.PointNumber = -1;
            this.numericTextBox13.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox13.TabIndex = 47;
            this.numericTextBox13.Value = null;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 133);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 12);
            this.label14.TabIndex = 46;
            this.label14.Text = "牛腿高度H2";
            // 
            // numericTextBox10
            // 
            this.numericTextBox10.EnableContextMenu = true;
            this.numericTextBox10.EnablePaste = true;
            this.numericTextBox10.isintegral = false;
            this.numericTextBox10.IsNegativeNumber = false;
            this.numericTextBox10.Isreadonly = true;
            this.numericTextBox10.Location = new System.Drawing.Point(279, 103);
            this.numericTextBox10.MaxValue = null;
            this.numericTextBox10.MinValue = null;
            this.numericTextBox10.Name = "numericTextBox10";
            this.numericTextBox10.PointNumber = -1;
            this.numericTextBox10.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox10.TabIndex = 45;
            this.numericTextBox10.Value = null;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(172, 106);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 12);
            this.label9.TabIndex = 44;
            this.label9.Text = "水平加劲肋厚度t4";
            // 
            // numericTextBox11
            // 
            this.numericTextBox11.EnableContextMenu = true;
            this.numericTextBox11.EnablePaste = true;
            this.numericTextBox11.isintegral = false;
            this.numericTextBox11.IsNegativeNumber = false;
            this.numericTextBox11.Isreadonly = true;
            this.numericTextBox11.Location = new System.Drawing.Point(80, 101);
            this.numericTextBox11.MaxValue = null;
            this.numericTextBox11.MinValue = null;
            this.numericTextBox11.Name = "numericTextBox11";
            this.numericTextBox11.PointNumber = -1;
            this.numericTextBox11.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox11.TabIndex = 43;
            this.numericTextBox11.Value = null;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 106);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 42;
            this.label10.Text = "牛腿高度H1";
            // 
            // numericTextBox8
            // 
            this.numericTextBox8.EnableContextMenu = true;
            this.numericTextBox8.EnablePaste = true;
            this.numericTextBox8.isintegral = false;
            this.numericTextBox8.IsNegativeNumber = false;
            this.numericTextBox8.Isreadonly = true;
            this.numericTextBox8.Location = new System.Drawing.Point(279, 76);
            this.numericTextBox8.MaxValue = null;
            this.numericTextBox8.MinValue = null;
            this.numericTextBox8.Name = "numericTextBox8";
            this.numericTextBox8.PointNumber = -1;
            this.numericTextBox8.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox8.TabIndex = 41;
            this.numericTextBox8.Value = null;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(195, 79);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 40;
            this.label7.Text = "下翼缘厚度t3";
            // 
            // numericTextBox9
            // 
            this.numericTextBox9.EnableContextMenu = true;
            this.numericTextBox9.EnablePaste = true;
            this.numericTextBox9.isintegral = false;
            this.numericTextBox9.IsNegativeNumber = false;
            this.numericTextBox9.Isreadonly = true;
            this.numericTextBox9.Location = new System.Drawing.Point(80, 74);
            this.numericTextBox9.MaxValue = null;
            this.numericTextBox9.MinValue = null;
            this.numericTextBox9.Name = "numericTextBox9";
            this.numericTextBox9.PointNumber = -1;
            this.numericTextBox9.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox9.TabIndex = 39;
            this.numericTextBox9.Value = null;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 79);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 38;
            this.label8.Text = "牛腿长度L";
            // 
            // numericTextBox6
            // 
            this.numericTextBox6.EnableContextMenu = true;
            this.numericTextBox6.EnablePaste = true;
            this.numericTextBox6.isintegral = false;
            this.numericTextBox6.IsNegativeNumber = false;
            this.numericTextBox6.Isreadonly = true;
            this.numericTextBox6.Location = new System.Drawing.Point(278, 49);
            this.numericTextBox6.MaxValue = null;
            this.numericTextBox6.MinValue = null;
            this.numericTextBox6.Name = "numericTextBox6";
            this.numericTextBox6.PointNumber = -1;
            this.numericTextBox6.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox6.TabIndex = 37;
            this.numericTextBox6.Value = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(195, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 36;
            this.label2.Text = "上翼缘厚度t2";
            // 
            // numericTextBox7
            // 
            this.numericTextBox7.EnableContextMenu = true;
            this.numericTextBox7.EnablePaste = true;
            this.numericTextBox7.isintegral = false;
            this.numericTextBox7.IsNegativeNumber = false;
            this.numericTextBox7.Isreadonly = true;
            this.numericTextBox7.Location = new System.Drawing.Point(79, 47);
            this.numericTextBox7.MaxValue = null;
            this.numericTextBox7.MinValue = null;
            this.numericTextBox7.Name = "numericTextBox7";
            this.numericTextBox7.PointNumber = -1;
            this.numericTextBox7.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox7.TabIndex = 35;
            this.numericTextBox7.Value = null;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 34;
            this.label4.Text = "牛腿宽度B";
            // 
            // numericTextBox5
            // 
            this.numericTextBox5.EnableContextMenu = true;
            this.numericTextBox5.EnablePaste = true;
            this.numericTextBox5.isintegral = false;
            this.numericTextBox5.IsNegativeNumber = false;
            this.numericTextBox5.Isreadonly = true;
            this.numericTextBox5.Location = new System.Drawing.Point(278, 22);
            this.numericTextBox5.MaxValue = null;
            this.numericTextBox5.MinValue = null;
            this.numericTextBox5.Name = "numericTextBox5";
            this.numericTextBox5.PointNumber = -1;
            this.numericTextBox5.Size = new System.Drawing.Size(86, 21);
            this.numericTextBox5.TabIndex = 33;
            this.numericTextBox5.Value = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(207, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 32;
            this.label1.Text = "腹板厚度t1";
            // 
            // drpTopLevel
            // 
            this.drpTopLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpTopLevel.FormattingEnabled = true;
            this.drpTopLevel.Location = new System.Drawing.Point(79, 20);
            this.drpTopLevel.MaxValue = null;
            this.drpTopLevel.MinValue = null;
            this.drpTopLevel.Name = "drpTopLevel";
            this.drpTopLevel.NumberOnly = false;
            this.drpTopLevel.Size = new System.Drawing.Size(86, 20);
            this.drpTopLevel.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "牛腿标高H";
            // 
            // NT1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Name = "NT1";
            this.Size = new System.Drawing.Size(401, 333);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox3;
        private DotNetDll.NumericTextBox numericTextBox14;
        private System.Windows.Forms.Label label15;
        private DotNetDll.NumericTextBox numericTextBox15;
        private System.Windows.Forms.Label label16;
        private DotNetDll.NumericTextBox numericTextBox16;
        private System.Windows.Forms.Label label17;
        private DotNetDll.NumericTextBox numericTextBox17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox5;
        private DotNetDll.NumericTextBox numericTextBox4;
        private System.Windows.Forms.Label label12;
        private DotNetDll.NumericTextBox numericTextBox3;
        private System.Windows.Forms.Label label11;
        private DotNetDll.NumericTextBox numericTextBox2;
        private System.Windows.Forms.Label label5;
        private DotNetDll.NumericTextBox numericTextBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox4;
        private DotNetDll.NumericTextBox numericTextBox12;
        private System.Windows.Forms.Label label13;
        private DotNetDll.NumericTextBox numericTextBox13;
        private System.Windows.Forms.Label label14;
        private DotNetDll.NumericTextBox numericTextBox10;
        private System.Windows.Forms.Label label9;
        private DotNetDll.NumericTextBox numericTextBox11;
        private System.Windows.Forms.Label label10;
        private DotNetDll.NumericTextBox numericTextBox8;
        private System.Windows.Forms.Label label7;
        private DotNetDll.NumericTextBox numericTextBox9;
        private System.Windows.Forms.Label label8;
        private DotNetDll.NumericTextBox numericTextBox6;
        private System.Windows.Forms.Label label2;
        private DotNetDll.NumericTextBox numericTextBox7;
        private System.Windows.Forms.Label label4;
        private DotNetDll.NumericTextBox numericTextBox5;
        private System.Windows.Forms.Label label1;
        private DotNetDll.WinForms.ComboBoxEx drpTopLevel;
        private System.Windows.Forms.Label label6;
    }
}
