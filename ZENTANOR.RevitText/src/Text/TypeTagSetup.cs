/*
 * Places type tags on walls, beams, structural columns and floors chosen through the selection
 * control. OnLoad passes Excute to ExecuteCommand. Excute builds a filter chain from the ticked
 * category boxes, collects the selection, loads the four tag families when needed and calls
 * CreateTag, all inside one transaction. TypeTagID carries the four tag type ids from the loader
 * to the tag creator.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.UserControls;
using ZENTANOR.RevitBaseDll.WinForms;
namespace ZENTANOR.RevitText.Text
{
    public partial class TypeTagSetup : ModelessForm
    {
        /// <summary>
        /// Shared across runs of Excute on this form instance; the catch block clears it.
        /// </summary>
        private bool IsLoadedFamily = false;
        TypeTagCreate m_TypeTagCreate = new TypeTagCreate();
        TypeTagID m_TypeTagID = new TypeTagID();
        public TypeTagSetup()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadFormData();
            ExecuteCommand(Excute);
        }
        public Autodesk.Revit.UI.Result Excute()
        {
            using (Transaction tran = new Transaction(wrapper.Doc, this.Text))
            {
                try
                {
                    tran.Start();
                    // Each ticked box adds two handlers to blackliter through SetSuccessor; the
                    // chain is then wrapped in a TypeTagFilter for the selection.
                    ContinueFilter blackliter = new ContinueFilterFirst();
                    if (ckWall.Checked)
                    {
                        blackliter.SetSuccessor(new ContinueFilterWall());
                        blackliter.SetSuccessor(new ContinueFilterWallTag());
                    }
                    if (ckBeam.Checked)
                    {
                        blackliter.SetSuccessor(new ContinueFilterBeam());
                        blackliter.SetSuccessor(new ContinueFilterBeamTag());
                    }
                    if (ckStColumn.Checked)
                    {
                        blackliter.SetSuccessor(new ContinueFilterStColumn());
                        blackliter.SetSuccessor(new ContinueFilterStColumnTag());
                    }
                    if (ckFloor.Checked)
                    {
                        blackliter.SetSuccessor(new ContinueFilterFloor());
                        blackliter.SetSuccessor(new ContinueFilterFloorTag());
                    }
                    var eles = selectControl1.GetSelects(wrapper.UIApp, new TypeTagFilter(blackliter), "");
                    // An empty or null selection returns Cancelled before Commit, and no families
                    // are loaded.
                    if (eles == null || eles.Count < 1) { return Autodesk.Revit.UI.Result.Cancelled; }
                    // Tag families are loaded once per form instance. After a successful load,
                    // later runs reuse the stored ids; a run that rolls back loads them again.
                    if (!IsLoadedFamily)
                    {
                        m_TypeTagID.Column = LoadTypeTagFamily("结构柱类型标记");
                        m_TypeTagID.Beam = LoadTypeTagFamily("梁类型标记");
                        m_TypeTagID.Wall = LoadTypeTagFamily("墙类型标记");
                        m_TypeTagID.Floor = LoadTypeTagFamily("楼板类型标记");
                        IsLoadedFamily = true;
                    }
                    m_TypeTagCreate.CreateTag(eles, wrapper.ActiveView, m_TypeTagID);
                    tran.Commit();
                }
                catch 
                {
                    tran.RollBack();
                    IsLoadedFamily = false;
                }


            }

            return Autodesk.Revit.UI.Result.Succeeded;
        }
        /// <summary>
        /// Loads the named .rfa from the ZentanorFamily type-tag folder under AppRunPath with the
        /// given category. It returns the id of the family's first symbol, or null if either the
        /// family or that symbol is missing. A null id is stored in TypeTagID unchanged.
        /// </summary>
        ElementId LoadTypeTagFamily(string name)
        {
            ElementId id = null;
            var ColumnFamily = wrapper.Doc.LoadFamilyExt(Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\类型标记\\" + name + ".rfa"), (BuiltInCategory)(-2005018));
            if (ColumnFamily != null)
            {
                var family = ColumnFamily.Symbols.GetByIndexT<FamilySymbol>(0);
                if (family != null)
                {
                    id = family.Id;
                }
            }
            return id;
        }
    }
    /// <summary>
    /// Holds one tag type id per category; any of them can be null if its family failed to load.
    /// </summary>
    public class TypeTagID
    {
        public ElementId Column { get; set; }
        public ElementId Beam { get; set; }
        public ElementId Wall { get; set; }
        public ElementId Floor { get; set; }

    }
}
