/*
 * Runs a Revit door or window setup dialog. It fills the host-type list from the family database,
 * shows previews of the chosen class's families, and turns the selected family type's visible
 * parameters into up to five label/combo pairs. Placement code reads those pairs back through the
 * interface properties: type name (saved to the database on demand), width, height, sill height,
 * side values and a NamedParamSet. A mark code is rebuilt on almost every edit, from width and
 * height or from a fixed prefix plus a counter. Opening angle and visibility flags come from plan
 * configuration keyed by the standard door or window kind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.WindowDoor.Service;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.WindowDoor.Create;
using ZENTANOR.DotNetDll;
namespace ZENTANOR.WindowDoor.Forms
{
    public partial class MCSetupNew : HostSetup, IHostEleSetup, IHostEleConfig
    {
        /// <summary>
        /// Fixed at construction. Every door/window branch in the form reads it: captions,
        /// sill-height presets, config names, code prefixes and which enum DoorType or WindowType
        /// can return.
        /// </summary>
        private TelementTypes _hostTelementType;
        /// <summary>
        /// Guards saving the previous preview's detail values in
        /// tableLayoutImages_SelectImageChanged; the save runs only when this is true.
        /// </summary>
        private bool isAreadyLoadControls;

        #region 构造函数
        /// <summary>
        /// The order matters: controls must exist before ConfigData rewrites their captions, and
        /// AutoConfigForm (base class) runs only after the captions match the element type.
        /// </summary>
        public MCSetupNew(TelementTypes _hostTelementType)
        {
            this._hostTelementType = _hostTelementType;
            this.InitializeComponent();
            this.ConfigData();
            this.AutoConfigForm();
        }
        /// <summary>
        /// Swaps the window captions set by the designer for door captions when needed, then
        /// registers this instance as the shared default in HostSetupCache.
        /// </summary>
        private void ConfigData()
        {
            if (this._hostTelementType == TelementTypes.Door)
            {
                this.Text = "门设置";
                this.lblType.Text = "门类型";
                this.lblSillHeights.Text = "门槛高度";
            }
            else
            {
                this.Text = "窗设置";
                this.lblType.Text = "窗类型";
                this.lblSillHeights.Text = "窗台高度";
            }
            // Any later reader of HostSetupCache.Default gets the most recently constructed setup
            // form, whether it is a door or a window form.
            HostSetupCache.Default = this;
        }
        #endregion

        #region 初始化界面架构
        /// <summary>
        /// The key under which the base class stores this form's settings. Door and window forms
        /// therefore keep separate settings, and any value other than Door falls through to the
        /// window key.
        /// </summary>
        public override string ConfigName
        {
            get
            {
                switch (this._hostTelementType)
                {
                    case TelementTypes.Door:
                        return "tsradoor";
                    case TelementTypes.Window:
                    default:
                        return "tsrawindow";
                }
            }
        }
        /// <summary>
        /// Rebuilds the dialog's lists and then derives the code text. It is also called again from
        /// btnFamilyDb_Click after the family library changes, so every list is cleared before it
        /// is refilled.
        /// </summary>
        protected override void InitData()
        {
            base.InitData();
            switch (this._hostTelementType)
            {
                case TelementTypes.Door:
                    {
                        // Door sill presets run from 0 to 600 in steps of 100. Each item uses the
                        // same number as key and display value, which SillHeight later reads back
                        // through the item key.
                        int[] SillHeight = new int[]
                        {
                            000,
                            100,
                            200,
                            300,
                            400,
                            500,
                            600
                        };

                        // Clearing first keeps repeated InitData calls from stacking duplicate
                        // presets.
                        this.drpSillHeights.Items.Clear();
                        foreach (var width in SillHeight)
                        {
                            this.drpSillHeights.Items.Add(ComboBoxExtend.CreateKeyValueItem(width, width));
                        }
                    }
                    // Loading the host types selects an entry, which in turn fills the preview
                    // images through drpHostTypes_SelectedIndexChanged.
                    this.LoadDoorTypes();
                    break;
                case TelementTypes.Window:
                    {
                        // Window sill presets are 900 to 1500 in steps of 100, plus 2000.
                        int[] SillHeight = new int[]
                        {
                            900,
                            1000,
                            1100,
                            1200,
                            1300,
                            1400,
                            1500,
                            2000
                        };

                        this.drpSillHeights.Items.Clear();
                        foreach (var width in SillHeight)
                        {
                            this.drpSillHeights.Items.Add(ComboBoxExtend.CreateKeyValueItem(width, width));
                        }
                    }
                    this.LoadWindowTypes();
                    break;
            }

            // Called only after both the sill list and the host-type list are filled.
            base.LoadFormData();
            // Setting -1 before 0 makes the second assignment a real index change, even when the
            // control already sat at index 0. The sill box therefore always starts at the first
            // preset, here or after LoadFormData.
            drpSillHeights.SelectedIndex = -1;
            drpSillHeights.SelectedIndex = 0;

            // The split-count box is disabled in the designer. If restored state left "split wall"
            // checked, the count must be re-enabled, because SplitCount returns 0 while the box is
            // disabled.
            if (chkSplitWall.Checked)
            {
                txtSplitCount.Enabled = true;
            }
            // A restored prefix can belong to the other element type, for example a door prefix
            // restored into a window form. These two checks swap only the plain default prefixes
            // "M" and "C".
            if (this.txtQueueFixText.Text.Trim() == "M" && this._hostTelementType == TelementTypes.Window)
            {
                this.txtQueueFixText.Text = "C";
            }
            if (this.txtQueueFixText.Text.Trim() == "C" && this._hostTelementType == TelementTypes.Door)
            {
                this.txtQueueFixText.Text = "M";
            }
            // The designer makes this box read-only; checkCode_Changed then sets ReadOnly from the
            // mode radio buttons.
            txtBHText.ReadOnly = false;
            // Recomputes the mark text from the now-loaded sizes before ExecuteCommand runs.
            this.checkCode_Changed(null, null);
            this.ExecuteCommand();

        }
        #endregion


        #region 装载门窗类型
        /// <summary>
        /// Fills drpHostTypes with the visible child classes of the door group. Each item's Tag is
        /// read back as a DbClass in drpHostTypes_SelectedIndexChanged, DoorType and
        /// btnFamilyDb_Click.
        /// </summary>
        private void LoadDoorTypes()
        {
            TFamilyDataBase familyDb = new TFamilyDataBase();
            var doorClass = familyDb.GetDbClass(DbClassGroups.Door);

            ComboBoxExtend.LoadItems(drpHostTypes, doorClass.AllVisiableChilds.ToArray());
        }
        /// <summary>
        /// Window counterpart of LoadDoorTypes, reading the window class group instead.
        /// </summary>
        private void LoadWindowTypes()
        {
            TFamilyDataBase familyDb = new TFamilyDataBase();
            var windowClass = familyDb.GetDbClass(DbClassGroups.Window);

            ComboBoxExtend.LoadItems(drpHostTypes, windowClass.AllVisiableChilds.ToArray());
        }

        /// <summary>
        /// A change of host class resets the sill height to the first preset and replaces the
        /// preview images. A non-KeyValueEntity selection, or none at all, is ignored.
        /// </summary>
        private void drpHostTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            var kvItem = drpHostTypes.SelectedItem as KeyValueEntity;
            if (kvItem != null)
            {
                var dbClass = kvItem.Tag as DbClass;
                drpSillHeights.SelectedIndex = 0;
                this.LoadHostPreviews(dbClass);
            }
        }
        /// <summary>
        /// Builds one small 2D image per family of the class. The family name is the key and the
        /// DbFamily is stored in the image Tag, which CurrentDbFamily and
        /// tableLayoutImages_SelectImageChanged read back.
        /// </summary>
        private void LoadHostPreviews(DbClass dbClass)
        {
            var familys = dbClass.Familys;
            Dictionary<string, Image> avalibleImages = new Dictionary<string, Image>();

            Image image;
            foreach (var target in familys)
            {
                // The image is assumed non-null, since its Tag is set directly.
                image = target.GetImage2dSmDefault();
                image.Tag = target;
                // Dictionary.Add throws on a repeated key, so two families in one class with the
                // same FamilyName would stop the previews from loading.
                avalibleImages.Add(target.FamilyName, image);
            }

            // Replaces whatever previews were shown before. The column count, cell size and flag
            // are passed straight to the image table.
            this.tableLayoutImages.LoadImages(avalibleImages, 3, new Size(108, 108), true);
        }
        /// <summary>
        /// Runs whenever the user picks a different preview. Values for the old preview are saved
        /// under its detail name before the new family's types and stored values are loaded.
        /// </summary>
        private void tableLayoutImages_SelectImageChanged(object sender, SelectedImageEventArgs e)
        {
            // A null or empty old key means no preview was selected before this one, so there is
            // nothing to save.
            if (isAreadyLoadControls && e.OldKey != null && e.OldKey.Length > 0)
            {
                // Uses CurrentConfigDetailNameOld, built from SelectedKeyOld, so the values are
                // stored under the preview being left rather than the new one.
                this.SaveFormDataDetails(this.CurrentConfigDetailNameOld,
                    this.drpSillHeights, this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5, this.txtBHText);
            }
            // Loads the new family's types first. This sets which label/combo pairs are visible
            // before LoadFormDataDetails writes saved values into them.
            this.LoadFamilyTypes(e.Image.Tag as DbFamily);
            this.LoadFormDataDetails(this.CurrentConfigDetailName,
                    this.drpSillHeights, this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5, this.txtBHText);
        }
        /// <summary>
        /// Makes the sill box visible, since SillHeight returns null while it is hidden. It then
        /// fills the type list and shows the first type's parameters, or those of a placeholder
        /// type with an empty name when the family has none.
        /// </summary>
        private void LoadFamilyTypes(DbFamily dbFamily)
        {
            this.drpSillHeights.Visible = true;
            var dbTypes = dbFamily.Types;
            // The reload and the first selection are wrapped in BeginLoad/EndLoad. The details are
            // then loaded explicitly below instead of through drpFamilyTypes_SelectedIndexChanged.
            this.drpFamilyTypes.BeginLoad();
            this.drpFamilyTypes.Items.Clear();
            this.drpFamilyTypes.Items.AddRange(dbTypes.ToArray());
            if (this.drpFamilyTypes.Items.Count > 0)
            {
                this.drpFamilyTypes.SelectedIndex = 0;
            }
            this.drpFamilyTypes.EndLoad();
            DbFamilyType defaultType =
                dbTypes.Count > 0 ? dbTypes[0] : new DbFamilyType(dbFamily, "");

            this.LoadFamilyTypeDetails(defaultType);
        }

        /// <summary>
        /// Shows the parameters of the type the user picked. A selection that is not a DbFamilyType
        /// becomes null and is ignored by LoadFamilyTypeDetails.
        /// </summary>
        private void drpFamilyTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            var dbType = (sender as NumericComBox).SelectedItem as DbFamilyType;

            this.LoadFamilyTypeDetails(dbType);
        }

        /// <summary>
        /// Maps the type's shown parameters, in order, onto the five label/combo slots. Each used
        /// label's Tag becomes the parameter definition, which CurTypeName and Parameters depend
        /// on. Slots left over are hidden and their tags cleared.
        /// </summary>
        private void LoadFamilyTypeDetails(DbFamilyType dbType)
        {
            if (dbType == null)
            {
                return;
            }

            // Counts the slots used so far. It is also where the hiding loop below starts.
            int index = 0;
            Label[] labels = new Label[] { this.lblExtend1, this.lblExtend2, this.lblExtend3, this.lblExtend4, this.lblExtend5 };
            NumericComBox[] dropDownBoxs = new NumericComBox[] { this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5 };

            List<string> filterParams = new List<string>();
            filterParams.Add("防火等级");
            filterParams.Add("开启角度");
            filterParams.Add("门编号");
            filterParams.Add("窗编号");
            filterParams.Add("KJ01");
            filterParams.Add("KJ02");
            filterParams.Add("KJ03");
            filterParams.Add("三线可见性");
            filterParams.Add("四线可见性");

            // Only parameters whose definition has IsShow take a slot. With seven shown
            // parameters, the first five fill slots 1 to 5 and the last two are dropped.
            foreach (var item in dbType.TypeParameters)
            {
                if (item.Definition.IsShow)
                {
                    if (index >= labels.Length)
                    {
                        break;
                    }

                    Label lbl = labels[index];
                    NumericComBox cmb = dropDownBoxs[index];

                    // Shows both controls of the slot. They may have been hidden by an earlier
                    // type that had fewer parameters.
                    lbl.Visible = true;
                    cmb.Visible = true;

                    lbl.Tag = item.Definition;
                    lbl.Text = item.Definition.DisplayName;

                    // When the definition lists allowed values, they become the dropdown items,
                    // and the box ends with bounds 1 to 999999. Without a list, the previous items
                    // and bounds stay.
                    if (item.Definition.RangValue != null && item.Definition.RangValue.Length > 0)
                    {
                        ComboBoxExtend.LoadItems(cmb, item.Definition.RangValue.ToArray());
                        var first = item.Definition.RangValue[0];
                        var last = item.Definition.RangValue[item.Definition.RangValue.Length - 1];
                        double dMin, dMax;
                        if (double.TryParse(first, out dMin) && double.TryParse(last, out dMax))
                        {
                            cmb.MinValue = dMin;
                            cmb.MaxValue = dMax;
                        }

                        cmb.MinValue = 1;
                        cmb.MaxValue = 999999;
                    }
                    // With no stored value, the first list item is selected if there is one.
                    // Otherwise the box keeps its text, which is "600" from the designer on first
                    // use.
                    if (string.IsNullOrEmpty(item.StorageValueString))
                    {
                        if (cmb.Items.Count > 0)
                        {
                            cmb.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        cmb.Text = item.StorageValueString2;
                    }
                    // Only the parameter with this display name is restricted to list entries. The
                    // same name is what FangHuoLevel and the fire-door codes in
                    // GetCurrentCacheCode rely on. All others accept typed values.
                    if (item.Definition.DisplayName == "防火等级")
                    {
                        cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    else
                    {
                        cmb.DropDownStyle = ComboBoxStyle.DropDown;

                    }

                    index++;
                }
            }
            // Slot visibility is the signal that other members check, for example B returning null
            // and H falling back to B. Hiding and untagging the unused slots keeps stale
            // parameters from an earlier type out of names and parameter sets.
            for (int i = index; i < labels.Length; i++)
            {
                labels[i].Visible = false;
                dropDownBoxs[i].Visible = false;
                labels[i].Tag = null;
                dropDownBoxs[i].Tag = null;
            }
        }
        #endregion


        #region 配置属性

        /// <summary>
        /// The family behind the selected preview, read from the image Tag set in LoadHostPreviews.
        /// A preview must be selected, because the selected item is unwrapped without a check.
        /// </summary>
        public DbFamily CurrentDbFamily
        {
            get
            {
                var selectedImage = this.tableLayoutImages.SelectedItem;
                return selectedImage.Value.Value.Tag as DbFamily;
            }
        }

        public TelementTypes HostTelementType
        {
            get { return _hostTelementType; }
        }

        /// <summary>
        /// Free placement wins if both buttons were checked. If neither is, it is still the
        /// fallback.
        /// </summary>
        public HostCreateTypes CreateType
        {
            get
            {
                if (this.chkFreeLayer.Checked)
                {
                    return HostCreateTypes.FreeLayer;
                }
                else if (this.chkSplitWall.Checked)
                {
                    return HostCreateTypes.SplitWall;
                }
                return HostCreateTypes.FreeLayer;
            }

        }

        /// <summary>
        /// Returns 0 whenever the count box is disabled, which happens whenever free placement is
        /// chosen. When split wall is chosen, the value is at least 1, which is the box's minimum.
        /// </summary>
        public int SplitCount
        {
            get
            {
                if (txtSplitCount.Enabled)
                {
                    return (int)txtSplitCount.Value;
                }
                return 0;
            }
        }

        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }


        /// <summary>
        /// Turns a class name into a standard kind by exact string match. Door and window names
        /// share one switch, and callers cast the integer to the enum they need. Any other name,
        /// including a renamed class, gives -1.
        /// </summary>
        private int GetStandardDoorWindowType(DbClass dbClass)
        {
            switch (dbClass.ClassName)
            {
                case "单扇平开门":
                    return (int)StandardDoorTypes.MPingKaiS;
                case "双扇平开门":
                    return (int)StandardDoorTypes.MPingKaiD;
                case "单扇推拉门":
                    return (int)StandardDoorTypes.MTuiLaS;
                case "双扇推拉门":
                    return (int)StandardDoorTypes.MTuiLaD;
                case "门连窗":
                    return (int)StandardDoorTypes.MLianChuang;
                case "单扇防火门":
                    return (int)StandardDoorTypes.MFangHuoS;
                case "双扇防火门":
                    return (int)StandardDoorTypes.MFangHuoD;
                case "卷帘门":
                    return (int)StandardDoorTypes.MJuanLian;
                case "人防门":
                    return (int)StandardDoorTypes.MRenFang;
                case "提升门":
                    return (int)StandardDoorTypes.MTiSheng;
                case "折叠门":
                    return (int)StandardDoorTypes.MZheDie;
                case "子母门":
                    return (int)StandardDoorTypes.MZiMu;





                case "固定窗":
                    return (int)StandardWindowTypes.GuDing;
                case "单扇平开窗":
                    return (int)StandardWindowTypes.PingKaiS;
                case "双扇平开窗":
                    return (int)StandardWindowTypes.PingKaiD;
                case "单扇立转窗":
                    return (int)StandardWindowTypes.LiZhuanS;
                case "双扇立转窗":
                    return (int)StandardWindowTypes.LiZhuanD;
                case "单扇推拉窗":
                    return (int)StandardWindowTypes.TuiLaS;
                case "双扇推拉窗":
                    return (int)StandardWindowTypes.TuiLaD;
                case "普通百叶窗":
                    return (int)StandardWindowTypes.BaiYePuTong;
                case "凸窗":
                    return (int)StandardWindowTypes.TuChuang;


                default:
                    return -1;

            }
        }

        /// <summary>
        /// Returns -1 cast to the enum in a window form, when no host type is selected, or when the
        /// class name is unmapped. GetCurrentCacheCode and GetOpenAngleAndVisableOption then fall
        /// to their default branches.
        /// </summary>
        public StandardDoorTypes DoorType
        {
            get
            {
                if (this._hostTelementType != TelementTypes.Door)
                {
                    return (StandardDoorTypes)(-1);
                }
                var kvItem = drpHostTypes.SelectedItem as KeyValueEntity;
                if (kvItem != null)
                {
                    var dbClass = kvItem.Tag as DbClass;
                    return (StandardDoorTypes)this.GetStandardDoorWindowType(dbClass);

                }
                return (StandardDoorTypes)(-1);
            }
        }

        /// <summary>
        /// 获取当前类型名称。
        /// 如果类型不存在则自动添加，并在规格型号中选中该类型
        /// </summary>
        public string CurTypeName
        {
            // Builds the type name from the visible slot texts. It then asks the family database
            // to save a type with that name and those parameter values, and selects the resulting
            // type in drpFamilyTypes. This getter changes the database and the form each time it
            // is read.
            get
            {
                #region 查找或者添加类型
                Label[] labels = new Label[] { this.lblExtend1, this.lblExtend2, this.lblExtend3, this.lblExtend4, this.lblExtend5 };
                NumericComBox[] dropDownBoxs = new NumericComBox[] { this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5 };
                StringBuilder sb = new StringBuilder();

                Dictionary<string, ParamValuePair> dicParams = new Dictionary<string, ParamValuePair>();
                DbFamily oFamily = null;
                DbFamilyParamDef dbPT;
                ParamValuePair pvp;
                for (int i = 0; i < labels.Length; i++)
                {

                    // Label visibility marks a used slot. For values 1500 and 1800 the name
                    // becomes "1500 x 1800", and with no visible slot it is an empty string.
                    if (labels[i].Visible)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(" x " + dropDownBoxs[i].Text.Trim());
                        }
                        else
                        {
                            sb.Append(dropDownBoxs[i].Text.Trim());
                        }
                        // Every visible label was tagged with its definition by
                        // LoadFamilyTypeDetails, and the family is taken from the first one.
                        dbPT = labels[i].Tag as DbFamilyParamDef;


                        if (oFamily == null)
                        {
                            oFamily = dbPT.FamilyInfo;
                        }
                        // Stores the value converted with ConvertToAPI together with the raw text.
                        // It is keyed by the label's display name, so two visible slots with the
                        // same display name would make Add throw.
                        pvp = new ParamValuePair(dbPT.ConvertToAPI(dropDownBoxs[i].Text),
                            dropDownBoxs[i].Text);
                        dicParams.Add(labels[i].Text, pvp);

                    }
                }
                // With no visible slot, the family comes from the selected preview instead.
                if (oFamily == null)
                {
                    oFamily = this.CurrentDbFamily;
                }

                var _helper = new TFamilyDataBase();
                string strTypeName = sb.ToString();
                DbFamilyType oFamilyType = _helper.SaveType(oFamily, strTypeName, dicParams);

                // On failure the user is told, and callers get an empty string rather than an
                // exception.
                if (oFamilyType == null)
                {
                    MessageShow.Show("类型 " + strTypeName + " 自动添加失败");
                    return string.Empty;
                }
                drpFamilyTypes.BeginLoad();

                // A newly created type is appended so it can be selected. An existing one is
                // selected where it already is.
                if (!drpFamilyTypes.Items.Contains(oFamilyType))
                {
                    drpFamilyTypes.Items.Add(oFamilyType);
                }
                drpFamilyTypes.SelectedItem = oFamilyType;

                drpFamilyTypes.EndLoad();

                return strTypeName;

                #endregion

            }
        }

        /// <summary>
        /// Window counterpart of DoorType: -1 in a door form, when no host type is selected, or
        /// when the class name is unmapped.
        /// </summary>
        public StandardWindowTypes WindowType
        {
            get
            {
                if (this._hostTelementType != TelementTypes.Window)
                {
                    return (StandardWindowTypes)(-1);
                }
                var kvItem = drpHostTypes.SelectedItem as KeyValueEntity;
                if (kvItem != null)
                {
                    var dbClass = kvItem.Tag as DbClass;
                    return (StandardWindowTypes)this.GetStandardDoorWindowType(dbClass);

                }
                return (StandardWindowTypes)(-1);
            }
        }

        /// <summary>
        /// The key of the preview selected before the current one. It is part of
        /// CurrentConfigDetailNameOld.
        /// </summary>
        public string DetailNameOld
        {
            get
            {
                return this.tableLayoutImages.SelectedKeyOld;
            }
        }

        /// <summary>
        /// The current preview key, used in CurrentConfigDetailName.
        /// </summary>
        public string DetailName
        {
            get
            {
                return this.tableLayoutImages.SelectedKey;
            }
        }
        /// <summary>
        ///宽度 
        /// </summary>
        public double? B
        {
            // Null when slot 1 is hidden, meaning the type has no shown parameters. Otherwise it
            // is the numeric value, or 1200 when the text does not give one.
            get
            {
                if (!this.drpListExtend1.Visible)
                {
                    return null;
                }
                if (drpListExtend1.Value.HasValue)
                {
                    return drpListExtend1.Value.Value;
                }
                return 1200;
            }
        }
        /// <summary>
        ///高度
        /// </summary>
        public double? H
        {
            // Falls back to B when slot 2 is hidden, so a type with a single shown parameter is
            // treated as square. Whenever B has a value, H has one too, which checkCode_Changed
            // relies on.
            get
            {
                if (!this.drpListExtend2.Visible)
                {
                    return B;
                }
                if (drpListExtend2.Value.HasValue)
                {
                    return drpListExtend2.Value.Value;
                }
                return 1200;
            }
        }
        /// <summary>
        /// 窗台高度或者门槛高度
        /// </summary>
        public double? SillHeight
        {
            // Null while the sill box is hidden; LoadFamilyTypes makes it visible. Typed text is
            // tried first, then the selected preset's key, then a fixed 500.
            get
            {
                if (!this.drpSillHeights.Visible)
                {
                    return null;
                }
                string strH = this.drpSillHeights.Text.Trim();
                double dH;
                // Typed text wins even when it differs from the selected preset, so a typed "950"
                // returns 950.
                if (double.TryParse(strH, out dH))
                {
                    return dH;
                }

                var kvItem = this.drpSillHeights.SelectedItem as KeyValueEntity;
                if (kvItem != null)
                {
                    return Convert.ToInt32(kvItem.Key);
                }
                return 500;

            }
        }
        /// <summary>
        /// Value of slot 3, or 500 when its text does not give a number. It is null when the slot
        /// is hidden.
        /// </summary>
        public double? SideA
        {
            get
            {
                if (!this.drpListExtend3.Visible)
                {
                    return null;
                }
                if (this.drpListExtend3.Value.HasValue)
                {
                    return this.drpListExtend3.Value.Value;
                }
                return 500;
            }
        }
        /// <summary>
        /// Value of slot 4, with the same rules as SideA.
        /// </summary>
        public double? SideB
        {
            get
            {
                if (!this.drpListExtend4.Visible)
                {
                    return null;
                }

                if (this.drpListExtend4.Value.HasValue)
                {
                    return this.drpListExtend4.Value.Value;
                }
                return 500;
            }
        }


        /// <summary>
        /// The mark text for the element. In width/height mode an empty box is recomputed once
        /// before returning. In counter mode it is prefix plus counter, so "C" and 3 give "C3".
        /// </summary>
        public string Lable
        {
            get
            {
                if (chkBH.Checked)
                {
                    string lable = txtBHText.Text.Trim();
                    if (lable.Length <= 0)
                    {
                        checkCode_Changed(null, null);
                        lable = txtBHText.Text.Trim();
                    }
                    return lable;
                }
                else
                {
                    // The counter box has a minimum of 1, so the numeric part starts at 1.
                    return txtQueueFixText.Text.Trim() + (int)txtQueueValue.Value;
                }
            }
        }

        public bool IsShowLable
        {
            get { return this.chkShow.Checked; }
        }
        /// <summary>
        /// Collects every value placement writes onto the element. It returns null once the form is
        /// disposed.
        /// </summary>
        public NamedParamSet Parameters
        {
            get
            {
                if (this.IsDisposed)
                {
                    return null;
                }
                NamedParamSet myParamSet = new NamedParamSet();
                // SillHeight.Value throws while the sill box is hidden, so this requires a preview
                // to have been loaded through LoadFamilyTypes. The value is converted with
                // ConvertToAPI and stored under a built-in parameter id given as an integer.
                myParamSet.Add(new NamedParam((BuiltInParameter)(-1001361), this.SillHeight.Value.ConvertToAPI()));
                Label[] labels = new Label[] { this.lblExtend1, this.lblExtend2, this.lblExtend3, this.lblExtend4, this.lblExtend5 };
                NumericComBox[] dropDownBoxs = new NumericComBox[] { this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5 };

                for (int i = 0; i < dropDownBoxs.Length; i++)
                {
                    var lbl = labels[i];
                    var cmb = dropDownBoxs[i];
                    // Numeric slot values are converted with ConvertToAPI. Anything else, such as
                    // a list-only text entry, is passed as its trimmed text. Both are keyed by the
                    // definition's DefName.
                    if (lbl.Visible && cmb.Visible)
                    {
                        var dbPT = lbl.Tag as DbFamilyParamDef;
                        if (cmb.Value.HasValue)
                        {
                            myParamSet.Add(new NamedParam(dbPT.DefName, cmb.Value.Value.ConvertToAPI()));
                        }
                        else
                        {
                            myParamSet.Add(new NamedParam(dbPT.DefName, cmb.Text.Trim()));

                        }
                    }
                }
                // OpenAngle and VisiableOption each run GetOpenAngleAndVisableOption, so the plan
                // configuration is read twice per call.
                var openAngle = this.OpenAngle;
                if (openAngle != null)
                {
                    // The angle from plan configuration goes through ToRadian before it is stored.
                    myParamSet.Add(new NamedParam("开启角度", openAngle.Value.ToRadian()));

                }

                // When an option is set, all five visibility flags are first added as 0. The
                // chosen one is then added again with 1 after them.
                if (this.VisiableOption != VisiableOptions.None)
                {
                    myParamSet.Add(new NamedParam("KJ01", 0));
                    myParamSet.Add(new NamedParam("KJ02", 0));
                    myParamSet.Add(new NamedParam("KJ03", 0));
                    myParamSet.Add(new NamedParam("三线可见性", 0));
                    myParamSet.Add(new NamedParam("四线可见性", 0));
                    switch (this.VisiableOption)
                    {
                        case VisiableOptions.None:
                            break;
                        case VisiableOptions.KJ01:
                            myParamSet.Add(new NamedParam("KJ01", 1));
                            break;
                        case VisiableOptions.KJ02:
                            myParamSet.Add(new NamedParam("KJ02", 1));
                            break;
                        case VisiableOptions.KJ03:
                            myParamSet.Add(new NamedParam("KJ03", 1));
                            break;
                        case VisiableOptions.ThreeLine:
                            myParamSet.Add(new NamedParam("三线可见性", 1));
                            break;
                        case VisiableOptions.FourLine:
                            myParamSet.Add(new NamedParam("四线可见性", 1));
                            break;
                        default:
                            break;
                    }
                }
                return myParamSet;
            }
        }

        /// <summary>
        /// Shared click handler of both placement radio buttons. The split-count box is enabled
        /// only for split wall, and is reset to 1 whenever free placement is clicked.
        /// </summary>
        protected void CreateType_Clicked(object sender, EventArgs e)
        {
            var cmbChk = sender as RadioButton;
            if (cmbChk.Checked)
            {
                if (this.chkSplitWall.Name == cmbChk.Name)
                {
                    txtSplitCount.Enabled = true;
                    if (txtSplitCount.Value == 0)
                    {
                        txtSplitCount.Value = 1;
                    }
                }
                else
                {
                    txtSplitCount.Enabled = false;
                    txtSplitCount.Value = 1;
                }
            }
        }

        /// <summary>
        /// The text of the first slot whose label Tag, in string form, equals the fire-rating name.
        /// It is empty when no slot matches; GetCurrentCacheCode builds fire-door prefixes from it.
        /// </summary>
        public string FangHuoLevel
        {
            get
            {
                Label[] labels = new Label[] { this.lblExtend1, this.lblExtend2, this.lblExtend3, this.lblExtend4, this.lblExtend5 };
                NumericComBox[] dropDownBoxs = new NumericComBox[] { this.drpListExtend1, this.drpListExtend2, this.drpListExtend3, this.drpListExtend4, this.drpListExtend5 };

                for (int i = 0; i < dropDownBoxs.Length; i++)
                {
                    var lbl = labels[i];
                    var cmb = dropDownBoxs[i];
                    if (lbl.Tag != null && lbl.Tag.ToString() == "防火等级")
                    {
                        return cmb.Text.Trim();
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Storage key for the detail values of the previous preview. It has the same layout as
        /// CurrentConfigDetailName, but with DetailNameOld at the end.
        /// </summary>
        private string CurrentConfigDetailNameOld
        {
            get
            {
                switch (this.HostTelementType)
                {
                    case TelementTypes.Door:
                        break;
                    case TelementTypes.Window:
                        return "WINDOW_" + this.WindowType.ToString() + "_" + this.DetailNameOld;
                }

                // Door forms, and any element type other than Window, use the DOOR_ layout.
                return "DOOR_" + this.DoorType.ToString() + "_" + this.DetailNameOld;
            }
        }
        /// <summary>
        /// Storage key for the current preview, "WINDOW_" or "DOOR_", then the standard kind's enum
        /// name, then the preview key. An unmapped window class gives an enum name of "-1", for
        /// example "WINDOW_-1_key".
        /// </summary>
        private string CurrentConfigDetailName
        {
            get
            {
                switch (this.HostTelementType)
                {
                    case TelementTypes.Door:
                        break;
                    case TelementTypes.Window:
                        return "WINDOW_" + this.WindowType.ToString() + "_" + this.DetailName;
                }
                return "DOOR_" + this.DoorType.ToString() + "_" + this.DetailName;
            }
        }

        /// <summary>
        /// Wired to the size combos and both code inputs, so any size or prefix edit rebuilds the
        /// mark code.
        /// </summary>
        private void Value_Changed(object sender, EventArgs e)
        {
            checkCode_Changed(null, null);
        }

        /// <summary>
        /// Applies the code mode and rebuilds the text. Width/height mode enables the code text box
        /// and disables the counter inputs, and counter mode does the reverse. The rebuild comes
        /// after that, and is skipped when codes are not shown.
        /// </summary>
        private void checkCode_Changed(object sender, EventArgs e)
        {
            bool isGetFromSys = chkBH.Checked;
            txtBHText.Enabled = isGetFromSys;
            txtBHText.ReadOnly = !isGetFromSys;
            this.txtQueueFixText.Enabled = !isGetFromSys;
            this.txtQueueValue.Enabled = !isGetFromSys;
            // With codes hidden the text box is emptied. Lable then returns an empty string in
            // width/height mode.
            if (!chkShow.Checked)
            {
                txtBHText.Text = string.Empty;
                return;
            }
            if (isGetFromSys)
            {
                // No visible width means the type has no shown parameters, so there is nothing to
                // encode.
                if (!this.B.HasValue)
                {
                    txtBHText.Text = string.Empty;
                    return;
                }
                // Width and height are taken in hundreds, rounded, and padded to two digits. 1500
                // by 1800 gives "1518" and 800 by 2100 gives "0821". Math.Round rounds halves to
                // even by default, so 850 gives "08".
                double deltaB = Math.Round(this.B.Value / 100);
                string basicCode = deltaB.ToString().PadLeft(2, '0') + Math.Round(this.H.Value / 100).ToString().PadLeft(2, '0');
                string pre = this.GetCurrentCacheCode();
                string suffix = string.Empty;
                // A configured or default prefix from GetCurrentCacheCode takes priority. The
                // plain "M" or "C" below is used only when that lookup returns nothing, for
                // example for an unmapped class.
                if (pre != null && pre.Length > 0)
                {
                    txtBHText.Text = pre + basicCode + suffix;
                }
                else
                {
                    string cur = "M";
                    if (this._hostTelementType == TelementTypes.Window)
                    {
                        cur = "C";
                    }

                    txtBHText.Text = cur + basicCode;
                }
            }
            else
            {
                // In counter mode only the prefix is validated. An empty prefix, or one longer
                // than six characters, is replaced by "C" for windows or "M" for doors.
                string strQueue = txtQueueFixText.Text.Trim();
                if (strQueue.Length <= 0 || strQueue.Length > 6)
                {
                    if (this._hostTelementType == TelementTypes.Window)
                    {
                        strQueue = "C";
                    }
                    else
                    {
                        strQueue = "M";
                    }
                    txtQueueFixText.Text = strQueue;

                }
            }

        }

        /// <summary>
        /// Turns all code inputs on or off together and then reuses checkCode_Changed. That
        /// rebuilds or clears the text and reapplies the mode-based enable states.
        /// </summary>
        private void chkShow_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkShow.Checked)
            {
                txtBHText.Enabled = false;
                chkBH.Enabled = false;
                chkQueue.Enabled = false;
                txtQueueFixText.Enabled = false;
                txtQueueValue.Enabled = false;

                txtBHText.Text = null;
                txtQueueFixText.Text = null;
                txtBHText.Text = null;
            }
            else
            {
                txtBHText.Enabled = true;
                chkBH.Enabled = true;
                chkQueue.Enabled = true;
                txtQueueFixText.Enabled = true;
                txtQueueValue.Enabled = true;
            }
            checkCode_Changed(sender, e);
        }


        /// <summary>
        /// A config value wins if the key exists. A null dictionary or a missing key gives the
        /// supplied default.
        /// </summary>
        private string GetDefaultCode(Dictionary<string, string> configs, string strKey, string strDefault)
        {
            if (configs == null) return strDefault;
            if (configs.ContainsKey(strKey))
            {
                return configs[strKey];
            }
            return strDefault;
        }
        /// <summary>
        /// Finds the mark prefix for the current standard kind. It uses the serial-number
        /// configuration when it has an entry under the kind's name, and otherwise a built-in
        /// default. It returns an empty string for an unmapped kind or element type.
        /// </summary>
        private string GetCurrentCacheCode()
        {
            switch (this._hostTelementType)
            {
                case TelementTypes.Door:
                    {
                        var configs = MCSerialNumber.GetSerialNumberConfig(TelementTypes.Door);
                        switch (this.DoorType)
                        {

                            case StandardDoorTypes.MPingKaiS:
                                return GetDefaultCode(configs, "单扇平开门", "M");
                            case StandardDoorTypes.MPingKaiD:
                                return GetDefaultCode(configs, "双扇平开门", "M");
                            case StandardDoorTypes.MTuiLaS:
                                return GetDefaultCode(configs, "单扇推拉门", "M");
                            case StandardDoorTypes.MTuiLaD:
                                return GetDefaultCode(configs, "双扇推拉门", "M");
                            case StandardDoorTypes.MLianChuang:
                                return GetDefaultCode(configs, "门连窗", "MLC");
                            case StandardDoorTypes.MFangHuoS:
                                // Fire doors include the rating in both the lookup key and the
                                // default. A rating "AB" gives default "FMA", and an empty rating
                                // gives "FM" and a key with nothing between the brackets.
                                var val = this.FangHuoLevel;
                                var valPre = val.Length > 1 ? val.Substring(0, 1) : val;
                                return GetDefaultCode(configs, "单扇防火门（" + val + "）", "FM" + valPre);
                            case StandardDoorTypes.MFangHuoD:
                                var val2 = this.FangHuoLevel;
                                var valPre2 = val2.Length > 1 ? val2.Substring(0, 1) : val2;
                                return GetDefaultCode(configs, "双扇防火门（" + val2 + "）", "FM" + valPre2);
                            case StandardDoorTypes.MJuanLian:
                                return GetDefaultCode(configs, "卷帘门", "JM");
                            case StandardDoorTypes.MRenFang:
                                return GetDefaultCode(configs, "人防门", "RFM");
                            case StandardDoorTypes.MTiSheng:
                                return GetDefaultCode(configs, "提升门", "TM");
                            case StandardDoorTypes.MZheDie:
                                return GetDefaultCode(configs, "折叠门", "ZM");
                            case StandardDoorTypes.MZiMu:
                                return GetDefaultCode(configs, "子母门", "ZMM");
                            default:
                                break;
                        }
                        break;
                    }

                case TelementTypes.Window:
                    {
                        var configs = MCSerialNumber.GetSerialNumberConfig(TelementTypes.Window);
                        switch (this.WindowType)
                        {
                            case StandardWindowTypes.GuDing:
                                return GetDefaultCode(configs, "固定窗", "C");
                            case StandardWindowTypes.PingKaiS:
                                return GetDefaultCode(configs, "单扇平开窗", "C");
                            case StandardWindowTypes.PingKaiD:
                                return GetDefaultCode(configs, "双扇平开窗", "C");
                            case StandardWindowTypes.LiZhuanS:
                                return GetDefaultCode(configs, "单扇立转窗", "C");
                            case StandardWindowTypes.LiZhuanD:
                                return GetDefaultCode(configs, "双扇立转窗", "C");
                            case StandardWindowTypes.TuiLaS:
                                return GetDefaultCode(configs, "单扇推拉窗", "C");
                            case StandardWindowTypes.TuiLaD:
                                return GetDefaultCode(configs, "双扇推拉窗", "C");
                            case StandardWindowTypes.BaiYePuTong:
                                return GetDefaultCode(configs, "普通百叶窗", "C");
                            case StandardWindowTypes.TuChuang:
                                return GetDefaultCode(configs, "凸窗", "TC");
                            default:
                                break;
                        }
                        break;
                    }
                default:
                    break;
            }
            return string.Empty;

        }

        /// <summary>
        /// 开启角度（可能为空）
        /// </summary>
        public double? OpenAngle
        {
            // Null when the configured style has no angle, for example sliding or folding doors
            // and every window kind.
            get
            {
                double? openAngle = null;
                VisiableOptions visiableOption;
                GetOpenAngleAndVisableOption(out openAngle, out visiableOption);
                return openAngle;
            }
        }


        /// <summary>
        /// The visibility flag set that Parameters writes. It is None when no configured style
        /// matches.
        /// </summary>
        public VisiableOptions VisiableOption
        {
            get
            {
                double? openAngle = null;
                VisiableOptions visiableOption;
                GetOpenAngleAndVisableOption(out openAngle, out visiableOption);
                return visiableOption;
            }
        }

        /// <summary>
        /// Reads the plan-style choice for the current kind and turns it into an angle and a
        /// visibility option. The dictionary indexer throws if the configuration lacks the kind's
        /// entry, so every mapped kind needs a key there. A value that matches no case leaves the
        /// angle null and the option None.
        /// </summary>
        private void GetOpenAngleAndVisableOption(out double? openAngle, out VisiableOptions visiableOption)
        {
            openAngle = null;
            visiableOption = VisiableOptions.None;
            Dictionary<string, string> configs = MCPlanConfig.AllConfigParameters;
            string key = string.Empty;
            switch (this._hostTelementType)
            {
                case TelementTypes.Door:

                    switch (this.DoorType)
                    {
                        case StandardDoorTypes.MPingKaiS:
                            // For example, a value ending in "90D" gives 90 degrees with KJ02,
                            // while the plain 45, 60 and 90 styles use KJ01.
                            key = configs["单扇平开门"];
                            switch (key)
                            {
                                case "单扇平开门45":
                                    openAngle = 45;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "单扇平开门60":
                                    openAngle = 60;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "单扇平开门90":
                                    openAngle = 90;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "单扇平开门90D":
                                    openAngle = 90;
                                    visiableOption = VisiableOptions.KJ02;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case StandardDoorTypes.MPingKaiD:
                            key = configs["双扇平开门"];
                            switch (key)
                            {
                                case "双扇平开门45":
                                    openAngle = 45;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "双扇平开门60":
                                    openAngle = 60;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "双扇平开门90":
                                    openAngle = 90;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "双扇平开门90D":
                                    openAngle = 90;
                                    visiableOption = VisiableOptions.KJ02;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case StandardDoorTypes.MTuiLaS:
                            key = configs["单扇推拉门"];
                            switch (key)
                            {
                                case "单扇推拉门1":
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "单扇推拉门2":
                                    visiableOption = VisiableOptions.KJ02;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case StandardDoorTypes.MTuiLaD:
                            key = configs["双扇推拉门"];
                            switch (key)
                            {
                                case "双扇推拉门1":
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "双扇推拉门2":
                                    visiableOption = VisiableOptions.KJ02;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        // Door-with-window styles set an angle but no visibility option, so
                        // Parameters adds no visibility flags for them.
                        case StandardDoorTypes.MLianChuang:
                            key = configs["门连窗"];
                            switch (key)
                            {
                                case "门连窗45":
                                    openAngle = 45;
                                    visiableOption = VisiableOptions.None;
                                    break;
                                case "门连窗60":
                                    openAngle = 60;
                                    visiableOption = VisiableOptions.None;
                                    break;
                                case "门连窗90":
                                    openAngle = 90;
                                    visiableOption = VisiableOptions.None;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case StandardDoorTypes.MFangHuoS:
                            key = configs["单扇防火门"];
                            switch (key)
                            {
                                case "单扇防火门45":
                                    openAngle = 45;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "单扇防火门60":
                                    openAngle = 60;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "单扇防火门90":
                                    openAngle = 90;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "单扇防火门90D":
                                    openAngle = 90;
                                    visiableOption = VisiableOptions.KJ02;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case StandardDoorTypes.MFangHuoD:
                            key = configs["双扇防火门"];
                            switch (key)
                            {
                                case "双扇防火门45":
                                    openAngle = 45;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "双扇防火门60":
                                    openAngle = 60;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "双扇防火门90":
                                    openAngle = 90;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "双扇防火门90D":
                                    openAngle = 90;
                                    visiableOption = VisiableOptions.KJ02;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case StandardDoorTypes.MJuanLian:
                            key = configs["卷帘门"];
                            switch (key)
                            {
                                case "卷帘门_横向":
                                    visiableOption = VisiableOptions.None;
                                    break;
                                case "卷帘门_竖向":
                                    visiableOption = VisiableOptions.None;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case StandardDoorTypes.MRenFang:
                            key = configs["人防门"];
                            switch (key)
                            {
                                case "人防门_单扇密闭门":
                                    visiableOption = VisiableOptions.None;
                                    break;
                                case "人防门_单扇防护密闭门":
                                    visiableOption = VisiableOptions.None;
                                    break;
                                case "人防门_双扇密闭门":
                                    visiableOption = VisiableOptions.None;
                                    break;
                                case "人防门_双扇防护密闭门":
                                    visiableOption = VisiableOptions.None;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case StandardDoorTypes.MTiSheng:
                            key = configs["提升门"];
                            // Any configured value gives no angle and no visibility option for
                            // this kind.
                            visiableOption = VisiableOptions.None;
                            break;
                        case StandardDoorTypes.MZheDie:
                            key = configs["折叠门"];
                            switch (key)
                            {
                                case "折叠门1":
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "折叠门2":
                                    visiableOption = VisiableOptions.KJ02;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case StandardDoorTypes.MZiMu:
                            key = configs["子母门"];
                            switch (key)
                            {
                                case "子母门45":
                                    openAngle = 45;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "子母门45D":
                                    openAngle = 45;
                                    visiableOption = VisiableOptions.KJ02;
                                    break;
                                case "子母门90":
                                    openAngle = 90;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "子母门90D":
                                    openAngle = 90;
                                    visiableOption = VisiableOptions.KJ03;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        default:
                            break;
                    }
                    break;
                // Window styles set no angle, only a line-visibility option.
                case TelementTypes.Window:
                    switch (this.WindowType)
                    {
                        case StandardWindowTypes.GuDing:
                            key = configs["固定窗"];




                            switch (key)
                            {
                                case "固定窗_三线":
                                    visiableOption = VisiableOptions.ThreeLine;
                                    break;
                                case "固定窗_四线":
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case StandardWindowTypes.PingKaiS:
                        case StandardWindowTypes.PingKaiD:
                            // Single and double casement windows share one configuration entry,
                            // and so do the pivot and sliding pairs below.
                            key = configs["单双扇平开窗"];

                            switch (key)
                            {
                                case "单双扇平开窗_三线":
                                    visiableOption = VisiableOptions.ThreeLine;
                                    break;
                                case "单双扇平开窗_四线":
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case StandardWindowTypes.LiZhuanS:
                        case StandardWindowTypes.LiZhuanD:
                            key = configs["单双扇立转窗"];

                            switch (key)
                            {
                                case "单双扇立转窗_三线":
                                    visiableOption = VisiableOptions.ThreeLine;
                                    break;
                                case "单双扇立转窗_四线":
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case StandardWindowTypes.TuiLaS:
                        case StandardWindowTypes.TuiLaD:
                            key = configs["单双扇推拉窗"];

                            openAngle = null;

                            switch (key)
                            {
                                case "单双扇推拉窗_二线":
                                    visiableOption = VisiableOptions.TwoLine;
                                    break;
                                case "单双扇推拉窗_四线":
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case StandardWindowTypes.BaiYePuTong:
                            key = configs["普通百叶窗"];

                            switch (key)
                            {
                                case "普通百叶窗_三线":
                                    visiableOption = VisiableOptions.ThreeLine;
                                    break;
                                case "普通百叶窗_四线":
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the family manager for the selected class. If the library changed, the current
        /// values are saved and the whole form is rebuilt, so new or removed families and types
        /// show up.
        /// </summary>
        private void btnFamilyDb_Click(object sender, EventArgs e)
        {
            var kvItem = drpHostTypes.SelectedItem as KeyValueEntity;
            if (kvItem != null)
            {
                var dbClass = kvItem.Tag as DbClass;
                var xDataType = dbClass.XDataType;
                bool hasChanged;

                if (this._hostTelementType == TelementTypes.Door)
                {
                    FamilyNavigater.ShowFamilyManager(xDataType, DbClassGroups.Door, out hasChanged);
                }
                else
                {
                    FamilyNavigater.ShowFamilyManager(xDataType, DbClassGroups.Window, out hasChanged);
                }
                // Saving before InitData lets the rebuild's LoadFormData bring back the values the
                // user had entered.
                if (hasChanged)
                {
                    this.SaveFormData();
                    this.InitData();
                }
            }
        }
        #endregion
        /// <summary>
        /// Explicit interface member that forwards to the form's own Tag, so config consumers and
        /// WinForms share one value.
        /// </summary>
        object IHostEleConfig.Tag
        {
            get { return this.Tag; }
            set { this.Tag = value; }
        }


    }
}
