/*
 * Mutable three-component vector that also carries a bulge value.
 */
namespace Zentanor.T3ptEntityData.Ge
{
    public class TDbVector3
    {
        public TDbVector3()
        {
        }

        /// <summary>
        /// The bulge defaults to 0, so a call with three arguments builds a plain vector.
        /// </summary>
        public TDbVector3(double x, double y, double z, double dbuggle = 0d)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
            this.dBuggle = dbuggle;
        }

        /// <summary>
        /// Zeroes all four values, bulge included, giving the same state as the parameterless
        /// constructor.
        /// </summary>
        public void Initialize()
        {
            this.X = 0d;
            this.Y = 0d;
            this.Z = 0d;
            this.dBuggle = 0d;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double dBuggle { get; set; }
    }
}
