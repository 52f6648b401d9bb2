using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// One labelled entry of a MultiEditor: a label, the control that edits the value, and the
    /// value read back from that control. The label is also the entry's key in the editor.
    /// </summary>
    public abstract class MultiEditorItem
    {
        protected MultiEditorItem(string strLable, MEItemDataTypes itemDataType, int minLableWidth)
        {
            this.Label = strLable;
            this.ItemDataType = itemDataType;
            this.MinLableWidth = minLableWidth;
            this.IsParameter = true;
            this.ExtendInfo = new MEItemExtendInfo();
        }

        /// <summary>
        /// 标签文字,也是编辑项的查找键
        /// </summary>
        public string Label { get; private set; }

        /// <summary>
        /// 编辑项种类
        /// </summary>
        public MEItemDataTypes ItemDataType { get; private set; }

        /// <summary>
        /// 标签的最小宽度
        /// </summary>
        public int MinLableWidth { get; private set; }

        /// <summary>
        /// 编辑控件
        /// </summary>
        public abstract Control Control { get; }

        /// <summary>
        /// 值的数据类型
        /// </summary>
        public abstract MEDataTypes MEDataType { get; }

        /// <summary>
        /// 编辑值
        /// </summary>
        public abstract object Value { get; set; }

        /// <summary>
        /// The text of the editing control.
        /// </summary>
        public virtual string Text
        {
            get { return this.Control.Text; }
            set { this.Control.Text = value; }
        }

        public bool Enabled
        {
            get { return this.Control.Enabled; }
            set { this.Control.Enabled = value; }
        }

        public object Tag { get; set; }

        /// <summary>
        /// Whether MultiEditor.GetNamedParams passes this entry on; true by default.
        /// </summary>
        public bool IsParameter { get; set; }

        /// <summary>
        /// 扩展信息
        /// </summary>
        public MEItemExtendInfo ExtendInfo { get; private set; }

        /// <summary>
        /// Raised by the editing control whenever the value changes; the entry is the sender.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// The value converted to T, e.g. GetValueT&lt;bool&gt;() for a check entry.
        /// </summary>
        public T GetValueT<T>()
        {
            return (T)Convert.ChangeType(this.Value, typeof(T));
        }

        protected virtual void Editor_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
    }

    /// <summary>
    /// 编辑项种类
    /// </summary>
    public enum MEItemDataTypes
    {
        Text,
        List,
        Number,
        NumUpDown,
        DateTime,
        TextSelect
    }

    /// <summary>
    /// 编辑值的数据类型
    /// </summary>
    public enum MEDataTypes
    {
        String,
        Boolean,
        Double,
        DateTime
    }

    /// <summary>
    /// Turns an entry into named parameters in place of the plain label and value pair.
    /// </summary>
    public interface IMEItemDataReader
    {
        Dictionary<ParameterName, object> GetNamedParams(MultiEditorItem editorItem);
    }

    /// <summary>
    /// 编辑项扩展信息
    /// </summary>
    public class MEItemExtendInfo
    {
        /// <summary>
        /// When set, MultiEditor.GetNamedParams takes the entry's parameters from this reader.
        /// </summary>
        public IMEItemDataReader DataReader { get; set; }
    }
}
