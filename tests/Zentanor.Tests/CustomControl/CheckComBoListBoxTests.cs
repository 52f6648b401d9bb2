using CustomControl;
using Xunit;

namespace Zentanor.Tests.CustomControl
{
    public class CheckComBoListBoxTests
    {
        [Fact]
        public void TickingAndUntickingKeepsTheShownListInStep()
        {
            var box = new CheckComBoListBox();
            box.AddRange(new object[] { "A", "B", "C" });
            box.SetItemChecked(0, true);
            box.SetItemChecked(1, true);
            box.SetItemChecked(2, true);
            Assert.Equal("A,B,C", box.Text);
            box.SetItemChecked(1, false);
            Assert.Equal("A,C", box.Text);
            box.SetItemChecked(0, false);
            Assert.Equal("C", box.Text);
        }
    }
}
