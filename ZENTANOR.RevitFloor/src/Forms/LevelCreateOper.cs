/*
 * Lists the document's levels in a five-column table (index, XData tag, elevation in metres,
 * column height, name), lets the user edit it in LevelCreateForm, and on OK applies the rows to
 * the model in one transaction. A row whose name is not an existing level creates a level and plan
 * view, and a matching name updates that level. Each applied level gets a head type and symbol
 * chosen by the sign of its elevation. Levels named by no row are deleted, grids are extended, and
 * after commit an engineering plan view is activated.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;
using System.Windows.Forms;
using View = Autodesk.Revit.DB.View;

namespace ZENTANOR.RevitFloor.Forms
{
    class LevelCreateOper
    {
        /// <summary>
        /// Elevation in metres of the most recently scanned row whose name contains "基础顶面图"; column
        /// heights are each row's elevation minus this value. It stays 0 until such a row is seen,
        /// and because it is an instance field a later CreateLevel call starts from the value left
        /// by an earlier one.
        /// </summary>
        double elbs = 0;
        ExternalDataWrapper wrapper;
        public LevelCreateOper(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        //创建标高
        public Result CreateLevel()
        {
            // Columns are read and written by index here and on the rows returned by the form: 0
            // index, 1 XData tag, 2 elevation in metres, 3 column height in metres, 4 level name,
            // so their order must not change.
            DataTable table = new DataTable();
            DataColumn ct1 = new DataColumn("序号)");
            DataColumn ct2 = new DataColumn("区分");
            DataColumn ct3 = new DataColumn("标高(m)");
            DataColumn ct4 = new DataColumn("柱高(m)");
            DataColumn ct5 = new DataColumn("名称");
            table.Columns.AddRange(new DataColumn[] { ct1, ct2, ct3, ct4, ct5 });
            List<Level> lsLevels = LevelExtend.GetLevels(wrapper.Doc);
            List<string> levelNameList = new List<string>();
            if (lsLevels.Count > 0)
            {
                foreach (Level level in lsLevels)
                {
                    // Number of rows already added, which is the zero-based position of the
                    // current level, since this row is only added to the table after its values
                    // are filled.
                    int rowindex = table.Rows.Count;
                    DataRow dr = table.NewRow();
                    dr[4] = level.Name;
                    dr[1] = ZentanorLevel.GetLevelXData(level);
                    dr[0] = (rowindex + 1).ToString();
                    // When the elevation has a display string it is parsed and divided by 1000 to
                    // fill the metres column, treating it as millimetres, e.g. "3600" becomes 3.6.
                    if (!string.IsNullOrEmpty(level.GetParameter(BuiltInParameter.LEVEL_ELEV).AsValueString()))
                    {
                        string strElbs = level.GetParameter(BuiltInParameter.LEVEL_ELEV).AsValueString();

                        dr[2] = strElbs.ToDouble() / 1000;
                        // Column height is computed only from the third level on, and the scan
                        // sees only rows already in the table, so a foundation row must come
                        // earlier to affect this one; when several match, the last sets elbs.
                        if (rowindex > 1)
                        {
                            // Column 3 of earlier rows is rewritten on every pass: the
                            // foundation-top row is set to "0" and outdoor-ground or ±0.000 rows
                            // are blanked, even if they were given a height before.
                            foreach (DataRow drDtb in table.Rows)
                            {
                                if (drDtb[4].ToString().Contains("基础顶面图"))
                                {
                                    elbs = drDtb[2].ToString().ToDouble();
                                    drDtb[3] = "0";
                                }
                                //室外地坪不显示柱高
                                if (drDtb[4].ToString().Contains("室外地坪平面") || drDtb[4].ToString().Contains("±0.000平面图"))
                                {
                                    drDtb[3] = "";
                                }
                            }
                            // Example: a foundation top at -1.5 m and this level at 3.6 m give a
                            // column height of 3.6 - (-1.5) = 5.1.
                            dr[3] = dr[2].ToString().ToDouble() - elbs;
                        }
                    }
                    else
                    {
                        // Without a display string the raw elevation is taken out of API internal
                        // units with ConvertFromAPI, then handled like the display branch,
                        // including the same column-height scan.
                        string strElbs = level.GetParameterDouble(BuiltInParameter.LEVEL_ELEV).ConvertFromAPI().ToString();
                        dr[2] = strElbs.ToDouble() / 1000;
                        if (rowindex > 1)
                        {
                            foreach (DataRow drDtb in table.Rows)
                            {
                                if (drDtb[4].ToString().Contains("基础顶面图"))
                                {
                                    elbs = drDtb[2].ToString().ToDouble();
                                    drDtb[3] = "0";
                                }
                                //室外地坪不显示柱高
                                if (drDtb[4].ToString().Contains("室外地坪平面") || drDtb[4].ToString().Contains("±0.000平面图"))
                                {
                                    drDtb[3] = "";
                                }
                            }
                            dr[3] = dr[2].ToString().ToDouble() - elbs;
                        }
                    }

                    table.Rows.Add(dr);
                    levelNameList.Add(level.Name);
                }
            }

            // The form is given the table; the rows applied later are read from lform.table, not
            // from the local table variable.
            LevelCreateForm lform = new LevelCreateForm(table);
            if (lform.ShowDialog() == DialogResult.OK)
            {
                // If the dialog is not confirmed or Set3DView returns false, nothing is changed
                // and the method still returns Succeeded.
                if (wrapper.Doc.Set3DView())
                {
                    //获取当前视口的规程信息
                    ViewDisciplineT disc = ((View)wrapper.Doc.GetViewSection()[0]).GetDiscipline();
                    //开启事务创建
                    using (Transaction trans = new Transaction(wrapper.Doc, "CreateLevel"))
                    {
                        trans.Start();
                        try
                        {
                            // Re-read inside the transaction, this list does double duty: it
                            // supplies existing levels for lookup, and once matched names are
                            // removed during the loop, whatever remains is deleted after it.
                            List<Level> lsLevel = LevelExtend.GetLevels(wrapper.Doc);
                            // A snapshot of the level names present before any row is applied;
                            // each row counts as new or existing by exact name match against it.
                            List<string> oldLevelNameList = new List<string>();

                            lsLevel.ForEach((p) =>
                            {
                                oldLevelNameList.Add(p.Name);
                            });
                            foreach (DataRow dr in lform.table.Rows)
                            {
                                //创建标高的高度,单位mm
                                if (dr[4] != DBNull.Value)
                                {
                                    // Column 2 holds metres, so 3.6 becomes 3600 mm here; the sign
                                    // of this value later picks the level head.
                                    double hei = Convert.ToDouble(dr[2]) * 1000;//标高的值,单位毫米
                                    Level level = null;
                                    ViewPlan viewPlan = null;
                                    if (!oldLevelNameList.Contains(dr[4].ToString()))
                                    {
                                        // The millimetre value is converted to API internal units
                                        // before the level is created at that height.
                                        level = wrapper.Doc.Create.NewLevel(DoubleExtend.ConvertToAPI(hei));
                                        level.Name = dr[4].ToString();
                                        ZentanorLevel.SetLevelXData(level, dr[1].ToString()); ;
                                        #region ==============创建视口=====================
                                        string levelName = dr[4].ToString();


                                        // The discipline read before the transaction is passed
                                        // with the row name to create the new level's plan view.
                                        wrapper.Doc.CreateViewPlanVer(levelName, level, disc);
                                        #endregion
                                    }
                                    else
                                    {
                                        level = lsLevel.Find(p => p.Name == dr[4].ToString());//如果存在则直接赋值。
                                        ZentanorLevel.SetLevelXData(level, dr[1].ToString());
                                        level.Elevation = (Convert.ToDouble(dr[2]) * 1000).ConvertToAPI();
                                        #region ==============修改视口=====================


                                        // The existing plan view is looked up by discipline:
                                        // structural uses the floor plan, architectural the
                                        // ceiling plan.
                                        if (disc == ViewDisciplineT.Structural)
                                        {
                                            viewPlan = wrapper.Doc.GetViewPlan(level, ViewTypeT.FloorPlan);
                                        }
                                        else if (disc == ViewDisciplineT.Architectural)
                                        {
                                            viewPlan = wrapper.Doc.GetViewPlan(level, ViewTypeT.CeilingPlan);
                                        }
                                        else
                                        {

                                            MessageShow.Show("请选择与该项目样板立面相对应的规程");
                                            // Any other discipline returns from inside the
                                            // transaction without commit; the using block then
                                            // disposes the started transaction, which in the Revit
                                            // API rolls back every change made so far.
                                            return Result.Cancelled;
                                        }
                                        viewPlan.Name = dr[4].ToString();
                                        #endregion
                                        // Removing the matched level keeps it off the list of
                                        // levels deleted after the loop.
                                        lsLevel.RemoveAll(p => p.Name == dr[4].ToString());
                                    }

                                    level.SetParameter(BuiltInParameter.LEVEL_ELEV, DoubleExtend.ConvertToAPI(hei));
                                    //设置标头类型
                                    string typeName = string.Empty;
                                    string typeName1 = string.Empty;
                                    #region ====================找到标高所需要的族类型==============
                                    // Positive heights get the upper head, exactly zero the ±0
                                    // head, negatives the lower head; each branch sets a family
                                    // path under AppRunPath and a symbol name, and assigns the
                                    // first level type whose name matches, leaving the type
                                    // unchanged if none does.
                                    if (hei > 0)
                                    {
                                        //标高标头_上标高
                                        typeName = System.IO.Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\标高符号\标高标头_上标高.rfa");
                                        typeName1 = "标高标头_上标高";
                                        foreach (LevelType levelType in wrapper.Doc.GetLevelTypes())
                                        {
                                            if (levelType.Name == "上三角形" || levelType.Name.Equals("上标头"))
                                            {
                                                level.LevelType = levelType;
                                                break;
                                            }
                                        }
                                    }
                                    else if (hei == 0)
                                    {
                                        //标高标头_正负零
                                        typeName = System.IO.Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\标高符号\标高标头_正负零.rfa");
                                        typeName1 = "标高标头_正负零";
                                        foreach (var item in wrapper.Doc.GetLevelTypes())
                                        {
                                            if (item.Name == "正负零标高" || item.Name.Equals("正负零标高"))
                                            { level.LevelType = item; break; }
                                        }
                                    }
                                    else
                                    {
                                        //标高标头_下标高
                                        typeName = System.IO.Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\标高符号\标高标头_下标高.rfa");
                                        typeName1 = "标高标头_下标高";
                                        foreach (LevelType levelType in wrapper.Doc.GetLevelTypes())
                                        {
                                            if (levelType.Name == "下三角形" || levelType.Name.Equals("下标头"))
                                            {
                                                level.LevelType = levelType;
                                                break;
                                            }
                                        }
                                    }
                                    LevelType type = level.LevelType;
                                    FamilySymbol st = null;

                                    // The symbol family is loaded from the app's ZentanorFamily
                                    // folder; its id becomes the LevelType's head symbol, so every
                                    // level sharing that type changes with it.
                                    st = wrapper.Doc.LoadFamilySymbolExt(typeName, typeName1);

                                    type.SetParameter(BuiltInParameter.LEVEL_ELEV_SYMBOL, st.Id);
                                    #endregion
                                }
                            }
                            //如果是对标高的删除，需要把对象存起来，在事务中删除视口
                            lsLevel.ForEach(i => wrapper.Doc.DeleteVer(i));
                            // Runs after the leftover levels are deleted, so each grid is extended
                            // across the final set of levels.
                            wrapper.Doc.GetGrids().ForEach(delegate(Grid g)
                            {
                                g.ExtendToAllLevels();
                            });

                            trans.Commit();
                            List<View> listViews = wrapper.Doc.FilterElements<View>();
                            foreach (View view1 in listViews)
                            {
                                // The first non-template engineering plan view found becomes
                                // active, set through ExternalDataWrapper.Current rather than the
                                // instance wrapper.
                                if (view1.ViewType == ViewType.EngineeringPlan && view1.IsTemplate == false)
                                {
                                    ExternalDataWrapper.Current.UIDoc.ActiveView = view1;
                                    break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exception text mentioning the viewFamilyTypeId parameter gets a
                            // message about using the tool that matches the template; any other
                            // exception shows its full text, then the transaction is rolled back
                            // and Failed is returned.
                            if (ex.ToString().Contains("Parameter name: viewFamilyTypeId"))
                            {
                                MessageShow.Show("请选择与该样板相对应的revit工具或revit综合版进行创建");
                            }
                            else
                            {
                                MessageShow.Show(ex.ToString());
                            }
                            trans.RollBack();

                            return Result.Failed;
                        }
                    }
                }
            }

            return Result.Succeeded;
        }
    }
}
