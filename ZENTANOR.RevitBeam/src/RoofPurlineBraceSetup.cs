/*
 * A modeless Revit form collects brace settings: angle-steel section, bolt, steel grade, hole
 * spacing a and connection angle. After loading, it hands Execute to ExecuteCommand. Execute
 * either picks one purlin and one primary beam, or window-selects many and pairs every beam with
 * every purlin. Inside one transaction it calls CreatePurlineBrace for each pair. That method
 * finds where the pair cross, takes points a either side along the purlin and projects them onto
 * the purlin's largest face. CreateBrace then places a brace from each side point to the middle
 * one, sets its bend angle and turns it with RotateBrace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.XData;
using Line = Autodesk.Revit.DB.Line;

namespace ZENTANOR.RevitBeam
{
    /// <summary>
    /// 屋面檩条下翼缘与主梁上翼缘交点处
    /// 处应设置侧向支持（隅撑）
    /// </summary>
    public partial class RoofPurlineBraceSetup : ModelessForm
    {
        /// <summary>
        /// 截面型号
        /// </summary>
        public string SectionType => cmbSectionParam.SelectedItem.ToString();

        /// <summary>
        /// 钢材类型
        /// </summary>
        public string SteelType => cmbSteelParam.SelectedItem.ToString();

        /// <summary>
        /// 螺栓规格
        /// </summary>
        public double BoltR => Convert.ToDouble( cmbBoltParam.SelectedItem );

        /// <summary>
        /// 距离
        /// </summary>
        public double Distance
        {
            get
            {
                // Falls back to 400 when the text cannot be parsed: "600" gives 600, "abc" gives
                // 400.
                var d = 400.0;
                try
                {
                    d = Convert.ToDouble( this.cboDistance.Text );
                }
                catch
                {
                    d = 400.0;
                }
                return d;
            }
        }

        /// <summary>
        /// 角度
        /// </summary>
        public double Angle
        {
            get
            {
                var d = 0.0;
                try
                {
                    // Converts the typed degrees to radians, e.g. "45" gives 0.7854; unparsable
                    // text gives 0.
                    d = Convert.ToDouble( this.cboAngle.Text ) * Math.PI / 180;
                }
                catch
                {
                    d = 0.0;
                }
                return d;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public RoofPurlineBraceSetup()
        {
            // Controls must exist before AutoConfigForm can adapt the form around them.
            InitializeComponent();
            //自适应窗体
            this.AutoConfigForm();
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            // The lists are filled before LoadFormData runs, so every combo already holds its
            // items at that point.
            BoundSection();
            BoundBolt();
            BoundSteel();
            BoundDistance();
            this.LoadFormData();

            // Execute only runs once the form has loaded, so the properties it reads already
            // return the bound defaults.
            this.ExecuteCommand( Execute );
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        public Result Execute()
        {
            // The two radio buttons share groupBox3, so normally only one of these two branches
            // runs.
            if( chkUsePickPoint.Checked )
            {
                //选择檩条
                var eleP = this.wrapper.UIApp.PickElement( "光标点取布置隅撑的檩条。", SelectionFilters.Purline,
                    ObjectType.Element );
                var fiPlocation = eleP as FamilyInstance;
                // Picking something that is not a FamilyInstance cancels the command before any
                // transaction starts.
                if( fiPlocation == null ) return Result.Cancelled;

                //选择主梁
                var eleB = this.wrapper.UIApp.PickElement( "光标点取布置隅撑的梁。", SelectionFilters.PrimaryBeam,
                    ObjectType.Element );
                var fiBeam = eleB as FamilyInstance;
                if( fiBeam == null ) return Result.Cancelled;

                // A fresh GUID gives each transaction a unique name.
                var t1 = new Transaction( this.wrapper.Doc, Guid.NewGuid().ToString() );
                t1.Start();
                try
                {
                    var fsi = BeamSection.GetBeamType( this.wrapper.Doc, SectionEnum.HotRolledAngleIron, SectionType );
                    // Returning here rolls t1 back first.
                    if( fsi == null )
                    {
                        t1.RollBack();
                        return Result.Cancelled;
                    }
                    this.CreatePurlineBrace( fiBeam, fiPlocation, fsi );
                    t1.Commit();
                }
                catch( Exception ex )
                {
                    // On an exception the brace is undone and the error is shown; the method then
                    // carries on and still returns Succeeded.
                    t1.RollBack();
                    ex.Show();
                }
            }

            if( chkUseRange.Checked )
            {
                //框选檩条和主梁
                var eles = this.wrapper.UIApp.WindowSelectElement( "请框选屋面檩条和主梁！",
                    new FreeSelectionFilter( SelectionOption.FilterFamilyInstance ) );
                // A cancelled window selection returns before any transaction starts.
                if( eles == null ) return Result.Cancelled;

                var beams = new List<FamilyInstance>();
                var purlines = new List<FamilyInstance>();
                foreach( var ele in eles )
                {
                    var fi = ele.GetFamilyInstance();
                    // Elements tagged Primary go to the beam list and those tagged Purline go to the
                    // purline list; anything else in the window is ignored.
                    if( fi.GetBeamXData() == BeamTypeEnum.Primary )
                    {
                        beams.Add( fi );
                    }
                    else if( fi.GetBeamXData() == BeamTypeEnum.Purline )
                    {
                        purlines.Add( fi );
                    }
                }

                // All pairs share one transaction, so an exception in any pair rolls back every
                // brace created in this run.
                var t2 = new Transaction( this.wrapper.Doc, Guid.NewGuid().ToString() );
                t2.Start();
                try
                {
                    var fsi = BeamSection.GetBeamType( this.wrapper.Doc, SectionEnum.HotRolledAngleIron, SectionType );
                    // Returning here rolls t2 back first.
                    if( fsi == null )
                    {
                        t2.RollBack();
                        return Result.Cancelled;
                    }
                    // Every beam is tried against every purline; 3 beams and 10 purlines give 30
                    // calls. Pairs that do not cross return early in CreatePurlineBrace.
                    foreach( var beam in beams )
                    {
                        foreach( var purline in purlines )
                        {
                            CreatePurlineBrace( beam, purline, fsi );
                        }
                    }
                    t2.Commit();
                }
                catch( Exception ex )
                {
                    t2.RollBack();
                    ex.Show();
                }
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// 创建檩条隅撑
        /// </summary>
        /// <param name="fiBeam">主梁</param>
        /// <param name="fiPurline">檩条</param>
        /// <param name="familySymbol">隅撑规格族类型</param>
        private void CreatePurlineBrace( FamilyInstance fiBeam, FamilyInstance fiPurline, FamilySymbol familySymbol )
        {
            var cPurline = fiPurline.Location.GetCurve();
            var cBeam = fiBeam.Location.GetCurve();
            // Both curves go through NewZ() before intersecting; without a crossing point no brace
            // is made for this pair.
            var iPoint = cBeam.NewZ().GetIntersection( cPurline.NewZ() );
            if( iPoint == null ) return;

            // The crossing point takes the Z of the purlin's start point, so the offsets below lie
            // at purlin height.
            iPoint = iPoint.NewZ( cPurline.StartPoint().Z );
            var unitVector = cPurline.UnitVector();
            // The two side points lie a from the crossing along the purlin, e.g. 400 before and
            // 400 after, after ConvertToAPI turns the length into model units.
            var iPoint1 = iPoint - Distance.ConvertToAPI() * unitVector;
            var iPoint2 = iPoint + Distance.ConvertToAPI() * unitVector;

            #region 檩条隅撑位置 和 方向
            //找到檩条形状的最大面：面积
            //沿着法向移动，移动尺寸由族参数确定：参数
            //最大面的法向由 檩条绕檩条本身构件轴旋转：k2有限元坐标系的法向
            //檩条与隅撑的连接角度

            //以u-v为坐标系，w指向 面的法向
            var surface = GetMaxAreaFace( fiPurline );
            // If the purlin yields no face, the pair is skipped silently.
            if( null != surface )
            {
                //1连接的中点
                var iProject1 = surface.Project( iPoint );
                // Face.Project returns null when the point cannot be projected onto the face; then
                // neither brace is made.
                if( iProject1 != null )
                {
                    // Families without an "x" parameter get no offset off the face.
                    double x = 0;
                    if( familySymbol.ExsitsParameter( "x" ) )
                    {
                        x = familySymbol.GetParameterDouble( "x" ); //钢板偏移参数
                    }
                    var anglePurline = 0.0; //彎曲角度
                    anglePurline = fiPurline.GetBendAngle();
                    // The middle point is the shared end of both braces, pushed x along the face
                    // normal at that spot.
                    var ipO = iProject1.XYZPoint + x * surface.ComputeNormal( iProject1.UVPoint );

                    //2投影点
                    IntersectionResult iProject2 = surface.Project( iPoint1 );
                    // Each side is handled on its own, so one brace can be created while the other
                    // side's projection fails.
                    if( iProject2 != null )
                    {
                        XYZ normal1 = surface.ComputeNormal( iProject2.UVPoint );
                        XYZ ip1 = iProject2.XYZPoint + x * normal1;
                        CreateBrace( surface, familySymbol, ip1, ipO, anglePurline, normal1 );
                    }

                    //3投影点
                    IntersectionResult iProject3 = surface.Project( iPoint2 );
                    if( iProject3 != null )
                    {
                        XYZ normal2 = surface.ComputeNormal( iProject3.UVPoint );
                        XYZ ip2 = iProject3.XYZPoint + x * normal2;
                        CreateBrace( surface, familySymbol, ip2, ipO, anglePurline, normal2 );
                    }
                }
            }
            #endregion

        }

        /// <summary>
        /// 创建隅撑
        /// </summary>
        /// <param name="familySymbol">族类型</param>
        /// <param name="startPoint">起点</param>
        /// <param name="endPoint">终点</param>
        /// <param name="anglePurline">檩条角度</param>
        /// <param name="normal">檩条法向量</param>
        private void CreateBrace( Face face, FamilySymbol familySymbol, XYZ startPoint, XYZ endPoint, double anglePurline, XYZ normal )
        {
            //创建一根隅撑
            var offLen = 0.0;
            // Only below 4π/5 (144°) is the brace lengthened; e.g. Angle 45° and Distance 400 give
            // 400 × (1.4142 − 1) ≈ 165.7, and 0° gives 0.
            if( this.Angle < 4.0 * Math.PI / 5 )
            {
                offLen = Distance * (1 / Math.Cos( this.Angle ) - 1);
            }
            // The straight line from side point to middle point is passed with offLen to
            // ExtendEndMm.
            var curve = PubMethodR.CreateBound( startPoint, endPoint ).ExtendEndMm( offLen ) as Line;
            // The line is placed as a structural Brace on the active view's GenLevel.
            var fi = this.wrapper.Doc.Create.NewFamilyInstance( curve, familySymbol, this.wrapper.ActiveView.GenLevel, StructuralType.Brace );

            if( normal != null )
            {
                //判断是向上 还是向下旋转
                var cs = ( endPoint - startPoint ).AngleOnPlaneTo( normal, XYZ.BasisZ );
                if( cs > Math.PI )
                {
                    // The bend angle and the rotation sign are set per branch, so the two braces
                    // turn the opposite way by the same Angle.
                    fi.SetBendAngle( Math.PI / 2.0 - anglePurline );
                    this.RotateBrace( fi, -Angle, normal );
                }
                else
                {
                    fi.SetBendAngle( Math.PI + anglePurline );
                    this.RotateBrace( fi, Angle, normal );
                }
            }

        }

        /// <summary>
        /// 旋转隅撑
        /// </summary>
        /// <param name="fi">隅撑实例</param>
        /// <param name="angle">角度</param>
        /// <param name="normal">法向量</param>
        private bool RotateBrace( FamilyInstance fi, double angle, XYZ normal )
        {
            var rs = false;
            // If the instance has no LocationCurve, nothing is rotated and false is returned.
            var lc = fi.Location as LocationCurve;
            if( lc != null )
            {
                var curve = lc.Curve;
                var pnt1 = curve.GetEndPointVer( 0 );
                // The rotation axis starts at the point GetEndPointVer(0) returns and runs along
                // the face normal.
                var axis = PubMethodR.CreateBound( pnt1, pnt1 + normal ); //旋转轴
                rs = lc.Rotate( axis, angle );
            }

            return rs;
        }

        /// <summary>
        /// 获取最大面
        /// </summary>
        private Face GetMaxAreaFace( FamilyInstance beam )
        {
            // An element without faces yields an empty list, and the method returns null.
            var lst = beam.GetFaces().ToList();
            if( lst != null && lst.Count > 0 )
            {
                lst.Sort( new FaceCompare() );
                // After sorting with FaceCompare the last entry is returned; the caller uses it as
                // the largest face.
                return lst[lst.Count - 1];
            }
            return null;
        }

        #region 界面和数据绑定
        /// <summary>
        /// 绑定截面型号
        /// </summary>
        private void BoundSection()
        {
            var models = StandardSteelHelper.GetModelNames( "热轧等边角钢" );
            this.cmbSectionParam.Items.AddRange( models.ToArray() );

            //选中默认型号
            var index = this.cmbSectionParam.FindStringExact( "L50x3" );
            // If "L50x3" is not in the list, FindStringExact returns -1 and nothing is selected.
            // SectionType then fails on a null SelectedItem.
            this.cmbSectionParam.SelectedIndex = index;
        }

        /// <summary>
        /// 绑定螺栓直径
        /// </summary>
        private void BoundBolt()
        {
            var items = new[] { "12", "16", "20", "24", "30" };
            this.cmbBoltParam.Items.AddRange( items );

            // Index 1 selects "16" as the default bolt diameter.
            this.cmbBoltParam.SelectedIndex = 1;
        }

        /// <summary>
        /// 绑定钢材类型
        /// </summary>
        private void BoundSteel()
        {
            var items = new[] { "Q235", "Q345", "Q390", "Q420" };
            this.cmbSteelParam.Items.AddRange( items );

            // Index 0 selects "Q235".
            this.cmbSteelParam.SelectedIndex = 0;
        }

        /// <summary>
        /// 绑定a
        /// </summary>
        private void BoundDistance()
        {
            var items = new[] { "300", "350", "400", "450", "500", "550", "600" };
            this.cboDistance.Items.AddRange( items );

            // Index 2 selects "400", which replaces the designer text "600", so the default a
            // matches the fallback in Distance.
            this.cboDistance.SelectedIndex = 2;
        }
        #endregion

    }
}
