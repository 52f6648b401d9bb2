/*
 * Combines two LevelAndOffset pickers into one base/top level selector for a Revit view. LoadLevel
 * stores the view and level list, binds both pickers and chooses default levels by the view's
 * discipline. Both pickers report through the same two handlers, which re-raise this control's
 * events and, on a level change, keep the base index at or below the top index and recompute the
 * offsets. The public properties and the IControlDataAdapter members read and write straight
 * through to the two pickers.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.RevitBaseDll.Extends;
using View = Autodesk.Revit.DB.View;

namespace ZENTANOR.RevitBaseDll.UserControls
{
	/// <summary>
	/// 标高选择控件
	/// </summary>
    public partial class BaseTopLevel : System.Windows.Forms.UserControl, IAllowSendCmd, IControlDataAdapter
	{
        /// <summary>
        /// Set only by LoadLevel; lao_LevelChanged reads both, so LoadLevel is expected to run
        /// before the user changes a level.
        /// </summary>
        View m_View;
        LevelInfos m_LevelInfos;

		/// <summary>
		/// 构造函数
		/// </summary>
		public BaseTopLevel()
		{
			InitializeComponent();
			laoBase.LevelText="底部标高";
			laoBase.OffsetText="底部偏移";
			// Both pickers share these handlers; lao_LevelChanged tells them apart through sender.
			laoBase.LevelChanged+=new EventHandler(lao_LevelChanged);
			laoBase.OffsetChanged+=new EventHandler(lao_OffsetChanged);
			
			laoTop.LevelText="顶部标高";
			laoTop.OffsetText="顶部偏移";
			laoTop.LevelChanged+=new EventHandler(lao_LevelChanged);
			laoTop.OffsetChanged+=new EventHandler(lao_OffsetChanged);
		}

		private void lao_OffsetChanged(object sender, EventArgs e)
		{
			// OffsetChanged is raised first, then the general SelectChanged.
			OnOffsetChanged(e);
			OnSelectChanged(e);
		}

		private void lao_LevelChanged(object sender, EventArgs e)
		{
			// Events fire before the clamping and offset reset below, so subscribers see the
			// selection as the user left it.
			OnLevelChanged(e);
			OnSelectChanged(e);
            LevelInfos levelInfos=m_LevelInfos;
            // Nothing more is done when the changed picker has no selection or there is no current
            // level.
            if (((LevelAndOffset)sender).SelectedIndex < 0 || levelInfos.GenLevel == null)
                return;
			// Keeps the base index from passing the top index: base 3 with top 1 becomes base 1.
			if(laoBase.SelectedIndex>laoTop.SelectedIndex)
			{
				laoBase.SelectedIndex=laoTop.SelectedIndex;
			}
            double baseOffset=0.0, topOffset=0.0;
            // Base and top on the same level: an offset is derived from the gap to a neighbouring
            // level so the range is not empty.
            if(laoTop.SelectedIndex == laoBase.SelectedIndex)
            {
                switch (m_View.GetDiscipline())
                {
                    // Raises the top: current 3000, next 6000 gives a top offset of 3000 before
                    // ConvertFromAPI; with no neighbour the current top offset is kept.
                    case ViewDisciplineT.Architectural:
                        baseOffset = 0;
                        if (levelInfos.NextLevel != null)
                            topOffset = (levelInfos.NextLevel.Elevation - levelInfos.GenLevel.Elevation).ConvertFromAPI();
                        else if(levelInfos.PreLevel != null)
                            topOffset = (levelInfos.GenLevel.Elevation - levelInfos.PreLevel.Elevation).ConvertFromAPI();
                        else
                            topOffset = this.TopOffset;
                        break;
                    case ViewDisciplineT.Structural:
                    default:
                        // Lowers the base instead: current 3000, next 6000 gives a base offset of
                        // -3000 before conversion.
                        if (levelInfos.NextLevel != null)
                            baseOffset = (levelInfos.GenLevel.Elevation - levelInfos.NextLevel.Elevation).ConvertFromAPI();
                        else if (levelInfos.PreLevel != null)
                            baseOffset = (levelInfos.PreLevel.Elevation - levelInfos.GenLevel.Elevation).ConvertFromAPI();
                        else
                            baseOffset = this.BaseOffset;
                        break;
                }
            }
            else
            {
                // Different levels reset both offsets to zero.
                baseOffset = 0.0;
                topOffset = 0.0;
            }
            this.BaseOffset = baseOffset;
            this.TopOffset = topOffset;
		}

		#region 底部顶部标高事件
		/// <summary>
		/// 标高发生更改
		/// </summary>
		public event EventHandler LevelChanged;

		private void OnLevelChanged(EventArgs e)
		{
			if(LevelChanged!=null)
			{
				LevelChanged(this, e);
			}
		}
		/// <summary>
		/// 偏移值发生更改
		/// </summary>
		public event EventHandler OffsetChanged;

		private void OnOffsetChanged(EventArgs e)
		{
			if(OffsetChanged!=null)
			{
				OffsetChanged(this, e);
			}
		}
		#endregion

		/// <summary>
		/// 绑定所有标高
		/// </summary>
        /// <param name="view">视图</param>
		/// <param name="levelInfos">标高列表信息</param>
        public void LoadLevel(View view, LevelInfos levelInfos, bool isWall = false)
		{
            // Kept for lao_LevelChanged, which needs the discipline and the neighbouring levels.
            m_View = view;
            m_LevelInfos = levelInfos;
            laoBase.BindLevel(levelInfos.Levels, false);
            // Only the top picker receives the isWall flag.
            laoTop.BindLevel(levelInfos.Levels, isWall);
            switch (view.GetDiscipline())
            {
                // Structural: top is the current level, base the previous one or the current
                // level; architectural and default: base is the current level, top the next one or
                // the current level. No default is set when GenLevel is null.
                case ViewDisciplineT.Structural:
                    if (levelInfos.GenLevel != null)
                    {
                        laoTop.LevelValue = levelInfos.GenLevel;
                        if (levelInfos.PreLevel != null)
                        {
                            laoBase.LevelValue = levelInfos.PreLevel;
                        }
                        else
                        {
                            laoBase.LevelValue = levelInfos.GenLevel;
                        }
                    }
                    break;
                case ViewDisciplineT.Architectural:
                default:
                    if (levelInfos.GenLevel != null)
                    {
                        if (levelInfos.NextLevel != null)
                        {
                            laoTop.LevelValue = levelInfos.NextLevel;
                        }
                        else
                        {
                            laoTop.LevelValue = levelInfos.GenLevel;
                        }
                        laoBase.LevelValue = levelInfos.GenLevel;
                    }
                    break;
            }
		}

		#region 对外属性
		/// <summary>
		/// 底部标高
		/// </summary>
		public object BaseLevel
		{
			// Level values are passed as object, as LevelAndOffset holds them.
			set{this.laoBase.LevelValue=value;}
			get{return this.laoBase.LevelValue;}
		}
		/// <summary>
		/// 底部标高偏移值
		/// </summary>
		public double BaseOffset
		{
			set{this.laoBase.OffsetValue=value;}
			get{return this.laoBase.OffsetValue;}
		}
		/// <summary>
		/// 顶部标高
		/// </summary>
		public object TopLevel
		{
			set{this.laoTop.LevelValue=value;}
			get{return this.laoTop.LevelValue;}
		}
		/// <summary>
		/// 顶部标高偏移值
		/// </summary>
		public double TopOffset
		{
			set{this.laoTop.OffsetValue=value;}
			get{return this.laoTop.OffsetValue;}
		}
		#endregion

		#region IControlDataAdapter 成员

		public Type ControlType
		{
			get { return typeof(BaseTopLevel); }
		}

		public object GetCtrlData(Control control)
		{
			// Order is top, then base; SetCtrlData reads the same order.
			return new object[]{laoTop.GetCtrlData(laoTop),laoBase.GetCtrlData(laoBase)};
		}

		public bool SetCtrlData(Control control, object value)
		{
			try
			{
				var objValue = value as object[];
				// Anything but a two-element array is ignored, exceptions are swallowed and true
				// is returned in every case.
				if (objValue != null && objValue.Length == 2)
				{
					this.laoTop.SetCtrlData(laoTop, objValue[0]);
					this.laoBase.SetCtrlData(laoBase, objValue[1]);
				}
			}
			catch{}
			return true;
		}
		#endregion

		#region 控件选项改变触发的事件
		/// <summary>
		/// 控件选项改变触发的事件
		/// </summary>
		public event EventHandler SelectChanged;

		/// <summary>
		/// 控件选项改变触发的事件
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSelectChanged(EventArgs e)
		{
			// Raised after every level or offset change from either picker.
			if (SelectChanged != null)
			{
				SelectChanged(this, e);
			}
		}
		#endregion
	}
}
