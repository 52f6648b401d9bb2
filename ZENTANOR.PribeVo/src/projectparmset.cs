/*
 * Shows a tabbed dialog where the user views and edits the project's rebar settings for beams,
 * columns and walls. On load, each combo box is filled with its fixed option list and then set
 * from the ProjectDeal property of the same name. On Confirm, the current text of every box goes
 * back through ProjectDeal.AddSysParameter as a key, a caption and a value, and the dialog closes
 * with OK. Cancel closes with Cancel and writes nothing. The L-corner value read at load is kept
 * so that Confirm can tell whether it changed, and only then copy the new value into every row of
 * ProjectDeal.DtWallJLQ.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.PribeVo
{
    public partial class ProjectParmSet : Form
    {
        /// <summary>
        /// Holds ProjectDeal.LCornerLink as read in the Load handler, and stays empty until Load
        /// runs. Confirm compares the box against it to decide whether the wall table rows need
        /// rewriting.
        /// </summary>
        private String strOldLCornerLink="";
        public ProjectParmSet()
        {
            InitializeComponent();
            this.Icon = AppBaseInfo.AppIcon;
        }

        /// <summary>
        /// The steps for each group run in a fixed order: style and items first, then values. A
        /// DropDownList box only takes a Text that matches one of its items, so a stored value that
        /// isn't in the list leaves a fresh box with no selection, and Confirm would then pass an
        /// empty string.
        /// </summary>
        private void ProjectParmSet_Load(object sender, EventArgs e)
        {
            #region 梁参数
            // DropDownList limits the user to the listed joint types, so this box's Text is always
            // one of these strings or empty.
            cbBLinkType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbBLinkType.Items.Add("绑扎搭接");
            cbBLinkType.Items.Add("电渣压力焊");
            cbBLinkType.Items.Add("闪光对焊");
            cbBLinkType.Items.Add("搭接双面焊");
            cbBLinkType.Items.Add("搭接单面焊");
            cbBLinkType.Items.Add("套筒连接");
            cbBPercent.DropDownStyle = ComboBoxStyle.DropDownList;
            cbBPercent.Items.Add("25％");
            cbBPercent.Items.Add("50％");
            cbBPercent.Items.Add("100％");
            cbBBindDia.DropDownStyle = ComboBoxStyle.DropDownList;
            cbBBindDia.Items.Add("14");
            cbBBindDia.Items.Add("16");
            cbBBindDia.Items.Add("18");
            cbBBindDia.Items.Add("20");
            cbBBindDia.Items.Add("22");
            cbBBindDia.Items.Add("25");
            cbBMechanicalLink.DropDownStyle = ComboBoxStyle.DropDownList;
            cbBMechanicalLink.Items.Add("No");
            cbBMechanicalLink.Items.Add("Yes");
            // cbBFixedLen keeps the default editable DropDown style, so 9 and 12 are only
            // suggestions. Any typed length is accepted and saved exactly as typed.
            cbBFixedLen.Items.Add("9");
            cbBFixedLen.Items.Add("12");
            cbBSmooth.DropDownStyle = ComboBoxStyle.DropDownList;
            cbBSmooth.Items.Add("No");
            cbBSmooth.Items.Add("Yes");
            cbBCLinkType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbBCLinkType.Items.Add("梁插柱");
            cbBCLinkType.Items.Add("柱插梁");
            cbBUpRebarTo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbBUpRebarTo.Items.Add("柱筋内侧");
            cbBUpRebarTo.Items.Add("柱筋齐平");
            cbBUpAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            cbBUpAlign.Items.Add("对齐");
            cbBUpAlign.Items.Add("错开");
            cbBUpSpace.DropDownStyle = ComboBoxStyle.DropDownList;
            // This list mixes a number with a text option. The net-spacing box below stays
            // editable, while this one does not.
            cbBUpSpace.Items.Add("25");
            cbBUpSpace.Items.Add("下部纵筋直径");
            cbBCSpace.Items.Add("15");
            cbBCSpace.Items.Add("20");
            cbBCSpace.Items.Add("25");

            // Stored values select an item only when they match an item's text, so a stored
            // BPercent must use the same full-width ％ character as the items.
            cbBLinkType.Text = ProjectDeal.BLinkType;
            cbBPercent.Text = ProjectDeal.BPercent;
            // BBindDia goes through ToString before matching. A result of "20" selects that item,
            // but "12" is not among the beam items (14 to 25) and leaves the box unselected.
            cbBBindDia.Text = ProjectDeal.BBindDia.ToString();
            cbBMechanicalLink.Text = ProjectDeal.BMechanicalLink;
            cbBSmooth.Text = ProjectDeal.BSmooth;
            cbBFixedLen.Text = ProjectDeal.BFixedLen;
            cbBCLinkType.Text = ProjectDeal.BCLinkType;
            cbBUpRebarTo.Text = ProjectDeal.BUpRebarTo;
            cbBUpAlign.Text = ProjectDeal.BUpAlign;
            cbBUpSpace.Text = ProjectDeal.BUpSpace;
            cbBCSpace.Text = ProjectDeal.BCSpace;
            #endregion

            #region 柱参数
            // The column joint list has eight options, two more than the beam list, so some stored
            // column values have no beam counterpart.
            cbCLinkType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCLinkType.Items.Add("绑扎搭接");
            cbCLinkType.Items.Add("电渣压力焊");
            cbCLinkType.Items.Add("闪光对焊");
            cbCLinkType.Items.Add("搭接双面焊");
            cbCLinkType.Items.Add("搭接单面焊");
            cbCLinkType.Items.Add("套筒连接");
            cbCLinkType.Items.Add("平螺纹连接");
            cbCLinkType.Items.Add("锥螺纹连接");
            cbCPercent.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCPercent.Items.Add("25％");
            cbCPercent.Items.Add("50％");
            cbCPercent.Items.Add("100％");
            cbCBindDia.DropDownStyle = ComboBoxStyle.DropDownList;
            // Column diameters start at 12, one step lower than the beam and wall lists.
            cbCBindDia.Items.Add("12");
            cbCBindDia.Items.Add("14");
            cbCBindDia.Items.Add("16");
            cbCBindDia.Items.Add("18");
            cbCBindDia.Items.Add("20");
            cbCBindDia.Items.Add("22");
            cbCBindDia.Items.Add("25");
            cbCBLinkType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCBLinkType.Items.Add("梁插柱");
            cbCBLinkType.Items.Add("柱插梁");
            cbCFixedLen.Items.Add("9");
            cbCFixedLen.Items.Add("12");
            cbCWCLinkType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCWCLinkType.Items.Add("重叠一层");
            cbCWCLinkType.Items.Add("重叠一段");
            cbCSmooth.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCSmooth.Items.Add("No");
            cbCSmooth.Items.Add("Yes");
            cbCFoundType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCFoundType.Items.Add("平板筏基");
            cbCFoundType.Items.Add("梁板筏基");
            // The foundation height and cover boxes stay editable with one suggested value each,
            // so the stored value can be any typed text.
            cbCFoundHigh.Items.Add("1.8");
            cbCFoundPt.Items.Add("50");

            cbCLinkType.Text = ProjectDeal.CLinkType;
            cbCPercent.Text = ProjectDeal.CPercent;
            cbCBindDia.Text = ProjectDeal.CBindDia.ToString();
            cbCBLinkType.Text = ProjectDeal.CBLinkType;
            cbCFixedLen.Text = ProjectDeal.CFixedLen;
            cbCWCLinkType.Text = ProjectDeal.CWCLinkType;
            cbCSmooth.Text = ProjectDeal.CSmooth;
            cbCFoundType.Text = ProjectDeal.CFoundType;
            cbCFoundHigh.Text = ProjectDeal.CFoundHigh;
            cbCFoundPt.Text = ProjectDeal.CFoundPt;
            #endregion

            #region 墙参数
            // These seven options come in a different order from the column list. Matching is by
            // text, so the order doesn't change which item a stored value selects.
            cbWLinkType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbWLinkType.Items.Add("电渣压力焊");
            cbWLinkType.Items.Add("闪光对焊");
            cbWLinkType.Items.Add("搭接双面焊");
            cbWLinkType.Items.Add("搭接单面焊");
            cbWLinkType.Items.Add("平螺纹连接");
            cbWLinkType.Items.Add("锥螺纹连接");
            cbWLinkType.Items.Add("套筒连接");
            cbWPercent.DropDownStyle = ComboBoxStyle.DropDownList;
            // Walls offer only 50％ and 100％, so a stored 25％ selects nothing here.
            cbWPercent.Items.Add("50％");
            cbWPercent.Items.Add("100％");
            cbWBindDia.DropDownStyle = ComboBoxStyle.DropDownList;
            cbWBindDia.Items.Add("14");
            cbWBindDia.Items.Add("16");
            cbWBindDia.Items.Add("18");
            cbWBindDia.Items.Add("20");
            cbWBindDia.Items.Add("22");
            cbWBindDia.Items.Add("25");
            cbWBindDia.Items.Add("28");
            cbWFixedLen.Items.Add("9");
            cbWFixedLen.Items.Add("12");
            cbWFoundHigh.Items.Add("1.8");
            cbWFoundPt.Items.Add("50");
            cbWSmooth.DropDownStyle = ComboBoxStyle.DropDownList;
            cbWSmooth.Items.Add("No");
            cbWSmooth.Items.Add("Yes");
            cbLCornerLink.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLCornerLink.Items.Add("单侧搭接");
            cbLCornerLink.Items.Add("两侧搭接");
            cbLCornerLink.Items.Add("转角搭接");

            cbWLinkType.Text = ProjectDeal.WLinkType;
            cbWPercent.Text = ProjectDeal.WPercent;
            cbWBindDia.Text = ProjectDeal.WBindDia.ToString();
            cbWFixedLen.Text = ProjectDeal.WFixedLen;
            cbWFoundHigh.Text = ProjectDeal.WFoundHigh;
            cbWFoundPt.Text = ProjectDeal.WFoundPt;
            cbWSmooth.Text = ProjectDeal.WSmooth;
            cbLCornerLink.Text = ProjectDeal.LCornerLink;
            // The snapshot comes from the property, not from the box. A stored value that matched
            // no item is still remembered exactly as stored.
            strOldLCornerLink = ProjectDeal.LCornerLink;
            #endregion
        }

        /// <summary>
        /// Writes every box back, changed or not, in the order beams, columns, walls. Each key
        /// matches the ProjectDeal property read in Load. Nothing is checked first, so the editable
        /// boxes pass through whatever was typed.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            #region 梁参数
            ProjectDeal.AddSysParameter("BLinkType", "接头类型", cbBLinkType.Text);
            ProjectDeal.AddSysParameter("BPercent", "接头百分率", cbBPercent.Text);
            ProjectDeal.AddSysParameter("BBindDia", "绑扎搭接直径小于", cbBBindDia.Text);
            ProjectDeal.AddSysParameter("BMechanicalLink", "末端是否机械锚固", cbBMechanicalLink.Text); 
            ProjectDeal.AddSysParameter("BSmooth", "是否使用滑模", cbBSmooth.Text);
            ProjectDeal.AddSysParameter("BFixedLen", "定长尺寸", cbBFixedLen.Text);

            ProjectDeal.AddSysParameter("BCLinkType", "梁柱纵筋搭接方式", cbBCLinkType.Text);            
            ProjectDeal.AddSysParameter("BUpRebarTo", "梁上部纵筋伸至", cbBUpRebarTo.Text); 
            ProjectDeal.AddSysParameter("BUpAlign", "上下纵筋垂直段排列方式", cbBUpAlign.Text);
            ProjectDeal.AddSysParameter("BUpSpace", "上部1-2排纵筋净矩", cbBUpSpace.Text);
            ProjectDeal.AddSysParameter("BCSpace", "梁柱纵筋净距", cbBCSpace.Text);
            #endregion   

            #region 柱参数
            ProjectDeal.AddSysParameter("CLinkType", "接头类型", cbCLinkType.Text);
            ProjectDeal.AddSysParameter("CPercent", "接头百分率", cbCPercent.Text);
            ProjectDeal.AddSysParameter("CBindDia", "绑扎搭接直径小于", cbCBindDia.Text);

            ProjectDeal.AddSysParameter("CBLinkType", "顶层梁柱纵筋连接", cbCBLinkType.Text);
            ProjectDeal.AddSysParameter("CFixedLen", "定长尺寸", cbCFixedLen.Text);
            ProjectDeal.AddSysParameter("CWCLinkType", "墙上柱锚固方式", cbCWCLinkType.Text);
            ProjectDeal.AddSysParameter("CSmooth", "是否使用滑模", cbCSmooth.Text);
            ProjectDeal.AddSysParameter("CFoundType", "基础区分", cbCFoundType.Text);
            ProjectDeal.AddSysParameter("CFoundHigh", "基础高度", cbCFoundHigh.Text);
            ProjectDeal.AddSysParameter("CFoundPt", "基础保护层厚", cbCFoundPt.Text); 
            #endregion

            #region 墙
            ProjectDeal.AddSysParameter("WLinkType", "接头类型", cbWLinkType.Text);
            ProjectDeal.AddSysParameter("WPercent", "接头百分率", cbWPercent.Text);
            ProjectDeal.AddSysParameter("WBindDia", "绑扎搭接直径小于", cbWBindDia.Text);
            ProjectDeal.AddSysParameter("WFixedLen", "定长尺寸", cbWFixedLen.Text);
            ProjectDeal.AddSysParameter("WFoundHigh", "基础高度", cbWFoundHigh.Text);
            ProjectDeal.AddSysParameter("WFoundPt", "基础保护层厚", cbWFoundPt.Text);
            ProjectDeal.AddSysParameter("WSmooth", "是否使用滑模", cbWSmooth.Text);
            ProjectDeal.AddSysParameter("LCornerLink", "L转角柱锚固方式：", cbLCornerLink.Text);
            // Rows are rewritten only when the L-corner choice differs from the load snapshot. For
            // example, switching to another option and confirming sets the LCornerLink column of
            // every DtWallJLQ row to the new text. Confirming with no change leaves the per-row
            // values as they were, and a null table skips the loop.
            if ((strOldLCornerLink != cbLCornerLink.Text)&&(ProjectDeal.DtWallJLQ!=null))
            {
                foreach (System.Data.DataRow dr in ProjectDeal.DtWallJLQ.Rows)
                {
                    dr["LCornerLink"] = cbLCornerLink.Text;
                }
            }
            #endregion
            // Setting DialogResult closes a dialog shown with ShowDialog and tells the caller it
            // was accepted. It is set after all the writes, so a caller that sees OK can rely on
            // them being done.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only sets the result. No ProjectDeal value or wall row is touched, so any edits made
            // in the boxes are discarded.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
