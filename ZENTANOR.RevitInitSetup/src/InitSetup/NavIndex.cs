/*
 * Holds six drop-down lists for symbol settings: text font, text height, width ratio, circle
 * diameter, and section-line width and length. The Load event fills each list with fixed values
 * and a default. SaveData stores each list's text under the control's Name, and LoadData restores
 * text by the same keys, so both depend on those names. ValidateData only checks that no list's
 * text is blank.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.DotNetDll.WinForms;


namespace ZENTANOR.RevitInitSetup.InitSetup
{
    public partial class NavIndex : UserControl, IDataProvide
    {
        public NavIndex()
        {
            InitializeComponent();
        }
        private void NavIndex_Load(object sender, EventArgs e)
        {
            // Lists are filled on Load, so before the first load every drop-down is empty.
            this.LoadSignParams();
        }
     
        //绑定标识符选项
        private void LoadSignParams()
        {
            //字体族
            string[] fontFamilyValues = PubMethod.GetFontFamilyNames();
            //字高
            string[] fontSizeValues = new string[] { "1.0", "1.5", "2.0", "2.5", "3.0", "3.5", "4.0", "5.0", "6.0", "7.0", "8.0", "9.0", "10.0" };
            //宽高比
            string[] fontScaleValues = new string[] { "0.4", "0.5", "0.6", "0.7", "0.8", "0.9", "1.0", "1.2", "1.5", "2.0", "3.0" };
            //圆圈直径
            string[] roundValues = new string[] { "6.0", "7.0", "8.0", "9.0", "10.0", "11.0", "12.0", "13.0", "14.0", "15.0", "16.0" };
            //剖线宽度
            string[] pxWidthValues = new string[] { "0.4", "0.5", "0.6", "0.7", "0.8", "0.9", "1.0", "1.2", "1.5", "2.0", "3.0" };
            //剖线长度
            string[] pxLengthValues = new string[] { "6.0", "7.0", "8.0", "9.0", "10.0", "11.0", "12.0", "13.0", "14.0", "15.0", "16.0" };
            //绑定字体
            drpFontFamily.Items.Clear();
            // Items are added before Text is set, so the default can match an entry in the
            // DropDownList-style box.
            drpFontFamily.Items.AddRange(fontFamilyValues);
            drpFontFamily.Text = "宋体";
            //绑定字高
            drpFontSize.Items.Clear();
            drpFontSize.Items.AddRange(fontSizeValues);
            // Defaults differ from NavFonts: height 6.0 here against 3.0 there, and ratio 0.7
            // against 0.4.
            drpFontSize.Text = "6.0";
            //绑定宽高比
            drpFontScale.Items.Clear();
            drpFontScale.Items.AddRange(fontScaleValues);
            drpFontScale.Text = "0.7";
            //绑定圆圈直径
            drpRound.Items.Clear();
            drpRound.Items.AddRange(roundValues);
            drpRound.Text = "10.0";
            //绑定剖线宽度
            drpPXWidth.Items.Clear();
            drpPXWidth.Items.AddRange(pxWidthValues);
            drpPXWidth.Text = "0.5";
            //绑定剖线长度
            drpPXLength.Items.Clear();
            drpPXLength.Items.AddRange(pxLengthValues);
            drpPXLength.Text = "10.0";
        }



        #region IDataProvide 成员

        public string ConfigName
        {
            // Returns the full type name, for example ZENTANOR.RevitInitSetup.InitSetup.NavIndex.
            get { return this.GetType().FullName; }
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns>验证正确 - true</returns>
        public bool ValidateData()
        {
            //验证字体
            if (drpFontFamily.Text.Trim().Length <= 0)
            {                
                // Checks run in order and stop at the first blank text, with no message shown;
                // Trim makes whitespace-only text count as blank.
                return false;
            }
            //验证字高
            if (drpFontSize.Text.Trim().Length <= 0)
            {               
                return false;
            }
            //验证宽高比
            if (drpFontScale.Text.Trim().Length <= 0)
            {
                return false;
            }
            //验证圆圈大小
            if (drpRound.Text.Trim().Length <= 0)
            {              
                return false;
            }
            //验证剖线宽度
            if (drpPXWidth.Text.Trim().Length <= 0)
            {           
                return false;
            }
            if (drpPXLength.Text.Trim().Length <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public bool SaveData(Dictionary<string, object> datas)
        {
            if (datas == null)
            {
                throw new ArgumentNullException("datas");
            }

            //数据验证
            if (!ValidateData())
            {
                return false;
            }

            // Keys are the control Names, for example "drpFontFamily"; Add throws
            // ArgumentException if a key is already in datas.
            datas.Add(drpFontFamily.Name, drpFontFamily.Text);
            datas.Add(drpFontSize.Name, drpFontSize.Text);
            datas.Add(drpFontScale.Name, drpFontScale.Text);
            datas.Add(drpRound.Name, drpRound.Text);
            datas.Add(drpPXWidth.Name, drpPXWidth.Text);
            datas.Add(drpPXLength.Name, drpPXLength.Text);
            return true;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="datas"></param>
        public bool LoadData(Dictionary<string, object> datas)
        {
            // A null or empty dictionary counts as success and keeps the defaults set by
            // LoadSignParams.
            if (datas == null || datas.Count <= 0)
            {
                return true;
            }
            // Once datas is non-empty, all six Name keys must be present, because the indexer
            // throws KeyNotFoundException otherwise; a null value leaves that list unchanged.
            if (datas[drpFontFamily.Name] != null)
            {
                drpFontFamily.Text = datas[drpFontFamily.Name].ToString();
            }
            if (datas[drpFontSize.Name] != null)
            {
                drpFontSize.Text = datas[drpFontSize.Name].ToString();
            }
            if (datas[drpFontScale.Name] != null)
            {
                drpFontScale.Text = datas[drpFontScale.Name].ToString();
            }
            if (datas[drpRound.Name] != null)
            {
                drpRound.Text = datas[drpRound.Name].ToString();
            }
            if (datas[drpPXWidth.Name] != null)
            {
                drpPXWidth.Text = datas[drpPXWidth.Name].ToString();
            }
            if (datas[drpPXLength.Name] != null)
            {
                drpPXLength.Text = datas[drpPXLength.Name].ToString();
            }
            return true;
        }

        #endregion
    }
}
