/*
 * Loads a retaining-wall family from the application's run folder when the form is shown, then
 * hands Execute to ExecuteCommand. Execute has the user pick a line, builds a family type from the
 * nine dimension boxes and the numbering choice, and places an instance of it along that line in
 * the active view, all inside one transaction. GetNewProfileSymbol depends on m_CurFamily being
 * set in OnLoad; if that failed it shows a message and returns null, and Execute then places
 * nothing. The chosen type's name is written back into the code box.
 */
#region Reference

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using Line = Autodesk.Revit.DB.Line;

#endregion Reference

namespace ZENTANOR.RevitWall.RetainingWalls
{
    public partial class ZheBeiSetup : ModelessForm
    {
        /// <summary>
        /// Set once in OnLoad and null when the family file could not be loaded, in which case each
        /// later type request shows a failure message instead.
        /// </summary>
        private Family m_CurFamily;

        #region 构造

        public ZheBeiSetup()
        {
            InitializeComponent();

            AutoConfigForm();
        }

        #endregion 构造

        #region 加载窗体时

        /// <summary>
        /// 加载窗体时
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            //数据初始化
            InitData();

            //加载编号
            LoadFormData();

            //载入族
            m_CurFamily =
                LoadFamily(
                    System.IO.Path.Combine(AppBaseInfo.AppRunPath,
                        "ZentanorFamily\\挡土墙\\挡土墙-折背式.rfa"));

            if (m_CurFamily == null)
            {
                MessageShow.Show("载入族失败!");
            }

            // The null check above only shows a message, so Execute is still handed on even when
            // m_CurFamily is null.
            ExecuteCommand(new ExecuteCommandHandler(() =>
            {
                return Execute();
            }));
        }

        #endregion 加载窗体时

        #region 执行命令

        public Result Execute()
        {
            // One transaction covers picking, type lookup or creation, and placement, so a
            // rollback also undoes any type created along the way.
            using (Transaction ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString()))
            {
                ts.Start();
                try
                {
                    //选择线
                    Line line = UIApplicationExtend.PickLine(wrapper.UIApp);
                    // A null line means no line was picked; everything is rolled back and
                    // Cancelled is returned.
                    if (line == null)
                    {
                        ts.RollBack();
                        return Result.Cancelled;
                    }

                    //FamilySymbol
                    FamilySymbol symbol = GetNewProfileSymbol();

                    // A missing type also rolls back, but reports Succeeded rather than Cancelled.
                    if (symbol == null)
                    {
                        ts.RollBack();
                        return Result.Succeeded;
                    }

                    // The document is regenerated after the type may have been created or changed,
                    // before the instance is placed on the picked line.
                    wrapper.Doc.Regenerate();
                    wrapper.DocCreater.NewFamilyInstance(line, symbol, wrapper.UIDoc.ActiveView);

                    ts.Commit();
                }
                catch (Exception ex)
                {
                    // Any exception undoes all changes in this transaction and shows the error;
                    // the method still returns Succeeded.
                    ts.RollBack();
                    MessageShow.Show(ex);
                }
            }
            return Result.Succeeded;
        }

        #endregion 执行命令

        private void InitData()
        {
        }

        /// <summary>
        /// 载入族
        /// </summary>
        private Family LoadFamily(string strFamily)
        {
            Family fa = null;
            // Uses its own transaction, committed during OnLoad before Execute runs, so the loaded
            // family stays even if a later placement is rolled back.
            Transaction trans = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            trans.Start();
            try
            {
                fa = wrapper.Doc.LoadFamilyExt(strFamily,
                    BuiltInCategory.OST_StructuralFoundation);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.RollBack();
                MessageShow.Show(ex);
            }
            // fa stays null when loading throws, which is what OnLoad checks.
            trans.Dispose();
            return fa;
        }

        #region 获取文档中剖面轮廓族族类型对象，如果没有则创建

        /// <summary>
        /// 获取文档中剖面轮廓族族类型对象，如果没有则创建
        /// </summary>
        /// <returns></returns>
        private FamilySymbol GetNewProfileSymbol()
        {
            Dictionary<string, double> dictionaryParameters = new Dictionary<string, double>();
            FamilySymbol symbol = null;
            if (m_CurFamily == null)
            {
                MessageShow.Show("载入族失败!");
                return null;
            }

            // Each box's Text is converted, not its Value property; the keys must match the
            // family's parameter names. With the defaults this gives H=2000, h1=760, m2=0.8 and
            // n=0.2.
            dictionaryParameters["H"] = cboH.Text.ToString().ToDouble();
            dictionaryParameters["h1"] = cboh1.Text.ToString().ToDouble();
            dictionaryParameters["hj"] = cbohj.Text.ToString().ToDouble();
            dictionaryParameters["hn"] = cbohn.Text.ToString().ToDouble();
            dictionaryParameters["b"] = cbob.Text.ToString().ToDouble();
            dictionaryParameters["bj"] = cbobj.Text.ToString().ToDouble();
            dictionaryParameters["Bd"] = cboBd.Text.ToString().ToDouble();
            dictionaryParameters["m2"] = cbom2.Text.ToString().ToDouble();
            dictionaryParameters["n"] = cbon.Text.ToString().ToDouble();

            // System numbering passes only the values; hand numbering also passes the name typed
            // in cboCode, with the same values copied into an object dictionary.
            if (rbCodeSystem.Checked)
            {
                symbol = m_CurFamily.GetFamilySymbol(dictionaryParameters);
            }
            else
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                foreach (var dicItem in dictionaryParameters)
                {
                    dic.Add(dicItem.Key, dicItem.Value);
                }
                symbol = m_CurFamily.GetFamilySymbol(cboCode.Text.ToString(), dic);
            }
            // Writing the name back lets the user see which type was used or created.
            cboCode.Text = symbol.Name;
            return symbol;
        }

        #endregion 获取文档中剖面轮廓族族类型对象，如果没有则创建
    }
}
