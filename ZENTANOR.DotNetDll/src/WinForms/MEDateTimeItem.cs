/*
 * Wraps a DateTimePicker as a multi-editor item whose text and value both pass through the Text
 * setter. That setter parses the string with DateTime.TryParse and ignores input that does not
 * parse, leaving the previous date in place. Changes in the picker are reported through the
 * inherited Editor_ValueChanged handler.
 */
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// 多编辑器时间类型ITEM
    /// </summary>
    public class MEDateTimeItem : MultiEditorItem
    {
        private DateTimePicker ctrl;

        /// <summary>
        ///  多编辑器时间类型ITEM
        /// </summary>
        public MEDateTimeItem(string strLable, System.DateTime dateTime)
            : base(strLable, MEItemDataTypes.DateTime, 60)
        {
            ctrl = new DateTimePicker();
            this.ctrl.ValueChanged += new System.EventHandler(Editor_ValueChanged);
            // The date is turned into text and parsed back, so its default string form drops
            // fractions of a second; since the handler is already attached, this assignment can
            // itself raise a value change.
            this.Text = dateTime.ToString();
        }

        /// <summary>
        /// 获取时间字符串
        /// </summary>
        public override string Text
        {
            // Returns the picker's displayed text, which follows the picker's format rather than
            // the string last assigned.
            get { return this.ctrl.Text; }
            set 
            {
                System.DateTime dateTime;
                if (System.DateTime.TryParse(value, out dateTime))
                {
                    this.ctrl.Value = dateTime;
                }
            }
        }

        /// <summary>
        /// 获取控件
        /// </summary>
        public override Control Control
        {
            get { return ctrl; }
        }

        /// <summary>
        /// 编辑器数据类型
        /// </summary>
        public override MEDataTypes MEDataType
        {
            get { return MEDataTypes.DateTime; }
        }

        /// <summary>
        /// 时间值
        /// </summary>
        public override object Value
        {
            get
            {
                return this.ctrl.Value;
            }
            set
            {
                // A null value is ignored; any other object is converted with ToString and parsed,
                // so one whose text is not a date leaves the picker unchanged.
                if(value != null)
                {
                    this.Text = value.ToString();
                }
            }
        }
    }
}
