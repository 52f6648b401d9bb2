using System;
using System.Linq;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using Xunit;

namespace Zentanor.Tests.PribeVo
{
    [Collection("ProjectDeal")]
    public class CommonBusDataTests
    {
        [Fact]
        public void RebarNotationGivesCountsGradesAndRows()
        {
            int count;
            string grade, flag;
            Assert.Equal(25, CommonBusData.GetRebarInfo("4C25", out count, out grade, out flag));
            Assert.Equal(4, count);
            Assert.Equal("HRB400", grade);
            Assert.Equal("C", flag);
            Assert.Equal("HPB300", CommonBusData.GetRebarGrade("A8", out flag));
            Assert.Equal(0, CommonBusData.GetRebarInfo("", out count, out grade));
            Assert.Equal("B20", CommonBusData.GetRebarFlag("HRB335", "20"));
            Assert.Equal("HRB335", CommonBusData.GetGradeByFlag("B"));

            Assert.Equal(new[] { 0, 1, 1, 2, 3, 4, 5, 6 }, new[] { "4C25", "6C25 4/2", "4C25/2C22", "2C25+2C22", "2C25+2C22 4/2",
                "2C25+2C22/2C20", "6C25 6(-2)/4", "2C25+4C22(-2)/4C20" }.Select(CommonBusData.GetRebarLayout));

            int first, sum;
            double area, firstMax;
            Assert.Equal(25, CommonBusData.GetRebarMaxDia("6C25 4/2", out first, out sum, out area, out firstMax));
            Assert.Equal(new object[] { 4, 6, 25.0 }, new object[] { first, sum, firstMax });
            Assert.Equal(6 * Math.PI * 25 * 25 / 4, area, 6);
            // The first row holds the two 25s and two of the 22s; the second row the other 22s.
            Assert.Equal(25, CommonBusData.GetRebarMaxDia("2C25+2C22 4/2", out first, out sum, out area, out firstMax));
            Assert.Equal(new object[] { 4, 6, 25.0 }, new object[] { first, sum, firstMax });
            Assert.Equal(22, CommonBusData.GetRebarMaxDia("2C20/2C22", out first, out sum, out area, out firstMax));
            Assert.Equal(20, firstMax);
            Assert.Equal(3, CommonBusData.GetRebarCount("2C25+1C22"));
        }

        [Fact]
        public void AnchorageFollowsGradeSeismicClassConcreteAndCorrections()
        {
            var rebar = new RebarData { RebarGrade = "HRB400", Kzdj = 3, ConcreteGrade = "C30", MaxRebarDia = 25 };
            Assert.Equal(37 * 25, CommonBusData.GetRebarLae(rebar, false));
            rebar.Kzdj = 2;
            Assert.Equal(40 * 25, CommonBusData.GetRebarLae(rebar, false));
            // Above 25 mm the length grows by a tenth; epoxy-coated bars by a quarter.
            rebar.UpMaxRebarDia = 28;
            Assert.Equal(Math.Round(40 * 28 * 1.1), CommonBusData.GetRebarLae(rebar, true));
            rebar.RebarMaterial = "环氧树脂涂层钢筋";
            Assert.Equal(Math.Round(40 * 25 * 1.25), CommonBusData.GetRebarLae(rebar, false));
            // No C20 row for HRB400: the nearest concrete grade, C25, is used.
            rebar = new RebarData { RebarGrade = "HRB400", Kzdj = 4, ConcreteGrade = "C20", MaxRebarDia = 20 };
            Assert.Equal(40 * 20, CommonBusData.GetRebarLae(rebar, false));

            Assert.Equal(1200, CommonBusData.GetRebarBindLen("25％", 1000));
            Assert.Equal(1400, CommonBusData.GetRebarBindLen("50％", 1000));
            Assert.Equal(1600, CommonBusData.GetRebarBindLen("100％", 1000));
        }

        [Fact]
        public void JointsCountStockLengthsAndLapOnlyWhenBound()
        {
            // 9 m stock bars (a setting, kept once read), bars over 28 mm use sleeves, smaller ones are lapped.
            ProjectDeal.ClearData();
            ProjectDeal.AddSysParameter("BFixedLen", "定长尺寸", "9");
            var rebar = new RebarData { BelongType = ZENTANOR.DotNetDll.MemberType.Beam, RebarGrade = "HRB400", Kzdj = 3, ConcreteGrade = "C30", RebarDia = 25, PerLength = 20000 };
            int count;
            Assert.Equal(2590, CommonBusData.GetTieinLength(rebar, 0, out count));
            Assert.Equal(2, count);
            rebar = new RebarData { BelongType = ZENTANOR.DotNetDll.MemberType.Beam, RebarGrade = "HRB400", Kzdj = 3, ConcreteGrade = "C30", RebarDia = 32, PerLength = 20000 };
            Assert.Equal(0, CommonBusData.GetTieinLength(rebar, 0, out count));
            Assert.Equal(2, count);
            rebar.PerLength = 9000;
            CommonBusData.GetTieinLength(rebar, 0, out count);
            Assert.Equal(0, count);
        }

        [Fact]
        public void WeightsBendsAndHoopsFollowTheTables()
        {
            Assert.Equal(2.47 * 6, CommonBusData.GetRebarWeight(20, 6000), 9);
            // Diameters outside the table use 0.00617 d².
            Assert.Equal(0.00617 * 30 * 30 * 2, CommonBusData.GetRebarWeight(30, 2000), 9);

            Assert.Equal(4, CommonBusData.GetBendRadius(new RebarData { RebarGrade = "HRB400", RebarDia = 28 }));
            Assert.Equal(8, CommonBusData.GetBendRadius(new RebarData { RebarGrade = "HRB500", RebarDia = 28 }));
            Assert.Equal(2.931, CommonBusData.GetBendSubtractLen(90, 4));
            Assert.Equal(2.288, CommonBusData.GetBendSubtractLen(90, CommonBusData.GetBendRadius(new RebarData { RebarGrade = "HPB300" })));
            Assert.Equal(4.576, CommonBusData.GetBendSubtractLen(180, 2));

            var hoop = new RebarData { RebarDia = 8, HoopLimbCount = 2, HorizontalLength = 200, LeftVertical = 500 };
            Assert.Equal(2 * 700 + 2 * (1.9 * 8 + 80), CommonBusData.GetHoopRebarLength(hoop), 9);
            Assert.Equal(4, CommonBusData.GetHoopRebarNn(4, 6, 5));
            Assert.Equal(4, CommonBusData.GetHoopRebarK(8, 4));
        }
    }
}
