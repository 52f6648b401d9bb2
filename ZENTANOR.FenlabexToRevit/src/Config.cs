/*
 * Lazily builds a table that maps each ShowName value to the full name of a view type, and
 * GetFullName looks a value up in it, using the ShowAll entry when the value has no entry.
 */
using System.Collections.Generic;

namespace ZENTANOR.FenlabexToRevit
{
    public class Config
    {
        private static Dictionary<ShowName, string> m_configDictionary;
        public static Dictionary<ShowName, string> ConfigDictionary
        {
            get
            {
                // The table is created on first access and the same instance is returned
                // afterwards.
                return m_configDictionary ?? (m_configDictionary = new Dictionary<ShowName, string>
                {
                    {ShowName.ShowAll,"ZENTANOR.FenlabexToRevit.UcShowAll"},
                    {ShowName.ShowColumns,"ZENTANOR.FenlabexToRevit.Column.UcColumnInfo"},
                    {ShowName.ShowColumnOfRebar,"ZENTANOR.FenlabexToRevit.Column.UcColumnOfRebarInfo"},
                    {ShowName.ShowBeams,"ZENTANOR.FenlabexToRevit.Beam.UcBeamInfo"},
                    {ShowName.ShowGeneralBeams,"ZENTANOR.FenlabexToRevit.Beam.UcBeamGeneralInfo"},
                    {ShowName.ShowBeamOfRebar,"ZENTANOR.FenlabexToRevit.Beam.UcBeamOfRebarInfo"},
                    {ShowName.ShowGeneralSlabs,"ZENTANOR.FenlabexToRevit.Slab.UcSlabGeneralInfo"},
                    {ShowName.ShowSlabs,"ZENTANOR.FenlabexToRevit.Slab.UcSlabInfo"},
                    {ShowName.ShowSlabOfRebar,"ZENTANOR.FenlabexToRevit.Slab.UcSlabOfRebarInfo"}
                });
            }
        }

        public static string GetFullName(ShowName show)
        {
            string value;
            var b = ConfigDictionary.TryGetValue(show, out value);
            if (!b)
            {
                // A ShowName with no entry falls back to the ShowAll name instead of throwing.
                value =ConfigDictionary[ShowName.ShowAll];
            }
            return value;
        }
    }
}
