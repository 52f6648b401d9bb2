/*
 * Holds one text entity: the string, its placement both as a text field (ptCenter) and as two
 * points, height, angle, width factor, alignment codes, color and layer ids. Initialize, run by
 * the constructor, gives every member an empty or zero value and creates both points, except
 * mTextHorzMode and mTextVertMode, which are not set there and keep their default zero.
 */
using System;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Data.Figure.Text
{
    public class TDbText
    {
        public TDbText()
        {
            Initialize();
        }

        public void Initialize()
        {
            mText = "";   //文字字符
            ptCenter = ""; //定位点（手工输入，假定转图）
            dHeight = 0f; //文字高度（手工输入，假定转图） 
            // Zero, set here for both modes, matches none of the codes listed beside HorzMode and
            // VertMode.
            HorzMode = 0;  //水平定位方式     2――左     3――中     1――右
            VertMode = 0; //垂直定位方式     3――上     2――中     1――下 
            mClearColor = 0;  //文字颜色
            midData = 0;
            midLayerText = 0;
            midLayerLine = 0;
            mptCenter = new TDbPoint();
            mptAlignment = new TDbPoint();
            mName = "";
            mAngle = 0;
            mHeight = 0;
            mWidthFactor = 0;
        }

        public String mText { get; set; }   //文字字符
        public String ptCenter { get; set; } //定位点（手工输入，假定转图）
        public double dHeight { get; set; } //文字高度（手工输入，假定转图）
        public Int32 HorzMode { get; set; }  //水平定位方式     2――左     3――中     1――右
        public Int32 VertMode { get; set; } //垂直定位方式     3――上     2――中     1――下 
        public Int32 mClearColor { get; set; }  //文字颜色
        public Int32 midData { get; set; }
        public Int32 midLayerText { get; set; }
        public Int32 midLayerLine { get; set; }
        public TDbPoint mptCenter { get; set; }
        public TDbPoint mptAlignment { get; set; }
        public String mName { get; set; }
        public double mAngle { get; set; }
        public double mHeight { get; set; }
        public double mWidthFactor { get; set; }
        public Int32 mTextHorzMode { get; set; }
        public Int32 mTextVertMode { get; set; }
    }
}
