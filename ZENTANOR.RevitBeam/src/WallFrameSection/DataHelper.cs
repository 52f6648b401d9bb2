/*
 * Collects the geometry of a wall opening from a door or window form and two framing instances.
 * GetData reads levels and base offset from the first instance, reads sizes from the form in API
 * units, and takes the start points of both instances' analytical curves. It then works out
 * CurPoint1 and CurPoint2, the opening's edges along the wall. TopHeight and BaseHeight read
 * OrgPoint1, so they can only be used after GetData has run.
 */
using System;
using Autodesk.Revit.DB;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitBeam.WallFrameSection {
    public class DataHelper {
        private ExternalDataWrapper wraper;

        private ModelessForm form;

        public string SteelType { get; private set; }

        public string ModelNo { get; private set; }

        public double Height { get; private set; }

        public double Width { get; private set; }

        public double Distance { get; private set; }

        public double LevelHeight { get; private set; }

        public double BaseOffSet { get; private set; }

        public bool IsCenter { get; private set; }

        public bool IsCommonWindow { get; private set; }

        public XYZ OrgPoint1 { get; private set; }

        public XYZ OrgPoint2 { get; private set; }

        public XYZ CurPoint1 { get; set; }

        public XYZ CurPoint2 { get; set; }

        public Level BaseLevel { get; private set; }

        public Level TopLevel { get; private set; }

        /// <summary>
        /// For a window, the sill height (LevelHeight) is added to the opening height. For example,
        /// Z 0, Height 2100 and LevelHeight 900 give 3000. For a door, the result is Z plus Height.
        /// </summary>
        public double TopHeight {
            get {
                if ( form is DoorOpening ) {
                    return OrgPoint1.Z + Height;
                }
                return OrgPoint1.Z + Height + LevelHeight;
            }
        }

        public double BaseHeight {
            get {
                // For a door, GetData never sets LevelHeight, so for an instance only ever used
                // with a door this is OrgPoint1.Z.
                return OrgPoint1.Z + LevelHeight;
            }
        }

        public DataHelper( ExternalDataWrapper wraper, ModelessForm form ) {
            this.form = form;
            this.wraper = wraper;
        }

        public void GetData( FamilyInstance f1, FamilyInstance f2, Dir dir ) {

            BaseLevel = f1.GetLevel();

            TopLevel = f1.GetTopLevel();

            BaseOffSet = f1.GetBaseOffset();

            // The door branch leaves LevelHeight and IsCommonWindow untouched. If the form is
            // neither type, every size stays unset and both points are copied unchanged.
            if ( form is DoorOpening ) {
                SteelType = ( ( DoorOpening ) form ).SteelTypeName;
                ModelNo = ( ( DoorOpening ) form ).SteelNo;
                Height = ( ( DoorOpening ) form ).Height1.ConvertToAPI();
                Width = ( ( DoorOpening ) form ).Width1.ConvertToAPI();
                Distance = ( ( DoorOpening ) form ).Distance.ConvertToAPI();
                IsCenter = ( ( DoorOpening ) form ).IsCneter;
            }

            if ( form is WindowOpening ) {
                SteelType = ( ( WindowOpening ) form ).SteelTypeName;
                ModelNo = ( ( WindowOpening ) form ).SteelNo;
                Height = ( ( WindowOpening ) form ).Height1.ConvertToAPI();
                Width = ( ( WindowOpening ) form ).Width1.ConvertToAPI();
                Distance = ( ( WindowOpening ) form ).Distance.ConvertToAPI();
                LevelHeight = ( ( WindowOpening ) form ).LevelHeight.ConvertToAPI();
                IsCenter = ( ( WindowOpening ) form ).IsCneter;
                IsCommonWindow = ( ( WindowOpening ) form ).IsCommonWindow;
            }

            OrgPoint1 = f1.GetAnalyticalModel().GetCurve().StartPoint();

            OrgPoint2 = f2.GetAnalyticalModel().GetCurve().StartPoint();

            // Only doors and common windows move the points. Any other window keeps the two
            // original points.
            if ( form is DoorOpening || IsCommonWindow ) {
                double dis;
                if ( IsCenter ) {
                    switch ( dir ) {
                    case Dir.Front:
                    case Dir.Back:
                        // Centres the opening between the two points. For example, points 6000
                        // apart with Width 2000 give dis 2000, and each point moves 2000 inward.
                        // The signs assume OrgPoint1 has the larger Y for Front/Back.
                        dis = ( Math.Abs( OrgPoint1.Y - OrgPoint2.Y ) - Width ) / 2;
                        CurPoint1 = OrgPoint1.NewY( OrgPoint1.Y - dis );
                        CurPoint2 = OrgPoint2.NewY( OrgPoint2.Y + dis );
                        break;
                    case Dir.Right:
                    case Dir.Left:
                        // Same centring along X. The signs assume OrgPoint1 has the smaller X.
                        dis = ( Math.Abs( OrgPoint1.X - OrgPoint2.X ) - Width ) / 2;
                        CurPoint1 = OrgPoint1.NewX( OrgPoint1.X + dis );
                        CurPoint2 = OrgPoint2.NewX( OrgPoint2.X - dis );
                        break;
                    default:
                        break;
                    }
                } else {
                    switch ( dir ) {
                    case Dir.Front:
                    case Dir.Back:
                        // Both edges are measured from OrgPoint1: the first edge is Distance away
                        // and the second is Distance plus Width away. CurPoint2 keeps OrgPoint2's
                        // other coordinates.
                        CurPoint1 = OrgPoint1.NewY( OrgPoint1.Y - Distance );
                        CurPoint2 = OrgPoint2.NewY( OrgPoint1.Y - Distance - Width );
                        break;
                    case Dir.Right:
                    case Dir.Left:
                        CurPoint1 = OrgPoint1.NewX( OrgPoint1.X + Distance );
                        CurPoint2 = OrgPoint2.NewX( OrgPoint1.X + Distance + Width );
                        break;
                    default:
                        break;
                    }
                }
            } else {
                CurPoint1 = OrgPoint1;
                CurPoint2 = OrgPoint2;
            }
        }
    }
}
