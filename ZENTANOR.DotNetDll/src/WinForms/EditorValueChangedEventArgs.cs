/*
 * Passes the MultiEditorItem array whose values changed to the event handlers, and returns that
 * same array reference as it was given.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    public class EditorValueChangedEventArgs : EventArgs
    {
        MultiEditorItem[] editorItems;
        public EditorValueChangedEventArgs(MultiEditorItem[] editorItems)
        {
            this.editorItems = editorItems;
        }

        public MultiEditorItem[] EditorItems
        {
            get { return editorItems; }
        }
    }
}
