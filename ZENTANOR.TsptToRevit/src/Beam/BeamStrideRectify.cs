/*
 * Assigns a span number and a beam type code to a set of selected Revit beams. Execute shows
 * BeamStrideForm, and only on OK does SetBeamStrideNo open one transaction. That transaction
 * writes the form's two values into every selected beam's element data. It then copies a fixed set
 * of reinforcement and numbering parameters from a reference beam onto each selected beam. The
 * geometric helpers test whether other beams lie on the same line, or on an arc of the same shape,
 * as a given beam.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.BIMData;
using System.Linq;
using ZENTANOR.DotNetDll;
using ZENTANOR.TsptToRevit.Beam.BeamStride;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.TsptToRevit.Beam
{
    /// <summary>
    /// Not referenced in this class; None is member 0 and so the default value of any field of this
    /// type.
    /// </summary>
    public enum RelationOptionEnum
    {
        None,
        //左
        Left,
        //右
        Right,
        //上
        Up,
        //下
        Down,
        //左上
        LeftUp,
        //左下
        LeftDown,
        //右上
        RightUp,
        //右下
        RightDown,
        //中间
        Center,
        //中上
        CenterUp,
        //中下
        CenterDown
    }

    public class BeamStrideRectify
    {
        private ExternalDataWrapper wrapper;

        /// <summary>
        /// The initializer is replaced by the caller's list in the constructor, so this class works
        /// on the caller's list object rather than a copy.
        /// </summary>
        private List<Element> elementList = new List<Element>();

        public BeamStrideRectify(ExternalDataWrapper wrapper, List<Element> elementList)
        {
            this.wrapper = wrapper;
            this.elementList = elementList;
        }

        //检查所选梁是否属于同一根梁，不是则弹窗提示。
        private bool ReviseBeam()
        {
            // A single selection needs no consistency check and is accepted without a dialog.
            if (elementList.Count() == 1)
                return true;
            List<string> nameList = new List<string>();
            var instance1 = elementList[0] as FamilyInstance;
            string name1 = instance1.GetElementData<string>(DataEnum.构件类型代号);
            string[] nameList2 = null;

            foreach (var elem in elementList)
            {
                var instance = elem as FamilyInstance;
                string beamName = instance.GetElementData<string>(DataEnum.构件类型代号);
                if (!nameList.Contains(beamName))
                    nameList.Add(beamName);

                if (!nameList2.Contains(elem.Id.IntegerValue.ToString()))
                {
                    if (MessageShow.Show("所选梁不属于同一根梁！", TaskDialogCommonButtons.Ok) == TaskDialogResult.Ok)
                    {
                        return true;
                    }
                    else return false;
                }
            }
            if (nameList.Count>2)
            {
                if(MessageShow.Show("所选梁不属于同一根梁！", TaskDialogCommonButtons.Ok) == TaskDialogResult.Ok)
                {
                    return true;
                }
                else return false;
            }
            return true;
        }

        public Result Execute()
        {
            BeamStrideForm form = new BeamStrideForm(elementList);
            // Any dialog result other than OK returns Cancelled before any data is touched or a
            // transaction is opened.
            if (form.ShowDialog() != DialogResult.OK)
            {
                return Result.Cancelled;
            }
            return SetBeamStrideNo(form);
        }

        private Result SetBeamStrideNo(BeamStrideForm form)
        {
            DcpDataWrap.InitDcpData();
            List<FamilyInstance> instanceList = DcpDataWrap.GetFamilyInstance(StructuralType.Beam);
            // Keeps only beams on the same floor as the first selected element, which requires the
            // selection to be non-empty.
            instanceList.RemoveAll(m => DcpDataWrap.GetDcpElementFloorId(m) != DcpDataWrap.GetDcpElementFloorId(elementList[0]));
            // The reference beam is the first beam in list order whose type number is 1 and whose
            // type code matches the code chosen in the form.
            FamilyInstance instance1 = instanceList.Find(m => m.GetElementData<int>(DataEnum.构件类型编号) == 1
                && m.GetElementData<string>(DataEnum.构件类型代号) == form.BeamNo);

            string pattern = @"\d+";
            Regex regex = new Regex(pattern);
            Transaction trans = new Transaction(wrapper.Doc, "rv");
            trans.Start();
            // Any exception inside rolls back every write, including the element data already set,
            // and reports Failed. This covers the cast at the copy step when a selected element is
            // not a FamilyInstance.
            try
            {
                foreach (var elem in elementList)
                {
                    elem.SetElementData(DataEnum.构件代号, form.BeamStrideNo);
                    elem.SetElementData(DataEnum.构件类型代号, form.BeamNo);
                }
                // With no matching reference beam, the first selected beam becomes the source, so
                // the others take on its parameter values.
                if (instance1 == null)
                    instance1 = elementList[0] as FamilyInstance;
                CopyParamterData(instance1, elementList.Cast<FamilyInstance>().ToList());
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                return Result.Failed;
            }
            return Result.Succeeded;
        }

        //获取与所选梁位于同一直线或同形圆弧上的其他梁
        private List<FamilyInstance> GetSameStrideBeam(Element element, List<FamilyInstance> instanceList)
        {
            List<FamilyInstance> family = new List<FamilyInstance>();
            FamilyInstance instance1 = element as FamilyInstance;
            Curve curve = instance1.GetLocationCurve();
            foreach (var instance in instanceList)
            {
                // Ids are compared so the beam is not matched against itself.
                if (instance.Id.IntegerValue == instance1.Id.IntegerValue)
                    continue;
                var curve2 = instance.GetLocationCurve();
                if (curve is Line)
                {
                    // Lines are only compared with lines and arcs only with arcs.
                    if (curve2 is Arc)
                        continue;
                    Curve clone = curve2.Clone();
                    // Unbounding makes Distance measure to the infinite line through the other
                    // beam rather than to its segment.
                    clone.MakeUnbound();
                    double range = clone.Distance(curve.StartPoint());
                    if (curve.StartPoint().DistanceTo(curve2.StartPoint()).IsEqual(range))
                    {
                        family.Add(instance);
                    }
                }
                else
                {
                    if (curve2 is Line)
                        continue;
                    var arc = curve as Arc;
                    var arc2 = curve2 as Arc;
                    if (IsSameShapeArc(arc, arc2))
                    {
                        family.Add(instance);
                    }
                }
            }

            return family;
        }

        private void CopyParamterData(FamilyInstance instance1, List<FamilyInstance> instanceList)
        {
            // The eight parameters are read from the source as strings and written to every listed
            // beam. The source is rewritten with its own values when it is itself in the list.
            string[] strArr = new string[] { "梁顶面标高高差", "梁跨数", "梁编号", "梁纵向构造筋或扭筋", "梁箍筋", "梁序号", "梁下部纵筋", "梁上部通长筋或架立筋" };
            foreach (var instance in instanceList)
            {
                foreach (string str in strArr)
                {
                    instance.SetParameter(str, instance1.GetParameterString(str));
                }
            }
        }

        private bool IsSameShapeArc(Arc arc1,Arc arc2)
        {
            double radius1 = arc1.Radius; double radius2 = arc2.Radius;
            var startVector1 = arc1.StartPoint() - arc1.Center;
            var endVector1 = arc1.EndPoint() - arc1.Center;
            // Vectors are flattened to the XY plane and measured against the X axis with AngleTo,
            // which gives an unsigned angle from 0 to π. Start vectors (0,1) and (0,-1) therefore
            // both give π/2.
            var angle1 = startVector1.NewZ(0).AngleTo(XYZ.BasisX); var angle2 = endVector1.NewZ(0).AngleTo(XYZ.BasisX);
            var startVector2 = arc2.StartPoint() - arc2.Center;
            var endVector2 = arc2.EndPoint() - arc2.Center;
            var angle3 = startVector2.NewZ(0).AngleTo(XYZ.BasisX); var angle4 = endVector2.NewZ(0).AngleTo(XYZ.BasisX);
            // Centers are not compared, so two arcs at different positions match when their end
            // angles, radius and length agree.
            if(angle1.IsEqual(angle3)&& angle2.IsEqual(angle4)&&
                arc1.Radius.IsEqual(arc2.Radius)&&arc1.Length.IsEqual(arc2.Length))
            {
                return true;
            }
            return false;
            
        }
    }
}
