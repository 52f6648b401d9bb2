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
		private ExternalDataWrapper wrapper;
		private double ModelCurveLength = DoubleExtend.ConvertToAPI(10.0);

		public SectionDimension(ExternalDataWrapper _wrapper)
		{
			wrapper = _wrapper;
		}

		public void GridDimension()
		{
			if (wrapper.ActiveView.ViewType == ViewType.Elevation || wrapper.ActiveView.ViewType == ViewType.Section)
			{
				List<Grid> list = new List<Grid>();
				List<Grid> grids = wrapper.Doc.GetGrids();
				list.AddRange(grids);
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
								// Only straight grids parallel to the picked ones can be
								// dimensioned along the same line; curved or crossing grids are
								// dropped before the references are gathered.
								grids.RemoveAll((Grid p) => !p.Curve.IsLine() || !((p.Curve as Line).IsParallel(line)));
								ReferenceArray referenceArray = new ReferenceArray();
								ReferenceArray referenceArray2 = new ReferenceArray();
								referenceArray2.Append(reference);
								referenceArray2.Append(reference2);
								Line minLine = GetMinLine(reference, line, line2);
								if (minLine is null)
								{
									return;
								}
								// The overall string sits 3000 mm below the lowest point found,
								// and the two-grid string a further 800 mm below it, so the two
								// never overlap; lengths are in millimetres and converted to
								// internal units.
								Line dimLine = GetDimLine(minLine, -upDirection, 3000.0);
								Line dimLine2 = GetDimLine(dimLine, -upDirection, 800.0);
								// Each kept grid is dimensioned through a reference plane or model
								// line created at its projected start point, not through the grid
								// itself; the end grid is the only direct grid reference.
								GetReferenceArray(grids, grid, grid2, referenceArray, dimLine.StartPoint().Z);
								Dimension dimension = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, dimLine, referenceArray);
								Dimension dimension2 = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, dimLine2, referenceArray2);
								DimensionType dimensionType = wrapper.Doc.GetDimensionType();
								if (!(dimensionType is null))
								{
									dimension2.DimensionType = dimensionType;
									dimension.DimensionType = dimensionType;
								}
								// The two picked grids stay visible; every other parallel grid is
								// hidden, including those that did not end up in the overall
								// string.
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
			List<ElementId> list = new List<ElementId>();
			foreach (Grid grid in grids)
			{
				list.Add(grid.Id);
			}
			if (list.Count > 0)
			{
				wrapper.ActiveView.HideElements(list);
			}
		}

		/// <summary>
		/// The result is a short line along the view's right direction, starting at the given
		/// line's start point moved by length millimetres along vector; only its direction and
		/// position matter to the dimension.
		/// </summary>
		private Line GetDimLine(Line line, XYZ vector, double length)
		{
			XYZ pt = line.StartPoint() + vector * length.ConvertToAPI();
			XYZ point = pt + wrapper.ActiveView.RightDirection * 100.0;
			return PubMethodR.CreateBound(pt, point);
		}

		/// <summary>
		/// Returns the line between the two grids' start points, projected onto the view's work
		/// plane and shifted to the lowest Z point in the model, or to the pick point if none was
		/// found.
		/// </summary>
		private Line GetMinLine(Reference pickOne, Line one, Line two)
		{
			Line result = null;
			XYZ xYZ = one.StartPoint();
			XYZ xYZ2 = two.StartPoint();
			if (wrapper.ActiveView.SketchPlane is null)
			{
				MessageShow.Show("请设置工作平面!");
				return null;
			}
			Plane plane = wrapper.ActiveView.SketchPlane.GetPlane();
			if (!(plane is null))
			{
				xYZ = plane.Project(xYZ);
				xYZ2 = plane.Project(xYZ2);
			}
			if (!(xYZ is null) && !(xYZ2 is null))
			{
				XYZ xYZ3 = GetMinZPoint();
				xYZ3 = ((xYZ3 is null) ? pickOne.GlobalPoint : xYZ3);
				result = PubMethodR.CreateBound(xYZ, xYZ2);
				result = result.OffsetPoint(xYZ3);
			}
			return result;
		}

		private List<Grid> GetReferenceArray(List<Grid> grids, Grid gridOne, Grid gridTwo, ReferenceArray sumDimension, double z)
		{
			List<Grid> list = new List<Grid>();
			XYZ xYZ = gridOne.Curve.StartPoint();
			// A grid is kept only when the direction from it to its perpendicular foot on the end
			// grid matches the start grid's direction, which keeps grids on the start grid's side
			// of the end grid; grids on the end grid itself give a zero vector and are skipped.
			XYZ xYZ2 = gridTwo.Curve.VerticalPoint(xYZ);
			if (xYZ2 is null)
			{
				return list;
			}
			XYZ xYZ3 = xYZ2.Subtract(xYZ).Normalize();
			if (xYZ3.IsEqual(XYZ.Zero))
			{
				return list;
			}
			sumDimension.Append(new Reference(gridTwo));
			foreach (Grid grid in grids)
			{
				XYZ xYZ4 = grid.Curve.StartPoint();
				XYZ xYZ5 = gridTwo.Curve.VerticalPoint(xYZ4);
				if (xYZ5 is null)
				{
					continue;
				}
				XYZ xYZ6 = xYZ5.Subtract(xYZ4).Normalize();
				if (!xYZ6.IsEqual(XYZ.Zero) && xYZ6.IsEqual(xYZ3))
				{
					Plane plane = wrapper.ActiveView.SketchPlane.GetPlane();
					if (!(plane is null))
					{
						XYZ xYZ7 = plane.Project(xYZ4);
						if (!(xYZ7 is null))
						{
							AddReference(sumDimension, xYZ7);
							list.Add(grid);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Builds a vertical 10 mm element at the point to dimension to; a reference plane is
		/// preferred, and a model line on the view's work plane is used only when no reference
		/// plane can be made.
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

		private XYZ GetPointBySketchPlane()
		{
			XYZ result = null;
			Plane plane = wrapper.ActiveView.SketchPlane.GetPlane();
			result = plane.Origin;
			return result;
		}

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
						XYZ xYZ = wrapper.UIApp.PickPointT("请选择第一道尺寸线位置:");
						if (!(xYZ is null))
						{
							XYZ xYZ2 = wrapper.UIApp.PickPointT("请选择第二道尺寸线位置:");
							if (!(xYZ2 is null))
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
										// The range test is written both ways so the picked levels
										// may be given in either order; both picked levels are
										// included because the bounds are inclusive.
										if ((level.Elevation <= item.Elevation && item.Elevation <= level2.Elevation) || (level2.Elevation <= item.Elevation && item.Elevation <= level.Elevation))
										{
											referenceArray2.Append(new Reference(item));
										}
									}
									// Dimension lines are vertical; 1000 is added in internal
									// units and only sets the direction.
									Line line = PubMethodR.CreateBound(xYZ, xYZ.NewZ(xYZ.Z + 1000.0));
									Line boundLine = PubMethodR.CreateBound(xYZ2, xYZ2.NewZ(xYZ.Z + 1000.0));
									XYZ xYZ3 = xYZ2.Subtract(xYZ).Normalize();
									// The detail string is moved 800 mm from the first pick toward
									// the second pick, so only the second pick's direction is
									// used, not its distance.
									XYZ xYZ4 = line.StartPoint() + xYZ3 * 800.0.ConvertToAPI();
									XYZ pt = line.EndPoint() + xYZ3 * 800.0.ConvertToAPI();
									boundLine = PubMethodR.CreateBound(xYZ4, pt);
									Dimension dimension = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, line, referenceArray);
									Dimension dimension2 = null;
									// When only the two picked levels fall in the range, the
									// detail string would repeat the overall one, so it is
									// skipped.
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

		public void WDDimension()
		{
			if (wrapper.ActiveView.ViewType == ViewType.Elevation || wrapper.ActiveView.ViewType == ViewType.Section)
			{
				List<Element> list = wrapper.UIApp.PickElements("点取需要标注的外墙。", SelectionFilters.Wall);
				if (list != null)
				{
					XYZ xYZ = PickLocation();
					if (!(xYZ is null))
					{
						List<double> windowAndDoorByWall = GetWindowAndDoorByWall(list);
						if (windowAndDoorByWall.Count > 0)
						{
							SetLevelElevationToList(windowAndDoorByWall);
							ReferenceArray reference = GetReference(list, xYZ, windowAndDoorByWall);
							Line boundLine = PubMethodR.CreateBound(xYZ, xYZ.NewZ(xYZ.Z + 100.0));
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

		private ReferenceArray GetReference(List<Element> list, XYZ location, List<double> zList)
		{
			XYZ pointBySketchPlane = GetPointBySketchPlane();
			ReferenceArray referenceArray = new ReferenceArray();
			bool flag = false;
			// Compares the pick point's X with the work plane origin's X to choose the axis along
			// which the fallback reference plane is offset.
			if (!DoubleExt.IsEqual(pointBySketchPlane.X, location.X))
			{
				flag = true;
			}
			foreach (double z in zList)
			{
				Reference wallReference = GetWallReference(z, list);
				if (!(wallReference is null))
				{
					referenceArray.Append(wallReference);
					continue;
				}
				Reference modelLineReference = GetModelLineReference(location, pointBySketchPlane, flag, z);
				if (!(modelLineReference is null))
				{
					referenceArray.Append(modelLineReference);
				}
			}
			return referenceArray;
		}

		/// <summary>
		/// Creates a reference plane at height item, 1200 mm from the pick point toward the origin
		/// on the chosen axis and lying in the work plane on the other axis, for heights that match
		/// no level or wall edge.
		/// </summary>
		private Reference GetModelLineReference(XYZ location, XYZ planePoint, bool isX, double item)
		{
			XYZ pointOne = null;
			XYZ pointTwo = null;
			XYZ sx = location.NewZ(item);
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

		private XYZ PickLocation()
		{
			XYZ result = null;
			try
			{
				result = wrapper.UIApp.PickPointT("请选择门窗尺寸线标注位置:");
			}
			catch (Exception ex)
			{
				// Picking a point fails when the view has no work plane; that case is reported to
				// the user and returns null, and any other error is rethrown with only its
				// message.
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
		/// Levels at the height are preferred; otherwise the first horizontal edge of a picked wall
		/// at that height is used, and null is returned when neither exists.
		/// </summary>
		private Reference GetWallReference(double z, List<Element> list)
		{
			Reference result = null;
			List<Level> levels = wrapper.Doc.GetLevels();
			if (result is null && levels != null && levels.Count > 0)
			{
				foreach (Level item in levels)
				{
					if (DoubleExt.IsEqual(item.Elevation, z))
					{
						return new Reference(item);
					}
				}
			}
			if (list != null && list.Count > 0)
			{
				foreach (Element item2 in list)
				{
					if (!(item2 is null))
					{
						List<Edge> edges = item2.GetEdges();
						if (edges != null)
						{
							foreach (Edge item3 in edges)
							{
								if (!(item3 is null))
								{
									Curve curve = item3.AsCurve();
									if (!(curve is null) && curve.StartPoint().Z.Equals(curve.EndPoint().Z) && DoubleExt.IsEqual(curve.StartPoint().Z, z))
									{
										result = item3.Reference;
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
		/// Extends the heights with every visible level between the lowest and highest door or
		/// window height. A bound with no level exactly at it is widened to the nearest level
		/// outside it, or to the top or base level when none lies beyond.
		/// </summary>
		private void SetLevelElevationToList(List<double> zList)
		{
			double max = zList.Max();
			double min = zList.Min();
			LevelInfos levelInfos = wrapper.Doc.GetLevelInfos();
			List<Level> list = levelInfos.Levels.ToList();
			List<Level> list2 = list.FindAll((Level p) => DoubleExt.IsEqual(p.Elevation, max));
			List<Level> list3 = list.FindAll((Level p) => DoubleExt.IsEqual(p.Elevation, min));
			if (list2.Count <= 0)
			{
				list2 = list.FindAll((Level p) => p.Elevation > max);
				if (list2.Count > 0)
				{
					Dictionary<double, Level> dictionary = new Dictionary<double, Level>();
					foreach (Level item2 in list2)
					{
						if (!dictionary.ContainsKey(item2.Elevation))
						{
							dictionary.Add(item2.Elevation, item2);
						}
					}
					List<double> list4 = dictionary.Keys.ToList();
					list4.Sort();
					max = dictionary[list4[0]].Elevation;
				}
				else
				{
					max = levelInfos.TopLevel.Elevation;
				}
			}
			if (list3.Count <= 0)
			{
				list3 = list.FindAll((Level p) => p.Elevation < min);
				if (list3.Count > 0)
				{
					Dictionary<double, Level> dictionary2 = new Dictionary<double, Level>();
					foreach (Level item3 in list3)
					{
						if (!dictionary2.ContainsKey(item3.Elevation))
						{
							dictionary2.Add(item3.Elevation, item3);
						}
					}
					List<double> list5 = dictionary2.Keys.ToList();
					list5.Sort();
					min = dictionary2[list5[list5.Count - 1]].Elevation;
				}
				else
				{
					min = levelInfos.BaseLevel.Elevation;
				}
			}
			foreach (Level item4 in list)
			{
				if (!item4.IsHidden(wrapper.ActiveView) && ((min < item4.Elevation && item4.Elevation < max) || DoubleExt.IsEqual(min, item4.Elevation) || DoubleExt.IsEqual(max, item4.Elevation)) && !zList.Exists((double p) => DoubleExt.IsEqual(p, item4.Elevation)))
				{
					zList.Add(item4.Elevation);
				}
			}
		}

		private List<double> GetWindowAndDoorByWall(List<Element> list)
		{
			List<double> list2 = new List<double>();
			if (list != null)
			{
				List<FamilyInstance> list3 = wrapper.Doc.FilterElements<FamilyInstance>();
				list3.RemoveAll((FamilyInstance p) => !p.IsDoor() && !p.IsWindow());
				List<Wall> list4 = new List<Wall>();
				foreach (Element item in list)
				{
					// Stacked walls are matched by the category's displayed name, so this test
					// depends on the program's language setting.
					if (!(item is null) && item.Category.Name.Equals("叠层墙"))
					{
						list4.Add(item as Wall);
					}
				}
				List<FamilyInstance> list5 = new List<FamilyInstance>();
				if (list4.Count > 0)
				{
					foreach (FamilyInstance item2 in list3)
					{
						Element host = item2.Host;
						if (!(host is null) && host.Location is LocationCurve locationCurve)
						{
							XYZ xYZ = locationCurve.Curve.StartPoint();
							_ = locationCurve.Curve.EndPoint();
							foreach (Wall item3 in list4)
							{
								LocationCurve locationCurve2 = item3.Location as LocationCurve;
								XYZ xYZ2 = locationCurve2.Curve.StartPoint();
								_ = locationCurve2.Curve.EndPoint();
								// A door or window counts as belonging to a stacked wall when its
								// host's start point is within 100 mm of the stacked wall's start
								// point on every axis.
								if (Math.Abs(xYZ.X.ConvertFromAPI() - xYZ2.X.ConvertFromAPI()) <= 100.0 && Math.Abs(xYZ.Y.ConvertFromAPI() - xYZ2.Y.ConvertFromAPI()) <= 100.0 && Math.Abs(xYZ.Z.ConvertFromAPI() - xYZ2.Z.ConvertFromAPI()) <= 100.0)
								{
									list5.Add(item2);
								}
							}
						}
					}
				}
				// Instances hosted by walls other than the picked ones are dropped; unhosted
				// instances are kept.
				list3.RemoveAll((FamilyInstance p) => !(p.Host is null) && !list.Exists((Element x) => p.Host.Id.ToString().Equals(x.Id.ToString())));
				list3.AddRange(list5);
				foreach (FamilyInstance item4 in list3)
				{
					if (!(item4.Location is LocationPoint locationPoint))
					{
						continue;
					}
					if (!list2.Exists((double p) => DoubleExt.IsEqual(p, locationPoint.Point.Z)))
					{
						list2.Add(locationPoint.Point.Z);
					}
					// Each instance adds its sill height and its sill plus the type's height, with
					// near-equal values kept once.
					Parameter parameter = item4.Symbol.GetParameter(BuiltInParameter.FAMILY_HEIGHT_PARAM);
					double width = parameter.AsDouble();
					if (!list2.Exists((double p) => DoubleExt.IsEqual(p, locationPoint.Point.Z + width)))
					{
						list2.Add(locationPoint.Point.Z + width);
					}
				}
			}
			return list2;
		}

		/// <summary>
		/// Works only when a grid has the same name as the view's work plane; its direction decides
		/// the plane's cut vector, and null is returned otherwise. The document is regenerated so
		/// the new plane's reference can be used at once.
		/// </summary>
		private ReferencePlane CreateReferencePlane(XYZ bubbleEnd, XYZ freeEnd)
		{
			SketchPlane sp = wrapper.ActiveView.SketchPlane;
			List<Grid> list = wrapper.Doc.GetGrids();
			List<Grid> list2 = list.FindAll((Grid p) => p.Name.Equals(sp.Name));
			if (list2 != null && list2.Count > 0)
			{
				Curve curve = list2[0].Curve;
				if (curve.IsLine())
				{
					Line l = curve as Line;
					Line l2 = PubMethodR.CreateBound(new XYZ(0.0, 0.0, 0.0), new XYZ(100.0, 0.0, 0.0));
					XYZ xYZ = null;
					if (l.IsParallel(l2))
					{
						xYZ = new XYZ(0.0, 1.0, 0.0);
					}
					else
					{
						xYZ = new XYZ(1.0, 0.0, 0.0);
					}
					ReferencePlane result = wrapper.DocCreater.NewReferencePlane(bubbleEnd, freeEnd, xYZ, wrapper.Doc.ActiveView);
					wrapper.Doc.Regenerate();
					return result;
				}
			}
			return null;
		}

		/// <summary>
		/// Scans every element with a point or curve location, and every grid, for the lowest
		/// point; elements whose location throws are skipped.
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
					XYZ xYZ = null;
					XYZ xYZ2 = null;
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
						xYZ = curve.StartPoint();
						xYZ2 = curve.EndPoint();
						XYZ xYZ3 = ((xYZ.Z <= xYZ2.Z) ? xYZ : xYZ2);
						if (result is null || result.Z > xYZ3.Z)
						{
							result = xYZ3;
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
