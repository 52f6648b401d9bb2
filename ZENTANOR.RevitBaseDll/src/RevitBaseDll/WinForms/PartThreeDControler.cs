/*
 * Builds a local 3D view, either from a rectangle of picked elements when the active view is
 * already 3D, or from a picked plan box with vertical offsets entered in a dialog. Both paths
 * compute a BoundingBoxXYZ, pass it to GetPartThreeDView inside a fresh transaction, and switch to
 * the resulting view only after commit. The wrapper supplies the document, UI objects and active
 * view, and the handle parents the dialog.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    public class PartThreeDControler
    {
        /// <summary>
        /// Every member reads the document, selection and active view through this, so it must be
        /// set before CreatePartThreeD runs.
        /// </summary>
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Window handle wrapped in Win32WindowImpl to own the offset dialog.
        /// </summary>
        private nint handle;

        /// <summary>
        /// Leaves both fields unset, so CreatePartThreeD needs an instance from the other
        /// constructor.
        /// </summary>
        public PartThreeDControler() { }

        public PartThreeDControler(ExternalDataWrapper _wrapper, nint _handle)
        {
            wrapper = _wrapper;
            handle = _handle;
        }

        /// <summary>
        /// 创建局部3D
        /// </summary>
        public void CreatePartThreeD()
        {
            // 根据当前视图创建局部3D,如果当前视图为3D视图,则根据框选创建局部3D视图,如果不是的,则根据弹出窗框吸去高度创建局部3D
            if (wrapper.ActiveView is View3D)
            {
                List<Element> elements;
                do
                {
                    // The loop repeats until the rectangle catches at least one element, because
                    // an empty list would give an empty box; a cancelled pick is not handled here.
                    elements = wrapper.UIDoc.Selection.PickElementsByRectangle("请选择一个要局部显示的范围 ").ToList();
                } while (elements.Count == 0);
                // A GUID name keeps each transaction name distinct.
                Transaction transaction = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                try
                {
                    transaction.Start();
                    var maxAndMin = GetBoundingBoxXyz(elements);
                    var view3D = wrapper.Doc.GetPartThreeDView(maxAndMin, "Tsz局部3D视图", true);
                    transaction.Commit();
                    // Activation happens after Commit because Revit does not allow changing the
                    // active view while a transaction is open.
                    if (view3D != null)
                        wrapper.UIDoc.ActiveView = view3D;
                }
                catch (Exception)
                {
                    // Only a started transaction is rolled back; the exception itself is not
                    // reported on this path.
                    if (transaction.GetStatus() == TransactionStatus.Started)
                        transaction.RollBack();
                }
                finally
                {
                    // Catches any path that left the transaction open, so the document is never
                    // left mid-transaction.
                    if (transaction.HasStarted() && !transaction.HasEnded())
                        transaction.RollBack();
                }
            }
            else
            {
                // A null result ends the command without creating anything.
                var choosedBox = wrapper.UIApp.PickBox("请选择一个要局部显示的范围 <ESC>:取消");
                if (choosedBox != null)
                {
                    using (var form = new PartThreeDForm())
                    {
                        if (form.ShowDialog(new Win32WindowImpl(handle)) == System.Windows.Forms.DialogResult.OK)
                        {
                            var up = (form.up * 1000).ConvertToAPI();
                            var down = (form.down * 1000).ConvertToAPI();
                            var maxAndMin = GetMaxAndMinPoint(choosedBox, up, down);
                            Transaction transaction = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                            try
                            {
                                transaction.Start();
                                // An empty ViewName falls back to a generated name that records
                                // both offsets.
                                var viewName = string.IsNullOrEmpty(form.ViewName) ? $"Tsz局部3D视图 上偏移 {up.ConvertFromAPI() / 1000}m 下偏移 {down.ConvertFromAPI() / 1000}m" : form.ViewName;
                                var view3D = wrapper.Doc.GetPartThreeDView(maxAndMin, viewName, true);
                                transaction.Commit();
                                if (view3D != null)
                                    wrapper.UIDoc.ActiveView = view3D;
                            }
                            catch (Exception ex)
                            {
                                if (transaction.GetStatus() == TransactionStatus.Started)
                                    transaction.RollBack();
                                // Unlike the 3D branch, failures here are shown to the user.
                                MessageShow.Show(ex);
                            }
                            finally
                            {
                                if (transaction.HasStarted() && !transaction.HasEnded())
                                    transaction.RollBack();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取包围当前选择物体的边界盒
        /// </summary>
        /// <param name="elements"></param>
        /// <returns></returns>
        private BoundingBoxXYZ GetBoundingBoxXyz(List<Element> elements)
        {
            BoundingBoxXYZ boundingBoxXyz = new BoundingBoxXYZ();
            if (elements.Count > 0)
            {
                // Both accumulators are seeded from the first element, then every element, the
                // first included, widens them componentwise.
                var tempMax = elements[0].get_BoundingBox(wrapper.ActiveView).Max;
                var tempMin = elements[0].get_BoundingBox(wrapper.ActiveView).Max;
                foreach (var elem in elements)
                {
                    // Boxes are taken in the active view, so the result follows what that view
                    // reports.
                    var eleBoundingBox = elem.get_BoundingBox(wrapper.ActiveView);
                    var max = eleBoundingBox.Max;
                    var min = eleBoundingBox.Min;
                    tempMax = new XYZ(tempMax.X > max.X ? tempMax.X : max.X, tempMax.Y > max.Y ? tempMax.Y : max.Y, tempMax.Z > max.Z ? tempMax.Z : max.Z);
                    tempMin = new XYZ(tempMin.X < min.X ? tempMin.X : min.X, tempMin.Y < min.Y ? tempMin.Y : min.Y, tempMin.Z < min.Z ? tempMin.Z : min.Z);
                }
                boundingBoxXyz.Max = tempMax;
                boundingBoxXyz.Min = tempMin;
            }
            return boundingBoxXyz;
        }

        /// <summary>
        /// 根据框选出来的Box,和上下偏量取出一个范围盒
        /// </summary>
        /// <param name="box"></param>
        /// <param name="up"></param>
        /// <param name="down"></param>
        /// <returns></returns>
        private BoundingBoxXYZ GetMaxAndMinPoint(PickedBox box, double up, double down)
        {
            // PickedBox Min and Max are just the two drag corners, so either may hold the larger X
            // or Y.
            var tempMax = box.Max;
            var tempMin = box.Min;
            // The three branches reorder the corners so tempMax gets the larger X and Y; for
            // example Min (5,2) and Max (1,8) hit the second branch and become Max (5,8), Min
            // (1,2). Equal coordinates match no branch.
            if (tempMin.X < tempMax.X && tempMin.Y > tempMax.Y)
            {
                tempMax = new XYZ(box.Max.X, box.Min.Y, box.Max.Z);
                tempMin = new XYZ(box.Min.X, box.Max.Y, box.Min.Z);
            }
            else if (tempMin.X > tempMax.X && tempMin.Y < tempMax.Y)
            {
                tempMax = new XYZ(box.Min.X, box.Max.Y, box.Max.Z);
                tempMin = new XYZ(box.Max.X, box.Min.Y, box.Min.Z);
            }
            else if (tempMin.X > tempMax.X && tempMin.Y > tempMax.Y)
            {
                tempMax = box.Min;
                tempMin = box.Max;
            }
            // With a generating level, both Z values become its elevation, so the offsets are
            // measured from the level rather than the picked points.
            var tempLevel = wrapper.ActiveView.GenLevel;
            if (tempLevel != null)
            {
                tempMax = tempMax.NewZ(tempLevel.Elevation);
                tempMin = tempMin.NewZ(tempLevel.Elevation);
            }

            // The top is the maximum Z plus up and the bottom the minimum Z minus down.
            var resultUp = tempMax.Z + up;
            var resultDown = tempMin.Z - down;
            // 如果上偏移量小于下偏移量,则对调一下
            if (resultUp < resultDown)
            {
                // These three lines swap the two values without a temporary: with elevation 0, up
                // -2 and down -1, resultUp -2 and resultDown 1 become 1 and -2.
                resultUp = resultUp + resultDown;
                resultDown = resultUp - resultDown;
                resultUp = resultUp - resultDown;
            }

            // 设置当前局部3D视图范围
            tempMax = new XYZ(tempMax.X, tempMax.Y, resultUp);
            tempMin = new XYZ(tempMin.X, tempMin.Y, resultDown);

            return new BoundingBoxXYZ() { Max = tempMax, Min = tempMin };
        }
    }
}
