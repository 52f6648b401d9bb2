/*
 * Draws a plan-view column reinforcement detail in a Revit view by placing detail-component family
 * instances. The two lazy properties load and cache the tie family and the point-bar family from
 * the application folder on first use, through the document on the wrapper given to the
 * constructor. CreateLineRebar first places the longitudinal bars on an inset rectangle. It then
 * reads the hoop pattern string and places stirrups and single-leg ties on a larger rectangle,
 * spacing them by the same bar counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using Line = Autodesk.Revit.DB.Line;

namespace ZENTANOR.TsptToRevit.Column
{
    internal class CreateRebar
    {
        readonly ColumnInfo m_columnInfo;
        ExternalDataWrapper wrapper;
        XYZ centerPoint;
        View m_view;

        /// <summary>
        /// Cached tie symbol; it stays null until SingleFamilySymbol is first read.
        /// </summary>
        private FamilySymbol m_singleFamilySymbol;

        public FamilySymbol SingleFamilySymbol
        {
            get
            {
                // The family is loaded only once per instance, with fixed hook, straight-length
                // and width parameters; later reads return the cached symbol.
                if (m_singleFamilySymbol == null)
                {
                    var rfaPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙柱钢筋\拉筋(180度).rfa");
                    var para = new Dictionary<string, object>();
                    para.Add("圆钩直径",20);
                    para.Add("平直段长度", 40);
                    para.Add("宽度", 4);
                    m_singleFamilySymbol = wrapper.Doc.LoadFamilySymbolExt(rfaPath,BuiltInCategory.OST_DetailComponents,para);
                }
                return m_singleFamilySymbol;
            }
        }

        private FamilySymbol m_pointFamilySymbol;

        public FamilySymbol PointFamilySymbol
        {
            get
            {
                // Loaded once with an empty parameter set, so the point-bar family keeps its own
                // defaults.
                if (m_pointFamilySymbol == null)
                {
                    var rfaPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙柱钢筋\点钢筋.rfa");
                    var para = new Dictionary<string, object>();
                    m_pointFamilySymbol = wrapper.Doc.LoadFamilySymbolExt(rfaPath, BuiltInCategory.OST_DetailComponents, para);
                }
                return m_pointFamilySymbol;
            }
        }

        /// <summary>
        /// Lookup read as g[x - 4, barCount - 4], where x is the hoop leg count (4 to 8) and
        /// barCount is gs + 2 (4 to 12). A zero entry means no inner stirrups are drawn for that
        /// combination.
        /// </summary>
        private readonly int[,] g = new[,]
        {
            {2,3,2,3,4,0,0,0,0},
            {0,2,2,3,2,3,0,0,0},
            {0,0,2,2,3,3,3,0,0},
            {0,0,0,2,2,2,2,2,0},
            {0,0,0,0,2,3,2,3,2},
        };

        public CreateRebar()
        {
        }

        public CreateRebar(ColumnInfo column,ExternalDataWrapper wrapper)
        {
            this.m_columnInfo = column;
            this.wrapper = wrapper;
        }

        public CreateRebar(ColumnInfo column,ExternalDataWrapper wrapper, View view, XYZ centerXyz=null)
            :this(column,wrapper)
        {
            centerPoint = centerXyz;
            m_view = view;
        }


        /// <summary>
        /// 创建边钢筋
        /// </summary>
        public void CreateLineRebar(double pRatio=1,bool rotate=false)
        {
            // Dimensions are converted out of API units and scaled by pRatio, so every length
            // below, until the ConvertToAPI calls, is in converted units.
            var B              = m_columnInfo.B.ConvertFromAPI()*pRatio;
            var H              = m_columnInfo.H.ConvertFromAPI() * pRatio;
            int zdgs;
            var zdj =m_columnInfo.GetRebarInfo(m_columnInfo.ConnerRebar, out zdgs);
            // Subtracting cover on both sides plus twice the corner bar value puts the bar points
            // inside the concrete outline.
            double all = m_columnInfo.Thick*2 + zdj*2;
            var outPoinsts = m_columnInfo.GetColumnPoints(B-all,H-all,rotate, centerPoint);

            // rfaLength runs from point 3 to point 2, along the B side. widthLength runs from
            // point 3 to point 0, along the H side.
            var rfaLength = outPoinsts[2] - outPoinsts[3];
            var widthLength = outPoinsts[0] - outPoinsts[3];

            var b1 = outPoinsts[3].ConvertToAPI();
            var b2 = outPoinsts[0].ConvertToAPI();
            var h1 = outPoinsts[2].ConvertToAPI();
            var h2 = outPoinsts[3].ConvertToAPI();
            //绘制BMid钢筋
            int gs; m_columnInfo.GetRebarInfo(m_columnInfo.BMidRebar,  out gs);
            // gs middle bars plus the two corners split each side into gs + 1 gaps. For example, a
            // side of 400 with gs = 3 gives a spacing of 100, with bars at 0, 100, 200, 300 and
            // 400.
            var b2Space = rfaLength.GetLength()/(gs + 2-1);
            // Each pass places one bar on each of the two opposite B sides, so the corner bars are
            // drawn here.
            for (int i = 0; i < gs+2; i++)
            {                 
                var rfaPsion = b1.OffsetPoint(rfaLength, (b2Space*i).ConvertToAPI());
                wrapper.DocCreater.NewFamilyInstance(rfaPsion, PointFamilySymbol,m_view);
                 rfaPsion = b2.OffsetPoint(rfaLength, (b2Space * i).ConvertToAPI());
                wrapper.DocCreater.NewFamilyInstance(rfaPsion, PointFamilySymbol, m_view);
            }
            //绘制HMid钢筋
            int hs; m_columnInfo.GetRebarInfo(m_columnInfo.HMidRebar, out hs);
            // The H sides also have hs + 1 gaps, but the loop draws only the hs inner bars
            // (offsets i + 1), since the corners already exist. For example, a length of 300 with
            // hs = 2 gives bars at 100 and 200.
            var h1Space = widthLength.GetLength()/(hs + 2-1);
            for (int i = 0; i < hs; i++)
            {
                var widthPoint1 = h1.OffsetPoint(widthLength, (h1Space * (i + 1)).ConvertToAPI());
                wrapper.DocCreater.NewFamilyInstance(widthPoint1, PointFamilySymbol, m_view);
                var widthPoint2 = h2.OffsetPoint(widthLength, (h1Space * (i + 1)).ConvertToAPI());
                wrapper.DocCreater.NewFamilyInstance(widthPoint2, PointFamilySymbol, m_view);
            }

            //绘制箍筋
            var all1 = m_columnInfo.Thick*2;
            // For the stirrups only the cover is removed, so the hoop rectangle is larger than the
            // bar rectangle by the corner bar on each side.
            B -= all1;
            H -= all1;
            outPoinsts = m_columnInfo.GetColumnPoints(B, H, rotate, centerPoint);
            // The B-direction vector now runs from point 2 to point 3, and b1/b2 are taken from
            // points 1 and 2, so offsets start from the other end compared with the bar loop.
            rfaLength = outPoinsts[3] - outPoinsts[2];
            widthLength = outPoinsts[0] - outPoinsts[3];
            b1 = outPoinsts[1].ConvertToAPI();
            b2 = outPoinsts[2].ConvertToAPI();
            h1 = outPoinsts[2].ConvertToAPI();
            h2 = outPoinsts[3].ConvertToAPI();
           // HoopRebar is expected to contain a pattern such as "4x3", read as x legs across B and
           // y legs across H.
           var reges = new System.Text.RegularExpressions.Regex(@"(\d)x(\d)");
            var m = reges.Match(m_columnInfo.HoopRebar);
            if (m.Groups.Count > 2)
            {
                int x = Convert.ToInt32(m.Groups[1].Value);
                int y = Convert.ToInt32(m.Groups[2].Value);
                // The spacings reuse the bar counts gs and hs but measure the larger hoop
                // rectangle.
                var xSpace = rfaLength.GetLength()/(gs + 2-1);
                var ySpace = widthLength.GetLength()/(hs + 2-1);
                //x 方向
                if (x == 3)
                {
                    // With three legs, one single tie crosses the middle bar. For example, gs = 3
                    // gives startIndex 1 and an offset of 2 × xSpace, the middle of five bars.
                    var startIndex = gs/2;
                    //绘制横向箍筋
                    var x1 = b1.OffsetPoint(rfaLength,(xSpace*(startIndex+1)).ConvertToAPI()).OffsetPoint(widthLength,20.0.ConvertToAPI());
                    var x2 = b2.OffsetPoint(rfaLength, (xSpace * (startIndex+1)).ConvertToAPI()).OffsetPoint(-widthLength, 20.0.ConvertToAPI());
                    var line2 = x1.NewLine(x2);
                    wrapper.DocCreater.NewFamilyInstance(line2, SingleFamilySymbol,m_view);
                }
                else if (x > 3 && gs+2>3 &&x<=8 && gs+2<=12)
                {
                    //根据x，y的间隔，绘制纵向箍筋
                    int zgjjstartIndex = g[x - 4,gs+2-4];
                    if (zgjjstartIndex > 0)
                    {
                        // The inner stirrup spans zgjjstartIndex - 1 bar gaps across B and the
                        // full H.
                        var newB = (zgjjstartIndex - 1)*xSpace;
                        var famliyPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙柱钢筋\箍筋(直角)1.rfa");
                        // The hook and width parameters are scaled by 0.2 before the family is
                        // loaded.
                        double 缩放系数= 0.2;
                        var para = new Dictionary<string, object>
                        {
                            {"b", newB},
                            {"h", H},
                            {"弯钩间距", 50*缩放系数},
                            {"箍筋宽度", 20*缩放系数},
                            {"直钩长度", 150*缩放系数}
                        };
                        var fs =wrapper.Doc.LoadFamilySymbolExt(famliyPath, BuiltInCategory.OST_DetailComponents, para);
                        //绘制两边纵向箍筋
                        int zzjgs = (x - 2)/2;
                        // This centres the stirrups among the bars. For example, x = 4 and gs = 2
                        // give 4 bars and g[0,0] = 2, so s = (4 - 2) / 2 = 1 and the stirrup
                        // covers bars 1 to 2.
                        int s = (gs + 2 - zgjjstartIndex*zzjgs)/2;
                        for (int zzj = 0; zzj < zzjgs; zzj++)
                        {
                            var xj1Point = b1.OffsetPoint(rfaLength, (xSpace*s).ConvertToAPI());
                            var xj1Point2 = b2.OffsetPoint(rfaLength, (xSpace * s).ConvertToAPI());
                            // The instance is inserted at whichever of the two side points has the
                            // smaller Y, so the family grows from that corner.
                            var xj1Point3 = xj1Point.Y > xj1Point2.Y ? xj1Point2 : xj1Point;
                            wrapper.DocCreater.NewFamilyInstance(xj1Point3, fs, m_view);
                            // Each following stirrup starts two bar positions further along.
                            s += 2;
                        }
                        //绘制中间单肢箍筋
                        if (x%2 == 1)
                        {
                            s = gs + 2 - 2;
                            var dj1 = b2.OffsetPoint(rfaLength, (xSpace*s).ConvertToAPI()).OffsetPoint(-widthLength,20.0.ConvertToAPI());
                            var dj2 = b1.OffsetPoint(rfaLength, (xSpace * s).ConvertToAPI()).OffsetPoint(widthLength, 20.0.ConvertToAPI());
                            var dj3 = dj1.NewLine(dj2);
                            wrapper.DocCreater.NewFamilyInstance(dj3, SingleFamilySymbol, m_view);
                        }
                    }
                }
                //y方向
                if (y == 3)
                {
                    // This is the y counterpart of the three-leg case, using the H-side bar count
                    // hs and the ySpace spacing.
                    var startIndex = hs/2;
                    //绘制横向箍筋
                    var y1 = h1.OffsetPoint(widthLength, (ySpace*(startIndex+1)).ConvertToAPI()).OffsetPoint(-rfaLength, 20.0.ConvertToAPI());
                    var y2 = h2.OffsetPoint(widthLength, (ySpace * (startIndex+1)).ConvertToAPI()).OffsetPoint(rfaLength, 20.0.ConvertToAPI());
                    var line2 = y1.NewLine(y2);
                    wrapper.DocCreater.NewFamilyInstance(line2, SingleFamilySymbol, m_view);
                }
                else if (y > 3 && hs + 2 > 3 && y <= 8 && hs + 2 <= 12)
                {
                    //根据x，y的间隔，绘制纵向箍筋
                    int zgjjstartIndex =g[y-4, hs + 2 - 4];
                    // Returning here ends the whole method, which is possible because the y
                    // direction is the last step.
                    if (zgjjstartIndex <= 0) { return; }
                    // Here the stirrup spans the full B and zgjjstartIndex - 1 gaps across H.
                    var newY = (zgjjstartIndex - 1)*ySpace;
                    var famliyPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙柱钢筋\箍筋(直角)1.rfa");
                    double 缩放系数= 0.2;
                    var para = new Dictionary<string, object>
                    {
                        {"b", B},
                        {"h", newY},
                        {"弯钩间距", 50*缩放系数},
                        {"箍筋宽度", 20*缩放系数},
                        {"直钩长度", 150*缩放系数}
                    };
                    var fs = wrapper.Doc.LoadFamilySymbolExt(famliyPath, BuiltInCategory.OST_DetailComponents, para);
                    //绘制两边纵向箍筋
                    int zzjgs = (y - 2)/2;
                    // This uses the same centring rule as the x direction, with hs + 2 bars on
                    // each H side.
                    int s = (hs + 2 - zgjjstartIndex*zzjgs)/2;
                    for (int j = 0; j < zzjgs; j++)
                    {
                        var xj1Point = h1.OffsetPoint(widthLength, (ySpace*s).ConvertToAPI());
                        var xj1Point2 = h2.OffsetPoint(widthLength, (ySpace*s).ConvertToAPI());
                        var xj1Point3 = xj1Point.Y > xj1Point2.Y ? xj1Point2 : xj1Point ;
                        wrapper.DocCreater.NewFamilyInstance(xj1Point3, fs, m_view);
                        s += 2;
                    }
                    //绘制中间单肢箍筋
                    if (y%2 == 1)
                    {
                        // The odd y leg is a single tie at bar index hs along the H side, offset
                        // 20 inward at both ends.
                        s = hs + 2 - 2;
                        var dj1 = h2.OffsetPoint(widthLength, (ySpace*s).ConvertToAPI()).OffsetPoint(rfaLength,20.0.ConvertToAPI());
                        var dj2 = h1.OffsetPoint(widthLength, (ySpace*s).ConvertToAPI()).OffsetPoint(-rfaLength, 20.0.ConvertToAPI());
                        var dj3 = dj1.NewLine(dj2);
                        wrapper.DocCreater.NewFamilyInstance(dj3, SingleFamilySymbol, m_view);
                    }
                }
            }

        }
    }
}
