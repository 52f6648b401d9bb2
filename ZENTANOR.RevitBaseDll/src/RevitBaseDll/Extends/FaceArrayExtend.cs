/*
 * Extension methods that sort the faces of a FaceArray by position and test their shape.
 * GetExteriorFace and GetInteriorFace triangulate each face, average the Y coordinates of its mesh
 * vertices, and return the face with the largest or the smallest mean Y. IsFacesParallel takes one
 * ComputeCrossProduct vector from each face's first edge loop and passes only when there are
 * exactly six vectors and they pair off as mutually parallel.
 */
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class FaceArrayExtend
    {
        /// <summary>
        /// 获取 外部面
        /// </summary>
        /// <param name="faces"></param>
        /// <returns></returns>
        public static Face GetExteriorFace(this FaceArray faces)
        {
            // The null check on exteriorFace makes the first face set maxYCoor, so the starting 0
            // does not exclude faces whose mean Y is negative. An empty array returns null.
            double maxYCoor = 0, YCoor = 0;
            Mesh tesselation = null;
            Face exteriorFace = null;
            foreach (Face face in faces)
            {
                YCoor = 0;
                tesselation = face.Triangulate();
                foreach (XYZ pt in tesselation.Vertices)
                {
                    YCoor += pt.Y;
                }
                // Example: a mesh with vertices at Y 0, 2 and 4 gives a mean Y of 2.
                YCoor /= tesselation.Vertices.Count;
                // The comparison is strict, so when two faces have equal mean Y the earlier face
                // is kept.
                if (maxYCoor < YCoor || null == exteriorFace)
                {
                    exteriorFace = face;
                    maxYCoor = YCoor;
                }
            }

            return exteriorFace;
        }

        /// <summary>
        /// 获取 内部面
        /// </summary>
        /// <param name="faces"></param>
        /// <returns></returns>
        public static Face GetInteriorFace(this FaceArray faces)
        {
            double minYCoor = 0, YCoor = 0;
            Mesh tesselation = null;
            Face interiorFace = null;
            foreach (Face face in faces)
            {
                YCoor = 0;
                tesselation = face.Triangulate();
                foreach (XYZ pt in tesselation.Vertices)
                {
                    YCoor += pt.Y;
                }
                YCoor /= tesselation.Vertices.Count;
                // This mirrors GetExteriorFace with the comparison reversed: the first face sets
                // the starting value, ties keep the earlier face, and an empty array gives null.
                if (minYCoor > YCoor || null == interiorFace)
                {
                    interiorFace = face;
                    minYCoor = YCoor;
                }
            }

            return interiorFace;
        }


        public static bool IsFacesParallel(this FaceArray faces)
        {
            // Collects at most one vector per face. A face whose adjacent edges are all parallel
            // adds nothing, which makes the count check below fail.
            List<XYZ> crosses = new List<XYZ>();
            foreach (Face face in faces)
            {
                //获取第一个边界
                EdgeArrayArray eaa = face.EdgeLoops;
                // Only the first edge loop of each face is examined. If that loop is null or has
                // fewer than two edges, the whole result is false at once.
                EdgeArray ea = eaa[0];
                if (ea == null || ea.Size < 2)
                {
                    return false;
                }
                // Walks adjacent edge pairs and stops at the first pair that is not parallel, so
                // each face contributes at most one vector.
                for (int i = 0; i < ea.Size - 1; i++)
                {
                    Edge one = ea[i];
                    Edge two = ea[i + 1];
                    bool parallel = one.IsParallel(two);
                    if (!parallel)
                    {
                        XYZ cross = one.ComputeCrossProduct(two);
                        crosses.Add(cross);
                        break;
                    }
                }
            }

            // Exactly six vectors are required, so the test can pass only for six faces that each
            // produced a vector.
            if (crosses == null || crosses.Count != 6)
            {
                return false;
            }
            
            bool[] compared = new bool[6]{false,false,false,false,false,false};
            for (int i = 0; i < compared.Length; i++)
            {
                compared[i] = false;
            }
            //verify
            for (int i = 0; i < compared.Length; i++)
            {
                // Each unmatched vector is paired with the first other unmatched vector parallel
                // to it, and both are marked. Example: the vectors of a box's opposite faces pair
                // as 0-1, 2-3 and 4-5. A vector with no partner stays false.
                if (!compared[i])
                {
                    XYZ one = crosses[i];
                    for (int j = 0; j < compared.Length; j++)
                    {
                        if (j != i && !compared[j])
                        {
                            XYZ two = crosses[j];
                            if (one.IsParallel(two))
                            {
                                compared[i] = true;
                                compared[j] = true;
                                break;
                            } 
                        }
                    }
                }
            }
            // Any vector left unmatched means the faces do not form three parallel pairs.
            for (int i = 0; i < compared.Length; i++)
            {
                if (!compared[i])
                {
                    return false;
                }
            }
                
            return true;
        }
    }
}
