/*
 * Provides a multi-editor item backed by a ComboBoxEx, filled from a fixed object array and either
 * editable or limited to its drop-down list. The Text setter selects the first entry whose
 * ToString matches and otherwise falls back to free text. The Value setter selects only by Equals.
 * Changes reach Editor_ValueChanged through SelectedIndexChanged for drop-down-only lists built
 * from an index, and through TextChanged in every other case.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    public class MEListItem : MultiEditorItem
    {
        private ComboBoxEx ctrl;
        private object[] items;

        public MEListItem(string strLable, object[] items, int intSelectedIndex = 0)
            : this(strLable, items, false, intSelectedIndex)
        { }

        public MEListItem(string strLable, object[] items, bool isDropdownOnly, int intSelectedIndex = 0)
            : base(strLable, MEItemDataTypes.List, 60)
        {
            ctrl = new ComboBoxEx();
            if (isDropdownOnly) ctrl.DropDownStyle = ComboBoxStyle.DropDownList;
            if (isDropdownOnly)
                ctrl.SelectedIndexChanged += new EventHandler(Editor_ValueChanged);
            else
                ctrl.TextChanged += new EventHandler(Editor_ValueChanged);
            this.items = items;
            foreach (object o in items) ctrl.Items.Add(o);

            // With three items, index 2 selects the third entry and index 3 throws, and an empty
            // array throws even for the default index 0.
            if (ctrl.Items.Count > 0 && intSelectedIndex < ctrl.Items.Count)
            {
                ctrl.SelectedIndex = intSelectedIndex;
            }
            else
            {
                throw new ArgumentOutOfRangeException("intSelectedIndex");
            }
        }

        public MEListItem(string strLable, object[] items, string strText)
            : this(strLable, items, false, strText)
        { }

        public MEListItem(string strLable, object[] items, bool isDropdownOnly, string strText)
            : base(strLable, MEItemDataTypes.List, 60)
        {
            ctrl = new ComboBoxEx();
            if (isDropdownOnly) ctrl.DropDownStyle = ComboBoxStyle.DropDownList;
            // This constructor wires TextChanged in both styles, unlike the index-based one.
            ctrl.TextChanged += new EventHandler(Editor_ValueChanged);
            this.items = items;
            foreach (object o in items) ctrl.Items.Add(o);

            // The initial text goes through the Text setter, so a matching entry ends up selected
            // rather than only typed in.
            this.Text = strText;
        }

        public override string Text
        {
            get
            {
                return ctrl.Text;
            }
            set
            {
                // Entries are compared by their string form, and among duplicates the first match
                // wins.
                foreach (object o in ctrl.Items)
                {
                    if (o.ToString() == value)
                    {
                        ctrl.SelectedItem = o;
                        return;
                    }
                }
                ctrl.Text = value;
            }
        }

        public override System.Windows.Forms.Control Control
        {
            get { return ctrl; }
        }


        /// <summary>
        /// The item reports String even though Value returns the selected entry object itself.
        /// </summary>
        public override MEDataTypes MEDataType
        {
            get { return MEDataTypes.String; }
        }

        public override object Value
        {
            get
            {
                return ctrl.SelectedItem;
            }
            set
            {
                // A null value, or one that equals no entry, leaves the current selection
                // untouched.
                if (value != null)
                {
                    foreach (object o in ctrl.Items)
                    {
                        if (o.Equals(value))
                        {
                            ctrl.SelectedItem = o;
                            return;
                        }
                    }
                }
            }
        }
    }
}
