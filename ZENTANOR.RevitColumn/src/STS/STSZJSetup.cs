/*
 * Builds the modeless setup form for column-foot parameters (the form title reads "门式刚架--柱脚参数设定")
 * and then runs the creation step from it. The constructor stores ZJType and ZJTypeDetail. The
 * InitializeData override fills the tabbed MultiEditor with items chosen by those two values, then
 * hands a lambda to ExecuteCommand that runs STSZJCreation with this form. The ISTSZJSetup members
 * read the live editor and radio-button state back out. Nested IMEItemDataReader classes turn list
 * selections into Revit ids. Event handlers keep the picture, enabled items and item text in step
 * with the user's choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using System.Drawing;
using ZENTANOR.RevitColumn.STS.StszJ.CreateStrategy;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitColumn.STS.Res;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitColumn.STS
{
    public partial class STSZJSetup : ZENTANOR.RevitBaseDll.WinForms.ModelessForm, ISTSZJSetup, ISTSZJConfig
    {
        /// <summary>
        /// 柱脚类型
        /// </summary>
        public ZJTypes ZJType { get; private set; }

        /// <summary>
        /// 柱脚类型细节
        /// </summary>
        public ZJTypeDetails ZJTypeDetail { get; private set; }

        #region ISTSZJSetup 成员

        /// <summary>
        /// 柱脚类型
        /// </summary>
        public ZJCategorys ZJCategory
        {
            // Combines ZJType, ZJTypeDetail and the "设置抗剪键" checkbox into one category: the _Y
            // variants when the box is checked, the _W variants when it is not. For example,
            // GangJie with T2 and the box cleared gives G2_W.
            get
            {
                // If the item is not found, the flag keeps its default of true, so a _Y category
                // is returned.
                MultiEditorItem tmpEditorItem = this.multiEditor1.GetEditorItem("设置抗剪键");
                bool isSetKongjianjian = true;
                if (tmpEditorItem != null)
                {
                    isSetKongjianjian = tmpEditorItem.GetValueT<bool>();
                }

                switch (this.ZJType)
                {
                    case ZJTypes.JiaoJie:
                        if (isSetKongjianjian)
                        {
                            switch (this.ZJTypeDetail)
                            {
                                case ZJTypeDetails.T1:
                                    return ZJCategorys.J1_Y;

                                case ZJTypeDetails.T2:
                                    return ZJCategorys.J2_Y;

                                case ZJTypeDetails.T3:
                                    return ZJCategorys.J3_Y;
                            }
                        }
                        else
                        {
                            switch (this.ZJTypeDetail)
                            {
                                case ZJTypeDetails.T1:
                                    return ZJCategorys.J1_W;

                                case ZJTypeDetails.T2:
                                    return ZJCategorys.J2_W;

                                case ZJTypeDetails.T3:
                                    return ZJCategorys.J3_W;
                            }
                        }
                        // A detail with no case here (for example T3) leaves the switch and
                        // reaches the fallback below.
                        break;

                    case ZJTypes.GangJie:
                        if (isSetKongjianjian)
                        {
                            switch (this.ZJTypeDetail)
                            {
                                case ZJTypeDetails.T1:
                                    return ZJCategorys.G1_Y;
                                case ZJTypeDetails.T2:
                                    return ZJCategorys.G2_Y;
                            }
                        }
                        else
                        {
                            switch (this.ZJTypeDetail)
                            {
                                case ZJTypeDetails.T1:
                                    return ZJCategorys.G1_W;
                                case ZJTypeDetails.T2:
                                    return ZJCategorys.G2_W;
                            }
                        }
                        break;
                }


                // Fallback for any type and detail pair not matched above, including GangJie with
                // T3.
                return ZJCategorys.J1_Y;
            }
        }

        public Level BaseLevel
        {
            // Reads the level picked in the "放置标高" list, which LoadEditorItems fills from the
            // document's level infos.
            get
            {
                var tmpEditorItem = this.multiEditor1.GetEditorItem("放置标高");
                // The as-cast gives null when nothing is selected or the value is not a
                // LevelDisplay, and null is then returned instead of a Level.
                LevelDisplay levelDisplay = tmpEditorItem.Value as LevelDisplay;

                if (levelDisplay == null)
                {
                    return null;
                }

                return levelDisplay.Level;
            }
        }

        /// <summary>
        /// Always returns true, so btnOK_Click always goes on to set OK and close.
        /// </summary>
        public bool ValidateParams()
        {
            return true;
        } 

        public NamedParamSet Parameters
        {
            // Builds a new set on each read, so callers get a snapshot of the editor's state at
            // that moment.
            get 
            {
                var nps = new NamedParamSet();
                var nps_1 = this.multiEditor1.GetAutoCastParams();
                nps.AddRange(nps_1);
                // The built-in free-host offset parameter is added with value 0 after the editor's
                // own parameters.
                nps.Add(new NamedParam(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM, 0d));
                
                return nps;
            }
        }

        public CreateStyles CreateType
        {
            // The three radio buttons share groupBox1, so at most one is checked. They are tested
            // in the order pick point, grid, range, and PickPoint is returned if none is checked.
            // The designer starts with chkUsePickPoint checked.
            get
            {
                if (this.chkUsePickPoint.Checked)
                {
                    return CreateStyles.PickPoint;
                }
                else if (this.chkUseGrid.Checked)
                {
                    return CreateStyles.BaseGrid;
                }
                else if (this.chkUseRange.Checked)
                {
                    return CreateStyles.LocationRangle;
                }

                return CreateStyles.PickPoint;
            }
        }

        /// <summary>
        /// Returns the form itself, so creation code can use it as the owner window.
        /// </summary>
        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }
        #endregion

        /// <summary>
        /// Turns the level list item into one entry: the item's label maps to the integer value of
        /// the chosen level's ElementId. It returns an empty dictionary when no LevelDisplay is
        /// selected.
        /// </summary>
        private class LevelElevationDataReader : IMEItemDataReader
        {
            #region IMEItemDataReader 成员

            /// <summary>
            /// The label becomes the ParameterName. For the "放置标高" item, the key is that text.
            /// </summary>
            public Dictionary<ZENTANOR.DotNetDll.ParameterName, object> GetNamedParams(ZENTANOR.DotNetDll.WinForms.MultiEditorItem editorItem)
            {
                Dictionary<ZENTANOR.DotNetDll.ParameterName, object> dict = new Dictionary<ParameterName, object>();

                LevelDisplay levelDisplay = editorItem.Value as LevelDisplay;

                if (levelDisplay == null)
                {
                    return dict;
                }

                dict.Add(new ZENTANOR.DotNetDll.ParameterName(editorItem.Label), levelDisplay.Level.Id.IntegerValue);

                return dict;
            }

            #endregion
        }

        /// <summary>
        /// Turns the anchor-bolt type text into the ElementId of a matching family symbol from
        /// InnerFamilys. A new InnerFamilys is built over the wrapper's document on every call.
        /// </summary>
        private class MaoshuanTypeDataReader : IMEItemDataReader
        {
            private ExternalDataWrapper wrapper;
            private ZENTANOR.DotNetDll.WinForms.MultiEditor multiEditor;

            public MaoshuanTypeDataReader(ZENTANOR.DotNetDll.WinForms.MultiEditor multiEditor, ExternalDataWrapper wrapper)
            {
                this.multiEditor = multiEditor;
                this.wrapper = wrapper;
            }

            #region IMEItemDataReader 成员

            public Dictionary<ZENTANOR.DotNetDll.ParameterName, object> GetNamedParams(ZENTANOR.DotNetDll.WinForms.MultiEditorItem editorItem)
            {
                Dictionary<ZENTANOR.DotNetDll.ParameterName, object> dict = new Dictionary<ParameterName, object>();

                // The value is compared as text, so it must match the strings in the anchorTypes
                // array of LoadEditorItems exactly.
                string s1 = editorItem.Value.ToString();

                InnerFamilys ifs = new InnerFamilys(this.wrapper.Doc);
                FamilySymbol fs = null;
                ElementId fsId = null;

                // "Ⅰ型", "Ⅱ型" and "Ⅲ型" map in turn to Family1Object, Family2Object and
                // Family3Object.
                switch (s1)
                {
                    case "Ⅰ型":
                        fs = ifs.Family1Object.GetFamilySymbol();
                        break;
                    case "Ⅱ型":
                        fs = ifs.Family2Object.GetFamilySymbol();
                        break;
                    case "Ⅲ型":
                        fs = ifs.Family3Object.GetFamilySymbol();
                        break;
                }
                fsId = fs.Id;

                // The result has a single entry: the item's label maps to the chosen symbol's id.
                dict.Add(new ZENTANOR.DotNetDll.ParameterName(editorItem.Label), fsId);

                return dict;
            }

            #endregion
        }

        /// <summary>
        /// Handles the "截面形式" list. It returns an entry only when the selection is "热轧普通槽钢". Before
        /// returning, it passes the dictionary kept in the "截面参数" item's Tag to the symbol's
        /// ConfigSymbolParams.
        /// </summary>
        private class JieMianTypeDataReader : IMEItemDataReader
        {
            private ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wrapper;
            private ZENTANOR.DotNetDll.WinForms.MultiEditor multiEditor;

            public JieMianTypeDataReader(ZENTANOR.DotNetDll.WinForms.MultiEditor multiEditor, ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wrapper)
            {
                this.multiEditor = multiEditor;
                this.wrapper = wrapper;
            }

            #region IMEItemDataReader 成员
            public Dictionary<ZENTANOR.DotNetDll.ParameterName, object> GetNamedParams(ZENTANOR.DotNetDll.WinForms.MultiEditorItem editorItem)
            {
                Dictionary<ZENTANOR.DotNetDll.ParameterName, object> dict = new Dictionary<ParameterName, object>();

                string s1 = editorItem.Value.ToString();

                // Any other section text returns an empty dictionary, and no symbol is looked up.
                if (s1 != "热轧普通槽钢")
                {
                    return dict;
                }

                InnerFamilys ifs = new InnerFamilys(this.wrapper.Doc);
                FamilySymbol fs = ifs.FamilyOtherObject.GetFamilySymbol();
                ElementId fsId = fs.Id;

                // The "截面参数" item is found by its label. Its Tag is filled by
                // TextSelect_ButtonClick when the user confirms the steel dialog.
                ZENTANOR.DotNetDll.WinForms.METextSelectItem jiemianCanshu = this.multiEditor.GetEditorItemT<ZENTANOR.DotNetDll.WinForms.METextSelectItem>("截面参数");

                // If the dialog was never confirmed, the Tag is null, and the symbol's id is
                // returned without ConfigSymbolParams being called.
                if (jiemianCanshu.Tag != null)
                {
                    Dictionary<string, object> type = jiemianCanshu.Tag as Dictionary<string, object>;

                    fs.ConfigSymbolParams(type);
                }

                dict.Add(new ZENTANOR.DotNetDll.ParameterName(editorItem.Label), fsId);
                return dict;
            }
            #endregion
        }

        /// <summary>
        /// InitializeComponent runs first so the designer controls exist. ZJType and ZJTypeDetail
        /// are set before AutoConfigForm, because LoadEditorItems, ListItemValueChanged and
        /// ZJCategory all branch on them.
        /// </summary>
        public STSZJSetup(ZJTypes zjType, ZJTypeDetails zjTypeDetail)
        {
            this.InitializeComponent();

            this.ZJType = zjType;
            this.ZJTypeDetail = zjTypeDetail;

            this.AutoConfigForm();
        }

        protected override void InitializeData()
        {
            // The base hook runs first. LoadEditorItems then reads this.wrapper.Doc for the level
            // list.
            base.InitializeData();

            // Replaces the Zoom size mode set in the designer, so the images are centred at their
            // own size.
            this.picMainParams.SizeMode = PictureBoxSizeMode.CenterImage;

            this.LoadFormData();

            this.LoadEditorItems();

            // The lambda builds STSZJCreation from the wrapper and this form, and it returns the
            // result of Create. The form is passed as the setup source, so creation reads
            // ZJCategory, BaseLevel, Parameters and CreateType from it.
            this.ExecuteCommand(() =>
            {
                STSZJCreation stszjCre = new STSZJCreation(this.wrapper, this);
                return stszjCre.Create();
            });
        }

        /// <summary>
        /// Builds up to five item sets: column section, anchor bolt, base plate and pad, stiffener,
        /// and shear key. Each set becomes one tab. Empty sets are skipped, so the tab count
        /// matches tabPageNames. For example, JiaoJie T1 leaves the stiffener set empty and gives
        /// four sets and four names, while JiaoJie T3 fills it and gives five of each.
        /// </summary>
        private void LoadEditorItems()
        {
            var levelInfos = LevelExtend.GetLevelInfos(this.wrapper.Doc);

            List<ZENTANOR.DotNetDll.WinForms.MultiEditorItem[]> itemSetList = new List<MultiEditorItem[]>();

            // Steel grades offered in the "锚栓钢号" list.
            string[] types = new string[] { "Q235", "Q345", "Q390", "Q420" };


            // These texts are matched literally by MaoshuanTypeDataReader and
            // ListItemValueChanged, so any change must be made in all three places.
            string[] anchorTypes = new string[] { "Ⅰ型", "Ⅱ型", "Ⅲ型" };

            string[] tabPageNames = null;

            //以下为参数项
            MultiEditorItemSet itemSetZhujiao = new MultiEditorItemSet();
            MultiEditorItemSet itemSetMaoshuan = new MultiEditorItemSet();
            MultiEditorItemSet itemSetBandian = new MultiEditorItemSet();
            MultiEditorItemSet itemSetJiajinlei = new MultiEditorItemSet();
            MultiEditorItemSet itemSetKongjianjian = new MultiEditorItemSet();
            tabPageNames = new string[] { "柱截面参数", "锚栓参数", "底板、垫板参数", "抗剪键参数" };
            itemSetZhujiao.Add(new MENumberItem("截面宽度b", 200));
            itemSetZhujiao.Add(new MENumberItem("截面高度h", 300));
            itemSetZhujiao.Add(new MENumberItem("翼缘厚度tf", 8));
            itemSetZhujiao.Add(new MENumberItem("腹板厚度tw", 6));

            itemSetMaoshuan.Add(new MEListItem("锚栓钢号", types));

            // AddT returns the item with its type, so the handler and DataReader can be attached
            // to it directly.
            var itemMaoshuanType = itemSetMaoshuan.AddT<MEListItem>(new MEListItem("锚栓类型", anchorTypes));

            // A change of anchor type re-runs ListItemValueChanged, which swaps the picture and
            // enables or disables the plate items.
            itemMaoshuanType.ValueChanged += ListItemValueChanged;
            itemMaoshuanType.ExtendInfo.DataReader = new MaoshuanTypeDataReader(this.multiEditor1, this.wrapper);
            // Fixed list of diameters, with 24 selected by default.
            itemSetMaoshuan.Add(new MEListNumberItem("锚栓直径d", new double[] { 16, 18, 20, 22, 24, 27, 30, 33, 36, 39, 42, 45, 48, 52, 56, 60, 64, 68, 72, 76, 80, 85, 90, 95, 100 }, 24d));
            itemSetMaoshuan.Add(new MENumberItem("锚固长度la", 600));
            itemSetMaoshuan.Add(new MENumberItem("露出长度a", 70));
            // Edge-distance items depend on the type. JiaoJie T1 gets a single e of 70, JiaoJie T2
            // and T3 get e1 of 115 and e2 of 70, and GangJie gets none.
            switch (this.ZJType)
            {
                case ZJTypes.JiaoJie:
                    switch (this.ZJTypeDetail)
                    {
                        case ZJTypeDetails.T1:
                            {
                                itemSetMaoshuan.Add(new MENumberItem("锚栓边距e", 70));
                                break;
                            }
                        case ZJTypeDetails.T2:
                            {
                                itemSetMaoshuan.Add(new MENumberItem("锚栓边距e1", 115));
                                itemSetMaoshuan.Add(new MENumberItem("锚栓边距e2", 70));
                                break;
                            }
                        case ZJTypeDetails.T3:
                            {
                                itemSetMaoshuan.Add(new MENumberItem("锚栓边距e1", 115));
                                itemSetMaoshuan.Add(new MENumberItem("锚栓边距e2", 70));
                                break;
                            }
                    }
                    break;
            }

            // The plate side g and plate thickness t0 start disabled. ListItemValueChanged enables
            // them only for "Ⅲ型".
            var itemG = itemSetMaoshuan.Add(new MENumberItem("锚板边长g", 140));
            itemG.Enabled = false;

            var itemT0 = itemSetMaoshuan.Add(new MENumberItem("锚板厚度t0", 20));
            itemT0.Enabled = false;

            itemSetBandian.Add(new MENumberItem("底板长度L", 350));
            itemSetBandian.Add(new MENumberItem("底板宽度B", 300));
            itemSetBandian.Add(new MENumberItem("底板厚度t1", 20));
            // Only JiaoJie T1 and T2 get the opening width k. JiaoJie T3 and every GangJie detail
            // get none.
            switch (this.ZJType)
            {
                case ZJTypes.JiaoJie:
                    switch (this.ZJTypeDetail)
                    {
                        case ZJTypeDetails.T1:
                            {
                                itemSetBandian.Add(new MENumberItem("开口宽度k", 60));
                                break;
                            }
                        case ZJTypeDetails.T2:
                            {
                                itemSetBandian.Add(new MENumberItem("开口宽度k", 60));
                                break;
                            }
                    }
                    break;
            }
            itemSetBandian.Add(new MENumberItem("转角", 90));

            // The DataReader reports the selected level's id. The ValueChanged handler also
            // switches the document view to the picked level each time the choice changes.
            var itemSetupLevel = itemSetBandian.Add(new MEListItem("放置标高", levelInfos.LevelDisplays));
            itemSetupLevel.ExtendInfo.DataReader = new LevelElevationDataReader();
            itemSetupLevel.ValueChanged += (s, e) =>
            {
                var levelDisplay = itemSetupLevel.Value as ZENTANOR.RevitBaseDll.Extends.LevelDisplay;
                if (levelDisplay != null)
                {
                    this.wrapper.Doc.SetView(levelDisplay.Level);
                }
            };


            itemSetBandian.Add(new MENumberItem("垫板边长c", 100));
            itemSetBandian.Add(new MENumberItem("垫板厚度t2", 20));
            // The embedded newline splits this label over two lines.
            itemSetBandian.Add(new MENumberItem("垫板孔径与\n锚栓直径差值", 2));
            // Only JiaoJie T3 replaces tabPageNames with the five-name list and fills the
            // stiffener set. Every other pair leaves that set empty, so its tab is skipped.
            switch (this.ZJType)
            {
                case ZJTypes.JiaoJie:
                    switch (this.ZJTypeDetail)
                    {
                        case ZJTypeDetails.T1:
                        case ZJTypeDetails.T2:
                            break;

                        case ZJTypeDetails.T3:
                            tabPageNames = new string[] { "柱截面参数", "锚栓参数", "底板、垫板参数", "加劲肋参数", "抗剪键参数" };
                            itemSetJiajinlei.Add(new MENumberItem("加劲肋高度h0", 200));
                            itemSetJiajinlei.Add(new MENumberItem("加劲肋宽度bj", 100));
                            itemSetJiajinlei.Add(new MENumberItem("加劲肋厚度tj", 10));
                            break;
                    }
                    break;
            }


            // Checked by default, so a _Y category and enabled shear-key items are the starting
            // state. IsParameter is false, and ZJCategory reads the checkbox value directly.
            // CheckItemValueChanged toggles the three items below.
            var kongjianjianItem = itemSetKongjianjian.AddT<MECheckItem>(new MECheckItem("设置抗剪键", true));
            kongjianjianItem.ValueChanged += this.CheckItemValueChanged;
            kongjianjianItem.IsParameter = false;
            // Offers a single option. Its reader returns the symbol id and applies the parameters
            // held in the "截面参数" item's Tag.
            var kongjianjianJiemianItem = itemSetKongjianjian.Add(new MEListItem("截面形式", new object[] { "热轧普通槽钢" }));

            kongjianjianJiemianItem.ExtendInfo.DataReader = new JieMianTypeDataReader(this.multiEditor1, this.wrapper);

            
            itemSetKongjianjian.Add(new MENumberItem("抗剪键长度", 150));

            // The button of this item opens the steel dialog in TextSelect_ButtonClick, which
            // fills the item's Text and Tag.
            var kongjianjianCanshuItem = itemSetKongjianjian.AddT<METextSelectItem>(new METextSelectItem("截面参数"));
            kongjianjianCanshuItem.ButtonClick += this.TextSelect_ButtonClick;


            // Sets are added in a fixed order that must match the order of tabPageNames.
            if (itemSetZhujiao.Count > 0)
            {
                itemSetList.Add(itemSetZhujiao.ToArray());
            }

            if (itemSetMaoshuan.Count > 0)
            {
                itemSetList.Add(itemSetMaoshuan.ToArray());
            }

            if (itemSetBandian.Count > 0)
            {
                itemSetList.Add(itemSetBandian.ToArray());
            }

            if (itemSetJiajinlei.Count > 0)
            {
                itemSetList.Add(itemSetJiajinlei.ToArray());
            }

            if (itemSetKongjianjian.Count > 0)
            {
                itemSetList.Add(itemSetKongjianjian.ToArray());
            }

            // Each array in itemSetList is paired with the name at the same index.
            this.multiEditor1.LoadGroupEditorItems(itemSetList, tabPageNames);

            // Called once with null arguments, so the first picture and the g/t0 enabled state
            // match the default anchor type. The handler ignores its arguments.
            this.ListItemValueChanged(null, null);
        }

        /// <summary>
        /// Opens StandrdSteelDatailForm for "热轧普通槽钢". On OK, it writes the chosen model's key/value
        /// pairs into the item's text and keeps the dictionary in Tag. Cancel leaves both
        /// unchanged.
        /// </summary>
        private void TextSelect_ButtonClick(object sender, EventArgs e)
        {
            StandrdSteelDatailForm standardSteelDetailForm = new StandrdSteelDatailForm(StandardSteelType.STeel, null);
            standardSteelDetailForm.SteelTypeName = "热轧普通槽钢";
            if (standardSteelDetailForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                METextSelectItem txtItem = sender as METextSelectItem;
                Dictionary<string, object> type = standardSteelDetailForm.modelType;
                //将所有参数构成一个字符串，然后在EditorControl的TextBox中显示。
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, object> kvp in type)
                {
                    // Adds a separator before every pair except the first. For example, the pairs
                    // A→1 and B→2 give "A = 1, B = 2".
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(kvp.Key + " = " + kvp.Value.ToString());
                }
                txtItem.Text = sb.ToString();
                //将所有参数保存起来，用来后续赋值到槽钢族上。
                txtItem.Tag = type;

            }
        }

        private void ListItemValueChanged(object sender, EventArgs e)
        {
            // Looks up the anchor-type item by its label and reads its current text.
            var editorItem = this.multiEditor1.GetEditorItem("锚栓类型");


            string v = editorItem.Value.ToString();

            var editorItemA = this.multiEditor1.GetEditorItem("锚板边长g");
            var editorItemB = this.multiEditor1.GetEditorItem("锚板厚度t0");

            // Items are found by label, so both must be present before their enabled state is set.
            // Only "Ⅲ型" enables them.
            if (editorItemA != null && editorItemB != null)
            {
                editorItemA.Enabled = v == "Ⅲ型";
                editorItemB.Enabled = v == "Ⅲ型";
            }

            // The picture is chosen by three values: type letter (J or G), detail number, and
            // anchor type suffix 1 to 3. For example, GangJie T2 with "Ⅱ型" shows ZJRes.G2_2. Pairs
            // with no case, such as GangJie T3, leave the current image unchanged.
            switch (v)
            {
                case "Ⅰ型":
                    switch (this.ZJType)
                    {
                        case ZJTypes.JiaoJie:
                            switch (this.ZJTypeDetail)
                            {
                                case ZJTypeDetails.T1:
                                    this.picMainParams.Image = ZJRes.J1_1;
                                    break;
                                case ZJTypeDetails.T2:
                                    this.picMainParams.Image = ZJRes.J2_1;
                                    break;
                                case ZJTypeDetails.T3:
                                    this.picMainParams.Image = ZJRes.J3_1;
                                    break;
                            }
                            break;
                        case ZJTypes.GangJie:
                            switch (this.ZJTypeDetail)
                            {
                                case ZJTypeDetails.T1:
                                    this.picMainParams.Image = ZJRes.G1_1;
                                    break;
                                case ZJTypeDetails.T2:
                                    this.picMainParams.Image = ZJRes.G2_1;
                                    break;
                            }
                            break;
                    }
                    break;
                case "Ⅱ型":
                    switch (this.ZJType)
                    {
                        case ZJTypes.JiaoJie:
                            switch (this.ZJTypeDetail)
                            {
                                case ZJTypeDetails.T1:
                                    this.picMainParams.Image = ZJRes.J1_2;
                                    break;
                                case ZJTypeDetails.T2:
                                    this.picMainParams.Image = ZJRes.J2_2;
                                    break;
                                case ZJTypeDetails.T3:
                                    this.picMainParams.Image = ZJRes.J3_2;
                                    break;
                            }
                            break;
                        case ZJTypes.GangJie:
                            switch (this.ZJTypeDetail)
                            {
                                case ZJTypeDetails.T1:
                                    this.picMainParams.Image = ZJRes.G1_2;
                                    break;
                                case ZJTypeDetails.T2:
                                    this.picMainParams.Image = ZJRes.G2_2;
                                    break;
                            }
                            break;
                    }
                    break;
                case "Ⅲ型":
                    switch (this.ZJType)
                    {
                        case ZJTypes.JiaoJie:
                            switch (this.ZJTypeDetail)
                            {
                                case ZJTypeDetails.T1:
                                    this.picMainParams.Image = ZJRes.J1_3;
                                    break;
                                case ZJTypeDetails.T2:
                                    this.picMainParams.Image = ZJRes.J2_3;
                                    break;
                                case ZJTypeDetails.T3:
                                    this.picMainParams.Image = ZJRes.J3_3;
                                    break;
                            }
                            break;
                        case ZJTypes.GangJie:
                            switch (this.ZJTypeDetail)
                            {
                                case ZJTypeDetails.T1:
                                    this.picMainParams.Image = ZJRes.G1_3;
                                    break;
                                case ZJTypeDetails.T2:
                                    this.picMainParams.Image = ZJRes.G2_3;
                                    break;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Enables "截面形式", "抗剪键长度" and "截面参数" exactly when the "设置抗剪键" checkbox is true, and
        /// disables them when it is false.
        /// </summary>
        private void CheckItemValueChanged(object sender, EventArgs e)
        {
            MultiEditorItem jiemian = this.multiEditor1.GetEditorItem("截面形式");
            MultiEditorItem length = this.multiEditor1.GetEditorItem("抗剪键长度");
            MultiEditorItem canshu = this.multiEditor1.GetEditorItem("截面参数");

            MECheckItem isShengCheckItem = this.multiEditor1.GetEditorItem("设置抗剪键") as MECheckItem;
            // The checkbox value is unboxed straight to bool.
            if ((bool)isShengCheckItem.Value)
            {
                jiemian.Enabled = true;
                length.Enabled = true;
                canshu.Enabled = true;
            }
            else
            {
                jiemian.Enabled = false;
                length.Enabled = false;
                canshu.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds every editor item from scratch and then calls RaiseValueChanged, so anything
        /// listening sees the new set.
        /// </summary>
        private void drpNTCategorys_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadEditorItems();

            this.RaiseValueChanged();
        }

        /// <summary>
        /// Closes with OK only after ValidateParams passes, which happens on every click because it
        /// always returns true.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!this.ValidateParams())
            {
                return;
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Sets Cancel before closing, so code that reads DialogResult can tell this close apart
        /// from OK.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }
}
