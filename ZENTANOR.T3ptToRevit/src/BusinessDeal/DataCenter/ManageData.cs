/*
 * Reads a structural model file into a list of Entity objects, picking a reader by the file's
 * lowercase extension; an extension that matches no case yields an empty list. For .rit files
 * GetRit parses the lines with ProjectDeal into point, section, element, eccentricity, offset,
 * joint and floor tables, then joins them by element and point ids. The result is one JOINT
 * entity, then column entities, then other members, then floors. GetRit also passes the raw lines
 * to ZentanorSaveFileStream.SaveJointData, and GetJointData parses what
 * ZentanorSaveFileStream.GetJointData returns with the same ProjectDeal parsers to rebuild the
 * JOINT entity alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter
{
    /// <summary>
    /// Every member is static, so calls share data only through the lists they pass and through
    /// ZentanorSaveFileStream.
    /// </summary>
    public class ManageData
    {
        /// <summary>
        /// Returns an empty list, not null, when the extension matches no case, so callers can
        /// iterate the result without a check.
        /// </summary>
        public static List<Entity> GetData(string path, string dxfFilePath = null)
        {
            List<Entity> data = new List<Entity>();
            // The extension keeps its leading dot and is lowercased, so "MODEL.RIT" and
            // "model.rit" both reach the .rit case.
            string fileName = System.IO.Path.GetExtension(path).ToLower();
            switch (fileName)
            {
                case ".rit":
                    data = GetRit(path);
                    break;
                case ".zentanor":
                    data = GetZentanorEntity.GetZentanor(path);
                    break;
                case ".xml":
                    data = PkpmDataProcess.GetXml(path);
                    break;
                case ".tsxml":
                    // A .tsxml file is first converted by DescZentanorXML, and the result is then
                    // read by the same XML reader used for .xml.
                    data = PkpmDataProcess.GetXml(DataFileDeal.DescZentanorXML(path));
                    break;
                default:
                    break;
            }

            return data;
        }

        /// <summary>
        /// Rebuilds only the joint entity from the stored .rit lines without reading the file
        /// again, and returns null when nothing is stored or the stored list is empty.
        /// </summary>
        public static Entity GetJointData()
        {
            var jointData = ZentanorSaveFileStream.GetJointData();
            if (jointData != null && jointData.Count > 0)
            {
                var jointNode = ProjectDeal.GetJointNode(jointData);
                var jointAccessory = ProjectDeal.GetAccessory(jointData);
                var note = ProjectDeal.GetNote(jointData);
                var section = ProjectDeal.GetSection(jointData);
                var element = ProjectDeal.GetElement(jointData);
                foreach(var item in jointNode)
                {
                    // Joint nodes are joined to elements by ElementID; a node whose element or
                    // section id is not found keeps its current Thick, and Thick otherwise takes
                    // the fourth value of the section list.
                    var _ele = element.Find(p => p.Id.Equals(item.ElementID));
                    if(_ele != null)
                    {
                        int section_id = Convert.ToInt32(_ele.Section);
                        if(section.ContainsKey(section_id))
                        {
                            item.Thick = section[section_id][3];
                        }
                    }
                    item.Point = note[item.PointID];
                }

                return new Entity()
                {
                    TypeId = EntityType.JOINT,
                    AllJointNodeData = jointNode,
                    AllJoint = jointAccessory,
                    AllJointNode = jointNode
                };
            }
            return null;
        }

        #region
        /// <summary>
        /// Parses a .rit file into entities. The result stays empty unless the element, section,
        /// material and point tables are all non-empty; otherwise it holds, in order, one JOINT
        /// entity, every kept column, every other kept member, then the floor entities.
        /// </summary>
        private static List<Entity> GetRit(string path)
        {
            List<Entity> data = new List<Entity>();
            string RitFileName = path;
            List<string> ritContent = ProjectDeal.GetRitFileData(RitFileName);
            // Stored before any check, so GetJointData can read these lines even when this method
            // goes on to return an empty list.
            ZentanorSaveFileStream.SaveJointData(ritContent.ToArray());

            // Point table keyed by point id; element ends and joint node points are all looked up
            // in it.
            Dictionary<int, ZENTANOR.DotNetDll.Geometry.ZentanorXYZ> note = ProjectDeal.GetNote(ritContent);
            List<string> material = ProjectDeal.GetMaterial(ritContent);
            Dictionary<int, List<double>> section = ProjectDeal.GetSection(ritContent);
            List<ElementData> element = ProjectDeal.GetElement(ritContent);
            List<EccentricityData> eccentricity = ProjectDeal.GetEccentricity(ritContent);
            List<Entity> floor = ProjectDeal.GetFloor(ritContent);
            List<BeamLJType> BeamLJTypeData = ProjectDeal.GetBeamLJType(ritContent);
            // Because section is non-empty inside this block, the fallback to section.First()
            // further down always has values to copy.
            if (element != null && element.Count > 0 && section != null && section.Count > 0 && material != null && material.Count > 0 && note != null && note.Count > 0)
            {
                List<JointNodeData> jointNode = ProjectDeal.GetJointNode(ritContent);
                List<IJOffsetData> offset = ProjectDeal.GetIJOffset(ritContent);
                List<JointBase> accessory = ProjectDeal.GetAccessory(ritContent);
                // A node whose PointID is missing from the point table keeps its current Point;
                // Thick is filled the same way as in GetJointData.
                foreach (var item in jointNode)
                {
                    if (note.ContainsKey(item.PointID))
                    {
                        item.Point = note[item.PointID];
                    }
                    ElementData _ele = element.Find(p => p.Id.Equals(item.ElementID));
                    if (_ele != null)
                    {
                        int section_id = Convert.ToInt32(_ele.Section);
                        if (section.ContainsKey(section_id))
                        {
                            item.Thick = section[section_id][3];
                        }
                    }
                }
                // The JOINT entity is added first, even when jointNode is empty.
                var entity = new Entity();
                entity.TypeId = EntityType.JOINT;
                entity.AllJoint = accessory;
                entity.AllJointNode = jointNode;
                entity.AllJointNodeData = jointNode;
                data.Add(entity);
                // Columns and all other members are collected separately so that every column
                // comes before every non-column member in the result.
                List<Entity> member = new List<Entity>(),
                    beam = new List<Entity>();
                foreach (var item in element)
                {
                    int startPt = Convert.ToInt32(item.StartPt);
                    int endPt = Convert.ToInt32(item.EndPt);
                    var id = new Entity();
                    id.Id = item.Id;
                    id.ID = item.Id.ToString();
                    // Eccentricity is looked up per element and end point; a missing record is
                    // replaced by a new EccentricityData so the additions below never see null.
                    EccentricityData startEcData = eccentricity.Find(p => p.ElementID.Equals(item.Id) && p.PointID.Equals(Convert.ToInt32(item.StartPt)));
                    EccentricityData endEcData = eccentricity.Find(p => p.ElementID.Equals(item.Id) && p.PointID.Equals(Convert.ToInt32(item.EndPt)));
                    if (startEcData == null)
                    {
                        startEcData = new EccentricityData();
                    }
                    if (endEcData == null)
                    {
                        endEcData = new EccentricityData();
                    }
                    ZentanorXYZ startPoint = note[startPt] + startEcData.Eccentricity;
                    ZentanorXYZ endPoint = note[endPt] + endEcData.Eccentricity;
                    // The ZentanorXYZ is formatted to text, parsed back with StringExtend.ToXYZ at
                    // factor 1, and passed through XYZExtend.ConvertToAPI to get the Revit point.
                    id.StartPt = XYZExtend.ConvertToAPI(StringExtend.ToXYZ(ZentanorGeoUtil.XYZToString(startPoint), 1d, false));
                    id.EndPt = XYZExtend.ConvertToAPI(StringExtend.ToXYZ(ZentanorGeoUtil.XYZToString(endPoint), 1d, false));
                    if (jointNode.Count > 0)
                    {
                        // Each joint node of this element becomes a JointLine with its id, its
                        // vector, its point shifted by the element's eccentricity at that point,
                        // and the offset of any IJOffsetData matching element and point.
                        List<JointNodeData> elementJoints = jointNode.FindAll(p => p.ElementID.Equals(item.Id));
                        if (elementJoints != null && elementJoints.Count > 0)
                        {
                            foreach (var jnd in elementJoints)
                            {
                                JointLine line = new JointLine();
                                line.Id = jnd.Id.ToString();
                                line.Vector = StringExtend.ToXYZ(ZentanorGeoUtil.XYZToString(jnd.Vector), 1d, false);
                                IJOffsetData jointOffset = offset.Find(p => p.ElementID.Equals(item.Id) && p.PointID.Equals(jnd.PointID));
                                line.Point = XYZExtend.ConvertToAPI(StringExtend.ToXYZ(ZentanorGeoUtil.XYZToString(jnd.Point), 1d, false));
                                EccentricityData jointEcData = eccentricity.Find(p => p.ElementID.Equals(jnd.ElementID) && p.PointID.Equals(Convert.ToInt32(jnd.PointID)));
                                if (jointEcData == null)
                                {
                                    jointEcData = new EccentricityData();
                                }
                                line.Point += XYZExtend.ConvertToAPI(StringExtend.ToXYZ(ZentanorGeoUtil.XYZToString(jointEcData.Eccentricity), 1d, false));
                                if (jointOffset != null)
                                {
                                    line.Offset = jointOffset.Offset;
                                }
                                id.JointData.Add(line);
                            }
                        }
                    }
                    // TypeId stays at the Entity default when the element's type text matches no
                    // case in SetDataType.
                    SetDataType(item, id);
                    id.Angle = item.Angle;
                    id.Bulge = item.Bulge;
                    id.Section = new Section();
                    // An unknown section id falls back to a copy of the first section's values, so
                    // the member still gets a section code at index 0.
                    int sectionId = Convert.ToInt32(item.Section);
                    if (section.ContainsKey(sectionId))
                    {
                        id.Section.SectionSteel.AddRange(section[sectionId]);
                    }
                    else
                    {
                        id.Section.SectionSteel = new List<double>(section.First().Value);
                    }
                    // Reads SectionSteel[0] as the section code and, for code 101, also swaps the
                    // values at indices 1 and 2.
                    SetDataSection(id);
                    // Only members whose section TypeId hashes to nonzero go on to be converted
                    // and added; any other member is left out of the result.
                    if (id.Section.TypeId.GetHashCode() != 0)
                    {
                        if (offset.Count > 0)
                        {
                            // The curve is built once from the eccentric end points and the bulge,
                            // before either end changes, so the start and end trims below are
                            // computed independently of each other.
                            XYZPair pair = new XYZPair(id.StartPt, id.EndPt);
                            Autodesk.Revit.DB.Curve curve = XYZPairExtend.NewCurve(pair, item.Bulge);
                            // isLevel holds when both curve ends have equal Z under
                            // DoubleExt.IsEqual; BH and TH sections always take the non-level
                            // branch.
                            bool isLevel = DoubleExt.IsEqual(CurveExtend.StartPoint(curve).Z, CurveExtend.EndPoint(curve).Z);
                            if (id.Section.TypeId == ZENTANOR.FrameSection.SectionEnum.BH || id.Section.TypeId == ZENTANOR.FrameSection.SectionEnum.TH)
                            {
                                isLevel = false;
                            }
                            IJOffsetData startOffset = offset.Find(p => p.ElementID.Equals(item.Id) && p.PointID.Equals(startPt));
                            if (startOffset != null)
                            {
                                if (isLevel)
                                {
                                    // Level members keep their points and record the offset
                                    // instead: for example, Offset 300 and ColumnWidth2 150 give
                                    // T3PTStartOffSet -(300 - 150) = -150.
                                    id.T3PTStartOffSet = -(startOffset.Offset - startOffset.ColumnWidth2);
                                }
                                else
                                {
                                    // Non-level members move the start point itself: ExtendStartMm
                                    // is called on the original curve with the negated offset, and
                                    // its new start is taken.
                                    id.StartPt = CurveExtend.StartPoint(CurveExtend.ExtendStartMm(curve, -startOffset.Offset));
                                }
                            }
                            IJOffsetData endOffset = offset.Find(p => p.ElementID.Equals(item.Id) && p.PointID.Equals(endPt));
                            if (endOffset != null)
                            {
                                if (isLevel)
                                {
                                    id.T3PTEndOffSet = -(endOffset.Offset - endOffset.ColumnWidth2);
                                }
                                else
                                {
                                    id.EndPt = CurveExtend.EndPoint(CurveExtend.ExtendEndMm(curve, -endOffset.Offset));
                                }
                            }
                        }
                        if (BeamLJTypeData != null && BeamLJTypeData.Count > 0)
                        {
                            // Only elements with a BeamLJType of the same id get StartIsGJ and
                            // EndIsGJ set.
                            BeamLJType ljType = BeamLJTypeData.Find(p => p.Id.Equals(item.Id));
                            if (ljType != null)
                            {
                                id.StartIsGJ = ljType.StartIsGJ;
                                id.EndIsGJ = ljType.EndIsGJ;
                            }
                        }
                        if (id.Section.SectionSteel.Count > 0)
                        {
                            // For BH and TH the leading code is dropped: [101, a, b, c] becomes
                            // [101, b, a, c] in SetDataSection and then [b, a, c] here. Other
                            // types keep the code at index 0.
                            if (id.Section.TypeId == ZENTANOR.FrameSection.SectionEnum.BH || id.Section.TypeId == ZENTANOR.FrameSection.SectionEnum.TH)
                            {
                                id.Section.SectionSteel.RemoveAt(0);
                            }
                        }
                        // Every type other than COLUMN, including braces and types SetDataType did
                        // not match, goes into the beam list.
                        if (id.TypeId == EntityType.COLUMN)
                        {
                            member.Add(id);
                        }
                        else
                        {
                            beam.Add(id);
                        }
                    }
                }
                data.AddRange(member);
                data.AddRange(beam);
                // Floor entities are appended as ProjectDeal.GetFloor returned them, without any
                // of the joins above.
                if (floor != null && floor.Count > 0)
                {
                    data.AddRange(floor);
                }
            }
            return data;
        }
        /// <summary>
        /// Matches the trimmed type text exactly and case-sensitively; text that matches no case
        /// leaves data.TypeId unchanged.
        /// </summary>
        private static void SetDataType(ElementData item, Entity data)
        {
            switch (item.TypeId.Trim())
            {
                case "LINTIAO":
                    data.TypeId = EntityType.LINTIAO;
                    break;
                case "QJCOLZC":
                    data.TypeId = EntityType.QJCOLZC;
                    break;
                case "QJBEAM":
                    data.TypeId = EntityType.QJBEAM;
                    break;
                case "WMLATIAO":
                    data.TypeId = EntityType.WMLATIAO;
                    break;
                case "WMSC":
                    data.TypeId = EntityType.WMSC;
                    break;
                case "WMXG":
                    data.TypeId = EntityType.WMXG;
                    break;
                case "YUCHENG":
                    data.TypeId = EntityType.YUCHENG;
                    break;
                case "BRACE":
                    data.TypeId = EntityType.BRACE;
                    break;
                case "BEAM":
                    data.TypeId = EntityType.BEAM;
                    break;
                case "QJCOL":
                    data.TypeId = EntityType.QJCOL;
                    break;
                case "COLUMN":
                    data.TypeId = EntityType.COLUMN;
                    break;
                default: break;
            }
        }
        /// <summary>
        /// Maps the integer code in SectionSteel[0] to a SectionEnum value. Codes 202, 214, 305 and
        /// 306, and any code not listed, leave TypeId as it was. SectionSteel must hold at least
        /// one value.
        /// </summary>
        private static void SetDataSection(Entity data)
        {
            // Convert.ToInt32 rounds the double to the nearest integer, so a stored 101.0 gives
            // 101.
            int sectiId = Convert.ToInt32(data.Section.SectionSteel[0]);
            switch (sectiId)
            {
                case 101:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.BH;
                    // Swaps the values at indices 1 and 2, so [101, 400, 300, 8] becomes [101,
                    // 300, 400, 8]; with fewer than three values nothing is swapped.
                    if (data.Section != null && data.Section.SectionSteel.Count > 2)
                    {
                        var sectionH1 = data.Section.SectionSteel[1];
                        var sectionH2 = data.Section.SectionSteel[2];
                        data.Section.SectionSteel[1] = sectionH2;
                        data.Section.SectionSteel[2] = sectionH1;
                    }
                    break;
                case 102:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.TH;
                    break;
                case 201:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.YH;
                    break;
                case 202:
                    break;
                case 203:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.YXC;
                    break;
                case 204:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.YXCIn;
                    break;
                case 205:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.SJXC;
                    break;
                case 206:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.SJXCIn;
                    break;
                case 207:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.YXXC;
                    break;
                case 208:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.FXG;
                    break;
                case 209:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.JXG;
                    break;
                case 210:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.TXC;
                    break;
                case 211:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.TXCIn;
                    break;
                case 212:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.LBXC;
                    break;
                case 213:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.LBXCIn;
                    break;
                case 214:
                    break;
                case 215:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.BXC;
                    break;
                case 216:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.BXCIn;
                    break;
                case 217:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.ZJXC;
                    break;
                // Paired codes share one type: 301 and 302 both give HX, 303 and 304 give DH, and
                // 307 and 308 give LGSC.
                case 301:
                case 302:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.HX;
                    break;
                case 303:
                case 304:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.DH;
                    break;
                case 305:
                case 306:
                    break;
                case 307:
                case 308:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.LGSC;
                    break;
                case 309:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.DPLK;
                    break;
                case 310:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.BKJGL;
                    break;
                case 311:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.BSAM;
                    break;
                case 312:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.TJSAM;
                    break;
                case 313:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.MGSC;
                    break;
                case 314:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.TUBE;
                    break;
                case 403:
                    data.Section.TypeId = ZENTANOR.FrameSection.SectionEnum.FLGC;
                    break;
                default: break;

            }
        }
        #endregion
    }
}
