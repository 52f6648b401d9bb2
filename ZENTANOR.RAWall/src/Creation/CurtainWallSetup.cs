/*
 * Builds curtain walls in Revit from picked boundary curves. The base class supplies the picking
 * and wall creation. Execute chooses one of two curve-picking methods by setup.NormerType and
 * checks the result, the curves, the owner form and the parameters. Then, in one transaction, it
 * makes a fresh curtain wall type and either creates one wall per curve or, when mullion hiding is
 * set, a pair of offset walls with opposite mullion directions removed.
 * CurtainWallPanelSymbolService finds a panel family file under the application folder, and
 * ICurtainWallSetup adds a create style and the owning form to the curtain configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll;
using ZENTANOR.RAWall.Service;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RAWall.Creation
{
	/// <summary>
	///幕墙创建类
	/// </summary>
	public class CurtainWallCreate : AbstractCurtainCreate
	{
		//API窗口
		protected ICurtainWallSetup setup;

		/// <summary>
		/// The setup is kept here as ICurtainWallSetup so that CreateType and OwnerForm are
		/// reachable; the base class gets the same object.
		/// </summary>
		public CurtainWallCreate(ExternalDataWrapper wrapper, ICurtainWallSetup setup)
			: base(wrapper, setup)
		{
			this.setup = setup;
		}

		public override WallType Symbol
		{
			get
			{
				// Every read of Symbol returns a new copy of the first curtain-kind wall type,
				// named with a unique suffix, or null if the document has no curtain type.
				List<WallType> typeList = wrapper.Doc.FilterElements<WallType>();
				foreach (WallType type in typeList)
				{
					if (type.Kind == WallKind.Curtain)
					{
						return type.DuplicateT(type.Name + "_" + PubMethod.CreateUniqueName());
					}
				}
				return null;
			}
		}

		/// <summary>
		/// 往幕墙嵌板穿入幕墙门窗
		/// </summary>
		private void InsertWindowIntoCurtain()
		{
			List<ElementType> windowTypeList = base.Wrapper.Doc.FilterElementTypes(BuiltInCategory.OST_Windows);
			if (windowTypeList.Count > 0)
			{
				// Takes the first window type whose family name contains "嵌板".
				ElementType windowTypePart = windowTypeList.Find(p => p.GetFamily().Name.IndexOf("嵌板") > -1);

				CreateStyleUnitls unit = new ZENTANOR.RevitBaseDll.Extends.CreateStyleUnitls(wrapper);
				Wall walCur = unit.PickCurtainWall();
				if (walCur != null)
				{
					// Panel ids are resolved to elements, and ids that resolve to null are
					// dropped.
					ICollection<ElementId> idPanelList = walCur.CurtainGrid.GetPanelIds();
					List<Element> panelList = new List<Element>();
					foreach (ElementId idPanel in idPanelList)
					{
						Element ele = wrapper.Doc.GetElementT<Element>(idPanel);
						if (ele != null)
						{
							panelList.Add(ele);
						}
					}
					if (panelList.Count > 0)
					{
						// The transaction is opened only when at least one element was found.
						base.BeginTransaction();
						foreach (Element pan in panelList)
						{
							// Only Panel instances get the new type; other element kinds returned
							// by GetPanelIds stay as they are.
							if (pan is Autodesk.Revit.DB.Panel)
							{
								walCur.CurtainGrid.ChangePanelType(pan, windowTypePart);
							}
						}
						base.CommitTransaction();
					}
				}
			}
		}

		/// <summary>
		/// 创建墙，按ctrl设置墙参数 
		/// </summary>
		/// <returns></returns>
		public override Result Execute()
		{
			try
			{
				//获取参数
				ExternalDataWrapper wrapper = this.Wrapper;
				CreateStyles createType = setup.CreateType;
				Curve[] curves;
				//拾取族的边界线
				Result res = Result.Succeeded;
				// The curtain normer type picks curves with GetInsertCurvies, and every other type
				// uses GetInsertWallCurvies.
				if (setup.NormerType == CurtainNormerTypes.Curtain)
				{
					res = this.GetInsertCurvies(createType, out curves);
				}
				else
				{
					res = this.GetInsertWallCurvies(createType, out curves);
				}
				if (res != Result.Succeeded)
				{
					return res;
				}
				//是否有插入边界线
				if (curves == null || curves.Length <= 0)
				{
					return Result.Failed;
				}
				//窗口是否已经关闭
				if (setup.OwnerForm.IsDisposed)
				{
					return Result.Cancelled;
				}
				if (!config.ValidateParams())
				{
					return Result.Failed;
				}

				// The inner catch rolls back and rethrows, so the outer handlers decide the
				// returned result.
				try
				{
					NamedParamSet ps = setup.Parameters;
					//开启事务
					TransManager.BeginTransaction();
					//获取选择的墙类型
					WallType curtainType = this.Symbol;
					FamilyInstanceCreate.ConfigSymbolParams(curtainType, ps);
					// With mullion hiding on, each curve gives two walls and CreatePartHideMullion
					// sets their instance parameters itself; otherwise there is one wall per
					// curve, nulls are skipped, and parameters are set on all walls together.
					if (Config.HideMullionFun != HideMullionFuns.None)
					{
						foreach (Curve curveTemp in curves)
						{
							CreatePartHideMullion(Config.HideMullionFun, curveTemp, curtainType, ps);
						}
					}
					else
					{
						List<Wall> walList = new List<Wall>();
						//根据插入边界线依次创建幕墙
						foreach (Curve curveEach in curves)
						{
							Wall wallAdd = this.Create(curveEach, curtainType);
							if (wallAdd != null)
							{
								walList.Add(wallAdd);
							}
						}
						FamilyInstanceCreate.ConfigInstanceParams(walList.ToArray(), ps);
					}
					//重新生成模型
					wrapper.Doc.Regenerate();
					base.TransManager.CommitTransaction();
				}
				catch
				{
					base.TransManager.RollBackTransaction();
					throw;
				}
			}
			catch (Autodesk.Revit.Exceptions.OperationCanceledException)
			{
				return Result.Cancelled;
			}
			catch (Exception ex)
			{
				MessageShow.Show(ex);
				return Result.Cancelled;
			}
			return Result.Succeeded;
		}

		/// <summary>
		/// GetMullionWidth returns this in place of a measured width, and it is then passed through
		/// ToAPI the same way.
		/// </summary>
		const int DoubleStep = 150;//无法获取竖梃宽度时，内外两个幕墙之间的默认偏移距离（毫米）

		/// <summary>
		/// 创建两个部分隐藏竖挺的墙
		/// </summary>
		/// <param name="hideMullionFun"></param>
		/// <param name="curve"></param>
		/// <param name="wallType"></param>
		/// <param name="ps"></param>
		/// <returns></returns>
		public Wall[] CreatePartHideMullion(HideMullionFuns hideMullionFun, Curve curve, WallType wallType, NamedParamSet ps)
		{
			// The offset direction points toward a reference. For a line flattened to the document
			// centre's Z, it points from the perpendicular foot toward the centre, or along the
			// line turned 90° about its start when there is no foot. For an arc, it points from
			// the chord's foot toward the arc centre.
			XYZ docCenter = wrapper.Doc.FindDocCenter();
			XYZ dir = null;
			//计算外部墙的法向量
			if (curve.IsLine())
			{
				Line line = curve.GetLine().NewZ(docCenter.Z);
				XYZ projectPoint = line.VerticalPoint(docCenter);
				//直线上的点 
				if (projectPoint == null)
				{
					dir = line.RotateByStart(Math.PI / 2).Direction.Normalize();
				}
				else//直线
				{
					dir = (docCenter - projectPoint).Normalize();
				}
			}
			else
			{
				Arc arc = curve.GetArc();
				Line line = PubMethodR.CreateBound(arc.StartPoint(), arc.EndPoint());
				XYZ project = line.VerticalPoint(arc.Center);
				dir = (arc.Center - project).Normalize();
			}
			WallType firstType = wallType;
			// A second type with a "_1" suffix lets the two walls carry different mullion
			// settings.
			WallType secondType = wallType.DuplicateT(wallType.Name + "_1");
			//创建外墙 
			Wall outWall = Create(curve, firstType);
			//计算内外偏移距离
			double moveDistance = GetMullionWidth(outWall, hideMullionFun);
			// For example, a 50 mm mullion moves the copied curve 50 mm along dir, converted to
			// internal units.
			Transform t = (dir * moveDistance.ToAPI()).GetTransform();
			Curve movecruve = curve.GetTransformedEx(t);
			//创建内墙
			Wall centerWall = Create(movecruve, secondType);
			Wall[] walList = { outWall, centerWall };
			FamilyInstanceCreate.ConfigInstanceParams(walList, ps);
			// In either branch each type keeps mullions in one direction only. Horizontal keeps
			// vertical mullions on the outer type, and the other case keeps horizontal ones. The
			// automatic panel is cleared on the inner type for Horizontal and on the outer type
			// otherwise.
			if (hideMullionFun == HideMullionFuns.Horizontal)
			{
				secondType.SetParameter(BuiltInParameter.AUTO_PANEL_WALL, ElementId.InvalidElementId);
				//外部幕墙去掉水平竖梃
				firstType.SetParameter(BuiltInParameter.AUTO_MULLION_INTERIOR_HORIZ, ElementId.InvalidElementId);
				firstType.SetParameter(BuiltInParameter.AUTO_MULLION_BORDER1_HORIZ, ElementId.InvalidElementId);
				firstType.SetParameter(BuiltInParameter.AUTO_MULLION_BORDER2_HORIZ, ElementId.InvalidElementId);
				//内部幕墙去掉垂直竖梃
				secondType.SetParameter(BuiltInParameter.AUTO_MULLION_INTERIOR_VERT, ElementId.InvalidElementId);
				secondType.SetParameter(BuiltInParameter.AUTO_MULLION_BORDER1_VERT, ElementId.InvalidElementId);
				secondType.SetParameter(BuiltInParameter.AUTO_MULLION_BORDER2_VERT, ElementId.InvalidElementId);
			}
			else
			{
				firstType.SetParameter(BuiltInParameter.AUTO_PANEL_WALL, ElementId.InvalidElementId);
				//内部幕墙去掉水平竖梃
				secondType.SetParameter(BuiltInParameter.AUTO_MULLION_INTERIOR_HORIZ, ElementId.InvalidElementId);
				secondType.SetParameter(BuiltInParameter.AUTO_MULLION_BORDER1_HORIZ, ElementId.InvalidElementId);
				secondType.SetParameter(BuiltInParameter.AUTO_MULLION_BORDER2_HORIZ, ElementId.InvalidElementId);
				//外部幕墙去掉垂直竖梃
				firstType.SetParameter(BuiltInParameter.AUTO_MULLION_INTERIOR_VERT, ElementId.InvalidElementId);
				firstType.SetParameter(BuiltInParameter.AUTO_MULLION_BORDER1_VERT, ElementId.InvalidElementId);
				firstType.SetParameter(BuiltInParameter.AUTO_MULLION_BORDER2_VERT, ElementId.InvalidElementId);
			}
			return walList;
		}

		/// <summary>
		/// Reads the interior mullion type that the outer wall keeps: vertical for Horizontal,
		/// horizontal otherwise. Its width comes from RECT_MULLION_THICK or, failing that, a "厚度"
		/// parameter. In every other case, including any exception, it returns DoubleStep.
		/// </summary>
		private double GetMullionWidth(Wall wallOuter, HideMullionFuns hideMullionFun)
		{
			try
			{
				ElementId wallFirstTypeId = null;
				if (hideMullionFun == HideMullionFuns.Horizontal)
				{
					wallFirstTypeId = wallOuter.WallType.GetParameterElementId(BuiltInParameter.AUTO_MULLION_INTERIOR_VERT);
				}
				else
				{
					wallFirstTypeId = wallOuter.WallType.GetParameterElementId(BuiltInParameter.AUTO_MULLION_INTERIOR_HORIZ);
				}
				if (wallFirstTypeId != null && wallFirstTypeId != ElementId.InvalidElementId)
				{
					MullionType mulType = wrapper.Doc.GetElementT<MullionType>(wallFirstTypeId);
					if (mulType.ExsitsParameter(BuiltInParameter.RECT_MULLION_THICK))
					{
						double mulWidth = mulType.GetParameterDouble(BuiltInParameter.RECT_MULLION_THICK);
						return mulWidth.FromAPI();
					}
					else if (mulType.ExsitsParameter("厚度"))
					{
						double mulWidth = mulType.GetParameterDouble("厚度");
						return mulWidth.FromAPI();
					}
				}
				return DoubleStep;

			}
			catch
			{
				return DoubleStep;
			}
		}
	}

	/// <summary>
	/// 幕墙嵌板族
	/// </summary>
	public class CurtainWallPanelSymbolService : FamilySymbolService
	{
		/// <summary>
		/// The family name is given at construction and returned unchanged by FamilyName.
		/// </summary>
		private string m_FamilyName = null;
		public CurtainWallPanelSymbolService(Document doc, string strFamilyName)
			: base(doc)
		{
			this.m_FamilyName = strFamilyName;
		}

		public override string FamilyFileName
		{
			get
			{
				// The file is first looked for directly in ZentanorFamily\幕墙 under the run path.
				// Then all subfolders are searched and the first match is taken. An empty string
				// is returned when nothing matches.
				string runPath = AppBaseInfo.AppRunPath;
				string strFamilyDir = Path.Combine(runPath, "ZentanorFamily");
				//放置到TszFamily的幕墙文件夹中
				string fmDir = Path.Combine(strFamilyDir, "幕墙");
				string fmFilePath = Path.Combine(fmDir, FamilyName + ".rfa");
				if (File.Exists(fmFilePath))
				{
					return fmFilePath;
				}
				//在幕墙文件夹及其子文件夹中查找对应文件
				string[] fmFilePathList = Directory.GetFiles(fmDir, FamilyName + ".rfa", SearchOption.AllDirectories);
				if (fmFilePathList.Length > 0)
				{
					return fmFilePathList[0];
				}
				else
				{
					return string.Empty;
				}
			}
		}

		public override string FamilyName
		{
			get { return m_FamilyName; }
		}

		public override BuiltInCategory FamilyCategory
		{
			get { return BuiltInCategory.OST_CurtainWallPanels; }
		}
	}

	/// <summary>
	/// 幕墙创建设置
	/// </summary>
	public interface ICurtainWallSetup : ICurtainConfig
	{
		/// <summary>
		/// Execute passes CreateType to the curve picking and checks OwnerForm for disposal after
		/// picking.
		/// </summary>
		CreateStyles CreateType { get; }
		Form OwnerForm { get; }
	}
}
