/*
 * A modeless form that, on load, loads a structural foundation family from a file under the
 * application run path and then places one instance of it along a line the user picks. The family
 * is kept in m_CurFamily, so OnLoad must run before GetNewProfileSymbol. Execute gets the line,
 * asks GetNewProfileSymbol for a type built from the six dimension boxes, and places an instance
 * along the line in the active view, all inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.Creation;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitWall.RetainingWalls
{
    public partial class XuanBiFSetup : ModelessForm
    {
        /// <summary>
        /// Set once in OnLoad and null if loading failed; GetNewProfileSymbol then refuses to build
        /// a type.
        /// </summary>
        Family m_CurFamily;
        public XuanBiFSetup()
        {
            InitializeComponent();
            AutoConfigForm();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            LoadFormData();
            m_CurFamily = LoadFamily(
                Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\挡土墙\挡土墙-悬臂式1.rfa"));
            if (m_CurFamily == null)
            {
                MessageShow.Show("载入族失败!");
            }

            // Placement starts right after loading, even if loading failed; in that case
            // GetNewProfileSymbol shows the message and Execute rolls back.
            ExecuteCommand(() => Execute());
        }
        public global::Autodesk.Revit.UI.Result Execute()
        {
            // One transaction covers picking, type creation and placement, so a cancel or an
            // exception also undoes any type created.
            Transaction trans = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            trans.Start();
            try
            {
                Line path = wrapper.UIApp.PickLine();
                if (path == null)
                {
                    trans.RollBack();
                    return Result.Cancelled;
                }
                var eSymbol = GetNewProfileSymbol();
                if (eSymbol == null)
                {
                    trans.RollBack();
                    return Result.Succeeded;
                }
                // Regenerates the document before placing the instance along the picked line.
                wrapper.Doc.Regenerate();
                wrapper.DocCreater.NewFamilyInstance(path, eSymbol, wrapper.UIDoc.ActiveView);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.RollBack();
                MessageShow.Show(ex);
            }
            return Result.Succeeded;
        }

        Family LoadFamily(string strFamily)
        {
            Family eFamily = null;
            Transaction trans = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            trans.Start();
            try
            {
                // Committed in its own transaction before Execute opens another.
                eFamily = wrapper.Doc.LoadFamilyExt(strFamily, BuiltInCategory.OST_StructuralFoundation);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.RollBack();
                MessageShow.Show(ex);
            }
            trans.Dispose();
            return eFamily;
        }

        FamilySymbol GetNewProfileSymbol()
        {
            Dictionary<string, double> dicParv = new Dictionary<string, double>();
            FamilySymbol eSymbol = null;
            if (m_CurFamily == null)
            {
                MessageShow.Show("载入族失败!");
                return null;
            }

            // Each box's text becomes a number keyed by a parameter name; for example, the default
            // H text "2000" gives 2000.0.
            dicParv["H"] = cboH.Text.ToString().ToDouble();
            dicParv["hn"] = cbohn.Text.ToString().ToDouble();
            dicParv["b1"] = cbob1.Text.ToString().ToDouble();
            dicParv["b2"] = cbob2.Text.ToString().ToDouble();
            dicParv["b3"] = cbob3.Text.ToString().ToDouble();
            dicParv["n"] = cbon.Text.ToString().ToDouble();

            // In system mode the type comes from the values alone; in hand mode the name typed in
            // cboCode is used, and the values are copied into an object dictionary for that
            // overload.
            if (rbCodeSystem.Checked)
            {
                eSymbol = m_CurFamily.GetFamilySymbol(dicParv);
            }
            else
            {
                Dictionary<string, object> dicPar = new Dictionary<string, object>();
                foreach (var v in dicParv)
                {
                    dicPar.Add(v.Key, v.Value);
                }
                eSymbol = m_CurFamily.GetFamilySymbol(cboCode.Text.ToString(), dicPar);
            }
            // Shows the chosen type's name back in the code box.
            cboCode.Text = eSymbol.Name;
            return eSymbol;
        }
    }
}
