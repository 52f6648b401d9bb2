using System.Linq;
using Autodesk.Revit.DB;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
namespace Zentanor.Tests.TsptToRevit
{
    public class Scratch
    {
        [Fact]
        public void Up()
        {
            TsptScene scene = new TsptScene("Scratch.rvt");
            string f = TsptScene.AddFamilyFile(@"结构施工图/梁标注/梁集中标注.rfa");
            FamilyInstance beam = BeamCommandTests.AddBeam(scene, 0, 6000, 0, "KL", "1");
            var t = new Transaction(scene.Doc, "x"); t.Start();
            string path = System.IO.Path.Combine(ZENTANOR.DotNetDll.AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\梁标注\梁集中标注.rfa");
            var fam = scene.Doc.LoadFamilyExt(path, (BuiltInCategory)(-2005015));
            Assert.True(fam != null, f + " | " + path + " | " + string.Join(",", scene.Doc.FilterElements<Family>().Select(x => x.Name)));
            t.Commit();
        }
    }
}
