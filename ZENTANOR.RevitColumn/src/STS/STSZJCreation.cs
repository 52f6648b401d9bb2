/*
 * Places new columns at the positions of existing structural columns. It first checks the setup,
 * then picks the source columns in one of three ways: a single pick, by grid, or by box. Inside
 * one managed transaction it configures a single new symbol and creates an instance of it at each
 * source column's plan position, on the level stored in the parameters. It then applies the
 * instance parameters and an optional rotation to each one. User cancellation and other errors
 * both end as Cancelled; other errors also show a message first.
 */
using System;
using Autodesk.Revit.Creation;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using System.Windows.Forms;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitColumn.STS
{
    public class STSZJCreation : FamilyInstanceCreate, ISTSZJCreation
    {
        /// <summary>
        /// Holds the validation, creation style, parameters and category that drive Create.
        /// </summary>
        private ISTSZJSetup setup;
        /// <summary>
        /// Bound to the setup's category, so symbols it returns belong to that category.
        /// </summary>
        private STSZJSymbolService symbolService;
        public STSZJCreation(ExternalDataWrapper wrapper, ISTSZJSetup setup)
            : base(wrapper)
        {
            this.setup = setup;
            symbolService = new STSZJSymbolService(wrapper.Doc, setup.ZJCategory);
        }

        #region ICreation 成员

        public ISTSZJSetup Setup
        {
            get { return setup; }
        }

        public FamilySymbol Symbol
        {
            get
            {
                // Each read builds a fresh unique name ending in "_ZENTANOR" and asks the service
                // for a symbol under that name, so the property is read only once per run.
                string symbolName = PubMethod.CreateUniqueName() + "_ZENTANOR";
                return symbolService.GetFamilySymbol(symbolName);
            }
        }

        public Result Create()
        {
            try
            {
                // Invalid parameters cancel before any selection prompt appears.
                if (!setup.ValidateParams())
                {
                    return Result.Cancelled;
                }
                new ElementCreateStyle(wrapper, 0d);
                CreateStyleUnitls createUtils = new CreateStyleUnitls(wrapper);
                // Stays null when the user makes no pick or when CreateType matches none of the
                // cases, and that null leads to Cancelled.
                FamilyInstance[] listColumn = null;

                //==选裁刚架柱
                switch (setup.CreateType)
                {
                    case CreateStyles.DrivenElement:
                        FamilyInstance fi = createUtils.PickFamilyInstance(SelectionFilters.StColumn, "刚架柱");
                        if (fi != null)
                        {
                            listColumn = new FamilyInstance[] { fi };
                        }
                        break;
                    case CreateStyles.GridLineWhole:
                        listColumn = createUtils.PickFamilyInstancesByGrid(new AllowSTSColumn(), DrivenTypes.Base);
                        break;
                    case CreateStyles.SelectionByBox:
                        listColumn = createUtils.PickFamilyInstancesByBox(new AllowSTSColumn(), DrivenTypes.Base);
                        break;
                }
                if (listColumn == null)
                {
                    return Result.Cancelled;
                }
                // A completed pick that found no columns shows a message and counts as success
                // rather than cancellation.
                if (listColumn.Length <= 0)
                {
                    MessageShowBase.Infomation("没有获取刚架柱！");
                    return Result.Succeeded;
                }
                //==创建刚架柱
                try
                {
                    TransManager.BeginTransaction();
                    NamedParamSet properties = setup.Parameters;
                    // The property is read once here, so every new column shares the one symbol
                    // configured on the next line.
                    FamilySymbol symbol = Symbol;
                    ConfigSymbolParams(symbol, properties);

                    Level baseLevel = setup.BaseLevel;
                    //==获取标高
                    baseLevel = wrapper.Doc.GetLevel(new ElementId(properties.GetValueT<int>("放置标高")));

                    foreach (FamilyInstance column in listColumn)
                    {
                        #region 刚架柱
                        // Keeps the source column's X and Y and drops the point to the placement
                        // level's elevation.
                        XYZ point = column.Location.GetPoint().NewZ(baseLevel.Elevation);
                        // The same level is passed for both base and top; the instance parameters
                        // applied next set the final values.
                        FamilyInstance newStructuralColumn = wrapper.DocCreater.NewFamilyInstance(point,
                            symbol,
                            baseLevel,
                            baseLevel,
                            Autodesk.Revit.DB.Structure.StructuralType.Column);

                        ConfigInstanceParams(new FamilyInstance[] { newStructuralColumn }, properties);

                        //===角度
                        double angle = properties.GetValueT<double>("转角");
                        if (angle != 0)
                        {
                            RotateInfo rotateInfo = new RotateInfo();
                            rotateInfo.Angle = angle;
                            {
                                // The axis is a vertical line rising 100 units from the insertion
                                // point, so the column rotates in plan about its own base point.
                                rotateInfo.Axis = PubMethodR.CreateBound(point, point.NewZ(point.Z + 100));
                            }
                            ElementTransformUtils.RotateElement(wrapper.Doc, newStructuralColumn.Id, rotateInfo.Axis, rotateInfo.Angle.ToRadian());
                        }
                        #endregion
                    }
                    TransManager.CommitTransaction();
                }
                catch
                {
                    TransManager.RollBackTransaction();
                    // Rethrows after rolling back, so the outer handlers decide the result.
                    throw;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 刚架柱构件
        /// </summary>
        private class AllowSTSColumn : IAllowElement
        {
            /// <summary>
            /// Used by the grid and box picks to accept only family instances in the structural
            /// column category.
            /// </summary>
            public bool IsAllow(Element element)
            {
                FamilyInstance column = element as FamilyInstance;
                if (column == null)
                {
                    return false;
                }
                if (column.Category.IsEqual(BuiltInCategory.OST_StructuralColumns))
                {
                    return true;
                }
                return false;
            }
        }

        #endregion
    }
}
