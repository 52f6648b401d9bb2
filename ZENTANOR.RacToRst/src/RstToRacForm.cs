/*
 * Shows how many beams, columns, walls, floors and openings the import data holds and lets the
 * user choose which element types to keep. On load, each type's count is written to its check box
 * text and Tag. Checking columns, walls or floors enables the replace, wall-opening or
 * floor-opening box that depends on it. On OK, entries of unchecked types are removed in place
 * from the list given to the constructor, so the caller's list object is filtered directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RacToRst
{
    public partial class RstToRacForm : ModelessForm
    {
        /// <summary>
        /// Held by reference and not copied; btnOk_Click removes items from this same list. It
        /// stays null with the parameterless constructor, and both load and OK then skip all data
        /// handling.
        /// </summary>
        List<BaseInputData> data;

        public RstToRacForm() : base()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        public RstToRacForm(List<BaseInputData> _data) : base()
        {
            InitializeComponent();
            this.data = _data;
            AutoConfigForm();
        }

        private void RstToRacForm_Load(object sender, EventArgs e)
        {
            if (this.data != null && this.data.Count > 0)
            {
                foreach (BaseInputData bd in data)
                {
                    InputData id = bd as InputData;

                    // A type with a null or empty Datas keeps the designer text "(0)" and the
                    // string Tag "0", while filled boxes get an int Tag, so code reading Tag must
                    // accept both.
                    if (id.Datas != null && id.Datas.Count > 0)
                    {
                        switch (bd.Type)
                        {
                            case DataType.Beam:
                                this.chkBeam.Text = String.Format("梁 ({0})", id.Datas.Count);
                                this.chkBeam.Tag = id.Datas.Count;
                                break;
                            case DataType.Column:
                                this.chkColumn.Text = String.Format("柱 ({0})", id.Datas.Count);
                                this.chkColumn.Tag = id.Datas.Count;
                                break;
                            case DataType.Wall:
                                this.chkWall.Text = String.Format("墙 ({0})", id.Datas.Count);
                                this.chkWall.Tag = id.Datas.Count;
                                // Sums the OpeningPoints entries of every WallData and skips items
                                // of other types; for example, walls with 2 and 1 entries give "墙洞
                                // (3)".
                                int wallOpeningCount = 0;
                                foreach (BaseInputData w in id.Datas)
                                {
                                    WallData wd = w as WallData;

                                    if (wd != null)
                                    {
                                        wallOpeningCount += wd.OpeningPoints.Count;
                                    }
                                }

                                this.chkWallOpening.Text = String.Format("墙洞 ({0})", wallOpeningCount);
                                this.chkWallOpening.Tag = wallOpeningCount;
                                break;
                            case DataType.Floor:
                                this.chkFloor.Text = String.Format("板 ({0})", id.Datas.Count);
                                this.chkFloor.Tag = id.Datas.Count;
                                // Same summing for floors, over OpeningCurves of each FloorData.
                                int floorOpeningCount = 0;
                                foreach (BaseInputData w in id.Datas)
                                {
                                    FloorData wd = w as FloorData;

                                    if (wd != null)
                                    {
                                        floorOpeningCount += wd.OpeningCurves.Count;
                                    }
                                }
                                this.chkFloorOpening.Text = String.Format("板洞 ({0})", floorOpeningCount);
                                this.chkFloorOpening.Tag = floorOpeningCount;
                                break;
                        }
                    }
                }
            }

            // Run once after the labels are filled so each dependent box's Enabled state matches
            // its parent's initial Checked state; with the designer defaults all three start
            // disabled.
            chkColumn_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Shared by the column, wall and floor boxes, so it recomputes all three Enabled states
        /// whatever the sender.
        /// </summary>
        private void chkColumn_CheckedChanged(object sender, EventArgs e)
        {
            this.chkReplace.Enabled = this.chkColumn.Checked;
            this.chkWallOpening.Enabled = this.chkWall.Checked;
            this.chkFloorOpening.Enabled = this.chkFloor.Checked;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Set before Close so the caller reads OK; only the four element types are filtered
            // here, and the replace and opening boxes are not read in this method.
            this.DialogResult = DialogResult.OK;

            if (this.data != null && this.data.Count > 0)
            {
                if (!this.chkBeam.Checked)
                {
                    this.data.RemoveAll(p => p.Type == DataType.Beam);
                }
                if (!this.chkColumn.Checked)
                {
                    this.data.RemoveAll(p => p.Type == DataType.Column);
                }
                if (!this.chkWall.Checked)
                {
                    this.data.RemoveAll(p => p.Type == DataType.Wall);
                }
                if (!this.chkFloor.Checked)
                {
                    this.data.RemoveAll(p => p.Type == DataType.Floor);
                }
            }

            this.Close();
        }
    }
}
