/*
 * Holds every setting this formwork module reads as one mutable object, and hands out a single
 * shared copy through the static BData property. Field initializers supply the defaults: lengths,
 * integer switches, label text, colours, and a list of fitting rules. The reference-typed members
 * LabelStyle, SelectTem, DicPara and FamilyFile start as null and stay null until some caller
 * assigns them. Clone gives a shallow copy, so a caller can change scalar settings on the copy
 * without touching the shared instance. Those lists and dictionaries are still shared between the
 * copy and the original.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Color = System.Drawing.Color;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace ZENTANOR.FormworkBuild.BaseSetUp
{
    /// <summary>
    /// The Serializable attribute covers instance fields only. The static m_BData holder is never
    /// part of a serialized instance.
    /// </summary>
    [Serializable]
    public class BaseData
    {
        /// <summary>
        /// Every caller that reads BData gets the same object, so a property changed through it is
        /// seen by all later readers.
        /// </summary>
        public static BaseData BData
        {
            get
            {
                // The first get creates a default-valued instance, so BData never returns null. If
                // null is assigned, the next get builds a fresh default instance instead.
                if (m_BData == null) m_BData = new BaseData();
                return m_BData;
            }
            // Assigning a new instance, for example a deserialized or cloned one, replaces the
            // shared settings for every later read. References taken earlier still point at the
            // old object.
            set
            {
                m_BData = value;
            }
        }
        /// <summary>
        /// Backing store for BData. It is filled on demand by the getter or replaced wholesale by
        /// the setter.
        /// </summary>
        private static BaseData m_BData;
        #region 基础参数字段定义
        #region 模板设置

        /// <summary>
        /// ZMKType, JZMKTpye and YJZMKTpye start with the same text, but they are separate fields.
        /// Changing one leaves the others unchanged.
        /// </summary>
        private string m_ZMKType = "两侧子口";
        public string ZMKType
        {
            get { return m_ZMKType; }
            set { m_ZMKType = value; }
        }

        /// <summary>
        /// The default 450 lies between NStandardJMMinLength (300) and NStandardJMMaxLength (600).
        /// </summary>
        private double m_StandardJMLength = 450;
        public double StandardJMLength
        {
            get { return m_StandardJMLength; }
            set { m_StandardJMLength = value; }
        }

        private int m_JMDirection = 1;
        public int JMDirection
        {
            get { return m_JMDirection; }
            set { m_JMDirection = value; }
        }

        private int m_IsStandardJM = 1;
        public int IsStandardJM
        {
            get { return m_IsStandardJM; }
            set { m_IsStandardJM = value; }
        }

        /// <summary>
        /// Max and min defaults form the range 300 to 600. Setters do not check that the max stays
        /// above the min, so callers must keep that order themselves.
        /// </summary>
        private double m_NStandardJMMaxLength = 600;
        public double NStandardJMMaxLength
        {
            get { return m_NStandardJMMaxLength; }
            set { m_NStandardJMMaxLength = value; }
        }

        private double m_NStandardJMMinLength = 300;
        public double NStandardJMMinLength
        {
            get { return m_NStandardJMMinLength; }
            set { m_NStandardJMMinLength = value; }
        }

        /// <summary>
        /// The default "105" is stored as a string, not a number.
        /// </summary>
        private string m_TemplateType = "105";
        public string TemplateType
        {
            get { return m_TemplateType; }
            set { m_TemplateType = value; }
        }

        /// <summary>
        /// Both TemplateMaxLength and TemplateMinLength default to 0. They have no useful value
        /// until a caller sets them.
        /// </summary>
        private double m_TemplateMaxLength = 0;
        public double TemplateMaxLength
        {
            get { return m_TemplateMaxLength; }
            set { m_TemplateMaxLength = value; }
        }
	
        private double m_TemplateMinLength = 0;
        public double TemplateMinLength
        {
            get { return m_TemplateMinLength; }
            set { m_TemplateMinLength = value; }
        }

        /// <summary>
        /// HoleWidth, HoleBorderLength and HoleMaxSpLength are independent plain doubles with
        /// defaults 1800, 150 and 1200. No relationship between them is enforced here.
        /// </summary>
        private double m_HoleWidth = 1800;
        public double HoleWidth
        {
            get { return m_HoleWidth; }
            set { m_HoleWidth = value; }
        }

        private int m_TemplateDirection = 1;
        public int TemplateDirection
        {
            get { return m_TemplateDirection; }
            set { m_TemplateDirection = value; }
        }

        private double m_HoleBorderLength = 150;
        public double HoleBorderLength
        {
            get { return m_HoleBorderLength; }
            set { m_HoleBorderLength = value; }
        }

        private double m_HoleMaxSpLength = 1200;
        public double HoleMaxSpLength
        {
            get { return m_HoleMaxSpLength; }
            set { m_HoleMaxSpLength = value; }
        }

        /// <summary>
        /// This switch defaults to 0, while IsStandardJM and every IsShow switch default to 1.
        /// </summary>
        private int m_IsStandardTemplate = 0;
        public int IsStandardTemplate
        {
            get { return m_IsStandardTemplate; }
            set { m_IsStandardTemplate = value; }
        }

        /// <summary>
        /// Each default entry is one string with four parts separated by '&amp;'. The third part is
        /// a range written with '～', and for each leading label the ranges chain end to start. For
        /// example, the first label covers 0～1200, 1200～3000 and 3000～3600. The getter returns the
        /// live list, so adding or removing entries changes the stored rules directly.
        /// </summary>
        private List<string> m_FittingsConfigRule = new List<string>() { "挑架&1&0～1200&1", "挑架&1&1200～3000&2", "挑架&1&3000～3600&3", "支撑&1&0～1200&1", "支撑&1&1200～3000&2", "支撑&1&3000～3600&3", "夹具&1&0～2700&3", "夹具&1&2700～3000&4", "夹具&1&3000～3600&5" };
        public List<string> FittingsConfigRule
        {
            get { return m_FittingsConfigRule; }
            set { m_FittingsConfigRule = value; }
        }

        /// <summary>
        /// Has no initializer and stays null until assigned, so readers must check for null.
        /// </summary>
        private List<string> m_LabelStyle;
        public List<string> LabelStyle
        {
            get { return m_LabelStyle; }
            set { m_LabelStyle = value; }
        }


        #endregion

        #region 标注设置
        /// <summary>
        /// The display switches are ints rather than bools, and all of them start at 1. The setters
        /// accept any integer value.
        /// </summary>
        private int m_IsShowJM = 1;
        public int IsShowJM
        {
            get { return m_IsShowJM; }
            set { m_IsShowJM = value; }
        }

        private int m_IsShowYJM = 1;
        public int IsShowYJM
        {
            get { return m_IsShowYJM; }
            set { m_IsShowYJM = value; }
        }

        private int m_IsShowTem = 1;
        public int IsShowTem
        {
            get { return m_IsShowTem; }
            set { m_IsShowTem = value; }
        }

        private int m_IsShowHTem = 1;
        public int IsShowHTem
        {
            get { return m_IsShowHTem; }
            set { m_IsShowHTem = value; }
        }

        private int m_IsShowTJ = 1;
        public int IsShowTJ
        {
            get { return m_IsShowTJ; }
            set { m_IsShowTJ = value; }
        }

        private int m_IsShowZC = 1;
        public int IsShowZC
        {
            get { return m_IsShowZC; }
            set { m_IsShowZC = value; }
        }

        private int m_IsShowJJ = 1;
        public int IsShowJJ
        {
            get { return m_IsShowJJ; }
            set { m_IsShowJJ = value; }
        }

        private int m_IsShowJQBL =1;
        public int IsShowJQBL
        {
            get { return m_IsShowJQBL; }
            set { m_IsShowJQBL = value; }
        }
        #endregion

        #region 标注线字段
        /// <summary>
        /// DimCurveColor and CCJXColor both default to White, while FontColor below defaults to
        /// Black. Color is a struct, so each field holds its own value.
        /// </summary>
        private Color m_DimCurveColor = System.Drawing.Color.White;
        public Color DimCurveColor
        {
            get { return m_DimCurveColor; }
            set { m_DimCurveColor = value; }
        }

        /// <summary>
        /// CCBJ, JXJJ, QDPY, CCCCX and JTDX are unvalidated doubles with defaults 5, 10, 5, 15 and
        /// 15.
        /// </summary>
        private double m_CCBJ = 5;
        public double CCBJ
        {
            get { return m_CCBJ; }
            set { m_CCBJ = value; }
        }

        private double m_JXJJ = 10;
        public double JXJJ
        {
            get { return m_JXJJ; }
            set { m_JXJJ = value; }
        }

        private Color m_CCJXColor = System.Drawing.Color.White;
        public Color CCJXColor
        {
            get { return m_CCJXColor; }
            set { m_CCJXColor = value; }
        }

        private double m_QDPY = 5;
        public double QDPY
        {
            get { return m_QDPY; }
            set { m_QDPY = value; }
        }

        private double m_CCCCX = 15;
        public double CCCCX
        {
            get { return m_CCCCX; }
            set { m_CCCCX = value; }
        }

        /// <summary>
        /// A free-text setting stored as a string. Any value can be assigned because the setter
        /// does no matching.
        /// </summary>
        private string m_JTYS = "45度斜线";
        public string JTYS
        {
            get { return m_JTYS; }
            set { m_JTYS = value; }
        }

        private double m_JTDX = 15;
        public double JTDX
        {
            get { return m_JTDX; }
            set { m_JTDX = value; }
        }
        #endregion

        #region 标签设置

        private Color m_FontColor = System.Drawing.Color.Black;
        public Color FontColor
        {
            get { return m_FontColor; }
            set { m_FontColor = value; }
        }

        /// <summary>
        /// Defaults to 100 and accepts any double, including zero or negative values.
        /// </summary>
        private double m_FontHeight=100;
        public double FontHeight
        {
            get { return m_FontHeight; }
            set { m_FontHeight = value; }
        }

        private string m_FontHPosition = "居中";
        public string FontHPosition
        {
            get { return m_FontHPosition; }
            set { m_FontHPosition = value; }
        }

        private string m_FontVPosition = "上方";
        public string FontVPosition
        {
            get { return m_FontVPosition; }
            set { m_FontVPosition = value; }
        }

        private string m_FontDQStyle = "与尺寸线对齐";
        public string FontDQStyle
        {
            get { return m_FontDQStyle; }
            set { m_FontDQStyle = value; }
        }
        #endregion

        #region 接模板标签配置
        /// <summary>
        /// Each label group (J, YJ, M, HM) has its own Sign, ZMK type, Format and SlabSign fields.
        /// Groups that share default text are still stored separately.
        /// </summary>
        private string m_JMSign = "J";
        public string JMSign
        {
            get { return m_JMSign; }
            set { m_JMSign = value; }
        }

        private string m_JZMKTpye = "两侧子口";
        public string JZMKTpye
        {
            get { return m_JZMKTpye; }
            set { m_JZMKTpye = value; }
        }

        /// <summary>
        /// JFormat and YJFormat share the same default pattern string. Format strings are stored as
        /// given; no parsing happens here.
        /// </summary>
        private string m_JFormat = "符号 边长1AX边长2A";
        public string JFormat
        {
            get { return m_JFormat; }
            set { m_JFormat = value; }
        }

        private string m_JSlabSign = "（后缀）—序号";
        public string JSlabSign
        {
            get { return m_JSlabSign; }
            set { m_JSlabSign = value; }
        }
        #endregion

        #region 圆接模板标签配置
        private string m_YJMSign = "YJ";
        public string YJMSign
        {
            get { return m_YJMSign; }
            set { m_YJMSign = value; }
        }

        private string m_YJZMKTpye = "两侧子口";
        public string YJZMKTpye
        {
            get { return m_YJZMKTpye; }
            set { m_YJZMKTpye = value; }
        }

        private string m_YJFormat = "符号 边长1AX边长2A";
        public string YJFormat
        {
            get { return m_YJFormat; }
            set { m_YJFormat = value; }
        }

        private string m_YJSlabSign = "（后缀）—序号";
        public string YJSlabSign
        {
            get { return m_YJSlabSign; }
            set { m_YJSlabSign = value; }
        }
        #endregion

        #region 模板标签配置
        private string m_TemSign = "M";
        public string TemSign
        {
            get { return m_TemSign; }
            set { m_TemSign = value; }
        }

        /// <summary>
        /// TemZMKTpye and HTemZMKTpye default to a different text from the J and YJ groups.
        /// </summary>
        private string m_TemZMKTpye = "左侧母口";
        public string TemZMKTpye
        {
            get { return m_TemZMKTpye; }
            set { m_TemZMKTpye = value; }
        }

        private string m_TemFormat = "符号 宽度Z";
        public string TemFormat
        {
            get { return m_TemFormat; }
            set { m_TemFormat = value; }
        }

        private string m_TemSlabSign = "（后缀）—序号";
        public string TemSlabSign
        {
            get { return m_TemSlabSign; }
            set { m_TemSlabSign = value; }
        }
        #endregion

        #region 弧形模板标签配置
        private string m_HTemSign = "HM";
        public string HTemSign
        {
            get { return m_HTemSign; }
            set { m_HTemSign = value; }
        }

        private string m_HTemZMKTpye = "左侧母口";
        public string HTemZMKTpye
        {
            get { return m_HTemZMKTpye; }
            set { m_HTemZMKTpye = value; }
        }

        private string m_HTemFormat = "符号 弧长Z";
        public string HTemFormat
        {
            get { return m_HTemFormat; }
            set { m_HTemFormat = value; }
        }

        private string m_HTemSlabSign = "（后缀）—序号";
        public string HTemSlabSign
        {
            get { return m_HTemSlabSign; }
            set { m_HTemSlabSign = value; }
        }
        #endregion


        #region 模板名称与绘图区域名称对应集合
        /// <summary>
        /// Starts as null rather than empty, so code that looks up entries must first check that a
        /// dictionary has been assigned.
        /// </summary>
        private Dictionary<string, string> m_SelectTem = null;
        public Dictionary<string, string> SelectTem
        {
            get { return m_SelectTem; }
            set { m_SelectTem = value; }
        }
        
        #endregion

        #endregion

        /// <summary>
        /// An untyped name-to-object bag that defaults to null. Readers must cast values to the
        /// type they expect.
        /// </summary>
        private Dictionary<string, object> dicPara;
        public Dictionary<string, object> DicPara
        {
            get { return dicPara; }
            set { dicPara = value; }
        }
        /// <summary>
        /// Holds a file path string, null until set. Nothing here checks that the file exists.
        /// </summary>
        private string familyFile;
        public string FamilyFile
        {
            get { return familyFile; }
            set { familyFile = value; }
        }

        /// <summary>
        /// MemberwiseClone copies every instance field. Value types and strings (which are
        /// immutable) become independent, but FittingsConfigRule, LabelStyle, SelectTem and DicPara
        /// still refer to the same collections. For example, clone.FittingsConfigRule.Add(x) also
        /// changes the original, while clone.FittingsConfigRule = newList does not. The copy is not
        /// stored into BData.
        /// </summary>
        public BaseData Clone()
        {
            // MemberwiseClone returns an object of this instance's own runtime type, so the
            // as-cast always succeeds here.
            return this.MemberwiseClone() as BaseData;
        }
    }
}
