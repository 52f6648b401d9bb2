/*
 * Shows a DataTable in dataGrid1 with each column's Caption as its header; ShowData and the Show
 * override both ignore null input and pass a copy to the shared grid routine.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace ZENTANOR.FenlabexToRevit.Beam
{
    /// <summary>
    /// Interaction logic for UcBeamGeneralInfo.xaml
    /// </summary>
    public partial class UcBeamGeneralInfo : ShowData
    {
        static UcBeamGeneralInfo _ucBeamGeneralInfo;
        public UcBeamGeneralInfo()
        {
            InitializeComponent();
        }
        public static UcBeamGeneralInfo WinUcBeamGeneralInfo
        {
            get
            {
                // The instance is built on first access and reused afterwards, so every caller
                // fills the same grid.
                if (_ucBeamGeneralInfo == null)
                    _ucBeamGeneralInfo = new UcBeamGeneralInfo();
                return _ucBeamGeneralInfo;
            }
        }

        public void ShowData(System.Data.DataTable showTable, List<string> caption)
        {
            if (showTable != null)
            {
                // The copy is renamed, not the caller's table; a null table leaves the grid's
                // previous rows in place.
                ShowDataForDataGrid(showTable.Copy());
            }

        }

        private void ShowDataForDataGrid(DataTable dt)
        {
            foreach (DataColumn columns in dt.Columns)
            {
                // Duplicate captions throw DuplicateNameException here, since column names in one
                // table must be unique.
                columns.ColumnName = columns.Caption;
            }
            dataGrid1.ItemsSource = dt.DefaultView;
        }

        public override void Show(DataTable dtTable)
        {
            if (dtTable != null)
            {

                ShowDataForDataGrid(dtTable.Copy());
            }
        }


    }
}
