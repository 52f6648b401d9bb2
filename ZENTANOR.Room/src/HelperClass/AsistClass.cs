/*
 * Helper extensions for the room tools. They export a DataTable to an Excel workbook through COM
 * interop, collect rooms and area elements after deleting those with zero area, and ensure a set
 * of named parameters exists on given categories by binding shared parameters. The public string
 * arrays list the parameter names passed in by those tools, and CreateSharedParameters chooses
 * each parameter's type from its name. The room, area and parameter-binding methods each open
 * their own transaction, so callers must not have one open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;
using DataTable = System.Data.DataTable;
using Parameter = Autodesk.Revit.DB.Parameter;

namespace ZENTANOR.Room.HelperClass
{
    using RevitBaseDll.Extends;

    public static class AsistClass
    {

        /// <summary>
        /// Writes column names into row 1 and each data row r into row r + 2, since Excel cells are
        /// 1-based; table cell [0,0] therefore lands in cell (2,1). Returns true after saving and
        /// quitting Excel, or false if any step threw. The sheet takes the file name without its
        /// extension, for example "rooms" for rooms.xlsx.
        /// </summary>
        public static bool ExportToExcel(this DataTable table, string fileName)
        {
            Application excel = new Application() as Application;
            excel.Workbooks.Add(Missing.Value);

            _Worksheet worksheet = (Worksheet)excel.ActiveSheet as _Worksheet;
            //设置表头
            int k = 0;
            try
            {
                worksheet.Name = Path.GetFileNameWithoutExtension(fileName);
                foreach (DataColumn dataColumn in table.Columns)
                {
                    worksheet.Cells[1, k + 1] = dataColumn.ColumnName;
                    k++;
                }
                //数据的行列都要多加1 ，因为第一行第一列已经被表头所占用，
                for (int r = 0; r < table.Rows.Count; r++)
                {
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        worksheet.Cells[r + 2, c + 1] = table.Rows[r][c];
                    }
                }
                worksheet.SaveAs(fileName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                excel.Workbooks.Close();
                excel.Quit();
            }
            catch
            {
                // Alerts are turned off so closing the unsaved workbook does not stop at a save
                // prompt. Each cleanup step has its own catch, so a failure in one still lets
                // Excel quit.
                try { excel.DisplayAlerts = false; excel.Workbooks.Close(); } catch { }
                try { excel.Quit(); } catch { }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取非空房间,同时清除空房间
        /// </summary>
        /// <param name="wrapper"></param>
        /// <returns></returns>
        public static List<Autodesk.Revit.DB.Architecture.Room> GetEffectiveRooms(this ExternalDataWrapper wrapper)
        {
            //获取项目中所有的房间
            List<Autodesk.Revit.DB.Architecture.Room> allList = wrapper.Doc.GetElements(new RoomFilter()).ToList<Autodesk.Revit.DB.Architecture.Room>();

            // Deletion needs an open transaction. Because this method starts one itself, it must
            // be called outside any other transaction on the document.
            Transaction trans = new Transaction(wrapper.Doc, "DeleteEmptyRoom");
            trans.Start();
            allList.ForEach(room =>
            {
                // Only rooms whose Area is exactly 0 are deleted; any room with positive area is
                // kept.
                if (room.Area == 0)
                {
                    wrapper.Doc.DeleteVer(room);
                }
            });
            // The document is queried again after the commit because allList still holds the
            // deleted rooms.
            trans.Commit();
            //返回非空房间
            return wrapper.Doc.GetElements(new RoomFilter()).ToList<Autodesk.Revit.DB.Architecture.Room>();
        }
        /// <summary>
        /// 获取非空面积
        /// </summary>
        /// <param name="wrapper"></param>
        /// <returns></returns>
        public static List<Autodesk.Revit.DB.Area> GetEffectiveAreas(this ExternalDataWrapper wrapper)
        {
            //获取项目中所有的面积
            List<Autodesk.Revit.DB.Area> allList = wrapper.Doc.GetElements(new AreaFilter()).ToList<Autodesk.Revit.DB.Area>();

            // Same pattern as GetEffectiveRooms, applied to Area elements: delete those with zero
            // area in one transaction, then query again.
            Transaction trans = new Transaction(wrapper.Doc, "DeleteEmptyArea");
            trans.Start();
            allList.ForEach(area =>
            {
                if (area.Area == 0)
                {
                    wrapper.Doc.DeleteVer(area);
                }
            });
            trans.Commit();
            //返回非空面积
            return wrapper.Doc.GetElements(new AreaFilter()).ToList<Autodesk.Revit.DB.Area>();
        }


        //存放范围样板对应的一般参数名
        public static string[] roomSetParams = new string[] { "面积区分", "折减系数", "有效面积" };
        //存放面积的的一般参数名
        public static string[] areaParas = new string[] { "阳台面积", "雨篷面积", "层高小于2.2m面积", "使用面积", "辅助面积", "公用面积", "结构面积", "建筑面积", "分摊面积", "单元面积" };
        //存放内装各字段参数名
        public static string[] indoorDecorationParas = new string[] { "墙面作法", "墙裙作法", "楼地面作法", "踢脚作法", "顶棚作法", "门宽度", "墙裙高度", "楼板厚度", "顶棚高度", "墙装高度", "踢脚线长度", "墙毛面积", "墙扣门洞", "墙扣窗洞", "裙扣门洞", "裙扣窗洞", "墙装面积", "裙毛面积", "裙装面积", "楼面面积", "地面面积", "顶棚面积" };
        //存放门窗表中墙面作法各字段参数名
        public static string[] externalWallParas = new string[] { "外墙面作法", "外墙保温作法" };


        /// <summary>
        /// 检查共享参数文件
        /// </summary>
        /// <param name="filedArray"></param>
        /// <param name="categoryList"></param>
        /// <returns></returns>
        public static bool CreateSharedParameters(string[] filedArray, List<BuiltInCategory> categoryList)
        {
            // Names with no parameter on the sample element are queued here for binding.
            List<string> filedList = new List<string>();

            // Only the first element of the first category is inspected, as a sample for all
            // categories, so categoryList must be non-empty. If that category has no element,
            // nothing is checked or queued, and the method returns true without binding anything.
            List<Element> list = ExternalDataWrapper.Current.Doc.FilterElements(categoryList[0], false);
            StringBuilder mStringBuilder = new StringBuilder();
            if (list.Count > 0)
            {
                Element parameterElement = list[0];
                if (parameterElement != null)
                {
                    foreach (string canshuname in filedArray)
                    {
                        List<Parameter> plist = parameterElement.GetParameters(canshuname);
                        // One match means the parameter already exists and none means it must be
                        // created. Two or more means duplicate definitions, which are collected as
                        // conflicts.
                        if (plist.Count == 1)
                        {
                            continue;
                        }
                        else if (plist.Count == 0)
                        {
                            filedList.Add(canshuname);
                        }
                        else
                        {
                            mStringBuilder.Append("\t" + canshuname + Environment.NewLine);
                        }
                    }
                }
            }
            // Any conflict aborts before the transaction starts, so nothing is bound and the user
            // is asked to clear the duplicates first.
            if (!string.IsNullOrEmpty(mStringBuilder.ToString()))
            {
                MessageShow.Show("项目中存在以下冲突的项目参数，请手动清理，然后运行该命令：" + Environment.NewLine + mStringBuilder.ToString());

                return false;
            }

            Transaction trans = new Transaction(ExternalDataWrapper.Current.Doc, "CreateSharedParameters");
            trans.Start();
            try
            {
                //存在与不存在共享参数文件中的剩余参数，均通过添加项目参数的方式添加到项目中
                foreach (string filedName in filedList)
                {
                    // The type comes from the first rule that matches. A name containing 度, such
                    // as 墙裙高度, becomes Length, and 折减系数 becomes Number. A name containing 面积 or 洞
                    // becomes Text if it starts with 面积 (面积区分) and Area otherwise (墙扣门洞, 有效面积).
                    // Anything else, such as 墙面作法, becomes Text.
                    if (filedName.Contains("度"))
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(filedName, categoryList, ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (filedName == "折减系数")
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(filedName, categoryList, ParameterType.Number, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (filedName.Contains("面积") || filedName.Contains("洞"))
                    {
                        //以“面积”开头的参数为文字，其余为面积
                        if (filedName.StartsWith("面积"))
                        {
                            ExternalDataWrapper.Current.UIApp.BindSharedParameter(filedName, categoryList, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                        }
                        else
                        {
                            ExternalDataWrapper.Current.UIApp.BindSharedParameter(filedName, categoryList, ParameterType.Area, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                        }
                    }
                    else
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(filedName, categoryList, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                }
                // All bindings commit together; if any binding throws, the rollback undoes those
                // already made and the method returns false.
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                MessageShow.Show("创建共享参数失败！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取项目中的指定参数
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        [Obsolete("该方法已不再使用,暂时未清理")]
        public static string GetMessage(this Element element, string[] fileds, ref List<string> list)
        {
            // Uses the same one/none/many classification as CreateSharedParameters. Missing names
            // are appended to the caller's list and duplicates are reported under the first
            // match's name; null means no duplicates were found.
            StringBuilder sBuilder = new StringBuilder();
            foreach (string canshuname in fileds)
            {
                List<Parameter> plist = element.GetParameters(canshuname);
                if (plist.Count == 1)
                {
                    continue;
                }
                else if (plist.Count == 0)
                {
                    list.Add(canshuname);
                }
                else
                {
                    sBuilder.Append("\t" + plist[0].GetName() + Environment.NewLine);
                }
            }
            if (!string.IsNullOrEmpty(sBuilder.ToString()))
            {
                return "项目中存在以下项目参数重复，请手动清理：" + Environment.NewLine + sBuilder.ToString();
            }
            return null;
        }

    }
}
