using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.Win.UI
{
    /// <summary>
    /// Base form of the Zentanor dialogs: a WinForms Form that the designer code can wrap in
    /// BeginInit/EndInit and style through RootElement.
    /// </summary>
    public class ZentanorForm : Form, ISupportInitialize
    {
        private readonly ZentanorElement m_RootElement = new ZentanorElement();

        public ZentanorElement RootElement
        {
            get { return m_RootElement; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
