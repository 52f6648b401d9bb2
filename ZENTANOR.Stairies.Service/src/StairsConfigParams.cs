/*
 * Holds a built-in table that maps a floor height to allowed tread choices, and looks up the row
 * for a given elevation. The rows are text entries, parsed once on first use and cached in a
 * sorted list. Each row has a height key, then groups split by '|'. In each group the first number
 * is a step count and the rest are the widths allowed for it. When the elevation is lower than
 * every key, the lookup builds a generic list of choices instead of reading the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Service
{
    public class StairsConfigParams
    {
        /// <summary>
        /// Always returns true. intFloorHeight gets the chosen key, or the elevation cut to an
        /// integer in the fallback case.
        /// </summary>
        public static Boolean GetFloorTreadConfigs(double dElevation, out int intFloorHeight, out StepWidthConfigItem[] stepConfigs)
        {
            intFloorHeight = 0;
            stepConfigs = null;
            SortedList<int, StepWidthConfigItem[]> configs = FloorTreadConfigs;
            List<KeyValuePair<int, StepWidthConfigItem[]>> configsList = configs.ToList();
            int intConfigIndex = -1;
            // The list is ascending by key, so the last key not above the elevation wins. For
            // example, 3050 selects the 3000 row with its six groups.
            for (int i = 0; i < configsList.Count; i++)
            {
                KeyValuePair<int, StepWidthConfigItem[]> item = configsList[i];
                if (item.Key <= dElevation)
                {
                    intConfigIndex = i;
                }
            }

            if (intConfigIndex > -1)
            {
                intFloorHeight = configsList[intConfigIndex].Key;
                stepConfigs = configsList[intConfigIndex].Value;
                return true;
            }
            // 当前层高小于最小配置层高时
            intFloorHeight = (int)dElevation;
            // Fallback example: an elevation of 2000 gives intM 18, so step counts 3 to 18 each
            // get the same twelve widths from 220 to 330.
            int intM = (dElevation < 2600) ? 18 : (int)((dElevation / 2600) * 16);
            List<StepWidthConfigItem> configitem = new List<StepWidthConfigItem>();
            for (int i = 3; i <= intM; i++)
            {
                StepWidthConfigItem item = new StepWidthConfigItem(i, new int[] { 220, 230, 240, 250, 260, 270, 280, 290, 300, 310, 320, 330 });
                configitem.Add(item);
            }
            stepConfigs = configitem.ToArray();
            return true;
        }
        /// <summary>
        /// Each row needs exactly one '=', and each group needs at least one width after its step
        /// count.
        /// </summary>
        static String[] ConfigString = 
        {
"2600=14,240,250|15,250,260,280|16,280,300|17,300,320|18,320",
"2700=15,240,250,260|16,260,280|17,300|18,300,320",
"2800=15,240,250|16,250,260,280|17,280,300|18,300|19,320",
"2900=16,240,250,260|17,260,280|18,280,300|19,300,320|20,320",
"3000=16,240,250|17,250,260|18,280|19,300,320|20,300,320|21,320",
"3100=17,240,250,260|18,260,280|19,280,300|20,300,320|21,320|22,320",
"3200=18,250,260|19,280|20,280,300|21,300,320|22,320",
"3300=18,240,250,260|19,260,280|20,280,300|21,300|22,300,320|23,320",
"3400=18,250|19,250,260|20,260,280|21,280,300|22,300,320|23,320|24,320",
"3500=19,240,250,260|20,250,260,280|21,280|22,300|23,300,320|24,320",
"3600=19,250|20,240,250,260|21,260,280|22,280,300|23,300|24,300,320|25,320",
"3900=21,240|22,260|23,260,280|24,280,300|25,300|26,300,320|27,320",
"4200=23,240,260|24,260,280|25,280|26,280,300|27,300|28,300,320|29,320|30,320",
"4500=24,240|25,240,260|26,260,280|27,280|28,280,300|29,300,320|30,300,320|31,320|32,320",
"4800=26,240,260|27,260|28,260,280|29,280|30,280,300|31,300,320|32,300,320|33,320|34,320",
"5100=27,240|28,260,280|29,260|30,260,280|31,280,300|32,300|33,300,320|34,300,320|35,320|36,320",
"5400=29,240|30,240,260|31,260,280|32,280|33,280,300|34,300|35,300,320|36,300,320|37,320|38,320",
"5700=31,240,260|32,260|33,260,280|34,280|35,280,300|36,300|37,300,320|38,300,320|39,320",
"6000=32,240|33,240,260|34,260|35,260,280|36,280|37,280,300|38,300|39,300,320|40,300,320|41,320|42,320",
        };
        private static SortedList<int, StepWidthConfigItem[]> floorTreadConfigs = null;
        /// <summary>
        /// Parsed lazily on first access. A failed parse leaves the field null, so the next access
        /// parses again.
        /// </summary>
        public static SortedList<int, StepWidthConfigItem[]> FloorTreadConfigs
        {
            get
            {
                if (floorTreadConfigs == null)
                {
                    floorTreadConfigs = GetFloorTreadConfigs();
                }
                return floorTreadConfigs;
            }
        }
        /// <summary>
        /// Any failure is caught: a bad number, a malformed row, or a repeated key rejected by
        /// SortedList.Add. The message is shown and null is returned.
        /// </summary>
        private static SortedList<int, StepWidthConfigItem[]> GetFloorTreadConfigs()
        {
            try
            {

                SortedList<int, StepWidthConfigItem[]> floorTreadConfigsList = new SortedList<int, StepWidthConfigItem[]>();
                foreach (string item in ConfigString)
                {
                    string[] itemStrings = item.Split('=');
                    if (itemStrings.Length != 2)
                    {
                        throw new ArgumentException("配置文件格式错误");
                    }
                    // The part before '=' becomes the sort key that GetFloorTreadConfigs compares
                    // with the elevation.
                    int itemRisersNums = System.Convert.ToInt32(itemStrings[0]);
                    List<StepWidthConfigItem> stepConfigs = new List<StepWidthConfigItem>();
                    string[] stepStrs = itemStrings[1].Split('|');
                    if (stepStrs.Length < 1)
                    {
                        throw new ArgumentException("配置文件格式错误");
                    }
                    foreach (var stepStr in stepStrs)
                    {
                        string[] stepStrss = stepStr.Split(',');
                        if (stepStrss.Length < 2)
                        {
                            throw new ArgumentException("配置文件格式错误");
                        }
                        int step = System.Convert.ToInt32(stepStrss[0]);
                        List<int> stepWidths = new List<int>();
                        for (int i = 1; i < stepStrss.Length; i++)
                        {
                            stepWidths.Add(System.Convert.ToInt32(stepStrss[i]));
                        }
                        StepWidthConfigItem stepConfig = new StepWidthConfigItem(step,stepWidths.ToArray());
                        stepConfigs.Add(stepConfig);
                    }
                    floorTreadConfigsList.Add(itemRisersNums, stepConfigs.ToArray());
                }
                return floorTreadConfigsList;
            }
            catch (Exception ex)
            {
                ZENTANOR.DotNetDll.MessageShowBase.Infomation(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// One step count and the tread widths allowed for it. ToString shows only the step count.
        /// </summary>
        public class StepWidthConfigItem
        {
            public StepWidthConfigItem(int intStep, int[] widths)
            {
                this.Step = intStep;
                this.Widths = widths;
            }
            public int Step { get; private set; }

            public int[] Widths { get; private set; }

            public override string ToString()
            {
                return this.Step.ToString();
            }
        }
    }



}
