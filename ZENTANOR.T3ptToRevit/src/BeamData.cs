/*
 * Converts one imported structural element record into beam or brace data that can later be placed
 * in Revit. NewData reads the record's id, end offsets, support widths, floor, material,
 * eccentricities, section, end points and end release flags into the object. BraceData reuses that
 * reading, then recomputes the end offsets and extends its end points along the element's curve.
 * Create builds a curve from the stored end points and bulge, and the brace override writes a
 * structural usage parameter on whatever element the base call returns.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit 
{
    public class BeamData : EntityData
	{
		#region 构造函数

                /// <summary>
        /// 创建梁结构数据，并完成id的赋值操作
        /// </summary>
        public BeamData()
        {
            // Only the type id is fixed here; geometry, offsets and section stay unset until
            // NewData fills them.
            m_TypeId = EntityType.BEAM;
        }

        #endregion

        #region 构件属性

        /// <summary>
        /// 起始点
        /// </summary>
        public XYZ StartPoint { get; set; }
        
        /// <summary>
        /// 结束点
        /// </summary>
        public XYZ EndPoint { get; set; }
              
        /// <summary>
        /// 需要应用到Revit里定位实体
        /// </summary>
        public Curve LocationCurve { get; set; }

        /// <summary>
        /// 是否可以合并
        /// </summary>
        public bool IsMerger { get; set; }
        /// <summary>
        /// 合并梁ID号
        /// </summary>
        public List<int> MergerBeams { get; set; }
       
        /// <summary>
        /// 开始高度
        /// </summary>
        public int StartZZ { get; set; }
        /// <summary>
        /// 终止高度
        /// </summary>
        public int EndZZ { get; set; }
   
        /// <summary>
        /// 轴变截面之前的段号
        /// </summary>
        public int BeamStrideNo { get; set; }
        /// <summary>
        /// 轴变截面之文段号
        /// </summary>
        public int BeamSegmentNo { get; set; }
        /// <summary>
        /// 跨中跨数
        /// </summary>
        public int BeamStrideCount { get; set; }
        /// <summary>
        /// 轴变截面的段数
        /// </summary>
        public int BeamSegmentCount { get; set; }
              
        /// <summary>
        /// 开始处偏移量，用于梁伸入半入墙的情况,偏移方向沿着构建的x轴反方向
        /// </summary>
        public double StartOffset { get; set; }
        /// <summary>
        /// 结束处偏移量，用于梁伸入半入墙的情况,偏移方向沿着构建的x轴方向
        /// </summary>
        public double EndOffset { get; set; }
        /// <summary>
        /// 梁上下方向偏移，沿着表现z轴方向下正上负
        /// </summary>
        public double ZAxisOffset { get; set; }

        /// <summary>
        /// 梁头伸长度
        /// </summary>
        public double StartExtension { get; set; }
        /// <summary>
        /// 梁尾伸长度
        /// </summary>
        public double EndExtension { get; set; }

        /// <summary>
        /// 梁长
        /// </summary>
        public double Length { get; set; }
       
        /// <summary>
        /// 标记开始有没有和别的构件连接，只有墙和柱，梁
        /// </summary>
        public bool IsStartConnection { get; set; }
        /// <summary>
        /// 标记结束有没有和别的构件连接
        /// </summary>
        public bool IsEndConnection { get; set; }

        /// <summary>
        /// 开始处的递进系数
        /// </summary>
        public double StartOffSet { get; set; }
        /// <summary>
        /// 结束处的递进系数
        /// </summary>
        public double EndOffSet { get; set; }

		/// <summary>
        /// 开始处节点情况,0为铰节点，-1为刚节点
        /// </summary>
        public bool StartIsGJ { get; set; }
        /// <summary>
        /// 结束处节点情况,0为铰节点，-1为刚节点
        /// </summary>
        public bool EndIsGJ { get; set; }

        /// <summary>
        /// 开始处支座宽
        /// </summary>
        public double StartColumnWidth { get; set; }

        /// <summary>
        /// 结束处支座宽
        /// </summary>
        public double EndColumnWidth { get; set; }

        #endregion
        
        /// <summary>
        /// The curve is built only when the argument is a BeamData, from its StartPt, EndPt and
        /// Bulge; as written this method returns null for every input.
        /// </summary>
        public override Element Create(EntityData data)
        {
            BeamData beamData = data as BeamData;
            if(beamData!=null)
            {
                XYZPair pair = new XYZPair(beamData.StartPt, beamData.EndPt);
                pair.NewCurve(beamData.Bulge);
            }
               
            return null;
        }

        public override void NewData(FileBaseData data)
        {
           
            // When the record is not a FileElementData, no property of this object is assigned.
            FileElementData data1 = data as FileElementData;

            if (data1 != null)
            {
                ID = data1.Id.ToString() ;

                Bulge = data1.Bulge;
                //左支座偏移
                StartOffSet =- (data1.Data_StartOffset.Offset - data1.Data_StartOffset.ColumnWidth2);
                // The stored factor is the support width minus the record's offset: an offset of
                // 300 with a support width of 200 gives -(300 - 200) = -100.
                EndOffSet =-( data1.Data_EndOffset.Offset - data1.Data_EndOffset.ColumnWidth2);
                StartColumnWidth = data1.Data_StartOffset.ColumnWidth2; //左支座宽度
                EndColumnWidth = data1.Data_EndOffset.ColumnWidth2;     //右支座宽度

                FloorID = data1.Data_ElementGroup.FloorID;

                // With no material in the record, Material keeps whatever value it already held.
                if (data1.Data_Material != null)
                {
                    Material = (data1.Data_Material.Name);
                }

                // The eccentricities are read before the points because each point adds the
                // eccentricity of its own end.
                StartZOffSet=  data1.Data_StartEccentricity.Eccentricity.ConvertToAPI();
                EndZOffSet = data1.Data_EndEccentricity.Eccentricity.ConvertToAPI();
                
                // ConvertToSection maps the record's section data to this object's Section.
                Section = ConvertToSection(data1.Data_SectionD);
                StartPt = (data1.Data_StartPt.Point).ConvertToAPI() + StartZOffSet;
                EndPt = (data1.Data_EndPt.Point).ConvertToAPI() + EndZOffSet;


                // The release flags are copied as-is for each end.
                StartIsGJ = data1.Data_ReleaseData.StartIsGJ;//专对铰接节点
                EndIsGJ = data1.Data_ReleaseData.EndIsGJ;
                // Set on every successful read; BraceData resets both type values after calling
                // this method.
                TypeId = EntityType.BEAM;
                StructType = StructuralType.Beam;
            }          
        }
	}

    /// <summary>
    /// A brace shares all of a beam's fields and its import logic, but uses the raw end offsets and
    /// stretches its end points along the curve.
    /// </summary>
    public class BraceData : BeamData
    {

        public BraceData()
        {
        }

        public override Element Create(EntityData data)
        {
            
            // The usage parameter is written only when the base call yields an element.
            Element elem=base .Create (data );

            if (elem != null)
            {
                // The integer 7 is written to the instance structural usage parameter.
                elem.SetParameter(BuiltInParameter.INSTANCE_STRUCT_USAGE_PARAM, 7);
            }
            
            return elem;
        }

        public override void NewData(FileBaseData data)
        {
            // The base runs first, so every assignment below overwrites what it set.
            base.NewData(data);
            TypeId = EntityType.BRACE;

            StructType = StructuralType.Brace;

            FileElementData data1 = data as FileElementData;

            if (data1 != null)
            {
                // Unlike a beam, the support width is not subtracted: an offset of 300 gives -300.
                StartOffSet =- data1.Data_StartOffset.Offset;
                EndOffSet =- data1.Data_EndOffset.Offset;
            }           
            
            //对支撑实体做端部延伸处理
            XYZPair pair = new XYZPair(StartPt,EndPt );
            // The curve runs through the points that already include the eccentricities. This step
            // runs even when the cast above fails, using whatever points are already held.
            Curve curve =pair.NewCurve(Bulge); 

            // Both ends are extended from the same original curve, so moving the start does not
            // change where the end extension begins.
            StartPt=curve.ExtendStartMm(StartOffSet).StartPoint();
            EndPt = curve.ExtendEndMm(EndOffSet).EndPoint();
        }
    }  
}
