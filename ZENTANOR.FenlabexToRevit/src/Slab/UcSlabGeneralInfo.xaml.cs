/*
 * Fills dataGrid1 with a copied DataTable whose column names are replaced by their captions, so
 * the grid's headers show captions; WinUcSlabGeneralInfo hands out one lazily created control that
 * every caller shares.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;


namespace ZENTANOR.FenlabexToRevit.Slab
{
    /// <summary>
    /// Interaction logic for UcSlabGeneralInfo.xaml
    /// </summary>
    public partial class UcSlabGeneralInfo : ShowData
    {
        private static UcSlabGeneralInfo _ucSlabGeneralInfo;
        public UcSlabGeneralInfo()
        {
            InitializeComponent();
        }
        public static UcSlabGeneralInfo WinUcSlabGeneralInfo
        {
            get
            {
                // The first read creates the control and later reads return that same object.
                if (_ucSlabGeneralInfo == null)
                    _ucSlabGeneralInfo = new UcSlabGeneralInfo();
                return _ucSlabGeneralInfo;
            }
        }
        public void ShowData(System.Data.DataTable showTable, List<string> caption)
        {
            if (showTable != null)
            {
                // Copying keeps the caption renaming below from changing the caller's table; null
                // input is skipped and the grid stays as it was.
                ShowDataForDataGrid(showTable.Copy());
            }

        }


        private void ShowDataForDataGrid(DataTable dt)
        {
            
            foreach (DataColumn columns in dt.Columns)
            { 
                // A column without an explicit caption keeps its current name, because Caption
                // then returns ColumnName.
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
