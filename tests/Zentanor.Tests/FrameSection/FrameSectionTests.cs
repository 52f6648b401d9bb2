using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.FrameSection;

namespace Zentanor.Tests.FrameSection
{
    /// <summary>
    /// The section library as the beam and column commands use it: a section and its sizes give
    /// a family type loaded from the family folder (ZentanorFamily beside DLL/), named after the
    /// sizes or the standard steel model.
    /// </summary>
    public class FrameSectionTests
    {
        private static Document NewDocument(string name)
        {
            return new UIApplication(new Autodesk.Revit.ApplicationServices.Application()).OpenAndActivateDocument(name).Document;
        }

        [Fact]
        public void ConcreteBeamTypeIsNamedAfterItsSizes()
        {
            Document doc = NewDocument("Beam.rvt");

            FamilySymbol symbol = doc.GetBeamType(SectionEnum.SectRect, new List<double> { 300, 600 });

            Assert.Equal("300x600 mm", symbol.Name);
            Assert.Equal("矩形梁_ZENTANOR", symbol.Family.Name);
            // The same sizes find the same type again.
            Assert.Same(symbol, doc.GetBeamType(SectionEnum.SectRect, new List<double> { 300, 600 }));
        }

        [Fact]
        public void PolygonColumnIsAHexagonOnlyForSixSides()
        {
            Document doc = NewDocument("Polygon.rvt");

            Assert.Equal("六边形柱", doc.GetColumnType(SectionEnum.SectPolygon, new List<double> { 600, 6 }).Family.Name);
            FamilySymbol other = doc.GetColumnType(SectionEnum.SectPolygon, new List<double> { 600, 5 });
            Assert.Equal("八边形柱", other.Family.Name);
            Assert.Equal("600 mm", other.Name);
        }

        [Fact]
        public void SteelColumnTypeTakesItsSizesFromTheCatalogue()
        {
            // The catalogue and the families shipped with the library, in the install's family folder.
            Document doc = NewDocument("Steel.rvt");

            Assert.Equal(new[] { "HN100X50", "HN125X60" }, StandardSteelHelper.GetModelNames("热轧窄翼缘H型钢"));
            Assert.Equal(2, StandardSteelHelper.GetModelTable("热轧窄翼缘H型钢").Rows.Count);
            Dictionary<string, object> sizes = StandardSteelHelper.GetModelParameter("热轧窄翼缘H型钢", "HN125X60");
            Assert.Equal("125", sizes["h"]);
            Assert.Equal("60", sizes["b"]);

            FamilySymbol symbol = doc.GetColumnType(SectionEnum.HotRolledHNSteel, "HN125X60");
            Assert.Equal("HN125X60", symbol.Name);
            Assert.Equal("热轧窄翼缘H型钢柱", symbol.Family.Name);
            Assert.Equal(125 / 304.8, symbol.get_Parameter("h").AsDouble(), 6);
        }

        [Fact]
        public void StandardSteelTableShowsTheSizesOfItsModelInTheCatalogue()
        {
            foreach (SectionEnum section in new[] { SectionEnum.HotRolledLGSteel, SectionEnum.LwYappCSteel })
            {
                // The first row names the model, the others give its sizes, as the beam form lists them.
                DataTable table = section.GetSectionTable();
                Dictionary<string, object> sizes = StandardSteelHelper.GetModelParameter(section.EnumToName(), table.Rows[0]["DefaultValue"].ToString());
                for (int i = 1; i < table.Rows.Count; i++)
                {
                    string name = table.Rows[i]["ParamName"].ToString().Replace("(mm)", "");
                    Assert.Equal(section + " " + name + " " + sizes[name], section + " " + name + " " + table.Rows[i]["DefaultValue"]);
                }
            }
        }

        [Fact]
        public void UnknownSectionNameIsNoSectionType()
        {
            Assert.Equal(SectionEnum.HJGSteel, "焊接工字钢".ToEnum());
            Assert.False(Enum.IsDefined(typeof(SectionEnum), "焊接工字刚".ToEnum()));
            Assert.False(Enum.IsDefined(typeof(SectionEnum), "".ToEnum()));
        }
    }
}
