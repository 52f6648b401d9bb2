using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Extends
{
    /// <summary>
    /// The one place where a handler for the keys pressed in the tools' forms is registered;
    /// forms hand their key events on to it while one is set.
    /// </summary>
    public class KeyEventCallback
    {
        private static readonly KeyEventCallback instance = new KeyEventCallback();

        public static KeyEventCallback Instance
        {
            get { return instance; }
        }

        /// <summary>The registered handler; null while none is set.</summary>
        public KeyEventHandler CallBackEvent { get; set; }
    }
}
