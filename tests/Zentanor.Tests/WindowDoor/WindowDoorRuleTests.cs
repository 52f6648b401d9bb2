using System.Collections.Generic;
using System.Linq;
using ZENTANOR.WindowDoor.Forms;
using ZENTANOR.WindowDoor.Statistic.MCS;
using Xunit;

namespace Zentanor.Tests.WindowDoor
{
    public class WindowDoorRuleTests
    {
        [Fact]
        public void PreviewNamesSortByTheNumberAfterTheirPrefix()
        {
            var names = new List<string> { "PkdoorS_10", "PkdoorS_2", "PkdoorS_1" };
            names.Sort(new HostNameComparer("PkdoorS_"));
            Assert.Equal(new[] { "PkdoorS_1", "PkdoorS_2", "PkdoorS_10" }, names);

            // A name without a number after the prefix falls back to text order.
            var symbols = new List<string> { "单扇平开门90D", "单扇平开门45" };
            symbols.Sort(new HostNameComparer("单扇平开门"));
            Assert.Equal(new[] { "单扇平开门45", "单扇平开门90D" }, symbols);
        }

        [Fact]
        public void ScheduleTakesTheFirstFreeNameFromTwoOn()
        {
            List<string> taken = WDSCommonData.G_ScheduleNames;
            try
            {
                taken.Clear();
                taken.Add("门窗表2");
                Assert.Equal("门窗表", new MCSchema(new List<WDSField>(), new List<LevelField>()).ScheduleName);
                taken.Add("门窗表");
                taken.Add("门窗表3");
                Assert.Equal("门窗表4", new MCSchema(new List<WDSField>(), new List<LevelField>()).ScheduleName);
            }
            finally
            {
                taken.Clear();
            }
        }

        [Fact]
        public void MergedLevelsHoldEverySelectedLevel()
        {
            var levels = new LevelsScheduleField("门窗数量", -1);
            LevelField[] fields = { new LevelField("1F", -1, 1, "0", 0), new LevelField("2F", -1, 2, "3000", 3000), new LevelField("3F", -1, 3, "6000", 6000) };
            levels.LevelFieldListSelected.AddRange(fields);

            LevelField merged = levels.MergeLevelField(fields.ToList());

            // The merged field takes the place of all three in the selected list.
            Assert.Equal(fields, merged.SubFields);
            Assert.Equal(new[] { merged }, levels.LevelFieldListSelected);
            // Spread again, it gives all three back.
            Assert.Equal(fields, levels.SpreadLevelField(merged));
            Assert.Empty(levels.LevelFieldListSelected);
        }
    }
}
