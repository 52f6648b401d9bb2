using Xunit;
using ZENTANOR.TsptToRevit;
using ZENTANOR.TsptToRevit.Beam.BeamNoEdit;

namespace Zentanor.Tests.TsptToRevit
{
    /// <summary>The rules the drawing commands rest on.</summary>
    public class TsptRuleTests
    {
        [Fact]
        public void ABeamNumberIsRenumberedOnlyWhenItIsTheOldNumberOrItsJoinedForm()
        {
            Assert.Equal("KL1", BeamNoArrange.Renumber("KL3", "KL3", "KL1"));
            Assert.Equal("KL1&5", BeamNoArrange.Renumber("KL3&5", "KL3", "KL1"));
            // KL31 is another beam, not KL3 followed by more text.
            Assert.Equal("KL31", BeamNoArrange.Renumber("KL31", "KL3", "KL1"));
        }

        [Fact]
        public void TheFloorOfADrawingIsTheFirstNumberInItsNameAndNoneSkipsIt()
        {
            Assert.Equal(3, TsptBaseDeal.GetFloorNumber(@"C:\drawings\3F梁.dwg"));
            Assert.Equal(12, TsptBaseDeal.GetFloorNumber("第12层-2.dwg"));
            Assert.Equal(0, TsptBaseDeal.GetFloorNumber("柱施工图.dwg"));
        }
    }
}
