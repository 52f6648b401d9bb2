using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.TsptToRevit.Beam.BeamNoEdit
{
    /// <summary>
    /// 梁编号整理：当前楼层同一梁编号（如 KL）的各根梁按起点位置（XYZComparer 的顺序）重新连续编序号，
    /// 梁序号参数、梁的编号数据（简标梁保留“&amp;”后缀）与简标、原位标梁之间的跨关系一并改写
    /// </summary>
    public class BeamNoArrange
    {
        private readonly ExternalDataWrapper wrapper;
        private readonly BeamNoteHelper beamNoteHelper;

        public BeamNoArrange(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
            beamNoteHelper = new BeamNoteHelper(wrapper);
        }

        public Result Execute()
        {
            List<FamilyInstance> beams = beamNoteHelper.GetCurrentFloorBeams(wrapper.ActiveView.GenLevel)
                .FindAll(p => !string.IsNullOrEmpty(p.GetParameterString("梁编号")));
            if (beams.Count == 0)
            {
                MessageShow.Show("当前楼层没有已编号的梁！");
                return Result.Cancelled;
            }

            // 一根梁：梁编号与梁序号相同的全部梁段（简标与原位标的梁段同号）
            var groups = beams.GroupBy(p => p.GetParameterString("梁编号") + p.GetParameterString("梁序号"))
                .Select(g => new { OldNo = g.Key, Code = g.First().GetParameterString("梁编号"), Beams = g.ToList(), Position = FirstPoint(g) })
                .ToList();
            Dictionary<string, string> newNoDict = new Dictionary<string, string>();
            using (Transaction trans = new Transaction(wrapper.Doc, "BeamNoArrange"))
            {
                trans.Start();
                foreach (var codeGroup in groups.GroupBy(g => g.Code))
                {
                    int serialNo = 0;
                    foreach (var beam in codeGroup.OrderBy(g => g.Position, new XYZComparer()))
                    {
                        serialNo++;
                        string newNo = beam.Code + serialNo;
                        newNoDict[beam.OldNo] = newNo;
                        foreach (FamilyInstance instance in beam.Beams)
                        {
                            instance.SetParameter("梁序号", serialNo.ToString());
                            instance.SetBeamNo(Renumber(instance.GetBeamNo(), beam.OldNo, newNo));
                        }
                    }
                }
                // 简标梁与原位标梁互存对方的编号
                foreach (FamilyInstance instance in beams)
                {
                    string relation = instance.GetElementData<string>(DataEnum.梁跨关系);
                    if (!string.IsNullOrEmpty(relation))
                    {
                        string oldNo = relation.Split('&')[0];
                        if (newNoDict.ContainsKey(oldNo))
                        {
                            instance.SetElementData(DataEnum.梁跨关系, Renumber(relation, oldNo, newNoDict[oldNo]));
                        }
                    }
                }
                trans.Commit();
            }
            return Result.Succeeded;
        }

        /// <summary> 编号以旧号开头时换成新号（“KL3&amp;5”中的“KL3”），否则不变 </summary>
        public static string Renumber(string beamNo, string oldNo, string newNo)
        {
            if (beamNo == oldNo || beamNo.StartsWith(oldNo + "&"))
            {
                return newNo + beamNo.Substring(oldNo.Length);
            }
            return beamNo;
        }

        /// <summary> 梁段起点中排在最前的一点 </summary>
        private static XYZ FirstPoint(IEnumerable<FamilyInstance> beams)
        {
            List<XYZ> points = beams.Select(p => p.GetLocationCurve().StartPoint()).ToList();
            points.Sort(new XYZComparer());
            return points[0];
        }
    }
}
