/*
 * Configures one run of foundation creation at picked points for pile caps, isolated column
 * footings and pile foundations. The form itself acts as the IFoundationSetup and
 * IFoundationConfig passed to FoundationCreateNew. The foundation type given at construction
 * chooses the title and the family class group. The level, offset, insert angle, family file, type
 * parameters and creation style are read live from the controls when the creator asks for them.
 * The host-relation check is always on.
 */
using System;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.Foundation.Service;

namespace ZENTANOR.Foundation.Forms
{
    public partial class ByPoint : FoundationSetup, IFoundationSetup, IFoundationConfig
    {
        /// <summary>
        /// Set once in the constructor; it chooses the title and class group in OnLoad and is
        /// returned by FoundationType.
        /// </summary>
        private readonly FoundationTypes foundType;

        public ByPoint(FoundationTypes foundType)
        {
            this.foundType = foundType;
            InitializeComponent();
            AutoConfigForm();
            // The newest form replaces any earlier one as FoundSetupCache.Default.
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
            var dbClass = RevitBaseDll.Componets.DbClassGroups.承台;
            // A type outside the three listed cases keeps the 承台 group and the designer's title
            // "承台".
            switch (foundType)
            {
                case FoundationTypes.承台:
                    Text = "承台";
                    dbClass = RevitBaseDll.Componets.DbClassGroups.承台;
                    break;
                case FoundationTypes.柱下独基:
                    Text = "柱下独基";
                    dbClass = RevitBaseDll.Componets.DbClassGroups.柱下独基;
                    break;
                case FoundationTypes.桩基:
                    Text = "桩基";
                    dbClass = RevitBaseDll.Componets.DbClassGroups.桩基;
                    break;
            }
            dbFamilyLoad1.LoadData(dbClass);

            // Levels are loaded after the family class data, and saved form data is restored last,
            // before the command is handed over.
            ucLevel.LoadLevel(wrapper.ActiveView, LevelInfos, false);
            LoadFormData();
            // Each run first stores the current family path in TransferData and then creates and
            // executes FoundationCreateNew with this form.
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

        public RevitBaseDll.Extends.IFamilyFileService FamilyFileService
        {
            get { return null; }
        }
     
        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }

        public object TransferData { get; set; }

        #region IFoundationConfig 成员


        public FoundationTypes FoundationType
        {
            get { return foundType; }
        }


        public bool CheckRelation
        {
            get
            {
                // Point-placed foundations always request the relation check; ByCurve takes it
                // from a check box instead.
                return true;
            }
        }
        #endregion

        #region IFoundationConfig 成员


        public Autodesk.Revit.DB.Level RefLevel
        {
            get
            {
                return this.TopLevelT;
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
                // Takes the angle chosen or typed in the drop-down, whose designer list runs from
                // 0 to 180, and falls back to 0 when it holds no number.
                return drpInsertAngle.GetDouble() ?? 0.0;
            }
        }

        public RevitBaseDll.Extends.NamedParamSet Parameters
        {
            get
            {
                RevitBaseDll.Extends.NamedParamSet namedParams;
                this.dbFamilyLoad1.GetTypeParams(out namedParams, true);
                // Never null; an empty set stands in when the loader returns none.
                if (namedParams == null) namedParams = new RevitBaseDll.Extends.NamedParamSet();
                return namedParams;
            }
        }

        public RevitBaseDll.Extends.NamedParamSet ParametersExtend
        {
            // This form supplies no extended parameter set.
            get { return null; }
        }

        public RevitBaseDll.Extends.NamedParamSet ParametersExtend1
        {
            get { return null; }
        }

        #endregion
    }
}
