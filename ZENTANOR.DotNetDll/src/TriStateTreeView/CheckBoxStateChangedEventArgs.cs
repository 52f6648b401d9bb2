/*
 * Read-only event data pairing a tree node with a tri-state check box state, both fixed at
 * construction.
 */
namespace TriStateTreeView
{
    using System;
    using System.Windows.Forms;

    public class CheckBoxStateChangedEventArgs : EventArgs
    {
        private CheckBoxState _State;
        private TreeNode _Node;

        public CheckBoxStateChangedEventArgs(CheckBoxState state, TreeNode node)
        {
            this._State = state;
            this._Node = node;
        }

        public CheckBoxState State
        {
            get
            {
                return this._State;
            }
        }

        public TreeNode Node
        {
            get
            {
                return this._Node;
            }
        }
    }
}
