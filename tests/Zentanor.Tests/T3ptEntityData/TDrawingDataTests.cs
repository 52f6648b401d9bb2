using Xunit;
using Zentanor.T3ptEntityData;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;
using Zentanor.T3ptEntityData.Data.Figure.Text;

namespace Zentanor.Tests.T3ptEntityData
{
    public class TDrawingDataTests
    {
        [Fact]
        public void ALineAddedAgainUnderItsIdReplacesTheOldOneWhileATextKeepsTheFirst()
        {
            var drawing = new TDrawingData();
            var line1 = new TDbLine();
            var line2 = new TDbLine();
            var text1 = new TDbText();
            var text2 = new TDbText();
            drawing.AddLine(7, line1);
            drawing.AddLine(7, line2);
            drawing.AddText(7, text1);
            drawing.AddText(7, text2);
            Assert.Same(line2, drawing.TLineMap[7]);
            Assert.Same(text1, drawing.TTextMap[7]);
        }
    }
}
