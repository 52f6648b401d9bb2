/*
 * Pairs a value with its display text, and display, hashing and equality all go through the text.
 * ToString returns Text, GetHashCode hashes that string, and Equals additionally requires equal
 * Values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 值文本对
    /// </summary>
    public class ValueTextPair<TValue, TText>
    {
        /// <summary>
        /// Null arrays give null rather than an empty list. Arrays of unequal length are paired up
        /// to the shorter one, so 3 values and 2 texts give 2 pairs and the third value is dropped.
        /// </summary>
        public static List<ValueTextPair<TValue, TText>> CreateList(TValue[] values, TText[] texts)
        {
            if (values == null || texts == null)
            {
                return null;
            }
            int pairCount = values.Length;
            if (values.Length != texts.Length)
            {
                pairCount = Math.Min(values.Length, texts.Length);
            }
            List<ValueTextPair<TValue, TText>> list = new List<ValueTextPair<TValue, TText>>();
            for (int i = 0; i < pairCount; i++)
            {
                list.Add(new ValueTextPair<TValue, TText>(values[i], texts[i]));
            }
            return list;
        }
        public ValueTextPair(TValue value, TText text)
        {
            this.Value = value;
            this.Text = text;
        }

        public TValue Value
        {
            get;
            set;
        }
        public TText Text
        {
            get;
            set;
        }

        public override string ToString()
        {
            if (this.Text is string)
                return this.Text as string;
            else
            {
                return this.Text.ToString();
            }
        }
        public override int GetHashCode()
        {
            // Equal pairs share their Text and therefore their hash. Pairs such as (1, "A") and
            // (2, "A") also share a hash but are not equal.
            return this.ToString().GetHashCode();
        }
        public override bool Equals(object obj)
        {
            var item = obj as ValueTextPair<TValue, TText>;
            if (item == null)
            {
                return false;
            }

            // Values are compared with the default comparer, so a null Value compares without throwing.
            if (EqualityComparer<TValue>.Default.Equals(item.Value, this.Value))
                return item.Text.Equals(this.Text);
            else
                return false;
        }
    }
}
