/*
 * Takes three vertices of a mesh, spaced about evenly through its vertex list, and hands them back
 * through the ref parameters.
 */
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class MeshExtend
    {
        /// <summary>
        /// 对三角网均分
        /// </summary>
        /// <param name="mesh"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="thirdPnt"></param>
        public static void Distribute(this Mesh mesh,ref XYZ startPoint,ref XYZ endPoint,ref XYZ thirdPnt)
        {
            int count = mesh.Vertices.Count;
            startPoint= mesh.Vertices[0];
            // The indices use integer division, so count / 3 * 2 is (count / 3) * 2. For example,
            // 8 vertices give the indices 0, 2 and 4.
            endPoint = mesh.Vertices[count / 3];
            thirdPnt = mesh.Vertices[count / 3 * 2];
        }
    }
}
