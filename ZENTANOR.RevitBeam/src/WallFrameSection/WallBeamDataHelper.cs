/*
 * Gathers the inputs for placing beam and column members between two existing family instances.
 * Dialog values are read live from the form, and geometry comes from the two instances' analytical
 * curves. GetData is the entry point. It fills the levels, Height and Length, then the spacing
 * Count, then the column end offsets, then the shifted end points. Max and Min must be set before
 * GetData, because the final positioning reads them. Each read of a symbol property repeats the
 * type lookup in the document.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Structure;
using System.Windows.Forms;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBeam.WallFrameSection
{
    public class WallBeamDataHelper
    {
        /// <summary>
        /// Amount, before ConvertToAPI, by which GetPosition puts Point beyond Max or Min.
        /// </summary>
        private const double offSet = 60;
        private const double distance = 35;
        private ExternalDataWrapper wraper;
        /// <summary>
        /// Backs most properties with no caching, so each read reflects the form's current values.
        /// </summary>
        private WallBeamForm form;       
        public WallBeamDataHelper(ExternalDataWrapper wraper, WallBeamForm form)
        {
            this.wraper = wraper;
            this.form = form;          
        }
        private string SteelType 
        { 
            get 
            {
                return this.form.SteelName;
            }
        }
        private string ModelNo
        {
            get
            {
                return this.form.SteelNo;
            }
        }
        private string CgName
        {
            get
            {
                return this.form.CgName;
            }
        }
        private string CgModel
        {
            get
            {
                return this.form.CgNo;
            }
        }
        public double Height { get; private set; }
        public double Length { get; private set; }        
        /// <summary>
        /// Spacing between members, converted on each read; GetData divides the usable height by
        /// it.
        /// </summary>
        public double Distance { get { return this.form.Distance.ConvertToAPI(); } }
        public double LevelHeight { get { return this.form.LevelHeight.ConvertToAPI(); }}
        public double BaseOffSet { get; private set; }
        public double LeftDistance { get { return this.form.LeftSpace.ConvertToAPI(); } }
        public double RightDistance { get { return this.form.RightSpace.ConvertToAPI(); } }
        public double ColumnBaseSet { get; private set; }
        public double ColumnTopSet { get; private set; }
        public int LaTiaoCount { get { return this.form.Count; } }
        /// <summary>
        /// Set by GetData: -1 for an unusable spacing, 0 when at most one spacing fits, otherwise
        /// the truncated quotient.
        /// </summary>
        public int Count { get; private set; }
        public double Diameter { get { return this.form.Diameter; } } 
        /// <summary>
        /// Extents supplied by the caller before GetData; GetPosition aligns to Max for Dir.上近墙布置
        /// and Dir.右近墙布置 and to Min for the other two.
        /// </summary>
        public double Max { private get; set; }
        public double Min { private get; set; }
        public LevelTagDir Direction
        {
            get
            {
                return this.form.Dir;
            }
        }
        public bool TopBeamFlag
        {
            get
            {
                return this.form.IsTopBeam;
            }
        }

        public bool BBaseLt
        {
            get
            {
                return this.form.BBaseLt;
            }
        }
        public bool BTopLt
        {
            get
            {
                return this.form.BTopLt;
            }
        }

        public bool BBaseCg
        {
            get
            {
                return this.form.BBaseCg;
            }
        }
        public bool BTopCg
        {
            get
            {
                return this.form.BTopCg; 
            }
        }
        public Autodesk.Revit.DB.Level BaseLevel { get; private set; }
        public Autodesk.Revit.DB.Level TopLevel { get; private set; }
        public XYZ StartPoint { get; private set; }
        public XYZ EndPoint { get; private set; }
        public XYZ Point { get; private set; }
        public FamilySymbol BeamSymbol
        {
            get
            {
				FamilySymbol symbol = null;                
				// A fresh lookup by section kind and size on every read, using SteelType and
				// ModelNo from the form.
				symbol = FrameSection.BeamSection.GetBeamType(wraper.Doc,SectionDefinition.ToEnum(SteelType),ModelNo);
                return symbol;
            }
        }
        public FamilySymbol ColumnSymbol
        {
            get
            {
				FamilySymbol symbol = null;               
				symbol = FrameSection.ColumnSection.GetColumnType(wraper.Doc,SectionDefinition.ToEnum(CgName),CgModel);
                return symbol;
            }
        }
        public FamilySymbol CirSteelColumnSymbol
        {
            get
            {
                FamilySymbol symbol = null;
                // Type name is built from Diameter, e.g. 20 gives "D-20"; the circular beam type
                // below uses the same name.
                symbol = FrameSection.ColumnSection.GetColumnType(wraper.Doc, SectionEnum.CircleSteel, "D-" + Diameter);
                return symbol;
            }
        }
        public FamilySymbol CirSteelBeamSymbol
        {
            get
            {
                FamilySymbol symbol = null;
                symbol = FrameSection.BeamSection.GetBeamType(wraper.Doc, SectionEnum.CircleSteel, "D-" + Diameter);
                return symbol;
            }
        }

        /// <summary>
        /// Levels and Height come from f1; the span runs from the start of f1's analytical curve to
        /// the start of f2's; dir picks the axis for Length and for the shift in GetPosition.
        /// </summary>
        public void GetData(FamilyInstance f1,FamilyInstance f2,Dir dir)
        {           
            BaseLevel = VersionAdapter.GetLevel(f1);
            TopLevel = f1.GetTopLevel();
            AnalyticalModel m1 =f1.GetAnalyticalModel();
            AnalyticalModel m2 = f2.GetAnalyticalModel();
            Curve c1 = m1.GetCurve();
            Curve c2 = m2.GetCurve();
           // Height is the first column's curve length.
           Height = c1.Length;
           StartPoint = c1.StartPoint();
           EndPoint = c2.StartPoint();
           switch (dir)
           {
               case Dir.左近墙布置:
               case Dir.右近墙布置:
                   // For 左近墙布置 and 右近墙布置 the span lies along Y, e.g. starts at Y 2 and Y 8 give
                   // Length 6; every other dir uses X.
                   Length = Math.Abs(EndPoint.Y - StartPoint.Y);
                   break;
               default:
                   Length = Math.Abs(EndPoint.X - StartPoint.X);
                   break;
           }
           // Count = -1 marks a spacing that is not positive or does not fit in the height at all.
           if (Distance<=0||Distance> Height||BaseOffSet+Distance>Height)
           {
               Count = -1;
           }
           else
           {
               // Usable height is Height less BaseOffSet and LevelHeight. LevelHeight is not in
               // the -1 test, so a negative usable height ends here with Count 0. E.g. usable 800
               // with Distance 1000 gives 0.8, so Count 0; exactly 1 also gives 0.
               if ((Height-BaseOffSet-LevelHeight)/Distance<=1)
               {
                   Count = 0;
               }
               else
               {
                   // Truncates the quotient, e.g. 3.7 gives 3.
                   Count = (int)Math.Truncate((Height-BaseOffSet-LevelHeight)/Distance);
                   // A % result is below Distance, so it can match Distance within IsEqual only
                   // through rounding; one is then taken off. E.g. usable 3000, Distance 1000:
                   // quotient 3, remainder 0, Count stays 3.
                   if (DoubleExt.IsEqual((Height - BaseOffSet - LevelHeight) % Distance - Distance, 0d))
                   {
                       Count -= 1;
                   }
               }
           }
           SetColumnSet();
           GetPosition(dir);           
        }

        /// <summary>
        /// Shift added to Max or Min for the beam line. It is +h of the beam type for 上近墙布置 or
        /// 右近墙布置 with 上, and -h for 下近墙布置 or 左近墙布置 with 下. It is 0 otherwise. E.g. h 0.5 on 上近墙布置
        /// with 上 puts the line at Max + 0.5.
        /// </summary>
        private double HorizonOffSet(Dir dir)
        {
            double hOffset=0;
            switch (dir)
            {
                case Dir.上近墙布置:
                    switch (Direction)
                    {
                        case LevelTagDir.上:
                             hOffset = BeamSymbol.GetParameterDouble("h");
                            break;
                        case LevelTagDir.下:
                             hOffset = 0;
                            break;
                    }
                    break;

                case Dir.下近墙布置:
                    switch (Direction)
                    {
                        case LevelTagDir.上:
                             hOffset = 0;
                            break;
                        case LevelTagDir.下:
                             hOffset = -BeamSymbol.GetParameterDouble("h");
                            break;
                    }
                    break;

                case Dir.左近墙布置:
                    switch (Direction)
                    {
                        case LevelTagDir.上:
                              hOffset = 0;
                            break;
                        case LevelTagDir.下:
                             hOffset = -BeamSymbol.GetParameterDouble("h");
                            break;
                    }
                    break;
                case Dir.右近墙布置:
                    switch (Direction)
                    {
                        case LevelTagDir.上:
                             hOffset = BeamSymbol.GetParameterDouble("h");
                            break;
                        case LevelTagDir.下:
                             hOffset = 0;
                            break;
                    }
                    break;               
                default:
                    break;
            }
            return hOffset;
        }
        /// <summary>
        /// Section types other than these two, or a Direction other than 上 or 下 on HotRolledGSteel,
        /// leave both offsets at their previous values.
        /// </summary>
        private void SetColumnSet()
        {
            switch (SectionDefinition.ToEnum(SteelType))
            {
                case SectionEnum.HotRolledGSteel:
                    switch (Direction)
                    {
                        case LevelTagDir.上:
                            // E.g. t 0.3 and x 0.1 give base 0.2 and top -0.1 for 上; 下 gives base
                            // 0.1 and top -0.2, the same pair swapped and negated.
                            ColumnBaseSet = BeamSymbol.GetParameterDouble("t") - BeamSymbol.GetParameterDouble("x");
                            ColumnTopSet = -BeamSymbol.GetParameterDouble("x");
                            break;
                        case LevelTagDir.下:
                            ColumnBaseSet = BeamSymbol.GetParameterDouble("x");
                            ColumnTopSet = BeamSymbol.GetParameterDouble("x") - BeamSymbol.GetParameterDouble("t");
                            break;
                        default:
                            break;
                    }
                    break;
                case SectionEnum.HJCircleSteel:
                    // Half of tw each way, e.g. tw 0.02 gives top -0.01 and base 0.01.
                    ColumnTopSet = -BeamSymbol.GetParameterDouble("tw") / 2;
                    ColumnBaseSet = BeamSymbol.GetParameterDouble("tw") / 2;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Moves StartPoint and EndPoint across the span onto Max or Min plus HorizonOffSet. Point
        /// goes to Max plus offSet or Min minus offSet. An unlisted dir changes none of the three.
        /// </summary>
        private void GetPosition(Dir dir)
        {
            switch (dir)
            {
                case Dir.上近墙布置:
                    Point = StartPoint.NewY(Max + offSet.ConvertToAPI());
                    StartPoint = StartPoint.NewY(Max + HorizonOffSet(dir));
                    EndPoint = EndPoint.NewY(Max + HorizonOffSet(dir));
                    break;
                case Dir.下近墙布置:
                    Point = StartPoint.NewY(Min - offSet.ConvertToAPI());
                    StartPoint = StartPoint.NewY(Min + HorizonOffSet(dir));
                    EndPoint = EndPoint.NewY(Min + HorizonOffSet(dir));
                    break;
                case Dir.左近墙布置:
                    Point = StartPoint.NewX(Min - offSet.ConvertToAPI());
                    StartPoint = StartPoint.NewX(Min + HorizonOffSet(dir));
                    EndPoint = EndPoint.NewX(Min + HorizonOffSet(dir));
                    break;
                case Dir.右近墙布置:
                    Point = StartPoint.NewX(Max + offSet.ConvertToAPI());
                    StartPoint = StartPoint.NewX(Max + HorizonOffSet(dir));
                    EndPoint = EndPoint.NewX(Max + HorizonOffSet(dir));
                    break;
                default:
                    break;
            }
        }
    }
}
