/*
 * Dialog collecting top, bottom and centre connection plate sizes, with preset dropdowns and
 * fallback defaults. Constructing it runs InitializeComponent and then AutoConfigForm; InitData
 * fills the preset lists, loads saved values or applies defaults, and then either locks the top
 * width box when a top width was supplied or resets it to 210 with a different preview image. Each
 * size property parses its box's text and passes the number through ConvertToAPI, falling back to
 * a fixed default when the text does not parse. OK sets DialogResult to OK and closes; Cancel
 * calls the base Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam.Underprop
{
    public partial class LinkForm : BaseLinkForm
    {
        public LinkForm()
        {
            InitializeComponent();
            AutoConfigForm();
        }
        /// <summary>
        /// Stores the width before the form is built; InitData checks it to lock the top width box
        /// and pick the preview image.
        /// </summary>
        public LinkForm(double topWidth)
        {
            this.topWid = topWidth;
            InitializeComponent();
            AutoConfigForm();
        }
        public double? TopWidth
        {
            get
            {
                double val = 0.0;
                // When a top width was passed in, the box shows a label instead of a number, so
                // the supplied width is returned.
                if (topWid != null)
                    return topWid;
                // Example: text "225" parses and returns 225 through ConvertToAPI; empty or
                // non-numeric text returns 210 through ConvertToAPI.
                if (double.TryParse(cboTopWidth.Text, out val))
                    return val.ConvertToAPI();
                else
                    return 210.0.ConvertToAPI();
            }
            // The setter writes topWidth, a field separate from topWid, so assigning it does not
            // change what the getter returns.
            set
            {
                topWidth = value;
            }
        }
        public double TopHeight
        {
            get
            {
                double val = 0.0;
                if (double.TryParse(cboTopHeight.Text, out val))
                    return val.ConvertToAPI();
                else
                    return 265.0.ConvertToAPI();
            }
        }
        public double DownWidth
        {
            get
            {
                double val = 0.0;
                if (double.TryParse(cboDownWidth.Text, out val))
                    return val.ConvertToAPI();
                else
                    return 210.0.ConvertToAPI();
            }
        }
        public double DownHeight
        {
            get
            {
                double val = 0.0;
                if (double.TryParse(cboDownHeight.Text, out val))
                    return val.ConvertToAPI();
                else
                    return 265.0.ConvertToAPI();
            }
        }
        public double CenterLength
        {
            get
            {
                double val = 0.0;
                if (!double.TryParse(cboLength.Text, out val))
                    return 650.0.ConvertToAPI();
                else
                    return val.ConvertToAPI();

            }
        }
        public double CenterWidth
        {
            get
            {
                double val = 0.0;
                if (!double.TryParse(cboCenterWidth.Text, out val))
                    return 100.0.ConvertToAPI();
                else
                    return val.ConvertToAPI();
            }
        }
        /// <summary>
        /// Saved data is loaded first and defaults are applied only when loading fails; the top
        /// width assignments below override whatever was loaded.
        /// </summary>
        protected override void InitData()
        {
            initial();
            if (!LoadFormData())
            {
                setDefaultValue();
            }
            if (topWid != null)
            {
                cboTopWidth.Text = "连接板宽";
                cboTopWidth.Enabled = false;
                picImg.Image = Properties.Resources.topColumnZCXLink;
            }
            else
            {
                // With no supplied width the box is reset to 210 here, even when the loaded data
                // held another value.
                cboTopWidth.Text = "210";
                picImg.Image = Properties.Resources.columnZCLink;
            }
        }
        /// <summary>
        /// Fills each combo box with its preset list; the top and bottom width boxes share one
        /// list, while the two height boxes use different lists.
        /// </summary>
        private void initial()
        {
            Object[] wid1 = new Object[] { 105, 115, 120, 125, 130, 135, 140, 145, 150, 160, 210, 225, 240 };
            Object[] height1 = new Object[] { 200, 210, 220, 225, 230, 235, 240, 265, 295, 305, 310 };
            Object[] height2 = new Object[] { 185, 190, 200, 205, 210, 220, 225, 230, 235, 240, 265, 295, 305, 310 };
            Object[] lenth1 = new Object[] { 460, 475, 490, 495, 500, 545, 555, 570, 650, 700, 750, 800 };
            Object[] wid2 = new Object[] { 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200, 210, 220 };
            cboTopWidth.Items.Clear();
            cboTopWidth.Items.AddRange(wid1);

            cboTopHeight.Items.Clear();
            cboTopHeight.Items.AddRange(height1);


            cboDownWidth.Items.Clear();
            cboDownWidth.Items.AddRange(wid1);

            cboDownHeight.Items.Clear();
            cboDownHeight.Items.AddRange(height2);


            cboLength.Items.Clear();
            cboLength.Items.AddRange(lenth1);

            cboCenterWidth.Items.Clear();
            cboCenterWidth.Items.AddRange(wid2);
        }
        /// <summary>
        /// These defaults match the fallbacks returned by the size properties.
        /// </summary>
        private void setDefaultValue()
        {
            cboTopWidth.Text = "210";
            cboTopHeight.Text = "265";

            cboDownWidth.Text = "210";
            cboDownHeight.Text = "265";


            cboLength.Text = "650";
            cboCenterWidth.Text = "100";
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Cancel();
        }
        private double? topWid = null;
        private double? topWidth = null;
    }
}
