/*
 * Holds a board's id, name and thickness, where an unset or zero thickness reads back as 10
 * instead.
 */
namespace ZENTANOR.T3ptToRevit
{
    public class BoardThick
    {
        private double thick;
        public int Id { get; set; }
        public string Name { get; set; }
        public double Thick 
        {
            get
            {
                if (thick.Equals(0)) return 10;
                return thick; 
            }
            set { thick = value; }
        }
    }
}
