using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.Win.UI
{
    /// <summary>
    /// A WinForms GroupBox whose header text is HeaderText. The header and footer image settings
    /// are kept as set; the box draws no images.
    /// </summary>
    public class ZentanorGroupBox : GroupBox, ISupportInitialize
    {
        private readonly ZentanorElement m_RootElement = new ZentanorElement();

        public ZentanorElement RootElement
        {
            get { return m_RootElement; }
        }

        public string HeaderText
        {
            get { return Text; }
            set { Text = value; }
        }

        public Padding HeaderMargin { get; set; }

        public int HeaderImageIndex { get; set; }

        public string HeaderImageKey { get; set; }

        public int FooterImageIndex { get; set; }

        public string FooterImageKey { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
