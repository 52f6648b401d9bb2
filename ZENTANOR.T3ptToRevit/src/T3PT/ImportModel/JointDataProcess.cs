/*
 * Imports T3 structural joint nodes into a Revit document as family instances. For each joint
 * node, CreateJointElement collects the components that share the node's group. It places ordinary
 * boards and ribs first, then bolt and anchor groups on faces of those boards, then external
 * gusset and web link boards shaped from polylines, and finally tags the collected instances with
 * the group and node ids. Most components are placed through temporary reference instances:
 * ConvertRule draws a short line-based helper, the real component is hosted on the helper face
 * nearest its point, and the helper is queued for rotation and deletion in shared lists that are
 * emptied per node. The public methods at the end find, filter and hide the tagged instances
 * later.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll.Geometry;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.T3PT.DrawPlane;
using Zentanor.T3ptEntityData.Observer;
using Zentanor.T3ptEntityData.Ge;
using ZENTANOR.FrameSection;

namespace ZENTANOR.T3ptToRevit.T3PT.ImportModel
{
    /// <summary>
    /// 结构连接构件创建接口
    /// </summary>

    public class JointDataProcess
    {
        /// <summary>
        /// Set true by the progress form's event handler; Create checks it after each component and
        /// throws "Stop", which ends the import through the catch in CreateJointElement.
        /// </summary>
        public bool m_Cancel;
        /// <summary>
        /// Null after the one-argument constructor until ProgressStart builds one, so ProgressStart
        /// must run before Create, CreateExternalGussetBoard or CreateJointElement update or close
        /// it.
        /// </summary>
        private ProgressForm m_ProgressForm;
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Temporary reference instances made by ConvertRule; CreateJointElement deletes them all
        /// and clears the list at the end of each node, after the real components hosted on their
        /// faces have been placed.
        /// </summary>
        private List<Element> deleteList = new List<Element>();//所有需要删除的辅助构件列表
        /// <summary>
        /// Reference instances whose node direction has a non-zero quadrant angle;
        /// RoateFamilyInstanceList turns them about the node point, and the list is cleared once
        /// per node.
        /// </summary>
        private List<FamilyInstance> roateList = new List<FamilyInstance>();//所有需要旋转的梁-用于旋转
        /// <summary>
        /// Reference instances queued by ConvertRule for RotateColumnFoot, which turns each one
        /// about its own curve start and clears the list after every component.
        /// </summary>
        private List<FamilyInstance> crList = new List<FamilyInstance>();//所有需要旋转的构件列表--用于旋转
        /// <summary>
        /// Reference beams made for bottom flange link boards; SetMaterial assigns one material to
        /// all of them.
        /// </summary>
        private List<FamilyInstance> fi12List = new List<FamilyInstance>();//12号构件-顶部对齐
        /// <summary>
        /// Instances placed for the current node; SetJointElementData tags them and the field is
        /// then replaced with a new empty set, so the next node starts clean.
        /// </summary>
        private ElementSet groupSet = new ElementSet();
        /// <summary>
        /// When the caller passes none, CreateJointElement fills this from the document on first
        /// use; it supplies the level for each reference instance.
        /// </summary>
        private List<Level> m_AllLevels;

        /// <summary>
        /// Direction of the first node in the group when GetIsOther finds an "other" node,
        /// otherwise null; GetCreatePoint compares its Z sign with the node direction.
        /// </summary>
        private XYZ m_vector;
        /// <summary>
        /// Length, after ConvertToAPI, of every reference line drawn from a component's start point
        /// along its direction.
        /// </summary>
        private static double length = DoubleExtend.ConvertToAPI(50);

        /// <summary>
        /// Leaves the progress form and the levels unset; ProgressStart creates the form and
        /// CreateJointElement reads the levels, so CreateJointElement can still run. The hide and
        /// filter methods need only the wrapper.
        /// </summary>
        public JointDataProcess(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        /// <summary>
        /// Cancel seeds m_Cancel, which ProgressStart resets to false whenever it builds a new
        /// form. Passing AllLevels avoids reading the levels from the document.
        /// </summary>
        public JointDataProcess(ExternalDataWrapper wrapper, ProgressForm ProgressForm, bool Cancel, List<Level> AllLevels)
        {

            m_AllLevels = AllLevels;
            m_Cancel = Cancel;
            m_ProgressForm = ProgressForm;
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 创建T3结构连接构件
        /// </summary>
        /// <param name="data">节点数据</param>
        /// <param name="isShow">是否显示进度条</param>
        /// <returns>反馈失败</returns>
        public bool CreateJointElement(JointData data, bool isShow = true)
        {
            bool isSuccess = true;
            // A null or empty AllJointNode skips all work and returns true without showing a
            // progress form.
            if (data.AllJointNode != null && data.AllJointNode.Count > 0)
            {
                ProgressStart(data, isShow);
                // Levels are read once and kept in the field, so later nodes and later calls reuse
                // them.
                if (m_AllLevels == null)
                {
                    m_AllLevels = wrapper.Doc.GetLevels();//得到所有标高
                }

                List<JointNodeData> allJointNode = data.AllJointNodeData;
                // Each node runs in a fixed order: plain components, turning of reference
                // instances, bolt groups hosted on the new boards, external gusset boards, web
                // link boards, a final turn, deletion of helpers, then tagging. Bolts come after
                // boards because GetFaceByPoint needs the board faces.
                foreach (JointNodeData item in data.AllJointNode)
                {
                    try
                    {
                        //得到这个节点是否是其他节点 会修改外部变量
                        bool isOther = GetIsOther(allJointNode, item.GroupId, item.Id);
                        List<JointBase> newAllNode = data.AllJoint;
                        // Components are matched by group id, so two nodes that share a group each
                        // place the full component list.
                        List<JointBase> list = newAllNode.FindAll(p => p.GroupId.Equals(item.GroupId));
                        // FindAll never returns null; a group with no components skips the node
                        // without tagging anything.
                        if (list == null || list.Count == 0) continue;
                        List<JointBase> externalList = list.FindAll(p => p.TypeId == JointType.EXTERNALGUSSETBOARD);
                        List<JointBase> webList = list.FindAll(p => p.TypeId == JointType.WEBLINKBOARD4BRACE);
                        // The node point and its offset are both converted to API units and
                        // summed. The direction vector is not converted because only its direction
                        // is used. Example: point (1000,0,0) plus offset (0,0,200) gives the
                        // API-unit equivalent of (1000,0,200).
                        XYZ xyz = ZentanorGeoUtil.XYZToString(item.Point).ToXYZ(1, false).ConvertToAPI();
                        XYZ vector = ZentanorGeoUtil.XYZToString(item.Vector).ToXYZ(1, false);
                        XYZ vecXyz = ZentanorGeoUtil.XYZToString(item.OffSetVector).ToXYZ(1, false).ConvertToAPI();
                        xyz = xyz + vecXyz;
                        // Bolt, external and web components are copied out before RemoveAll, so
                        // the first Create call places only boards, ribs and other single
                        // components.
                        List<JointBase> boltGroupList = list.FindAll(p => p.TypeId == JointType.BOLTGROUP || p.TypeId == JointType.ANCHORBOLTGROUP);
                        //除去后面两种族**********************
                        list.RemoveAll(p => p.TypeId == JointType.BOLTGROUP || p.TypeId == JointType.ANCHORBOLTGROUP
                            || p.TypeId == JointType.EXTERNALGUSSETBOARD || p.TypeId == JointType.WEBLINKBOARD4BRACE);
                        // tw 1 is only a default here, because the thickness is read only in
                        // CreateGroup, and none of the component types left in list reach it.
                        List<FamilyInstance> boardList = Create(list, xyz, vector, isOther, tw: 1);
                        //把有旋转Z度的族  逆向旋转
                        RoateFamilyInstanceList(xyz, vector);
                        // The second call passes isF, so each instance in roateList turns by the
                        // negative of the angle the first call used.
                        RoateFamilyInstanceList(xyz, vector, true);
                        //最后创建螺栓类构件
                        boardList.AddRange(Create(boltGroupList, xyz, vector, isOther, tw: item.Thick, boardList: boardList));
                        //创建外伸板
                        List<FamilyInstance> groupList = CreateExternalGussetBoard(externalList, xyz, vector, JointType.EXTERNALGUSSETBOARD, isOther);
                        // External gusset boards are added to groupSet here because
                        // CreateExternalGussetBoard does not add them itself, unlike Create.
                        groupList.ForEach(p => { groupSet.Insert(p);});
                        //创建腹板连接板
                        List<FamilyInstance> webGroupList = CreateExternalGussetBoard(webList, xyz, vector, JointType.WEBLINKBOARD4BRACE, isOther);
                        webGroupList.ForEach(p => { groupSet.Insert(p);});

                        //放平构件
                        RoateFamilyInstanceList(xyz, vector);
                        roateList.Clear();
                        //删除辅助构件
                        wrapper.Doc.Deletes(deleteList);
                        deleteList.Clear();
                        // Tags groupSet with the group id and the node id, so GetAllJointNode and
                        // FilterJointNode can find this node's instances later.
                        SetJointElementData(groupSet, item.GroupId, item.Id);     
                        groupSet = new ElementSet();
                    }
                    catch (Exception ex)
                    {
                        // Any failure, including the "Stop" thrown on cancel, closes the progress
                        // form and is rethrown as a new Exception carrying only the message; the
                        // remaining nodes are not processed.
                        if (m_Cancel)
                        {
                            isSuccess = false;
                        }
                        m_ProgressForm.CloseForm();
                        throw new Exception(ex.Message);
                    }
                }
                // Reached only after every node has been processed without an exception.
                m_ProgressForm.CloseForm();
            }
            return isSuccess;
        }

        /// <summary>
        /// 给elementSet中每个元素添加Data
        /// </summary>
        /// <param name="set"></param>
        /// <param name="groupId"></param>
        public void SetJointElementData(ElementSet set,int groupId, int jointId)
        {
            // Each element gets two integer entries: groupId under DataEnum.jointId and jointId
            // under DataEnum.jointComponentID. The lookup methods below read only jointComponentID
            // and treat 0 as untagged.
            foreach (Element element in set)
            {
                ElementDataStorage.SetElementData<int>(element, DataEnum.jointId, groupId);
                ElementDataStorage.SetElementData<int>(element, DataEnum.jointComponentID, jointId);
            }
        }

        /// <summary>
        /// Turns every instance in roateList about point by the quadrant angle of vector, negated
        /// when isF is true; a zero angle leaves them in place. The angle depends only on vector,
        /// so every instance turns by the same amount.
        /// </summary>
        private void RoateFamilyInstanceList(XYZ point, XYZ vector, bool isF = false)
        {
            int iF = 1;
            if (isF) iF = -1;
            foreach (FamilyInstance fi in roateList)
            {
                double dAngle = vector.QuadrantAngle();
                if (!dAngle.IsEqual(0.0))
                {
                    //构件绕当前点  逆向旋转dAngle
                    wrapper.Doc.RotateElement(fi, point, dAngle*iF);
                }
            }
        }
        /// <summary>
        /// 设置12号构件的材质
        /// </summary>
        /// <param name="strMaterial"></param>
        private void SetMaterial(string strMaterial)
        {
            // Looks up the material by name and applies it to each bottom flange reference beam in
            // fi12List.
            Material material = wrapper.Doc.GetMaterial(strMaterial);
            foreach (FamilyInstance fi in fi12List)
            {
                fi.SetStMaterial(material.Id);
            }
        }

        /// <summary>
        /// 判断节点是否为其他节点,是则记录同组第一个节点的方向
        /// </summary>
        /// <param name="allJointNode"></param>
        /// <param name="groupId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool GetIsOther(List<JointNodeData> allJointNode, int groupId, int id)
        {
            bool isOther = false;
            // Reset first so a direction left by an earlier node never carries over.
            m_vector = null;
            // The node's category comes from the T3 interface by node id. Only EPBNC_Other and
            // EPBNC_OtherBrace, compared through their enum hash codes, mark a node as other.
            TDbClrgetJointNodeDetailInformation info = RClrOfcep_UPI.getJointNodeDetailInformation(id);
            if (info.mJointNodeCategory == EPBraceNodeCategory.EPBNC_Other.GetHashCode() ||
                info.mJointNodeCategory == EPBraceNodeCategory.EPBNC_OtherBrace.GetHashCode())
            {
                if (allJointNode != null && allJointNode.Count > 0)
                {
                    List<JointNodeData> list = allJointNode.FindAll(p => p.GroupId.Equals(groupId));
                    if (list.Count >= 1)
                    {
                        // Keeps the direction of the first matching entry, even when that entry is
                        // this node; a group with no entries leaves isOther false.
                        m_vector = ZentanorGeoUtil.XYZToString(list[0].Vector).ToXYZ(1, false);
                        isOther = true;
                    }
                }
            }
            return isOther;
        }

        /// <summary>
        /// 创建外伸板/腹板连接板
        /// </summary>
        /// <param name="list"></param>
        /// <param name="point"></param>
        /// <param name="vector"></param>
        /// <param name="type"></param>
        /// <param name="isOther"></param>
        /// <returns></returns>
        private List<FamilyInstance> CreateExternalGussetBoard(List<JointBase> list, XYZ point, XYZ vector, JointType type, bool isOther)
        {
            // For each component, the board outline from GetBoardPolyLineByIds drives an adaptive
            // instance. The instance is placed at point, then each of its placement reference
            // points is moved to an outline vertex plus the component's create point. A component
            // with no outline or no symbol is skipped but still advances the progress bar.
            List<FamilyInstance> boardList = new List<FamilyInstance>();
            foreach (JointBase jointData in list)
            {
                DataReturnBoardPolyLine polyLine = RClrOfcep_UPI.GetBoardPolyLineByIds(jointData.Id);
                if (polyLine != null)
                {
                    double dAngle = vector.QuadrantAngle();
                    FamilySymbol symbol = GetSymbol2(jointData);
                    if (symbol != null)
                    {
                        // Placed at the node point first only so that its point placement
                        // references exist; the real shape comes from moving those points below.
                        FamilyInstance fi = wrapper.Doc.Create.NewFamilyInstance(point, symbol, StructuralType.NonStructural);
                        if (fi != null)
                        {
                            XYZ offSetPoint = ZentanorGeoUtil.XYZToString(jointData.TranslateFrom).ToXYZ(1, false).ConvertToAPI();
                            // isOther is passed through so GetCreatePoint can flip the local frame
                            // to match the group's first node.
                            XYZ createPoint = GetCreatePoint(point, vector, offSetPoint, isOther);
                            boardList.Add(fi);
                            // Regenerate lets the new instance report its point placement
                            // references.
                            wrapper.Doc.Regenerate();
                            // Only the first polyline entry is read, and its outer boundary gives
                            // the board outline.
                            TDbPolyLine2Ar polyLineAr = polyLine.mStrNotes[0];
                            TDbPolyLine2 outerPolygon = polyLineAr.OuterPolygon;
                            List<XYZ> vertexs = new List<XYZ>();
                            outerPolygon.aVertex.ForEach(p => { vertexs.Add(Util.ConvertToXYZ(p)); });
                            IList<FamilyPointPlacementReference> references = fi.GetFamilyPointPlacementReferences();
                            // The family's reference points are filled from a 40-point list, so
                            // SetPoint pads the outline to 40 before it is used.
                            SetPoint(vertexs);
                            // With a hole, the first inner boundary is also padded to 40 and
                            // appended, giving 80 points: outline first, then hole. Only the first
                            // inner boundary is used.
                            if (polyLineAr.aInnerPolygon.Count > 0)
                            {
                                //有开洞时 追加洞口的点
                                List<XYZ> openPoints = new List<XYZ>();
                                TDbPolyLine2 innerPolygon = polyLineAr.aInnerPolygon[0];
                                innerPolygon.aVertex.ForEach(p => { openPoints.Add(Util.ConvertToXYZ(p)); });
                                SetPoint(openPoints);
                                vertexs.AddRange(openPoints);
                            }
                            else if (type == JointType.WEBLINKBOARD4BRACE)
                            {
                                // Without a hole, web link board points are stood up into a
                                // vertical plane; with a hole this conversion does not happen.
                                vertexs = ConvertToWebLinkBoardXyz(vertexs, vector, dAngle);
                            }
                            // Reference point i takes vertex i shifted by the create point, so the
                            // list must hold at least as many points as the family has references.
                            for (int i = 0; i < references.Count; i++)
                            {
                                ReferencePoint refPoint = wrapper.Doc.GetElement(references[i].PointReference) as ReferencePoint;
                                refPoint.Position = vertexs[i] + createPoint;
                            }
                        }
                    }
                }
                m_ProgressForm.UpdateProgressBar();//更新进度
            }
            return boardList;
        }

        /// <summary>
        /// 在最后两个点之间插入点 使点数补齐到40个
        /// </summary>
        /// <param name="vertexs"></param>
        private static void SetPoint(List<XYZ> vertexs)
        {
            // Needs at least two points. Pads the list by inserting points between the
            // second-to-last and last vertex, spaced distance/addCount apart and starting one step
            // past the second-to-last point. Each insert goes just before the final point, so the
            // inserted points stay in order. Example: 38 points whose last two are 10 apart give
            // addCount 2 and step 5, inserting points at 5 and 10 along that edge, which brings
            // the list to 40. Lists of 40 or more points are left unchanged.
            if (vertexs.Count < 41)
            {
                XYZ lastPoint = vertexs[vertexs.Count - 1];
                XYZ prevPoint = vertexs[vertexs.Count - 2];
                int addCount = 40 - vertexs.Count;
                double distance = XYZExtend.FindDistance2(lastPoint, prevPoint);
                double step = distance / addCount;
                XYZ dir = lastPoint.Subtract(prevPoint).Normalize();
                for (int i = 0; i < addCount; i++)
                {
                    XYZ pt = prevPoint + dir * step * (i + 1);
                    vertexs.Insert(vertexs.Count - 1, pt);
                }
            }
        }

        /// <summary>
        /// 将腹板连接板的点转换到立面坐标系
        /// </summary>
        /// <param name="vertexs"></param>
        /// <param name="basisX"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        private static List<XYZ> ConvertToWebLinkBoardXyz(List<XYZ> vertexs, XYZ basisX, double angle)
        {
            // Maps plan points into a vertical frame. X becomes XYZ.BasisX rotated by angle, Y
            // becomes +Z (or -Z when basisX points downward), and Z becomes BasisY. Example: when
            // the rotated X is (1,0,0) and basisX.Z is at least 0, the plan point (2,3,0) becomes
            // (2,0,3). Only the sign of basisX.Z is read from basisX.
            List<XYZ> result = new List<XYZ>();
            Transform tf = new Transform(Transform.Identity);
            int iZ = 1;
            if (basisX.Z < 0) iZ = -1;
            tf.BasisX = XYZ.BasisX.VectorRotate(angle);
            tf.BasisY = XYZ.BasisZ * iZ;
            tf.BasisZ = XYZ.BasisY;
            vertexs.ForEach(p => { result.Add(tf.OfPoint(p)); });
            return result;
        }

        #region 单节点的创建
        /// <summary>
        /// 创建一个节点的所有关联构件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="point"></param>
        /// <param name="vector"></param>
        /// <param name="isOther">是否为其他节点270.0 Or 90.0</param>
        /// <param name="boardList">任务书的板构件(外伸板先不创建 因为它需要定位到其他构件)和要插入
        /// 到groupset里的主构件集(目前是外伸板和腹板连接板)</param>
        /// <returns></returns>
        private List<FamilyInstance> Create(List<JointBase> list, XYZ point, XYZ vector, bool isOther,
            double tw = 1, List<FamilyInstance> boardList = null)
        {
            // Places each component with a family type built from its own parameters. A component
            // whose type can't be found is skipped, but RotateColumnFoot, the cancel check and the
            // progress step still run for it. Instances placed here go to groupSet. The returned
            // list is boardList: the caller's list plus each new single instance that is neither a
            // stiffness rib nor a flange link board; these later serve as host candidates for
            // bolts.
            List<FamilyInstance> returnBoardList = new List<FamilyInstance>();
            // Without a caller list, a fresh list collects the host candidates.
            if (boardList == null) boardList = new List<FamilyInstance>();
            foreach (JointBase jointData in list)
            {
                double dAngle = vector.QuadrantAngle();
                FamilySymbol symbol = GetSymbol(jointData);
                if (symbol != null)
                {
                    switch (jointData.TypeId)
                    {
                        case JointType.BOLTGROUP:
                        case JointType.ANCHORBOLTGROUP:
                            returnBoardList.AddRange(CreateBoltGroup(point, jointData, vector, boardList, tw, symbol, isOther));
                            break;
                        case JointType.STIFFNESSRIBGROUP:
                            returnBoardList.AddRange(CreateStiffnessribGroup(point, vector, jointData, dAngle, symbol, isOther));
                            break;
                        case JointType.STIFFNESSRIB:
                        default:
                            FamilyInstance fi = CreateFamilyInstance(point, jointData, vector, symbol, isOther);
                            if (fi != null)
                            {
                                //单个加劲肋计算定位时有自己的规则:不应该放到这里创建
                                if (jointData.TypeId != JointType.STIFFNESSRIB && jointData.TypeId != JointType.FLANGELINKBOARD4BRACE)  boardList.Add(fi);
                                returnBoardList.Add(fi);
                            }
                            break;
                    }
                }
                // Runs after every component, so the reference instances queued in crList are
                // turned before the next component; it clears crList each time.
                RotateColumnFoot(point, vector, jointData);
                if (m_Cancel)
                {
                    throw new System.Exception("Stop");
                }
                m_ProgressForm.UpdateProgressBar();//更新进度
            }
            returnBoardList.ForEach(p => { groupSet.Insert(p); });
            return boardList;
        }

        /// <summary>
        /// Spreads the group's Num ribs about the rule point with spacing D, and
        /// CreateFamilyInstance places each rib on its own reference instance. The front, back and
        /// single front/back marks lay the points along vector; other marks use the horizontal
        /// perpendicular. A circular bottom board replaces these points with a ring of radius D,
        /// offset by half a step.
        /// </summary>
        private List<FamilyInstance> CreateStiffnessribGroup(XYZ point, XYZ vector, JointBase jointData, double dAngle,
            FamilySymbol symbol, bool isOther)
        {
            Line line = null;
            StiffnessRibGroup data = jointData as StiffnessRibGroup;
            XYZ pt = GetRulePtAndLine(point, jointData, vector, dAngle, isOther, out line);
            bool isLeftRight = true;
            //这些组件需要求垂直面XYZ
            if (data.Mark == EJointNodeComponentMark.ELNCM_StiffnessRib_One_BackLeft ||
                data.Mark == EJointNodeComponentMark.ELNCM_StiffnessRib_One_BackRight ||
                data.Mark == EJointNodeComponentMark.ELNCM_StiffnessRib_One_FrontLeft ||
                data.Mark == EJointNodeComponentMark.ELNCM_StiffnessRib_One_FrontRight ||
                data.Mark == EJointNodeComponentMark.ELNCM_StiffnessRib_OneC1_BackLeft ||
                data.Mark == EJointNodeComponentMark.ELNCM_StiffnessRib_OneC1_BackRight ||
                data.Mark == EJointNodeComponentMark.ELNCM_StiffnessRib_OneC1_FrontLeft ||
                data.Mark == EJointNodeComponentMark.ELNCM_StiffnessRib_OneC1_FrontRight ||
                data.Mark == EJointNodeComponentMark.ELNCM_StiffnessRib_Back ||
                data.Mark == EJointNodeComponentMark.ELNCM_StiffnessRib_Front)
            {
                isLeftRight = false;
            }
            List<XYZ> listXYZ = this.GetGroupXyz(pt, vector, data.D, data.Num, isLeftRight);
            if (data.BotBoardShape == BotBoardShape.EBBS_Circle)
            {
                listXYZ = this.GetGroupXyz(pt, data.D, data.Num, true);
            }
            return CreateFamilyInstance(listXYZ, point, jointData, vector, symbol);
        }

        /// <summary>
        /// 旋转需要旋转的16-1B-1C-1D-18
        /// 每个构件的规则不一样 在这里修改他们一样的规则
        /// </summary>
        private void RotateColumnFoot(XYZ point, XYZ vector, JointBase jointData)
        {
            // Each queued instance is line-based, so its curve start is the pivot. The angle is
            // chosen by the type of the component just placed, not by the instance: rib and column
            // foot types use GetAngleByMark, bottom boards and boot boards get a quarter turn, and
            // any other type gets 0, which RotateElement still receives.
            foreach (FamilyInstance fi in crList)
            {
                LocationCurve lc = fi.Location as LocationCurve;
                XYZ pt = lc.Curve.StartPoint();

                double angle = 0.0;
                switch (jointData.TypeId)
                {
                    case JointType.STIFFNESSRIB:
                    case JointType.STIFFNESSRIBGROUP:
                    case JointType.COLUMNFOOTHSTIFFNESSRIB:
                    case JointType.COLUMNFOOTANCHORBOLTHSUPPORTER:
                        angle = GetAngleByMark(jointData.Mark, pt, point, vector);
                        break;
                    case JointType.BOTBOARD:
                    case JointType.COLUMNFOOTBOOTBOARD:
                        angle = Math.PI / 2;
                        break;
                }
                wrapper.Doc.RotateElement(fi, pt, angle);
            }
            crList.Clear();
        }

        /// <summary>
        /// 通过构件所在的位置来判断旋转的角度
        /// </summary>
        /// <param name="mark"></param>
        /// <returns></returns>
        private double GetAngleByMark(EJointNodeComponentMark mark, XYZ pt, XYZ point, XYZ vector)
        {
            // Maps the component's side to a turn: left marks get π, front marks 3π/2, back marks
            // π/2, and unlisted marks 0. A plain ELNCM_StiffnessRib instead takes the angle in the
            // XY plane from vector to the direction from point to pt, measured about +Z. Example:
            // for vector (1,0,0) and pt straight along +Y from point, this gives π/2.
            double angle = 0.0;
            switch (mark)
            {
                case EJointNodeComponentMark.ELNCM_AnchorBolt_Left:
                case EJointNodeComponentMark.ELNCM_AnchorBolt_LeftBack:
                case EJointNodeComponentMark.ELNCM_AnchorBolt_LeftFront:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_One_LeftBack:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_One_LeftFront:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_Left:
                case EJointNodeComponentMark.ELNCM_ColumnFoot_HStiffnessRib_Left:
                case EJointNodeComponentMark.ELNCM_ColumnFoot_AnchorBoltHSupporter_Left:
                    angle = Math.PI;
                    break;
                case EJointNodeComponentMark.ELNCM_AnchorBolt_Front:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_One_FrontLeft:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_One_FrontRight:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_OneC1_FrontLeft:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_OneC1_FrontRight:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_Front:
                case EJointNodeComponentMark.ELNCM_ColumnFoot_AnchorBoltHSupporter_Front:
                    angle = Math.PI * 3 / 2;
                    break;
                case EJointNodeComponentMark.ELNCM_AnchorBolt_Back:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_One_BackLeft:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_One_BackRight:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_OneC1_BackLeft:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_OneC1_BackRight:
                case EJointNodeComponentMark.ELNCM_StiffnessRib_Back:
                case EJointNodeComponentMark.ELNCM_ColumnFoot_AnchorBoltHSupporter_Back:
                    angle = Math.PI / 2;
                    break;
                case EJointNodeComponentMark.ELNCM_StiffnessRib:
                    XYZ newVector = pt.Subtract(point).Normalize();
                    angle = vector.AngleOnPlaneTo(newVector, XYZ.BasisZ);
                    break;
            }
            return angle;
        }

        /// <summary>
        /// 根据节点的面的位置来查找要创建螺栓族的主构件(也是构件列表中的第一个构件)
        /// </summary>
        /// <param name="point"></param>
        /// <param name="data"></param>
        /// <param name="list"></param>
        /// <param name="maxFi"></param>
        /// <returns></returns>
        private Face GetFaceByPoint(XYZ point, JointBase data, List<FamilyInstance> list,
            out FamilyInstance maxFi)
        {
            // Only whether GetVector has a zero Z matters: zero means a standing component,
            // searched on faces facing ±Y; otherwise the faces facing ±Z are searched.
            XYZ vec = GetVector(data);
            //根据替换立着的
            if (vec.Z.IsEqual(0)) vec = new XYZ(0, -1, 0);
            else vec = new XYZ(0, 0, 1);

            Face maxFace = null;
            maxFi = null;
            Face tempFace = null;
            FamilyInstance tempFi = null;
            double dRe = 0.0;

            // Regenerate so instances created earlier in the same transaction expose their
            // geometry.
            wrapper.Doc.Regenerate();

            foreach (FamilyInstance fi in list)
            {
                Transform transform = fi.GetTransform();
                List<Face> listFace = null;
                // Instances whose geometry can't be read are skipped.
                try
                {
                    listFace = fi.GetFaces();
                }
                catch { }
                if (listFace == null) continue;
                //根据法向量找到平面further
                listFace = GetFaceByVector(vec, transform, listFace);
                foreach (PlanarFace pf in listFace)
                {
                    XYZ pfPoint = transform.OfPoint(pf.Origin);
                    // Plane equation using the face normal and origin moved into model space, so d
                    // is the signed distance of point from the face plane. Example: a normal of
                    // (0,0,1) through z 3 and a point at z 5 give dd -3 and d 2.
                    double dd = -transform.OfVector(pf.Normal).DotProduct(pfPoint);
                    double d = transform.OfVector(pf.Normal).DotProduct(point) + dd;
                    //相等就是在平面上
                    if (d.IsEqual(0))
                    {
                        maxFace = pf;
                        maxFi = fi;
                        break;
                    }
                    else
                    {
                        if (tempFace == null || Math.Abs(dRe) > Math.Abs(d))
                        {
                            tempFace = pf;
                            tempFi = fi;
                            dRe = d;
                        }
                    }
                }
                //上面的完成以后  就跳出当前循环
                if (maxFace != null)
                {
                    break;
                }
            }
            // With no face through the point, the nearest face is used; with no candidate faces at
            // all, both results stay null.
            if (maxFace == null)
            {
                maxFace = tempFace;
                maxFi = tempFi;
            }
            return maxFace;
        }

        /// <summary>
        /// 获取该节点节点的主构建的平面
        /// </summary>
        /// <param name="vec"></param>
        /// <param name="transform"></param>
        /// <param name="faces"></param>
        /// <returns></returns>
        private static List<Face> GetFaceByVector(XYZ vec, Transform transform, List<Face> faces)
        {
            // Removes non-planar faces from the caller's own list, then keeps faces whose normal
            // equals vec or -vec. For a horizontal vec the transformed normals are tried first and
            // the raw normals second; for a vertical vec the order is reversed. An empty result
            // means no face matched either way.
            List<Face> listFace;
            //首先根据构件第一个平面来判断该节点是立着的还是平着的
            faces.RemoveAll(p => p as PlanarFace == null);
            if (vec.Z.IsEqual(0))
            {
                listFace = faces.FindAll(p => CompareFaceNormal(p, vec, transform) ||
                    CompareFaceNormal(p, -vec, transform));

                if (listFace.Count == 0) listFace = faces.FindAll(p => CompareFaceNormal(p, vec, null) ||
                    CompareFaceNormal(p, -vec, null));
            }
            else
            {
                listFace = faces.FindAll(p => CompareFaceNormal(p, vec, null) ||
                    CompareFaceNormal(p, -vec, null));

                if (listFace.Count == 0) listFace = faces.FindAll(p => CompareFaceNormal(p, vec, transform) ||
                    CompareFaceNormal(p, -vec, transform));
            }
            return listFace;
        }

        private static bool CompareFaceNormal(Face face, XYZ vec, Transform transform)
        {
            // Faces reaching here are planar, because GetFaceByVector removed the others. The
            // normal is compared with IsEqual, in model space when transform is given and in
            // family space otherwise.
            PlanarFace pf = face as PlanarFace;
            XYZ facePoint = pf.Normal;
            if (transform != null)
            {
                facePoint = transform.OfVector(facePoint);
            }
            if (facePoint.IsEqual(vec)) return true;
            return false;
        }

        /// <summary>
        /// 转化一个关联的族
        /// </summary>
        /// <param name="point"></param>
        /// <param name="data"></param>
        /// <param name="vector"></param>
        /// <returns></returns>
        private Face ConvertRule(XYZ point, JointBase data, XYZ vector, XYZ pt, Line line)
        {
            // Creates a temporary reference instance along line and returns its face nearest pt,
            // which hosts the real component. Stiffness ribs use the generic reference family; all
            // other types use a beam with an HTG section. The helper is queued for deletion and,
            // depending on type, for RotateColumnFoot and for rotation by the node angle.
            try
            {
                double dAngle = vector.QuadrantAngle();
                List<FamilyInstance> listTempBoard = new List<FamilyInstance>();
                FamilyInstance fiTemp = null;
                if (data.TypeId == JointType.STIFFNESSRIB || data.TypeId == JointType.STIFFNESSRIBGROUP)
                    fiTemp = this.CreateInstanceByPlane1(line, vector);
                else
                    fiTemp = this.CreateInstanceByPlane(line, vector);
                if (data.TypeId == JointType.FLANGELINKBOARD4BRACE)
                {
                    FlangeLinkBoard4Brace fLBFB = data as FlangeLinkBoard4Brace;
                    if (fLBFB.Mark == EJointNodeComponentMark.ELNCM_FlangeLinkBoard4Brace_Bottom)
                    {
                        // Bottom flange link board helpers are kept in fi12List for SetMaterial.
                        fi12List.Add(fiTemp);
                        //底部对齐
                        fiTemp.SetVJustification(2);
                    }
                }
                listTempBoard.Add(fiTemp);
                deleteList.Add(fiTemp);
                //找到正确的平面构件 建立螺栓构件的规则
                FamilyInstance maxFi = null;
                Face maxFace = GetFaceByPoint(pt, data, listTempBoard, out maxFi);
                // listTempBoard holds only the new helper, so maxFi is that helper when a face was
                // found. A helper with no usable face is still deleted but is not rotated.
                if (maxFi != null)
                {
                    switch (data.TypeId)
                    {
                        case JointType.BOTBOARD:
                        case JointType.COLUMNFOOTHSTIFFNESSRIB:
                        case JointType.COLUMNFOOTANCHORBOLTHSUPPORTER:
                            crList.Add(maxFi);
                            break;
                        case JointType.STIFFNESSRIB:
                        case JointType.STIFFNESSRIBGROUP:
                        case JointType.COLUMNFOOTBOOTBOARD:
                            crList.Add(maxFi);
                            // Rib and boot board helpers turn about their own start and also, when
                            // the node angle is non-zero, about the node point; bottom boards and
                            // column foot types turn only about their own start.
                            if(!dAngle.IsEqual(0.0))
                                this.roateList.Add(maxFi);
                            break;
                        default:
                            if (!dAngle.IsEqual(0.0))
                                this.roateList.Add(maxFi);
                            break;
                    }
                }
                return maxFace;
            }
            catch (Exception ex)
            {
                // Rethrown carrying only the message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 获取构件所在的点
        /// </summary>
        /// <param name="isOther">是否是其他</param>
        /// <param name="point"></param>
        /// <param name="data"></param>
        /// <param name="vector"></param>
        /// <returns></returns>
        private XYZ GetRulePtAndLine(XYZ point, JointBase data, XYZ vector, double dAngle, bool isOther, out Line line)
        {
            // The offset is converted to API units and mapped through the node frame; only web and
            // flange link boards honour isOther.
            XYZ offSetPoint = ZentanorGeoUtil.XYZToString(data.TranslateFrom).ToXYZ(1, false).ConvertToAPI();
            if (data.TypeId != JointType.WEBLINKBOARD4BRACE && data.TypeId != JointType.FLANGELINKBOARD4BRACE) isOther = false;
            XYZ createPoint = GetCreatePoint(point, vector, offSetPoint, isOther);//终点
            // Default line: length along the node direction from the create point. It is kept for
            // bottom boards, anchor groups, rib groups, and column foot ribs and supporters.
            XYZ endPoint = createPoint + vector * length;
            //不是底板 锚栓构件 加劲肋构件
            if (data.TypeId != JointType.BOTBOARD && data.TypeId != JointType.ANCHORBOLTGROUP
                && data.TypeId != JointType.STIFFNESSRIBGROUP && data.TypeId != JointType.COLUMNFOOTHSTIFFNESSRIB
                && data.TypeId != JointType.COLUMNFOOTANCHORBOLTHSUPPORTER)
            {

                // Other types first turn the create point by -dAngle about the node point; a zero
                // or full-turn angle skips both rotations.
                if (!dAngle.IsEqual(0) && !dAngle.IsEqual(Math.PI * 2))
                {
                    createPoint = createPoint.PointRotate(-dAngle, point);
                }
                endPoint = createPoint + vector * length;
                //腹板连接板的占位构件要垂直于另一个平面构件--所以终点要旋转90.0度
                if (data.TypeId == JointType.WEBLINKBOARD4BRACE || data.TypeId == JointType.FLANGELINKBOARD4BRACE)
                {
                    // Link boards draw their line along NewZ of vector, so the helper stands
                    // across the other board; bottom flange link boards draw it straight up.
                    XYZ v = vector.NewZ().Normalize();
                    //法人点
                    endPoint = createPoint + v * length;
                    if (data is FlangeLinkBoard4Brace)
                    {
                        FlangeLinkBoard4Brace fLink = data as FlangeLinkBoard4Brace;
                        if(fLink.Mark==EJointNodeComponentMark.ELNCM_FlangeLinkBoard4Brace_Bottom)
                            endPoint = createPoint + XYZ.BasisZ * length;
                    }
                }
                if (!dAngle.IsEqual(0) && !dAngle.IsEqual(Math.PI * 2))
                {
                    // The end is turned about the new start, so the line keeps the length given by
                    // length.
                    endPoint = endPoint.PointRotate(-dAngle, createPoint);
                }
            }
            line = PubMethodR.CreateBound(createPoint, endPoint);
            return createPoint;
        }

        /// <summary>
        /// 获取族符号
        /// </summary>
        /// <param name="jointData"></param>
        /// <returns></returns>
        private FamilySymbol GetSymbol(JointBase jointData)
        {
            // The type name and parameter values come from the component. A missing file name, an
            // empty parameter set or a null type name returns null, and Create then skips the
            // component. The family file is read from the connection family folder under
            // AppRunPath.
            FamilySymbol symbol = null;
            Dictionary<string, object> dic = jointData.GetData();
            string fileName = jointData.FileName;
            string typeName = GetTypeName(dic, fileName);
            if (!string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(typeName) && dic.Count > 0)
            {
                string path = AppBaseInfo.AppRunPath + "\\ZentanorFamily\\结构连接\\" + fileName + ".rfa";
                symbol = wrapper.Doc.GetFamilySymbol(path, BuiltInCategory.OST_GenericModel, typeName, dic);
            }
            return symbol;
        }
        private FamilySymbol GetSymbol2(JointBase jointData)
        {
           // Adaptive boards take their shape from point positions, so the family is looked up by
           // path and category only, with no type name or parameters.
           Dictionary<string, object> dic = jointData.GetData();
            string fileName = jointData.FileName;
            string path = AppBaseInfo.AppRunPath + "\\ZentanorFamily\\结构连接\\" + fileName + ".rfa";
            return wrapper.Doc.GetFamilySymbol(path, BuiltInCategory.OST_GenericModel);
        }

        private string GetTypeName(Dictionary<string, object> param, string fileName)
        {
            // A null or empty dictionary gives null.
            if (param != null && param.Count > 0)
            {
                // Type name = "Zentanor_" + file name + parameter values joined by "x", in the
                // dictionary's order. Example: file "A" with values 10 and 20 gives
                // "Zentanor_A10x20".
                string typeName = string.Format("Zentanor_{0}", fileName);
                foreach (object val in param.Values)
                {
                    typeName += val + "x";
                }
                typeName = typeName.Substring(0, typeName.Length - 1);
                return typeName;
            }
            return null;
        }


        /// <summary>
        /// 创建构件
        /// </summary>
        /// <param name="point"></param>
        /// <param name="data"></param>
        /// <param name="vector"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        private FamilyInstance CreateFamilyInstance(XYZ point, JointBase data, XYZ vector, FamilySymbol symbol,
            bool isOther)
        {
            // Builds the rule point and reference line and gets a host face from ConvertRule, then
            // works out the facing direction. By default it is the line direction; it is swapped
            // with NewZ for web link boards or when the face normal has a Z part. Flange link
            // boards face the opposite way, and bottom ones face along -vector turned by -dAngle.
            // Any failure is rethrown carrying only the message.
            FamilyInstance fi = null;
            try
            {
                double dAngle = vector.QuadrantAngle();
                Line line1 = null;
                XYZ offSetPoint = GetRulePtAndLine(point, data, vector, dAngle, isOther, out line1);//起点+偏移量

                Face face = ConvertRule(point, data, vector, offSetPoint, line1);
                //腹板连接板要特殊对待:面向方向和其构件的法向量垂直
                XYZ faceNormal = line1.EndPoint().Subtract(line1.StartPoint()).Normalize();
                if (data.TypeId == JointType.WEBLINKBOARD4BRACE ||
                     (face != null && (face as PlanarFace).Normal.Z != 0))
                {
                    faceNormal = faceNormal.NewZ().Normalize();//法向量额外交换
                }
                if (data.TypeId == JointType.FLANGELINKBOARD4BRACE)
                {
                    FlangeLinkBoard4Brace fLBFB = (data as FlangeLinkBoard4Brace);
                    if (fLBFB.Mark == EJointNodeComponentMark.ELNCM_FlangeLinkBoard4Brace_Bottom)
                        faceNormal = -XYZExtend.VectorRotate(vector, -dAngle);
                    else
                        faceNormal = -faceNormal.NewZ().Normalize();
                }
                fi = this.CreateFamilyInstance(face, offSetPoint, faceNormal, symbol);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return fi;
        }

        /// <summary>
        /// 根据构件线创建构件
        /// </summary>
        /// <param name="point"></param>
        /// <param name="data"></param>
        /// <param name="vector"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        private List<FamilyInstance> CreateFamilyInstance(List<XYZ> points, XYZ point, JointBase data, XYZ vector,
            FamilySymbol symbol)
        {
            // For each point, the start is turned by -dAngle about point, the end lies length
            // along vector turned about the start, and a new helper from ConvertRule hosts an
            // instance facing along that line. A point whose instance comes back null is left out.
            List<FamilyInstance> list = new List<FamilyInstance>();
            try
            {
                double dAngle = vector.QuadrantAngle();
                Line line = null;
                foreach (XYZ pt in points){
                    XYZ startPoint = pt;
                    // Exact comparison to 0 here, unlike the tolerant IsEqual used elsewhere.
                    if (!dAngle.Equals(0))
                    {
                        startPoint = startPoint.PointRotate(-dAngle, point);
                    }
                    //创建底板的终点(起点+偏移量)
                    XYZ endPoint = startPoint + vector * length;
                    //构件绕本身旋转dAngle
                    if (!dAngle.Equals(0))
                    {
                        endPoint = endPoint.PointRotate(-dAngle, startPoint);
                    }
                    line = PubMethodR.CreateBound(startPoint, endPoint);

                    Face face = ConvertRule(point, data, vector, startPoint, line);
                    //线方向
                    XYZ dir = line.EndPoint().Subtract(line.StartPoint()).Normalize();
                    FamilyInstance created = this.CreateFamilyInstance(face, startPoint, dir, symbol);
                    if (created != null) list.Add(created);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return list;
        }

        /// <summary>
        /// 创建构件
        /// </summary>
        /// <param name="face"></param>
        /// <param name="pt"></param>
        /// <param name="vec"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        private FamilyInstance CreateFamilyInstance(Face face, XYZ pt, XYZ vec, FamilySymbol symbol)
        {
            FamilyInstance fi = null;
            // Returns null if any input is null, for example when no host face was found.
            if (face != null&&pt!=null && vec!=null&& symbol != null)
            {
             fi = this.wrapper.DocCreater.NewFamilyInstance(face, pt,vec,symbol);
            }
            return fi;
        }

        #endregion

        #region 创建螺栓构件(BOLTGROUP    ANCHORBOLTGROUP)
        /// <summary>
        /// 创建螺栓构建
        /// </summary>
        /// <param name="point"></param>
        /// <param name="data"></param>
        /// <param name="vector"></param>
        /// <param name="boardList"></param>
        /// <param name="symbol"></param>
        private  List<FamilyInstance> CreateBoltGroup(XYZ point,JointBase data, XYZ vector, List<FamilyInstance> boardList,
            double tw, FamilySymbol symbol, bool isOther)
        {
            // The host face comes from boardList, nearest the rule point. Plain bolt groups form a
            // grid facing BasisX, laid out as flange bolts when GetVector has a Z part. Anchor
            // groups on a circular bottom board form a ring, each anchor facing toward the centre.
            // Other anchor groups form a line of points: the direction is turned by the mark angle
            // and the instances face against it.
            List<FamilyInstance> returnList = new List<FamilyInstance>();
            FamilyInstance maxFi = null;
            double dAngle = vector.QuadrantAngle();//因为咱们是线面定位
            Line line = null;
            XYZ offSetPoint = GetRulePtAndLine(point, data, vector, dAngle, isOther, out line);
            Face maxFace = GetFaceByPoint(offSetPoint, data, boardList, out maxFi);

            if (symbol != null)
            {
                List<XYZ> result = new List<XYZ>();
                if (data.TypeId == JointType.BOLTGROUP)
                {
                    BoltGroup boltGroup = data as BoltGroup;
                    XYZ vv = GetVector(data);
                    result = GetBoltPoint(offSetPoint, boltGroup, vector);
                    // A non-zero Z in the component vector marks a flange bolt group, which swaps
                    // the row and column axes.
                    if (!vv.Z.IsEqual(0))
                        result = GetFlangeBoltLinkBoardPoint(offSetPoint, boltGroup, vector);
                    List<FamilyInstance> fiList = CreateGroup(maxFace, maxFi, tw, symbol, result, XYZ.BasisX);
                    returnList.AddRange(fiList);
                }
                else
                {
                    AnchorBoltGroup anchorBoltGroup = data as AnchorBoltGroup;
                    if (anchorBoltGroup.BotBoardShape == BotBoardShape.EBBS_Circle)
                    {
                        // false: the ring starts on +X without the half-step offset that ribs get.
                        result = GetGroupXyz(offSetPoint, anchorBoltGroup.D, anchorBoltGroup.Num, false);
                        returnList.AddRange(CreateGroup(maxFace, maxFi, tw, symbol, result, vector, offSetPoint));
                    }
                    else
                    {
                        //根据不同的位置来判断左右
                        bool mark = true;
                        if (anchorBoltGroup.Mark == EJointNodeComponentMark.ELNCM_AnchorBolt_Back ||
                            anchorBoltGroup.Mark == EJointNodeComponentMark.ELNCM_AnchorBolt_Front)
                        {
                            mark = false;
                        }
                        result = GetGroupXyz(offSetPoint, vector, anchorBoltGroup.D, anchorBoltGroup.Num, mark);
                        double dAng = GetAngleByMark(anchorBoltGroup.Mark, offSetPoint, point, vector);
                        if (!dAng.IsEqual(0))
                        {
                            vector = vector.VectorRotate(dAng);
                        }
                        // A null pt keeps one facing for every anchor.
                        returnList.AddRange(CreateGroup(maxFace, maxFi, tw, symbol, result, -vector, null));
                    }
                }
            }
            return returnList;
        }

        private List<FamilyInstance> CreateGroup(Face maxFace, FamilyInstance maxFi, double tw, FamilySymbol symbol,
            List<XYZ> points, XYZ vector, XYZ pt = null)
        {
            // Bolt length is twice the host board's Thick plus the converted node thickness.
            // Example: with Thick t and ConvertToAPI(tw) equal to c, the length is 2t + c. When pt
            // is given, each instance faces from its point toward pt. A failure at one point shows
            // a message and the loop continues.
            List<FamilyInstance> list = new List<FamilyInstance>();
            if (maxFace != null && symbol != null)
            {
                foreach (XYZ xyz in points)
                {
                    try
                    {
                        if(pt!=null)
                        vector = pt.Subtract(xyz).Normalize();
                        FamilyInstance fi = this.wrapper.DocCreater.NewFamilyInstance(maxFace, xyz, vector, symbol);
                        if (fi != null)
                        {
                            double th = maxFi.Symbol.GetParameterDouble("Thick");
                            th = th * 2 + tw.ConvertToAPI();
                            fi.SetParameter("长度", th);
                            list.Add(fi);
                        }
                    }
                    catch(Exception ex)
                    {
                        MessageShow.Show("创建螺栓/锚栓错误:" + ex.Message);
                    }
                    
                }
            }
            return list;
        }
        //添加加劲肋的族--研究族的行为
        private FamilyInstance CreateInstanceByPlane(Curve curve, XYZ vec)
        {
            // Helper beam with an HTG section of the listed dimensions, placed on the level that
            // GetLevel picks from the start height.
            FamilySymbol fSB = FrameSection.BeamSection.GetBeamType(wrapper.Doc, FrameSection.SectionEnum.HTG,
    new List<double> { 10, 10, });
            if (fSB != null)
            {
                double d;
                Level level = m_AllLevels.GetLevel(curve.StartPoint().Z, out d);

                FamilyInstance fi = wrapper.DocCreater.NewFamilyInstance(curve, fSB, level, StructuralType.Beam);
                if (fi != null)
                {
                    fi.SetVJustification(0);
                    fi.SetHJustification(1);
                    XYZ p = curve.StartPoint() + vec * length;
                    // When vec points downward over length, the bend angle is set to π.
                    if (curve.StartPoint().Z > p.Z) fi.SetBendAngle(Math.PI);
                    ElementId idOl = fi.GetParameterElementId(BuiltInParameter.STRUCTURAL_REFERENCE_LEVEL_OFFSET_PARAM);
                    fi.SetParameter(BuiltInParameter.STRUCTURAL_REFERENCE_LEVEL_PARAM, idOl);
                }
                return fi;
            }
            return null;
        }

        private FamilyInstance CreateInstanceByPlane1(Curve curve, XYZ vec)
        {
            FamilySymbol fSB = null;
            string name = "结构连接参照";
            string path = System.IO.Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构连接\\");
            string targetFile = path + name + ".rfa";
            //整格式中的文件夹没有 用路径加载
            fSB = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_GenericAnnotation, name, name);
            if (fSB == null)
            {
                fSB = wrapper.Doc.LoadFamilySymbolExt(targetFile, name);
            }
                
            if (fSB != null)
            {
                double d;
                // The level is picked from the start height of the curve.
                Level level = m_AllLevels.GetLevel(curve.StartPoint().Z, out d);
                
                return wrapper.DocCreater.NewFamilyInstance(curve, fSB, level, StructuralType.NonStructural);
            }
            return null;
        }

        /// <summary>
        /// 偏移点绕偏移方向进行倾角和侧角的旋转
        /// </summary>
        /// <param name="point"></param>
        /// <param name="vector"></param>
        /// <param name="offsetPoint"></param>
        /// <returns></returns>
        private XYZ GetCreatePoint(XYZ point, XYZ vector, XYZ offsetPoint, bool isOther = false)
        {

            //以插入点为原点  orgPoint坐标点xyz方向的单位向量ux,uy,uz为坐标系统x,y,z轴的基矢量
            Transform tf = new Transform(Transform.Identity);
            // Builds a right-handed frame with X along vector, Y = Z × X and Z = X × Y, and
            // returns point plus the offset expressed in that frame. Example: vector (1,0,0) gives
            // Y (0,1,0) and Z (0,0,1), so offset (a,b,c) lands at point + (a,b,c). For an other
            // node whose group direction has the opposite Z sign to vector, the up axis starts as
            // -Z, which flips both Y and Z. Transform.Identity starts with a zero origin, so only
            // the basis changes.
            XYZ x = vector;//新坐标系x轴
            //偏移处的点如何求
            XYZ y = new XYZ(0, 1, 0);
            XYZ z = new XYZ(0, 0, 1);//新坐标系z轴
            //暂时解决构件背反问题
            if (m_vector != null && m_vector.Z * vector.Z < 0)
            {
                z = -z;
            }
            //以下方式可以使得构件不背反
            y = z.CrossProduct(x).Normalize();
            z = x.CrossProduct(y).Normalize();
            tf.BasisX = x;
            tf.BasisY = y;
            tf.BasisZ = z;
            return point + tf.OfPoint(offsetPoint);
        }

        /// <summary>
        /// 得到构件的指向向量
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private XYZ GetVector(JointBase data)
        {
            // Direction built from the heading, bank and pitch angles, read in radians by Math.Sin
            // and Math.Cos. Example: all three zero give (0,0,1); pitch π/2 with heading and bank
            // 0 gives (0,1,0). Z is cos(heading)·cos(pitch), so it is zero when either of those is
            // a quarter turn.
            double headingAngle = data.HeadingAngle;
            double bankAngle = data.BankAngle;
            double pitchAngle = data.PitchAngle;
            double x1 = -Math.Sin(headingAngle) * Math.Cos(bankAngle) + Math.Cos(headingAngle) * Math.Sin(pitchAngle) * Math.Sin(bankAngle);
            double y1 = Math.Sin(bankAngle) * Math.Sin(headingAngle) + Math.Cos(headingAngle) * Math.Sin(pitchAngle) * Math.Cos(bankAngle);
            double z1 = Math.Cos(headingAngle) * Math.Cos(pitchAngle);
            return new XYZ(x1, y1, z1);
        }

        /// <summary>
        /// 获得螺栓族的创建点--和插入点的序列关联
        /// </summary>
        /// <param name="point"></param>
        /// <param name="data"></param>
        /// <param name="vector"></param>
        /// <returns></returns>
        private List<XYZ> GetBoltPoint(XYZ point, BoltGroup data, XYZ vector)
        {
            // Grid for web bolts: vector1 is the node direction turned by -dAngle, and right
            // becomes vector1 × (Z × vector1), which is +Z for a horizontal vector1. GetPoint lays
            // rows along right and columns along vector1. Example: vector1 (1,0,0) gives Z ×
            // vector1 = (0,1,0) and right (0,0,1). Marked groups are given a half turn about
            // vector1 × right, which is (0,-1,0) in that example.
            double dAngle = vector.QuadrantAngle();
            XYZ vector1 = vector.VectorRotate(-dAngle);//与当前坐标系x轴垂直
            XYZ right = XYZ.BasisZ.CrossProduct(vector1).Normalize();
            right = vector1.CrossProduct(right).Normalize();
            List<XYZ> list = GetPoint(point, data, right, vector1);
            if (IsRotate(data))
            {
                    XYZ rightNew = vector1.CrossProduct(right).Normalize();
                    list = RotateListPoint(list, point, rightNew);
            }
            return list;
        }

        /// <summary>
        /// 获得腹板连接板的创建点
        /// </summary>
        /// <param name="point"></param>
        /// <param name="data"></param>
        /// <param name="vector"></param>
        /// <returns></returns>
        private List<XYZ> GetFlangeBoltLinkBoardPoint(XYZ point, BoltGroup data, XYZ vector)
        {
            // Flange variant: rows run along vector1 and columns along Z × vector1, the horizontal
            // perpendicular. Example: vector1 (1,0,0) gives columns along (0,1,0), and a flipped
            // group turns about (0,0,1).
            double dAngle = vector.QuadrantAngle();
            XYZ vector1 = vector.VectorRotate(-dAngle);//与当前坐标系x轴垂直
            XYZ right = XYZ.BasisZ.CrossProduct(vector1).Normalize();
            List<XYZ> list = GetPoint(point, data, vector1, right);
            if (IsRotate(data))
            {
                    XYZ rightNew = vector1.CrossProduct(right).Normalize();
                    list = RotateListPoint(list, point, rightNew);
            }
            return list;
        }

        /// <summary>
        /// 判断螺栓组是否需要翻转
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool IsRotate(BoltGroup data)
        {
            // True only for the twelve flange-link and cover-board marks listed; any other mark
            // leaves the grid as laid out.
            bool isRotate = false;
            switch (data.Mark)
            {
                case EJointNodeComponentMark.ELNCM_BoltGroup_FlangeBoltLinkBoard_Top_Left_back:
                case EJointNodeComponentMark.ELNCM_BoltGroup_FlangeBoltLinkBoard_Top_Right_back:
                case EJointNodeComponentMark.ELNCM_BoltGroup_FlangeBoltLinkBoard_Bottom_Left_Front:
                case EJointNodeComponentMark.ELNCM_BoltGroup_FlangeBoltLinkBoard_Bottom_Right_Front:
                case EJointNodeComponentMark.ELNCM_BoltGroup_MainSubBeamCoverBoard_Top_Left_Front_Left:
                case EJointNodeComponentMark.ELNCM_BoltGroup_MainSubBeamCoverBoard_Top_Left_Front_Right:
                case EJointNodeComponentMark.ELNCM_BoltGroup_MainSubBeamCoverBoard_Top_Right_Front_Left:
                case EJointNodeComponentMark.ELNCM_BoltGroup_MainSubBeamCoverBoard_Top_Right_Front_Right:
                case EJointNodeComponentMark.ELNCM_BoltGroup_MainSubBeamCoverBoard_Bottom_Left_Front_Left:
                case EJointNodeComponentMark.ELNCM_BoltGroup_MainSubBeamCoverBoard_Bottom_Left_Front_Right:
                case EJointNodeComponentMark.ELNCM_BoltGroup_MainSubBeamCoverBoard_Bottom_Right_Front_Left:
                case EJointNodeComponentMark.ELNCM_BoltGroup_MainSubBeamCoverBoard_Bottom_Right_Front_Right:
                    isRotate = true;
                    break;
            }
            return isRotate;
        }

        private static List<XYZ> RotateListPoint(List<XYZ> list, XYZ point, XYZ axis)
        {
            // Each point is passed to PointRotate with angle π, point as centre and axis as the
            // axis; a null result is dropped.
            List<XYZ> listCopy = new List<XYZ>();
            foreach (XYZ xyz in list)
            {
                XYZ p = XYZExtend.PointRotate(xyz, Math.PI, point, axis);
                if (p != null) listCopy.Add(p);
            }
            return listCopy;
        }

        /// <summary>
        /// 获得点
        /// </summary>
        /// <param name="point"></param>
        /// <param name="data"></param>
        /// <param name="vector"></param>
        /// <param name="rightVector"></param>
        /// <returns></returns>
        private static List<XYZ> GetPoint(XYZ point, BoltGroup data, XYZ vector, XYZ rightVector)
        {
            // Converts the row and column pitches to API units and centres the grid on point. With
            // SideBySide the grid is full, giving NumRow × NumColumn points. Without it, even
            // columns (0, 2, …) lose their last row and shift by half a pitch, which staggers
            // them. Example: 3 rows and 2 columns without SideBySide give 2 points in column 0, at
            // half a pitch and one and a half pitches from the first row, plus 3 points in column
            // 1, for 5 in all.
            List<XYZ> list = new List<XYZ>();//返回值
            double NumColumn = data.NumColumn;
            double NumRow = data.NumRow;
            double row = data.Row.ConvertToAPI();
            double column = data.Column.ConvertToAPI();
            double sumRow = (NumRow - 1) * row;//总行数
            double sumColumn = (NumColumn - 1) * column;//总列数
            //得到左字符后的第一个点
            XYZ xyz = point - vector * sumRow / 2;
            xyz = xyz - rightVector * sumColumn / 2;

            for (int j = 0; j < NumColumn; j++)
            {
                XYZ startPoint = xyz + rightVector * column * j;
                for (int i = 0; i < NumRow; i++)
                {
                    if (!data.SideBySide && j % 2 == 0)
                    {
                        if (i == NumRow - 1) break;
                        startPoint = xyz + rightVector * column * j + vector * row / 2;
                    }
                    XYZ pt = startPoint + vector * row * i;
                    list.Add(pt);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取创建的集合点
        /// </summary>
        /// <param name="point"></param>
        /// <param name="vector"></param>
        /// <param name="between"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        private List<XYZ> GetGroupXyz(XYZ point, XYZ vector, double between, int count,bool isLeftRight = true)
        {
            // between is converted to API units. A count of 1 returns point alone whatever vector
            // is. isLeftRight replaces vector with its horizontal perpendicular Z × vector before
            // the points are spread.
            List<XYZ> list = new List<XYZ>();
            if (count > 0)
            {
                between = between.ConvertToAPI();
                if (count.Equals(1)) list.Add(point);
                else
                {
                    if (isLeftRight)
                        vector = XYZ.BasisZ.CrossProduct(vector).Normalize();

                    XYZ p = null;
                    // The points are laid symmetrically about point. Example with between 100 mm:
                    // count 4 gives p at +150, so points at +150, +50, -50 and -150. Count 3 gives p
                    // at +100, so points at +100, 0 and -100. Count 0 or less gives an empty list.
                    if (count % 2 == 0)
                    {
                        p = point + vector * ((count / 2 - 1) * between + between / 2);
                    }
                    else
                    {
                        p = point + vector * ((count - 1) / 2 * between);
                    }
                    if (p != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            XYZ xyz = p - vector * i * between;
                            list.Add(xyz);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获得加劲肋集合绕自己旋转一周的点集合
        /// </summary>
        /// <param name="point"></param>
        /// <param name="r"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        private List<XYZ> GetGroupXyz(XYZ point, double r, int count,bool isStiffnessrib)
        {
            // Ring of count points at radius r around point, starting on +X and stepping 2π/count;
            // for stiffness ribs the start is first turned by half a step. Example: count 4 gives
            // anchors at 0, 90, 180 and 270 degrees and ribs at 45, 135, 225 and 315.
            List<XYZ> listXYZ = new List<XYZ>();
            XYZ startPoint = point + XYZ.BasisX * r.ConvertToAPI();
            //将gTc开始后的第一个点转动一半角度到指定位置
            double dAngle = Math.PI * 2 / count;

            if (isStiffnessrib) startPoint = startPoint.PointRotate(dAngle / 2, point);
            for (int i = 0; i < count; i++)
            {
                double angle = dAngle * i;
                XYZ pt = startPoint;//基准点

                if (!angle.IsEqual(0))
                {
                    pt = startPoint.PointRotate(angle, point);
                }
                listXYZ.Add(pt);
            }
            return listXYZ;
        }
        #endregion

        #region 对任务书中的外部接口进行外部调佣
        /// <summary>
        /// 隐藏节点
        /// </summary>
        /// <param name="isHide"></param>
        /// <param name="jointIdList"></param>
        public  void HideJointNode(bool isHide, List<int> jointIdList = null)
        {
            // A null id list hides or shows every tagged instance. Hiding goes through
            // HideElementsVer; showing passes the ids to UnhideElements.
            List<Element> listHideElement = GetAllJointNode(jointIdList);
            if (listHideElement != null && listHideElement.Count > 0)
            {
                if (isHide)
                     wrapper.ActiveView.HideElementsVer(listHideElement);
                else
                {
                    //显示,默认会帮助我们过滤
                    List<ElementId> list = new List<ElementId>();
                    listHideElement.ForEach(p => { list.Add(p.Id); });
                    wrapper.ActiveView.UnhideElements(list);
                }
            }
        }

        /// <summary>
        /// 获取节点内所有的构件
        /// </summary>
        /// <param name="jointIdList"></param>
        /// <returns></returns>
        public  List<Element> GetAllJointNode(List<int> jointIdList = null)
        {
            List<Element> listElement = new List<Element>();
            // Tagged instances are those with a non-zero jointComponentID, which
            // SetJointElementData fills with the node id, so a node with id 0 can't be found.
            List<FamilyInstance> allEle = wrapper.Doc.GetElements<FamilyInstance>();
            //找到接头
            if (jointIdList != null)
            {
                listElement = FilterJointNode(jointIdList, allEle);
            }
            else
            {
                allEle.RemoveAll(p => p.GetElementData<int>(DataEnum.jointComponentID) == 0);
                listElement.AddRange(allEle);
            }
            return listElement;
        }

        public List<Element> FilterJointNode(List<int> jointIdList, List<FamilyInstance> allElement)
        {
            // Groups the tagged instances by node id once, then collects the groups in the order
            // of jointIdList. Unknown ids add nothing, and a repeated id adds its instances again.
            Dictionary<int, List<Element>> dic = new Dictionary<int, List<Element>>();
            foreach (FamilyInstance fi in allElement)
            {
                int tempId = fi.GetElementData<int>(DataEnum.jointComponentID);
                if (!tempId.Equals(0))
                {
                    if (dic.ContainsKey(tempId)) dic[tempId].Add(fi);
                    else dic.Add(tempId, new List<Element> { fi });
                }
            }
            

            List<Element> eleList = new List<Element>();
            foreach (int id in jointIdList)
            {
                if (dic.ContainsKey(id)) eleList.AddRange(dic[id]);
            }
            return eleList;
        }
        #endregion

        #region 属性框中相应按钮的判断
        private void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            // Handler for the progress form's event: it raises the cancel flag that Create checks
            // after each component, then closes the form.
            m_Cancel = true;
            if (m_ProgressForm != null)
                m_ProgressForm.Close();
        }
        /// <summary>
        /// 将进度条开启
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isShow"></param>
        private void ProgressStart(JointData data, bool isShow)
        {
            // The maximum is the sum, over all nodes, of the components in each node's group, with
            // a shared group counted once per node. This matches CreateJointElement, where each
            // component advances the bar once, in either Create or CreateExternalGussetBoard.
            int maxValue = 0;
            foreach (JointNodeData jd in data.AllJointNode)
            {
                List<JointBase> newAllNode = data.AllJoint;
                List<JointBase> list = newAllNode.FindAll(p => p.GroupId.Equals(jd.GroupId));
                if (list != null && list.Count != 0)
                {
                    maxValue += list.Count;
                }
            }
            // A new form is built when isShow is set or no form exists; with isShow false, an
            // existing form is reused unchanged. The form is shown only when there is at least one
            // step, and m_Cancel is reset only here.
            if (isShow || m_ProgressForm == null)
            {
                m_Cancel = false;
                m_ProgressForm = new ProgressForm(maxValue, "正在导入数据，请稍候...");
                m_ProgressForm.TipMessage = "正在创建节点，请稍候...";
                m_ProgressForm.DoFreshParenForm += new DTranEventHandler(this.frmPF_DoFreshParenForm);
                if (maxValue > 0) m_ProgressForm.Show();
            }
        }

        #endregion
    }
}
