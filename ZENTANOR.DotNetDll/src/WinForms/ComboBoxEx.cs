using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// Drop-down box with a numeric value (Value, MinValue, MaxValue, NumberOnly), a switch and a
    /// load bracket that hold back SelectedIndexChanged, and an optional history of entered texts.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// Entered texts by cache name, newest first, shared by all boxes of the program.
        /// </summary>
        private static readonly Dictionary<string, List<string>> HistoryCache = new Dictionary<string, List<string>>();

        private int loadLevel;

        public ComboBoxEx()
        {
            this.AllowFireSelectedIndexChanged = true;
        }

        /// <summary>
        /// When false, SelectedIndexChanged is not raised.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowFireSelectedIndexChanged { get; set; }

        /// <summary>
        /// When true, only digits, the decimal point and the minus sign can be typed.
        /// </summary>
        [DefaultValue(false)]
        public bool NumberOnly { get; set; }

        /// <summary>
        /// Smallest number kept when the user leaves the box; null for no limit.
        /// </summary>
        public double? MinValue { get; set; }

        /// <summary>
        /// Largest number kept when the user leaves the box; null for no limit.
        /// </summary>
        public double? MaxValue { get; set; }

        /// <summary>
        /// When true, texts entered by the user are remembered under HistoryDataCacheName (or the
        /// box's Name) and offered as items in boxes of the same name.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowCacheHistoryData { get; set; }

        public string HistoryDataCacheName { get; set; }

        /// <summary>
        /// The text as a number, or null when it is not one; setting null clears the text.
        /// </summary>
        [Browsable(false)]
        public double? Value
        {
            get
            {
                double v;
                if (double.TryParse(this.Text.Trim(), out v))
                {
                    return v;
                }
                return null;
            }
            set
            {
                this.Text = value.HasValue ? value.Value.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Holds back SelectedIndexChanged until the matching EndLoad.
        /// </summary>
        public void BeginLoad()
        {
            loadLevel++;
        }

        public void EndLoad()
        {
            if (loadLevel > 0)
            {
                loadLevel--;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (AllowFireSelectedIndexChanged && loadLevel == 0)
            {
                base.OnSelectedIndexChanged(e);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (NumberOnly && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
                && e.KeyChar != '.' && e.KeyChar != '-')
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            List<string> history;
            if (AllowCacheHistoryData && this.Items.Count == 0
                && HistoryCache.TryGetValue(CacheName, out history))
            {
                this.Items.AddRange(history.ToArray());
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            double? v = this.Value;
            if (v.HasValue)
            {
                if (MinValue.HasValue && v.Value < MinValue.Value)
                {
                    this.Value = MinValue;
                }
                else if (MaxValue.HasValue && v.Value > MaxValue.Value)
                {
                    this.Value = MaxValue;
                }
            }
            if (AllowCacheHistoryData && this.Text.Length > 0 && this.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                List<string> history;
                if (!HistoryCache.TryGetValue(CacheName, out history))
                {
                    history = new List<string>();
                    HistoryCache[CacheName] = history;
                }
                history.Remove(this.Text);
                history.Insert(0, this.Text);
            }
            base.OnValidating(e);
        }

        private string CacheName
        {
            get { return string.IsNullOrEmpty(HistoryDataCacheName) ? this.Name : HistoryDataCacheName; }
        }
    }
}
