/*
 * Dialog that lists plan levels for the user to pick and records which element kinds (walls,
 * beams, columns, floors) should be tagged. On load it reads the document's levels, drops those
 * flagged as non-plan or as standard-layer by stored element data, drops the last remaining level,
 * and shows the rest checked. Confirming stores a combined tag flag and a view name suffix built
 * from the checked boxes. Afterwards the caller reads IdList, TagOption and ViewAddName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.T3ptToRevit.BusinessDeal;

namespace ZENTANOR.T3ptToRevit.Forms
{
    /// <summary>
    /// 选择要创建的平面
    /// </summary>
    public partial class SelectLevelForm : ModelessForm
    {
        public SelectLevelForm()
        {
            InitializeComponent();
        }

        #region override

        protected override void OnLoad(EventArgs e)
        {
            // LoadFormData runs before wrapper.Doc is read. The filter that follows removes a
            // level when its stored plane state is 0 or its standard-layer state is 1.
            base.LoadFormData();

            //获取所有平面
            AllLevelList = wrapper.Doc.GetLevels();

            //剔除不是平面图的
            AllLevelList.RemoveAll(p => ElementDataStorage.GetElementData<int>(p, DataEnum.Main_PlaneState) == 0 || ElementDataStorage.GetElementData<int>(p, DataEnum.Main_StdHsState) == 1);
            
            //移除最后一层
            if (AllLevelList.Count > 0)
            {
                // The last entry of the filtered list is removed, guarded so an empty list does
                // not throw.
                AllLevelList.RemoveAt(AllLevelList.Count - 1);
            }          

            foreach (Level level in AllLevelList)
            {
                // Every level starts checked, and its name is the only key used later to find it
                // again.
                chklbPlan.Items.Add(level.Name, true);
            }
        }

        #endregion

        #region events

        private void btnSure_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;

            // SaveData runs before Close, so TagOption and ViewAddName are ready when the caller
            // reads them.
            SaveData();

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        #endregion

        #region methods

        private void SaveData()
        {
            // Letters are appended in wall, beam, column, floor order; with the default wall and
            // beam boxes checked the name becomes "_墙梁平面配筋图", and with none checked the flag stays
            // None and the name is "_平面配筋图".
            TagOption tagOption = TagOption.None;
            string viewAddName = "_";
            if (chkWall.Checked)
            {
                tagOption |= TagOption.Wall;
                viewAddName += "墙";

            }
            if (chkBeam.Checked)
            {
                tagOption |= TagOption.Beam;
                viewAddName += "梁";
            }
            if (chkColumn.Checked)
            {
                tagOption |= TagOption.Column;
                viewAddName += "柱";
            }
            if (chkFloor.Checked)
            {
                tagOption |= TagOption.Floor;
                viewAddName += "板";
            }

            m_TagOption = tagOption;

            viewAddName += "平面配筋图";

            m_ViewAddName = viewAddName;

        }

        #endregion

        #region properties

        private string m_ViewAddName = "";

        private List<ElementId> idList;
        /// <summary>
        /// 获取选中平面Id列表
        /// </summary>
        public List<ElementId> IdList
        {
            get
            {
                // Each read clears and refills the same list instance, so a list returned earlier
                // changes on the next read.
                if (idList == null)
                {
                    idList = new List<ElementId>();
                }
                else
                {
                    idList.Clear();
                }

                
                if (AllLevelList != null && AllLevelList.Count > 0)
                {
                    foreach (object checkedItem in chklbPlan.CheckedItems)
                    {
                        string strName = checkedItem.ToString();

                        // Lookup is by name, so levels sharing a name all resolve to the first
                        // match.
                        Level level = AllLevelList.Find(p => p.Name.Equals(strName));
                        idList.Add(level.Id);
                    }
                }

                return idList;
            }
        }

        /// <summary>
        /// Keeps its default until SaveData runs, so it is unset after Cancel.
        /// </summary>
        private TagOption m_TagOption;
        /// <summary>
        /// 构件标记
        /// </summary>
        public TagOption TagOption
        {
            get { return m_TagOption; }
        }


        /// <summary>
        /// 视图新名字
        /// </summary>
        public string ViewAddName
        {
            get
            {
                return m_ViewAddName;
            }
            
        }

        #endregion

        /// <summary>
        /// Null until OnLoad runs; IdList then returns an empty list.
        /// </summary>
        private List<Level> AllLevelList;       
    }
}
