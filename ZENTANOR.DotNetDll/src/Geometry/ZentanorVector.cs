using System;
using System.Windows;

namespace ZENTANOR.DotNetDll.Geometry
{
    /// <summary>
    /// Defines a 3D Vector(X, Y, Z).
    /// </summary>    
    public class ZentanorVector
    {

        /// <summary>
        /// The coordinates live in a value-type struct, so copying them between instances copies
        /// values, not a shared reference.
        /// </summary>
        internal xyz mxyz;
        public ZentanorVector()
        {
            x = 0;
            y = 0;
            z = 0;
        }
        /// <summary>
        /// Defines a 3D Vector(X, Y, 0).
        /// </summary>
        /// <param name="X">Defines X position</param>
        /// <param name="Y">Defines Y position</param>
        public ZentanorVector(double X, double Y)
        {
            x = X;
            y = Y;
            z = 0;
        }
        /// <summary>
        /// Defines a 3D Vector(Existing Point Z).
        /// </summary>
        /// <param name="pt">Defines 2D Position</param>
        /// <param name="Z">Defines Z position</param>
        public ZentanorVector(ZentanorVector pt, double Z)
        {
            // Only X and Y are taken from pt. A null pt throws NullReferenceException.
            x = pt.x;
            y = pt.y;
            z = Z;
        }
        /// <summary>
        /// Defines a 3D Vector(X, Y, Z).
        /// </summary>
        /// <param name="X">Defines X position</param>
        /// <param name="Y">Defines Y position</param>
        /// <param name="Z">Defines Z position</param>
        public ZentanorVector(double X, double Y, double Z)
        {
            x = X;
            y = Y;
            z = Z;
        }
        /// <summary>
        /// Defines a 3D Vector (Existing Point(X, Y, Z)).
        /// </summary>
        /// <param name="pt">Input 3D position.</param>
        public ZentanorVector(ZentanorVector pt)
        {
            this.x = pt.x;
            this.y = pt.y;
            this.z = pt.z;
        }

        /// <summary>
        /// Defines X value of the Position.
        /// </summary>
        public double x
        {
            get { return mxyz._x;}
            set { mxyz._x = value;}
        }
        /// <summary>
        /// Defines Y value of the Position.
        /// </summary>
        public double y
        {
            get { return mxyz._y;}
            set { mxyz._y = value;}
        }
        /// <summary>
        /// Defines Z value of the Position.
        /// </summary>
        public double z
        {
            get { return mxyz._z;}
            set { mxyz._z = value;}
        }

        /// <summary>
        /// Each call returns a new instance, so setting components or calling Cross on the result
        /// never alters later results.
        /// </summary>
        public static ZentanorVector BasisX
        {
            get { return new ZentanorVector(1.0, 0.0, 0.0);}
        }
        public static ZentanorVector BasisY
        {
          
            get { return new ZentanorVector(0.0, 1.0, 0.0);}
        }
        public static ZentanorVector BasisZ
        {
            
            get { return new ZentanorVector(0.0, 0.0, 1.0);}
        }

        /// <returns>3D ZentanorVector after addition.</returns>
        public static ZentanorVector operator +(ZentanorVector p, ZentanorVector pt)
        {
            return new ZentanorVector { x = p.x + pt.x, y = p.y + pt.y, z = p.z + pt.z };
        }
       /// <returns>3D ZentanorVector after division.</returns>
        public static ZentanorVector operator /(ZentanorVector p, double value)
        {
            // Dividing by zero follows double rules, giving infinities or NaN instead of throwing.
            return new ZentanorVector { x = p.x / value, y = p.y / value, z = p.z / value };
        }
        /// <returns>true if given 3D Vector are equal else false</returns>
        public static bool operator ==(ZentanorVector a, ZentanorVector b)
        {
            // Two nulls are reference-equal, so comparing null with null yields true.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            // The object casts force reference comparison, which keeps this operator from calling
            // itself recursively.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
            return a.Equals(b);
        }
        /// <returns>true if given 3D Vector are not equal else false</returns>
        public static bool operator !=(ZentanorVector a, ZentanorVector b)
        {
            return !(a == b);
        }
        /// <returns>3D ZentanorVector after multiplication</returns>
        public static ZentanorVector operator *(double value, ZentanorVector p)
        {
            return new ZentanorVector { x = p.x * value, y = p.y * value, z = p.z * value };
        }
        /// <returns>3D ZentanorVector after multiplication</returns>
        public static ZentanorVector operator *(ZentanorVector p, double value)
        {
            return new ZentanorVector { x = p.x * value, y = p.y * value, z = p.z * value };
        }
        /// <returns>3D ZentanorVector after Subtraction</returns>
        public static ZentanorVector operator -(ZentanorVector p, ZentanorVector pt)
        {
            return new ZentanorVector { x = p.x - pt.x, y = p.y - pt.y, z = p.z - pt.z };
        }
        /// <summary>
        /// Returns a hash key for this ZentanorVector.
        /// </summary>
        /// <returns> The hash key</returns>
        public override int GetHashCode()
        {
            // This agrees with exact Equals only. Vectors that AreEqual within a tolerance can
            // hash differently. XOR also makes permuted values collide, for example (1, 2, 3) and
            // (3, 2, 1).
            return (this.x.GetHashCode() ^ this.y.GetHashCode() ^ this.z.GetHashCode());
        }
        /// <summary>
        /// Determines whether the given object is an equal ZentanorVector.
        /// </summary>
        /// <returns>true if the object is an equal ZentanorVector else false</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;


            // A non-ZentanorVector yields null here, and Equals(ZentanorVector) returns false for
            // null.
            ZentanorVector p = obj as ZentanorVector;


            return Equals(p);

        }
        /// <summary>
        /// Determines whether the given vector has the same X, Y and Z values.
        /// </summary>
        /// <returns>true if the vectors are equal else false</returns>
        public bool Equals(ZentanorVector p)
        {
            if (p == null)
                return false;

            // This is an exact floating-point comparison. Use AreEqual for a tolerance.
            return ((this.x == p.x) &&
                    (this.y == p.y) &&
                    (this.z == p.z));
        }
        
        #region ==================== Normalize ====================
        /// <summary>
        /// Converts a vector to a unit vector.
        /// </summary>
        /// <returns>
        /// The unit vector.
        /// </returns>
        public ZentanorVector Normalize()
        {
            double unitX = 0.0;
            double unitY = 0.0;
            double unitZ = 0.0;
            // A length within 1e-8 of zero has no direction, so this returns (0, 0, 1) rather than
            // dividing by zero and producing NaN components.
            double denominator = System.Math.Sqrt(((this.x * this.x) + (this.y * this.y)) + (this.z * this.z));
            if (ZentanorGeoUtil.AreEqual(denominator, 0.0, 1.0E-08))
            {
                unitX = 0.0;
                unitY = 0.0;
                unitZ = 1.0;
            }
            else
            {
                // For (3, 4, 0) the length is 5, giving (0.6, 0.8, 0).
                unitX = this.x / denominator;
                unitY = this.y / denominator;
                unitZ = this.z / denominator;
                // Components within 1e-8 of 0 or +1 are snapped to exactly 0 or 1, so a normalized
                // axis compares exactly equal to BasisX, BasisY or BasisZ.
                if (ZentanorGeoUtil.AreEqual(unitX, 0.0, 1.0E-08))
                {
                    unitX = 0.0;
                }
                if (ZentanorGeoUtil.AreEqual(unitX, 1.0, 1.0E-08))
                {
                    unitX = 1.0;
                }
                if (ZentanorGeoUtil.AreEqual(unitY, 0.0, 1.0E-08))
                {
                    unitY = 0.0;
                }
                if (ZentanorGeoUtil.AreEqual(unitY, 1.0, 1.0E-08))
                {
                    unitY = 1.0;
                }
                if (ZentanorGeoUtil.AreEqual(unitZ, 0.0, 1.0E-08))
                {
                    unitZ = 0.0;
                }
                if (ZentanorGeoUtil.AreEqual(unitZ, 1.0, 1.0E-08))
                {
                    unitZ = 1.0;
                }
            }
            return new ZentanorVector(unitX, unitY, unitZ);
        }
        #endregion ==================== Normalize ====================

        #region ==================== Cross ====================
        /// <summary>
        /// Converts this vector and the vector passed in into a cross product.
        /// </summary>
        /// <param name="other">The other vector.</param>
        public void Cross(ZentanorVector other)
        {
            // Each new component reads the old values of the others, so they are held in locals
            // and assigned only after all three are computed. For example, BasisX crossed with
            // BasisY gives z = 1*1 - 0*0 = 1.
            double x = (this.y * other.z) - (other.y * this.z);
            double y = (this.z * other.x) - (other.z * this.x);
            double z = (this.x * other.y) - (other.x * this.y);

            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Takes two 3D vectors and returns a new cross product vector.
        /// </summary>
        /// <param name="v1">The vector 1.</param>
        /// <param name="v2">The vector 2.</param>
        /// <returns>The cross product of these two vectors.</returns>
        public static ZentanorVector CrossProduct(ZentanorVector v1, ZentanorVector v2)
        {
            // The copy keeps v1 unchanged, because Cross overwrites the instance it is called on.
            ZentanorVector result = new ZentanorVector(v1);
            result.Cross(v2);
            return result;
        }
        #endregion ==================== Cross ====================

        /// <summary>
        /// Each axis is compared separately against Equality, so this is a box test, not a distance
        /// test.
        /// </summary>
        public bool AreEqual(ZentanorVector pt, double Equality)
        {
            if (pt == null)
                return false;
            return ZentanorGeoUtil.AreEqual(this.x, pt.x, Equality) && ZentanorGeoUtil.AreEqual(this.y, pt.y, Equality) && ZentanorGeoUtil.AreEqual(this.z, pt.z, Equality);

        }

        /// <summary>
        /// Z is ignored. From (0, 0, 5) to (3, 4, -2) the result is 5, while Distance3D gives
        /// sqrt(74).
        /// </summary>
        public virtual double Distance2D(ZentanorVector pt)
        {
            return System.Math.Sqrt(((this.x - pt.x) * (this.x - pt.x)) + ((this.y - pt.y) * (this.y - pt.y)));
        }
        public static double Distance2D(ZentanorVector fromThis, ZentanorVector toThis)
        {

            return System.Math.Sqrt(((fromThis.x - toThis.x) * (fromThis.x - toThis.x)) + ((fromThis.y - toThis.y) * (fromThis.y - toThis.y)));
        }

        public virtual double Distance3D(ZentanorVector other)
        {
            return System.Math.Sqrt(this.DistanceSquared(other));
        }
        public static double Distance3D(ZentanorVector fromThis, ZentanorVector toThis)
        {
            return System.Math.Sqrt(ZentanorVector.DistanceSquared(fromThis, toThis));
        }

        /// <summary>
        /// The difference is squared, so the argument order does not matter. Comparing squared
        /// distances avoids the square root.
        /// </summary>
        public virtual double DistanceSquared(ZentanorVector other)
        {
            double dx = other.x - this.x;
            double dy = other.y - this.y;
            double dz = other.z - this.z;
            return ((dx * dx) + (dy * dy) + (dz * dz));
        }
        public static double DistanceSquared(ZentanorVector fromThis, ZentanorVector toThis)
        {
            double dx = toThis.x - fromThis.x;
            double dy = toThis.y - fromThis.y;
            double dz = toThis.z - fromThis.z;
            return ((dx * dx) + (dy * dy) + (dz * dz));
        }
      

        public ZentanorVector Round()
        {
            return new ZentanorVector(DoubleExt.Round(this.x), DoubleExt.Round(this.y), DoubleExt.Round(this.z));
        }

        /// <summary>
        /// Returns a new vector and leaves this one unchanged.
        /// </summary>
        public ZentanorVector NewZ(double dZ)
        {
            return new ZentanorVector(this.x, this.y, dZ); 
        }

        internal struct xyz
        {
            internal double _x;
            internal double _y;
            internal double _z;
        }
    }
}
