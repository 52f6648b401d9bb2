/*
 * Dialog that lets the user pick a sheet frame size and a set of joint types. On load it fills the
 * size table, lists every joint display name already checked, and checks the A0 radio, whose
 * handler fills the list and, through SelectedIndex, writes the chosen "width*height" string into
 * the size box. OK parses that text into ViewSheetWidth and ViewSheetHeight and closes only when
 * both are positive; JointNames turns the checked display names back into dictionary keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using System.Linq;

namespace ZENTANOR.T3ptToRevit.Forms
{
    /// <summary>
    /// 图框大小选择窗口
    /// </summary>
    public partial class SelectViewSheetForm : ZENTANOR.RevitBaseDll.WinForms.ModelessForm
    {
        /// <summary>
        /// 名称字典，Tag名称与节点类型中文名字对应关系的字典容器
        /// </summary>
        Dictionary<string, string> ShowNames;
        /// <summary>
        /// Maps each paper label such as A0+1/4 to a "width*height" string; it is filled once in
        /// OnLoad by initial, and calling initial a second time would throw on the repeated keys.
        /// </summary>
        Dictionary<string, string> values = new Dictionary<string, string>();
        /// <summary>
        /// 视图宽度
        /// </summary>
        public double ViewSheetWidth;
        /// <summary>
        /// 视图高度
        /// </summary>
        public double ViewSheetHeight;

        /// <summary>
        /// Backing list reused by JointNames; each read clears and refills this same instance, so a
        /// list obtained earlier changes on the next read.
        /// </summary>
        List<string> jointNames;
        public List<string> JointNames
        {
            get
            {
                if (jointNames == null)
                {
                    jointNames = new List<string>();
                }
                else
                {
                    jointNames.Clear();
                }
                string str;
                string showName;
                // Each checked display string is matched by a linear search over the ShowNames
                // values, and the first matching key is added; if two keys share a display name
                // only the first is ever returned, and a checked name with no match adds nothing.
                foreach (var item in chklbJointType.CheckedItems)
                {
                    str = item.ToString();
                    foreach (var key in ShowNames.Keys)
                    {
                        showName = ShowNames[key];
                        if (str.Equals(showName))
                        {
                            jointNames.Add(key);
                            break;
                        }
                    }
                }
                return jointNames;
            }
        }

        /// <summary>
        /// 图框大小选择窗口
        /// </summary>
        public SelectViewSheetForm(Dictionary<string, string> names)
        {
            InitializeComponent();
            ShowNames = names;
        }
        protected override void OnLoad(EventArgs e)
        {
            // Order matters: the size table must exist before rdoA0 is checked, because that
            // raises CheckedChanged, which reads values.
            initial();
            initialJointType();
            rdoA0.Checked = true;
        }
        /// <summary>
        /// 初始化节点类型
        /// </summary>
        private void initialJointType()
        {
            if (ShowNames != null && ShowNames.Count > 0)
            {
                List<string> items = ShowNames.Values.ToList();
                foreach (var item in items)
                {
                    // Items are added already checked, matching the initial checked state of
                    // chkSelectAll.
                    chklbJointType.Items.Add(item, true);
                }
            }

        }
        /// <summary>
        /// 初始化图框尺寸
        /// </summary>
        private void initial()
        {
            values.Add("A0", "1189*841");
            values.Add("A0+1/8", "1338*841");
            values.Add("A0+1/4", "1486*841");
            values.Add("A0+3/8", "1635*841");
            values.Add("A0+1/2", "1784*841");
            values.Add("A0+5/8", "1932*841");
            values.Add("A0+3/4", "2081*841");
            values.Add("A0+7/8", "2229*841");
            values.Add("A0+1", "2378*841");

            values.Add("A1", "841*594");
            values.Add("A1+1/4", "1051*594");
            values.Add("A1+1/2", "1262*594");
            values.Add("A1+3/4", "1472*594");
            values.Add("A1+1", "1682*594");
            values.Add("A1+5/4", "1892*594");
            values.Add("A1+3/2", "2103*594");

            values.Add("A2", "594*420");
            values.Add("A2+1/4", "743*420");
            values.Add("A2+1/2", "891*420");
            values.Add("A2+3/4", "1040*420");
            values.Add("A2+1", "1188*420");
            values.Add("A2+5/4", "1337*420");
            values.Add("A2+3/2", "1485*420");
            values.Add("A2+7/4", "1634*420");
            values.Add("A2+2", "1782*420");
            values.Add("A2+9/4", "1931*420");
            values.Add("A2+9/2", "3267*420");
            
            values.Add("A3", "420*297");
            values.Add("A3+1/2", "630*297");
            values.Add("A3+1\t", "840*297");
            values.Add("A3+3/2", "1050*297");
            values.Add("A3+2", "1260*297");
            values.Add("A3+5/2", "1470*297");
            values.Add("A3+3", "1680*297");
            values.Add("A3+7/2", "1890*297");
            
            values.Add("A4", "297*210");
            values.Add("A4+1/2", "446*210");
            values.Add("A4+1", "594*210");
        }

        private void rdoA0_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != null && sender is RadioButton)
            {
                RadioButton rdo = sender as RadioButton;
                // The custom option enables free input and leaves the list contents and the size
                // box as they were.
                if (rdo.Text.Equals("自定义"))
                {
                    txtSize.Enabled = true;
                    lstBox.Enabled = false;
                    return;
                }
                else
                {
                    txtSize.Enabled = false;
                    lstBox.Enabled = true;
                }
                List<string> list = values.Keys.ToList();
                // Keeps the keys that contain the radio text; for A2 this gives A2 and A2+1/4
                // through A2+9/2, in the dictionary's enumeration order.
                list = list.FindAll(p => p.Contains(rdo.Text));
                lstBox.Items.Clear();
                foreach (var item in list)
                {
                    lstBox.Items.Add(item);
                }
                // Setting index 0 raises SelectedIndexChanged, which copies the first size into
                // txtSize; for A2 that is "594*420".
                lstBox.SelectedIndex = 0;
            }
        }

        private void SetLvData(List<string> data)
        {
            string[] strs;
            foreach (var item in data)
            {
                strs = item.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (strs.Length > 1)
                {
                    strs = strs[1].Split("*".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                }
            }
        }

        private void lstBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            object selectedItem = lstBox.SelectedItem;
            if (selectedItem != null)
            {
                // The selection is null while the list is being cleared, so that pass is skipped;
                // otherwise the selected text is always a key of values.
                txtSize.Text = values[selectedItem.ToString()];
            }
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // The form stays open when Check fails, leaving focus on the size box.
            if (Check())
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private bool Check()
        {
            string str = txtSize.Text;
            if (!string.IsNullOrEmpty(str))
            {
                // Needs at least two positive parts: "594*420" gives width 594 and height 420,
                // while "594" or "0*420" fails and shows the format message. Parts beyond the
                // second are ignored.
                string[] strs = str.Split("*".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (strs.Length > 1 && strs[0].ToDouble() > 0 && strs[1].ToDouble() > 0)
                {
                    ViewSheetWidth = strs[0].ToDouble();
                    ViewSheetHeight = strs[1].ToDouble();
                    return true;
                }
                "图框大小输入格式错误".Show();
            }
            else
            {
                "图框大小不能为空".Show();
            }
            txtSize.Focus();
            return false;
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBox;
            if (checkbox != null)
            {
                // Every item follows the checkbox state, so unchecking clears all joint types and
                // checking again selects them all.
                int itemCount = chklbJointType.Items.Count;
                for (int i = 0; i < itemCount; i++)
                {
                    chklbJointType.SetItemChecked(i, checkbox.Checked);
                }
            }
        }
    }
}
