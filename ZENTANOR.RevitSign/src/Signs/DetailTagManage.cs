/*
 * Places one detail index tag, a generic annotation family instance, at a picked point in the
 * active view and fills its parameters from the DetailTag form. Create first gives the view a
 * sketch plane when it has none, then asks for the point and passes it through CreateDetailTag to
 * createDetailTag. createDetailTag gets the family type from getDetailTagSymbol, places it, turns
 * it 180 degrees in views whose right direction points along negative X, and writes the parameters
 * via setTagNumber. All of this runs in one transaction that is rolled back on cancel or error.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Selection;
using System.IO;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitText;

namespace ZENTANOR.RevitSign.Signs
{
    /// <summary>
    /// 详图符号
    /// </summary>
    public class DetailTagManage
    {
        private ExternalDataWrapper wrapper;
        private DetailTag form;
        View view;
        public DetailTagManage(ExternalDataWrapper _wrapper, DetailTag _form)
        {
            wrapper = _wrapper;
            form = _form;
        }
        /// <summary>
        /// 5 mm in internal units; Create multiplies it by the active view scale, so scale 100
        /// gives 500 mm.
        /// </summary>
        double r = 5.0.ConvertToAPI();
        public Result Create()
        {
            view = wrapper.Doc.ActiveView;
            r *= wrapper.ActiveView.Scale;
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCreateDetailTag");
            try
            {
                ElementSet set = new ElementSet();
                trans.StartTrans();
                var sketch = view.SketchPlane;
                if (sketch == null)
                {
                    // A plane through the view origin, normal to the view direction, becomes the
                    // view's sketch plane so the point pick has a plane to land on.
                    Plane plane = ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper.Current.AppCreater.NewPlane(view.ViewDirection, view.Origin);
                    var sPlane = ExternalDataWrapper.Current.DocCreater.NewSketchPlaneVer(plane);
                    view.SketchPlane = sPlane;
                }
                var point = wrapper.UIApp.PickPointT("请确定索引号位置");
                if (point == null)
                {
                    trans.RollBack();
                    return Result.Cancelled;
                }
                CreateDetailTag(set, point, true);
                trans.CommitTrans();
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                MessageShow.Show(ex);
                return Result.Cancelled;
            }
        }
        private void CreateDetailTag(ElementSet set, XYZ point, bool isRight)
        {
            FamilyInstance ins = createDetailTag(point);
            if (ins != null)
            {
                set.Insert(ins);
            }
        }
        private FamilyInstance createDetailTag(XYZ point)
        {
            FamilyInstance instance = null;
            FamilySymbol symbol = getDetailTagSymbol();
            if (symbol != null)
            {
                instance = wrapper.DocCreater.NewFamilyInstance(point, symbol, view);
                if (instance != null)
                {
                    XYZ pt2 = wrapper.ActiveView.RightDirection;
                    //因为是UI设计的方向,若索引符号选右边是可不旋转，选左边则需旋转180度矫正，因为模板设计的是右
                    if (pt2.X.IsLess(0) && pt2.Y.IsEqual(0))
                    {
                        // The rotation axis runs from the picked point along the view direction;
                        // the length of 10 internal units only keeps the line from being
                        // degenerate, and the angle π flips the right-facing family. Example:
                        // right direction (-1,0,0) rotates, (0,1,0) does not.
                        XYZ temp = point + wrapper.ActiveView.ViewDirection * 10.0;
                        Line line = point.CreateBound(temp);
                        wrapper.Doc.RotateElement(instance, line, Math.PI);
                    }
                    setTagNumber(instance);
                }
            }
            return instance;
        }
        private void setTagNumber(FamilyInstance instance)
        {
            if (instance != null)
            {
                // Each parameter is written only when the family defines it, so the four family
                // variants need not share all three parameters.
                if (instance.GetParameter("索引编号") != null)
                {
                    instance.SetParameter("索引编号", form.Num.ToString());//*编号
                }
                if (instance.GetParameter("索引图号") != null)//二级图号
                {
                    instance.SetParameter("索引图号", form.imgNum);
                }
                if (instance.GetParameter("视图比例") != null)
                {
                    instance.SetParameter("视图比例", form.Scales);//比例
                }
            }
        }

        private FamilySymbol getDetailTagSymbol()
        {
            FamilySymbol symbol = null;
            // The four tests below are mutually exclusive and together cover every case, so tName
            // is always set; an imgNum of "-" means no drawing number. Example: ShowScale true and
            // imgNum "A3" gives 详图符号1.
            string tName = null;
            //显示比例且索引图号空
            if (form.ShowScale && form.imgNum == "-")
            {
                tName = "详图符号3";
            }
            //不显示比例且索引图号空
            if (!form.ShowScale && form.imgNum == "-")
            {
                tName = "详图符号2";
            }
            //不显示比例且索引图号不为空
            if (!form.ShowScale && form.imgNum != "-")
            {
                tName = "详图符号";
            }
            //显示比例且索引图号不为空
            if (form.ShowScale && form.imgNum != "-")
            {
                tName = "详图符号1";
            }

            string path = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\标高符号\");
            string fullPath = path + tName + ".rfa";
            BuiltInCategory bic = BuiltInCategory.OST_GenericAnnotation;
            // The type is looked up in the document with both family and type name equal to tName;
            // the .rfa under the run path is loaded only when that lookup finds nothing.
            symbol = wrapper.Doc.GetFamilySymbol(bic, tName, tName);
            if (symbol == null)
            {
                symbol = wrapper.Doc.LoadFamilySymbolExt(fullPath, tName);
            }
            return symbol;

        }


    }
}
