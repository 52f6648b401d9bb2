using System.Windows.Forms;
using ZENTANOR.DotNetDll.Extends;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// What the forms hand on to the host version in use (ExternalDataWrapper.RvtVersion).
    /// </summary>
    public class RvtVersion
    {
        /// <summary>Hands a key event of a form on to the registered key handler, if any.</summary>
        public void KeyEventCall(object sender, KeyEventArgs e)
        {
            KeyEventHandler handler = KeyEventCallback.Instance.CallBackEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
