/*
 * Reads model entities from the database one handle at a time and returns them as managed record
 * objects. Every getter follows the same steps: it constructs an empty record of the target type,
 * passes the handle and that record to the static OFCEP.Database method of the same name, and
 * returns the record. Nothing is cached, so two calls with one handle yield two distinct objects,
 * and no getter checks the handle. The entities cover beams and members, the P-family members with
 * their edges, holes and mesh, loads and load cases, reinforcement records, and axes and axis
 * groups.
 */
using Zentanor.T3ptEntityData.DCPData;
using Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;
using Zentanor.T3ptEntityData.Db.Axis;

namespace ZENTANOR.T3ptInterfaceWrap
{
    public class RClrZENTANOR_ZentanorDCP_Db
    {
        /// <summary>
        /// Beam and member reads go to ClrZENTANOR_ZentanorDCP_Db. The P-prefixed entities below go
        /// to ClrZENTANOR_ZentanorDCP_Db_Warpper. Keep that split when adding getters.
        /// </summary>
        public static TDbDcpBeam getData_DcpBeam(int handle)
        {
            // The callee call is a bare statement, so any value it returns is dropped, and a
            // caller can't tell from the result whether the handle matched a stored beam.
            TDbDcpBeam dbData = new TDbDcpBeam();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db.getData_DcpBeam(handle, dbData);
            return dbData;
        }

        public static TDbMemb_ZentanorDCP getData_Memb_ZentanorDCP(int handle)
        {
            // TDbMemb_ZentanorDCP is the member type that AddDcpBeam in
            // RClrZENTANOR_ZentanorDCP_Db_Warpper takes alongside a TDbDcpBeam, and this getter is
            // the read side for that type.
            TDbMemb_ZentanorDCP dbData = new TDbMemb_ZentanorDCP();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db.getData_Memb_ZentanorDCP(handle, dbData);
            return dbData;
        }

        public static TDbDcpPBeam getData_DcpPBeam(int handle)
        {
            // Each read from here on reaches the same callee class,
            // ClrZENTANOR_ZentanorDCP_Db_Warpper, that the matching AddDcpP write in
            // RClrZENTANOR_ZentanorDCP_Db_Warpper targets.
            TDbDcpPBeam dbData = new TDbDcpPBeam();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPBeam(handle, dbData);
            return dbData;
        }

        public static TDbDcpPBrace getData_DcpPBrace(int handle)
        {
            TDbDcpPBrace dbData = new TDbDcpPBrace();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPBrace(handle, dbData);
            return dbData;
        }

        public static TDbDcpPColumn getData_DcpPColumn(int handle)
        {
            TDbDcpPColumn dbData = new TDbDcpPColumn();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPColumn(handle, dbData);
            return dbData;
        }

        public static TDbDcpPSlab getData_DcpPSlab(int handle)
        {
            TDbDcpPSlab dbData = new TDbDcpPSlab();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPSlab(handle, dbData);
            return dbData;
        }

        public static TDbDcpPWall getData_DcpPWall(int handle)
        {
            TDbDcpPWall dbData = new TDbDcpPWall();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPWall(handle, dbData);
            return dbData;
        }

        /// <summary>
        /// Slab edges, slab holes, wall holes and section holes use TDbP or TDb types with no Dcp
        /// prefix, while the callee method names keep Dcp. When adding a counterpart, follow the
        /// method name rather than the type name.
        /// </summary>
        public static TDbPSlabEdge getData_DcpPSlabEdge(int handle)
        {
            TDbPSlabEdge dbData = new TDbPSlabEdge();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPSlabEdge(handle, dbData);
            return dbData;
        }

        public static TDbPSlabHole getData_DcpPSlabHole(int handle)
        {
            TDbPSlabHole dbData = new TDbPSlabHole();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPSlabHole(handle, dbData);
            return dbData;
        }

        public static TDbPWallHole getData_DcpPWallHole(int handle)
        {
            TDbPWallHole dbData = new TDbPWallHole();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPWallHole(handle, dbData);
            return dbData;
        }

        public static TDbSectHole getData_DcpSectHole(int handle)
        {
            TDbSectHole dbData = new TDbSectHole();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpSectHole(handle, dbData);
            return dbData;
        }

        /// <summary>
        /// The mesh is read on its own here, while AddDcpPMesh takes a TDbPMemb along with it.
        /// </summary>
        public static TDbDcpPMesh getData_DcpPMesh(int handle)
        {
            TDbDcpPMesh dbData = new TDbDcpPMesh();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPMesh(handle, dbData);
            return dbData;
        }

        public static TDbPAreaLoad getData_DcpPAreaLoad(int handle)
        {
            TDbPAreaLoad dbData = new TDbPAreaLoad();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPAreaLoad(handle, dbData);
            return dbData;
        }

        public static TDbPLoadList getData_DcpPLoadList(int handle)
        {
            TDbPLoadList dbData = new TDbPLoadList();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPLoadList(handle, dbData);
            return dbData;
        }

        public static TDbPMembLoad getData_DcpPMembLoad(int handle)
        {
            TDbPMembLoad dbData = new TDbPMembLoad();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPMembLoad(handle, dbData);
            return dbData;
        }

        public static TDbPPointLoad getData_DcpPPointLoad(int handle)
        {
            TDbPPointLoad dbData = new TDbPPointLoad();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPPointLoad(handle, dbData);
            return dbData;
        }

        /// <summary>
        /// getData_LoadCase is the only wrapper-routed getter without Dcp in its name, and
        /// TDbLoadCase has no P prefix, so the callee must be named exactly as written.
        /// </summary>
        public static TDbLoadCase getData_LoadCase(int handle)
        {
            TDbLoadCase dbData = new TDbLoadCase();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_LoadCase(handle, dbData);
            return dbData;
        }

        /// <summary>
        /// The reinforcement records read here are written by AddDcpPRein methods that take only a
        /// clrMetaOprationReturn and no TDbPMemb.
        /// </summary>
        public static TDbPReinBeam getData_DcpPReinBeam(int handle)
        {
            TDbPReinBeam dbData = new TDbPReinBeam();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPReinBeam(handle, dbData);
            return dbData;
        }

        public static TDbPReinColumn getData_DcpPReinColumn(int handle)
        {
            TDbPReinColumn dbData = new TDbPReinColumn();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPReinColumn(handle, dbData);
            return dbData;
        }

        public static TDbPReinWall getData_DcpPReinWall(int handle)
        {
            TDbPReinWall dbData = new TDbPReinWall();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPReinWall(handle, dbData);
            return dbData;
        }

        public static TDbPReinWallBeam getData_DcpPReinWallBeam(int handle)
        {
            TDbPReinWallBeam dbData = new TDbPReinWallBeam();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPReinWallBeam(handle, dbData);
            return dbData;
        }

        public static TDbPReinWallEndColumn getData_DcpPReinWallEndColumn(int handle)
        {
            TDbPReinWallEndColumn dbData = new TDbPReinWallEndColumn();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPReinWallEndColumn(handle, dbData);
            return dbData;
        }

        /// <summary>
        /// Axes and axis groups are read by separate handles. Their writes are the separate
        /// AddDcpPAxis and AddDcpPAxisGroup methods, and each of those takes only a
        /// clrMetaOprationReturn.
        /// </summary>
        public static TDbDcpPAxis getData_DcpPAxis(int handle)
        {
            TDbDcpPAxis dbData = new TDbDcpPAxis();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPAxis(handle, dbData);
            return dbData;
        }

        public static TDbDcpPAxisGroup getData_DcpPAxisGroup(int handle)
        {
            TDbDcpPAxisGroup dbData = new TDbDcpPAxisGroup();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.getData_DcpPAxisGroup(handle, dbData);
            return dbData;
        }
    }
}
