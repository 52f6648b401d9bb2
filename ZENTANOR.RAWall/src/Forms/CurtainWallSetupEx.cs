/*
 * Turns the choices on a curtain wall settings form into Revit wall parameters: base and top
 * levels with offsets, a curtain grid layout for each direction, mullion types, a panel type and a
 * creation mode. InitializeData fills the combo boxes and the four MultiEditor panels. The event
 * handlers then keep the controls consistent: picking a wall type reloads the shape list, and
 * picking a shape ticks or clears the check boxes that enable each panel. The public properties
 * read the controls on demand and fall back to defaults when a panel is disabled. Parameters
 * gathers these values into a NamedParamSet and, while doing so, duplicates mullion and panel
 * types in the document inside transactions. ValidateParams checks the level pair and, when
 * mullions are hidden, that every mullion choice is set.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System;
using System.Linq;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RAWall.Service;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RAWall.Creation;
using System.Windows.Forms;

namespace ZENTANOR.RAWall.Forms
{
    public partial class CurtainWallSetupEx : BaseCurtainSetup, ZENTANOR.RAWall.Creation.ICurtainWallSetup,ICurtainConfig
    {
        public CurtainWallSetupEx(CurtainNormerTypes normerType)
        {
            InitializeComponent();

            this.AutoConfigForm();

            // The normer type is stored only after InitializeComponent and AutoConfigForm have
            // run. AutoSizeControls reads it later through NormerType, so it sees the caller's
            // value only if InitializeData runs after this constructor returns.
            this.m_NormerType = normerType;
        }

        /// <summary>
        /// Rearranges the designer layout for the chosen normer type. Only WallCurtain and Curtain
        /// change anything; any other value keeps the designer positions. Every shift adds to the
        /// control's current X, so calling this twice would move the controls twice.
        /// </summary>
        private void AutoSizeControls()
        {
            CurtainNormerTypes normer = NormerType;

            switch (normer)
            {
                case CurtainNormerTypes.WallCurtain:
                    {
                        this.chkLine.Visible = false;
                        this.chkArc.Visible = false;
                        this.chkPolyLine.Visible = false;

                        // The hidden line, arc and polyline buttons leave gaps, and the two passes
                        // add up. chkSingle moves from X 25 to 65, chkGrid from 98 to 198 (60 +
                        // 40) and chkArea from 168 to 328 (120 + 40).
                        AddLocationOffset(this.chkGrid, 60);
                        AddLocationOffset(this.chkArea, 120);

                        AddLocationOffset(this.chkSingle, 40);
                        AddLocationOffset(this.chkGrid, 40);
                        AddLocationOffset(this.chkArea, 40);

                        break;
                    }
                case CurtainNormerTypes.Curtain:
                    {
                        this.lblLeftOffset.Visible = false;
                        this.lblRightOffset.Visible = false;

                        this.txtLeftOffset.Visible = false;
                        this.txtRightOffset.Visible = false;

                        // The middle column moves right by 60 to make room for the wider left
                        // column. For example, drpFormals moves from X 231 to 291 and, once
                        // widened to 150, ends at 441, inside the 452-wide group box.
                        AddLocationOffset(lblShap, 60);
                        AddLocationOffset(drpFormals, 60);
                        AddLocationOffset(lblBottomOffset, 60);
                        AddLocationOffset(lblTopOffset, 60);
                        AddLocationOffset(txtBaseOffSet, 60);
                        AddLocationOffset(txtTopOffSet, 60);

                        // The level and wall type combos start at X 67, so at width 150 they end
                        // at 217, just left of the shifted labels at 232.
                        SetControlWidth(150, this.drpCWallTypes,
                            this.drpBaseLevels, this.drpTopLevels, this.drpFormals, txtBaseOffSet, txtTopOffSet);
                        break;
                    }

            }
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            // Layout is adjusted before any lists are loaded, and the lists are filled only after
            // the base class has done its setup.
            AutoSizeControls();


            ComboBoxExtend.LoadItems(this.drpCWallTypes, "框支幕墙", "点支幕墙", "全玻幕墙");
            // The handler is called directly after the list is loaded so that drpFormals gets its
            // entries and its first entry selected. That SelectedIndex assignment in turn raises
            // drpFormals_SelectedIndexChanged, which sets the enabling check boxes for the first
            // wall type.
            drpCWallTypes_SelectedIndexChanged(this.drpCWallTypes, EventArgs.Empty);

            List<MultiEditorItem> vertEditItems = new List<MultiEditorItem>();
            List<MultiEditorItem> horizEditItems = new List<MultiEditorItem>();

            List<MultiEditorItem> mullionBorderItems = new List<MultiEditorItem>();
            List<MultiEditorItem> mullionInteriorItems = new List<MultiEditorItem>();

            // The justification keys differ by direction ({1, 2, 3} for the list loaded into
            // editorPlanH, {4, 2, 5} for editorPlanV), while the three labels are shared.
            // SpacingJustificationH and SpacingJustificationV return the key, and Parameters
            // writes it straight into the built-in parameter.
            object[] vaules = new object[] { 1, 2, 3 };
            object[] vaules1 = new object[] { 4, 2, 5 };
            object[] labels = new object[] { "起点", "中心", "终点" };
            double[] angles = new double[] { 0.0, 20.0, 30, 60, 90, 120, 160, 180 };

            vertEditItems.Add(new MEListItem(Labels.SPACING_JUSTIFICATION_HORIZ, ComboBoxExtend.CreateKeyValueItems(vaules, labels), true, 0));
            vertEditItems.Add(new MEListNumberItem(Labels.CURTAINGRID_ANGLE_HORIZ, angles, 0));
            vertEditItems.Add(new MENumberItem(Labels.CURTAINGRID_ORIGIN_HORIZ, 0));

            horizEditItems.Add(new MEListItem(Labels.SPACING_JUSTIFICATION_VERT, ComboBoxExtend.CreateKeyValueItems(vaules1, labels), true, 0));
            horizEditItems.Add(new MEListNumberItem(Labels.CURTAINGRID_ANGLE_VERT, angles, 0));
            horizEditItems.Add(new MENumberItem(Labels.CURTAINGRID_ORIGIN_VERT, 0));


            // Layout keys pair with labels by position: 0 with "无", 1 "固定距离", 2 "固定数量", 3 "最大间距"
            // and 5 "最小间距". The same key groups drive the switches in Parameters and in the two
            // editor value-changed handlers.
            object[] vals = new object[] { 0, 1, 2, 3, 5 };
            object[] label1 = new object[] { "无", "固定距离", "固定数量", "最大间距", "最小间距" };

            double[] dist = new double[] { 500.0, 1000, 1200, 1500, 2000 };

            double[] divisionCounts = new double[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 };

            object[] ynLabel = new object[] { "Yes", "No" };

            vertEditItems.Add(new MEListItem(Labels.SPACING_LAYOUT_HORIZ, ComboBoxExtend.CreateKeyValueItems(vals, label1), true, 0));
            // The trailing 3 is passed together with each list. dist[3] is 1500 and
            // divisionCounts[3] is 4, the same values that SpacingLengthH/V and
            // SpacingNumDivisionsH/V fall back to when the item holds no value.
            vertEditItems.Add(new MEListNumberItem(Labels.SPACING_LENGTH_HORIZ, dist, 3));
            vertEditItems.Add(new MEListNumberItem(Labels.SPACING_NUM_DIVISIONS_HORIZ, divisionCounts, 3));
            // The Yes/No items are plain strings, not KeyValueEntity, so AdjustBorderH/V compare
            // the value's text with "Yes".
            vertEditItems.Add(new MEListItem(Labels.CURTAINGRID_ADJUST_BORDER_HORIZ, ynLabel, true, 1));

            horizEditItems.Add(new MEListItem(Labels.SPACING_LAYOUT_VERT, ComboBoxExtend.CreateKeyValueItems(vals, label1), true, 0));
            horizEditItems.Add(new MEListNumberItem(Labels.SPACING_LENGTH_VERT, dist, 3));
            horizEditItems.Add(new MEListNumberItem(Labels.SPACING_NUM_DIVISIONS_VERT, divisionCounts, 3));
            horizEditItems.Add(new MEListItem(Labels.CURTAINGRID_ADJUST_BORDER_VERT, ynLabel, true, 1));

            // Every mullion type goes into the border lists, but types whose family name contains
            // "角竖梃" are left out of the interior list. Each list starts with key 0 and "无", which
            // the mullion getters turn into a null ElementId. For example, a type with Id 12345
            // adds key 12345 and the label family name, "：", type name.
            List<MullionType> mullionTypes = this.wrapper.Doc.FilterElements<MullionType>(null);

            List<object> mullionIds = new List<object>() { 0 };
            List<object> labels11 = new List<object>() { "无" };
            List<object> mullionIds1 = new List<object>() { 0 };
            List<object> labels111 = new List<object>() { "无" };

            foreach (MullionType mullionType in mullionTypes)
            {
                mullionIds.Add(mullionType.Id.IntegerValue);
                labels11.Add(mullionType.Family.Name + "：" + mullionType.Name);

                if (mullionType.Family.Name.IndexOf("角竖梃") < 0)
                {
                    mullionIds1.Add(mullionType.Id.IntegerValue);
                    labels111.Add(mullionType.Family.Name + "：" + mullionType.Name);
                }
            }

            object[] idss = mullionIds.ToArray();
            object[] labelss = labels11.ToArray();

            object[] idss1 = mullionIds1.ToArray();
            object[] labelss1 = labels111.ToArray();

            // Both mullion lists are built from the same arrays and use the same label strings, so
            // editorPlanH2 and editorPlanV2 offer identical choices. The H and V getters differ
            // only in which editor they query.
            mullionInteriorItems.Add(new MEListItem(Labels.AUTO_MULLION_INTERIOR_HORIZ, ComboBoxExtend.CreateKeyValueItems(idss1, labelss1), true, 0));
            mullionInteriorItems.Add(new MEListItem(Labels.AUTO_MULLION_BORDER1_HORIZ, ComboBoxExtend.CreateKeyValueItems(idss, labelss), true, 0));
            mullionInteriorItems.Add(new MEListItem(Labels.AUTO_MULLION_BORDER2_HORIZ, ComboBoxExtend.CreateKeyValueItems(idss, labelss), true, 0));

            mullionBorderItems.Add(new MEListItem(Labels.AUTO_MULLION_INTERIOR_VERT, ComboBoxExtend.CreateKeyValueItems(idss1, labelss1), true, 0));
            mullionBorderItems.Add(new MEListItem(Labels.AUTO_MULLION_BORDER1_VERT, ComboBoxExtend.CreateKeyValueItems(idss, labelss), true, 0));
            mullionBorderItems.Add(new MEListItem(Labels.AUTO_MULLION_BORDER2_VERT, ComboBoxExtend.CreateKeyValueItems(idss, labelss), true, 0));


            // Since the horizontal and vertical label strings are identical, lookups such as
            // GetEditorItem("布局") find the right item only because each editor holds one
            // direction's items.
            this.editorPlanH.LoadEditorItems(vertEditItems.ToArray(), 120);
            this.editorPlanV.LoadEditorItems(horizEditItems.ToArray(), 120);
            this.editorPlanH2.LoadEditorItems(mullionBorderItems.ToArray());
            this.editorPlanV2.LoadEditorItems(mullionInteriorItems.ToArray());

            // 默认玻璃
            this.PanelTypeName = "玻璃";
            // Together with the PanelTypeName assignment just above, these lines replace whatever
            // drpFormals_SelectedIndexChanged set when the first wall type was selected earlier in
            // this method.
            this.PanelTypeOffset = 0;
            this.HideMullionFun = HideMullionFuns.None;
            // LoadFormData runs after all editors are filled, and again for the two offset boxes
            // once LoadLevel has filled the level combos.
            LoadFormData();

            LoadLevel(this.drpTopLevels, this.drpBaseLevels);
            this.LoadFormData(this.txtBaseOffSet.Name);
            this.LoadFormData(this.txtTopOffSet.Name);

            // The layout handlers are called by hand with the layout item. This makes the spacing,
            // count and border items start enabled or disabled to match the loaded layout value.
            editorPlanH_EditorItemValueChanged(this.editorPlanH, new EditorItemValueChangedEventArgs(editorPlanH.GetEditorItem(Labels.SPACING_LAYOUT_HORIZ)));
            editorPlanV_EditorItemValueChanged(this.editorPlanV, new EditorItemValueChangedEventArgs(editorPlanV.GetEditorItem(Labels.SPACING_LAYOUT_VERT)));

            ExecuteCommand();
        }

        public CreateStyles CreateType
        {
            get
            {
                // The radio buttons share gbOperate, so at most one is checked. chkGrid maps to
                // CreateStyles.Arch, and with nothing checked the result falls back to single,
                // which is also the designer default.
                if (this.chkSingle.Checked) return CreateStyles.single;

                if (this.chkGrid.Checked) return CreateStyles.Arch;

                if (this.chkArea.Checked) return CreateStyles.area;

                if (this.chkLine.Checked) return CreateStyles.line;

                if (this.chkPolyLine.Checked) return CreateStyles.PolyLine;

                if (this.chkArc.Checked) return CreateStyles.Arc;

                return CreateStyles.single;
            }
        }

        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }

        public Level BaseLevel
        {
            get
            {
                // A selected item is required. With none, item is null and reading its Tag throws
                // a NullReferenceException. TopLevelR follows the same rule.
                var item = this.drpBaseLevels.SelectedItem as KeyValueEntity;

                return item.Tag as Level;
            }
        }

        public double BaseOffset
        {
            // A null Value counts as 0.
            get { return this.txtBaseOffSet.Value ?? 0; }
        }

        public Level TopLevelR
        {
            get
            {
                var item = this.drpTopLevels.SelectedItem as KeyValueEntity;

                return item.Tag as Level;
            }
        }

        public double TopOffset
        {
            get { return this.txtTopOffSet.Value ?? 0; }
        }

        /// <summary>
        /// Returns 0 whenever the box is hidden, which is always the case for
        /// CurtainNormerTypes.Curtain. A stale value in the hidden box is therefore never used.
        /// </summary>
        public double LeftOffset
        {
            get
            {
                if (this.txtLeftOffset.Visible)
                {
                    double leftOffSet = this.txtLeftOffset.Value ?? 0;

                    return leftOffSet;
                }
                else
                {
                    return 0;
                }
            }
        }

        public double RightOffset
        {
            get
            {
                if (this.txtRightOffset.Visible)
                {
                    double rightOffSet = this.txtRightOffset.Value ?? 0;

                    return rightOffSet;
                }
                else
                {
                    return 0;
                }
            }
        }

        public bool RoomBounding
        {
            get
            {
                // No control sets this, so walls are reported as not room bounding.
                return false;
            }
        }

        public double Height
        {
            get
            {
                // Uses the elevation difference only, ignoring BaseOffset and TopOffset, and
                // converts it with FromAPI. For example, levels at 0 and 10 internal units give
                // FromAPI(10). Throws if either level combo has no selection.
                var bsLevel = BaseLevel;
                var tLevel = TopLevelR;

                return (tLevel.Elevation - bsLevel.Elevation).FromAPI();
            }
        }



        public int SpacingJustificationH
        {
            get
            {
                // Every grid getter follows this pattern. A disabled editor (its check box
                // cleared) gives a default; otherwise the item is looked up by a literal label
                // that must stay equal to the matching Labels constant. List items hold
                // KeyValueEntity, so the key is returned, not the shown label.
                if (!editorPlanH.Enabled)
                {
                    return 0;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanH.GetEditorItem("对正");

                var val = editorItem.Value as KeyValueEntity;

                return null == val ? 0 : Convert.ToInt32(val.Key);
            }
        }

        public double AngleH
        {
            get
            {
                if (!editorPlanH.Enabled)
                {
                    return 0;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanH.GetEditorItem("角度");
                var val = editorItem.Value;

                // The value is the angle as chosen in the list; Parameters converts it with
                // ToRadian.
                return null == val ? 0 : Convert.ToDouble(val);
            }
        }

        public double OriginH
        {
            get
            {
                if (!editorPlanH.Enabled)
                {
                    return 0;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanH.GetEditorItem("偏移量");

                var val = editorItem.Value;

                // Parameters passes this value through ToAPI before writing it.
                return null == val ? 0 : Convert.ToDouble(val);
            }
        }

        public int SpacingJustificationV
        {
            get
            {
                if (!editorPlanV.Enabled)
                {
                    return 0;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanV.GetEditorItem("对正");

                var val = editorItem.Value as KeyValueEntity;

                return null == val ? 0 : Convert.ToInt32(val.Key);
            }
        }

        public double AngleV
        {
            get
            {
                if (!editorPlanV.Enabled)
                {
                    return 0;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanV.GetEditorItem("角度");
                var val = editorItem.Value;

                return null == val ? 0 : Convert.ToDouble(val);
            }
        }

        public double OriginV
        {
            get
            {
                if (!editorPlanV.Enabled)
                {
                    return 0;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanV.GetEditorItem("偏移量");

                var val = editorItem.Value;

                return null == val ? 0 : Convert.ToDouble(val);
            }
        }

        public int SpacingLayoutH
        {
            get
            {
                if (!editorPlanH.Enabled)
                {
                    return 0;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanH.GetEditorItem("布局");

                var val = editorItem.Value as KeyValueEntity;

                return null == val ? 0 : Convert.ToInt32(val.Key);
            }
        }

        public int SpacingNumDivisionsH
        {
            get
            {
                if (!editorPlanH.Enabled)
                {
                    return 0;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanH.GetEditorItem("数量");

                var val = editorItem.Value;

                // A disabled editor gives 0 but an empty item gives 4. Parameters writes the count
                // only when SpacingLayoutH is 2, which needs the editor enabled, so the 0 never
                // reaches the parameter set.
                return null == val ? 4 : Convert.ToInt32(val);
            }
        }

        public int SpacingNumDivisionsV
        {
            get
            {
                if (!editorPlanV.Enabled)
                {
                    return 0;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanV.GetEditorItem("数量");

                var val = editorItem.Value;

                return null == val ? 4 : Convert.ToInt32(val);
            }
        }

        public double SpacingLengthH
        {
            get
            {
                if (!editorPlanH.Enabled)
                {
                    // Returns 1500 rather than 0 when disabled. Parameters reads it only for
                    // layouts 1, 3 and 5, which need the editor enabled.
                    return 1500;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanH.GetEditorItem("间距");

                var val = editorItem.Value;

                return null == val ? 1500 : Convert.ToDouble(val);
            }
        }

        public bool AdjustBorderH
        {
            get
            {
                if (!editorPlanH.Enabled)
                {
                    return false;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanH.GetEditorItem("调整竖梃尺寸");

                var val = editorItem.Value;

                if (null == val)
                {
                    return false;
                }
                // Any text other than "Yes", including "No", gives false; Parameters writes this
                // as 1 or 0.
                return val.ToString() == "Yes";
            }
        }

        public int SpacingLayoutV
        {
            get
            {
                if (!editorPlanV.Enabled)
                {
                    return 0;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanV.GetEditorItem("布局");

                var val = editorItem.Value as KeyValueEntity;

                return null == val ? 0 : Convert.ToInt32(val.Key);
            }
        }

        public double SpacingLengthV
        {
            get
            {
                if (!editorPlanV.Enabled)
                {
                    return 1500;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanV.GetEditorItem("间距");

                var val = editorItem.Value;

                return null == val ? 1500 : Convert.ToDouble(val);
            }
        }

        public bool AdjustBorderV
        {
            get
            {
                if (!editorPlanV.Enabled)
                {
                    return false;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanV.GetEditorItem("调整竖梃尺寸");

                var val = editorItem.Value;

                if (null == val)
                {
                    return false;
                }

                return val.ToString() == "Yes";
            }
        }

        public ElementId MullionInteriorH
        {
            get
            {
                // For every mullion getter, a disabled editor or key "0" (the "无" entry) gives
                // null. ConfigMullionParams skips a null choice, and ValidateParams rejects it
                // when mullions are hidden. Any other key is the integer id of a MullionType
                // collected in InitializeData.
                if (!editorPlanH2.Enabled)
                {
                    return null;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanH2.GetEditorItem("内部类型");

                var entity = editorItem.Value as KeyValueEntity;

                return null == entity || entity.Key.ToString() == "0"
                    ? null
                    : new ElementId(Convert.ToInt32(entity.Key));
            }
        }

        public ElementId MullionBorder1H
        {
            get
            {
                if (!editorPlanH2.Enabled)
                {
                    return null;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanH2.GetEditorItem("边界1类型");
                KeyValueEntity entity = editorItem.Value as KeyValueEntity;

                return null == entity || entity.Key.ToString() == "0"
                    ? null
                    : new ElementId(Convert.ToInt32(entity.Key));
            }
        }

        public ElementId MullionBorder2H
        {
            get
            {
                if (!editorPlanH2.Enabled)
                {
                    return null;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanH2.GetEditorItem("边界2类型");

                KeyValueEntity entity = editorItem.Value as KeyValueEntity;

                return null == entity || entity.Key.ToString() == "0"
                    ? null
                    : new ElementId(Convert.ToInt32(entity.Key));
            }
        }

        public ElementId MullionInteriorV
        {
            get
            {
                if (!editorPlanV2.Enabled)
                {
                    return null;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanV2.GetEditorItem("内部类型");

                KeyValueEntity entity = editorItem.Value as KeyValueEntity;

                return null == entity || entity.Key.ToString() == "0"
                    ? null
                    : new ElementId(Convert.ToInt32(entity.Key));
            }
        }

        public ElementId MullionBorder1V
        {
            get
            {
                if (!editorPlanV2.Enabled)
                {
                    return null;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanV2.GetEditorItem("边界1类型");

                KeyValueEntity entity = editorItem.Value as KeyValueEntity;

                return null == entity || entity.Key.ToString() == "0"
                    ? null
                    : new ElementId(Convert.ToInt32(entity.Key));
            }
        }

        public ElementId MullionBorder2V
        {
            get
            {
                if (!editorPlanV2.Enabled)
                {
                    return null;
                }

                MultiEditorItem editorItem = null;

                editorItem = editorPlanV2.GetEditorItem("边界2类型");

                KeyValueEntity entity = editorItem.Value as KeyValueEntity;

                return null == entity || entity.Key.ToString() == "0"
                    ? null
                    : new ElementId(Convert.ToInt32(entity.Key));
            }
        }

        /// <summary>
        /// PanelTypeName, PanelTypeOffset and HideMullionFun are written by InitializeData and
        /// drpFormals_SelectedIndexChanged. They are read by ConfigOtherParams and ValidateParams.
        /// </summary>
        public string PanelTypeName { get; private set; }

        public double PanelTypeOffset { get; private set; }

        public HideMullionFuns HideMullionFun { get; private set; }
        /// <summary>
        /// Assigned only in the constructor.
        /// </summary>
        private CurtainNormerTypes m_NormerType;

        public ZENTANOR.RAWall.Service.CurtainNormerTypes NormerType
        {
            get { return m_NormerType; }
        }

        public NamedParamSet Parameters
        {
            get
            {
                // Each read builds a new set and runs ConfigMullionParams and ConfigOtherParams,
                // which create duplicated types in the document. Every read of this property
                // therefore adds new types. Auto embed and the auto join condition are written as
                // 0.
                var ps = new NamedParamSet();
                ps.Add(BuiltInParameter.ALLOW_AUTO_EMBED, 0);
                ps.Add(BuiltInParameter.AUTO_JOIN_CONDITION_WALL, 0);

                ps.Add(BuiltInParameter.SPACING_JUSTIFICATION_HORIZ, SpacingJustificationH);
                ps.Add(BuiltInParameter.CURTAINGRID_ANGLE_HORIZ, AngleH.ToRadian());
                ps.Add(BuiltInParameter.CURTAINGRID_ORIGIN_HORIZ, OriginH.ToAPI());

                ps.Add(BuiltInParameter.SPACING_JUSTIFICATION_VERT, SpacingJustificationV);
                ps.Add(BuiltInParameter.CURTAINGRID_ANGLE_VERT, AngleV.ToRadian());
                ps.Add(BuiltInParameter.CURTAINGRID_ORIGIN_VERT, OriginV.ToAPI());

                // Only the parameters that fit the layout are written. A disabled editor reports
                // layout 0, so only the layout key is added. The key groups match
                // editorPlanH_EditorItemValueChanged, so the items written are the ones the user
                // could edit.
                switch (SpacingLayoutH)
                {
                    case 0:
                        ps.Add(BuiltInParameter.SPACING_LAYOUT_HORIZ, SpacingLayoutH);
                        break;
                    case 2:
                        ps.Add(BuiltInParameter.SPACING_LAYOUT_HORIZ, SpacingLayoutH);
                        ps.Add(BuiltInParameter.SPACING_NUM_DIVISIONS_HORIZ, SpacingNumDivisionsH);
                        break;
                    case 1:
                    case 3:
                    case 5:
                        ps.Add(BuiltInParameter.SPACING_LAYOUT_HORIZ, SpacingLayoutH);
                        ps.Add(BuiltInParameter.SPACING_LENGTH_HORIZ, SpacingLengthH.ToAPI());
                        ps.Add(BuiltInParameter.CURTAINGRID_ADJUST_BORDER_HORIZ, AdjustBorderH ? 1 : 0);
                        break;
                }

                switch (SpacingLayoutV)
                {
                    case 0:
                        ps.Add(BuiltInParameter.SPACING_LAYOUT_VERT, SpacingLayoutV);
                        break;
                    case 2:
                        ps.Add(BuiltInParameter.SPACING_LAYOUT_VERT, SpacingLayoutV);
                        ps.Add(BuiltInParameter.SPACING_NUM_DIVISIONS_VERT, SpacingNumDivisionsV);
                        break;
                    case 1:
                    case 3:
                    case 5:
                        ps.Add(BuiltInParameter.SPACING_LAYOUT_VERT, SpacingLayoutV);
                        ps.Add(BuiltInParameter.SPACING_LENGTH_VERT, SpacingLengthV.ToAPI());
                        ps.Add(BuiltInParameter.CURTAINGRID_ADJUST_BORDER_VERT, AdjustBorderV ? 1 : 0);
                        break;
                }

                // The mullion and panel steps each run in their own transaction and add the ids of
                // the types they produce to ps. If a step fails it shows the message and leaves
                // its parameters out.
                this.ConfigMullionParams(ps);

                ps.Add(BuiltInParameter.WALL_KEY_REF_PARAM, 1);

                this.ConfigOtherParams(ps);

                // Only the WallCurtain normer type gets FUNCTION_PARAM.
                if (NormerType == CurtainNormerTypes.WallCurtain)
                {
                    ps.Add(BuiltInParameter.FUNCTION_PARAM, 1);
                }

                return ps;
            }
        }

        /// <summary>
        /// Horizontal and vertical constants share the same strings, so a label identifies an item
        /// only within one editor. The getters use literals with the same text, so a change here
        /// must be copied to them.
        /// </summary>
        private class Labels
        {
            public const string SPACING_JUSTIFICATION_HORIZ = "对正";
            public const string CURTAINGRID_ANGLE_HORIZ = "角度";
            public const string CURTAINGRID_ORIGIN_HORIZ = "偏移量";

            public const string SPACING_JUSTIFICATION_VERT = "对正";
            public const string CURTAINGRID_ANGLE_VERT = "角度";
            public const string CURTAINGRID_ORIGIN_VERT = "偏移量";

            public const string SPACING_LAYOUT_HORIZ = "布局";
            public const string SPACING_LENGTH_HORIZ = "间距";
            public const string SPACING_NUM_DIVISIONS_HORIZ = "数量";
            public const string CURTAINGRID_ADJUST_BORDER_HORIZ = "调整竖梃尺寸";

            public const string SPACING_LAYOUT_VERT = "布局";
            public const string SPACING_LENGTH_VERT = "间距";
            public const string SPACING_NUM_DIVISIONS_VERT = "数量";
            public const string CURTAINGRID_ADJUST_BORDER_VERT = "调整竖梃尺寸";

            public const string AUTO_MULLION_INTERIOR_HORIZ = "内部类型";
            public const string AUTO_MULLION_BORDER1_HORIZ = "边界1类型";
            public const string AUTO_MULLION_BORDER2_HORIZ = "边界2类型";

            public const string AUTO_MULLION_INTERIOR_VERT = "内部类型";
            public const string AUTO_MULLION_BORDER1_VERT = "边界1类型";
            public const string AUTO_MULLION_BORDER2_VERT = "边界2类型";
        }

        /// <summary>
        /// Copies the chosen mullion type under a unique name and sets its sizes in millimetres
        /// from the config dictionary, then returns the copy's id. It creates an element, so it
        /// needs the open transaction from ConfigMullionParams. An id that is not a MullionType is
        /// returned unchanged and nothing is copied.
        /// </summary>
        private ElementId ConfigMullionParamDetails(ElementId mullionId, Dictionary<string, object> configs)
        {
            MullionType mullion = this.wrapper.Doc.GetElement(mullionId) as MullionType;
            if (null == mullion)
            {
                return mullionId;
            }

            var newMul = mullion.DuplicateT(mullion.Name + "_ZENTANOR" + PubMethod.CreateUniqueName());
            // The values are config keys, and several parameters read the same key. Only
            // parameters the copy actually has are written. A key missing from configs makes the
            // dictionary indexer throw KeyNotFoundException, which ConfigMullionParams catches.
            // With configs null, the copy is still made but keeps the source sizes.
            var ps = new Dictionary<BuiltInParameter, string>();
            ps.Add(BuiltInParameter.RAW_CURTAIN_MULLION_WIDTH2_PARAM, "边2宽度");
            ps.Add(BuiltInParameter.RAW_CURTAIN_MULLION_PROFILE_WIDTH_PARAM, "边2宽度");
            ps.Add(BuiltInParameter.RAW_CURTAIN_MULLION_SYSPANEL_MULLION_OFFSET_PARAM, "墙爪长度");
            ps.Add(BuiltInParameter.RAW_FAMPARAM_MULLION_WIDTH_2, "边2宽度");
            ps.Add(BuiltInParameter.RAW_FAMPARAM_MULLION_HEIGHT_2, "边2宽度");
            ps.Add(BuiltInParameter.RAW_FAMPARAM_MULLION_WIDTH_1, "边1宽度");
            ps.Add(BuiltInParameter.RAW_FAMPARAM_MULLION_HEIGHT_1, "边2宽度");
            ps.Add(BuiltInParameter.RAW_FAMPARAM_MULLION_OFFSET_1, "墙爪长度");

            foreach (var p in ps)
            {
                if (null != configs && newMul.ExsitsParameter(p.Key))
                {
                    newMul.SetParameterMm(p.Key, System.Convert.ToDouble(configs[p.Value]));
                }
            }

            return newMul.Id;
        }

        /// <summary>
        /// All mullion copies are made inside one transaction. Any exception shows its message,
        /// skips the remaining directions and rolls the transaction back.
        /// </summary>
        private void ConfigMullionParams(NamedParamSet ps)
        {
            Transaction trans = null;
            try
            {
                trans = new Transaction(this.wrapper.Doc, PubMethod.CreateUniqueName());
                trans.StartTrans();
                // configs may be null; ConfigMullionParamDetails then copies types without
                // resizing them.
                var configs = this.LoadConfigFrom("ZENTANOR.MullionSizeConfig");

                // Each mullion getter is read twice, once for the null check and once for the id,
                // and both reads query the editor.
                if (MullionInteriorH != null)
                {
                    ps.Add(BuiltInParameter.AUTO_MULLION_INTERIOR_HORIZ, ConfigMullionParamDetails(MullionInteriorH, configs)); //内部竖梃
                }

                if (MullionBorder1H != null)
                {
                    ps.Add(BuiltInParameter.AUTO_MULLION_BORDER1_HORIZ, ConfigMullionParamDetails(MullionBorder1H, configs)); //第一边缘竖梃
                }

                if (MullionBorder2H != null)
                {
                    ps.Add(BuiltInParameter.AUTO_MULLION_BORDER2_HORIZ, ConfigMullionParamDetails(MullionBorder2H, configs)); //第二边缘竖梃
                }

                if (MullionInteriorV != null)
                {
                    ps.Add(BuiltInParameter.AUTO_MULLION_INTERIOR_VERT, ConfigMullionParamDetails(MullionInteriorV, configs));   //内部竖梃
                }

                if (MullionBorder1V != null)
                {
                    ps.Add(BuiltInParameter.AUTO_MULLION_BORDER1_VERT, ConfigMullionParamDetails(MullionBorder1V, configs));   //第一边缘竖梃
                }

                if (MullionBorder2V != null)
                {
                    ps.Add(BuiltInParameter.AUTO_MULLION_BORDER2_VERT, ConfigMullionParamDetails(MullionBorder2V, configs));   //第二边缘竖梃
                }


                trans.CommitTrans();
            }

            catch (Exception ex)
            {
                if (null != trans)
                {
                    trans.RollBackTrans();
                }
                MessageShowBase.Infomation(ex.Message);
            }
        }

        private void ConfigOtherParams(NamedParamSet ps)
        {
            try
            {
                // Resolves the panel type in three ways. First it looks for an exact name match.
                // Otherwise, for the point-supported panel name, it builds a symbol through
                // CurtainWallPanelSymbolService. Failing both, it duplicates the first PanelType.
                Transaction trans = new Transaction(this.wrapper.Doc, PubMethod.CreateUniqueName());
                trans.StartTrans();

                var panelTypes = this.wrapper.Doc.GetElements<PanelType>();

                FamilySymbol panelType = panelTypes.Find(p => p.Name == this.PanelTypeName);

                // A type found by name is changed in place, so its new offset applies to every
                // wall of that type. The duplicate path confines the change to a fresh copy.
                if (null == panelType)
                {
                    if (this.PanelTypeName == "点爪式幕墙嵌板1")
                    {
                        var symbolService = new CurtainWallPanelSymbolService(this.wrapper.Doc, this.PanelTypeName);
                        panelType = symbolService.GetFamilySymbol(PubMethod.CreateUniqueName());
                    }

                    else if (panelTypes.Count > 0)
                    {
                        panelType = panelTypes.First();

                        panelType = panelType.DuplicateT<PanelType>(panelType.Name + "_" + PubMethod.CreateUniqueName());
                    }
                }

                if (null != panelType)
                {
                    // The same converted offset is written under three parameter names.
                    // PanelTypeOffset is 0.5 for "隐框" and the config "墙爪长度" value for
                    // point-supported walls.
                    panelType.SetParameter("偏移", this.PanelTypeOffset.ToAPI());
                    panelType.SetParameter("偏移量", this.PanelTypeOffset.ToAPI());
                    panelType.SetParameter("CURTAIN_WALL_SYSPANEL_OFFSET", this.PanelTypeOffset.ToAPI());

                    // If the document has no PanelType and the name is not the point-supported
                    // one, panelType stays null and AUTO_PANEL_WALL is left out of ps. On an
                    // exception the message is shown and CommitTrans is not reached.
                    ps.Add(BuiltInParameter.AUTO_PANEL_WALL, panelType.Id);
                }

                trans.CommitTrans();
            }

            catch (Exception ex)
            {
                MessageShowBase.Infomation(ex.Message);
            }

        }

        /// <summary>
        /// 检验输入参数
        /// </summary>
        /// <returns></returns>
        public bool ValidateParams()
        {
            // Fails only when the top level is at or below the base and both offset texts are
            // exactly "0". For example, base and top at the same level with top offset "4000"
            // passes, while the same pair with both offsets "0" fails.
            if (this.TopLevelR.Elevation <= this.BaseLevel.Elevation && this.txtBaseOffSet.Text.Equals("0") && this.txtTopOffSet.Text.Equals("0"))//两个正平齐
            {
                MessageShowBase.Infomation("顶部标高设置不合理！");
                return false;
            }

            // 隐藏竖挺
            if (HideMullionFun != HideMullionFuns.None)
            {
                // When mullions are hidden, all three mullion choices in each direction must be
                // set. Clearing a mullion check box disables its editor, turns all three choices
                // null and fails here.
                if (MullionInteriorH == null || MullionBorder1H == null || MullionBorder2H == null)
                {
                    MessageShowBase.Infomation("水平竖挺必须全部设置！");

                    return false;
                }

                if (MullionInteriorV == null || MullionBorder1V == null || MullionBorder2V == null)
                {
                    MessageShowBase.Infomation("垂直竖挺必须全部设置！");

                    return false;
                }
            }

            return true;
        }

        private void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)//底部标高
        {
            // Rebuilds the top level list from levelInfos.Levels whenever the base level changes.
            LevelInfos levelInfos = this.wrapper.Doc.GetLevelInfos();

            KeyValueEntity item = drpBaseLevels.SelectedItem as KeyValueEntity;

            if (item != null)
            {
                Level lvl = item.Tag as Level;

                Level topLevel = this.TopLevelR;

                // Case 1: the new base equals the selected top and is also the first level in
                // levelInfos.Levels. The first top entry is then selected, the top offset set to
                // "4000", and the handler returns without rebuilding. Case 2: the same level but
                // not the first one falls through to the rebuild and keeps the current offset
                // text. Case 3: a different level resets the offset to "0".
                if (lvl.IsEqual(topLevel))
                {
                    if (BaseLevel.Elevation.IsEqual(levelInfos.Levels[0].Elevation))
                    {
                        this.drpTopLevels.SelectedIndex = 0;
                        this.txtTopOffSet.Text = "4000";
                        return;
                    }
                }
                else
                {
                    this.txtTopOffSet.Text = "0";
                }

                bool foundHigherLevel = false;
                // Elevations are compared after rounding to two decimals, so a level within that
                // rounding of the base does not count as higher. For example, with levels at 0,
                // 3.5 and 7 and base 3.5, the list holds only 7, which is then selected.
                foreach (Level otherLevel in levelInfos.Levels)
                {
                    if (System.Math.Round(otherLevel.Elevation, 2) > System.Math.Round(lvl.Elevation, 2))
                    {
                        if (!foundHigherLevel)
                        {
                            this.drpTopLevels.Items.Clear();
                            foundHigherLevel = true;
                        }

                        this.drpTopLevels.Items.Add(ComboBoxExtend.CreateKeyValueItem(otherLevel));
                    }
                }

                if (this.drpTopLevels.Items.Count > 0)
                {
                    // After Items.Clear the index is -1, so setting it to 0 raises
                    // drpTopLevels_SelectedIndexChanged, which rewrites txtTopOffSet from the two
                    // elevations.
                    this.drpTopLevels.SelectedIndex = 0;
                }

                if (!foundHigherLevel)
                {
                    // With no higher level, the top list holds the base level itself and the top
                    // offset becomes "4000".
                    this.drpTopLevels.Items.Clear();
                    this.drpTopLevels.Items.Add(ComboBoxExtend.CreateKeyValueItem(lvl));
                    this.drpTopLevels.SelectedIndex = 0;
                    this.txtTopOffSet.Text = "4000";
                }
            }
        }

        private void check_Clicked(object sender, EventArgs e)
        {
            // Wired to all six creation mode radio buttons and to the form's Click event; it hands
            // over to AnewExecuteDbl.
            AnewExecuteDbl();
        }

        private void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing happens until a base level is selected. For example, with base 3.5, a top of
            // 3.5 sets "4000", a top of 7 sets "0", and a top below the base re-assigns the base
            // index and sets "4000".
            if (drpBaseLevels.SelectedIndex != -1)
            {
                if (TopLevelR.Elevation < BaseLevel.Elevation)
                {
                    drpBaseLevels.SelectedIndex = drpBaseLevels.SelectedIndex;
                    this.txtTopOffSet.Text = "4000";
                    return;
                }

                if (TopLevelR.Elevation.IsEqual(BaseLevel.Elevation))
                {
                    this.txtTopOffSet.Text = "4000";
                    return;
                }

                txtTopOffSet.Text = "0";
            }
        }

        private void chkGridPsH_CheckedChanged(object sender, EventArgs e)
        {
            // Each check box drives its editor's Enabled state. Every getter tests Enabled first,
            // so clearing a box makes all of that editor's values fall back to their defaults.
            this.editorPlanH.SetEnabled((sender as CheckBox).Checked);
        }

        private void chkGridPsV_CheckedChanged(object sender, EventArgs e)
        {
            this.editorPlanV.SetEnabled((sender as CheckBox).Checked);
        }

        private void chkTypePsH_CheckedChanged(object sender, EventArgs e)
        {
            this.editorPlanH2.SetEnabled((sender as CheckBox).Checked);
        }

        private void chkTypePsV_CheckedChanged(object sender, EventArgs e)
        {
            this.editorPlanV2.SetEnabled((sender as CheckBox).Checked);
        }

        private void drpCWallTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item's text must match these literals. An unmatched text leaves
            // drpFormals as it was and just reselects its first entry.
            string cwallType = drpCWallTypes.SelectedItem.ToString();

            switch (cwallType)
            {
                case "框支幕墙":
                    ComboBoxExtend.LoadItems(drpFormals, "明框", "隐框", "半隐框");
                    break;

                case "全玻幕墙":
                    ComboBoxExtend.LoadItems(drpFormals, "整块", "分块");
                    break;

                case "点支幕墙":
                    ComboBoxExtend.LoadItems(drpFormals, "无");
                    break;
            }

            if (drpFormals.Items.Count > 0)
            {
                // Raises drpFormals_SelectedIndexChanged, which applies the defaults for the new
                // first shape.
                drpFormals.SelectedIndex = 0;
            }
        }

        private void drpFormals_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset first so that a previous shape's panel name, offset or hide mode does not
            // carry over.
            this.PanelTypeName = "玻璃";
            this.PanelTypeOffset = 0;
            this.HideMullionFun = HideMullionFuns.None;

            // During the initial load drpFormals may have no selection, so formalType is then
            // empty and no inner case matches.
            var cwallType = drpCWallTypes != null ? drpCWallTypes.SelectedItem.ToString() : string.Empty;
            var formalType = drpFormals.SelectedItem != null ? drpFormals.SelectedItem.ToString() : string.Empty;


            switch (cwallType)
            {
                case "框支幕墙":
                    switch (formalType)
                    {
                        case "明框":
                            this.chkGridPsH.Checked = true;
                            this.chkGridPsV.Checked = true;
                            this.chkTypePsH.Checked = true;
                            this.chkTypePsV.Checked = true;
                            break;
                        case "隐框":
                            this.chkGridPsH.Checked = true;
                            this.chkGridPsV.Checked = true;
                            this.chkTypePsH.Checked = true;
                            this.chkTypePsV.Checked = true;
                            this.PanelTypeOffset = 0.5;
                            break;
                        case "半隐框":
                            this.chkGridPsH.Checked = true;
                            this.chkGridPsV.Checked = true;
                            this.chkTypePsH.Checked = true;
                            this.chkTypePsV.Checked = true;
                            // A yes answer hides horizontal mullions and a no answer hides
                            // vertical ones. Either way ValidateParams then requires all six
                            // mullion choices.
                            if (MessageShowBase.Question("要隐蔽水平竖挺（选是）吗？隐蔽垂直竖挺（选否）"))
                            {
                                this.HideMullionFun = HideMullionFuns.Horizontal;
                            }
                            else
                            {
                                this.HideMullionFun = HideMullionFuns.Vertical;
                            }
                            break;
                    }
                    break;
                case "全玻幕墙":
                    switch (formalType)
                    {
                        case "整块":
                            // "整块" disables all four editors. "分块" keeps only the vertical grid
                            // editor enabled, so every other getter reports its default.
                            this.chkGridPsH.Checked = false;
                            this.chkGridPsV.Checked = false;
                            this.chkTypePsH.Checked = false;
                            this.chkTypePsV.Checked = false;
                            break;
                        case "分块":
                            this.chkGridPsH.Checked = false;
                            this.chkGridPsV.Checked = true;
                            this.chkTypePsH.Checked = false;
                            this.chkTypePsV.Checked = false;
                            break;
                    }
                    break;
                case "点支幕墙":
                    // Empties drpFormals, so no shape stays selected for point-supported walls.
                    // The panel name chosen here makes ConfigOtherParams use
                    // CurtainWallPanelSymbolService when no type of that name exists yet.
                    this.drpFormals.Items.Clear();

                    this.chkGridPsH.Checked = true;
                    this.chkGridPsV.Checked = true;
                    this.chkTypePsH.Checked = false;
                    this.chkTypePsV.Checked = true;
                    this.PanelTypeName = "点爪式幕墙嵌板1";

                    var configs = this.LoadConfigFrom("ZENTANOR.MullionSizeConfig");

                    if (null != configs)
                    {
                        // Uses the same config key, "墙爪长度", that ConfigMullionParamDetails writes
                        // to the mullion offset parameters. With no config the offset is 0.
                        this.PanelTypeOffset = Convert.ToDouble(configs["墙爪长度"]);
                    }
                    else
                    {
                        this.PanelTypeOffset = 0;
                    }
                    break;
            }
        }

        #region function

        private void AddLocationOffset(System.Windows.Forms.Control c, int intOffset)
        {
            // Moves only along X and keeps Y, adding to wherever the control currently sits.
            c.Location = new System.Drawing.Point(c.Location.X + intOffset, c.Location.Y);
        }

        private void SetControlWidth(int intWidth, params System.Windows.Forms.Control[] ctrls)
        {
            foreach (System.Windows.Forms.Control control in ctrls)
            {
                control.Width = intWidth;
            }
        }

        private void editorPlanH_EditorItemValueChanged(object sender, EditorItemValueChangedEventArgs e)
        {
            // Reacts only to the layout item. Reading SpacingLayoutH means a disabled editor falls
            // into case 0, which disables all three dependent items. Keys 1, 3 and 5 enable
            // spacing, key 2 enables the count, and any key but 0 enables the border option.
            if (e.EditorItem.Label == "布局")
            {
                var value = SpacingLayoutH;
                switch (value)
                {
                    case 0:
                        this.editorPlanH.SetEnabled("间距", false);
                        this.editorPlanH.SetEnabled("数量", false);
                        this.editorPlanH.SetEnabled("调整竖梃尺寸", false);
                        break;
                    case 2:
                        this.editorPlanH.SetEnabled("间距", false);
                        this.editorPlanH.SetEnabled("数量", true);
                        this.editorPlanH.SetEnabled("调整竖梃尺寸", true);
                        break;
                    case 1:
                    case 3:
                    case 5:
                        this.editorPlanH.SetEnabled("间距", true);
                        this.editorPlanH.SetEnabled("数量", false);
                        this.editorPlanH.SetEnabled("调整竖梃尺寸", true);
                        break;
                }
            }
        }

        private void editorPlanV_EditorItemValueChanged(object sender, EditorItemValueChangedEventArgs e)
        {
            // Mirrors the horizontal handler for editorPlanV, reading SpacingLayoutV.
            if (e.EditorItem.Label == "布局")
            {
                var value = SpacingLayoutV;
                switch (value)
                {
                    case 0:
                        this.editorPlanV.SetEnabled("间距", false);
                        this.editorPlanV.SetEnabled("数量", false);
                        this.editorPlanV.SetEnabled("调整竖梃尺寸", false);
                        break;
                    case 2:
                        this.editorPlanV.SetEnabled("间距", false);
                        this.editorPlanV.SetEnabled("数量", true);
                        this.editorPlanV.SetEnabled("调整竖梃尺寸", true);
                        break;
                    case 1:
                    case 3:
                    case 5:
                        this.editorPlanV.SetEnabled("间距", true);
                        this.editorPlanV.SetEnabled("数量", false);
                        this.editorPlanV.SetEnabled("调整竖梃尺寸", true);
                        break;
                }
            }
        }



        #endregion

        /// <summary>
        /// The explicit interface property reads and writes the form's own Control.Tag, so both
        /// views share one value.
        /// </summary>
        object ICurtainConfig.Tag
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
