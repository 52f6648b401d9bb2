/*
 * Writes model entities into the database and exposes transaction control. Each method forwards
 * its arguments unchanged to one static method under OFCEP.Database and returns that method's int
 * as is. P-family members (mesh, beam, brace, column, slab, wall) take their own record plus a
 * TDbPMemb, while holes, edges, reinforcement, wall beams, end columns, axes and sections take
 * only the record. Every add also passes a clrMetaOprationReturn. Tr_ variants exist for the mesh,
 * the P-family members and sections. BeginTransaction, Commit and Rollback go to
 * OFCEP.Database.clrCOcDataBaseProxy.
 */
using Zentanor.T3ptEntityData.DCPData;
using Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;
using Zentanor.T3ptEntityData.Db.Axis;
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.DCPData.OfcepB_Property;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;

namespace ZENTANOR.T3ptInterfaceWrap
{
    /// <summary>
    /// Write-side entry points for model entities, plus the transaction calls. It repeats the two
    /// beam and member getters of RClrZENTANOR_ZentanorDCP_Db with identical routing.
    /// </summary>
    public class RClrZENTANOR_ZentanorDCP_Db_Warpper
    {

        /// <summary>
        /// Any change to how this getter or the next one is routed has to be copied into
        /// RClrZENTANOR_ZentanorDCP_Db to keep the two classes alike.
        /// </summary>
        public static TDbDcpBeam getData_DcpBeam(int handle)
        {
            TDbDcpBeam dbData = new TDbDcpBeam();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db.getData_DcpBeam(handle, dbData);
            return dbData;
        }

        public static TDbMemb_ZentanorDCP getData_Memb_ZentanorDCP(int handle)
        {
            TDbMemb_ZentanorDCP dbData = new TDbMemb_ZentanorDCP();
            OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db.getData_Memb_ZentanorDCP(handle, dbData);
            return dbData;
        }

        /// <summary>
        /// The mesh and its TDbPMemb reach the callee in one call. The returned int comes straight
        /// from that callee, and this layer gives it no meaning of its own.
        /// </summary>
        public static int AddDcpPMesh(TDbDcpPMesh dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPMesh(dataR, dataMemb, re);

        }
        /// <summary>
        /// AddDcpBeam differs from the other member adds. It takes a TDbMemb_ZentanorDCP rather
        /// than a TDbPMemb, and it goes to ClrZENTANOR_ZentanorDCP_Db.
        /// </summary>
        public static int AddDcpBeam(TDbDcpBeam dataR, TDbMemb_ZentanorDCP dataMemb, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db.AddDcpBeam(dataR, dataMemb, re);

        }
        /// <summary>
        /// The last parameter is named id here and re elsewhere, but it is the same
        /// clrMetaOprationReturn type and is passed through untouched.
        /// </summary>
        public static int AddDcpPBeam(TDbDcpPBeam dataR, TDbPMemb dataMemb, clrMetaOprationReturn id)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPBeam(dataR, dataMemb, id);
        }

        public static int AddDcpPBrace(TDbDcpPBrace dataR, TDbPMemb dataMemb, clrMetaOprationReturn id)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPBrace(dataR, dataMemb, id);
        }

        public static int AddDcpPColumn(TDbDcpPColumn dataR, TDbPMemb dataMemb, clrMetaOprationReturn id)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPColumn(dataR, dataMemb, id);
        }
        public static int AddDcpPSlab(TDbDcpPSlab dataR, TDbPMemb dataMemb, clrMetaOprationReturn id)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPSlab(dataR, dataMemb, id);
        }

        public static int AddDcpPWall(TDbDcpPWall dataR, TDbPMemb dataMemb, clrMetaOprationReturn id)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPWall(dataR, dataMemb, id);
        }

        /// <summary>
        /// AddSect is routed to OFCEP.Database.ClrOfcepB_Property, the same target as
        /// RClrOfcepB_Property.AddSect, so both entry points reach one callee.
        /// </summary>
        public static int AddSect(TDbSect dataR, clrMetaOprationReturn re)
        {

            return OFCEP.Database.ClrOfcepB_Property.AddSect(dataR, re);

        }

        /// <summary>
        /// Axis and axis-group adds take no TDbPMemb; the record and the clrMetaOprationReturn are
        /// all that the callee receives.
        /// </summary>
        public static int AddDcpPAxis(TDbDcpPAxis dataR, clrMetaOprationReturn re)
        {

            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPAxis(dataR, re);

        }
        public static int AddDcpPAxisGroup(TDbDcpPAxisGroup dataR, clrMetaOprationReturn re)
        {

            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPAxisGroup(dataR, re);

        }

        /// <summary>
        /// Reinforcement records are added without a member record, unlike the P-family member adds
        /// above.
        /// </summary>
        public static int AddDcpPReinBeam(TDbPReinBeam dataR, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPReinBeam(dataR, re);

        }
        public static int AddDcpPReinColumn(TDbPReinColumn dataR, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPReinColumn(dataR, re);

        }
        public static int AddDcpPReinWall(TDbPReinWall dataR, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPReinWall(dataR, re);

        }
        public static int AddDcpPReinWallBeam(TDbPReinWallBeam dataR, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPReinWallBeam(dataR, re);

        }
        public static int AddDcpPReinWallEndColumn(TDbPReinWallEndColumn dataR, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPReinWallEndColumn(dataR, re);

        }
        public static int AddDcpPSlabEdge(TDbPSlabEdge dataR, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPSlabEdge(dataR, re);

        }
        public static int AddDcpPSlabHole(TDbPSlabHole dataR, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPSlabHole(dataR, re);

        }
        /// <summary>
        /// TDbPWallBeam and TDbPWallEndColumn can be added here, but RClrZENTANOR_ZentanorDCP_Db
        /// has no getter for either. It reads only the reinforcement forms TDbPReinWallBeam and
        /// TDbPReinWallEndColumn.
        /// </summary>
        public static int AddDcpPWallBeam(TDbPWallBeam dataR, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPWallBeam(dataR, re);

        }
        public static int AddDcpPWallEndColumn(TDbPWallEndColumn dataR, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPWallEndColumn(dataR, re);

        }
        public static int AddDcpPWallHole(TDbPWallHole dataR, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPWallHole(dataR, re);

        }
        /// <summary>
        /// A section hole goes to ClrZENTANOR_ZentanorDCP_Db_Warpper, even though AddSect goes to
        /// ClrOfcepB_Property.
        /// </summary>
        public static int AddDcpSectHole(TDbSectHole dataR, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpSectHole(dataR, re);

        }
        /// <summary>
        /// The Tr_ forms take the same arguments as their plain counterparts and differ only in the
        /// callee method they reach. Whatever the Tr_ form changes is decided in that callee.
        /// </summary>
        public static int Tr_AddDcpPMesh(TDbDcpPMesh dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.Tr_AddDcpPMesh(dataR, dataMemb, re);

        }
        public static int Tr_AddDcpPBeam(TDbDcpPBeam dataR, TDbPMemb dataMemb, clrMetaOprationReturn re)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.Tr_AddDcpPBeam(dataR, dataMemb, re);
        }

        public static int Tr_AddDcpPBrace(TDbDcpPBrace dataR, TDbPMemb dataMemb, clrMetaOprationReturn id)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.Tr_AddDcpPBrace(dataR, dataMemb, id);
        }

        public static int Tr_AddDcpPColumn(TDbDcpPColumn dataR, TDbPMemb dataMemb, clrMetaOprationReturn id)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.Tr_AddDcpPColumn(dataR, dataMemb, id);
        }
        public static int Tr_AddDcpPSlab(TDbDcpPSlab dataR, TDbPMemb dataMemb, clrMetaOprationReturn id)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.Tr_AddDcpPSlab(dataR, dataMemb, id);
        }

        public static int Tr_AddDcpPWall(TDbDcpPWall dataR, TDbPMemb dataMemb, clrMetaOprationReturn id)
        {
            return OFCEP.Database.ClrZENTANOR_ZentanorDCP_Db_Warpper.Tr_AddDcpPWall(dataR, dataMemb, id);
        }

        /// <summary>
        /// Like AddSect, Tr_AddSect goes to ClrOfcepB_Property rather than to the wrapper callee
        /// used by the other Tr_ methods.
        /// </summary>
        public static int Tr_AddSect(TDbSect dataR, clrMetaOprationReturn re)
        {

            return OFCEP.Database.ClrOfcepB_Property.Tr_AddSect(dataR, re);

        }


        /// <summary>
        /// 启动一个上下文事务。
        /// </summary>
        /// <returns>状态</returns>
        public static int BeginTransaction(clrCMDBCommand ClrcmdDB, long eUpdateType)
        {
            // Neither argument is checked here. The meaning of eUpdateType and of the returned
            // status belongs to clrCOcDataBaseProxy.
            return OFCEP.Database.clrCOcDataBaseProxy.BeginTransaction(ClrcmdDB, eUpdateType);
        }

        /// <summary>
        /// 提交一个上下文事务。
        /// </summary>
        /// <returns>状态</returns>
        public static  int Commit()
        {

            // Commit and Rollback take no argument naming a transaction, so which transaction they
            // end is decided inside clrCOcDataBaseProxy.
            return OFCEP.Database.clrCOcDataBaseProxy.Commit();
        }

        /// <summary>
        /// 回滚一个上下文事务。
        /// </summary>
        /// <returns>状态</returns>
        public static  int Rollback()
        {

            return OFCEP.Database.clrCOcDataBaseProxy.Rollback();
        }


    }
}
