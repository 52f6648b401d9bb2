using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZENTANOR.Win.UI.Data;

namespace ZENTANOR.Win.UI
{
    /// <summary>
    /// A WinForms ComboBox whose SelectedIndexChanged event carries the new position.
    /// </summary>
    public class ZentanorDropDownList : ComboBox, ISupportInitialize
    {
        /// <summary>Raised after the selected index changes, with the new index.</summary>
        public new event PositionChangedEventHandler SelectedIndexChanged;

        public new ZentanorDropDownStyle DropDownStyle
        {
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? ZentanorDropDownStyle.DropDownList : ZentanorDropDownStyle.DropDown; }
            set { base.DropDownStyle = value == ZentanorDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>A filter on the items; kept as set, the list is not filtered.</summary>
        public string FilterExpression { get; set; }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, new PositionChangedEventArgs(SelectedIndex));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
