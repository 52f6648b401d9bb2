/*
 * Static helpers over a Teigha drawing database: they open entity ids for reading, gather entities
 * from block table records, and build a combined displacement and Z-axis rotation transform.
 */
using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace ZENTANOR.TsptInterfaceWrap
{
    public class DwgMgdbUtil
    {
        /// <summary>
        /// Opens for read, skipping erased objects and opening even on locked layers; the cast
        /// throws if the object is not an Entity.
        /// </summary>
        public static Entity ObjectIdToEntity(ObjectId id)
        {
            return (Entity)id.Open(OpenMode.ForRead, false, true);
        }
        /// <summary>
        /// With an empty strSpace, collects entities from every block table record; otherwise only
        /// from the first record whose trimmed, case-insensitive name matches, and a name that
        /// matches nothing yields an empty list. The returned entities stay open and are not
        /// disposed here.
        /// </summary>
        public static List<Entity> GetAllEntity(Database pDb, string strSpace="")
        {
            List<Entity> listEntity = new List<Entity>();
            using (BlockTable blockTable = (BlockTable)pDb.BlockTableId.Open(OpenMode.ForRead))
            {
                string blockName = blockTable.GetRXClass().Name;
                foreach (ObjectId btrId in blockTable)
                {
                    using (BlockTableRecord btr = (BlockTableRecord)btrId.Open(OpenMode.ForRead))
                    {
                        string blockRecordName = btr.GetRXClass().Name;
                        string name = btr.Name;
                        if (strSpace.Length > 0)
                        {
                            if(name.ToLower().Trim() == strSpace.ToLower().Trim())
                            {
                                foreach (ObjectId entId in btr)
                                {
                                    listEntity.Add(ObjectIdToEntity(entId));
                                }
                                break;
                            }
                        }
                        else
                        {
                            foreach (ObjectId entId in btr)
                            {
                                listEntity.Add(ObjectIdToEntity(entId));
                            }
                        }
                    }
                }
            }
            return listEntity;
        }
        /// <summary>
        /// Returns displacement times rotation, so a point is first rotated by dAngle about the Z
        /// axis through the origin and then moved by vec; e.g. vec (10,0,0) and angle π/2 take
        /// (1,0,0) to (0,1,0) and then to (10,1,0).
        /// </summary>
        public static Matrix3d OffsetRotate(Vector3d vec,double dAngle)
        {
            Point3d orgPt = new Point3d(0, 0, 0);
            Matrix3d moveot = Matrix3d.Displacement(vec);
            Matrix3d rotateot = Matrix3d.Rotation(dAngle, Vector3d.ZAxis, orgPt);

            return moveot * rotateot;
        }
    }
}
