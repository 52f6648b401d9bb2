/*
 * Draws a column section's reinforcement as detail components in a view: a point family for each
 * longitudinal bar, a straight tie family for single ties and a sized rectangular stirrup family
 * for inner hoops. ColumnInfo supplies the section size, cover and parsed rebar texts, and the
 * corner order of its GetColumnPoints decides which edges are used. CreateLineRebar lays bars on a
 * bar-centre rectangle, then places ties and hoops on a cover-only rectangle at the same spacings.
 * Only the four-argument constructor sets the view it needs, and the two fixed symbols are loaded
 * once per object and cached.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.TsptToRevit.Column
{
    class CreateColumnRebar
    {

        private readonly ColumnInfo m_columnInfo;
        private ExternalDataWrapper wrapper;

        private XYZ centerPoint;

        private View m_view;
        private FamilySymbol m_singleFamilySymbol;
        private FamilySymbol m_pointFamilySymbol;

        /// <summary>
        /// Loaded on first use with fixed hook, straight-length and width values, then reused for
        /// every single tie.
        /// </summary>
        public FamilySymbol SingleFamilySymbol
        {
            get
            {
                if (m_singleFamilySymbol == null)
                {
                    string str = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙柱钢筋\拉筋(180度).rfa");
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    dict.Add("圆钩直径", 20);
                    dict.Add("平直段长度", 40);
                    dict.Add("宽度", 4);
                    m_singleFamilySymbol = wrapper.Doc.LoadFamilySymbolExt(str, BuiltInCategory.OST_DetailComponents, dict);
                }
                return m_singleFamilySymbol;
            }
        }

        /// <summary>
        /// Loaded on first use without overrides, then reused for every bar point.
        /// </summary>
        public FamilySymbol PointFamilySymbol
        {
            get
            {
                if (m_pointFamilySymbol == null)
                {
                    string pointFamilyPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙柱钢筋\点钢筋.rfa");
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    m_pointFamilySymbol = wrapper.Doc.LoadFamilySymbolExt(pointFamilyPath, BuiltInCategory.OST_DetailComponents, dict);
                }
                return m_pointFamilySymbol;
            }
        }
        /// <summary>
        /// Indexed as [legs − 4, bars per side − 4], so it covers 4 to 8 legs and 4 to 12 bars per
        /// side. A zero entry places no inner hoops; otherwise the entry is the number of bar
        /// positions each hoop spans, and it drives the centring of the group.
        /// </summary>
        private readonly int[,] g =
        {
          {   2,   3,   2,    3,   4,   0,   0,   0,   0   },
          {   0,   2,   2,    3,   2,   3,   0,   0,   0   },                   
          {   0,   0,   2,    2,   3,   3,   3,   0,   0   },                 
          {   0,   0,   0,    2,   2,   2,   2,   2,   0   },
          {   0,   0,   0,    0,   2,   3,   2,   3,   2   },    
        };     

        public CreateColumnRebar()
        {

        }

        public CreateColumnRebar(ColumnInfo column, ExternalDataWrapper wrapper)
        {
            this.m_columnInfo = column;
            this.wrapper = wrapper;
        }

        public CreateColumnRebar(ColumnInfo column, ExternalDataWrapper wrapper, View view, XYZ centerXyz = null)
            : this(column, wrapper)
        {
            this.centerPoint = centerXyz;
            this.m_view = view;
        }


        /// <summary>
        /// 创建线性Rebar
        /// </summary>
        public void CreateLineRebar(double pRatio = 1.0, bool rotate = false)
        {
            //pRatio：图纸缩放比例
            double b = m_columnInfo.B * pRatio;
            double h = m_columnInfo.H * pRatio;
            int connerCount;
            //角筋
            double a = m_columnInfo.GetRebarInfo(m_columnInfo.ConnerRebar, out connerCount);

            // Bar centres sit cover plus one corner diameter inside each face; for example, cover
            // 30 and size 25 shrink each dimension by 110 before conversion.
            double offsetValue = m_columnInfo.Thick * 2 + a * 2;
            offsetValue = offsetValue.ConvertToAPI();

            List<XYZ> lstPoint =
                m_columnInfo.GetColumnPoints(b - offsetValue, h - offsetValue, rotate, centerPoint);
            // xDirection runs along the bottom edge toward −x and yDirection runs up the +x edge;
            // p1 and p3 start the bottom and top edges, and p2 and p4 start the −x and +x edges.
            XYZ xDirection = lstPoint[2] - lstPoint[3];
            XYZ yDirection = lstPoint[0] - lstPoint[3];
            XYZ p1 = lstPoint[3];    
            XYZ p3 = lstPoint[0];
            XYZ p2 = lstPoint[2];
            XYZ p4 = lstPoint[3];
            //bom筋
            int cornerCount;
            // cornerCount actually holds the B-face middle-bar count, so with both corners each B
            // edge gets cornerCount + 2 evenly spaced bars; for example, 2 give positions 0, L/3,
            // 2L/3 and L.
            m_columnInfo.GetRebarInfo(m_columnInfo.BMidRebar, out cornerCount);
            double dx = xDirection.GetLength()/(cornerCount + 2 - 1);
            for (int i = 0; i < cornerCount + 2; i++)
            {
                   XYZ p = p1.OffsetPoint(xDirection,dx*i);
                wrapper.DocCreater.NewFamilyInstance(p,PointFamilySymbol,m_view);
                 p = p3.OffsetPoint(xDirection, dx * i);
                wrapper.DocCreater.NewFamilyInstance(p,PointFamilySymbol,m_view);
            }
            //hom筋
            int hCount;
            // H edges get only middle bars, at spacings 1 to hCount, because the B loop already
            // placed the corners.
            m_columnInfo.GetRebarInfo(m_columnInfo.HMidRebar, out hCount);
            double dy = yDirection.GetLength()/(hCount + 2 - 1);
            for (int i = 0; i < hCount; i++)
            {
                XYZ p = p2.OffsetPoint(yDirection,dy*(i+1));
                wrapper.DocCreater.NewFamilyInstance(p,PointFamilySymbol,m_view);
                p = p4.OffsetPoint(yDirection, dy * (i + 1));
                wrapper.DocCreater.NewFamilyInstance(p,PointFamilySymbol,m_view);
            }
            //箍筋
            offsetValue = m_columnInfo.Thick * 2d.ConvertToAPI();
            b -= offsetValue;
            h -= offsetValue;
            lstPoint = m_columnInfo.GetColumnPoints(b, h, rotate, centerPoint);
          // xDirection now runs toward +x: p1 is top-left, p2 and p3 are bottom-left and p4 is
          // bottom-right, so B-side items span p1 to p2 and H-side items span p2 to p4.
          xDirection = lstPoint[3] - lstPoint[2];
          yDirection = lstPoint[0] - lstPoint[3];

            p1 = lstPoint[1];
            p2 = lstPoint[2];
            p3 = lstPoint[2];
            p4 = lstPoint[3];
          
            // Leg counts must be single digits around a lowercase x, with the B direction first.
            var regex = new Regex(@"(\d)x(\d)");
            Match match = regex.Match(m_columnInfo.HoopRebar);
            if (match.Groups.Count > 2)
            {
                var bCount = Convert.ToInt32(match.Groups[1].Value);
                var hoopCount = Convert.ToInt32(match.Groups[2].Value);

                // Spacings reuse each edge's bar count, so a position index here matches a bar
                // placed above.
                double sub_x = xDirection.GetLength() / (cornerCount + 2 - 1);
                var sub_y = yDirection.GetLength() / (hCount + 2 - 1);
                // Three legs add one tie at index cornerCount/2 + 1, which is the middle bar for
                // an odd count; for example, 3 middle bars give 5 bars and index 2. The tie's ends
                // stop 20 inside the edges, and the line is lifted by the view level's elevation.
                if (bCount == 3)
                {
                    var tempIndex = cornerCount / 2;
                    var _p1 = p1.OffsetPoint(xDirection, sub_x * (tempIndex + 1));
                    var _p2 = p2.OffsetPoint(xDirection, sub_x * (tempIndex + 1));
                    _p1 = _p1.OffsetPoint(yDirection, 20.0.ConvertToAPI());
                    _p2 = _p2.OffsetPoint(-yDirection, 20.0.ConvertToAPI());
                    wrapper.DocCreater.NewFamilyInstance(_p1.NewLine(_p2).AddZ(m_view.GenLevel.Elevation), SingleFamilySymbol, m_view);
                }
                else if (bCount > 3 && cornerCount + 2 > 3 && bCount <= 8 && cornerCount + 2 <= 12)
                {
                    // For example, 4 legs and 2 middle bars read g[0,0] = 2, giving cc = 1 hoop
                    // one spacing wide starting at bar (4 − 2)/2 = 1. Likewise, 5 legs and 3
                    // middle bars read g[1,1] = 2, giving one hoop from bar 1, and the odd count
                    // adds a tie at bar 3.
                    var count = g[bCount - 4, cornerCount + 2 - 4];
                    if (count > 0)
                    {
                        var cCount = (count - 1) * sub_x;
                        var hCount1 = h;

                        var templateFilePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙柱钢筋\箍筋(直角)1.rfa");
                        var wallLength = 0.2;
                        var file_dict = new Dictionary<string, object>
                            {
                                { "b", cCount},
                                { "h", hCount1},
                                { "弯钩间距", 50.0* wallLength },
                                { "箍筋宽度", 20.0* wallLength },
                                { "直钩长度", 150.0* wallLength }
                            };
                        // The hoop width is the spacing span and its height is the full stirrup
                        // height h, while hook spacing, width and straight length are fixed values
                        // times 0.2.
                        FamilySymbol templateFamilySymbol = wrapper.Doc.LoadFamilySymbolExt(templateFilePath, BuiltInCategory.OST_DetailComponents, file_dict);

                        int cc = (bCount - 2) / 2;
                        int beginIndex = (cornerCount + 2 - count * cc) / 2;
                        for (var i = 0; i < cc; i++)
                        {
                            var _p1 = p1.OffsetPoint(xDirection, sub_x * beginIndex);
                            var _p2 = p2.OffsetPoint(xDirection, sub_x * beginIndex);

                            // Each hoop is inserted at whichever of its two edge points has the
                            // lower Y, and successive hoops step two bars along the edge.
                            var point = _p1.Y > _p2.Y ? _p2 : _p1;
                            wrapper.DocCreater.NewFamilyInstance(point, templateFamilySymbol, m_view);
                            beginIndex += 2;
                        }
                        if (bCount % 2 == 1)
                        {
                            beginIndex = cornerCount + 2 - 2;
                            var _p1 = p2.OffsetPoint(xDirection, sub_x * beginIndex).OffsetPoint(-yDirection, 20.0.ConvertToAPI());
                            var _p2 = p1.OffsetPoint(xDirection, sub_x * beginIndex).OffsetPoint(yDirection, 20.0.ConvertToAPI());
                            wrapper.DocCreater.NewFamilyInstance(_p1.NewLine(_p2).AddZ(m_view.GenLevel.Elevation), SingleFamilySymbol, m_view);
                        }

                    }
                }
                // The H direction mirrors this with sub_y and hCount: ties run between the −x and
                // +x edges, and hoops take b as their width and the spacing span as their height.
                if (hoopCount == 3)
                {
                    var tempIndex = hCount / 2;
                    var _p1 = p2.OffsetPoint(yDirection, sub_y * (tempIndex + 1)).OffsetPoint(-xDirection, 20.0.ConvertToAPI());
                    var _p2 = p4.OffsetPoint(yDirection, sub_y * (tempIndex + 1)).OffsetPoint(xDirection, 20.0.ConvertToAPI());
                    wrapper.DocCreater.NewFamilyInstance(_p1.NewLine(_p2).AddZ(m_view.GenLevel.Elevation), SingleFamilySymbol, m_view);
                }
                else if (hoopCount > 3 && (hCount + 2) > 3 && hoopCount <= 8 && (hCount + 2 <= 12))
                {
                    var count = g[hoopCount - 4, hCount + 2 - 4];
                    if (count > 0)
                    {
                        var cCount = (count - 1) * sub_y;
                        var hCount1 = b;

                        var templateFilePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙柱钢筋\箍筋(直角)1.rfa");
                        var wallLength = 0.2;
                        var fileDict = new Dictionary<string, object>
                            {
                                { "b", hCount1},
                                { "h", cCount },
                                { "弯钩间距", 50.0* wallLength },
                                { "箍筋宽度", 20.0* wallLength },
                                { "直钩长度", 150.0* wallLength }
                            };
                        FamilySymbol templateFamilySymbol = wrapper.Doc.LoadFamilySymbolExt(templateFilePath, BuiltInCategory.OST_DetailComponents, fileDict);

                        int cc = (hoopCount - 2) / 2;
                        int beginIndex = (hCount + 2 - count * cc) / 2;
                        for (var i = 0; i < cc; i++)
                        {
                            var _p1 = p2.OffsetPoint(yDirection, sub_y * beginIndex);
                            var _p2 = p4.OffsetPoint(yDirection, sub_y * beginIndex);

                            var point = _p1.Y > _p2.Y ? _p2 : _p1;
                            wrapper.DocCreater.NewFamilyInstance(point, templateFamilySymbol, m_view);
                            beginIndex += 2;
                        }
                        if (hoopCount % 2 == 1)
                        {
                            beginIndex = hCount + 2 - 2;
                            var _p1 = p4.OffsetPoint(yDirection, sub_y * beginIndex).OffsetPoint(xDirection, 20.0.ConvertToAPI());
                            var _p2 = p2.OffsetPoint(yDirection, sub_y * beginIndex).OffsetPoint(-xDirection, 20.0.ConvertToAPI());
                            wrapper.DocCreater.NewFamilyInstance(_p1.NewLine(_p2).NewZ(m_view.GenLevel.Elevation), SingleFamilySymbol, m_view);
                        }

                    }
                }
            }
        }

    }
}
