/*
 * Extension helpers for picking geometry out of Revit family instances and curves. They pick the
 * family instance nearest a point, select a planar face by a normal direction or opposite to the
 * most common normal, pull a curve's ends inward and lower it, and choose which of two curves owns
 * the first endpoint in a sorted order. Face choices rely on FaceCompare ordering, and the last
 * faces in that order win.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBeam.Underprop
{
    public static class ExtentXYZ
    {
        /// <summary>
        /// 获取距离指定点最近的族实例
        /// </summary>
        /// <param name="list"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static FamilyInstance GetMinLengthFamilyInstance( this List<FamilyInstance> list , XYZ point )
        {
            // dis only has meaning once rfamily is set, so the first located instance seeds both
            // values.
            double dis     = 0;
            FamilyInstance rfamily = null;
            foreach ( FamilyInstance family in list )
            {
                if ( family.Location is LocationCurve )
                {
                    LocationCurve curve = family.Location as LocationCurve;
                    // A curve-located instance is measured by whichever endpoint is closer. For
                    // example, endpoints at distances 3 and 5 give 3.
                    var dis1 = curve.Curve.StartPoint().FindDistance2( point );
                    var dis2 = curve.Curve.EndPoint().FindDistance2( point );
                    double mindis = dis1 > dis2 ? dis2 : dis1; 
                    if ( rfamily == null )
                    {
                        rfamily = family;
                        dis     = mindis;
                    }
                    else
                    {
                        // The comparison is strict, so on a tie the earlier instance in the list
                        // is kept.
                        rfamily = dis > mindis ? family : rfamily;
                        dis     = dis > mindis ? mindis : dis;
                    }
                }
                else if ( family.Location is LocationPoint )
                {
                    LocationPoint points = family.Location as LocationPoint;
                    var dis1 = points.Point.FindDistance2( point );
                    if ( rfamily == null )
                    {
                        rfamily = family;
                        dis     = dis1;
                    }
                    else
                    {
                        rfamily = dis > dis1 ? family : rfamily;
                        dis     = dis > dis1 ? dis1 : dis;
                    }
                }
            }
            // This is null for an empty list or when no instance has a curve or point location,
            // because other location types are skipped.
            return rfamily;
        }

        /// <summary>
        /// 按向量获取族实例的面
        /// </summary>
        /// <param name="host"></param>
        /// <param name="vector"></param>
        public static Face GetFaceByFamilyInstance( this FamilyInstance host , XYZ vector )
        {
            if ( host != null )
            {
                var fa = host.GetFaces();
                fa.Sort( new FaceCompare() );
                // The loop scans from the end of the FaceCompare order, so the match latest in
                // that order is returned.
                for ( int i = fa.Count -1 ; i>= 0 ;i-- )
                {
                    PlanarFace face = fa[i] as PlanarFace;
                    XYZ other = null;
                    // Only +Z and +Y also accept the opposite normal. Any other vector must match
                    // a face normal exactly, so +Z finds a top or a bottom face.
                    if( vector.IsEqual( new XYZ( 0 , 0 , 1 ) ) )
                    {
                        other = new XYZ( 0 , 0 , -1 );
                    }
                    if ( vector.IsEqual( new XYZ( 0 , 1 , 0 ) ) )
                    {
                        other = new XYZ( 0 , -1 , 0 );
                    }
                    // Non-planar faces have no single normal and are skipped.
                    if( face != null )
                    {
                        if ( face.Normal.IsEqual( vector ) || ( other != null && other.IsEqual( face.Normal ) ) ) 
                        {
                            return fa[i];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 按最多同向平面的反方向获取族实例的面
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public static Face GetFaceByFamilyInstance( this FamilyInstance host )
        {
            if ( host != null )
            {
                var fa = host.GetFaces();
                if ( fa.Count > 0 )
                {
                    fa.Sort( new FaceCompare() );
                    List<Face> faceList = new List<Face>();
                    // Planar faces are collected in reverse FaceCompare order.
                    for ( int i = fa.Count -1 ; i>= 0 ;i-- )
                    {
                        PlanarFace face = fa[i] as PlanarFace;
                        if( face != null )
                        {
                            faceList.Add( face );
                        }
                    }
                    int count = 0;
                    //用于记录出现次数最多的法向
                    XYZ maxXyz = null;
                    foreach ( PlanarFace item in faceList ) 
                    {
                        // For each face, this counts every planar face sharing its normal,
                        // including itself.
                        var list = faceList.FindAll( p => ( p as PlanarFace ).Normal.IsEqual( item.Normal ) );
                        // A normal held by only one face is ignored, so if no two faces are
                        // parallel and alike, maxXyz stays null and the method returns null.
                        if ( list != null && list.Count > 1 ) 
                        {
                            // Only a strictly larger count replaces the choice, so on equal counts
                            // the normal found first is kept.
                            if ( maxXyz == null || count < list.Count )
                            {
                                count = list.Count;
                                maxXyz = ( list[0] as PlanarFace ).Normal;
                            }
                        }
                    }
                    if ( maxXyz != null )
                    {
                        if( maxXyz.IsEqual( new XYZ( 0 , 0 , 1 ) ) || maxXyz.IsEqual( new XYZ( 0 , 0 , -1 ) ) )
                        {
                            // A vertical normal is reversed by a 180 degree rotation about the Y
                            // axis through the origin, which maps (0,0,1) to (0,0,-1).
                            var transf = PubMethodR.CreateRotation( XYZ.Zero , XYZ.BasisY , 180d.ToRadian() );
                            maxXyz = transf.OfVector( maxXyz );
                        }
                        else
                        {
                            // Non-vertical normals are turned 180 degrees with VectorRotate
                            // instead.
                            maxXyz = maxXyz.VectorRotate( 180d.ToRadian() );
                        }
                        var result = faceList.FindAll( p => ( p as PlanarFace ).Normal.IsEqual( maxXyz ) );
                        if ( result.Count > 0 )
                        {
                            result.Sort( new FaceCompare() );
                            // Among faces facing the reversed direction, the last one in
                            // FaceCompare order is returned.
                            return result[result.Count -1];
                        }
                    } 
                }
            }
            return null;
        }

        /// <summary>
        /// 按距离垂直方向变换
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="wrapper"></param>
        /// <param name="length"></param>
        /// <param name="height"></param>
        public static Curve ChangeTopCurve( this Curve curve , ExternalDataWrapper wrapper , double length , double height )
        {
            XYZ s = curve.StartPoint();
            XYZ e = curve.EndPoint();
            XYZ direction = (e - s).Normalize();
            // The start moves a distance of length toward the end.
            s += direction * length;

            // The direction is recomputed from the already moved start, so the end moves the same
            // distance toward the start. For example, (0,0,0)–(10,0,0) with length 1 and height 2
            // becomes (1,0,-2)–(9,0,-2).
            direction = (s - e).Normalize();
            e += direction * length;

            // Both ends are then lowered by height along -Z, and a new bound curve is built.
            direction = new XYZ( 0 , 0 , -1 );
            s += direction * height;
            e += direction * height;
            curve = PubMethodR.CreateBound( s , e );
            return curve;
        }

        public static Curve GetMinCurve( this Curve one , Curve two )
        {
            List<XYZ> list = new List<XYZ>() { one.StartPoint() , one.EndPoint() , two.StartPoint() , two.EndPoint() };
            // The four endpoints are ordered by XYZComparer, and the curve owning the first one is
            // returned. If both curves share that point, one is returned.
            list.Sort( new XYZComparer() );
            if ( one.StartPoint().IsEqual( list[0] ) || one.EndPoint().IsEqual( list[0] ) )
            {
                return one;
            }
            return two;
        }

    }
}
