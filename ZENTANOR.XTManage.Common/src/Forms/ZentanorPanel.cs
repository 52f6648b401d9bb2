using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.XTManage.Common.Forms
{
    /// <summary>
    /// This base panel owns a components container, which Dispose(true) releases along with the
    /// panel.
    /// </summary>
    public class ZentanorPanel : Panel
    {
        public ZentanorPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the panel to the given container so the container disposes it. A null container
        /// throws here.
        /// </summary>
        public ZentanorPanel(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            //
            // This call is required by the Windows.Forms Designer.
            //
            InitializeComponent();
        }

        private IContainer components;
    
       ///
       /// Clean up any resources being used.
       ///
        protected override void Dispose(bool disposing)
        {
            if(disposing){
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
