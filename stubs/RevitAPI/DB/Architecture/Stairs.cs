// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>
    /// A stairs element between a base and a top level (STAIRS_BASE_LEVEL_PARAM,
    /// STAIRS_TOP_LEVEL_PARAM, with STAIRS_BASE_OFFSET and STAIRS_TOP_OFFSET). Its runs, landings
    /// and railings are elements of their own that name it as their stairs; a StairsEditScope
    /// makes one.
    /// </summary>
    public class Stairs : Element
    {
        public Stairs()
        {
            builtInCategory = BuiltInCategory.OST_Stairs;
        }

        /// <summary>The risers the stairs should have; the riser height is the height over this number.</summary>
        public int DesiredRisersNumber
        {
            get { Parameter p = get_Parameter(BuiltInParameter.STAIRS_DESIRED_NUMBER_OF_RISERS); return p == null ? 0 : p.AsInteger(); }
            set { AddParameter(BuiltInParameter.STAIRS_DESIRED_NUMBER_OF_RISERS, value); }
        }

        public double ActualTreadDepth
        {
            get { Parameter p = get_Parameter(BuiltInParameter.STAIRS_ACTUAL_TREAD_DEPTH); return p == null ? 0 : p.AsDouble(); }
            set { AddParameter(BuiltInParameter.STAIRS_ACTUAL_TREAD_DEPTH, value); }
        }

        /// <summary>The height over the desired risers; 0 while no riser number is set.</summary>
        public double ActualRiserHeight
        {
            get { return DesiredRisersNumber > 0 ? Height / DesiredRisersNumber : 0; }
        }

        /// <summary>The elevation of the base level plus the base offset.</summary>
        public double BaseElevation
        {
            get { return LevelElevation(BuiltInParameter.STAIRS_BASE_LEVEL_PARAM) + DoubleOf(BuiltInParameter.STAIRS_BASE_OFFSET); }
        }

        /// <summary>The elevation of the top level plus the top offset.</summary>
        public double TopElevation
        {
            get { return LevelElevation(BuiltInParameter.STAIRS_TOP_LEVEL_PARAM) + DoubleOf(BuiltInParameter.STAIRS_TOP_OFFSET); }
        }

        public double Height
        {
            get { return TopElevation - BaseElevation; }
        }

        /// <summary>The risers of all runs.</summary>
        public int ActualRisersNumber
        {
            get { return Runs.Sum(r => r.ActualRisersNumber); }
        }

        public ICollection<ElementId> GetStairsRuns()
        {
            return Runs.Select(r => r.Id).ToList();
        }

        public ICollection<ElementId> GetStairsLandings()
        {
            return Document.Elements.OfType<StairsLanding>().Where(l => l.StairsId == Id).Select(l => l.Id).ToList();
        }

        public ICollection<ElementId> GetAssociatedRailings()
        {
            return Document.Elements.OfType<Railing>().Where(r => r.HostId == Id).Select(r => r.Id).ToList();
        }

        private IEnumerable<StairsRun> Runs
        {
            get { return Document.Elements.OfType<StairsRun>().Where(r => r.StairsId == Id); }
        }

        private double LevelElevation(BuiltInParameter parameterId)
        {
            Parameter p = get_Parameter(parameterId);
            Level level = p == null || Document == null ? null : Document.GetElement(p.AsElementId()) as Level;
            return level == null ? 0 : level.Elevation;
        }

        private double DoubleOf(BuiltInParameter parameterId)
        {
            Parameter p = get_Parameter(parameterId);
            return p == null ? 0 : p.AsDouble();
        }

        /// <summary>The stringers and carriages of the stairs; the stand-in builds none, so the list is empty.</summary>
        public ICollection<ElementId> GetStairsSupports()
        {
            return new List<ElementId>();
        }
    }
}
