/*
 * Configures one run of foundation creation along curves, with the form itself acting as the
 * IFoundationSetup and IFoundationConfig that FoundationCreateNew receives. The foundation type
 * given at construction sets the title, the wording of the host check box and the class group that
 * the family loader lists. The level, offset, family file, type parameters, creation style and
 * host check are all read from the controls at the moment they are asked for. The insert angle is
 * fixed at zero and no extended parameter sets are supplied.
 */
using System;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.Foundation.Service;

namespace ZENTANOR.Foundation.Forms
{
    public partial class ByCurve : FoundationSetup, IFoundationSetup, IFoundationConfig
    {
        /// <summary>
        /// Set once in the constructor; it chooses the title and class group in OnLoad and is
        /// returned by FoundationType.
        /// </summary>
        private readonly FoundationTypes foundType;

        public ByCurve(FoundationTypes foundType)
        {
            this.foundType = foundType;
            InitializeComponent();
            AutoConfigForm();
            // The most recently constructed form becomes FoundSetupCache.Default and replaces any
            // earlier one.
            FoundSetupCache.Default = this;
        }

        /// <summary>
        /// Null when the level control's selection is not a Revit Level.
        /// </summary>
        public Autodesk.Revit.DB.Level TopLevelT { get { return this.ucLevel.TopLevel as Autodesk.Revit.DB.Level; } }
        public double TopOffset { get { return ucLevel.TopOffset; } }


        public RevitBaseDll.CreateStyles CreateType
        {
            get { return pickPointSelect1.CreateType; }
        }

        public string RfaFile
        {
            get
            {
                return dbFamilyLoad1.RfaFile;
            }
        }

        public string GetTypeParams(out System.Collections.Generic.Dictionary<string, object> dicPara)
        {
            return dbFamilyLoad1.GetTypeParams(out dicPara);
        }

        /// <summary>
        /// 重载父窗体的Onload方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            dbFamilyLoad1.ClassChanged += dbFamilyLoad1_ClassChanged;
            ucLevel.LevelChanged += ucLevel_LevelChanged;
            // Any type other than the two strip kinds keeps the 承台 class group and the designer's
            // title and check text.
            var dbClass = RevitBaseDll.Componets.DbClassGroups.承台;
            switch (foundType)
            {
                case FoundationTypes.条形基础:
                    Text = "柱下条基";
                    chkCheckHost.Text = "强制检查柱";
                    dbClass = RevitBaseDll.Componets.DbClassGroups.柱下条基;
                    // For strip foundations the direct-create option of the pick control is
                    // relabelled "单段".
                    pickPointSelect1.SetCheckText(RevitBaseDll.CreateStyles.直接生成, "单段");
                    break;
                case FoundationTypes.墙下条形基础:
                    Text = "墙下条基";
                    chkCheckHost.Text = "强制检查墙";
                    dbClass = RevitBaseDll.Componets.DbClassGroups.墙下条基;
                    pickPointSelect1.SetCheckText(RevitBaseDll.CreateStyles.直接生成, "单段");
                    break;
            }
            dbFamilyLoad1.LoadData(dbClass);
            
            // Levels are loaded against the active view after the family data, and saved form data
            // is restored after both.
            ucLevel.LoadLevel(wrapper.ActiveView, LevelInfos, false);
            LoadFormData();
            // The delegate copies the selected family path into TransferData before it builds
            // FoundationCreateNew with this form, so each run sees the current selection.
            ExecuteCommand(() =>
            {
                TransferData = dbFamilyLoad1.RfaFile;
                var cmd = new FoundationCreateNew(wrapper, this);
                return cmd.Execute();
            });
        }
        
        void ucLevel_LevelChanged(object sender, EventArgs e)
        {
        }

        void dbFamilyLoad1_ClassChanged(object sender, EventArgs e)
        {
            
        }

        #region IFoundationSetup 成员

        public RevitBaseDll.Extends.IFamilyFileService FamilyFileService
        {
            get { return null; }
        }

        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }

        public object TransferData { get; set; }

        #endregion

        #region IFoundationConfig 成员


        public FoundationTypes FoundationType
        {
            get { return foundType; }
        }

        public Autodesk.Revit.DB.Level RefLevel
        {
            get
            {
                return TopLevelT;
            }
        }

        public bool CheckRelation
        {
            get
            {
                // Mirrors the check box, whose text names columns or walls depending on the
                // foundation type.
                return this.chkCheckHost.Checked;
            }
        }

        public double? OffsetBase
        {
            get
            {
                double? offsetTop = TopOffset;
                // Gives the level control's top offset as the base offset.
                return offsetTop ?? 0.0;
            }
        }

        public double? InsertAngle
        {
            get
            {
                // Curve-based foundations are always placed at angle zero.
                return 0.0;
            }
        }

        public RevitBaseDll.Extends.NamedParamSet Parameters
        {
            get
            {
                RevitBaseDll.Extends.NamedParamSet namedParams;
                this.dbFamilyLoad1.GetTypeParams(out namedParams, true);
                // Callers always get a set, which is empty when the loader produced none.
                if (namedParams == null) namedParams = new RevitBaseDll.Extends.NamedParamSet();
                return namedParams;
            }
        }

        public RevitBaseDll.Extends.NamedParamSet ParametersExtend
        {
            get
            {
                // This form supplies no extended parameter set.
                return null;
            }
        }
        public RevitBaseDll.Extends.NamedParamSet ParametersExtend1
        {
            get
            {
                return null;
            }
        }
        #endregion
    }
}
