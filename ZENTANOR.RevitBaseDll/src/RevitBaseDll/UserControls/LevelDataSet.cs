/*
 * A labelled drop-down of Revit levels. BindLevel or LoadLevel fills the list, optionally adding a
 * "未连接" entry for walls. LevelValue, LevelName and SelectedIndex then read or move the selection
 * through the combo box's key and value helpers. Every selection change in the combo box raises
 * LevelChanged and then SelectChanged. The IControlDataAdapter members pass the selection as a
 * level name through LevelName.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.UserControls
{
    /// <summary>
    /// 标高数据绑定控件。
    /// 支持显示文本与值、标签文本。
    /// </summary>
    public partial class LevelDataSet : UserControl,IAllowSendCmd, IControlDataAdapter
    {
        public LevelDataSet()
        {
            InitializeComponent();
            // DropDownList stops typing into the box, so its text can only be one of the bound
            // items.
            this.cmbLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLevel.SelectedIndexChanged += new EventHandler(cmbLevel_SelectedIndexChanged);
        }
   
        /// <summary>
        /// 选择项目修改事件
        /// </summary>
        public event EventHandler LevelChanged;
        /// <summary>
        /// 选择项目修改触发函数
        /// </summary>
        /// <param name="e"></param>
        private void OnLevelChanged(EventArgs e)
        {
            if (LevelChanged != null)
                LevelChanged(this, e);
        }
        /// <summary>
        /// 标签文本
        /// </summary>
        public string LevelText
        {
            set
            {
                this.lblLevel.Text = value;
            }
        }
        /// <summary>
        /// 标高对象
        /// </summary>
        public object LevelValue
        {
            get
            {
                return this.cmbLevel.GetTagItemT<Level>();
            }
            set
            {
                // Any value that is not a Level, including null, falls to the else branch below.
                Level item = value as Level;
                if (item != null)
                {
                    // Levels are matched by the string form of their element id, so a Level from
                    // another document with an equal id would select that entry.
                    this.cmbLevel.SelectItemBykey(item.Id.ToString());
                }
                else
                {
                    // Selects by display text the extra entry that BindLevel adds when isWall is
                    // true.
                    this.cmbLevel.SelectItemByValue("未连接");
                }
            }
        }
        /// <summary>
        /// 标高名称
        /// </summary>
        public string LevelName
        {
            get
            {
                // LevelValue is read twice here, and each read repeats the combo box lookup.
                if (LevelValue != null)
                {
                    return (LevelValue as Level).Name;
                }
                return "";
            }
            set
            {
                // Null or empty names leave the current selection as it is, so SetCtrlData with
                // null changes nothing.
                if (value == null || value.Length <= 0)
                    return;
                this.cmbLevel.SelectItemByValue(value);
            }
        }

        /// <summary>
        /// 获取或设置当前控件选择项索引
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return this.cmbLevel.SelectedIndex;
            }
            set
            {
                this.cmbLevel.SelectedIndex = value;
            }
        }

        public void LoadLevel(LevelInfos levelInfos,bool isWall=false)
        {
            BindLevel(levelInfos.Levels,isWall);
            // GenLevel is preselected only when set; otherwise the selection is whatever
            // LoadItemsT leaves.
            if (levelInfos.GenLevel != null)
            {
                LevelValue = levelInfos.GenLevel;
            }
        }

        public void BindLevel(IEnumerable<Autodesk.Revit.DB.Level> items, bool isWall = false)
        {
            this.cmbLevel.LoadItemsT(items);
            // Added after the levels, so the entry with a null key sits at the end of the list.
            if(isWall)
            this.cmbLevel.Items.Add(new KeyValueEntity(null, "未连接"));            
        }
        
        #region IControlDataAdapter 成员

        public Type ControlType
        {
            get { return typeof(LevelDataSet); }
        }

        public object GetCtrlData(Control control)
        {
            // The control argument is ignored; the name always comes from this instance.
            return LevelName;
        }

        public bool SetCtrlData(Control control, object value)
        {
            string linkLevel = value == null ? null : value.ToString();
            this.LevelName = linkLevel;
            // Returns true even when the name was empty and ignored.
            return true;
        }

        #endregion
        #region Event
        /// <summary>
        /// Happen when [select changed].
        /// </summary>
        public event EventHandler SelectChanged;
        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbLevel control.
        /// </summary>
        private void cmbLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // LevelChanged handlers run before SelectChanged handlers.
            OnLevelChanged(e);
            OnSelectChanged(e);
        }


        /// <summary>
        /// Raises the <see cref="E:SelectChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void OnSelectChanged(EventArgs e)
        {
            if (SelectChanged != null)
                SelectChanged(this, e);
        }
        #endregion
    }
}
