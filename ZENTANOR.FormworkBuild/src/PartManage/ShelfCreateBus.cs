/*
 * Places shelf family instances along formwork elements in a Revit transaction, repeating for as
 * long as the user confirms the ShelfCreate dialog. Each pass collects formwork elements of the
 * chosen create type. For each element it walks the spacings from GetBeilengSpaces to set out a
 * row of shelves. The pass then commits all its instances together or rolls them all back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Line=Autodesk.Revit.DB.Line;

namespace ZENTANOR.FormworkBuild.PartManage
{
    public class ShelfCreateBus:PartBaseBus
    {
        public ShelfCreateBus(ExternalDataWrapper wrapper):base(wrapper)
        {

        }

        public void CreateShelf()
        {
            ShelfCreate shelfCreate;
            // A new dialog is built on every pass, so each round reads fresh settings; any result
            // other than OK ends the method.
            while ((shelfCreate = new ShelfCreate()).ShowDialog() == DialogResult.OK)
            {
                string rvtFileName = FormworkBaseBus.LoadPartRfa(ZENTANOR.RevitBaseDll.Componets.DbClassGroups.Shelf);
                Transaction transaction=new Transaction(wrapper.Doc,Guid.NewGuid().ToString());
                transaction.Start();
                try
                {
                    var list = GetFormworkElement(shelfCreate.CreateType);
                    if (list == null)
                    {
                        transaction.RollBack();
                        break;
                    }
                    // An empty list rolls back and reopens the dialog, while a null list above
                    // ends the whole command.
                    if (list.Count < 1)
                    {
                        transaction.RollBack();
                        continue;
                    }
                    string copeFullPath = System.IO.Path.Combine(FormworkBaseBus.m_RfaPath, "挑架.rfa");
                    FamilySymbol copeTmpSymbol = FamilySymbolExtend.GetFamilySymbol(wrapper.Doc, copeFullPath, BuiltInCategory.OST_GenericModel);
                    if (copeTmpSymbol == null)
                    {
                        transaction.RollBack();
                        break;
                    }
                    foreach (Element formElement in list)
                    {
                        #region 创建背楞方向上挑架
                        List<double> beilengSpaces = GetBeilengSpaces(formElement);
                        // beilenNum is one less than the number of spacings, so 8 spacings give 7.
                        int beilenNum = beilengSpaces.Count - 1;
                        // Elements with fewer ribs than the start rib are skipped with a notice,
                        // and the remaining elements are still processed.
                        if (beilenNum < shelfCreate.StartBeiLeng)
                        {
                            MessageShowBase.Infomation("起始背楞大于模板的背楞数。");
                            continue;
                        }
                        //背楞方向挑架。
                        double rotateAngle = 0;
                        XYZ location = formElement.Location.GetPoint(out rotateAngle).AddZ(shelfCreate.ShelfHeight.ConvertToAPI());//挑架相对板顶的高度。
                        // nDirection runs along the rib row and copeDirection across it, both
                        // turned by the element's angle.
                        XYZ nDirection = XYZExtend.VectorRotate(XYZ.BasisX, rotateAngle).Normalize();
                        XYZ copeDirection = XYZExtend.VectorRotate(XYZ.BasisY, rotateAngle).Normalize();
                        int beiLengIndex = 0;
                        double horizontalSpace = beilengSpaces[beiLengIndex];

                        // The start offset repeats the first spacing up to the start rib, so
                        // spacing 300 with start rib 2 gives 600.
                        double startLength = horizontalSpace * shelfCreate.StartBeiLeng;
                        // StartBeiLeng-1 ribs are left out at each end, so 7 ribs with start 2
                        // give 5 shelves. Staggered layout (LayWay 2) halves this and rounds up,
                        // giving 3.
                        int copeNum = beilenNum - (shelfCreate.StartBeiLeng - 1) * 2;
                        if (shelfCreate.LayWay == 2)//错排。
                        {
                            int fullCopeNum = copeNum;
                            copeNum = copeNum / 2;
                            if (fullCopeNum % 2 != 0) copeNum++;
                        }
                        location = location - copeDirection * 128d.ConvertToAPI();//模板位置调整到内侧。
                        location = location + nDirection * startLength.ConvertToAPI();//起始背楞位置。
                        for (int k = 0; k < copeNum; k++)
                        {
                            Line orientation = XYZExtend.NewLine(location, new XYZ(location.X, location.Y, location.Z + 1));
                            var cope = wrapper.DocCreater.NewFamilyInstance(location, copeTmpSymbol, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                            // The instance is turned about a vertical line through its point by
                            // the element angle less a quarter turn.
                            if (cope != null)
                                ElementTransformUtils.RotateElement(wrapper.Doc, cope.Id, orientation,
                                    rotateAngle - Math.PI/2);
                            // The point advances by the next spacing. In staggered layout it
                            // advances by the next two while a second one remains.
                            beiLengIndex++;
                            horizontalSpace = beilengSpaces[beiLengIndex];
                            if (shelfCreate.LayWay == 2 && beiLengIndex < beilengSpaces.Count - 1)
                            {
                                beiLengIndex++;
                                horizontalSpace += beilengSpaces[beiLengIndex];
                            }
                            location = location + nDirection * horizontalSpace.ConvertToAPI();
                        }
                        #endregion
                    }
                    // Commits only after every element is handled, so an exception discards the
                    // whole pass.
                    transaction.Commit();
                }
                catch (Exception e)
                {
                    transaction.RollBack();
                    MessageShow.Show(e.Message + e.StackTrace + "创建失败!");
                }
            }
        }
    }
}
