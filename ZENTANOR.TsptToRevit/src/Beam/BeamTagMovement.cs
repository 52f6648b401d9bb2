/*
 * Re-places a beam's concentrated tag. The user picks a structural framing tag and then a target
 * point. The tag moves to whichever current-floor beam with the same beam number lies nearest that
 * point. Picking repeats until the tag's name contains "集中标注". An empty pick returns Succeeded and
 * an empty point returns Cancelled. In one transaction, BeamNoteHelper.CreateUpTag tags the
 * point's projection, the old tag is deleted and the DataEnum.炸开梁 flag moves to the chosen beam.
 * Any exception rolls back and returns Failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.TsptToRevit.Beam
{
    public class BeamTagMovement
    {
        private ExternalDataWrapper wrapper;

        private BeamNoteHelper beamNoteHelper;

        public BeamTagMovement(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
            beamNoteHelper = new BeamNoteHelper(wrapper);
        }

        public Result Execute()
        {
            Element ele;
            IndependentTag tag;
            do
            {
                ele = wrapper.UIApp.PickElement("请选择梁集中标注：", SelectionFilters.Tag, ObjectType.Element);
                if (ele == null)
                {
                    return Result.Succeeded;
                }

                tag = ele as IndependentTag;
            } while (!tag.Name.Contains("集中标注") || !tag.Category.IsEqual(BuiltInCategory.OST_StructuralFramingTags));

            XYZ point = wrapper.UIApp.PickPointT("选择移动位置：");

            if (point == null)
            {
                return Result.Cancelled;
            }

            var beamId = tag.TaggedElementId.HostElementId;

            List<FamilyInstance> beamFilterCurrentFloor = beamNoteHelper.GetCurrentFloorBeams(wrapper.ActiveView.GenLevel);

            // Only beams on the active view's level are searched, so a tagged beam on another
            // level yields null and the command cancels.
            FamilyInstance beam = beamFilterCurrentFloor.Find(p => p.Id == beamId);

            var beams = beamFilterCurrentFloor.FindAll(p => p.GetBeamNo() == beam.GetBeamNo());
            if (beam == null)
            {
                return Result.Cancelled;
            }

            Curve curve = beam.GetLocationCurve();
            var dis = new List<double>();
            Transaction t = new Transaction(wrapper.Doc, "MoveTag");
            t.Start();
            try
            {
                foreach (var b in beams)
                {
                    curve = b.GetLocationCurve();
                    dis.Add(curve.Distance(point));
                }

                // The nearest candidate wins and ties go to the first in list order; distances
                // 2.0, 0.5, 0.5 pick index 1.
                int index = dis.IndexOf(dis.Min());

                FamilyInstance nextBeam = beams[index];
                curve = nextBeam.GetLocationCurve();
                XYZ newPoint = curve.Project(point).XYZPoint;
                // The point's side of the curve chooses the tag placement; relation values other
                // than Up and Down create no tag.
                switch (YwRelationEntity.GetUpRelation(curve, point))
                {
                    case RelationOptionEnum.Up:
                        beamNoteHelper.CreateUpTag(nextBeam, RelationOptionEnum.RightUp, newPoint);
                        break;
                    case RelationOptionEnum.Down:
                        beamNoteHelper.CreateUpTag(nextBeam, RelationOptionEnum.RightDown, newPoint);
                        break;
                }

                wrapper.Doc.DeleteVer(tag);
                // The flag moves from the beam that held it to the re-tagged beam, inside the same
                // transaction.
                var isExplodeBeam = beams.Find(p => p.GetElementData<int>(DataEnum.炸开梁) == 1);
                isExplodeBeam.DeleteStorageEntity(DataEnum.炸开梁);
                nextBeam.SetElementData(DataEnum.炸开梁, 1);
                t.Commit();
            }
            catch
            {
                t.RollBack();
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
