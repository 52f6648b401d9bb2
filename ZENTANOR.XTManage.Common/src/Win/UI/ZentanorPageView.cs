using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.Win.UI
{
    /// <summary>
    /// A WinForms TabControl of ZentanorPageViewPages. Element 0 is its tab strip.
    /// </summary>
    public class ZentanorPageView : TabControl, ISupportInitialize
    {
        private readonly ZentanorPageViewStripElement m_Strip = new ZentanorPageViewStripElement();

        public event EventHandler SelectedPageChanged;

        public ZentanorPageViewPage SelectedPage
        {
            get { return SelectedTab as ZentanorPageViewPage; }
            set { SelectedTab = value; }
        }

        public ZentanorElement GetChildAt(int index)
        {
            if (index != 0)
                throw new ArgumentOutOfRangeException("index");
            return m_Strip;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedPageChanged != null)
                SelectedPageChanged(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>One page of a ZentanorPageView.</summary>
    public class ZentanorPageViewPage : TabPage
    {
    }

    /// <summary>The tab strip of a ZentanorPageView; StripButtons is kept as set.</summary>
    public class ZentanorPageViewStripElement : ZentanorElement
    {
        public StripViewButtons StripButtons { get; set; }
    }

    /// <summary>The buttons a page strip shows; -1 sets them all.</summary>
    [Flags]
    public enum StripViewButtons
    {
        None = 0,
        All = -1
    }
}
