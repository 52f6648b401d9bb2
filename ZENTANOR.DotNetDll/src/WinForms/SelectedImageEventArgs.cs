/*
 * Event data for an image selection, holding the previous key, the new key and the selected image,
 * all set once by the constructor.
 */
using System;
using System.Drawing;

namespace ZENTANOR.DotNetDll.WinForms
{
    public class SelectedImageEventArgs : EventArgs
    {
        public string OldKey { get; private set; }
        public string Key { get; private set; }
        public Image Image { get; private set; }

        public SelectedImageEventArgs(string oldKey, string key, Image image)
        {
            OldKey = oldKey;
            Key = key;
            Image = image;
        }
    }
}
