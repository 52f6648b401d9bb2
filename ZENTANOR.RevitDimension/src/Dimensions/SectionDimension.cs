/*
 * Adds dimension strings in elevation and section views through three user commands. One spans
 * picked grids, one spans picked levels, and one runs up the heights of doors and windows in
 * picked walls. Each command checks the active view type, takes picks through the wrapper's UI
 * application, gathers references into ReferenceArray objects, and creates dimensions through the
 * wrapper's creation document, applying the document's dimension type when one is returned.
 * Heights or positions that no existing element supplies get a short reference plane built against
 * the active view's sketch plane, with a model curve as a fallback on the grid path. A null pick
 * at any prompt ends the command without changes.
 */
using System.Linq;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.Creation;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.ApplicationServices;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitDimension.Dimensions
{
	public class SectionDimension
	{
		/// <summary>
		/// Supplies the active view, document, creation document and UI application used by every
		/// method; it is set once in the constructor.
		/// </summary>
		private ExternalDataWrapper wrapper;
		/// <summary>
		/// Length of the short helper segments drawn for reference planes and model curves,
		/// converted once with ConvertToAPI.
		/// </summary>
		private double ModelCurveLength = DoubleExtend.ConvertToAPI(10.0);

		public SectionDimension(ExternalDataWrapper _wrapper)
		{
			wrapper = _wrapper;
		}

		/// <summary>
		/// Needs two picked grids that are both straight and parallel; otherwise the method returns
		/// without creating anything.
		/// </summary>
		public void GridDimension()
		{
			if (wrapper.ActiveView.ViewType == ViewType.Elevation || wrapper.ActiveView.ViewType == ViewType.Section)
			{
				List<Grid> grids = wrapper.Doc.GetGrids();
				Reference reference = wrapper.UIApp.PickReference("点取标注起始轴线<退出>：", SelectionFilters.Grid);
				if (!(reference is null))
				{
					Reference reference2 = wrapper.UIApp.PickReference("点取标注终止轴线点:", SelectionFilters.Grid);
					if (!(reference2 is null))
					{
						_ = wrapper.Doc.ActiveView.RightDirection;
						XYZ upDirection = wrapper.Doc.ActiveView.UpDirection;
						Grid grid = wrapper.Doc.GetElement(reference) as Grid;
						Grid grid2 = wrapper.Doc.GetElement(reference2) as Grid;
						if (!(grid is null) && !(grid2 is null) && grid.Curve.IsLine() && grid2.Curve.IsLine())
						{
							Line line = grid.Curve as Line;
							Line line2 = grid2.Curve as Line;
							if (line.IsParallel(line2))
							{
								// Keeps only straight grids parallel to the first pick, so the
								// scan for intermediate grids and the later hiding touch only
								// grids of that direction; the two picked grids are still in the
								// list at this point.
								grids.RemoveAll((Grid p) => !p.Curve.IsLine() || !((p.Curve as Line).IsParallel(line)));
								ReferenceArray referenceArray = new ReferenceArray();
								// referenceArray2 holds only the two picked grids and becomes the
								// overall string; referenceArray is filled by GetReferenceArray
								// with gridTwo plus one helper reference per grid on gridOne's
								// side.
								ReferenceArray referenceArray2 = new ReferenceArray();
								referenceArray2.Append(reference);
								referenceArray2.Append(reference2);
								Line minLine = GetMinLine(reference, line, line2);
								if (minLine is null)
								{
									return;
								}
								// Both dimension lines lie below the base line along -UpDirection:
								// the first 3000 away, the second a further 800, so the overall
								// string sits 3800 below, outside the detailed one.
								Line dimLine = GetDimLine(minLine, -upDirection, 3000.0);
								Line dimLine2 = GetDimLine(dimLine, -upDirection, 800.0);
								GetReferenceArray(grids, grid, grid2, referenceArray, dimLine.StartPoint().Z);
								Dimension dimension = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, dimLine, referenceArray);
								Dimension dimension2 = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, dimLine2, referenceArray2);
								DimensionType dimensionType = wrapper.Doc.GetDimensionType();
								if (!(dimensionType is null))
								{
									dimension2.DimensionType = dimensionType;
									dimension.DimensionType = dimensionType;
								}
								// The picked grids are taken out so only the other parallel grids
								// are hidden; the detailed string measures to helper references at
								// their positions, not to those grids.
								grids.RemoveAll((Grid p) => p.Id.Equals(grid.Id) || p.Id.Equals(grid2.Id));
								HideGrid(grids);
							}
						}
					}
				}
			}
			else
			{
				MessageShow.Show("请选择要标注的立面或剖面!");
			}
		}

		private void HideGrid(List<Grid> grids)
		{
			List<ElementId> gridIds = new List<ElementId>();
			foreach (Grid grid in grids)
			{
				gridIds.Add(grid.Id);
			}
			if (gridIds.Count > 0)
			{
				wrapper.ActiveView.HideElements(gridIds);
			}
		}

		/// <summary>
		/// Starts at the base line's start point, moved by length (converted with ConvertToAPI)
		/// along vector, and runs 100 internal units along the view's right direction.
		/// </summary>
		private Line GetDimLine(Line line, XYZ vector, double length)
		{
			XYZ pt = line.StartPoint() + vector * length.ConvertToAPI();
			XYZ point = pt + wrapper.ActiveView.RightDirection * 100.0;
			return PubMethodR.CreateBound(pt, point);
		}

		/// <summary>
		/// Projects both grid start points onto the sketch plane, joins them, and shifts the
		/// segment with OffsetPoint using the lowest point from GetMinZPoint, or the first grid's
		/// pick point when that scan finds nothing. Returns null after a message when the view has
		/// no sketch plane, which stops GridDimension.
		/// </summary>
		private Line GetMinLine(Reference pickOne, Line one, Line two)
		{
			Line result = null;
			XYZ oneStart = one.StartPoint();
			XYZ twoStart = two.StartPoint();
			if (wrapper.ActiveView.SketchPlane is null)
			{
				MessageShow.Show("请设置工作平面!");
				return null;
			}
			Plane plane = wrapper.ActiveView.SketchPlane.GetPlane();
			if (!(plane is null))
			{
				oneStart = plane.Project(oneStart);
				twoStart = plane.Project(twoStart);
			}
			if (!(oneStart is null) && !(twoStart is null))
			{
				XYZ minPoint = GetMinZPoint();
				minPoint = ((minPoint is null) ? pickOne.GlobalPoint : minPoint);
				result = PubMethodR.CreateBound(oneStart, twoStart);
				result = result.OffsetPoint(minPoint);
			}
			return result;
		}

		/// <summary>
		/// Compares each grid's direction to its foot on gridTwo with gridOne's, keeping grids on
		/// gridOne's side. Example: grids at x=0 (gridOne), 6, 12 (gridTwo) and 18 give +x for 0
		/// and 6, which are kept, a zero vector for 12 and -x for 18, which are skipped. If gridOne
		/// has no foot or lies on gridTwo, nothing is appended.
		/// </summary>
		private List<Grid> GetReferenceArray(List<Grid> grids, Grid gridOne, Grid gridTwo, ReferenceArray sumDimension, double z)
		{
			List<Grid> keptGrids = new List<Grid>();
			XYZ oneStart = gridOne.Curve.StartPoint();
			XYZ oneFoot = gridTwo.Curve.VerticalPoint(oneStart);
			if (oneFoot is null)
			{
				return keptGrids;
			}
			XYZ sideDir = oneFoot.Subtract(oneStart).Normalize();
			if (sideDir.IsEqual(XYZ.Zero))
			{
				return keptGrids;
			}
			sumDimension.Append(new Reference(gridTwo));
			foreach (Grid grid in grids)
			{
				XYZ gridStart = grid.Curve.StartPoint();
				XYZ gridFoot = gridTwo.Curve.VerticalPoint(gridStart);
				if (gridFoot is null)
				{
					continue;
				}
				XYZ gridDir = gridFoot.Subtract(gridStart).Normalize();
				if (!gridDir.IsEqual(XYZ.Zero) && gridDir.IsEqual(sideDir))
				{
					Plane plane = wrapper.ActiveView.SketchPlane.GetPlane();
					if (!(plane is null))
					{
						XYZ projected = plane.Project(gridStart);
						if (!(projected is null))
						{
							AddReference(sumDimension, projected);
							keptGrids.Add(grid);
						}
					}
				}
			}
			return keptGrids;
		}

		/// <summary>
		/// Draws a segment of ModelCurveLength up from the point along the view's up direction and
		/// references a reference plane through it; when CreateReferencePlane returns null, a model
		/// curve on the sketch plane supplies the reference instead.
		/// </summary>
		private void AddReference(ReferenceArray sumDimension, XYZ point)
		{
			XYZ upDirection = wrapper.ActiveView.UpDirection;
			XYZ point2 = point + upDirection * ModelCurveLength;
			Curve curve = PubMethodR.CreateBound(point, point2);
			ReferencePlane referencePlane = CreateReferencePlane(curve.StartPoint(), curve.EndPoint());
			if (!(referencePlane is null))
			{
				sumDimension.Append(referencePlane.Reference);
				return;
			}
			ModelCurve modelCurve = wrapper.DocCreater.NewModelCurve(curve, wrapper.ActiveView.SketchPlane);
			sumDimension.Append(new Reference(modelCurve));
		}

		/// <summary>
		/// Reads the origin of the active view's sketch plane, so callers need a sketch plane set
		/// on the view.
		/// </summary>
		private XYZ GetPointBySketchPlane()
		{
			Plane plane = wrapper.ActiveView.SketchPlane.GetPlane();
			return plane.Origin;
		}

		/// <summary>
		/// The first pick point fixes the line for the two picked levels; the second pick only sets
		/// the direction in which the second string is offset.
		/// </summary>
		public void LevelDimension()
		{
			if (wrapper.ActiveView.ViewType == ViewType.Elevation || wrapper.ActiveView.ViewType == ViewType.Section)
			{
				List<Level> levels = wrapper.Doc.GetLevels();
				Reference reference = wrapper.UIApp.PickReference("点取标注起始标高线<退出>：", SelectionFilters.Level);
				if (!(reference is null))
				{
					Reference reference2 = wrapper.UIApp.PickReference("点取标注终止标高线:", SelectionFilters.Level);
					if (!(reference2 is null))
					{
						XYZ firstPoint = wrapper.UIApp.PickPointT("请选择第一道尺寸线位置:");
						if (!(firstPoint is null))
						{
							XYZ secondPoint = wrapper.UIApp.PickPointT("请选择第二道尺寸线位置:");
							if (!(secondPoint is null))
							{
								ReferenceArray referenceArray = new ReferenceArray();
								referenceArray.Append(reference);
								referenceArray.Append(reference2);
								ReferenceArray referenceArray2 = new ReferenceArray();
								Level level = wrapper.Doc.GetElement(reference) as Level;
								Level level2 = wrapper.Doc.GetElement(reference2) as Level;
								if (!(level is null) && !(level2 is null))
								{
									foreach (Level item in levels)
									{
										// Inclusive range in either order, so both picked levels
										// and every level between them are added whichever was
										// picked first.
										if ((level.Elevation <= item.Elevation && item.Elevation <= level2.Elevation) || (level2.Elevation <= item.Elevation && item.Elevation <= level.Elevation))
										{
											referenceArray2.Append(new Reference(item));
										}
									}
									Line line = PubMethodR.CreateBound(firstPoint, firstPoint.NewZ(firstPoint.Z + 1000.0));
									Line boundLine = PubMethodR.CreateBound(secondPoint, secondPoint.NewZ(firstPoint.Z + 1000.0));
									// The second string is the first line shifted 800 (converted)
									// toward the second pick, e.g. a second pick to the right puts
									// it 800 to the right, however far away the user clicked.
									XYZ offsetDir = secondPoint.Subtract(firstPoint).Normalize();
									XYZ detailStart = line.StartPoint() + offsetDir * 800.0.ConvertToAPI();
									XYZ pt = line.EndPoint() + offsetDir * 800.0.ConvertToAPI();
									boundLine = PubMethodR.CreateBound(detailStart, pt);
									Dimension dimension = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, line, referenceArray);
									Dimension dimension2 = null;
									// A count of 2 means no level lies between the picks, so a
									// second string would repeat the first and is skipped.
									if (referenceArray2.GetCount() != 2)
									{
										dimension2 = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, boundLine, referenceArray2);
									}
									DimensionType dimensionType = wrapper.Doc.GetDimensionType();
									if (!(dimensionType is null))
									{
										if (!(dimension2 is null))
										{
											dimension2.DimensionType = dimensionType;
										}
										dimension.DimensionType = dimensionType;
									}
								}
							}
						}
					}
				}
			}
			else
			{
				MessageShow.Show("请选择要标注的立面或剖面!");
			}
		}

		/// <summary>
		/// Heights come from door and window bottoms and tops, widened with level elevations, and
		/// are dimensioned along a vertical line at the picked location.
		/// </summary>
		public void WDDimension()
		{
			if (wrapper.ActiveView.ViewType == ViewType.Elevation || wrapper.ActiveView.ViewType == ViewType.Section)
			{
				List<Element> walls = wrapper.UIApp.PickElements("点取需要标注的外墙。", SelectionFilters.Wall);
				if (walls != null)
				{
					XYZ location = PickLocation();
					if (!(location is null))
					{
						List<double> windowAndDoorByWall = GetWindowAndDoorByWall(walls);
						// An empty list means no door or window was found; this check also
						// guarantees that SetLevelElevationToList gets a non-empty list for Max
						// and Min.
						if (windowAndDoorByWall.Count > 0)
						{
							SetLevelElevationToList(windowAndDoorByWall);
							ReferenceArray reference = GetReference(walls, location, windowAndDoorByWall);
							Line boundLine = PubMethodR.CreateBound(location, location.NewZ(location.Z + 100.0));
							Dimension dimension = wrapper.DocCreater.NewDimension(wrapper.ActiveView, boundLine, reference);
							DimensionType dimensionType = wrapper.Doc.GetDimensionType();
							if (!(dimensionType is null))
							{
								dimension.DimensionType = dimensionType;
							}
						}
						else
						{
							MessageShow.Show("没有找到门窗族!");
						}
					}
				}
			}
			else
			{
				MessageShow.Show("请选择要标注的立面或剖面!");
			}
		}

		/// <summary>
		/// isX is true when the pick lies away from the sketch plane origin in X; it sets the axis
		/// GetModelLineReference offsets along. Each height gets a level or wall-edge reference
		/// first, else a new reference plane, and heights yielding neither are dropped.
		/// </summary>
		private ReferenceArray GetReference(List<Element> walls, XYZ location, List<double> zList)
		{
			XYZ pointBySketchPlane = GetPointBySketchPlane();
			ReferenceArray referenceArray = new ReferenceArray();
			bool isX = false;
			if (!DoubleExt.IsEqual(pointBySketchPlane.X, location.X))
			{
				isX = true;
			}
			foreach (double z in zList)
			{
				Reference wallReference = GetWallReference(z, walls);
				if (!(wallReference is null))
				{
					referenceArray.Append(wallReference);
					continue;
				}
				Reference modelLineReference = GetModelLineReference(location, pointBySketchPlane, isX, z);
				if (!(modelLineReference is null))
				{
					referenceArray.Append(modelLineReference);
				}
			}
			return referenceArray;
		}

		/// <summary>
		/// Creates a reference plane at height z, 1200 mm from the pick point toward the origin
		/// on the chosen axis and lying in the work plane on the other axis, for heights that match
		/// no level or wall edge.
		/// </summary>
		private Reference GetModelLineReference(XYZ location, XYZ planePoint, bool isX, double z)
		{
			// Example: with isX and a pick X of 20, pointOne X becomes 20 minus 1200 converted,
			// pointTwo lies ModelCurveLength further in +X, and both take the plane origin's Y.
			// Returns null, with no model-curve fallback, when CreateReferencePlane fails.
			XYZ pointOne = null;
			XYZ pointTwo = null;
			XYZ sx = location.NewZ(z);
			if (isX)
			{
				pointOne = sx;
				pointOne = (pointOne.X > 0.0) ? pointOne.NewX(pointOne.X - 1200.0.ConvertToAPI()) : pointOne.NewX(pointOne.X + 1200.0.ConvertToAPI());
				pointTwo = pointOne.NewX(pointOne.X + ModelCurveLength);
				pointOne = pointOne.NewY(planePoint.Y);
				pointTwo = pointTwo.NewY(planePoint.Y);
			}
			else
			{
				pointOne = sx;
				pointOne = (pointOne.Y > 0.0) ? pointOne.NewY(pointOne.Y - 1200.0.ConvertToAPI()) : pointOne.NewY(pointOne.Y + 1200.0.ConvertToAPI());
				pointTwo = pointOne.NewY(pointOne.Y + ModelCurveLength);
				pointOne = pointOne.NewX(planePoint.X);
				pointTwo = pointTwo.NewX(planePoint.X);
			}
			ReferencePlane referencePlane = CreateReferencePlane(pointOne, pointTwo);
			if (!(referencePlane is null))
			{
				return new Reference(referencePlane);
			}
			return null;
		}

		/// <summary>
		/// Only the no-work-plane failure, recognised by its exact message text, becomes a message
		/// box and a null result; other failures are rethrown as a new Exception carrying only the
		/// message.
		/// </summary>
		private XYZ PickLocation()
		{
			XYZ result = null;
			try
			{
				result = wrapper.UIApp.PickPointT("请选择门窗尺寸线标注位置:");
			}
			catch (Exception ex)
			{
				if (ex.Message.Equals("No work plane set in current view."))
				{
					MessageShow.Show("请设置工作平面!");
				}
				else
				{
					throw new Exception(ex.Message);
				}
			}
			return result;
		}

		/// <summary>
		/// A level at that elevation, within DoubleExt tolerance, takes priority; otherwise the
		/// first horizontal edge at that height on the picked walls, scanned in order, is returned;
		/// null when none match.
		/// </summary>
		private Reference GetWallReference(double z, List<Element> walls)
		{
			Reference result = null;
			List<Level> levels = wrapper.Doc.GetLevels();
			if (result is null && levels != null && levels.Count > 0)
			{
				foreach (Level level in levels)
				{
					if (DoubleExt.IsEqual(level.Elevation, z))
					{
						return new Reference(level);
					}
				}
			}
			if (walls != null && walls.Count > 0)
			{
				foreach (Element wall in walls)
				{
					if (!(wall is null))
					{
						List<Edge> edges = wall.GetEdges();
						if (edges != null)
						{
							foreach (Edge edge in edges)
							{
								if (!(edge is null))
								{
									Curve curve = edge.AsCurve();
									// The edge's ends must have exactly equal Z, and that Z must
									// match z within tolerance.
									if (!(curve is null) && curve.StartPoint().Z.Equals(curve.EndPoint().Z) && DoubleExt.IsEqual(curve.StartPoint().Z, z))
									{
										result = edge.Reference;
										break;
									}
								}
							}
							if (!(result is null))
							{
								break;
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Extends zList so the string reaches levels. The range grows to the level matching the
		/// highest height or the nearest above it, else the top level, and likewise downward to the
		/// base level; every visible level in range not already listed is appended. Example:
		/// heights 0.9 and 2.4 with levels at 0, 3 and 6 give a range of 0 to 3, adding 0 and 3.
		/// </summary>
		private void SetLevelElevationToList(List<double> zList)
		{
			double max = zList.Max();
			double min = zList.Min();
			LevelInfos levelInfos = wrapper.Doc.GetLevelInfos();
			List<Level> levels = levelInfos.Levels.ToList();
			List<Level> maxLevels = levels.FindAll((Level p) => DoubleExt.IsEqual(p.Elevation, max));
			List<Level> minLevels = levels.FindAll((Level p) => DoubleExt.IsEqual(p.Elevation, min));
			if (maxLevels.Count <= 0)
			{
				maxLevels = levels.FindAll((Level p) => p.Elevation > max);
				if (maxLevels.Count > 0)
				{
					// The dictionary drops levels sharing an elevation; after the ascending sort,
					// the first key is the nearest level above max.
					Dictionary<double, Level> aboveByElevation = new Dictionary<double, Level>();
					foreach (Level aboveLevel in maxLevels)
					{
						if (!aboveByElevation.ContainsKey(aboveLevel.Elevation))
						{
							aboveByElevation.Add(aboveLevel.Elevation, aboveLevel);
						}
					}
					List<double> aboveElevations = aboveByElevation.Keys.ToList();
					aboveElevations.Sort();
					max = aboveByElevation[aboveElevations[0]].Elevation;
				}
				else
				{
					max = levelInfos.TopLevel.Elevation;
				}
			}
			if (minLevels.Count <= 0)
			{
				minLevels = levels.FindAll((Level p) => p.Elevation < min);
				if (minLevels.Count > 0)
				{
					Dictionary<double, Level> belowByElevation = new Dictionary<double, Level>();
					foreach (Level belowLevel in minLevels)
					{
						if (!belowByElevation.ContainsKey(belowLevel.Elevation))
						{
							belowByElevation.Add(belowLevel.Elevation, belowLevel);
						}
					}
					List<double> belowElevations = belowByElevation.Keys.ToList();
					belowElevations.Sort();
					// After the ascending sort, the last key is the nearest level below min.
					min = belowByElevation[belowElevations[belowElevations.Count - 1]].Elevation;
				}
				else
				{
					min = levelInfos.BaseLevel.Elevation;
				}
			}
			foreach (Level level in levels)
			{
				// Range ends are inclusive with tolerance, levels hidden in the view are skipped,
				// and elevations already in the list are not repeated.
				if (!level.IsHidden(wrapper.ActiveView) && ((min < level.Elevation && level.Elevation < max) || DoubleExt.IsEqual(min, level.Elevation) || DoubleExt.IsEqual(max, level.Elevation)) && !zList.Exists((double p) => DoubleExt.IsEqual(p, level.Elevation)))
				{
					zList.Add(level.Elevation);
				}
			}
		}

		/// <summary>
		/// Collects distinct heights from each opening: its location-point Z and that Z plus the
		/// type's FAMILY_HEIGHT_PARAM, e.g. Z 0.9 with height 1.5 gives 0.9 and 2.4.
		/// </summary>
		private List<double> GetWindowAndDoorByWall(List<Element> walls)
		{
			List<double> heights = new List<double>();
			if (walls != null)
			{
				List<FamilyInstance> openings = wrapper.Doc.FilterElements<FamilyInstance>();
				openings.RemoveAll((FamilyInstance p) => !p.IsDoor() && !p.IsWindow());
				List<Wall> stackedWalls = new List<Wall>();
				foreach (Element wall in walls)
				{
					// Picked walls whose category name equals the literal are matched to openings
					// by comparing location-curve start points.
					if (!(wall is null) && wall.Category.Name.Equals("叠层墙"))
					{
						stackedWalls.Add(wall as Wall);
					}
				}
				List<FamilyInstance> stackedOpenings = new List<FamilyInstance>();
				if (stackedWalls.Count > 0)
				{
					foreach (FamilyInstance opening in openings)
					{
						Element host = opening.Host;
						if (!(host is null) && host.Location is LocationCurve locationCurve)
						{
							XYZ hostStart = locationCurve.Curve.StartPoint();
							_ = locationCurve.Curve.EndPoint();
							foreach (Wall stackedWall in stackedWalls)
							{
								LocationCurve locationCurve2 = stackedWall.Location as LocationCurve;
								XYZ stackedStart = locationCurve2.Curve.StartPoint();
								_ = locationCurve2.Curve.EndPoint();
								// A match needs the host start and the wall start within 100 of
								// each other in X, Y and Z after ConvertFromAPI; an opening can be
								// added once per matching wall, and the repeats collapse in the
								// height check below.
								if (Math.Abs(hostStart.X.ConvertFromAPI() - stackedStart.X.ConvertFromAPI()) <= 100.0 && Math.Abs(hostStart.Y.ConvertFromAPI() - stackedStart.Y.ConvertFromAPI()) <= 100.0 && Math.Abs(hostStart.Z.ConvertFromAPI() - stackedStart.Z.ConvertFromAPI()) <= 100.0)
								{
									stackedOpenings.Add(opening);
								}
							}
						}
					}
				}
				// Keeps openings hosted by one of the picked walls, compared by Id string;
				// openings with no host stay in the list. The stacked-wall matches are then
				// appended.
				openings.RemoveAll((FamilyInstance p) => !(p.Host is null) && !walls.Exists((Element x) => p.Host.Id.ToString().Equals(x.Id.ToString())));
				openings.AddRange(stackedOpenings);
				foreach (FamilyInstance opening in openings)
				{
					if (!(opening.Location is LocationPoint locationPoint))
					{
						continue;
					}
					if (!heights.Exists((double p) => DoubleExt.IsEqual(p, locationPoint.Point.Z)))
					{
						heights.Add(locationPoint.Point.Z);
					}
					Parameter parameter = opening.Symbol.GetParameter(BuiltInParameter.FAMILY_HEIGHT_PARAM);
					double height = parameter.AsDouble();
					if (!heights.Exists((double p) => DoubleExt.IsEqual(p, locationPoint.Point.Z + height)))
					{
						heights.Add(locationPoint.Point.Z + height);
					}
				}
			}
			return heights;
		}

		/// <summary>
		/// Works only when a grid has the same name as the sketch plane. A grid parallel to the X
		/// axis gives a Y cut vector, and any other straight grid gives X. Returns null when no
		/// grid matches or the grid is not straight.
		/// </summary>
		private ReferencePlane CreateReferencePlane(XYZ bubbleEnd, XYZ freeEnd)
		{
			SketchPlane sp = wrapper.ActiveView.SketchPlane;
			List<Grid> grids = wrapper.Doc.GetGrids();
			List<Grid> planeGrids = grids.FindAll((Grid p) => p.Name.Equals(sp.Name));
			if (planeGrids != null && planeGrids.Count > 0)
			{
				Curve curve = planeGrids[0].Curve;
				if (curve.IsLine())
				{
					Line l = curve as Line;
					Line l2 = PubMethodR.CreateBound(new XYZ(0.0, 0.0, 0.0), new XYZ(100.0, 0.0, 0.0));
					XYZ cutVec = null;
					if (l.IsParallel(l2))
					{
						cutVec = new XYZ(0.0, 1.0, 0.0);
					}
					else
					{
						cutVec = new XYZ(1.0, 0.0, 0.0);
					}
					ReferencePlane result = wrapper.DocCreater.NewReferencePlane(bubbleEnd, freeEnd, cutVec, wrapper.Doc.ActiveView);
					// Regenerates the document before the plane's reference is handed to
					// NewDimension.
					wrapper.Doc.Regenerate();
					return result;
				}
			}
			return null;
		}

		/// <summary>
		/// Scans every element, types included, that is a grid or has a point or curve location,
		/// and returns the lowest point: a point location as is, a curve or grid as its lower end.
		/// An error on one element is swallowed so the scan goes on; the result is null when
		/// nothing qualifies.
		/// </summary>
		private XYZ GetMinZPoint()
		{
			XYZ result = null;
			List<Element> allElements = wrapper.Doc.GetAllElements(includeType: true);
			allElements = allElements.FindAll((Element p) => p is Grid || (!(p.Location is null) && (p.Location is LocationCurve || p.Location is LocationPoint)));
			foreach (Element item in allElements)
			{
				try
				{
					XYZ startPoint = null;
					XYZ endPoint = null;
					if (!(item.Location is LocationCurve) && !(item is Grid))
					{
						if (item.Location is LocationPoint locationPoint && !(locationPoint.Point is null) && (result is null || result.Z > locationPoint.Point.Z))
						{
							result = locationPoint.Point;
						}
						continue;
					}
					Curve curve = null;
					curve = ((!(item is Grid)) ? ((item.Location as LocationCurve).Curve ?? null) : ((item as Grid).Curve ?? null));
					if (!(curve is null))
					{
						startPoint = curve.StartPoint();
						endPoint = curve.EndPoint();
						XYZ lowerEnd = ((startPoint.Z <= endPoint.Z) ? startPoint : endPoint);
						if (result is null || result.Z > lowerEnd.Z)
						{
							result = lowerEnd;
						}
					}
				}
				catch
				{
				}
			}
			return result;
		}
	}
}
