/*
 * A modeless dialog for placing Revit columns that exposes its child controls' values as read-only
 * properties: levels and offsets, concrete grade, family file and type, insertion X, Y and angle,
 * and creation style. On load it wires two change handlers and fills the family list with the
 * structural or architectural group chosen by IsStruct. It then fills the level control from the
 * active view and passes ExecuteCommand a delegate. That delegate builds a CreateTypeColumnBus
 * over this form and returns its Create result. IsStruct must hold its final value before OnLoad
 * runs, which the constructor ensures.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.RevitBaseDll.UserControls;
using ZENTANOR.RevitBaseDll.Componets;
namespace ZENTANOR.RevitColumn 
{
    /// <summary>
    /// Form to create columns.
    /// </summary>
    public partial class CreateTypeColumn : ModelessForm
    {
        #region 构造函数与属性
        public CreateTypeColumn( bool blnStruct)
        {
            // Kept only in this property, not in a control; OnLoad reads it to choose
            // DbClassGroups.Struct or DbClassGroups.Arc.
            this.IsStruct = blnStruct;
            InitializeComponent();
            base.AutoConfigForm();
        }
        /// <summary>
        /// 获取层底标高
        /// </summary>
        public Level BaseLevel
        {
            get { return this.ucLevel.BaseLevel as Level; }
        }
        /// <summary>
        /// 获取层顶标高
        /// </summary>
        public Level TopLevelT
        {
            get { return this.ucLevel.TopLevel as Level; }
        }
        /// <summary>
        /// 获取层底偏移
        /// </summary>
        public double BaseOffset
        {
            get { return this.ucLevel.BaseOffset; }
        }
        /// <summary>
        /// 获取层顶偏移
        /// </summary>
        public double TopOffset
        {
            get { return this.ucLevel.TopOffset; }
        }
        /// <summary>
        /// 柱砼是否使用
        /// </summary>
        public bool IsConcrete
        {
            // Reports only whether the grade control is enabled, which dbFamilyLoad1_ClassChanged
            // decides from the selected class name.
            get { return this.concreteGrade1.Enabled; }
        }
        /// <summary>
        /// 柱的砼设计强度
        /// </summary>
        public string ConcreteText
        {
            get { return this.concreteGrade1.ConcreteText; }
        }
        /// <summary>
        /// 是否随轴网
        /// </summary>
        public bool GridMove
        {
            get { return this.chkMove.Checked; }
        }
        #endregion

        /// <summary>
        /// 获取 创建式样
        /// </summary>
        public  CreateStyles CreateType
        {
            get { return this.pickPointSelect1.CreateType; }

        }

        /// <summary>
        ///获取rfa文件完整名称
        /// </summary>
        public string RfaFile
        {
            get { return dbFamilyLoad1.RfaFile; }
        }
        /// <summary>
        ///获取柱类型
        /// </summary>
        public string ColumnType
        {
            get { return dbFamilyLoad1.ClassName; }
        }
        /// <summary>
        ///获取柱类型的标记特性名和类型参数字典
        /// </summary>
        public string GetTypeParams(out Dictionary<string, object> dicPara)
        {
            // Pure pass-through: the returned string and the dictionary both come from the family
            // control's current selection.
            return dbFamilyLoad1.GetTypeParams(out dicPara);
        }
        /// <summary>
        /// 获取代表坐标
        /// </summary>
        public double XValue
        {
            get { return this.insertParameter1.XValue; }
        }

        /// <summary>
        /// 获取代表坐标
        /// </summary>
        public double YValue
        {
            get { return this.insertParameter1.YValue; }
        }
        /// <summary>
        /// 获取代表坐标
        /// </summary>
        public double AValue
        {
            get { return this.insertParameter1.AValue; }
        }
        /// <summary>
        /// 获取或设置 是否是结构柱
        /// </summary>
        public bool IsStruct
        {
            get;
            set;
        }
       
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The handlers are attached before LoadData and LoadLevel, so any change events those
            // calls raise while filling the controls are already handled.
            this.dbFamilyLoad1.ClassChanged += dbFamilyLoad1_ClassChanged;
            this.ucLevel.LevelChanged+= ucLevel_LevelChanged;
            DbClassGroups group =  DbClassGroups.None;
            if (IsStruct)
            {
                group = DbClassGroups.Struct;
            }
            else
            {
                group = DbClassGroups.Arc;
            }
            this.dbFamilyLoad1.LoadData(group);
            this.ucLevel.LoadLevel(wrapper.ActiveView, base.LevelInfos, false);//添加标高控件
           
            this.LoadFormData();
            // The bus gets this form itself, so it reads the properties above at the moment Create
            // runs, not values copied now.
            ExecuteCommand(delegate()
            {
                CreateTypeColumnBus wallBus = new CreateTypeColumnBus(wrapper, this);
                return wallBus.Create();
            });
        }

        void ucLevel_LevelChanged(object sender, EventArgs e)
        {
            // With no base level nothing changes; when the level has stored plan data its
            // ColumnLevel replaces the grade text, otherwise the current text stays.
            if (BaseLevel != null)
            {
                ViewPlanXData xdata = XDataManage.GetXData(wrapper.Doc, this.BaseLevel.Id);
                if (xdata != null)
                {
                    this.concreteGrade1.ConcreteText = xdata.ColumnLevel;
                }
            }
        }
        void dbFamilyLoad1_ClassChanged(object sender, EventArgs e)
        {
            // The grade control is enabled only if the class name contains 砼 anywhere; e.g. a name
            // starting with 砼 gives p = 0 and enables it, while a name without it gives -1 and
            // disables it.
            int p = this.dbFamilyLoad1.ClassName.IndexOf('砼');
            if (p > -1)
            {
                this.concreteGrade1.Enabled = true;
            }
            else
            {
                this.concreteGrade1.Enabled = false;
            }
        }
    }
}
