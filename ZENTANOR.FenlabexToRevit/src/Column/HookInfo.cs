/*
 * Turns one column's hoop rebar data into hoop segments, each with a spacing, zone length, start
 * offset and count, all passed through ConvertToAPI. A column with no upper dense-zone count gets
 * a single segment. Otherwise it gets three stacked segments: dense bottom, normal middle and
 * dense top, where each offset adds up the lengths below it.
 */
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.FenlabexToRevit.Column
{
    public class HookInfo
    {
        public double Space { get; set; }
        public double Lenght { get; set; }
        public double Offset { get; set; }
        public int Count { get; set; }
        /// <summary>
        /// Filled only by the RebarData constructor; the empty constructor and the child segments
        /// leave it null.
        /// </summary>
        public List<HookInfo> HookInfoList { get; set; }

        public HookInfo()
        {
        }

        public HookInfo(RebarData rebarData)
        {
            HookInfoList = new List<HookInfo>();
            // Only the upper dense count decides the layout, so a nonzero lower count on its own
            // still gives one segment.
            if (rebarData.HoopRebarCountJmUp == 0)
            {
                HookInfoList.Add(new HookInfo
                {
                    Space = rebarData.HoopRebarSpace.ConvertToAPI(),
                    Lenght = rebarData.HoopRebarArea.ConvertToAPI(),
                    Offset = 50d.ConvertToAPI(),
                    Count = rebarData.HoopRebarCount
                });
            }
            else
            {
                HookInfoList.Add(new HookInfo
                {
                    Space = rebarData.HoopRebarSpaceJm.ConvertToAPI(),
                    Lenght = rebarData.HoopRebarAreaJmDown.ConvertToAPI(),
                    Offset = 50d.ConvertToAPI(),
                    Count = rebarData.HoopRebarCountJmDown
                });
                HookInfoList.Add(new HookInfo
                {
                    Space = rebarData.HoopRebarSpace.ConvertToAPI(),
                    Lenght = rebarData.HoopRebarArea.ConvertToAPI(),
                    Offset = (50d + rebarData.HoopRebarAreaJmDown).ConvertToAPI(),
                    Count = rebarData.HoopRebarCount
                });
                // Example: with a lower dense length of 500 and a middle length of 2000, the three
                // offsets are 50, 550 and 2550 before conversion.
                HookInfoList.Add(new HookInfo
                {
                    Space = rebarData.HoopRebarSpaceJm.ConvertToAPI(),
                    Lenght = rebarData.HoopRebarAreaJmUp.ConvertToAPI(),
                    Offset = (50d + rebarData.HoopRebarAreaJmDown + rebarData.HoopRebarArea).ConvertToAPI(),
                    Count = rebarData.HoopRebarCountJmUp
                });
            }
        }
    }
}
