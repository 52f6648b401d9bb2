using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.EvlaTo;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FenlabexToRevit;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.FenlabexToRevit
{
    /// <summary>
    /// A project as the structural model import leaves it: levels with their floor data on the
    /// project information, elements carrying their floor id, and the rebar types and shapes the
    /// rebar commands look up.
    /// </summary>
    internal class RebarScene
    {
        public readonly UIApplication UIApp;
        public readonly Document Doc;
        private readonly Dictionary<string, string> levels = new Dictionary<string, string>();
        private readonly Dictionary<string, string> nodes = new Dictionary<string, string> { { "1", "(0,0,0);1" } };
        private readonly Dictionary<string, string> elements = new Dictionary<string, string>();
        private int nextDcpId = 100;

        public RebarScene(string fileName)
        {
            ProjectDeal.ClearData();
            Globals.RebarBarTypeList = null;
            Globals.RebarHookTypeList = null;
            UIApp = HostRun.Open(fileName);
            Doc = UIApp.ActiveUIDocument.Document;
            new ExternalDataWrapper(new ExternalCommandData(UIApp));
            Doc.ProjectInformation.SetElementData<string, string>(DataEnum.DCPKeyFloorValueNodes, nodes);
            RebarBarType bar = Doc.AddElement(new RebarBarType { Name = "Base" });
            bar.AddParameter(BuiltInParameter.REBAR_BAR_DIAMETER, 0.0);
            bar.AddParameter(BuiltInParameter.SCHEDULE_UNIT_RECORD_NAME, "");
            bar.AddParameter(BuiltInParameter.REBAR_BAR_SLAB_WIDTH, 0.0);
            bar.AddParameter(BuiltInParameter.REBAR_BAR_STIRRUP_BEND_DIAMETER, 0.0);
            for (int i = 0; i < 40; i++)
            {
                Doc.AddElement(new RebarShape { Name = "M_" + i.ToString("00") });
            }
            Doc.AddElement(new RebarHookType { Name = "抗震镫筋/箍筋 - 135 度" });
        }

        /// <summary>A level of the floor number, at the elevation (mm).</summary>
        public Level AddLevel(int floorNo, double elevationMm, double heightMm)
        {
            Level level = Doc.AddElement(new Level { Name = floorNo + "F", Elevation = elevationMm.ConvertToAPI() });
            level.SetElementData(DataEnum.T3PTLEVEL, floorNo);
            levels[floorNo.ToString()] = string.Format("{0}F,{1},{2},{0}", floorNo, heightMm, elevationMm);
            Doc.ProjectInformation.SetElementData<string, string>(DataEnum.DCPAllLevels, levels);
            return level;
        }

        /// <summary>Marks the element as imported on the floor, between the nodes (mm) of the model.</summary>
        public T OnFloor<T>(T element, int floorNo, params XYZ[] points) where T : Element
        {
            string dcpId = (nextDcpId++).ToString();
            element.SetElementData(DataEnum.DCPT3PTHandle, dcpId);
            element.SetElementData(DataEnum.DCPElementFloorId, floorNo);
            var ids = new List<string>();
            foreach (XYZ point in points)
            {
                XYZ p = point.ConvertToAPI();
                string id = nodes.Where(n => n.Value.StartsWith(p + ";")).Select(n => n.Key).FirstOrDefault();
                if (id == null)
                {
                    id = (nodes.Count + 1).ToString();
                    nodes.Add(id, p + ";" + floorNo);
                }
                ids.Add(id);
            }
            elements[dcpId] = floorNo + "-" + string.Join(";", ids);
            Doc.ProjectInformation.SetElementData<string, string>(DataEnum.DCPKeyFloorValueNodes, nodes);
            Doc.ProjectInformation.SetElementData<string, string>(DataEnum.DCPNodes, elements);
            return element;
        }

        /// <summary>A beam (b x h, mm) from p0 to p1 (mm) on the level, numbered as the drawing numbers it.</summary>
        public FamilyInstance AddBeam(Level level, XYZ p0, XYZ p1, double b, double h, string beamNo, string strideNo)
        {
            FamilySymbol symbol = Doc.AddElement(new FamilySymbol(Doc.AddElement(new Family { Name = "矩形梁", FamilyCategory = Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFraming) })) { Name = b + "x" + h });
            symbol.AddParameter("B", b.ConvertToAPI());
            symbol.AddParameter("H", h.ConvertToAPI());
            FamilyInstance beam = Doc.Create.NewFamilyInstance(Line.CreateBound(p0.ConvertToAPI(), p1.ConvertToAPI()), symbol, level, StructuralType.Beam);
            BeamDataWrap.SetBeamNo(beam, beamNo);
            BeamDataWrap.SetBeamStrideNo(beam, strideNo);
            return OnFloor(beam, level.GetElementData<int>(DataEnum.T3PTLEVEL), p0, p1);
        }

        /// <summary>A column (b x h, mm) at the point (mm) from the level up to the top level, numbered KZ-serial.</summary>
        public FamilyInstance AddColumn(Level level, Level top, XYZ point, double b, double h, string serial)
        {
            FamilySymbol symbol = Doc.AddElement(new FamilySymbol(Doc.AddElement(new Family { Name = "矩形柱", FamilyCategory = Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns) })) { Name = b + "x" + h });
            symbol.AddParameter("B", b.ConvertToAPI());
            symbol.AddParameter("H", h.ConvertToAPI());
            FamilyInstance column = Doc.Create.NewFamilyInstance(point.ConvertToAPI(), symbol, level, StructuralType.Column);
            column.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).Set(top.Id);
            column.AddParameter("柱编号", "KZ");
            column.AddParameter("柱序号", serial);
            column.AddParameter("柱纵筋", "");
            column.AddParameter("柱角筋", "4C25");
            column.AddParameter("截面B边中部筋", "2C20");
            column.AddParameter("截面H边中部筋", "2C20");
            column.AddParameter("柱箍筋", "C8@100/200");
            column.AddParameter("柱箍筋类型", "1(2x2)");
            return OnFloor(column, level.GetElementData<int>(DataEnum.T3PTLEVEL), point, point + new XYZ(0, 0, (top.Elevation - level.Elevation).ConvertFromAPI()));
        }

        /// <summary>A rectangular floor (mm) on the level.</summary>
        public Floor AddFloor(Level level, double x0, double y0, double x1, double y1)
        {
            FloorType type = Doc.AddElement(new FloorType { Name = "LB" });
            var profile = new CurveArray();
            XYZ[] p =
            {
                new XYZ(x0, y0, 0).ConvertToAPI(), new XYZ(x1, y0, 0).ConvertToAPI(),
                new XYZ(x1, y1, 0).ConvertToAPI(), new XYZ(x0, y1, 0).ConvertToAPI()
            };
            for (int i = 0; i < 4; i++)
            {
                profile.Append(Line.CreateBound(p[i], p[(i + 1) % 4]));
            }
            return Doc.Create.NewFloor(profile, type, level, true);
        }
    }
}
