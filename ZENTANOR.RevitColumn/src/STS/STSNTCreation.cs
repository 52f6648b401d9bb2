/*
 * Adds a second column beside each existing structural column the user selects, at a level taken
 * from the parameter set. Create picks the host columns by single pick, grid or box. Inside one
 * transaction it sets up one family type and, for each host, computes a point offset by half the
 * host's section height. It swings that point by the host's rotation and places a rotated instance
 * there. The private filter limits grid and box picks to structural column instances.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Exceptions;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitColumn;
using ZENTANOR.FrameSection;

namespace ZENTANOR.RevitColumn.STS
{
    public class STSNTCreation
        :FamilyInstanceCreate
        ,ISTSNTCreation
    {
        private ISTSNTSetup setup = null;
        private STSNTSymbolService symbolService;
        public STSNTCreation(ExternalDataWrapper wrapper,ISTSNTSetup setup)
            :base(wrapper)
        {
            this.setup = setup;
            this.symbolService = new STSNTSymbolService(wrapper.Doc, setup.NTCategory);
        }

        public ISTSNTSetup Setup
        {
            get { return this.setup; }
        }

        /// <summary>
        /// Each read generates a fresh unique type name. Create reads it once per run, so all new
        /// instances share one type.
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
                bool can=this.setup.ValidateParams();
                if (!can)
                {
                    return Result.Cancelled;
                }
                var info = new ElementCreateStyle(wrapper,0);
                CreateStyleUnitls pickinstance = new CreateStyleUnitls(wrapper);
                     FamilyInstance[] columns =null;
                       // A CreateType other than the three handled cases leaves columns null,
                       // which ends the command as cancelled.
                       switch (setup.CreateType)
                        {
                            case CreateStyles.StickPicking:
                                FamilyInstance fi = pickinstance.PickFamilyInstance(SelectionFilters.StColumn,"刚架柱");
                                // A null pick leaves columns null, and the command is cancelled.
                                if (fi != null)
                                {
                                    columns = new FamilyInstance[] { fi };
                                }
                                break;
                            case CreateStyles.GridPicking://选网格
                                  columns = pickinstance.PickFamilyInstancesByGrid(
                                    new AllowSTSColumn(),DrivenTypes.Base);
                                break;
                            case CreateStyles.RangePicking://选范围
                                columns = pickinstance.PickFamilyInstancesByBox(
                                    new AllowSTSColumn(),DrivenTypes.Base);
                                break;
                        }
                    if (columns == null)
                            return Result.Cancelled;
                    // An empty selection shows a message and counts as success without opening a
                    // transaction.
                    if (columns.Length <= 0)
                    {
                           MessageShowBase.Infomation("没有获取刚架柱！");
                           return Result.Succeeded;
                    }
                
                try
                {
                this.TransManager.BeginTransaction();
                NamedParamSet paraset = setup.Parameters;
                FamilySymbol symbol = this.Symbol;
                FamilyInstanceCreate.ConfigSymbolParams(symbol, paraset);
                Level BaseLevel = setup.BaseLevel;
                // The level from setup.BaseLevel is replaced by the level whose element id is
                // stored as an integer under 牛腿标高H.
                BaseLevel = LevelExtend.GetLevel(wrapper.Doc, new ElementId(paraset.GetValueT<int>("牛腿标高H")));
                    foreach (FamilyInstance column in columns)
                    {
                         LocationPoint lo = column.Location as LocationPoint;
                         // The host's rotation, in degrees, drives both the offset point and the
                         // new instance's orientation.
                         double angle = lo.Rotation.ToAngle();
                         XYZ xb = column.Location.GetPoint();
                         FamilySymbol stsSymbol = column.GetFamilySymbol();
                         Parameter param = stsSymbol.GetParameter("TS柱类型");
                         double x = xb.X;
                         double y = xb.Y;
                         // Hosts whose type lacks the TS柱类型 parameter, or holds a value other than
                         // the two handled ones, use their own location with no offset.
                         if (param != null)
                         {
                             switch (param.AsString())//阶形柱
                             {
                                 case "阶形柱":
                                 double h2 = stsSymbol.GetParameterDouble("上柱截面高度h2");
                                 // For a stepped column, the offset is half the upper section
                                 // height h2 along X.
                                 x = xb.X + h2 / 2;
                                 y = xb.Y;
                                 break;
                                 case "等截面柱":
                                 double h= stsSymbol.GetParameterDouble("柱截面高度H");
                                 x = xb.X + h/2;
                                 y = xb.Y;
                                 break;
                             }
                         }
                        // The point is built in unrotated axes, then rotated about the host
                        // location by the host's angle so the offset follows the host's facing.
                        // For example, a host at (10, 5) with H = 0.6 gives (10.3, 5) before
                        // rotation.
                        XYZ xold = new XYZ(x,y,xb.Z);
                        Transform tf = PubMethodR.CreateRotation(xb, XYZ.BasisZ, angle.ToRadian());
                        xold = tf.OfPoint(xold);
                    
                        FamilyInstance ci = wrapper.DocCreater.NewFamilyInstance(xold,symbol,BaseLevel,Autodesk.Revit.DB.Structure.StructuralType.Column);
                        FamilyInstanceCreate.ConfigInstanceParams(ci, paraset);
                        RotateInfo rinfo = new RotateInfo();
                        // The new instance gets the same angle as the host, turned about a
                        // vertical axis 100 units tall through its own point.
                        rinfo.Angle = angle;
                        rinfo.Axis = PubMethodR.CreateBound(xold, xold.NewZ(xold.Z + 100));
                    
                        ElementTransformUtils.RotateElement(wrapper.Doc, ci.Id, rinfo.Axis, rinfo.Angle.ToRadian());
                    }
                this.TransManager.CommitTransaction();
                }
                catch
                {
                    // Roll back every instance made so far and rethrow to the outer handlers.
                    this.TransManager.RollBackTransaction();
                    throw;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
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
        /// 刚架柱过滤
        /// </summary>
        private class AllowSTSColumn : IAllowElement
        {
            /// <summary>
            /// Accepts only family instances in the structural columns category; any other element
            /// returns false.
            /// </summary>
            public bool IsAllow(Element element)
            {
                FamilyInstance col = element as FamilyInstance;
                if (col == null)
                {
                    return false;
                }
                if (col.Category.IsEqual(BuiltInCategory.OST_StructuralColumns))
                return true;
                else
                    return false;
            }
        }
    }
}
