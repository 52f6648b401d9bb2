/*
 * Lets the user pick a wall and cuts one or more opening family instances into it, using sizes,
 * counts and placement modes read from an OpeningSetup form. Create drives the work. It reads the
 * wall geometry and form values, then gets an opening FamilySymbol from GetOpenSymbol in one
 * committed transaction. It then starts the same Transaction object again to place the instances.
 * Arc walls take positions from the curve's divide points, while straight walls compute them with
 * GetNewPoint for a single opening or GetCreatePoint for a row. Any exception is shown in a
 * message box and the open transaction is rolled back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;
using static ZENTANOR.RevitBaseDll.Extends.XYZExtend;
using static ZENTANOR.RevitBaseDll.Extends.DocumentExtend;
using static ZENTANOR.RevitBaseDll.Extends.ElementExtend;
using static ZENTANOR.RevitBaseDll.Extends.UIApplicationExtend;
using static ZENTANOR.RevitBaseDll.Extends.FamilySymbolExtend;
using static ZENTANOR.RevitBaseDll.Extends.CurveExtend;
using static ZENTANOR.RevitBaseDll.Extends.LocationExtend;
using static ZENTANOR.RevitBaseDll.Extends.ParameterExtend;
using static ZENTANOR.RevitBaseDll.Extends.WallExtend;

namespace ZENTANOR.RevitWall.Openings
{
    class OpenCreateParams
    {
        /// <summary>
        /// Supplies the UI application and document used for the pick, the symbol lookup and both
        /// transactions.
        /// </summary>
        ExternalDataWrapper wrapper;

        public OpenCreateParams(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// Returns false when the pick is cancelled or the form yields no parameters, and true
        /// otherwise, including after an exception has been reported.
        /// </summary>
        public bool Create(OpeningSetup frmSetup)
        {
            XYZ p = null;
            Reference r = wrapper.UIApp.PickPointReference("请选择要开洞的墙。", SelectionFilters.Wall);
            if (r == null)
            {
                return false;
            }
            p = r.GlobalPoint;
            // A reference with no global point ends the command as handled, without creating
            // anything.
            if (p == null) { return true; }

            Element e = wrapper.Doc.GetElement(r);
            Wall wall = e as Wall;
            double wallWidth = ((Element)wall).GetParameterDouble(BuiltInParameter.WALL_ATTR_WIDTH_PARAM);
            Curve curve = ((Element)wall).Location.GetCurve();
            Level level = wall.GetBaseLevel();
            double wallBaseOffset = wall.GetBaseOffset();

            // Form values are read by index: 0 width, 1 height, 2 elevation, 3 count, 4 space, 5
            // circle size, 8 depth, 9 second radius and 10 distance along the wall; lengths go
            // through ConvertToAPI before they meet Revit geometry.
            List<double> listPara = frmSetup.GetParams();
            if (listPara == null) { return false; }

            double width = listPara[0];
            double height = listPara[1];
            double elevation = listPara[2];
            double wallHeight = listPara[5];
            // baseCount is the absolute height of the insertion point: level elevation plus the
            // wall's base offset plus the converted elevation, adjusted below by opening type.
            double baseCount = level.Elevation
                            + wallBaseOffset
                            + elevation.ConvertToAPI();
            double depth = listPara[8];


            // The depth is taken from the wall's own width, converted back with ConvertFromAPI so
            // it is in the same units as index 8.
            if (frmSetup.chkDCWall.Checked)
            {
                depth = wall.Width.ConvertFromAPI();
            }

            bool isCircle = frmSetup.rbCircle.Checked;
            bool isVault = frmSetup.rdVault.Checked;
            bool isOut = frmSetup.rdoTrue.Checked;
            double count = listPara[3];
            double space = listPara[4];
            double radius = width;
            double radius2 = listPara[9];

            // Rect raises the insertion point by half of height; Circle raises it by half of index
            // 5 and also uses index 5 as radius, which later serves as the row spacing width.
            switch (frmSetup.CreateOpeningType)
            {
                case OpeningSetup.OpeningType.Rect:
                    baseCount += height.ConvertToAPI() / 2;
                    break;
                case OpeningSetup.OpeningType.Circle:
                    radius = wallHeight;
                    baseCount += wallHeight.ConvertToAPI() / 2;
                    break;
                case OpeningSetup.OpeningType.Vault:
                    baseCount += 0.0001.ConvertToAPI();
                    break;
                default:
                    break;
            }

            // Distance from the wall's left end: index 10 plus half of radius, both converted; for
            // example, 500 and a radius of 1000 give the converted value of 1000.
            double heightDifference = listPara[10].ConvertToAPI() + radius.ConvertToAPI() / 2;
            List<XYZ> listPoint = null;

            if (curve is Arc)
            {
                // The symbol is committed first so it exists in the document before any instance
                // uses it; it stays committed even if placement later fails and is rolled back.
                Transaction transactionOpen1 = new Transaction(wrapper.Doc, "WallOpenCreate");
                try
                {
                    transactionOpen1.Start();
                    FamilySymbol familySymbol = GetOpenSymbol(listPara, depth, frmSetup.CreateOpeningType);
                    transactionOpen1.Commit();

                    transactionOpen1.Start();
                    if (frmSetup.rdoPick.Checked)
                    {
                        // On an arc the picked point is used as is, with no move to baseCount or
                        // to the index 10 distance.
                        if (p != null && wrapper.Doc.ExistElement(p))
                        {
                            wall.CreateWallOpen(wrapper.Doc, familySymbol, p, isOut);
                        }

                    }
                    else if (frmSetup.rdoEquational.Checked)
                    {
                        // Asks for count + 1 divisions and drops points equal to the curve ends,
                        // leaving interior points; only the first count of them are placed below.
                        XYZ[] oldPoints = curve.GetDividePoints(Convert.ToInt32(count + 1));
                        listPoint = oldPoints.Where(m => !(m.IsEqual(curve.StartPoint()) || m.IsEqual(curve.EndPoint()))).ToList();

                    }
                    else if (frmSetup.rdoSeriation.Checked)
                    {
                        // Spacing mode divides by the converted space length instead of by a
                        // count.
                        XYZ[] oldPoints = curve.GetDividePoints(space.ConvertToAPI());
                        listPoint = oldPoints.Where(m => !(m.IsEqual(curve.StartPoint()) || m.IsEqual(curve.EndPoint()))).ToList();
                    }

                    // Pick mode leaves listPoint null, so it falls into the else branch, where a
                    // message appears only if p is null.
                    if (listPoint != null && listPoint.Count >= count)
                    {
                        if (wrapper.Doc.ExistElement(listPoint))
                        {
                            for (int i = 0; i < count; i++)
                            {
                                XYZ point = listPoint[i];
                                // Each divide point keeps its plan position but takes baseCount as
                                // its Z.
                                p = point.NewZ(baseCount);

                                wall.CreateWallOpen(wrapper.Doc, familySymbol, p, isOut);
                            }
                        }

                    }
                    else
                    {
                        if (frmSetup.rdoPick.Checked)
                        {
                            if (p == null)
                            {
                                MessageShow.Show("距左墙端距离超出墙的长度,洞口将无法创建在墙上！");
                            }
                        }
                        else
                        {
                            MessageShow.Show("按当前尺寸参数无法容纳洞口！");
                        }
                    }
                    transactionOpen1.Commit();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    if (transactionOpen1.HasStarted())
                    {
                        transactionOpen1.RollBack();
                    }
                }

            }
            else
            {
                // For Dir.Right the distance is measured from the other end; for example, wall
                // length 10 and distance 3 give 7 from the left end.
                if (frmSetup.Origion == Dir.Right)
                {
                    heightDifference = curve.Length - heightDifference;
                }

                Transaction transactionOpen2 = new Transaction(wrapper.Doc, "WallOpenCreate");
                try
                {
                    transactionOpen2.Start();
                    FamilySymbol familySymbol = GetOpenSymbol(listPara, depth, frmSetup.CreateOpeningType);
                    transactionOpen2.Commit();

                    transactionOpen2.Start();
                    if (frmSetup.rdoPick.Checked)
                    {
                        // On straight walls the picked point only selects the wall; the position
                        // is recomputed from the distance and baseCount.
                        p = GetNewPoint(curve, heightDifference, baseCount);
                        if (p != null && wrapper.Doc.ExistElement(p))
                        {
                            wall.CreateWallOpen(wrapper.Doc, familySymbol, p, isOut);
                        }
                    }
                    else if (frmSetup.rdoEquational.Checked)
                    {
                        // Equal mode passes space 0, so the fit check counts only the opening
                        // widths.
                        listPoint = GetCreatePoint(curve, count, radius, 0, true);
                    }
                    else if (frmSetup.rdoSeriation.Checked)
                    {
                        listPoint = GetCreatePoint(curve, count, radius, space, false);
                    }

                    // GetCreatePoint returns null when the openings do not fit, which shows the
                    // capacity message; unlike the arc branch, every returned point is placed.
                    if (listPoint != null)
                    {
                        if (wrapper.Doc.ExistElement(listPoint))
                        {

                            foreach (XYZ point in listPoint)
                            {
                                p = point.NewZ(baseCount);
                                wall.CreateWallOpen(wrapper.Doc, familySymbol, p, isOut);
                            }
                        }
                    }
                    else
                    {
                        if (frmSetup.rdoPick.Checked)
                        {
                            if (p == null)
                            {
                                MessageShow.Show("距左墙端距离超出墙的长度,洞口将无法创建在墙上！");
                            }
                        }
                        else
                        {
                            MessageShow.Show("按当前尺寸参数无法容纳洞口！");
                        }
                    }

                    transactionOpen2.Commit();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    if (transactionOpen2.HasStarted())
                    {
                        transactionOpen2.RollBack();
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Treats the end with the smaller X, or the smaller Y when the X values are equal, as the
        /// left end and moves leftLength from it toward the other end. For example, start (10,0),
        /// end (0,0) and leftLength 3 give left end (0,0), direct (1,0) and result (3,0), with Z
        /// set to dBaseHeight. Returns null when leftLength is not less than the curve length.
        /// </summary>
        static XYZ GetNewPoint(Curve curve, double leftLength, double dBaseHeight)
        {
            XYZ resultPoint = null;
            if (curve.Length > leftLength)
            {
                XYZ pStart = curve.StartPoint();
                XYZ pEnd = curve.EndPoint();
                if (pStart.X.IsEqual(pEnd.X))
                {
                    resultPoint = pStart.Y < pEnd.Y ? pStart : pEnd;
                }
                else
                {
                    resultPoint = pStart.X < pEnd.X ? pStart : pEnd;
                }
                // direct points from end to start, so it is subtracted when the left end is the
                // start and added when it is the end; either way the point moves into the wall.
                XYZ direct = (pStart - pEnd).Normalize();
                if (resultPoint.IsEqual(pStart))
                {
                    resultPoint -= direct * leftLength;
                }
                else
                {
                    resultPoint += direct * leftLength;
                }
                resultPoint = resultPoint.NewZ(dBaseHeight);
            }
            return resultPoint;
        }

        /// <summary>
        /// Builds the type for the chosen shape through FrameSections: Rect uses indices 0 and 1,
        /// Circle uses index 5, and Vault uses indices 0, 1 and 9 with depth plus 30. Any other
        /// type returns null.
        /// </summary>
        FamilySymbol GetOpenSymbol(List<double> listPara,
            double deep, OpeningSetup.OpeningType openType)
        {
            FamilySymbol openSymbol = null;
            switch (openType)
            {
                case OpeningSetup.OpeningType.Rect:
                    double width = listPara[0];
                    double height = listPara[1];
                    openSymbol = FrameSections.GetRectWallOpenSymbol(wrapper.Doc, width, height, deep);
                    break;
                case OpeningSetup.OpeningType.Circle:
                    double radius = listPara[5];
                    openSymbol = FrameSections.GetRoundWallOpenSymbol(wrapper.Doc, radius, deep);
                    break;
                case OpeningSetup.OpeningType.Vault:
                    double width2 = listPara[0];
                    double height2 = listPara[1];
                    double radius2 = listPara[9];
                    openSymbol = FrameSections.GetRectWallOpenSymbol(wrapper.Doc, width2, height2, radius2, deep + 30);
                    break;
                default:
                    break;
            }
            return openSymbol;
        }

        /// <summary>
        /// Returns null when count openings of width plus space exceed the curve length. Points
        /// keep the start point's Z, and the caller replaces it.
        /// </summary>
        List<XYZ> GetCreatePoint(Curve curve, double count, double width, double space, bool isEquale)
        {
            width = width.ConvertToAPI();
            space = space.ConvertToAPI();
            if ((count * (width + space)) > curve.Length)
            {
                return null;
            }
            List<XYZ> listPoint = new List<XYZ>();

            XYZ pStart = curve.StartPoint();
            XYZ pEnd = curve.EndPoint();
            XYZ direct = (pEnd - pStart).Normalize();

            if (isEquale)
            {
                // Equal mode splits the length into count segments and places a point at each
                // middle; for example, length 12 and count 3 give points at 2, 6 and 10 from the
                // start.
                double equalSpace = curve.Length / count;
                for (int i = 0; i < count; i++)
                {
                    XYZ newpoint = pStart + direct * (i * equalSpace + equalSpace / 2);
                    listPoint.Add(newpoint);
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    // Spaced mode puts a gap before each opening; for example, width 1 and space 2
                    // give centres at 2.5, 5.5 and 8.5 from the start.
                    XYZ newpoint = pStart + direct * (i * (width + space) + space + width / 2);
                    listPoint.Add(newpoint);
                }
            }
            return listPoint;

        }
    }
}
