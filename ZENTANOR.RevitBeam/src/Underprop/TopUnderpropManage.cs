/*
 * Builds the top-level bracing between two pairs of columns found around a point the user picks.
 * Create finds the four columns and, for each pair, the NT curves beside it. For each side it
 * orients the curves from top to bottom and builds either a crossing X brace or a rod with two
 * tubes and connection plates. The second side gets the opposite isJust flag. Curve ends are
 * pulled in by the form offsets A, B, C and F before members are created, and centre plates made
 * by the X variant are collected with their crossing points and moved in a second commit through
 * MoveLJB.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitBeam.Underprop {

    public class TopUnderpropManage : BaseManage {
        TopUnderpropForm myForm;

        public TopUnderpropManage( ExternalDataWrapper _wrapper, BaseUnderpropForm _form )
            : base( _wrapper, _form ) {
            // The cast throws InvalidCastException unless the base form is a TopUnderpropForm;
            // myForm gives access to IsX, Length, C, F and Link.
            myForm = (TopUnderpropForm)form;
        }

        public Result Create() {
            //选择模型线,进行图形绘制.
            XYZ pt = wrapper.UIApp.PickPointT( "在布置柱间支撑单元内点取一点<结束>:" );
            // A null point means the pick was ended, so Create returns Cancelled without touching
            // the model.
            if (pt != null) {
                if (!linkForm.IsOpen) {
                    linkForm.Initial();
                }

                Element onecOne = null, oneTwo = null, twoOne = null, twoTwo = null;
                if (GetColumnElement( pt, out onecOne, out oneTwo, out twoOne, out twoTwo )) {

                    //所有nt
                    List<FamilyInstance> listNT = GetAllNT();

                    //获取左边的nt
                    Curve minY, maxY;
                    GetNT( onecOne, oneTwo, out minY, out maxY, listNT );
                    Curve image, imageOne;
                    GetNT( twoOne, twoTwo, out image, out imageOne, listNT );

                    // Stops only if both sides are empty; a side with just one curve passes here
                    // but is skipped later by CreateTopZC, which needs both curves.
                    if (minY == null && maxY == null && image == null && imageOne == null) {
                        MessageShow.Show( "没有找到上柱。" );
                        return Result.Succeeded;
                    }

                    Transaction ts = new Transaction( wrapper.Doc, "ZentanorCreateTopZC" );

                    try {
                        ts.Start();

                        SetZCWidth();

                        //顶层的标高
                        Level topLevel = onecOne.GetFamilyInstance().GetTopLevel();

                        //获取左边是否钝角连接
                        bool isJustOne = GetJust( onecOne, twoOne );
                        //生成上柱
                        Dictionary<ElementId, XYZ> dicOne = new Dictionary<ElementId, XYZ>(), dicTwo = new Dictionary<ElementId, XYZ>();
                        // The two sides get opposite values of the flag from GetJust, so each
                        // side's curves are adjusted with the other setting.
                        dicOne = CreateTopZC( minY, maxY, topLevel, !isJustOne );
                        dicTwo = CreateTopZC( image, imageOne, topLevel, isJustOne );
                        // The first Commit saves the created members and plates, and the same
                        // Transaction is then restarted for MoveLJB. An exception after this point
                        // rolls back only the restarted part, and Create still returns Succeeded
                        // after any caught exception.
                        ts.Commit();
                        ts.Start();
                        MoveLJB( dicOne, false );
                        MoveLJB( dicTwo, false );
                        ts.Commit();
                    } catch (Exception ex) {
                        MessageShow.Show( ex );
                        if (ts.HasStarted()) {
                            ts.RollBack();
                        }
                    }
                } else {
                    MessageShow.Show( "没有找到柱。" );
                }
                return Result.Succeeded;
            }
            return Result.Cancelled;
        }

        private Dictionary<ElementId, XYZ> CreateTopZC( Curve leftOne, Curve leftTwo, Level level, bool isJust) {
            Dictionary<ElementId, XYZ> dic = new Dictionary<ElementId, XYZ>();
            if (leftOne != null && leftTwo != null) {
                // Each curve is oriented so that start is its higher-Z end and end is its lower-Z
                // end; e.g. a curve from Z=0 to Z=10 gives start at Z=10.
                XYZ startOne = leftOne.StartPoint().Z > leftOne.EndPoint().Z ? leftOne.StartPoint() : leftOne.EndPoint();
                XYZ endOne = leftOne.StartPoint().Z < leftOne.EndPoint().Z ? leftOne.StartPoint() : leftOne.EndPoint();
                XYZ startTwo = leftTwo.StartPoint().Z > leftTwo.EndPoint().Z ? leftTwo.StartPoint() : leftTwo.EndPoint();
                XYZ endTwo = leftTwo.StartPoint().Z < leftTwo.EndPoint().Z ? leftTwo.StartPoint() : leftTwo.EndPoint();
                // Only the X branch returns plate positions; CreatePeople moves its own plate, so
                // in that case the dictionary stays empty.
                if (myForm.IsX) {
                    dic = CreateXZC( startOne, endOne, startTwo, endTwo, level, isJust );
                } else {
                    CreatePeople( startOne, endOne, startTwo, endTwo, level, isJust );
                }
            }
            return dic;
        }

        private void CreatePeople( XYZ startOne, XYZ endOne, XYZ startTwo, XYZ endTwo, Level level, bool isJust ) {

            //拉杆
            Curve pulllRod = PubMethodR.CreateBound( startOne, startTwo );
            //连接板在上柱的中心点
            XYZ ljbPushl = pulllRod.MiddlePoint();
            //连接板圆管型
            Curve ljbRound = PubMethodR.CreateBound( ljbPushl, endOne );
            Curve ljbRoundTwo = PubMethodR.CreateBound( ljbPushl, endTwo );

            //拉杆
            CreatePeopleLJB( ref pulllRod, ref ljbRound, ref ljbRoundTwo, level, isJust );

            //上柱圆管
            ChangeCurve( ref ljbRound, ref ljbRoundTwo, ref pulllRod, isJust );
            CreateZC( ljbRound, ljbRoundTwo, level, BeamTypeEnum.TopUnderpropTB, true );

            //牛腿
            FamilyInstance niutui = CreateZC( pulllRod, level, GetPlaneSymbol(), BeamTypeEnum.TopUnderpropTB, true );   //目前模拟的牛腿
            //连接板
            if (niutui != null) {
                // Regenerate so the new rod has its geometry before CreateCenterLJB places a plate
                // on it.
                wrapper.Doc.Regenerate();
                FamilyInstance ljbNiu = CreateCenterLJB( niutui, pulllRod.MiddlePoint() );
                if (ljbNiu != null) {
                    ljbNiu.flipFacing();
                    //位移
                    double y = ljbNiu.Symbol.GetParameterDouble( "连接板宽" ) / 2;
                    double z = form.UnderpropWidth / 2;
                    double distance = y - z;
                    XYZ vectorZ = new XYZ( 0, 0, -1 );
                    ElementTransformUtils.MoveElement( wrapper.Doc, ljbNiu.Id, vectorZ * distance );
                }
            }
        }

        private void CreatePeopleLJB( ref Curve top, ref Curve one, ref Curve two, Level level, bool isMove ) {
            //直接切割即可.
            XYZ startOnePoint = top.StartPoint().X < top.EndPoint().X ? top.StartPoint() : top.EndPoint();
            XYZ endOnePoint = top.StartPoint().X > top.EndPoint().X ? top.StartPoint() : top.EndPoint();

            XYZ startTwoPoint = one.StartPoint();
            XYZ startThreePoint = two.StartPoint();

            XYZ endTwoPoint = one.EndPoint().X < two.EndPoint().X ? one.EndPoint() : two.EndPoint();
            XYZ endThreePoint = one.EndPoint().X > two.EndPoint().X ? one.EndPoint() : two.EndPoint();

            XYZ vectorX = ( endOnePoint - startOnePoint ).Normalize();
            // Worked example: a rod from X=0 to X=10 with C=1 becomes 1..9 and is lowered by B,
            // while the lower ends are raised by A and then pulled inward toward each other by C.
            startOnePoint += ( vectorX * form.C );
            endOnePoint -= ( vectorX * form.C );

            XYZ vectorZ = new XYZ( 0, 0, -1 );
            startOnePoint += ( vectorZ * form.B );
            endOnePoint += ( vectorZ * form.B );
            startTwoPoint += ( vectorZ * form.B );
            startThreePoint += ( vectorZ * form.B );
            endTwoPoint -= ( vectorZ * form.A );
            endThreePoint -= ( vectorZ * form.A );

            vectorX = ( endThreePoint - endTwoPoint ).Normalize();
            endTwoPoint += ( vectorX * form.C );
            endThreePoint -= ( vectorX * form.C );

            //方管的宽度和高度
            form.ColumnWidth = XYZExtend.FindDistance( startOnePoint, endOnePoint );
            form.ColumnHeight = XYZExtend.FindDistance( startOnePoint, endTwoPoint );

            //方管
            CreateColumnLJB( level, isMove, endTwoPoint, endThreePoint, startOnePoint, endOnePoint );

            //原管的移动.
            MoveCurve( ref one, ref two, endTwoPoint, endThreePoint, startTwoPoint, startThreePoint );

            //拉杆长度
            double length = ((TopUnderpropForm)form).F;
            // After the tube is built, the rod is shortened again by F at each end; with the
            // points above and F=2 it spans 3..7.
            vectorX = ( endOnePoint - startOnePoint ).Normalize();
            startOnePoint += ( vectorX * length );
            endOnePoint -= ( vectorX * length );

            top = PubMethodR.CreateBound( startOnePoint, endOnePoint );

            MoveCurve( ref one, ref two, endTwoPoint, endThreePoint, startTwoPoint, startThreePoint );
        }

        private Dictionary<ElementId, XYZ> CreateXZC( XYZ startOne, XYZ endOne, XYZ startTwo, XYZ endTwo, Level level, bool isJust ) {
            Dictionary<ElementId, XYZ> dic = new Dictionary<ElementId, XYZ>();

            Curve leftOneCurve = PubMethodR.CreateBound( startOne, endOne );
            Curve leftTwoCurve = PubMethodR.CreateBound( startTwo, endTwo );
            // The two side curves are adjusted by reference before the crossing test; if they do
            // not cross, nothing is created and an empty dictionary is returned.
            CreateColumnLJB( ref leftOneCurve, ref leftTwoCurve, level, isJust );

            if (leftOneCurve.IsIntersection( leftTwoCurve )) {
                Curve minCurve = ExtentXYZ.GetMinCurve( leftOneCurve, leftTwoCurve );
                Curve maxCurve = leftOneCurve.IsEqual( minCurve ) ? leftTwoCurve : leftOneCurve;
                XYZ middlePoint = minCurve.GetIntersection( maxCurve );
                Curve minCurveOne = PubMethodR.CreateBound( minCurve.StartPoint(), middlePoint );
                Curve minCurveTwo = PubMethodR.CreateBound( middlePoint, minCurve.EndPoint() );
                // The min curve is split at the crossing, and each half stops CenterLength/2 -
                // Length from it; e.g. CenterLength 400 and Length 50 leave 150 on each side, a
                // 300 gap for the centre plate.
                XYZ minoneVector = ( minCurveOne.StartPoint() - middlePoint ).Normalize();
                XYZ lineOnePoint = ( middlePoint + minoneVector * ( ( (LinkForm)myForm.Link ).CenterLength / 2 - myForm.Length ) );
                minCurveOne = PubMethodR.CreateBound( minCurveOne.StartPoint(), lineOnePoint );
                XYZ mintwoVector = ( minCurveTwo.EndPoint() - middlePoint ).Normalize();
                XYZ lineTwoPoint = middlePoint + mintwoVector * ( ( (LinkForm)myForm.Link ).CenterLength / 2 - myForm.Length );
                minCurveTwo = PubMethodR.CreateBound( lineTwoPoint, minCurveTwo.EndPoint() );

                ChangeCurve( ref minCurveOne, ref minCurveTwo, ref maxCurve, isJust );

                // The other curve is created whole, running through the crossing.
                base.CreateZC( maxCurve, (Curve)null, level, BeamTypeEnum.TopUnderpropTB, true );

                //创建连接板
                List<FamilyInstance> listLjb = CreateZC( minCurveOne, minCurveTwo, level, BeamTypeEnum.TopUnderpropTB, true );
                if (listLjb.Count > 0) {
                    wrapper.Doc.Regenerate();
                    FamilyInstance ins = CreateCenterLJB( listLjb[0], middlePoint );
                    if (ins != null) {
                        // Recorded with its crossing point for MoveLJB, which Create calls after
                        // the first commit.
                        dic.Add( ins.Id, middlePoint );
                    }
                }

                //顶部...............
                Curve top = PubMethodR.CreateBound( startOne, startTwo );
                // The top member joins the two upper points and is adjusted by ChangeTopCurve with
                // C+F and B, the same offsets that CreatePeopleLJB applies to its rod.
                top = ExtentXYZ.ChangeTopCurve( top, wrapper, myForm.C + myForm.F, myForm.B );
                top = ChangeCurve( top, isJust );
                CreateZC( top, level, GetPlaneSymbol(), BeamTypeEnum.TopUnderpropTB, true );  //目前模拟的牛腿
            }
            return dic;
        }
    }
}
