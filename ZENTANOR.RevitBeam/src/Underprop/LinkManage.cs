/*
 * Works out which structural connection plate family type to use for a brace end or brace centre,
 * and creates that type if it is missing. GetLinkSymbol first builds a type name by joining
 * rounded dimensions from the brace form with "x", then adds plate sizes from whichever link form
 * is in use. The private helpers choose a family name and pass it to GetFamilyDefaultSymbol, which
 * finds the named type or loads the family file and returns its default type. When the returned
 * type is not the named one, it is duplicated under that name and its parameters are filled from
 * both forms. Duplicating and setting parameters change the Revit document, so callers need an
 * open transaction.
 */
using System;
using System.IO;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam.Underprop
{
    public class LinkManage
    {
        /// <summary>
        /// Gives access to the Revit document through Doc.
        /// </summary>
        protected ExternalDataWrapper wrapper;
        /// <summary>
        /// Its runtime type (LinkForm, PlaneLinkForm or TopLinkForm) decides which branch of
        /// GetLinkSymbol runs and which plate sizes are read.
        /// </summary>
        private BaseLinkForm form;
        /// <summary>
        /// Supplies the brace dimensions used in every type name and parameter write: length,
        /// thickness, width, D, E and column sizes.
        /// </summary>
        private BaseUnderpropForm zcForm;
        public LinkManage(ExternalDataWrapper _wrapper, BaseLinkForm _form, BaseUnderpropForm _zcForm)
        {
            this.wrapper = _wrapper;
            this.form = _form;
            this.zcForm = _zcForm;
        }

        /// <summary>
        /// 获取连接板而和柱间支撑
        /// </summary>
        public FamilySymbol GetLinkSymbol(LinkType linkType)
        {
            // Shared name core in the order length, thickness, brace width. For example, converted
            // values 200, 10 and 63 give "200x10x63".
            string symbolName = String.Format("{0}x{1}x{2}", DoubleExt.Round( this.zcForm.Length.ConvertFromAPI()), DoubleExt.Round( this.zcForm.Thickness.ConvertFromAPI()), DoubleExt.Round( this.zcForm.UnderpropWidth.ConvertFromAPI()));
            // The form types are tested in this order. A form of any other type gets null.
            if (form is LinkForm)
            {
                return GetColumnZC(linkType, symbolName);
            }
            else if (form is PlaneLinkForm)
            {
                PlaneLinkForm form1 = (form as PlaneLinkForm);
                double height = 0;
                double width = 0;
                string symName = null;
                switch (linkType)
                {
                    case LinkType.Top:
                        height = form1.TopHeight;
                        width = form1.TopWidth;
                        // The top name puts plate width and height first and adds D at the end.
                        // The down name adds E instead, so top and bottom plates of the same size
                        // get separate types.
                        symName = DoubleExt.Round(width.ConvertFromAPI()) + "x" + DoubleExt.Round(height.ConvertFromAPI()) + "x" + symbolName + "x" + DoubleExt.Round(zcForm.D.ConvertFromAPI());
                        break;
                    case LinkType.Down:
                        height = form1.DownHeight;
                        width = form1.DownWidth;
                        symName = DoubleExt.Round(width.ConvertFromAPI()) + "x" + DoubleExt.Round(height.ConvertFromAPI()) + "x" + symbolName + "x" + DoubleExt.Round(zcForm.E.ConvertFromAPI());
                        break;
                    // For a plane link form, Center leaves symName null, so no type is looked up
                    // and the method ends by returning null.
                    case LinkType.Center:
                        break;
                    default:
                        break;
                }
                if (symName != null)
                {
                    return GetRoofLJBSymbol(symName, height, width, linkType);
                }
            }
            else if (form is TopLinkForm)
            {
                TopLinkForm form1 = (form as TopLinkForm);
                double height = 0;
                double width = 0;
                string symName = null;
                switch (linkType)
                {
                    case LinkType.Top:
                        height = form1.LJBHeight;
                        width = form1.TopWidth;
                        // This name also ends with LJBWidth, so top plates that differ only in
                        // that width get separate types.
                        symName = DoubleExt.Round(width.ConvertFromAPI()) + "x" + DoubleExt.Round(height.ConvertFromAPI()) + "x" + symbolName + "x" + DoubleExt.Round(zcForm.D.ConvertFromAPI()) + "x" + DoubleExt.Round(form1.LJBWidth.ConvertFromAPI());
                        // Passing isX false selects the "人字形撑上柱间支撑连接板" family.
                        FamilySymbol topSymbol = GetTopColumnLJBSymbol(symName, height, width, linkType, false);
                        if (topSymbol != null)
                        {
                            // These writes run on every call, whether the type was just created or
                            // already existed. They replace the 连接板高 and 连接板宽 values that
                            // DulicateFamilySymbol derives from dx/dx1 and dy/dy2.
                            topSymbol.SetParameter("连接板高", height);
                            topSymbol.SetParameter("连接板宽", form1.LJBWidth);
                            return topSymbol;
                        }
                        break;
                    case LinkType.Down:
                        height = form1.DownHeight;
                        width = form1.DownWidth;
                        symName = DoubleExt.Round(width.ConvertFromAPI()) + "x" + DoubleExt.Round(height.ConvertFromAPI()) + "x" + symbolName + "x" + DoubleExt.Round(zcForm.E.ConvertFromAPI());
                        FamilySymbol downSymbol = GetTopColumnLJBSymbol(symName, height, width, linkType, false);
                        if (downSymbol != null)
                        {
                            // A DownHeight of zero leaves 连接板高 at the value the type already
                            // holds.
                            if (height != 0)
                            {
                                downSymbol.SetParameter("连接板高", height);
                            }
                            return downSymbol;
                        }
                        break;
                    case LinkType.Center:
                        // Height is taken from twice LJBWidth and width from twice LJBHeight. The
                        // name is these two values followed by the shared core, with no D or E.
                        height = form1.LJBWidth * 2;
                        width = form1.LJBHeight * 2;
                        symName = DoubleExt.Round(width.ConvertFromAPI()) + "x" + DoubleExt.Round(height.ConvertFromAPI()) + "x" + symbolName;
                        return GetCenterLJB(symName, height, width, linkType, true);
                    default:
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Column brace path for LinkForm. Top and Down plates share one naming pattern, and Center
        /// goes straight to GetCenterLJB.
        /// </summary>
        private FamilySymbol GetColumnZC(LinkType linkType, string symbolName)
        {
            FamilySymbol symbol = null;
            LinkForm form = (this.form as LinkForm);


            double height = 0,
                width = 0;
            bool isTop = true;
            string symName = null;
            switch (linkType)
            {
                case LinkType.Top:
                    height = form.TopHeight;
                    // TopWidth is nullable. Reading Value throws if it has no value.
                    width = form.TopWidth.Value;
                    symName = DoubleExt.Round(width.ConvertFromAPI()) + "x" + DoubleExt.Round(height.ConvertFromAPI()) + "x" + symbolName + "x" + DoubleExt.Round(zcForm.D.ConvertFromAPI());
                    isTop = true;
                    break;
                case LinkType.Down:
                    height = form.DownHeight;
                    width = form.DownWidth;
                    symName = DoubleExt.Round(width.ConvertFromAPI()) + "x" + DoubleExt.Round(height.ConvertFromAPI()) + "x" + symbolName + "x" + DoubleExt.Round(zcForm.E.ConvertFromAPI());
                    isTop = false;
                    break;
                case LinkType.Center:
                    height = form.CenterLength;
                    width = form.CenterWidth;
                    symName = DoubleExt.Round(width.ConvertFromAPI()) + "x" + DoubleExt.Round(height.ConvertFromAPI()) + "x" + symbolName;
                    // isTop false makes GetCenterLJB write width as 剪裁宽度 and set 短边板宽 from the
                    // brace width.
                    return GetCenterLJB(symName, height, width, linkType, false);
                default:
                    break;
            }

            // Only the top plate under a TopUnderpropForm uses the X-shaped family. Every other
            // case picks the upper or lower column plate family from isTop.
            if (zcForm is TopUnderpropForm && linkType == LinkType.Top)
            {
                symbol = GetTopColumnLJBSymbol(symName, height, width, linkType, true);
            }
            else
            {
                symbol = GetColumnLJBSymbol(symName, height, width, linkType, isTop);
            }
            return symbol;
        }

        /// <summary>
        /// Central plate of a brace. It uses the same find-or-duplicate pattern as GetLJB but
        /// writes its own parameter set.
        /// </summary>
        private FamilySymbol GetCenterLJB(string symbolName, double height, double width, LinkType linkType, bool isTop)
        {
            //柱间支撑中间连接板
            string familyName = "柱间支撑中间连接板";
            // The last argument names the type taken from the family file when it has to be
            // loaded.
            FamilySymbol symbol = GetFamilyDefaultSymbol(symbolName, familyName, "800x500x180x300x10");
            if (symbol != null)
            {
                // A type that already has the requested name is returned as it is, and none of its
                // parameters are rewritten.
                if (!symbol.Name.Equals(symbolName))
                {
                    FamilySymbol duplicated = symbol.Duplicate(symbolName) as FamilySymbol;
                    if (duplicated != null)
                    {
                        duplicated.SetParameter("连接板长度", height); //连接板长度
                        duplicated.SetParameter("搭接长度", zcForm.Length);  //搭接长度
                        duplicated.SetParameter("板厚", zcForm.Thickness);    //板厚
                        // For isTop true, no cut width is applied and the short edge width comes
                        // from the caller.
                        if (isTop)
                        {
                            //剪裁宽度
                            duplicated.SetParameter("剪裁宽度", 0);
                            //短边板宽
                            duplicated.SetParameter("短边板宽", width);
                        }
                        else
                        {
                            duplicated.SetParameter("剪裁宽度", width);
                            // For isTop false, the short edge is the brace width plus 20,
                            // converted to API units.
                            duplicated.SetParameter("短边板宽", zcForm.UnderpropWidth + 20.0.ConvertToAPI());
                        }
                    }
                    // Returns null if the duplicate is not a FamilySymbol.
                    return duplicated;
                }
                return symbol;

            }
            return null;
        }
        /// <summary>
        /// Picks the family from isX and linkType. With isX true, only Top changes the family. With
        /// isX false, Top and Down each get a 人字形 family. Any other combination keeps "下柱间支撑连接板".
        /// </summary>
        private FamilySymbol GetTopColumnLJBSymbol(string symbolName, double height, double width, LinkType linkType, bool isX)
        {
            string fName = "下柱间支撑连接板";
            if (isX)
            {
                if (linkType == LinkType.Top)
                {
                    fName = "X形撑上柱间支撑连接板";
                }
            }

            else
            {
                if (linkType == LinkType.Top)
                {
                    fName = "人字形撑上柱间支撑连接板";
                }
                if (linkType == LinkType.Down)
                {
                    fName = "人字形撑下柱间支撑连接板";
                }
            }
            return GetLJB(symbolName, height, width, linkType, fName);
        }
        private FamilySymbol GetRoofLJBSymbol(string symbolName, double height, double width, LinkType linkType)
        {
            string familyName = "屋面支撑连接板";
            return GetLJB(symbolName, height, width, linkType, familyName);

        }
        /// <summary>
        /// Chooses the upper or lower column plate family from isTop alone, whatever linkType is.
        /// </summary>
        private FamilySymbol GetColumnLJBSymbol(string symbolName, double height, double width, LinkType linkType, bool isTop)
        {

            string fName = "上柱间支撑连接板";
            if (!isTop)
            {
                fName = "下柱间支撑连接板";
            }
            return GetLJB(symbolName, height, width, linkType, fName);
        }

        private FamilySymbol GetLJB(string symbolName, double height, double width, LinkType linkType, string strFamilyName)
        {
            // Puts column height and column width in front of the caller's name. For example, 400
            // and 300 give "400x300x…", so the same plate used on different column sizes becomes
            // separate types.
            symbolName = DoubleExt.Round(zcForm.ColumnHeight.ConvertFromAPI()) + "x" + DoubleExt.Round(zcForm.ColumnWidth.ConvertFromAPI()) + "x" + symbolName;

            FamilySymbol symbol = GetFamilyDefaultSymbol(symbolName, strFamilyName, "265x210x10x9800x7900");
            if (symbol != null)
            {
                // A type found by the full name is reused without its parameters being written
                // again.
                if (!symbol.Name.Equals(symbolName))
                {
                   FamilySymbol duplicated= DulicateFamilySymbol(symbolName, height, width, symbol, linkType);
                   return duplicated;
                }
                return symbol;
            }
            return null;
        }

        /// <summary>
        /// Looks up the type by category, family name and type name. If it is not found, the family
        /// file is loaded from the application's folder and the type named defaultSymbolName is
        /// taken.
        /// </summary>
        private FamilySymbol GetFamilyDefaultSymbol(string symbolName, string strFamilyName, string defaultSymbolName)
        {
            FamilySymbol symbol = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_StructConnections, strFamilyName, symbolName);
            if (symbol == null)
            {
                //加载族
                string path = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构连接\" + strFamilyName + ".rfa");
                // The type loaded here does not carry the requested name, so callers go on to
                // duplicate it.
                symbol = wrapper.Doc.LoadFamilySymbolExt(path, defaultSymbolName);
            }
            return symbol;
        }

        /// <summary>
        /// Copies the given type under the new name and writes the plate, brace and column sizes
        /// from the brace form into it.
        /// </summary>
        private FamilySymbol DulicateFamilySymbol(string symbolName, double height, double width, FamilySymbol symbol, LinkType linkType)
        {
            FamilySymbol duplicated = symbol.Duplicate(symbolName) as FamilySymbol;
            duplicated.SetParameter("剪切后板高", height); //板高
                duplicated.SetParameter("剪切后板宽", width);//板宽
            duplicated.SetParameter("搭接长度", zcForm.Length);  //搭接长度
               duplicated.SetParameter("板厚", zcForm.Thickness);    //板厚
               duplicated.SetParameter("柱高h", zcForm.ColumnHeight);    //柱高
               duplicated.SetParameter("柱距b", zcForm.ColumnWidth);   //柱距
            duplicated.SetParameter("边距形心", zcForm.CenterLength);    //边距形心


            // The "d" parameter gets D for top plates and E for bottom plates. Center plates leave
            // it unchanged.
            if (linkType == LinkType.Top)

                duplicated.SetParameter("d", zcForm.D);    //d
            if (linkType == LinkType.Down)
                duplicated.SetParameter("d", zcForm.E);    //e
            duplicated.SetParameter("槽钢宽度b", zcForm.UnderpropWidth);

            // dx and dx1 are read back from the new type after the writes above. The plate width
            // is set to 50 (converted to API units) plus both values.
            double dx = duplicated.GetParameterDouble("dx");
            double dx1 = duplicated.GetParameterDouble("dx1");
            duplicated.SetParameter("连接板宽", 50.0.ConvertToAPI() + dx + dx1);

            // The plate height is set the same way, as 90 (converted to API units) plus dy and
            // dy2.
            double dy = duplicated.GetParameterDouble("dy");
            double dy2 = duplicated.GetParameterDouble("dy2");
            duplicated.SetParameter("连接板高", 90.0.ConvertToAPI() + dy + dy2);
            return duplicated;
        }
    }
}
