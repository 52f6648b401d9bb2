using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.Win.UI
{
    /// <summary>
    /// A WinForms DataGridView whose columns are GridViewDataColumns.
    /// </summary>
    public class ZentanorGridView : DataGridView
    {
        private readonly ZentanorElement m_RootElement = new ZentanorElement();
        private readonly GridViewTemplate m_MasterTemplate = new GridViewTemplate();

        public ZentanorElement RootElement
        {
            get { return m_RootElement; }
        }

        /// <summary>The template of the grid's rows, initialized with the grid.</summary>
        public GridViewTemplate MasterTemplate
        {
            get { return m_MasterTemplate; }
        }

        public bool AllowAddNewRow
        {
            get { return AllowUserToAddRows; }
            set { AllowUserToAddRows = value; }
        }

        public bool AllowDeleteRow
        {
            get { return AllowUserToDeleteRows; }
            set { AllowUserToDeleteRows = value; }
        }
    }

    /// <summary>The row template of a ZentanorGridView.</summary>
    public class GridViewTemplate : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A grid column bound to the data field FieldName, which is the column's Name until set.
    /// </summary>
    public class GridViewDataColumn : DataGridViewColumn
    {
        private string m_FieldName;

        public GridViewDataColumn(DataGridViewCell cellTemplate) : base(cellTemplate)
        {
        }

        public string FieldName
        {
            get { return string.IsNullOrEmpty(m_FieldName) ? Name : m_FieldName; }
            set { m_FieldName = value; }
        }
    }

    public class GridViewTextBoxColumn : GridViewDataColumn
    {
        public GridViewTextBoxColumn() : base(new DataGridViewTextBoxCell())
        {
        }
    }

    /// <summary>A column whose cells pick a value from DataSource, shown by DisplayMember.</summary>
    public class GridViewComboBoxColumn : GridViewDataColumn
    {
        public GridViewComboBoxColumn() : base(new DataGridViewComboBoxCell())
        {
        }

        private DataGridViewComboBoxCell Cell
        {
            get { return (DataGridViewComboBoxCell)CellTemplate; }
        }

        public object DataSource
        {
            get { return Cell.DataSource; }
            set { Cell.DataSource = value; }
        }

        public string ValueMember
        {
            get { return Cell.ValueMember; }
            set { Cell.ValueMember = value; }
        }

        public string DisplayMember
        {
            get { return Cell.DisplayMember; }
            set { Cell.DisplayMember = value; }
        }
    }

    public class GridViewImageColumn : GridViewDataColumn
    {
        public GridViewImageColumn() : base(new DataGridViewImageCell())
        {
        }
    }

    public class GridViewCheckBoxColumn : GridViewDataColumn
    {
        public GridViewCheckBoxColumn() : base(new DataGridViewCheckBoxCell())
        {
        }
    }

    /// <summary>A column of buttons; UseDefaultText and DefaultText are kept as set.</summary>
    public class GridViewCommandColumn : GridViewDataColumn
    {
        public GridViewCommandColumn() : base(new DataGridViewButtonCell())
        {
        }

        public bool UseDefaultText { get; set; }

        public string DefaultText { get; set; }
    }
}
