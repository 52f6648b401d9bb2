/*
 * Holds a line style name, which the constructor sets to an empty string through Initialize.
 */
namespace Zentanor.T3ptEntityData.Data.Par
{
    public class TDbFigureLineStyle
    {
        public TDbFigureLineStyle()
        {
            Initialize();
        }

        public void Initialize()
        {
            mLineStyleName = "";
        }

        public string mLineStyleName { get; set; }

    }


}
