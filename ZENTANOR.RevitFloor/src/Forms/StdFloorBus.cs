/*
 * Defines a memberless class whose parameterless constructor performs no work.
 */
using ZENTANOR.RevitFloor.Forms;

namespace ZENTANOR.RevitFloor.Forms
{
    public class StdFloorBus
    {
        public StdFloorBus()
        {

        }
    }
}
