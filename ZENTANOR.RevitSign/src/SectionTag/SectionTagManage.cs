/*
 * Creates section views in Revit from a line the user picks. The view is either a new section
 * sized by form settings or a reference section pointing at an existing view, and all of it
 * happens inside one transaction. Execute drives the flow: read the form, optionally pick a
 * reference, pick a line and a direction point, check for name conflicts, then build the section,
 * name it and switch it to a view type whose head style pairs the chosen start and end symbols.
 * Separate helpers, each with its own transaction, load those start and end annotation symbols and
 * a preview thumbnail. They load either built-in family files from the cache folder or a family
 * chosen from a database selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI.Selection;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;

using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSign.SectionTag
{
    /// <summary>
    /// 剖视图管理
    /// </summary>
    public class SectionTagManage
    {
        /// <summary>
        /// Supplies the active document (Doc) and UI application (UIApp) that every method here
        /// works on; all transactions are opened on wrapper.Doc.
        /// </summary>
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Form whose settings (reference mode, view name, offsets, start and end symbols, database
        /// selections) drive Execute and the symbol loaders; Execute calls Initial on it before
        /// each run.
        /// </summary>
        private SectionTagForm m_Form;

        public SectionTagManage(SectionTagForm _form, ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
            m_Form = _form;
        }

        /// <summary>
        ///  运行剖视图创建
        /// </summary>
        /// <returns></returns>
        public Autodesk.Revit.UI.Result Execute()
        {
            // The transaction is created here but only started after the optional reference pick,
            // so a cancelled reference pick returns without anything to roll back.
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorSectionTagManage");
            try
            {
                m_Form.Initial();
                Element referenceView = null;
                //获取参考剖视图
                if (m_Form.IsReference)
                {
                    // In reference mode the user first picks an existing section; its name is then
                    // matched against plan and section views, and a failed match leaves
                    // referenceView null.
                    Element referView = wrapper.UIApp.PickElement("请选择要参照的剖面", new SelectionViewSection(), ObjectType.Element);
                    if (referView == null)
                    {
                        return Autodesk.Revit.UI.Result.Cancelled;
                    }
                    List<View> plans = wrapper.Doc.GetViewPlanSection();
                    referenceView = plans.Find(p => p.Name.Equals(referView.Name));
                }
                trans.Start();
                //获取选择线
                Line curve = wrapper.UIApp.PickLine();
                // The preview lines created next live inside the open transaction, so every later
                // RollBack also removes them.
                if (curve == null)
                {
                    trans.RollBack();
                    return Autodesk.Revit.UI.Result.Cancelled;
                }
                //创建预览线
                List<DetailCurve> lines = curve.StartPoint().NewTraceLine(curve.EndPoint());
                //选取剖视方向
                XYZ pt = wrapper.UIApp.PickPointT("点取剖视方向");
                if (pt == null)
                {
                    trans.RollBack();
                    return Autodesk.Revit.UI.Result.Cancelled;
                }
                // Name conflicts are checked only after both picks and only outside reference
                // mode; the run still reports Succeeded, and the rollback discards the preview
                // lines.
                if (IsExists() && !m_Form.IsReference)
                {
                    trans.RollBack();
                    MessageShow.Show("剖面编号已存在,请重新输入或清空编号\r\n清空编号后将按默认名称创建");
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
                // Preview lines are deleted before the section is built so they are not committed
                // with it.
                wrapper.Doc.Deletes(lines.ToList<Element>());
                // When reference mode found no view with the picked name, this condition fails and
                // an ordinary section is created instead.
                if (m_Form.IsReference && referenceView != null)
                {
                    ViewSection.CreateReferenceSection(wrapper.Doc, wrapper.Doc.ActiveView.Id, referenceView.Id,
                        curve.StartPoint(), curve.EndPoint());
                }
                else
                {
                    BoundingBoxXYZ boxXYZ = new BoundingBoxXYZ();
                    
                    //找到与直线垂直与视点方向的点
                    XYZ Vxyz = curve.VerticalPoint(pt);
                    if (Vxyz != null)
                    {
                        //可视范围
                        double height = m_Form.ViewOffset.ConvertToAPI();
                        double depth = m_Form.ViewDeep.ConvertToAPI();

                        // za points from the foot point toward the picked point, so the side
                        // clicked sets the box's Z axis; ya takes the active view's view
                        // direction, so in a plan view the box's Y axis is vertical.
                        XYZ za = pt.Subtract(Vxyz).Normalize();
                        XYZ ya = wrapper.Doc.ActiveView.ViewDirection.Normalize();
                        //定义剖面
                        Transform transform = new Transform(Transform.Identity);
                        transform.BasisZ = za;
                        transform.BasisY = ya;
                        // BasisX = Y × Z. Example in a plan view with ViewDirection (0,0,1), line
                        // (0,0,0)-(10,0,0), pt (5,-3,0) and Vxyz (5,0,0): za = (0,-1,0), so BasisX
                        // = (1,0,0), which equals the line direction, and the start point becomes
                        // the origin. With pt (5,3,0), BasisX = (-1,0,0), so the end point is
                        // used. In both cases X from 0 to curve.Length covers the line.
                        transform.BasisX = transform.BasisY.CrossProduct(transform.BasisZ).Normalize();
                        if (transform.BasisX.IsEqual(curve.UnitVector()))
                        {
                            // Moving the origin back by depth along BasisY makes the local Y range
                            // 0..depth end at the line's level, so the box reaches depth away from
                            // the line opposite to ya.
                            transform.Origin = curve.StartPoint() - (transform.BasisY * depth);
                        }
                        else
                        {
                            transform.Origin = curve.EndPoint() - (transform.BasisY * depth);
                        }
                        boxXYZ.Transform = transform;
                        boxXYZ.Min = new XYZ(0, 0, 0);
                        // In local coordinates X spans the line length, Y spans ViewDeep and Z
                        // spans ViewOffset along za.
                        boxXYZ.Max = new XYZ(curve.Length, depth, height);
                        //创建剖面
                        ViewSection vsection = VersionAdapter.NewViewSection(wrapper.Doc, boxXYZ, null);
                        //设置剖面名称
                        if (vsection != null)
                        {
                            // A name already used by another section is skipped silently, leaving
                            // the default name; this can happen when reference mode fell through
                            // to this branch, since IsExists was not checked then.
                            if (!string.IsNullOrEmpty(m_Form.ViewName))
                            {
                                var list = wrapper.Doc.GetElements<ViewSection>();
                                ViewSection find = list.Find(p => p.Name.Equals(m_Form.ViewName));
                                if (find == null)
                                {
                                    vsection.ViewName = m_Form.ViewName;
                                }
                            }
                            //设置剖面类型
                            ChangeViewSectionType(vsection);
                        }
                    }
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Any failure rolls back everything, including the preview lines, and shows the
                // exception, but the method still returns Succeeded.
                if (trans.HasStarted()) trans.RollBack();
                MessageShow.Show(ex);
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <returns></returns>
        public bool IsExists()
        {
            // Exact, case-sensitive match against every ViewSection name; a null or empty ViewName
            // never counts as existing.
            if (!string.IsNullOrEmpty(m_Form.ViewName))
            {
                var list = wrapper.Doc.GetElements<ViewSection>();
                ViewSection find = list.Find(p => p.Name.Equals(m_Form.ViewName));
                if (find != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Must run inside an open transaction because it may duplicate types and set parameters.
        /// Nothing changes unless both start and end symbols are set. The section type is looked up
        /// by the name "Start-End"; when it is missing, it is duplicated from the first section
        /// type, and its DIM_TEXT_TYPE head style is pointed at a "Start,End" style whose start and
        /// end graphics are the two symbols.
        /// </summary>
        private void ChangeViewSectionType(ViewSection section)
        {
            FamilySymbol StartType = m_Form.StartSectionTitle;
            FamilySymbol EndType = m_Form.EndSectionTitle;
            if (StartType != null && EndType != null)
            {
                string sectionName = StartType.Name + "-" + EndType.Name;
                //视口类型
                ViewFamilyType vType = null;
                //视口类型范围框
                var VFamilytypelist = wrapper.Doc.GetElements<ViewFamilyType>();
                if (VFamilytypelist != null && VFamilytypelist.Count > 0)
                {
                    // Non-section view family types are dropped so both the name lookup and the
                    // duplication template come from section types only.
                    VFamilytypelist.RemoveAll(p => p.ViewFamily != ViewFamily.Section);
                    vType = VFamilytypelist.Find(p => p.Name.Equals(sectionName));
                    // Head style wiring happens only for a newly duplicated type; an existing type
                    // with the matching name is reused as it is.
                    if (vType == null)
                    {
                        vType = VFamilytypelist[0].DuplicateT(sectionName);
                        LineAndTextAttrSymbol LaTAttrModify = vType.GetParameterElement(BuiltInParameter.DIM_TEXT_TYPE)
                             as LineAndTextAttrSymbol;
                        if (LaTAttrModify != null)
                        {
                            var latas = wrapper.Doc.GetElements<LineAndTextAttrSymbol>();
                            if (latas != null && latas.Count > 0)
                            {
                                string latasName = StartType.Name + "," + EndType.Name;
                                LineAndTextAttrSymbol flatas = latas.Find(p => p.Name.Equals(latasName));
                                if (flatas == null)
                                {
                                    // The new style starts as a copy of the template type's
                                    // current head style and then gets the two symbol ids as its
                                    // start and end graphics.
                                    flatas = LaTAttrModify.DuplicateT(latasName);
                                    flatas.SetParameter(BuiltInParameter.GENERAL_OVERALL_GRAPHIC_START,
                                         StartType.Id);
                                    flatas.SetParameter(BuiltInParameter.GENERAL_OVERALL_GRAPHIC_END,
                                        EndType.Id);
                                }
                                if (flatas != null)
                                {
                                    vType.SetParameter(BuiltInParameter.DIM_TEXT_TYPE,
                                        flatas.Id);
                                }
                            }
                        }
                    }
                    if (vType != null)
                    {
                        section.ChangeTypeId(vType.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Opens its own transaction on wrapper.Doc, so the caller must not have one running on
        /// that document. Any exception is swallowed and the result stays null, while img may
        /// already hold a thumbnail. For example, Inland with isStart loads
        /// FamilyCachePath\ZENTANOR_剖面标头.rfa as a generic annotation.
        /// </summary>
        public FamilySymbol GetFamilySymbol(bool isStart, ETitleType type, out Image img)
        {
            img = null;
            FamilySymbol result = null;
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorLoadFamilySymbol");
            try
            {
                trans.Start();
                if (type == ETitleType.Custom)
                {
                    result = GetFamilySymbolByDB(isStart, result, out img);
                }
                else
                {
                    string familyName = GetFamilyName(isStart, type);
                    if (!string.IsNullOrEmpty(familyName))
                    {
                        // The returned root is the family cache folder whatever group is passed,
                        // so only the family file name selects the file.
                        string rootPath = LoadPartRfa(DbClassGroups.SectionHead);
                        string path = rootPath + "\\" + familyName + ".rfa";
                        img = GetImage(path);
                        result = wrapper.Doc.GetFamilySymbol(path,
                            BuiltInCategory.OST_GenericAnnotation);
                    }
                }
                trans.Commit();
            }
            catch (Exception)
            {
                if (trans.HasStarted()) trans.RollBack();
            }
            return result;
        }

        /// <summary>
        /// 获取族缓存路径
        /// </summary>
        public static string LoadPartRfa(DbClassGroups classGroup)
        {
            string result = "";
            TFamilyDataBase dataInstance = new TFamilyDataBase();
            //1.通过系统分类获取类
            //如这里我们要放标头样式
            DbClass headStyle = dataInstance.GetDbClass(classGroup);
            if (headStyle != null)
            {
                foreach (DbClass item in headStyle.Childs)
                {
                    foreach (DbFamily model in item.Familys)
                    {
                        string sourcePath = model.RfaFileName;
                    }
                }
            }
            // The result is AppBaseInfo.FamilyCachePath in every case; the database walk above
            // does not affect it.
            result = AppBaseInfo.FamilyCachePath;
            return result;
        }


        /// <summary>
        /// The incoming result is returned unchanged when the chosen start or end selection has no
        /// RFA path; otherwise the family at that path is loaded with the type name and parameter
        /// values from GetTypeParams.
        /// </summary>
        private FamilySymbol GetFamilySymbolByDB(bool isStart, FamilySymbol result, out Image img)
        {
            string path = "";
            img = null;
            Dictionary<string, object> dict;
            string typeName = "";
            if (isStart)
            {
                path = m_Form.DbLoadStartCols.RfaFile;
                typeName = m_Form.DbLoadStartCols.GetTypeParams(out dict);
            }
            else
            {
                path = m_Form.DbLoadEndCols.RfaFile;
                typeName = m_Form.DbLoadEndCols.GetTypeParams(out dict);
            }
            if (!string.IsNullOrEmpty(path))
            {
                img = GetImage(path);
                result = wrapper.Doc.GetFamilySymbol(path, BuiltInCategory.OST_GenericAnnotation,
                    typeName, dict);
            }
            return result;
        }

        /// <summary>
        /// Any failure, such as a missing file or no thumbnail, yields null because all exceptions
        /// are swallowed.
        /// </summary>
        public Image GetImage(string filtPath)
        {
            Image img = null;
            try
            {
                using (ShellThumbnail thumbnail = new ShellThumbnail())
                {
                    using (Bitmap bitmap = thumbnail.GetThumbnail(filtPath))
                    {
                        using (MemoryStream stream = new MemoryStream())
                        {
                            // The bitmap is re-encoded to a stream and copied, so the returned image
                            // depends neither on the disposed thumbnail bitmap nor on the stream.
                            bitmap.Save(stream, ImageFormat.Bmp);
                            using (Image loaded = Image.FromStream(stream))
                                img = new Bitmap(loaded);
                        }
                    }
                }
            }
            catch
            {
            }
            return img;
        }

        /// <summary>
        /// Maps a title type and line end to a built-in family file name; Custom and unlisted
        /// values give an empty string, which GetFamilySymbol treats as nothing to load.
        /// </summary>
        private static string GetFamilyName(bool isStart, ETitleType type)
        {
            string result = "";
            switch (type)
            {
                case ETitleType.Inland:
                    if (isStart)
                    {
                        result = "ZENTANOR_剖面标头";
                    }
                    else
                    {
                        result = "ZENTANOR_剖面线末端";
                    }
                    break;
                case ETitleType.Overseas:
                    if (isStart)
                    {
                        result = "ZENTANOR_国际剖面符号_起始符号_填充";
                    }
                    else
                    {
                        result = "ZENTANOR_剖面线末端_填充";
                    }
                    break;
                case ETitleType.Cut:
                    if (isStart)
                    {
                        result = "ZENTANOR_断面标头";
                    }
                    else
                    {
                        result = "ZENTANOR_断面线末端";
                    }
                    break;
                case ETitleType.Custom:
                    break;
                default:
                    break;
            }
            return result;
        }
    }
}
