/*
 * Base class for curtain-wall creators: a subclass supplies the wall type (Symbol) and Execute,
 * and this class turns placement curves into walls using the levels and offsets in the shared
 * ICurtainConfig. Placement curves come from two sources. GetInsertCurvies takes them from an
 * ElementCreateStyle built at the base level's elevation. GetInsertWallCurvies takes the location
 * curves of walls returned by PickWalls and trims each end by the config's left and right offsets.
 * Each curve is then passed to Create, which fills an ElementData and calls NewWall.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RAWall.Service
{
    public abstract class AbstractCurtainCreate : FamilyInstanceCreate, ICurtainCreate
    {
        protected ICurtainConfig config;

        public abstract WallType Symbol
        {
            get;
        }

        public abstract Result Execute();

        public AbstractCurtainCreate(ExternalDataWrapper wrapper, ICurtainConfig config)
           : base(wrapper)
        {
            this.config = config;
        }

        public ExternalDataWrapper Wrapper
        {
            get
            {
                return wrapper;
            }
        }

        public ICurtainConfig Config
        {
            get
            {
                return config;
            }
        }

        /// <summary>
        /// Uses the subclass's Symbol, so it depends on that property returning a usable wall type.
        /// </summary>
        public Wall Create(Curve curve)
        {
            return Create(curve, Symbol);
        }

        public Wall Create(Curve curve, WallType wallType)
        {
            ElementData data = new ElementData();
            data.EleType = wallType;
            data.BaseLevel = Config.BaseLevel;
            data.TopLevel = Config.TopLevelR;
            // Both offsets go through ToAPI before use, so the height below works with the
            // converted values, not the raw config values.
            data.BaseOffset = Config.BaseOffset.ToAPI();
            data.TopOffset = Config.TopOffset.ToAPI();
            // Height is the level gap plus the top offset minus the base offset. For example, base
            // level 0, top level 10, top offset 1 and base offset 2 give 10 - 0 + 1 - 2 = 9.
            data.Height = Config.TopLevelR.Elevation - Config.BaseLevel.Elevation + data.TopOffset - data.BaseOffset;
            // The input curve is moved to the top level's elevation, whatever Z it had before.
            data.LCurve = curve.NewZ(Config.TopLevelR.Elevation);
            return data.NewWall();
        }

        private bool PredicateHandle(Element element)
        {
            if (element is Wall)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// On failure, curvies stays null and Failed is returned.
        /// </summary>
        public Result GetInsertCurvies(CreateStyles createType, out Curve[] curvies)
        {
            curvies = null;
            ElementCreateStyle wallCreateStyle = new ElementCreateStyle(
                wrapper, Config.BaseLevel.Elevation
               );
            List<Curve> boudaryCurves = null;
            // The Grid style yields at most one curve, which is wrapped in a list so both branches
            // end with the same emptiness check.
            if (createType == CreateStyles.Grid)
            {
                Curve gridCurve = wallCreateStyle.GetCreateCurveUseGrid();
                if (gridCurve != null)
                {
                    boudaryCurves = new List<Curve>();
                    boudaryCurves.Add(gridCurve);
                }
            }
            else
            {
                boudaryCurves = wallCreateStyle.GetCreateCurve(createType);
            }
            if (boudaryCurves == null || boudaryCurves.Count == 0)
            {
                return Result.Failed;
            }
            curvies = boudaryCurves.ToArray();
            return Result.Succeeded;
        }

        public Result GetInsertWallCurvies(CreateStyles createType, out Curve[] curvies)
        {
            curvies = null;
            CreateStyleUnitls createStyle = new CreateStyleUnitls(wrapper);
            // If no walls are returned, the method gives Failed with null curvies.
            Wall[] walls = createStyle.PickWalls(createType);
            if (walls == null || walls.Length == 0)
            {
                return Result.Failed;
            }
            List<Curve> curves = new List<Curve>();
            Curve curve;
            foreach (Wall wall in walls)
            {
                curve = wall.Location.GetCurve();
                // Walls without a curve location are skipped, so Succeeded can still come back
                // with an empty array.
                if (curve != null)
                {
                    // The offsets are negated, so a positive LeftOffset or RightOffset shortens
                    // the curve at that end instead of lengthening it.
                    Curve curve1 = curve.ExtendStartMm(-Config.LeftOffset);
                    Curve curve2 = curve1.ExtendEndMm(-Config.RightOffset);
                    curves.Add(curve2);
                }

            }

            curvies = curves.ToArray();
            return Result.Succeeded;
        }
    }
}
