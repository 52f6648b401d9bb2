/*
 * Rebuilds the ribs and through-wall holes on corner formwork family instances, using sizes and
 * spacing lists read from the JiaoBeilengInfoForm. The public Execute overloads reduce their input
 * to element ids and open one transaction, then run the per-id Execute for each id. For each host,
 * the per-id Execute optionally writes the form values onto the host, builds a local frame from
 * its orientation, and deletes the host's existing ribs through BeilengCommon. It then places new
 * ribs stepped up the height and holes on two side faces, and links every new element to the host
 * id. The form settings are saved on the host as element data, and a second transaction then sets
 * "t" to 5 mm on the new ribs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    public class JiaoBeilengManage
    {

        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Supplies every dimension, spacing list, hole count and 子母口 choice used below, so the
        /// form must be filled before any Execute call.
        /// </summary>
        private JiaoBeilengInfoForm m_Form;

        public JiaoBeilengManage(JiaoBeilengInfoForm _Form, ExternalDataWrapper _wrapper)
        {
            this.m_Form = _Form;
            this.wrapper = _wrapper;
        }

        /// <summary>
        /// 生成背楞
        /// </summary>
        /// <param name="list">背楞族集合</param>
        public void Execute(List<FamilyInstance> list, bool isEdit = false)
        {
            List<ElementId> idList = new List<ElementId>();
            list.ForEach(p => idList.Add(p.Id));
            this.Execute(idList, isEdit);
        }

        /// <summary>
        /// 生成背楞
        /// </summary>
        /// <param name="ids">背楞族集合</param>
        public Result Execute(List<ElementId> ids, bool isEdit = false)
        {
            // The same Transaction object is started and committed twice: once for creation and
            // once for the "t" parameter.
            Transaction tran = new Transaction(this.wrapper.Doc,"ZentanorCreateJiaoBeileng");
            try
            {
                List<FamilyInstance> listChild = new List<FamilyInstance>();
                // All hosts share this transaction, so an exception on any id rolls back the work
                // already done for the earlier ids.
                tran.Start();
                foreach (ElementId id in ids)
                {
                    // The per-id Execute returns the ribs it created, so the second transaction sets
                    // "t" on them.
                    listChild.AddRange(this.Execute(id, isEdit));
                }
                tran.Commit();

                // The created ribs are committed before "t" is written, so a failure here rolls
                // back only the parameter values.
                tran.Start();
                foreach (var fi in listChild)
                {
                    fi.SetParameterMm("t", 5);
                }
                tran.Commit();
            }
            catch (Exception e)
            {
                // Rolls back only the transaction that is still open, and the error is shown to
                // the user; the method still returns Succeeded.
                if (tran.HasStarted()) tran.RollBack();
                MessageShow.Show(e);
            }
            return Result.Succeeded;
        }

        private List<FamilyInstance> Execute(ElementId id, bool isEdit) 
        {
            List<FamilyInstance> result = new List<FamilyInstance>();
            // A non-FamilyInstance id yields null, and the host is skipped with an empty list.
            FamilyInstance fi = this.wrapper.Doc.GetElementT<FamilyInstance>(id);
            if (fi != null)
            {
                //修改角背楞
                if (isEdit)
                {
                    // Must run before CreateBeileng, which reads the 子母口 lengths back from the
                    // host, so edited lengths take effect in the same pass.
                    this.EditJiaoType(fi);
                }

                XYZ point = fi.GetLocationPoint();

                // Local frame: X is the hand orientation, Y is the reversed facing orientation, Z
                // is world up, and the origin is the host's location point.
                Transform tf = new Transform(Transform.Identity);
                tf.BasisX = fi.HandOrientation;
                tf.BasisY = -fi.FacingOrientation;
                tf.BasisZ = XYZ.BasisZ;
                tf.Origin = point;

                // Old elements are cleared before new ones are created, so rerunning Execute on
                // the same host does not stack copies of what DeleteBeileng removes.
                BeilengCommon.DeleteBeileng(this.wrapper.Doc, id);
                //生成角背楞
                var listChild = this.CreateBeileng(fi, point, tf);
                BeilengCommon.SetHostValue(listChild, id);
                // Holes are linked to the host but not added to the result, so only ribs receive
                // "t" later.
                BeilengCommon.SetHostValue(this.CreateHole(fi, point, tf), id);
                result.AddRange(listChild);
                SetValue(fi);
            }
            return result;
        }

        /// <summary>
        /// 修改角背楞
        /// </summary>
        private void EditJiaoType(FamilyInstance fi)
        {
            fi.SetParameter("标注前缀", this.m_Form.TempletDimPrefix);
            fi.SetParameter("标注后缀", this.m_Form.TempletDimSuffix);
            fi.SetParameterMm(BeilengCommon.m_HeightName, this.m_Form.TempletHeight);
            fi.SetParameterMm(BeilengCommon.m_JiaoWidth1, this.m_Form.TempletWidth1);
            fi.SetParameterMm(BeilengCommon.m_JiaoWidth2, this.m_Form.TempletWidth2);
            // Each side gets a length of 30 or 0 depending on the chosen type; an unmatched type
            // leaves both lengths unchanged, but the type string below is still written.
            switch (m_Form.GetZmType())
            {
                case EZmType.All:
                    BeilengCommon.SetLeftZMLength(fi, 30);
                    BeilengCommon.SetRightZMLength(fi, 30);
                    break;
                case EZmType.Left:
                    BeilengCommon.SetLeftZMLength(fi, 30);
                    BeilengCommon.SetRightZMLength(fi, 0);
                    break;
                case EZmType.Right:
                    BeilengCommon.SetLeftZMLength(fi, 0);
                    BeilengCommon.SetRightZMLength(fi, 30);
                    break;
                case EZmType.None:
                    BeilengCommon.SetLeftZMLength(fi, 0);
                    BeilengCommon.SetRightZMLength(fi, 0);
                    break;
                default:
                    break;
            }
            fi.SetParameter("子母口类型", this.m_Form.ZmTypeString);
        }

        /// <summary>
        /// 赋值到Family族
        /// </summary>
        private void SetValue(FamilyInstance fi)
        {
            // Spacing lists are stored as string lists via SpaceToString; counts and the
            // equal-spacing flag are stored as plain values.
            fi.SetElementData<bool>(DataEnum.角背楞等背楞间距, this.m_Form.IsEqualSpace);
            fi.SetElementData<IList<string>>(DataEnum.角背楞背楞间距, BeilengCommon.SpaceToString(this.m_Form.GetSpace()));
            fi.SetElementData<int>(DataEnum.角背楞边1孔数, this.m_Form.HoleCount1);
            fi.SetElementData<IList<string>>(DataEnum.角背楞边1穿墙孔横间距, BeilengCommon.SpaceToString(this.m_Form.GetHoleSpace1()));
            fi.SetElementData<IList<string>>(DataEnum.角背楞边1穿墙孔纵间距, BeilengCommon.SpaceToString(this.m_Form.GetHeightSpace1()));
            fi.SetElementData<int>(DataEnum.角背楞边2孔数, this.m_Form.HoleCount2);
            fi.SetElementData<IList<string>>(DataEnum.角背楞边2穿墙孔横间距, BeilengCommon.SpaceToString(this.m_Form.GetHoleSpace2()));
            fi.SetElementData<IList<string>>(DataEnum.角背楞边2穿墙孔纵间距, BeilengCommon.SpaceToString(this.m_Form.GetHeightSpace2()));
        }

        /// <summary>
        /// 生成孔
        /// </summary>
        private List<FamilyInstance> CreateHole(FamilyInstance fi, XYZ point, Transform tf)
        {
            // Side 1 holes go on the largest face whose normal equals -X and are stepped along Y.
            // Side 2 uses -Y and steps along X, with the second set of spacing lists and count.
            Face faceX = GetHoleFace(fi, -tf.BasisX);
            List<FamilyInstance> listX = CreateHole(point, tf.BasisY, faceX, m_Form.GetHoleSpace1(), m_Form.GetHeightSpace1(), m_Form.HoleCount1);

            Face faceY = GetHoleFace(fi, -tf.BasisY);
            List<FamilyInstance> listY = CreateHole(point, tf.BasisX, faceY, m_Form.GetHoleSpace2(), m_Form.GetHeightSpace2(), m_Form.HoleCount2);
            listX.AddRange(listY);
            return listX;
        }

        /// <summary>
        /// 创建孔
        /// </summary>
        private List<FamilyInstance> CreateHole(XYZ point, XYZ vector, Face face, List<double> spaces, List<double> heightSpace, int count)
        {
            List<FamilyInstance> result = new List<FamilyInstance>();
            // No matching face or no "孔" symbol gives an empty list rather than an error.
            if (face == null) return result;
            var fs = BeilengCommon.GetBeilengSymbolZK(this.wrapper.Doc,
                "孔", DbClassGroups.back_round,
                BuiltInCategory.OST_GenericModel);
            if (fs == null) return result;
            // Horizontal positions are running sums: spaces [100, 200] put holes at 100 and 300
            // along the vector. count must not exceed spaces.Count, or spaces[i] throws and the
            // outer catch rolls everything back.
            double tt = 0;
            for (int i = 0; i < count; i++)
            {
                tt += spaces[i].ConvertToAPI();
                XYZ pt = point.OffsetPoint(vector, tt);
                // pt is rebuilt for each i but accumulates over j, and the last heightSpace entry
                // is never used. For example, [200, 800, 200] gives holes at 200 and 1000 above
                // the base.
                for (int j = 0; j < heightSpace.Count; j++)
                {
                    if (j + 1 < heightSpace.Count)
                    {
                        pt = pt.OffsetPoint(XYZ.BasisZ, heightSpace[j].ConvertToAPI());
                        FamilyInstance fi = this.wrapper.DocCreater.NewFamilyInstance(face, pt, XYZ.Zero, fs) as FamilyInstance;
                        if (fi != null)
                        {
                            //直径18mm
                            fi.SetParameterMm("r", 18);
                            result.Add(fi);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 生成背楞
        /// </summary>
        private List<FamilyInstance> CreateBeileng(FamilyInstance fi, XYZ point, Transform tf)
        {
            //子母口长度
            double length1 = BeilengCommon.GetLeftZMLength(fi);
            // These are the lengths possibly just written by EditJiaoType.
            double length2 = BeilengCommon.GetRightZMLength(fi);
            //90度模板
            double externalWidth = 65;
            // Each rib leg is the template width minus 65 and that side's 子母口 length. For example,
            // width 300 and length 30 give q1 = 205.
            double width1 = m_Form.TempletWidth1 - (externalWidth + length1);
            double width2 = m_Form.TempletWidth2 - (externalWidth + length2);
            List<FamilyInstance> result = new List<FamilyInstance>();

            var fs = BeilengCommon.GetBeilengSymbolZK(this.wrapper.Doc,
                "角背楞",
                DbClassGroups.back_round,
                BuiltInCategory.OST_GenericModel);


            if (fs != null)
            {
                // The angle between the local X axis and world X, used to turn each rib from its
                // default orientation to match the host.
                var angle = tf.BasisX.QuadrantAngle(XYZ.BasisX);
                XYZ pt = new XYZ(5, 5, 0);
                // The (5, 5) offset is converted to internal units before being mapped from the
                // local frame into model coordinates.
                pt = tf.OfPoint(pt.ConvertToAPI());
                List<double> spaces = m_Form.GetSpace();
                // Heights are running sums of the spacing list, and the last entry only closes the
                // list. For example, [300, 600, 300] places two ribs, at 300 and 900.
                for (int i = 0; i < spaces.Count; i++)
                {
                    if (i + 1 < spaces.Count)
                    {
                        pt = pt.OffsetPoint(tf.BasisZ, spaces[i].ConvertToAPI());
                        FamilyInstance fs2 = this.wrapper.DocCreater.NewFamilyInstance(pt, fs, StructuralType.NonStructural) as FamilyInstance;
                        if (fs2 != null)
                        {
                            fs2.SetParameterMm("q1", width1);
                            fs2.SetParameterMm("q2", width2);
                            if (angle != 0)
                            {
                                // Rotation is about the vertical line through the rib's own
                                // insertion point, and is skipped when the host is already aligned
                                // with world X.
                                this.wrapper.Doc.RotateElement(fs2, pt.PointToLine(tf.BasisZ), angle);
                            }
                            result.Add(fs2);
                        }
                    }
                }
            }
            return result;
        }

        private static Face GetHoleFace(Element elem, XYZ norm)
        {
            List<Face> faceJubu;
            // Falls back to the second face list when the first is empty. Those faces carry
            // normals in the element's own coordinates, so isJubu tells the next method to
            // transform them.
            List<Face> faces = BeilengCommon.GetFaces(elem, out faceJubu);
            bool isJubu = false;
            if (faces == null || faces.Count == 0)
            {
                faces = faceJubu;
                isJubu = true;
            }
            return GetHoleFace(elem, norm, faces, isJubu);
        }

        private static Face GetHoleFace(Element elem, XYZ norm, List<Face> allFace, bool isJubu)
        {
            double area = 0;
            Face faceMax = null;
            // Maps family-space normals into model space so they can be compared with the
            // model-space direction passed in.
            Transform tf = elem.GetTransformToModel();
            foreach (Face face in allFace)
            {
                PlanarFace fp = face as PlanarFace;
                if (fp != null)
                {
                    XYZ jupu = fp.Normal;
                    if (isJubu) jupu = tf.OfVector(fp.Normal);

                    // Only planar faces whose normal matches the direction are considered, and the
                    // largest matching face wins. If no face matches, the result is null and no
                    // holes are made for that side.
                    if (jupu.IsEqual(norm))
                    {
                        if (faceMax == null || face.Area > area)
                        {
                            area = face.Area;
                            faceMax = face;
                        }
                    }
                }
            }
            return faceMax;
        }
    }
}
