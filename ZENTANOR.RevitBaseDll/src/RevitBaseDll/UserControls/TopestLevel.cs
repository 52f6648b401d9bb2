/*
 * Wraps a single LevelAndOffset picker inside a group box, with its captions set for a top level
 * and a top offset. The picker's level and offset change events are raised again as LevelChanged
 * or OffsetChanged, each followed by SelectChanged, with this control as sender. LoadLevel fills
 * the picker by storing the view and level set, binding the level list and selecting the set's
 * GenLevel. TopLevel and TopOffset pass straight through to the picker. The adapter methods wrap
 * the picker's own data in a one-element array and unwrap it again.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.UserControls
{
    public partial class TopestLevel : UserControl, IAllowSendCmd, ZENTANOR.DotNetDll.Configration.IControlDataAdapter
    {
        /// <summary>
        /// Set by LoadLevel together with the level set.
        /// </summary>
        private Autodesk.Revit.DB.View m_View;
        //数据
        private LevelInfos m_LevelInfos;
        public TopestLevel()
        {
            InitializeComponent();

            this.laoTop.LevelText = "顶部标高";
            this.laoTop.OffsetText = "顶部偏移";
            // Callers subscribe to this control only. Both handlers forward the picker's changes.
            laoTop.LevelChanged += new EventHandler(lao_LevelChanged);
            laoTop.OffsetChanged += new EventHandler(lao_OffsetChanged);
        }

        private void lao_OffsetChanged(object sender, EventArgs e)
        {
            this.OnOffsetChanged(e);
            // The specific event fires before SelectChanged, so a subscriber to both sees
            // OffsetChanged first.
            this.OnSelectChanged(e);
        }

        private void lao_LevelChanged(object sender, EventArgs e)
        {
            this.OnLevelChanged(e);
            this.OnSelectChanged(e);
            var ls = m_LevelInfos;
            var item = sender as LevelAndOffset;
            if (item.SelectedIndex >= 0)
            {
                var n = ls.GenLevel;

            }
        }
        public event EventHandler LevelChanged;
        protected virtual void OnLevelChanged(EventArgs e)
        {
            EventHandler handler = LevelChanged;
            if (handler != null)
            {
                handler(this, e);

            }
        }
        public event EventHandler OffsetChanged;
        protected virtual void OnOffsetChanged(EventArgs e)
        {
            EventHandler handler = OffsetChanged;
            if (handler != null)
            {
                handler(this, e);

            }
        }

        /// <summary>
        /// 加载标高
        /// </summary>
        /// <param name="view"></param>
        /// <param name="levelInfos"></param>
        /// <param name="isWall"></param>
        public void LoadLevel(Autodesk.Revit.DB.View view, LevelInfos levelInfos, bool isWall = false)
        {
            m_View = view;
            m_LevelInfos = levelInfos;
            // The isWall flag is handed unchanged to the picker's binding.
            this.laoTop.BindLevel(levelInfos.Levels, isWall);
            // This runs after binding, so GenLevel is selected from the list just bound.
            this.laoTop.LevelValue = levelInfos.GenLevel;
        }

        /// <summary>
        /// Typed as object because it forwards the picker's LevelValue as it is.
        /// </summary>
        public object TopLevel
        {
            get
            {
                return this.laoTop.LevelValue;
            }
            set
            {
                laoTop.LevelValue = value;
            }
        }
        /// <summary>
        /// The offset is read and written on the picker directly, with no conversion here.
        /// </summary>
        public double TopOffset
        {
            get
            {
                return this.laoTop.OffsetValue;
            }
            set
            {
                this.laoTop.OffsetValue = value;
            }
        }
        #region IControlDataAdapter
        public Type ControlType
        {
            get { return typeof(BaseTopLevel); }
        }
        public object GetCtrlData(System.Windows.Forms.Control control)
        {
            // The picker's data is wrapped in a one-element array, which is the shape SetCtrlData
            // accepts.
            return new Object[] { this.laoTop.GetCtrlData(this.laoTop) };
        }
        public bool SetCtrlData(System.Windows.Forms.Control control, object value)
        {
            try
            {
                Object[] obs = value as Object[];
                // Any other shape is ignored: null, a non-array, or a length other than 1.
                // Exceptions from the picker are swallowed, so this method returns true in every
                // case.
                if (obs != null && obs.Length == 1)
                {
                    this.laoTop.SetCtrlData(this.laoTop, obs[0]);
                }
            }
            catch { }
            return true;
        }

        #endregion

        private void laoTop_Load(object sender, EventArgs e)
        {

        }

        public event EventHandler SelectChanged;
        protected virtual void OnSelectChanged(EventArgs e)
        {
            // A local copy keeps a handler that unsubscribes concurrently from causing a null
            // call.
            EventHandler handler = SelectChanged;
            if (handler != null)
            {
                handler(this, e);

            }
        }
    }
}
