using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.Win.UI
{
    /// <summary>A WinForms Label that the designer code can wrap in BeginInit/EndInit.</summary>
    public class ZentanorLabel : Label, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
