// Plain stand-in of the Brava viewer ActiveX control (AxBRAVADTXLib.AxBravaDTXView), written from
// its one caller, ZentanorViewer in part 048. The drawing viewer itself is not had here: this is an
// empty control with the members the designer code sets.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxBRAVADTXLib
{
    public class AxBravaDTXView : UserControl, ISupportInitialize
    {
        /// <summary>The saved state of the control; kept as given.</summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
