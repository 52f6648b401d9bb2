/*
 * Places steel columns at points the user picks and turns each one to follow the curves at its
 * point. Create checks the setup and collects the points. Inside one transaction it then sets up a
 * single family type and creates one instance for each distinct point, and ConfigRotateParams
 * turns and shifts each instance. A failure inside the transaction rolls it back and rethrows, and
 * the outer handlers turn both user cancellation and errors into Result.Cancelled.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Exceptions;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using XData = ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.RevitColumn;
using ZENTANOR.FrameSection;

namespace ZENTANOR.RevitColumn.STS
{
    public class STSColumnCreation
        :FamilyInstanceCreate
        ,ISTSColumnCreation
    {
        private ISTSColumnSetup setup = null;
        private STSColumnSymbolService symbolService;
        public STSColumnCreation(ExternalDataWrapper wrapper, ISTSColumnSetup setup)
            : base(wrapper)
        {
            this.setup = setup;
            this.symbolService = new STSColumnSymbolService(wrapper.Doc,setup.ColumnCategory);
        }

        public ISTSColumnSetup Setup
        {
            get { return this.setup; }
        }

        /// <summary>
        /// Each read builds a new unique type name ending in _ZENTANOR and asks the symbol service
        /// for a type under that name. Create reads it once per run and reuses the result for every
        /// instance.
        /// </summary>
        public FamilySymbol Symbol
        {
            get
            {
                string typeName = PubMethod.CreateUniqueName() + "_ZENTANOR";
                return symbolService.GetFamilySymbol(typeName);
            }
        }

        public Result Create()
        {
            try
            {
                // Invalid parameters end the command as cancelled before any picking or
                // transaction takes place.
                bool can=this.setup.ValidateParams();
                if (!can)
                {
                    return Result.Cancelled;
                }
                var info = new ElementCreateStyle(wrapper,0);
                CreateStyleUnitls pickinstance = new CreateStyleUnitls(wrapper);

                XPointInfoArray xpl = pickinstance.PickPoints(setup.CreateType);
                // A null result means picking was abandoned. An empty array is a normal finish
                // with nothing to place, so no transaction is opened.
                if (xpl == null) 
                { 
                    return Result.Cancelled; 
                }
                if (xpl.Count <= 0) 
                { 
                    return Result.Succeeded;
                }
                try
                {
                this.TransManager.BeginTransaction();
                NamedParamSet paraset = setup.Parameters;
                FamilySymbol symbol = this.Symbol;
                FamilyInstanceCreate.ConfigSymbolParams(symbol, paraset);
                Level BaseLevel = setup.BaseLevel;

                // Points come from NoRepeatXPointInfos, so duplicate picks do not stack columns. A
                // point is used only when ExistElement accepts it.
                foreach (XPointInfo xpointinfo in xpl.NoRepeatXPointInfos)
                {
                    XYZ xold = xpointinfo.Point;
                     if (wrapper.Doc.ExistElement(xold))
                     {
                         FamilyInstance column = wrapper.DocCreater.NewFamilyInstance(xold,symbol,BaseLevel,Autodesk.Revit.DB.Structure.StructuralType.Column);
                         FamilyInstanceCreate.ConfigInstanceParams(column, paraset);
                         // Rotation and offset are applied after the instance parameters are
                         // written, while the transaction is still open.
                         ConfigRotateParams(column, xpointinfo);
                     }
                }

                this.TransManager.CommitTransaction();
                }
                catch
                {
                    // Undo every column created so far, then rethrow so the outer handlers decide
                    // the result.
                    this.TransManager.RollBackTransaction();
                    throw;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // Cancelling a Revit pick arrives as this exception and is reported as cancelled
                // rather than shown as an error.
                return Result.Cancelled;
            }
            catch (Exception ex)
            {
                ex.Show();
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Turns the new column to follow one picked curve or a pair of curves, tags it as an STS
        /// column, applies the setup's angle and moves it by the setup's offsets. Curve counts
        /// other than one or two skip the curve alignment and leave info null.
        /// </summary>
        private void ConfigRotateParams(FamilyInstance column, XPointInfo xpoint)
        {
            XYZ xold = xpoint.Point;
            RotateInfo info = null;
            Curve[] curves = xpoint.Curves;
            switch (curves.Length)
            {
                case 1:
                     info = curves[0].HaveRotateInfo(xold);
                    if (info != null)
                    {
                        ElementTransformUtils.RotateElement(wrapper.Doc,column.Id,info.Axis,info.Radian);
                    }
                        break;
                case 2:
                     info = curves[0].HaveRotateInfo(curves[1], xold);
                    if (info != null)
                    {
                        ElementTransformUtils.RotateElement(wrapper.Doc, column.Id, info.Axis, info.Radian);
                    }
                        break;
            }
            // Marks the element as an STS column in both its XData and its element data, using
            // code 15.
            XData.ZentanorBeam.SetBeamXData(column, XData.BeamTypeEnum.STSColumn);
            column.SetElementData(DataEnum.ZENTANOR_STS_STSTYPE, 15);
            #region 处理梯柱的位置
            // The setup angle is in degrees and has 90 added to it. For example, RoundAngle 0
            // gives a 90 degree turn, and only RoundAngle -90 skips the turn.
            double r = this.setup.RoundAngle +90;
            double DataX = setup.DataX;
            double DataY = setup.DataY;
            double dataZ = 0;
            if (r != 0)
             {
                 RotateInfo rinfo = new RotateInfo();
                 rinfo.Angle = r;
                 // The axis is a vertical segment 100 units tall through the column's point, so
                 // the turn stays in plan.
                 rinfo.Axis = PubMethodR.CreateBound(xold, xold.NewZ(xold.Z + 100));
                 ElementTransformUtils.RotateElement(wrapper.Doc, column.Id, rinfo.Axis, rinfo.Angle.ToRadian());
             }
            if (DataX != 0 || DataY != 0)
            {
                //坐标轴方向的点
                DataX = DataX.ConvertToAPI();
                DataY = DataY.ConvertToAPI();
                // Without curve alignment, the offsets are applied along the project X and Y axes.
                XYZ datas = new XYZ(DataX, DataY, dataZ);//绝对点;
                  if (info != null)
                  {
                      // With curve alignment, the offsets follow a local frame. DataY runs along
                      // the line from ArcCenter to XPoint, and DataX runs along that direction
                      // turned by -π/2 through VectorRotate.
                      XYZ pt = info.XPoint;
                      Line l = PubMethodR.CreateBound(info.ArcCenter, pt);
                      XYZ temp = l.Direction.VectorRotate(-Math.PI / 2, l.StartPoint()).Normalize();
                      XYZ p1 = temp * DataX;
                      XYZ p2 = l.Direction.Normalize() * DataY;
                      XYZ p3 = p1 + p2;
                      datas = p3;
                  }
               
                // The vector is a displacement, so the column moves relative to where it was
                // placed and rotated.
                ElementTransformUtils.MoveElement(wrapper.Doc, column.Id, datas);

            }
            #endregion
        }
    }
}
