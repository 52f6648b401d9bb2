/*
 * Loads the retaining-wall family file from the application's run folder into the active document
 * when the form opens, keeping the result in m_CurFamily. It then hands Execute to the base form's
 * command runner. Execute has the user pick a line, builds a family type from the eight values on
 * the form, and places one instance along that line in the active view. The family must be loaded
 * in OnLoad before Execute runs, because GetNewProfileSymbol reads m_CurFamily and stops if it is
 * null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitWall.Properties;

namespace ZENTANOR.RevitWall.RetainingWalls
{
    /// <summary>
    /// 仰斜式挡土墙设置
    /// </summary>
    public partial class YangXieSetup : ZENTANOR.RevitBaseDll.WinForms.ModelessForm
    {
        /// <summary>
        /// 当前族
        /// </summary>
        private Family m_CurFamily;

        public YangXieSetup()
        {
            InitializeComponent();
            base.AutoConfigForm();
        }

        /// <summary>
        /// 页面加载完毕
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //初始化数据
            InitData();

            //加载保存在类里面的数据
            base.LoadFormData();

            //载入族
            string familyPath = System.IO.Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\挡土墙\\挡土墙-仰斜式.rfa");
            // A failed load is only reported here. The form still goes on to Execute, and
            // GetNewProfileSymbol shows the same message again before anything is placed.
            m_CurFamily = LoadFamily(familyPath);
            if (m_CurFamily == null)
            {
                MessageShow.Show("载入族失败!");
            }

            //执行命令
            base.ExecuteCommand(() => { return Execute(); });
        }

        /// <summary>
        /// 主要执行方法
        /// </summary>
        /// <returns></returns>
        public Result Execute()
        {
            // One transaction covers the pick, the type creation and the placement, so a failure
            // at any step rolls back all of them together.
            using (Transaction transactionX1 = new Transaction(wrapper.Doc, Guid.NewGuid().ToString()))
            {
                transactionX1.Start();
                try
                {
                    // A null pick rolls back the empty transaction and reports Cancelled rather
                    // than Succeeded.
                    Autodesk.Revit.DB.Line hostLine = wrapper.UIApp.PickLine();
                    if (hostLine == null)
                    {
                        transactionX1.RollBack();
                        return Autodesk.Revit.UI.Result.Cancelled;
                    }

                    var symbol = GetNewProfileSymbol();
                    if (symbol == null)
                    {
                        return Autodesk.Revit.UI.Result.Succeeded;
                    }

                    // Brings the document up to date after the type is created or changed, before
                    // an instance is placed that uses it.
                    wrapper.Doc.Regenerate();

                    wrapper.DocCreater.NewFamilyInstance(hostLine, symbol, wrapper.UIDoc.ActiveView);

                    transactionX1.Commit();
                }
                catch (Exception ex)
                {
                    // Any partial type change or placement is undone and the error is shown, but
                    // the method still returns Succeeded.
                    transactionX1.RollBack();
                    MessageShow.Show(ex);
                }
            }

            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {

        }

        /// <summary>
        /// 载入族
        /// </summary>
        /// <param name="strFamily"></param>
        /// <returns></returns>
        private Family LoadFamily(string strFamily)
        {
            Family resultFamily = null;
            using (Transaction t = new Transaction(wrapper.Doc, Guid.NewGuid().ToString()))
            {
                t.Start();
                try
                {
                    // Loads the family under the structural framing category. If an exception
                    // occurs, resultFamily stays null.
                    resultFamily = wrapper.Doc.LoadFamilyExt(strFamily, BuiltInCategory.OST_StructuralFraming);
                    t.Commit();
                }
                catch (Exception ex)
                {
                    t.RollBack();
                    MessageShow.Show(ex);
                }
            }

            return resultFamily;
        }

        /// <summary>
        /// 获取挡土墙symbol
        /// </summary>
        /// <returns></returns>
        private FamilySymbol GetNewProfileSymbol()
        {
            Dictionary<string, double> dicPara = new Dictionary<string, double>();
            FamilySymbol symbol = null;
            if (m_CurFamily == null)
            {
                MessageShow.Show("载入族失败!");
                return null;
            }

            // Each key is the parameter name shown on the form's labels. With the form defaults, H
            // = 2000, hj = 400 and n = 0.20 go into the dictionary as written.
            dicPara["H"] = this.cboH.Text.ToString().ToDouble();
            dicPara["hj"] = this.cbohj.Text.ToString().ToDouble();

            dicPara["hn"] = this.cbohn.Text.ToString().ToDouble();
            dicPara["b"] = this.cbob.Text.ToString().ToDouble();
            dicPara["bj"] = this.cbobj.Text.ToString().ToDouble();
            dicPara["Bd"] = this.cboBd.Text.ToString().ToDouble();
            dicPara["m1"] = this.cbom1.Text.ToString().ToDouble();
            dicPara["n"] = this.cbon.Text.ToString().ToDouble();

            // With system coding, the type is chosen from the values alone. With manual coding,
            // the text in cboCode is passed as the type name, and the values are copied into an
            // object dictionary for that overload.
            if (rbCodeSystem.Checked)
            {
                symbol = m_CurFamily.GetFamilySymbol(dicPara);
            }
            else
            {
                Dictionary<string, object> dicP = new Dictionary<string, object>();
                foreach (var d in dicPara)
                {
                    dicP.Add(d.Key, d.Value);
                }
                symbol = m_CurFamily.GetFamilySymbol(cboCode.Text.ToString(), dicP);
            }

            // Writes the resulting type name back to the code box, so the user sees which type was
            // used, including a name chosen by the system.
            cboCode.Text = symbol.Name;
            return symbol;
        }
    }
}
