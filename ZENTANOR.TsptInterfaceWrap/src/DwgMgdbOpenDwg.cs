/*
 * Wraps a request to open a drawing file as an event: OnOpenDwgFile passes the path synchronously
 * to any subscribed handler and shows any exception the handler throws in a message box instead of
 * rethrowing it.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.TsptInterfaceWrap
{
    public delegate void OpenDwgFileHandler(object sender, string strDwgFile);
    public class DwgMgdbOpenDwg
    {
        public event OpenDwgFileHandler OpenDwgFileEvent;
        public void OnOpenDwgFile(string strDwgFile)
        {
            try
            {
                if (OpenDwgFileEvent != null)
                {
                    OpenDwgFileEvent(this, strDwgFile);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }
    }
}
