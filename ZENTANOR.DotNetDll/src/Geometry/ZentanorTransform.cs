namespace ZENTANOR.DotNetDll.Geometry
{
    /// <summary>
    /// A 3D transform given by an origin and three basis vectors, read and written by index
    /// (0 = X, 1 = Y, 2 = Z). A new transform is the identity: origin (0,0,0) and the unit axes.
    /// </summary>
    public class ZentanorTransform
    {
        private readonly ZentanorXYZ[] basis = new ZentanorXYZ[]
        {
            new ZentanorXYZ(1, 0, 0),
            new ZentanorXYZ(0, 1, 0),
            new ZentanorXYZ(0, 0, 1)
        };

        public ZentanorTransform()
        {
            Origin = new ZentanorXYZ();
        }

        public ZentanorXYZ Origin { get; set; }

        public ZentanorXYZ get_Basis(int index)
        {
            return basis[index];
        }

        public void set_Basis(int index, ZentanorXYZ value)
        {
            basis[index] = value;
        }
    }
}
