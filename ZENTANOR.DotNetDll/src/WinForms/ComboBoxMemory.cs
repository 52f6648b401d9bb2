/*
 * A ComboBox that remembers entered text across runs. Items are loaded from a per-control text
 * file under a ComboBoxMemory folder beside the assembly on the first Enter, and written back on
 * Dispose. On LostFocus the text is normalised and moved to the top of the list, which is trimmed
 * to ZentanorItemsMaxCount. Every Text assignment is normalised by TextDeal: two regex replace
 * pairs and an optional numeric clamp. ZentanorValue derives a value through a third pair.
 * Zentanor_TextType fills all three pairs from the RegexAttribute on its enum member; only the 自定义
 * type lets them be set individually.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Reflection;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// 带有历史记忆功能的下拉输入框
    /// **************************************
    /// v1.1
    ///     * 新增.ZentanorIsNumberic属性设置为true和TszMaxValue,ZentanorMinValue属性，解决TextBox的数字最大最小值限制显示不直观的问题。
    ///     
    /// </summary>
    public class ComboBoxMemory : ComboBox
    {
        ComboBoxMemoryTextType m_Zentanor_TextType;
        public ComboBoxMemory()
        {
            this.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.AutoCompleteSource = AutoCompleteSource.ListItems;
            // Files live in <assembly folder>\ComboBoxMemory\, followed by
            // ZentanorItemsFileSaveName.
            m_AssemblyPath = System.IO.Path.GetDirectoryName(Assembly.GetAssembly(this.GetType()).Location);
            m_AssemblyPath += "\\ComboBoxMemory\\";
            this.ZentanorItemsMaxCount = 60;
            // Going through the property setter copies the regex pairs from this member's
            // RegexAttribute, if it has one.
            this.Zentanor_TextType = ComboBoxMemoryTextType.任意字符;
        }

        /// <summary>
        /// Hidden from the property grid and IntelliSense, so the autocomplete setup fixed in the
        /// constructor is not changed in the designer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new AutoCompleteMode AutoCompleteMode
        {
            get { return base.AutoCompleteMode; }
            set { base.AutoCompleteMode = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new AutoCompleteSource AutoCompleteSource
        {
            get { return base.AutoCompleteSource; }
            set { base.AutoCompleteSource = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get { return base.AutoCompleteCustomSource; }
            set { base.AutoCompleteCustomSource = value; }
        }

        /// <summary>
        /// When true, TextDeal ends by parsing and clamping the text to
        /// ZentanorMinValue..ZentanorMaxValue.
        /// </summary>
        public bool ZentanorIsNumberic { get; set; }

        public double? ZentanorMaxValue { get; set; }

        public double? ZentanorMinValue { get; set; }

        /// <summary>
        /// 处理value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        string TextDeal(String value)
        {
            // Steps run in order: the validate pair, then the text pair, then the numeric clamp.
            // Only an empty pattern skips a step. A null pattern is passed to Regex.Replace, which
            // throws for it, so an unused step needs string.Empty.
            if (ZentanorTextValidatePattern != string.Empty)
            {
                value = Regex.Replace(value, ZentanorTextValidatePattern, ZentanorTextValidateReplace);
            }
            if (ZentanorTextRegexPattern != string.Empty)
            {
                value = Regex.Replace(value, ZentanorTextRegexPattern, ZentanorTextRegexReplace);
            }

            if (ZentanorIsNumberic)
            {
                value = NumbericRegion(value);
            }
            return value;
        }
        /// <summary>
        /// Every assignment to Text goes through TextDeal, including the one in ItemsListAdd.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                value = TextDeal(value);
                base.Text = value;
            }
        }

        public string ZentanorValue
        {
            get
            {
                // Computed on each read and never stored. For example, with custom pattern
                // "[^0-9]" and replacement "", the text "12 mm" gives "12".
                return Regex.Replace(this.Text, ZentanorValueRegexPattern, ZentanorValueRegexReplace);
            }
        }

        string NumbericRegion(String value)
        {
            double dblValue;
            // Unparsable or empty text becomes 0 before clamping. So "abc" with a minimum of 5
            // becomes "5", and "250" with a maximum of 100 becomes "100". The maximum is applied
            // before the minimum, so if the minimum is larger, the minimum wins. The output is the
            // number's own string form, so "007" becomes "7".
            if (!double.TryParse(value.Trim(), out dblValue))
            {
                dblValue = 0;
            }
            if (ZentanorMaxValue != null)
            {
                dblValue = Math.Min(dblValue, ZentanorMaxValue.Value);
            }
            if (ZentanorMinValue != null)
            {
                dblValue = Math.Max(dblValue, ZentanorMinValue.Value);
            }

            return dblValue.ToString();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Normalises whatever was typed and records it. ItemsListAdd assigns Text again, so
            // TextDeal runs twice on the same value.
            base.OnLostFocus(e);

            //记忆下拉表
            this.ItemsListAdd(TextDeal(this.Text));
        }

        public ComboBoxMemoryTextType Zentanor_TextType
        {
            get
            {
                return m_Zentanor_TextType;
            }
            set
            {
                //特征符合字符串类型，初始化正则表达
                RegexAttribute attr = RegexAttribute.Get(value);
                // 自定义, or a member without the attribute, leaves the current patterns untouched.
                // Switching to 自定义 therefore keeps the previous type's patterns until the custom
                // setters replace them.
                if (attr != null && value != ComboBoxMemoryTextType.自定义)
                {
                    m_ZentanorTextValidatePattern = attr.ValidatePattern;
                    m_ZentanorTextValidateReplace = attr.ValidateReplace;
                    m_ZentanorTextRegexPattern = attr.TextPattern;
                    m_ZentanorTextRegexReplace = attr.TextReplace;

                    m_ZentanorValueRegexPattern = attr.ValuePattern;
                    m_ZentanorValueRegexReplace = attr.ValueReplace;
                }
                // Stored after the patterns. The custom setters below compare against this value.
                m_Zentanor_TextType = value;
            }
        }

        string m_ZentanorTextValidatePattern;
        public string ZentanorTextValidatePattern
        {
            get
            {
                return m_ZentanorTextValidatePattern;
            }
            set
            {
                // This takes effect only while the type is custom. Set Zentanor_TextType to custom
                // first, or the assignment is silently dropped.
                if (Zentanor_TextType == ComboBoxMemoryTextType.自定义)
                {
                    m_ZentanorTextValidatePattern = value;
                }
            }
        }

        string m_ZentanorTextValidateReplace;
        public string ZentanorTextValidateReplace
        {
            get
            {
                return m_ZentanorTextValidateReplace;
            }
            set
            {
                if (Zentanor_TextType == ComboBoxMemoryTextType.自定义)
                {
                    m_ZentanorTextValidateReplace = value;
                }
            }
        }

        string m_ZentanorTextRegexPattern;
        public string ZentanorTextRegexPattern
        {
            get
            {
                return m_ZentanorTextRegexPattern;
            }
            set
            {
                if (Zentanor_TextType == ComboBoxMemoryTextType.自定义)
                {
                    m_ZentanorTextRegexPattern = value;
                }
            }
        }

        string m_ZentanorTextRegexReplace;
        public string ZentanorTextRegexReplace
        {
            get
            {
                return m_ZentanorTextRegexReplace;
            }
            set
            {
                if (Zentanor_TextType == ComboBoxMemoryTextType.自定义)
                {
                    m_ZentanorTextRegexReplace = value;
                }
            }
        }

        string m_ZentanorValueRegexPattern;
        public string ZentanorValueRegexPattern
        {
            get
            {
                return m_ZentanorValueRegexPattern;
            }
            set
            {
                if (Zentanor_TextType == ComboBoxMemoryTextType.自定义)
                {
                    m_ZentanorValueRegexPattern = value;
                }
            }
        }

        string m_ZentanorValueRegexReplace;
        public string ZentanorValueRegexReplace
        {
            get
            {
                return m_ZentanorValueRegexReplace;
            }
            set
            {
                if (Zentanor_TextType == ComboBoxMemoryTextType.自定义)
                {
                    m_ZentanorValueRegexReplace = value;
                }
            }
        }


        string m_AssemblyPath;
        bool m_ItemsHadLoad;
        /// <summary>
        /// Fixed at the first Enter, so changing the name or parent afterwards does not move the
        /// file.
        /// </summary>
        string m_ItemsFileFullName;

        /// <summary>
        /// Only a getter is exposed and it is hidden from the designer. List content comes from the
        /// history file and ItemsListAdd.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new ObjectCollection Items
        {
            get { return base.Items; }
        }
        string m_ItemsFileSaveName;
        /// <summary>
        /// 保存到文件中的文件名，备用，即便同名的ComboBox也可以不相同
        /// </summary>
        public string ZentanorItemsFileSaveName
        {
            get
            {
                try
                {
                    // The default is the parent's name, a backslash, and the control's name.
                    // Parent "FormMain" with control "cbxPath" gives the file
                    // ComboBoxMemory\FormMain\cbxPath.
                    if (m_ItemsFileSaveName == null || "" == m_ItemsFileSaveName)
                    {
                        return this.Parent.Name + "\\" + this.Name;
                    }
                    else
                    {
                        return m_ItemsFileSaveName;
                    }
                }
                catch
                {
                    // Reached when there is no Parent to read a name from. The file then sits
                    // directly in the ComboBoxMemory folder.
                    return this.Name;
                }
            }
            set
            {
                m_ItemsFileSaveName = value;
            }
        }


        /// <summary>
        /// 历史记录子项数量
        /// </summary>
        public uint ZentanorItemsMaxCount { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            //在下拉表再次加载的时候读取文件
            if (!m_ItemsHadLoad)
            {
                // Loading happens once, on first focus. The same flag gates saving in Dispose, so
                // a control that never received focus never writes its file.
                m_ItemsFileFullName = m_AssemblyPath + ZentanorItemsFileSaveName;
                this.ItemsLoadFromFile(m_ItemsFileFullName);
                m_ItemsHadLoad = true;
            }
        }

        /// <summary>
        /// 从文件中取得数据
        /// </summary>
        void ItemsLoadFromFile(String fileFullName)
        {
            // A missing file leaves Items as they are. An existing file replaces them line by
            // line, empty lines included. The count limit is not applied on load.
            if (System.IO.File.Exists(fileFullName))
            {
                Items.Clear();
                System.IO.StreamReader sr = new System.IO.StreamReader(fileFullName);
                while (sr.Peek() > -1)
                {
                    Items.Add(sr.ReadLine());
                }
                sr.Close();
            }
        }

        /// <summary>
        /// 将下拉表的数据写入文件
        /// </summary>
        void ItemsSaveToFile(String fileFullName)
        {
            // Creates or overwrites the file, as UTF-8 by default.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fileFullName);
            for (int i = 0; i < Items.Count; i++)
            {
                // One item per line. An item containing a line break would come back as several
                // items.
                sw.WriteLine(Items[i].ToString());
            }
            sw.Close();

        }
        /// <summary>
        /// 记录,并更新文件
        /// </summary>
        void ItemsListAdd(String text)
        {
            // Null or empty text is never recorded.
            if ((text != null) && (text != ""))
            {
                // Removing first keeps entries unique and most-recent-first. Items [b, a, c] plus
                // "a" gives [a, b, c].
                Items.Remove(text);
                this.Items.Insert(0, text);
                this.Text = text;
                // Only the last item is dropped, one per call. With a limit of 60, a 61st entry
                // pushes the oldest one out. A list loaded with more items than the limit stays
                // above it.
                if (Items.Count > this.ZentanorItemsMaxCount)
                {
                    Items.RemoveAt(Items.Count - 1);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Saving depends only on the file having been loaded, not on the disposing flag. The
            // directory, including a parent-name subfolder, is created first if needed.
            if (m_ItemsHadLoad)
            {
                String fileFullName = m_ItemsFileFullName;
                string directory = System.IO.Directory.GetParent(fileFullName).FullName;
                if (!System.IO.Directory.Exists(directory))
                {
                    System.IO.Directory.CreateDirectory(directory);
                }
                this.ItemsSaveToFile(fileFullName);
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Marks enum fields with three regex replace pairs: validate, text and value. ComboBoxMemory
    /// copies them when its text type is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class RegexAttribute : Attribute
    {
        public string ValidatePattern;
        public string ValidateReplace;

        public string TextPattern;
        public string TextReplace;

        public string ValuePattern;
        public string ValueReplace;

        public RegexAttribute(
            string ValidatePattern,
            string ValidateReplace,
            string TextPattern,
            string TextReplace,
            string ValuePattern,
            string ValueReplace
            )
        {
            this.ValidatePattern = ValidatePattern;
            this.ValidateReplace = ValidateReplace;

            this.TextPattern = TextPattern;
            this.TextReplace = TextReplace;

            this.ValuePattern = ValuePattern;
            this.ValueReplace = ValueReplace;
        }

        /// <summary>
        /// Looks up the field named by enm.ToString(). An enum value that is not a named member
        /// formats as a number, matches no member, and yields null. A member without the attribute
        /// also yields null.
        /// </summary>
        public static RegexAttribute Get(object enm)
        {
            RegexAttribute attribute = null;
            if (enm != null)
            {
                MemberInfo[] members = enm.GetType().GetMember(enm.ToString());
                if (members != null && members.Length > 0)
                {
                    attribute =
                        (RegexAttribute)Attribute.GetCustomAttribute(members[0], typeof(RegexAttribute));
                }
            }
            return attribute;
        }
    }
}
