using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.Win.UI
{
    /// <summary>A WinForms Button that the designer code can wrap in BeginInit/EndInit.</summary>
    public class ZentanorButton : Button, ISupportInitialize
    {
        public ContentAlignment ImageAlignment
        {
            get { return ImageAlign; }
            set { ImageAlign = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
