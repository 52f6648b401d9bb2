/*
 * Lets the user pick a beam whose number contains "&" and, in one transaction, moves annotation
 * from the beams numbered by joining two of its parameters onto the beams carrying the picked
 * number. For each span, support notes taken from the matching joined-number beams go onto the
 * picked-number beams and are tagged. Old tags hosted on joined-number beams are then deleted, and
 * a single-line note tag is placed on one of them. Each group is finally given the other group's
 * number as element data. The list fields are filled in ModifyNote and shared by its later steps,
 * so Execute must run first.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.TsptToRevit.Beam
{
	public class BeamSimpleTransform
	{
		private ExternalDataWrapper wrapper;

		private BeamNoteHelper beamNoteHelper;

		/// <summary>
		/// These two strings serve both as beam parameter names and as keys into the dictionary
		/// returned by GetDownNoteDict.
		/// </summary>
		private readonly string leftParam = "单梁支座上部纵筋（左）";

		private readonly string righParam = "单梁支座上部纵筋（右）";

		private List<FamilyInstance> currentFloorBeams = new List<FamilyInstance>();

		/// <summary>
		/// Beams on the picked beam's floor whose number equals the picked beam's own number.
		/// </summary>
		private List<FamilyInstance> sameNoSimpleBeams = new List<FamilyInstance>();

		/// <summary>
		/// Beams on the same floor whose number equals the two joined parameters, for example "KL"
		/// + "1" giving "KL1".
		/// </summary>
		private List<FamilyInstance> sameNoComplexBeams = new List<FamilyInstance>();

		private List<FamilyInstance> currentStrideSimpleBeams = new List<FamilyInstance>();

		private List<FamilyInstance> currentStrideComplexBeams = new List<FamilyInstance>();

		public BeamSimpleTransform(ExternalDataWrapper wrapper)
		{
			this.wrapper = wrapper;
			beamNoteHelper = new BeamNoteHelper(wrapper);
		}

		public Result Execute()
		{
			Element element;
			FamilyInstance familyInstance;
			string beamNo;
			// The pick repeats until the chosen beam's number contains "&". A cancelled pick, or a
			// span number that is empty or "0", ends the command with Cancelled.
			do
			{
				element = UIApplicationExtend.PickElement(wrapper.UIApp, "请选择简标梁：", SelectionFilters.Beam, ObjectType.Element);
				if (element == null)
				{
					return Result.Cancelled;
				}
				familyInstance = (element as FamilyInstance);
				beamNo = BeamDataWrap.GetBeamNo(familyInstance);
				string beamStrideNo = BeamDataWrap.GetBeamStrideNo(familyInstance);
				if (string.IsNullOrEmpty(beamStrideNo) || beamStrideNo == "0")
				{
					MessageShow.Show("梁分跨信息不完整，请先手动校正跨信息！");
					return Result.Cancelled;
				}
			}
			while (!beamNo.Contains("&"));
			return ModifyNote(familyInstance);
		}

		private Result ModifyNote(FamilyInstance instance)
		{
			currentFloorBeams = beamNoteHelper.GetCurrentFloorBeams(instance);
			string beamNo = BeamDataWrap.GetBeamNo(instance);
			string beamNoCommon = instance.GetParameterString("梁编号") + instance.GetParameterString("梁序号");
			sameNoComplexBeams = currentFloorBeams.FindAll((FamilyInstance p) => BeamDataWrap.GetBeamNo(p) == beamNoCommon);
			sameNoSimpleBeams = currentFloorBeams.FindAll((FamilyInstance p) => BeamDataWrap.GetBeamNo(p) == beamNo);
			// Grouping by span number lets each span's notes be read from the joined-number beams
			// of that same span.
			var source = sameNoSimpleBeams.GroupBy((FamilyInstance p) => BeamDataWrap.GetBeamStrideNo(p), (string strideNo, IEnumerable<FamilyInstance> beams) => new
			{
				StrideNo = strideNo,
				Beams = beams
			});
			Transaction transaction = new Transaction(wrapper.Doc, "CreateTag");
			transaction.Start();
			try
			{
				foreach (var current in source)
				{
					bool IsSingle = false;
					List<FamilyInstance> nowStrideOriBeams = sameNoComplexBeams.FindAll((FamilyInstance p) => BeamDataWrap.GetBeamStrideNo(p) == current.StrideNo);
					Dictionary<string, string> downNoteDict = beamNoteHelper.GetDownNoteDict(ref IsSingle, nowStrideOriBeams);
					// After sorting, the first beam of the span receives the left support note and
					// the last beam receives the right one.
					List<FamilyInstance> list = beamNoteHelper.SortBeams(current.Beams.ToList<FamilyInstance>());
					if (!string.IsNullOrEmpty(downNoteDict[leftParam]))
					{
						FamilyInstance firstBeam = list.First<FamilyInstance>();
						firstBeam.SetParameter(leftParam, downNoteDict[leftParam]);
						beamNoteHelper.CreateLeftTag(firstBeam);
					}
					if (!string.IsNullOrEmpty(downNoteDict[righParam]))
					{
						FamilyInstance lastBeam = list.Last<FamilyInstance>();
						lastBeam.SetParameter(righParam, downNoteDict[righParam]);
						beamNoteHelper.CreateRightTag(lastBeam);
					}
					// When the helper reports IsSingle, the remaining entries become one bottom
					// tag across the span's sorted beams, once the left and right keys are
					// removed.
					if (IsSingle)
					{
						downNoteDict.Remove(leftParam);
						downNoteDict.Remove(righParam);
						beamNoteHelper.CreateDownTag(list, downNoteDict);
					}
				}
				// Tags are collected once and reused, both to find the old note tag and to choose
				// which tags to delete.
				List<IndependentTag> elements = wrapper.Doc.GetElements<IndependentTag>(BuiltInCategory.OST_StructuralFramingTags);
				elements.RemoveAll((IndependentTag p) => p.Id == null);
				// A picked-number beam whose dynamic-relation option is 1 loses its note tag and
				// gets a new RightUp tag.
				FamilyInstance beam = sameNoSimpleBeams.Find((FamilyInstance p) => p.GetElementData<int>(DataEnum.梁动态图关系选项) == 1);
				if (beam != null)
				{
					IndependentTag independentTag = elements.Find((IndependentTag p) => (p.TaggedElementId.HostElementId == beam.Id) && p.Name.Contains("集中标注"));
					wrapper.Doc.DeleteVer(independentTag);
					beamNoteHelper.CreateUpTag(beam, RelationOptionEnum.RightUp);
				}
				List<int> idList = new List<int>();
				sameNoComplexBeams.ForEach(delegate(FamilyInstance p)
				{
					idList.Add(p.Id.IntegerValue);
				});
				List<IndependentTag> tagsToDelete = new List<IndependentTag>();
				foreach (IndependentTag independentTag in elements)
				{
					// A tag whose host id cannot be read is skipped, so it does not abort the
					// whole transaction.
					try
					{
						int hostId = independentTag.TaggedElementId.HostElementId.IntegerValue;
						if (idList.Contains(hostId))
						{
							tagsToDelete.Add(independentTag);
						}
					}
					catch
					{
					}
				}
				tagsToDelete.ForEach(delegate(IndependentTag tag)
				{
					wrapper.Doc.DeleteVer(tag);
				});
				FamilyInstance oriBeam = sameNoComplexBeams.Find((FamilyInstance p) => p.GetElementData<int>(DataEnum.梁动态图关系选项) == 1);
				string familyTypeName = "梁单行集中标注右上";
				FamilySymbol familySymbol = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_StructuralFramingTags, "梁集中标注", familyTypeName);
				Curve locationCurve = oriBeam.GetLocationCurve();
				XYZ curveStart = locationCurve.StartPoint();
				XYZ curveEnd = locationCurve.EndPoint();
				XYZ point = curveStart.MiddlePoint(curveEnd);
				// The tag is created at the curve end, then its head is moved to the curve
				// midpoint and its type is switched to the single-line right-up symbol.
				IndependentTag noteTag = wrapper.Doc.Create.NewTag(wrapper.Doc.ActiveView, oriBeam, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, curveEnd);
				noteTag.TagHeadPosition = point;
				noteTag.ChangeTypeId(familySymbol.Id);
				// Cross-link: each group stores the other group's beam number.
				sameNoSimpleBeams.ForEach(delegate(FamilyInstance p)
				{
					p.SetElementData(DataEnum.梁跨关系, beamNoCommon);
				});
				sameNoComplexBeams.ForEach(delegate(FamilyInstance p)
				{
					p.SetElementData(DataEnum.梁跨关系, beamNo);
				});
				transaction.Commit();
			}
			catch (Exception e)
			{
				transaction.RollBack();
				MessageShow.Show(e.ToString());
				return Result.Failed;
			}
			return Result.Succeeded;
		}
	}
}
