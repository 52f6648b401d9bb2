/*
 * Drives a settings dialog for placing doors or windows, where the host kind given to the
 * constructor sets the captions, the sill-height presets and which family classes fill
 * drpHostTypes. Choosing a class fills the preview grid with that class's families. Choosing a
 * preview fills the size-type list and up to five parameter rows, and a row counts as active for
 * later reads only while its Tag is set. Callers read the result through interface properties:
 * sizes, sill height, placement mode, label text, a NamedParamSet of instance parameters, and
 * CurTypeName, which writes a family type to the family database each time it is read. The
 * numbering text is rebuilt by checkCode_Changed whenever a value control changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using System.Reflection;
using ZENTANOR.RevitBaseDll.Componets;
using System.Drawing;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using ZENTANOR.WindowDoor.Service;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.WindowDoor.Create;

namespace ZENTANOR.WindowDoor.Forms
{
    public partial class MCSetupNew2 : BaseForm, IHostEleSetup, IHostEleConfig
    {
        #region 初始化

        /// <summary>
        /// Fixed for the form's lifetime, and every door/window branch keys off it. Any value other
        /// than Door gets window captions in ConfigData, but InitData loads no presets or classes
        /// for it.
        /// </summary>
        private TelementTypes hostTelementType;
        /// <summary>
        /// Kept from the constructor; no member shown here reads it again.
        /// </summary>
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Starts false and is checked before the details of the previously selected preview are
        /// saved in tableLayoutImages_SelectImageChanged.
        /// </summary>
        private bool isAreadyLoadControls = false;
        /// <summary>
        /// InitializeComponent must run before ConfigData, because ConfigData writes to lblType and
        /// lblSillHeights, which exist only after the designer code has created them.
        /// </summary>
        public MCSetupNew2(TelementTypes hostTelementType, ExternalDataWrapper wrapper)
        {
            this.hostTelementType = hostTelementType;
            this.wrapper = wrapper;
            InitializeComponent();
            this.ConfigData();
        }
        /// <summary>
        /// Data loading waits until load time rather than construction, so ConfigName and the
        /// captions are already set when the base form's LoadFormData runs inside InitData.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitData();
            // Positioning runs after InitData, so the form's size is final when its right edge is
            // computed.
            this.AutoConfigForm();
        }
        /// <summary>
        /// Collects every non-public static property of the given type whose name contains
        /// strExistsName and returns them as name to value pairs, ordered by HostNameComparer. Each
        /// value is cast to TValue, so a property of another type makes the cast throw. An empty
        /// strExistsName matches every name, because IndexOf of an empty string returns 0.
        /// </summary>
        protected Dictionary<string,TValue> GetStaticPropertyValues<TValue>(Type type,string strExistsName)
        {
            Dictionary<string, TValue> dicReturn = new Dictionary<string, TValue>();
            // Only non-public static properties are searched; public ones and instance properties
            // are never included.
            PropertyInfo[] props = type.GetProperties(BindingFlags.NonPublic | BindingFlags.Static);
            foreach (PropertyInfo prop in props)
            {
                if (prop.Name.IndexOf(strExistsName) > -1)
                {
                    object o = prop.GetValue(null, null);
                    dicReturn.Add(prop.Name, (TValue)o);
                }
            }
            // The sorted sequence is turned back into a new dictionary, so the keys stay unique
            // and the values are unchanged; only the order in which they were inserted differs.
            var orderItems = dicReturn.OrderBy(p => p.Key, new HostNameComparer(strExistsName));
            dicReturn = orderItems.ToDictionary(k => k.Key, v => v.Value);
            return dicReturn;
        }
        /// <summary>
        /// Sets the window title and the two captions that differ between doors and windows, then
        /// registers this form as the shared HostSetupCache.Default. Creating another instance
        /// replaces that registration.
        /// </summary>
        private void ConfigData()
        {
            if (this.hostTelementType == TelementTypes.Door)
            {
                this.Text = "门设置";
                lblType.Text = "门类型";
                lblSillHeights.Text = "门槛高度";
            }
            else
            {
                this.Text = "窗设置";
                lblType.Text = "窗类型";
                lblSillHeights.Text = "窗台高度";
            }

            // Registration happens in the constructor, so the form is reachable through the cache
            // before it has been shown or loaded.
            HostSetupCache.Default = this;
        }

        /// <summary>
        /// Returns a fixed name per host kind, so doors and windows use separate names; every kind
        /// other than Door falls through to the window name.
        /// </summary>
        public override string ConfigName
        {
            get
            {
                switch(this.hostTelementType)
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
        /// Fills the sill-height presets and host classes for the current kind, restores saved form
        /// values, then settles the numbering controls and restores the class, type and preview
        /// selections. btnFamilyDb_Click calls it again after the family manager closes, so every
        /// step clears before it adds and can safely run twice.
        /// </summary>
        protected void InitData()
        {
            switch(this.hostTelementType)
            {
                case  TelementTypes.Door:
                    // Door threshold presets run from 0 to 600 in steps of 100; each item uses the
                    // number as both key and display value.
                    int[] vdoors = new int[] { 0, 100, 200, 300, 400, 500, 600 };
                    this.drpSillHeights.Items.Clear();
                    foreach (int vdoor in vdoors)
                    {
                        this.drpSillHeights.Items.Add(ComboBoxExtend.CreateKeyValueItem<int, int>(vdoor, vdoor));
                    }
                    this.LoadDoorTypes();
                    break;
                case TelementTypes.Window:
                    // Window sill presets run from 900 to 1500 in steps of 100, plus 2000.
                    int[] vwindows = new int[] { 900, 1000, 1100, 1200, 1300, 1400, 1500, 2000 };
                    this.drpSillHeights.Items.Clear();
                    foreach (int vwindow in vwindows)
                    {
                        this.drpSillHeights.Items.Add(ComboBoxExtend.CreateKeyValueItem<int, int>(vwindow, vwindow));
                    }
                    this.LoadWindowTypes();
                    break;
            }
            // Saved values are restored after the preset lists exist, so a restored selection has
            // items to point at.
            base.LoadFormData();
            // Going through -1 first makes the move to 0 a real index change even when index 0 was
            // already selected, so whatever the custom combo box does on a selection change still
            // runs.
            this.drpSillHeights.SelectedIndex = -1;
            this.drpSillHeights.SelectedIndex = 0;
            if (this.chkSplitWall.Checked)
            {
                this.txtSplitCount.Enabled = true;
            }
            // A saved queue prefix can come from the other host kind's session. M is swapped for C
            // on windows and C for M on doors; any other prefix is kept.
            if (this.txtQueueFixText.Text.Trim() == "M" && this.hostTelementType == TelementTypes.Window)
            {
                this.txtQueueFixText.Text = "C";
            }
            if (this.txtQueueFixText.Text.Trim() == "C" && this.hostTelementType == TelementTypes.Door)
            {
                this.txtQueueFixText.Text = "M";
            }
            // The text box is made writable before the numbering code is regenerated.
            // checkCode_Changed then sets ReadOnly again from the chosen mode.
            this.txtBHText.ReadOnly = false;
            this.checkCode_Changed(null, null);
            // The class list is restored first, then the type list, then the preview grid. When
            // restoring the class changes its selection, drpHostTypes_SelectedIndexChanged refills
            // the previews before the preview selection is restored.
            this.LoadFormData(drpHostTypes);
            this.LoadFormData(drpFamilyTypes);
            this.LoadFormData(this.tableLayoutImages);
        }
        #endregion
        #region 加载子控件
        /// <summary>
        /// Lists only the visible child classes of the door group; each item carries its DbClass,
        /// which drpHostTypes_SelectedIndexChanged reads back from the item's Tag.
        /// </summary>
        private void LoadDoorTypes()
        {
            TFamilyDataBase dataBase = new TFamilyDataBase();
            DbClass dbClass = dataBase.GetDbClass(DbClassGroups.Door);
            ComboBoxExtend.LoadItems(this.drpHostTypes, dbClass.AllVisiableChilds.ToArray());
        }
        private void LoadWindowTypes()
        {
            TFamilyDataBase dataBase = new TFamilyDataBase();
            DbClass dbClass = dataBase.GetDbClass(DbClassGroups.Window);
            ComboBoxExtend.LoadItems(this.drpHostTypes, dbClass.AllVisiableChilds.ToArray());
        }
        /// <summary>
        /// Runs when the class changes. It resets the sill height to the first preset and reloads
        /// the preview grid with that class's families. If nothing is selected, or the item is not
        /// a KeyValueEntity, nothing happens.
        /// </summary>
        private void drpHostTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyValueEntity entity = this.drpHostTypes.SelectedItem as KeyValueEntity;
            if (entity != null)
            {
                DbClass dbClass = entity.Tag as DbClass;
                // Setting index 0 needs at least one preset, which InitData adds for doors and
                // windows before any class is loaded.
                this.drpSillHeights.SelectedIndex = 0;
                this.LoadHostPreviews(dbClass);
            }
        }

        /// <summary>
        /// Builds one small 2D image per family, keyed by family name, and hands the set to the
        /// preview grid. Two families with the same name make Dictionary.Add throw, so family names
        /// within a class must be unique.
        /// </summary>
        private void LoadHostPreviews(DbClass dbClass)
        {
            List<DbFamily> families = dbClass.Familys;

            Dictionary<string, Image> imgs = new Dictionary<string, Image>();
            Image img;
            foreach (DbFamily family in families)
            {
                img = family.GetImage2dSmDefault();
                // The family travels inside the image's Tag; tableLayoutImages_SelectImageChanged
                // and CurrentDbFamily read it back from there.
                img.Tag = family;
                imgs.Add(family.FamilyName, img);
            }
            // The grid is reloaded with a fixed set of layout arguments and 108 by 108 pixel cells
            // for every class.
            this.tableLayoutImages.LoadImages(imgs, 3, new Size(108, 108), true);
        }

        /// <summary>
        /// When the preview selection changes, the old preview's row values can be saved under its
        /// own detail key. The new family's types and parameter rows are then loaded, and any
        /// values saved for the new key are restored on top of them.
        /// </summary>
        private void tableLayoutImages_SelectImageChanged(object sender, SelectedImageEventArgs e)
        {
            // The save needs a non-empty old key, so it is skipped on the first selection. It is
            // also skipped while isAreadyLoadControls is false.
            if (this.isAreadyLoadControls == true && e.OldKey != null && e.OldKey.Length > 0)
            {
                this.SaveFormDataDetails(CurrentConfigDetailNameOld, drpSillHeights, drpListExtend1, drpListExtend2, drpListExtend3, drpListExtend4, drpListExtend5,txtBHText);
            }
            // The rows must be rebuilt for the new family before its saved details are applied, or
            // the saved values would land on rows that LoadFamilyTypeDetails then overwrites.
            this.LoadFamilyTypes(e.Image.Tag as DbFamily);
            // The key is built from the host kind, the standard type code and the selected preview
            // key, so saved values are kept separately for each combination.
            this.LoadFormDataDetails(CurrentConfigDetailName, drpSillHeights, drpListExtend1, drpListExtend2, drpListExtend3, drpListExtend4, drpListExtend5,txtBHText);
        }
        /// <summary>
        /// Fills drpFamilyTypes with the family's types, selects the first one, and builds the
        /// parameter rows from that type. The list is filled between BeginLoad and EndLoad of the
        /// custom combo box.
        /// </summary>
        private void LoadFamilyTypes(DbFamily dbFamily)
        {
            //加载类型名称
            this.drpSillHeights.Visible = true;
            List<DbFamilyType> types = dbFamily.Types;
            // Clearing and refilling happen inside this bracket, and the detail rows are then
            // loaded explicitly below, not through drpFamilyTypes_SelectedIndexChanged.
            this.drpFamilyTypes.BeginLoad();
            this.drpFamilyTypes.Items.Clear();
            this.drpFamilyTypes.Items.AddRange(types.ToArray());
            if (this.drpFamilyTypes.Items.Count > 0)
            {
                this.drpFamilyTypes.SelectedIndex = 0;
            }
            this.drpFamilyTypes.EndLoad();

            //加载参数值选择项
            DbFamilyType currentFamilyType = types.Count > 0 ? types[0] : new DbFamilyType(dbFamily, "");
            // A family with no types still gets its rows refreshed, using a new empty type for the
            // same family instead of stale rows from the previous family.
            this.LoadFamilyTypeDetails(currentFamilyType);
        }
        /// <summary>
        /// Rebuilds the parameter rows when the user picks a different size type. An item that is
        /// not a DbFamilyType yields null, which LoadFamilyTypeDetails ignores.
        /// </summary>
        private void drpFamilyTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadFamilyTypeDetails(this.drpFamilyTypes.SelectedItem as DbFamilyType);
        }
        /// <summary>
        /// Maps the type's parameters marked IsShow, in order, onto the five label and combo-box
        /// rows, then hides and untags the unused rows. A null type changes nothing. Parameters
        /// after the fifth shown one are ignored.
        /// </summary>
        private void LoadFamilyTypeDetails(DbFamilyType dbType)
        {
            if (dbType == null)
            {
                return;
            }

            // Counts the rows used so far. It rises only for shown parameters, so hidden
            // parameters leave no gaps between rows.
            int starIndex = 0;
            Label[] lblLabels = new Label[] { lblExtend1, lblExtend2, lblExtend3, lblExtend4, lblExtend5 };
            NumericComBox[] drpValues = new NumericComBox[] { drpListExtend1, drpListExtend2, drpListExtend3, drpListExtend4, drpListExtend5 };

            List<string> lstOther = new List<string>();
            lstOther.Add("防火等级");
            lstOther.Add("开启角度");
            lstOther.Add("门编号");
            lstOther.Add("窗编号");
            lstOther.Add("KJ01");
            lstOther.Add("KJ02");
            lstOther.Add("KJ03");
            lstOther.Add("三线可见性");
            lstOther.Add("四线可见性");

            lblLabels = new Label[] { lblExtend1, lblExtend2, lblExtend3, lblExtend4, lblExtend5 };
            drpValues = new NumericComBox[] { drpListExtend1, drpListExtend2, drpListExtend3, drpListExtend4, drpListExtend5 };

            // Example: if parameters two and four of six are marked shown, they fill rows one and
            // two, and rows three to five are hidden by the loop after this one.
            foreach (DbFamilyTypeParamV item in dbType.TypeParameters)
            {
                if (item.Definition.IsShow == true && starIndex < lblLabels.Length)
                {
                    Label lbl = lblLabels[starIndex];
                    NumericComBox drp = drpValues[starIndex];

                    lbl.Visible = true;
                    drp.Visible = true;

                    // The combo box holds the parameter value and the label holds its definition.
                    // B, Parameters and CurTypeName treat a non-null Tag as meaning the row is in
                    // use.
                    drp.Tag = item;
                    lbl.Tag = item.Definition;
                    lbl.Text = item.Definition.DisplayName;
                    //任何时候都需要重新加载字段的最新内容到下拉列表
                    if (item.Definition.RangValue!=null && item.Definition.RangValue.Length>0)
                    {
                        // When the definition has a value range, its entries become the row's
                        // drop-down items each time the row is loaded.
                        ComboBoxExtend.LoadItems(drp, item.Definition.RangValue);
                        string vstar = item.Definition.RangValue[0];
                        string vend = item.Definition.RangValue[item.Definition.RangValue.Length - 1];
                        double dObjValue;
                        if ( double.TryParse(vstar, out dObjValue) && double.TryParse(vend, out dObjValue))
                        {
                            drp.MinValue = Convert.ToDouble(vstar);
                            drp.MaxValue = Convert.ToDouble(vend);
                        }
                        drp.MinValue = Convert.ToDouble(1);
                        drp.MaxValue = Convert.ToDouble(999999);
                    }
                    // With no stored value, the row shows its first list item if it has one.
                    // Otherwise the row keeps whatever text it had before.
                    if (string.IsNullOrEmpty(item.StorageValueString))
                    {
                        if (drp.Items.Count > 0 )
                        {
                            drp.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        // The text is set from StorageValueString2 even though the check above is
                        // made on StorageValueString.
                        drp.Text = item.StorageValueString2; 
                    }
                    // Only the fire-rating row is limited to its list items; every other row also
                    // accepts typed values.
                    if (item.Definition.DisplayName == "防火等级")
                    {
                        drp.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    else
                    {
                        drp.DropDownStyle = ComboBoxStyle.DropDown;
                    }
                    starIndex++;
                }
            }
            // Hides the rows that were not filled and clears their tags, so later reads of B,
            // Parameters and CurTypeName skip them.
            for (int i = starIndex; i < lblLabels.Length; i++)
            {
                lblLabels[i].Visible = false;
                drpValues[i].Visible = false;
                lblLabels[i].Tag = null;
                drpValues[i].Tag = null;
            }

        }

        #endregion
        #region 属性

        /// <summary>
        /// Reads the family stored in the selected preview image's Tag. A preview must be selected,
        /// because reading Value on an empty nullable KeyValuePair throws
        /// InvalidOperationException.
        /// </summary>
        public DbFamily CurrentDbFamily
        {
            get
            {
                KeyValuePair<string, Image>? item = this.tableLayoutImages.SelectedItem;
                return item.Value.Value.Tag as DbFamily;
            }
        }
        public TelementTypes HostTelementType
        {
            get
            {
                return hostTelementType;
            }
        }
        /// <summary>
        /// The free-layer option is checked first and is also the fallback, so the result is never
        /// anything other than FreeLayer or SplitWall.
        /// </summary>
        public HostCreateTypes CreateType
        {
            get
            {
                if(this.chkFreeLayer.Checked)
                {
                    return HostCreateTypes.FreeLayer;
                }
                if(this.chkSplitWall.Checked)
                {
                    return HostCreateTypes.SplitWall;
                }
                return HostCreateTypes.FreeLayer;
            }
        }
        /// <summary>
        /// Returns the split count only while its box is enabled, which CreateType_Clicked allows
        /// only in split-wall mode. Otherwise it returns 0, so callers can tell the mode apart from
        /// any real count, which is at least 1.
        /// </summary>
        public int SplitCount
        {
            get
            {
                if(this.txtSplitCount.Enabled)
                {
                    return (int)this.txtSplitCount.Value;
                }
                return 0;
            }
        }
        /// <summary>
        /// Exposes the form itself to callers that need an owner window through the interface.
        /// </summary>
        public Form OwnerForm
        {
            get
            {
                return this;
            }
        }

        #region 门窗类型识别
        /// <summary>
        /// Maps a class name to a standard type number. Door names map to 0 through 11 and window
        /// names to 0 through 8, with the pivot windows at 5 and 6 and the sliding windows at 3 and
        /// 4. The numbers overlap between the two groups, so callers must cast to the enum that
        /// matches the host kind, as DoorType and WindowType do.
        /// </summary>
        private int GetStandardDoorWindowType(DbClass dbClass)
        {
            switch(dbClass.ClassName)
            {
                case "单扇平开门":
                    return 0;
                case "双扇平开门":
                    return 1;
                case "单扇推拉门":
                    return 2;
                case "双扇推拉门":
                    return 3;
                case "门连窗":
                    return 4;
                case "单扇防火门":
                    return 5;
                case "双扇防火门":
                    return 6;
                case "卷帘门":
                    return 7;
                case "人防门":
                    return 8;
                case "提升门":
                    return 9;
                case "折叠门":
                    return 10;
                case "子母门":
                    return 11;


                case "固定窗":
                    return 0;
                case "单扇平开窗":
                    return 1;
                case "双扇平开窗":
                    return 2;
                case "单扇立转窗":
                    return 5;
                case "双扇立转窗":
                    return 6;
                case "单扇推拉窗":
                    return 3;
                case "双扇推拉窗":
                    return 4;
                case "普通百叶窗":
                    return 7;
                case "凸窗":
                    return 8;
                // Any unlisted class name gives -1. DoorType and WindowType also use -1 when there
                // is no selection.
                default:
                    return -1;
            }
        }
        /// <summary>
        /// Returns -1 cast to the door enum when the form is not a door form or no class is
        /// selected. Otherwise it casts the number from GetStandardDoorWindowType.
        /// </summary>
        public StandardDoorTypes DoorType
        {
            get
            {
                if (this.hostTelementType != TelementTypes.Door)
                {
                    return (StandardDoorTypes)(-1);
                }
                KeyValueEntity kvObj = this.drpHostTypes.SelectedItem as KeyValueEntity;
                if (kvObj != null)
                {
                    DbClass dbClass = kvObj.Tag as DbClass;
                    return (StandardDoorTypes)(this.GetStandardDoorWindowType(dbClass));
                }
                return (StandardDoorTypes)(-1);
            }
        }
        /// <summary>
        /// 手动指定族类型
        /// </summary>
        public string CurTypeName
        {
            get
            {
                Label[] lbls = new Label[] { lblExtend1, lblExtend2, lblExtend3, lblExtend4, lblExtend5 };
                NumericComBox[] drps = new NumericComBox[] { drpListExtend1, drpListExtend2, drpListExtend3, drpListExtend4, drpListExtend5 };

                // Reading this property has side effects. It joins the texts of the active rows
                // with " x ", saves a family type of that name with those parameter values to the
                // family database, adds the type to drpFamilyTypes if it is missing, and selects
                // it. Example: active rows showing 1500 and 2100 give the name "1500 x 2100".
                StringBuilder stbName = new StringBuilder();
                Dictionary<string, ParamValuePair> dicTypes = new Dictionary<string, ParamValuePair>();

                DbFamily family = null;
                // The family comes from the first active row's parameter definition, and
                // CurrentDbFamily is used only when no row is active. The parameter values are
                // keyed by the label text, so two active rows with the same display name make
                // Dictionary.Add throw.
                for (int i = 0; i < lbls.Length; i++)
                {
                    if (lbls[i].Tag != null)
                    {
                        if (stbName.Length > 0)
                        {
                            stbName.Append(" x " + drps[i].Text.Trim());

                        }
                        else
                        {
                            stbName.Append(drps[i].Text.Trim());
                        }
                        DbFamilyParamDef paramDef = lbls[i].Tag as DbFamilyParamDef;
                        if (family == null)
                        {
                            family = paramDef.FamilyInfo;
                        }
                        // Each value is stored twice: converted with ConvertToAPI and as the raw
                        // row text.
                        ParamValuePair pp = new ParamValuePair(paramDef.ConvertToAPI(drps[i].Text), drps[i].Text);
                        dicTypes.Add(lbls[i].Text, pp);
                    }
                   
                }

                // With no active rows the name is empty, and the family must come from the
                // selected preview.
                if (family == null)
                {
                    family = this.CurrentDbFamily;
                }
                TFamilyDataBase dataBase = new TFamilyDataBase();
                string curTypeName = stbName.ToString();
                DbFamilyType dbFamilyType = dataBase.SaveType( family,curTypeName,dicTypes);
                // On failure the user is shown a message and an empty string is returned, and the
                // type list is left as it was.
                if (dbFamilyType == null)
                {
                    MessageShow.Show("类型 " + curTypeName + " 自动添加失败");
                    return string.Empty;
                }
                // The new type is added and selected inside BeginLoad and EndLoad, the same
                // bracket LoadFamilyTypes uses when filling the list.
                this.drpFamilyTypes.BeginLoad();
                if (!this.drpFamilyTypes.Items.Contains(dbFamilyType))
                {
                    this.drpFamilyTypes.Items.Add(dbFamilyType);
                }
                this.drpFamilyTypes.SelectedItem = dbFamilyType;
                this.drpFamilyTypes.EndLoad();
                return curTypeName;
            }
        }
        /// <summary>
        /// Mirror of DoorType for windows: -1 for a door form or when no class is selected,
        /// otherwise the number from GetStandardDoorWindowType.
        /// </summary>
        public StandardWindowTypes WindowType
        {
            get
            {
                if (this.hostTelementType != TelementTypes.Window)
                {
                    return (StandardWindowTypes)(-1);
                }
                KeyValueEntity kvObj = this.drpHostTypes.SelectedItem as KeyValueEntity;
                if (kvObj != null)
                {
                    DbClass dbClass = kvObj.Tag as DbClass;
                    return (StandardWindowTypes)(this.GetStandardDoorWindowType(dbClass));
                }
                return (StandardWindowTypes)(-1);
            }
        }
        /// <summary>
        /// 门窗大样识别码
        /// </summary>

        public string DetailNameOld
        {
            // The preview grid's previous selection key. LoadHostPreviews keys the images by
            // family name.
            get
            {
                return this.tableLayoutImages.SelectedKeyOld;
                   
            }
        }
        /// <summary>
        /// The preview grid's current selection key. CurrentConfigDetailName and the saved row
        /// details are built from it.
        /// </summary>
        public string DetailName
        {
            get
            {
                return this.tableLayoutImages.SelectedKey;

            }
        }

        #endregion

        #region 尺寸大小属性
        /// <summary>
        /// Width is read from the first parameter row. It is null while that row is inactive, which
        /// makes checkCode_Changed leave the width-height code empty.
        /// </summary>
        public double? B
        {
            get
            {
                if(this.drpListExtend1.Tag ==null )
                {
                    return null;
                }
                if(this.drpListExtend1.Value !=null)
                {
                    return this.drpListExtend1.Value.Value;
                }
                // An active row with no parsable value gives 1200.
                return 1200;
            }
        }
        /// <summary>
        /// Height comes from the second parameter row, with 1200 when it has no value. The second
        /// row's Tag is not checked here.
        /// </summary>
        public double? H
        {
            get
            {
                if (this.drpListExtend2 == null)
                {
                    return this.B;
                }
                if(this.drpListExtend2.Value !=null)
                {
                    return this.drpListExtend2.Value.Value;
                }
                return 1200;
            }
        }
        /// <summary>
        /// Text typed in the box wins. If it does not parse, the selected preset's key is used, and
        /// if neither is present the result is 500. Example: the text "950" gives 950 even though
        /// it is not in the window preset list.
        /// </summary>
        public double? SillHeight
        {
            get
            {
                if (this.drpSillHeights == null)
                {
                    return null;
                }
                string vBottomHeight = this.drpSillHeights.Text.Trim();
                double vBottomHeightDefault;
                if (double.TryParse(vBottomHeight, out vBottomHeightDefault))
                {
                    return vBottomHeightDefault;
                }
                else
                {
                    // The preset key is converted with Convert.ToInt32, so it must hold an
                    // integer.
                    KeyValueEntity kvObj = this.drpSillHeights.SelectedItem as KeyValueEntity;
                    if (kvObj != null)
                    {
                        return Convert.ToInt32(kvObj.Key);
                    }
                    return 500;
                }
            }
        }
        /// <summary>
        /// SideA reads the third parameter row; when the row has no value it falls back to 500.
        /// </summary>
        public double? SideA
        {
            get
            {
                if (this.drpListExtend3 == null)
                {
                    return null;
                }
                if(drpListExtend3.Value !=null)
                {
                    return drpListExtend3.Value.Value;
                }
                return 500;
            }
        }
        /// <summary>
        /// SideB reads the fourth parameter row with the same fallback of 500.
        /// </summary>
        public double? SideB
        {
            get
            {
                if (this.drpListExtend4 == null)
                {
                    return null;
                }
                if(drpListExtend4.Value !=null)
                {
                    return drpListExtend4.Value.Value;
                }
                return 500;
            }
        }
        /// <summary>
        /// The label to place. In width-height mode it is the code text box, regenerated when
        /// empty. In queue mode it is the prefix followed by the counter. Example: prefix "C" and
        /// counter 3 give "C3".
        /// </summary>
        public string  Lable
        {
            get
            {
                // An empty code box is refilled by calling checkCode_Changed once. If the width is
                // unset or numbering is hidden, the result is still empty.
                if (this.chkBH.Checked)
                {
                    string vStr = this.txtBHText.Text.Trim();
                    if (vStr.Length <= 0)
                    {
                        this.checkCode_Changed(null, null);
                        vStr = this.txtBHText.Text.Trim();
                    }
                    return vStr;
                }
                else
                {
                    // The counter is cast to int. It cannot go below 1, because txtQueueValue has
                    // a minimum of 1.
                    return this.txtQueueFixText.Text.Trim() + (int)this.txtQueueValue.Value;
                }
            }
        }

        /// <summary>
        /// Reflects only the display check box; Lable is still computed when it is off.
        /// </summary>
        public bool IsShowLable
        {
            get
            {
                return chkShow.Checked;
            }
        }
        /// <summary>
        /// 参数集
        /// </summary>
        public NamedParamSet Parameters
        {
            get
            {
                // Returns null once the form is disposed, because the controls it reads are gone.
                if (this.IsDisposed)
                {
                    return null;
                }
                // The set always starts with the built-in sill-height parameter, then adds one
                // entry per active parameter row, the opening angle when there is one, and the
                // visibility switches when an option is set.
                NamedParamSet vSet = new NamedParamSet();

                //底高度
                vSet.Add(new NamedParam(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM, SillHeight.Value.ConvertToAPI()));

                Label[] lbls = new Label[] { lblExtend1, lblExtend2, lblExtend3, lblExtend4, lblExtend5 };
                NumericComBox[] drps = new NumericComBox[] { drpListExtend1, drpListExtend2, drpListExtend3, drpListExtend4, drpListExtend5 };
                for (int i = 0; i < drps.Length; i++)
                {
                    Label lbl = lbls[i];
                    NumericComBox drp = drps[i];
                    // A row is used only when both its label Tag and its combo-box Tag are set,
                    // which LoadFamilyTypeDetails does and clears together.
                    if (lbl.Tag != null && drp.Tag !=null)
                    {
                        DbFamilyParamDef paramDef = lbl.Tag as DbFamilyParamDef;
                        // Numeric rows are passed through ConvertToAPI. Rows without a numeric
                        // value, such as the fire-rating list, are passed as trimmed text.
                        if(drp.Value!=null)
                        {
                            vSet.Add(new NamedParam(paramDef.DefName, drp.Value.Value.ConvertToAPI()));
                        }
                        else
                        {
                            vSet.Add(new NamedParam(paramDef.DefName, drp .Text.Trim()));
                        }
                        
                    }
                }
                // OpenAngle and VisiableOption each re-run the configuration lookup, so this block
                // reads the plan configuration several times per call.
                if (this.OpenAngle!=null)
                {
                    // The angle is stored in degrees in GetOpenAngleAndVisableOption and converted
                    // with ToRadian only here.
                    vSet.Add(new NamedParam("开启角度", this.OpenAngle.Value.ToRadian()));
                }
                if(this.VisiableOption !=VisiableOptions.None)
                {
                    // All six visibility switches are first added with 0 for every option except
                    // None. The switch below then adds the chosen one again with 1.
                    vSet.Add(new NamedParam("KJ01", 0));
                    vSet.Add(new NamedParam("KJ02", 0));
                    vSet.Add(new NamedParam("KJ03", 0));
                    vSet.Add(new NamedParam("断线可见性",0));
                    vSet.Add(new NamedParam("三线可见性", 0));
                    vSet.Add(new NamedParam("四线可见性", 0));

                    VisiableOptions vo = this.VisiableOption;
                    switch(vo)
                    {
                        case VisiableOptions.KJ01:
                            vSet.Add(new NamedParam("KJ01", 1));
                            break;
                        case VisiableOptions.KJ02:
                            vSet.Add(new NamedParam("KJ02", 1));
                            break;
                        case VisiableOptions.KJ03:
                            vSet.Add(new NamedParam("KJ03", 1));
                            break;
                        case VisiableOptions.TwoLine:
                            vSet.Add(new NamedParam("断线可见性", 1));
                            break;
                        case VisiableOptions.ThreeLine:
                            vSet.Add(new NamedParam("三线可见性", 1));
                            break;
                        case VisiableOptions.FourLine:
                            vSet.Add(new NamedParam("四线可见性", 1));
                            break;
                    }

                }
                return vSet;
               
            }
        }

        
        #endregion

      

        #endregion
        /// <summary>
        /// Shared Click handler for both placement radio buttons. Split-wall mode enables the count
        /// and keeps it at least 1. Any other checked button disables the count and resets it to 1.
        /// A click that leaves the sender unchecked changes nothing.
        /// </summary>
        protected void CreateType_Clicked(object sender, EventArgs e)
        {
            RadioButton raSender = sender as RadioButton;
            if(raSender.Checked)
            {
               
                // The sender is identified by control name, so both radio buttons must keep
                // different Name values.
                if(chkSplitWall.Name == raSender.Name)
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
        #region 编号辅助区
        #region 隐藏区（自动取值统一用）
        /// <summary>
        /// Returns the trimmed text of the first active row whose label Tag, converted to a string,
        /// equals the fire-rating name, or an empty string when no row matches. GetCurrentCacheCode
        /// uses it to pick the fire-door code.
        /// </summary>
        public string FangHuoLevel
        {
            get
            {
                Label[] lbls = new Label[] { lblExtend1, lblExtend2, lblExtend3, lblExtend4, lblExtend5 };
                NumericComBox[] drps = new NumericComBox[] { drpListExtend1, drpListExtend2, drpListExtend3, drpListExtend4, drpListExtend5 };
                for (int i = 0; i < drps.Length; i++)
                {
                    if (lbls[i].Tag != null && lbls[i].Tag.ToString() == "防火等级")
                    {
                        return drps[i].Text.Trim();
                    }
                }
                return string.Empty;
            }
        }
        #endregion
        /// <summary>
        /// 当前旧大样编号
        /// </summary>
        private string CurrentConfigDetailNameOld
        {
            get
            {
                // Builds the saved-details key from the previous preview key. Any non-window kind
                // uses the door form, and an undefined enum value prints as its number. Example: a
                // window form with no class selected gives "WINDOW_-1_" followed by the key.
                switch(this.HostTelementType)
                {
                    case TelementTypes.Door:
                    default:
                        return "DOOR_" + this.DoorType.ToString() + "_" + DetailNameOld;
                    case TelementTypes.Window:
                        return "WINDOW_" + this.WindowType.ToString() + "_" + DetailNameOld;
                }
            }
        }

        /// <summary>
        /// 当前大样编号
        /// </summary>
        private string CurrentConfigDetailName
        {
            get
            {
                // Same format as CurrentConfigDetailNameOld, using the current preview key.
                switch (this.HostTelementType)
                {
                    case TelementTypes.Door:
                    default:
                        return "DOOR_" + this.DoorType.ToString() + "_" + DetailName;
                    case TelementTypes.Window:
                        return "WINDOW_" + this.WindowType.ToString() + "_" + DetailName;
                }
            }
        }
        #region 事件
        /// <summary>
        /// Handler wired to every value control in the designer, so any change to sizes, the
        /// prefix, the counter or the modify option regenerates the numbering text.
        /// </summary>
        private void Value_Changed(object sender, EventArgs e)
        {
            this.checkCode_Changed(null, null);
        }
        /// <summary>
        /// Sets which numbering inputs are usable and fills in the code. Width-height mode is on
        /// when chkBH is checked. In that mode the code box is editable only when
        /// chkAllowMofidyLable is checked, and the queue inputs are disabled. Queue mode does the
        /// reverse. The sender and event arguments are ignored, which is why other members call it
        /// with nulls.
        /// </summary>
        private void checkCode_Changed(object sender, EventArgs e)
        {
            // Despite the local name, true means width-height mode.
            bool isOrder = this.chkBH.Checked;
            this.txtBHText.Enabled = isOrder;
            this.txtBHText.ReadOnly = !isOrder;
            this.chkAllowMofidyLable.Enabled = isOrder;
            if (isOrder == true )
            {
                this.txtBHText.Enabled = chkAllowMofidyLable.Checked;
                this.txtBHText.ReadOnly = !chkAllowMofidyLable.Checked;
            }
            this.txtQueueFixText.Enabled = !isOrder;
            this.txtQueueValue.Enabled = !isOrder;

            //不显示编码，直接将编号标为空
            if (this.chkShow.Checked == false)
            {
                // With numbering hidden, the code box is cleared and the queue prefix is left as
                // it is.
                this.txtBHText.Text = string.Empty;
            }
            else
            {
                if (isOrder == true )
                {
                    // When the width row is inactive the code is cleared and the method returns
                    // early, so the modify-option reload below is skipped.
                    if (!this.B.HasValue)
                    {
                        this.txtBHText.Text = string.Empty;
                        return;
                    }
                    // Width and height are divided by 100, rounded with Math.Round's
                    // round-half-to-even rule, and padded to two digits. Example: 900 by 2100
                    // gives "0921"; 1250 gives 12, not 13. A value of 10000 or more gives three
                    // digits.
                    double w = Math.Round(this.B.Value / 100);
                    string wh = w.ToString().PadLeft(2, '0') + Math.Round(this.H.Value / 100).ToString().PadLeft(2, '0');
                    // Uses the per-type prefix from the serial-number configuration when it is
                    // non-empty. Example: prefix "M" with "0921" gives "M0921".
                    string fixCode = GetCurrentCacheCode();
                    string fanghuo = "";
                    if (fixCode != null && fixCode.Length > 0)
                    {
                        this.txtBHText.Text = fixCode + wh + fanghuo;
                    }
                    else
                    {
                        // The fallback prefix depends only on door or window, for when the type
                        // has no configured code.
                        string defCode = "M";
                        if (this.hostTelementType == TelementTypes.Window)
                        {
                            defCode = "C";
                        }
                        this.txtBHText.Text = defCode + wh;
                    }
                    // Only when manual editing is allowed is the text box handed to LoadFormData
                    // after the code is generated.
                    if (chkAllowMofidyLable.Checked)
                    {
                        this.LoadFormData(this.txtBHText);
                    }
                }
                else
                {
                    // A queue prefix that is empty or longer than six characters is replaced by C
                    // for windows or M for any other kind. Prefixes of one to six characters are
                    // kept.
                    string queueText = this.txtQueueFixText.Text.Trim();
                    if (queueText.Length <= 0 || queueText.Length > 6)
                    {
                        if (this.hostTelementType == TelementTypes.Window)
                        {
                            queueText = "C";
                        }
                        else
                        {
                            queueText = "M";
                        }
                        this.txtQueueFixText.Text = queueText;

                    }
                }
            }
        }
        /// <summary>
        /// Turning numbering off disables all numbering inputs and clears both text boxes. Turning
        /// it on re-enables them. checkCode_Changed then runs either way and re-applies the enabled
        /// states that depend on the mode.
        /// </summary>
        private void chkShow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkShow.Checked == false)
            {
                this.txtBHText.Enabled = false;
                this.chkBH.Enabled = false;
                this.chkQueue.Enabled = false;
                this.txtQueueFixText.Enabled = false;
                this.txtQueueValue.Enabled = false;
                this.txtBHText.Text = null;
                this.txtQueueFixText.Text = null;
                this.txtBHText.Text = null;
            }
            else
            {
                this.txtBHText.Enabled =  true;
                this.chkBH.Enabled = true;
                this.chkQueue.Enabled = true;
                this.txtQueueFixText.Enabled = true;
                this.txtQueueValue.Enabled = true;
            }
            // The same sender is passed on, but checkCode_Changed ignores it.
            this.checkCode_Changed(sender, e);
           
        }
        #endregion
        /// <summary>
        /// 获取当前类型固定编码
        /// </summary>
        private string GetDefaultCode(Dictionary<string,string> configs,string strKey,string strDefault)
        {
            // Returns the configured code for the key, or the given default when the configuration
            // is null or lacks the key.
            if (configs == null)
            {
                return strDefault;
            }
            if (configs.ContainsKey(strKey))
            {
                return configs[strKey];
            }
            return strDefault;
        }

        /// <summary>
        /// Picks the numbering prefix for the current standard type. A configured code is used when
        /// present, otherwise a fixed default per type. Unknown types, and forms that are neither
        /// door nor window, give an empty string, and checkCode_Changed then falls back to M or C.
        /// </summary>
        private string GetCurrentCacheCode()
        {
            Dictionary<string, string> dicCodes;
            switch (this.hostTelementType)
            {
                case TelementTypes.Door:
                    // The door configuration is fetched before the type is checked, so it is
                    // loaded even when the type turns out to be unknown.
                    dicCodes = MCSerialNumber.GetSerialNumberConfig(TelementTypes.Door);
                    switch (this.DoorType)
                    {
                        case StandardDoorTypes.MPingKaiS:
                            return this.GetDefaultCode(dicCodes, "单扇平开门", "M");
                        case StandardDoorTypes.MPingKaiD:
                            return this.GetDefaultCode(dicCodes, "双扇平开门", "M");
                        case StandardDoorTypes.MTuiLaS:
                            return this.GetDefaultCode(dicCodes, "单扇推拉门", "M");
                        case StandardDoorTypes.MTuiLaD:
                            return this.GetDefaultCode(dicCodes, "双扇推拉门", "M");
                        case StandardDoorTypes.MLianChuang:
                            return this.GetDefaultCode(dicCodes, "门连窗", "MLC");
                        case StandardDoorTypes.MFangHuoS:
                            // Fire doors look up a key that includes the full fire rating in
                            // full-width parentheses. The default code is "FM" plus the rating's
                            // first character. Example: the rating "甲级" gives the key "单扇防火门（甲级）"
                            // and the default "FM甲"; an empty rating gives just "FM".
                            string vFangHuoLevel = this.FangHuoLevel;
                            // Ratings of zero or one character are used whole, since Substring(0,
                            // 1) is needed only when there is more than one character.
                            string vFangHuo = vFangHuoLevel.Length > 1 ? vFangHuoLevel.Substring(0, 1) : vFangHuoLevel;
                            return this.GetDefaultCode(dicCodes, "单扇防火门（" + vFangHuoLevel + "）", "FM" + vFangHuo);
                        case StandardDoorTypes.MFangHuoD:
                            string vFangHuoLevel2 = this.FangHuoLevel;
                            string vFangHuo2 = vFangHuoLevel2.Length > 1 ? vFangHuoLevel2.Substring(0, 1) : vFangHuoLevel2;
                            return this.GetDefaultCode(dicCodes, "双扇防火门（" + vFangHuoLevel2 + "）", "FM" + vFangHuo2);
                        case StandardDoorTypes.MJuanLian:
                            return this.GetDefaultCode(dicCodes, "卷帘门", "JM");
                        case StandardDoorTypes.MRenFang:
                            return this.GetDefaultCode(dicCodes, "人防门", "RFM");
                        case StandardDoorTypes.MTiSheng:
                            return this.GetDefaultCode(dicCodes, "提升门", "TM");
                        case StandardDoorTypes.MZheDie:
                            return this.GetDefaultCode(dicCodes, "折叠门", "ZM");
                        case StandardDoorTypes.MZiMu:
                            return this.GetDefaultCode(dicCodes, "子母门", "ZMM");
                        default:
                            break;
                    }
                    break;
                case TelementTypes.Window:
                    // Most window types default to "C"; only the bay window type defaults to "TC".
                    dicCodes = MCSerialNumber.GetSerialNumberConfig(TelementTypes.Window);
                    switch (this.WindowType)
                    {
                        case StandardWindowTypes.GuDing:
                            return this.GetDefaultCode(dicCodes, "固定窗", "C");

                        case StandardWindowTypes.PingKaiS:
                            return this.GetDefaultCode(dicCodes, "单扇平开窗", "C");
                        case StandardWindowTypes.PingKaiD:
                            return this.GetDefaultCode(dicCodes, "双扇平开窗", "C");
                        case StandardWindowTypes.LiZhuanS:
                            return this.GetDefaultCode(dicCodes, "单扇立转窗", "C");
                        case StandardWindowTypes.LiZhuanD:
                            return this.GetDefaultCode(dicCodes, "双扇立转窗", "C");
                        case StandardWindowTypes.TuiLaS:
                            return this.GetDefaultCode(dicCodes, "单扇推拉窗", "C");
                        case StandardWindowTypes.TuiLaD:
                            return this.GetDefaultCode(dicCodes, "双扇推拉窗", "C");
                        case StandardWindowTypes.BaiYePuTong:
                            return this.GetDefaultCode(dicCodes, "普通百叶窗", "C");
                        case StandardWindowTypes.TuChuang:
                            return this.GetDefaultCode(dicCodes, "凸窗", "TC");
                        default:
                            break;
                    }
                    break;
            }
            return string.Empty;
        }
        #endregion

        #region 开启角度和可见性选项
        /// <summary>
        /// Recomputes the opening angle in degrees from the plan configuration on every read. It is
        /// null when the chosen style has no angle.
        /// </summary>
        public double? OpenAngle
        {
            get
            {
                double? dOpenAngle;
                VisiableOptions ops;
                this.GetOpenAngleAndVisableOption(out dOpenAngle, out ops);
                return dOpenAngle;
            }
        }
        /// <summary>
        /// Recomputes the visibility option the same way. None means Parameters adds no visibility
        /// switches.
        /// </summary>
        public VisiableOptions VisiableOption
        {
            get
            {
                double? dOpenAngle;
                VisiableOptions ops;
                this.GetOpenAngleAndVisableOption(out dOpenAngle, out ops);
                return ops;
            }
        }

        /// <summary>
        /// Reads the plan configuration's chosen style for the current standard type and maps that
        /// style name to an opening angle and a visibility option. Example: a single-leaf swing
        /// door configured as "单扇平开门90D" gives 90 degrees with KJ02. A style name not listed leaves
        /// the angle null and the option None.
        /// </summary>
        private void GetOpenAngleAndVisableOption(out double? openAngle,out VisiableOptions visiableOption)
        {
            openAngle = null;
            visiableOption = VisiableOptions.None;
            // The configuration is indexed directly, so each type handled below needs its class
            // name present as a key, or the Dictionary indexer throws KeyNotFoundException.
            Dictionary<string, string> defaultConfigs = MCPlanConfig.AllConfigParameters;
            string xinghao = string.Empty;
            switch (this.hostTelementType)
            {
                case TelementTypes.Door:
                    switch (this.DoorType)
                    {
                        case StandardDoorTypes.MPingKaiS:
                            xinghao = defaultConfigs["单扇平开门"];
                            switch (xinghao)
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
                            }
                            break;
                        case StandardDoorTypes.MPingKaiD:
                            xinghao = defaultConfigs["双扇平开门"];
                            switch (xinghao)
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
                            }
                            break;
                        case StandardDoorTypes.MTuiLaS:
                            xinghao = defaultConfigs["单扇推拉门"];
                            switch (xinghao)
                            {
                                case "单扇推拉门1":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "单扇推拉门2":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.KJ02;
                                    break;
                            }
                            break;
                        case StandardDoorTypes.MTuiLaD:
                            xinghao = defaultConfigs["双扇推拉门"];
                            switch (xinghao)
                            {
                                case "双扇推拉门1":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "双扇推拉门2":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.KJ02;
                                    break;
                            }
                            break;
                        // The door-with-window styles set an angle but leave the option at None,
                        // so Parameters writes the angle and no visibility switches.
                        case StandardDoorTypes.MLianChuang:
                            xinghao = defaultConfigs["门连窗"];
                            switch (xinghao)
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
                            }
                            break;
                        case StandardDoorTypes.MFangHuoS:
                            xinghao = defaultConfigs["单扇防火门"];
                            switch (xinghao)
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
                            }
                            break;
                        case StandardDoorTypes.MFangHuoD:
                            xinghao = defaultConfigs["双扇防火门"];
                            switch (xinghao)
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
                            }
                            break;
                        case StandardDoorTypes.MJuanLian:
                            xinghao = defaultConfigs["卷帘门"];
                            switch (xinghao)
                            {
                                case "卷帘门_横向":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.None;
                                    break;
                                case "卷帘门_竖向":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.None;
                                    break;
                            }
                            break;
                        case StandardDoorTypes.MRenFang:
                            xinghao = defaultConfigs["人防门"];
                            switch (xinghao)
                            {
                                case "人防门_单扇密闭门":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.None;
                                    break;
                                case "人防门_单扇防护密闭门":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.None;
                                    break;
                                case "人防门_双扇密闭门":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.None;
                                    break;
                                case "人防门_双扇防护密闭门":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.None;
                                    break;
                            }
                            break;
                        // The lift door's key is read but its value is not used; the key still has
                        // to be present.
                        case StandardDoorTypes.MTiSheng:
                            xinghao = defaultConfigs["提升门"];
                            openAngle = null;
                            visiableOption = VisiableOptions.None;
                            break;
                        case StandardDoorTypes.MZheDie:
                            xinghao = defaultConfigs["折叠门"];
                            switch (xinghao)
                            {
                                case "折叠门1":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.KJ01;
                                    break;
                                case "折叠门2":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.KJ02;
                                    break;
                            }
                            break;
                        case StandardDoorTypes.MZiMu:
                            xinghao = defaultConfigs["子母门"];
                            switch (xinghao)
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
                                // This is the only style that selects KJ03.
                                case "子母门90D":
                                    openAngle = 90;
                                    visiableOption = VisiableOptions.KJ03;
                                    break;
                            }
                            break;
                    }

                    break;
                case TelementTypes.Window:
                    // Window styles set no angle. They choose only between the two-line,
                    // three-line and four-line switches.
                    switch (this.WindowType)
                    {
                        case StandardWindowTypes.GuDing:
                            xinghao = defaultConfigs["固定窗"];
                            switch (xinghao)
                            {
                                case "固定窗_三线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.ThreeLine;
                                    break;
                                case "固定窗_四线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                            }
                            break;

                        case StandardWindowTypes.PingKaiS:
                            xinghao = defaultConfigs["单扇平开窗"];
                            switch (xinghao)
                            {
                                case "单扇平开窗_三线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.ThreeLine;
                                    break;
                                case "单扇平开窗_四线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                            }
                            break;
                        case StandardWindowTypes.PingKaiD:
                            xinghao = defaultConfigs["双扇平开窗"];
                            switch (xinghao)
                            {
                                case "双扇平开窗_三线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.ThreeLine;
                                    break;
                                case "双扇平开窗_四线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                            }
                            break;
                        case StandardWindowTypes.LiZhuanS:
                            xinghao = defaultConfigs["单扇立转窗"];
                            switch (xinghao)
                            {
                                case "单扇立转窗_三线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.ThreeLine;
                                    break;
                                case "单扇立转窗_四线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                            }
                            break;
                        case StandardWindowTypes.LiZhuanD:
                            xinghao = defaultConfigs["双扇立转窗"];
                            switch (xinghao)
                            {
                                case "双扇立转窗_三线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.ThreeLine;
                                    break;
                                case "双扇立转窗_四线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                            }
                            break;
                        case StandardWindowTypes.TuiLaS:
                            xinghao = defaultConfigs["单扇推拉窗"];
                            openAngle = null;
                            switch (xinghao)
                            {
                                case "单扇推拉窗_二线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.TwoLine;
                                    break;
                                case "单扇推拉窗_四线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                            }
                            break;
                        case StandardWindowTypes.TuiLaD:
                            xinghao = defaultConfigs["双扇推拉窗"];
                            openAngle = null;
                            switch (xinghao)
                            {
                                case "双扇推拉窗_二线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.TwoLine;
                                    break;
                                case "双扇推拉窗_四线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                            }
                            break;
                        case StandardWindowTypes.BaiYePuTong:
                            xinghao = defaultConfigs["普通百叶窗"];
                            switch (xinghao)
                            {
                                case "普通百叶窗_三线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.ThreeLine;
                                    break;
                                case "普通百叶窗_四线":
                                    openAngle = null;
                                    visiableOption = VisiableOptions.FourLine;
                                    break;
                            }
                            break;
                        // The bay window reads no configuration, so it needs no key and always
                        // gives no angle and None.
                        case StandardWindowTypes.TuChuang:
                            break;
                    }
                    break;
            }
        }
        #endregion

        #region 控件事件
        //快捷打开族库
        private void btnFamilyDb_Click(object sender, EventArgs e)
        {
            // Opens the family manager filtered to the selected class's data type, in the door or
            // window group. Nothing happens without a class selection.
            KeyValueEntity kvObj = this.drpHostTypes.SelectedItem as KeyValueEntity;
            if (kvObj != null)
            {
                DbClass dbClass = kvObj.Tag as DbClass;
                XDataTypes vXType = dbClass.XDataType;
                bool vIsClosed = false;
                if (this.hostTelementType == TelementTypes.Door)
                {
                    FamilyNavigater.ShowFamilyManager(vXType, DbClassGroups.Door, out  vIsClosed);
                }
                else
                {
                    FamilyNavigater.ShowFamilyManager(vXType, DbClassGroups.Window, out  vIsClosed);
                }
                // After the manager reports that it closed, the current form values are saved
                // first and InitData then reloads the lists, so family changes show up while the
                // user's entries are restored.
                if (vIsClosed)
                {
                    this.SaveFormData();
                    InitData();
                }
            }
           
        }
        #endregion

        #region 窗体自动固定位置
        /// <summary>
        /// 将窗体固定在屏幕右上角
        /// </summary>
        protected void AutoConfigForm()
        {
            // Places the form five pixels from the top and from the right edge of the primary
            // screen's working area, and keeps it out of the taskbar.
            this.TopMost = false;
            this.StartPosition = FormStartPosition.Manual;
            // Example: with the working area's right edge at 1920 and a form 581 pixels wide, the
            // left edge is 1920 - 581 - 5 = 1334.
            this.Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - this.Size.Width - 5, 5);
            this.ShowInTaskbar = false;

        }
        #endregion

        #region 确定和取消客户端化
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Values are saved before the dialog result is set and the form closes, so the next
            // session starts from them.
            this.SaveFormData();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without saving, so edits from this session are not persisted.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Opens the single-type plan configuration dialog modally for the selected class name. The
        /// new settings are used the next time OpenAngle or VisiableOption is read.
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            MCPlanSingleConfig frmPlan = new MCPlanSingleConfig(this.drpHostTypes.Text);
            frmPlan.ShowDialog();
        }

        /// <summary>
        /// Explicit interface implementation that simply forwards to the form's own Tag.
        /// </summary>
        object IHostEleConfig.Tag
        {
            get
            {
                return this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }
    }
}
