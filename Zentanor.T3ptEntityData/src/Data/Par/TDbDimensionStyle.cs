/*
 * Holds a dimension style's name; Initialize, run by the constructor, sets it to an empty string
 * so a new object has no null name.
 */
using System;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Data.Par;

namespace Zentanor.T3ptEntityData.Data.Par
{
    public class TDbDimensionStyle
    {
        public TDbDimensionStyle()
        {
            Initialize();
        }

        public void Initialize()
        {
            mDimensionStyleName = "";
        }
        public String mDimensionStyleName { get; set; }
    }
}
