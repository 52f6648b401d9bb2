/*
 * Shows three read-only grids, one per tab, each bound to a DataTable that OutDoorSetcionClass
 * builds when the form loads. The constructor's value picks which builder method fills all three
 * tables.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.Room.HelperClass;

namespace ZENTANOR.Room.Forms
{
    public partial class OutDoorSheetForm : ModelessForm
    {
        private DataTable pdTable;
        private DataTable ssTable;
        private DataTable tjTable;
        private int value;

        public OutDoorSheetForm(int value)
        {
            InitializeComponent();
            this.value = value;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OutDoorSetcionClass outdoor = new OutDoorSetcionClass(wrapper);
            // A value of 0 builds each table with CreateSheet, and any other value uses
            // CreateProjectSheet. Each category string matches the Text of the tab whose grid
            // receives that table; for example, pdTable goes to pDGrid on tabPD.
            this.pdTable = value == 0 ? outdoor.CreateSheet("坡道") : outdoor.CreateProjectSheet("坡道");
            this.ssTable = value == 0 ? outdoor.CreateSheet("散水") : outdoor.CreateProjectSheet("散水");
            this.tjTable = value == 0 ? outdoor.CreateSheet("台阶") : outdoor.CreateProjectSheet("台阶");
            this.tabCon.SelectedIndex = 0;
            this.pDGrid.DataSource = pdTable;
            this.tjGrid.DataSource = tjTable;
            this.ssGrid.DataSource = ssTable;
        }
    }
}
