/*
 * Holds up to three label row texts of a wall label and its leader line.
 */
using ZENTANOR.TsptEntityData.DatabaseServices;

namespace ZENTANOR.TsptToRevit.Wall
{
    public class QLabelText
    {
        public TddText QRowText1 { get; set; }
        public TddText QRowText2 { get; set; }
        public TddText QRowText3 { get; set; }
        public TddLine LeadLine { get; set; }
    }
}
