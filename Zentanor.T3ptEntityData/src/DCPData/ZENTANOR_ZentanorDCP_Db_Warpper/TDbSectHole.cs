/*
 * Data holders for a section hole, one member's mesh and a 4x4 matrix. Each constructor allocates
 * every collection and nested object, so callers can fill them without null checks. A mesh record
 * keeps its member, floor, tower and group ids beside a transform matrix and four keyed
 * dictionaries; by the field comments, edge lists hold vertex keys and face lists hold normal
 * keys.
 */
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    public class TDbSectHole
    {
        public long mType;
        public string mName;
        public double mB;
        public double mH;
        public List<TDbPoint> mPts ;

        /// <summary>
        /// Initial sets the name to empty and creates an empty point list; mType, mB and mH stay at
        /// 0.
        /// </summary>
        public TDbSectHole(){Initial();}

        void Initial()
        {
            this.mName = "";
            this.mPts = new List<TDbPoint>();
        }
    }

    public class TDbDcpPMesh
    {
        public int mMembId;
        public int mXDataId;
        public int mIdFloor;
        public int mIdTower;
        public int mIdGroup;
        /// <summary>
        /// Starts as the identity matrix, from the TDbOcGeMatrix4 constructor.
        /// </summary>
        public TDbOcGeMatrix4 mmatTrans;

        /// <summary>
        /// 顶点信息  point3d index
        /// </summary>
        public Dictionary<long, TDbPoint> m_arVertex3f;
        /// <summary>
        /// 法线信息
        /// </summary>
        public Dictionary<long, TDbVector3> m_arNormal3f;

        /// <summary>
        /// 边的信息 vertex index
        /// </summary>
        public Dictionary<long, List<long>> m_arEdgeLines;  //边的信息
        /// <summary>
        /// 面的信息 normal index
        /// </summary>
        public Dictionary<long, List<long>> m_arFace;  //面的信息

        public TDbDcpPMesh()
        {
            m_arVertex3f = new Dictionary<long, TDbPoint>();
            m_arNormal3f = new Dictionary<long, TDbVector3>();

            m_arEdgeLines = new Dictionary<long, List<long>>();
            m_arFace = new Dictionary<long, List<long>>();


            mmatTrans = new TDbOcGeMatrix4();
        }
    }
    public class TDbOcGeMatrix4
    {
        public double M00;
        public double M01;
        public double M02;
        public double M03;
        public double M10;
        public double M11;
        public double M12;
        public double M13;
        public double M20;
        public double M21;
        public double M22;
        public double M23;
        public double M30;
        public double M31;
        public double M32;
        public double M33;

        /// <summary>
        /// The m and _m arrays start zero-filled, and no code here copies the named M fields into
        /// them, so they do not share the identity values those fields get.
        /// </summary>
        public double[,] m = new double[4, 4];
        public double[] _m = new double[16];

        public TDbOcGeMatrix4()
        {
            // Only the four diagonal entries are set to 1; every other named entry keeps its
            // default of 0, giving the identity matrix.
            this.M00 = 1d;
            this.M11 = 1d;
            this.M22 = 1d;
            this.M33 = 1d;
        }

    }

}
