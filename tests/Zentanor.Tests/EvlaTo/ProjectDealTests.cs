using System.Data;
using System.IO;
using ZENTANOR.DotNetDll;
using ZENTANOR.EvlaTo;
using Xunit;

namespace Zentanor.Tests.EvlaTo
{
    [Collection("ProjectDeal")]
    public class ProjectDealTests
    {
        [Fact]
        public void SpliceTypeFollowsTheMembersSettingAboveTheLapDiameter()
        {
            ProjectDeal.ClearData();
            ProjectDeal.AddSysParameter("BBindDia", "绑扎搭接直径小于", "22");
            ProjectDeal.AddSysParameter("BLinkType", "接头类型", "电渣压力焊");
            try
            {
                var bar = new RebarData { BelongType = MemberType.Beam, RebarDia = 25 };
                Assert.Equal("电渣压力焊", bar.LinkType);
                bar.RebarDia = 22;
                Assert.Equal("绑扎搭接", bar.LinkType);
                // Columns keep their own defaults: sleeves above 28 mm.
                var column = new RebarData { BelongType = MemberType.Column, RebarDia = 32 };
                Assert.Equal("套筒连接", column.LinkType);
                column.RebarDia = 28;
                Assert.Equal("绑扎搭接", column.LinkType);
            }
            finally
            {
                // The getters keep the last value read, so the defaults are read back in.
                ProjectDeal.AddSysParameter("BBindDia", "绑扎搭接直径小于", "28");
                ProjectDeal.AddSysParameter("BLinkType", "接头类型", "套筒连接");
                Assert.Equal(28, ProjectDeal.BBindDia);
                Assert.Equal("套筒连接", ProjectDeal.BLinkType);
                ProjectDeal.ClearData();
            }
        }

        [Fact]
        public void ProjectFileKeepsTablesNamesAndScale()
        {
            string file = Path.Combine(Path.GetTempPath(), "Tower.zpj");
            ProjectDeal.ClearData();
            ProjectDeal.DtColumnProject = ProjTableDef.MakeColumnProjectTb();
            DataRow row = ProjectDeal.DtColumnProject.NewRow();
            row["SerialNo"] = "KZ1";
            row["TotalWeight"] = 46.2;
            ProjectDeal.DtColumnProject.Rows.Add(row);
            ProjectDeal.DtSlabProject = ProjTableDef.MakeSlabProjectTb();
            ProjectDeal.ColumnFile = "column.dwg";
            ProjectDeal.BeamScale = 50;
            ProjectDeal.BlnDtChange = true;
            ProjectDeal.SaveProjData(file);

            ProjectDeal.ClearData();
            ProjectDeal.BeamScale = 100;
            ProjectDeal.GetProjData(file);
            File.Delete(file);

            Assert.Equal("Tower", ProjectDeal.ProjectName);
            Assert.Equal("column.dwg", ProjectDeal.ColumnFile);
            Assert.Equal(2.0, ProjectDeal.BeamScale);
            Assert.Equal("KZ1", ProjectDeal.DtColumnProject.Rows[0]["SerialNo"]);
            Assert.Equal("SlabProject", ProjectDeal.DtSlabProject.TableName);
            Assert.Null(ProjectDeal.DtBeamProject);
            ProjectDeal.ClearData();
            ProjectDeal.BeamScale = 100;
        }

        [Fact]
        public void AChangedProjectThatCouldNotBeWrittenIsWrittenByTheNextSave()
        {
            string file = Path.Combine(Path.GetTempPath(), "Podium.zpj");
            File.Delete(file);
            ProjectDeal.ClearData();
            ProjectDeal.ColumnFile = "column.dwg";
            ProjectDeal.BlnDtChange = true;
            // A folder that is not there: the first save fails, the user saves again elsewhere.
            Assert.ThrowsAny<IOException>(() => ProjectDeal.SaveProjData(Path.Combine(Path.GetTempPath(), "NoSuchFolder", "Podium.zpj")));
            ProjectDeal.SaveProjData(file);

            ProjectDeal.ClearData();
            Assert.True(File.Exists(file));
            ProjectDeal.GetProjData(file);
            File.Delete(file);
            Assert.Equal("column.dwg", ProjectDeal.ColumnFile);
            ProjectDeal.ClearData();
        }
    }
}
