/*
 * Groups the given column instances by their "柱编号" (type) and "柱序号" (number) parameter strings
 * into ColumnNoData rows, each with an instance count. Picking a type fills the grid with that
 * type's rows, sorted by number. Selected rows can be given a new type or shifted by an integer
 * offset, and all rows of the type can be renumbered to close gaps. These edits change only the
 * in-memory rows. OK is refused while two rows show the same text, and Execute writes changed rows
 * back to the instances that still carry each row's old values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using System.Text.RegularExpressions;

using ZENTANOR.DotNetDll;

namespace ZENTANOR.TsptToRevit.Column
{
    public partial class ColumnNoEdit : ModelessForm
    {
        /// <summary>
        /// Instances given to the constructor; read when building rows and written by Execute.
        /// </summary>
        List<FamilyInstance> m_ColumnsInstances;

        /// <summary>
        /// One entry per distinct type/number pair; the grid binds to these objects, so an edit
        /// through a bound row changes this list directly.
        /// </summary>
        List<ColumnNoData> m_ShowColumnType;

        public ColumnNoEdit(List<FamilyInstance> columts)
        {
            InitializeComponent();
            m_ColumnsInstances = columts;
            m_ShowColumnType = new List<ColumnNoData>();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            dataGridColumnNo.AutoGenerateColumns = false;
            cmbNewType.SelectedIndex = 0;
            // Nested grouping: instances KZ/1, KZ/1 and KZ/2 give rows (KZ,1,2) and (KZ,2,1).
            var query = m_ColumnsInstances.GroupBy(f => f.GetParameterString("柱编号"));
            foreach (var type in query)
            {
                var fie = type.GroupBy(x => x.GetParameterString("柱序号"));
                foreach (var col in fie)
                {
                    m_ShowColumnType.Add(new ColumnNoData(type.Key, col.Key, col.Count()));
                }
            }
            LoadExistColumnType();
        }

        private void LoadExistColumnType()
        {
            // Distinct current types; rebinding after a type change drops types that no longer
            // have rows and adds new ones.
            var items = m_ShowColumnType.GroupBy(t => t.ColumnType).Select(t => t.Key);
            cmbOrigionType.DataSource = items.ToList();
        }

        private void LoadCurrentTypeData()
        {
            List<ColumnNoData> items;
            if (cmbOrigionType.Text.Length > 0)
            {
                // Numbers are sorted as integers, so 10 comes after 9, not after 1; int.Parse
                // throws if any number of this type is not an integer string.
                items = m_ShowColumnType.Where(t => cmbOrigionType.Text == t.ColumnType).OrderBy(t => int.Parse(t.ColumnNo)).ToList();
                dataGridColumnNo.DataSource = items;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks every type, not just the one shown: shifting KZ2 by +1 while KZ3 exists
            // blocks OK.
            bool ss = m_ShowColumnType.GroupBy(t => t.ShowText).Any(t => t.Count() > 1);          
            if(ss)
            {
                MessageShowBase.Infomation("柱号有重复,请检查!");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void cmbOrigionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadCurrentTypeData();
        }
        private void btnEditCatagory_Click(object sender, EventArgs e)
        {
            // Choosing the same type as the original changes nothing.
            if (cmbNewType.Text != cmbOrigionType.Text)
            {
                for (int i = 0; i < dataGridColumnNo.Rows.Count; i++)
                {
                    if (dataGridColumnNo.Rows[i].Selected && dataGridColumnNo.Rows[i].DataBoundItem is ColumnNoData)
                    {
                        ColumnNoData data = dataGridColumnNo.Rows[i].DataBoundItem as ColumnNoData;
                        data.ColumnType = cmbNewType.Text;
                    }
                }
                //重新获取类别
                LoadExistColumnType();
            }
        }
        private void btnEditNo_Click(object sender, EventArgs e)
        {
            // Optional sign followed by digits: "+2" adds 2 and "-1" subtracts 1 from each
            // selected number.
            Regex reg = new Regex(@"^[+-]?\d+$");
            if (reg.IsMatch(txtNewNo.Text.Trim()))
            {
                for (int i = 0; i < dataGridColumnNo.Rows.Count; i++)
                {
                    if (dataGridColumnNo.Rows[i].Selected)
                    {
                        ColumnNoData data = dataGridColumnNo.Rows[i].DataBoundItem as ColumnNoData;
                        if (data != null)
                        {
                            int newNo = int.Parse(data.ColumnNo) + int.Parse(txtNewNo.Text.Trim());
                            data.ColumnNo = newNo.ToString();
                        }
                    }
                }
                // Rebinding re-sorts the grid after numbers change, then the gap list is rebuilt.
                LoadCurrentTypeData();
                CheckLostNo();
            }
            else
            {
                MessageShowBase.Infomation("您输入的数据不符合规范!");
            }
        }

        public void Execute()
        {
            // Matching below reads each instance's current parameters, which earlier rows may
            // already have changed: if KZ1 became KZ2, a later row whose old value is KZ2 would
            // rename it again. The set keeps each instance to one write.
            var done = new HashSet<FamilyInstance>();
            foreach (ColumnNoData data in m_ShowColumnType)
            {
                if (data.ColumnNo != data.OldColumnNo || data.ColumnType != data.OldColumnType)
                {
                    var fs = m_ColumnsInstances.Where<FamilyInstance>(f => !done.Contains(f) && f.GetParameterString("柱编号") == data.OldColumnType && f.GetParameterString("柱序号") == data.OldColumnNo);
                    foreach (var f in fs)
                    {
                        f.SetParameter("柱编号", data.ColumnType);
                        f.SetParameter("柱序号", data.ColumnNo);
                        done.Add(f);
                    }
                }
            }
        }

        private void CheckLostNo()
        {
            var query = m_ShowColumnType.Where(t => cmbOrigionType.Text == t.ColumnType);
            // Gap example: numbers 1, 2 and 5 give "3,4".
            var ss = query.OrderBy(t => int.Parse(t.ColumnNo)).ToList();
            string nos = "";
            for (int i = 0; i < ss.Count - 1; i++)
            {
                int no1 = int.Parse(ss[i].ColumnNo);
                int no2 = int.Parse(ss[i + 1].ColumnNo);
                if (no2 - no1 > 1)
                {
                    for (int j = no1+1; j < no2; j++)
                    {
                        nos += j + ",";
                    }
                }
            }
            // Removes the trailing comma left by the loop.
            nos = nos == "" ? "" : nos.Substring(0, nos.Length - 1);
            txtLostNos.Text = nos;
        }

        private void btnReSort_Click(object sender, EventArgs e)
        {
            var query = m_ShowColumnType.Where(t => cmbOrigionType.Text == t.ColumnType);
            var ss = query.OrderBy(t => int.Parse(t.ColumnNo)).ToList();
            // The list is sorted, so this is the first number; numbers 2, 5 and 9 become 2, 3 and
            // 4. Min throws on an empty list.
            int minNo = ss.Min(t => int.Parse(t.ColumnNo));
            for (int i = 0; i < ss.Count; i++)
            {
                ss[i].ColumnNo = (minNo + i).ToString();
            }
            LoadCurrentTypeData();
            txtLostNos.Text = "";
        }

        /// <summary>
        /// One grid row. The Old values are fixed at construction and are what Execute uses to find
        /// the instances; Count is the number of instances in the group.
        /// </summary>
        class ColumnNoData
        {
            public string ShowText
            {
                get
                {
                    // Type and number joined, e.g. "KZ" and "3" give "KZ3"; shown in the grid and
                    // used for the duplicate check on OK.
                    return (ColumnType + ColumnNo);
                }
            }
            public string ColumnType { get; set; }
            public string ColumnNo { get; set; }
            public string OldColumnType { get; set; }
            public string OldColumnNo { get; set; }
            public int Count { get; set; }
            public ColumnNoData(string type, string no,int count)
            {
                this.ColumnNo = OldColumnNo = no;
                this.ColumnType = OldColumnType = type;
                Count = count;
            }
        }


    }
}
