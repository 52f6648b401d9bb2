/*
 * Places Revit door or window family instances from a setup object. The constructor picks the
 * service that resolves family types by name, and Symbol builds that name from the setup's sizes.
 * Execute first makes sure door and window tag types exist, then dispatches on the create type.
 * For a split-wall placement it picks a wall and creates the instances in one transaction,
 * aligning their facing and setting their parameters. It then labels and tags each instance after
 * the commit.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.WindowDoor.Forms;
using ZENTANOR.WindowDoor.Service;

namespace ZENTANOR.WindowDoor.Create
{
    public partial class HostEleCreate : AbstractHostEleCreate
    {
        /// <summary>
        /// Read by the constructor, Symbol and Execute for sizes, type names, create type and split
        /// count.
        /// </summary>
        protected IHostEleSetup setup;
        protected FamilySymbolService symbolService;
        /// <summary>
        /// Resolves the tag type for the setup's host element type; TagSymbol delegates to it.
        /// </summary>
        protected FamilySymbolService tagSymbolService;

        public HostEleCreate(ExternalDataWrapper wrapper, IHostEleSetup setup) : base(wrapper, setup)
        {
            this.setup = setup;
            // The runtime type is tested before HostTelementType, so an MCSetupNew or MCSetupNew2
            // resolves types from its CurrentDbFamily whatever its element type.
            if (setup is MCSetupNew)
            {
                symbolService = new DbFamilySymboService(((MCSetupNew)setup).CurrentDbFamily);
            }
            else if (setup is MCSetupNew2)
            {
                symbolService = new DbFamilySymboService(((MCSetupNew2)setup).CurrentDbFamily);
            }
            else if (setup.HostTelementType == TelementTypes.Window)
            {
                symbolService = new HostSymbolService(wrapper.Doc, setup.WindowType, setup.DetailName);
            }
            else
            {
                symbolService = new HostSymbolService(wrapper.Doc, setup.DoorType, setup.DetailName);
            }
            // The tag service follows only the host element type, whichever symbol service was
            // chosen above.
            tagSymbolService = new HostTagSymbolService(wrapper.Doc, setup.HostTelementType);
        }

        public override FamilySymbol Symbol
        {
            get
            {
                double? width = setup.B;
                double? height = setup.H;
                string typeName = string.Empty;
                if (height.HasValue)
                {
                    // For example B 900 and H 2100 give "900 X 2100", which becomes "900 X
                    // 2100_ZENTANOR" unless CurTypeName overrides it.
                    typeName = width.Value + " X " + height.Value;
                }
                else
                {
                    // With no height the name is the width alone, so B 900 gives "900_ZENTANOR".
                    typeName = width.Value.ToString();
                }
                // A non-empty CurTypeName replaces the generated name entirely and gets no suffix.
                if (setup.CurTypeName.Length > 0)
                {
                    typeName = setup.CurTypeName;
                }
                else
                {
                    typeName += "_ZENTANOR";
                }
                return symbolService.GetFamilySymbol(typeName);
            }
        }

        public override FamilySymbol TagSymbol
        {
            get { return tagSymbolService.GetFamilySymbol(); }
        }

        public override Level CurLevel
        {
            get { return Wrapper.Doc.ActiveView.GenLevel; }
        }

        public override Result Execute()
        {
            try
            {
                ExternalDataWrapper data = Wrapper;
                HostCreateTypes createType = setup.CreateType;
                // Runs in its own transaction before any placement, so tag types are in place for
                // ApplyTag later; its failures are swallowed.
                PreLoadTagSymbol();
                switch (createType)
                {
                    case HostCreateTypes.FreeLayer:
                        FamilyInstance[] freeInstances;
                        Result freeResult = FreeLayerInstance(out freeInstances);
                        if (freeResult == Result.Cancelled)
                        {
                            return Result.Cancelled;
                        }
                        return freeResult;

                    case HostCreateTypes.SplitWall:
                        // Returns Cancelled with nothing changed if the pick gives no reference,
                        // the element is not a wall, or the wall has no location line.
                        Reference reference = UIApplicationExtend.PickReference(data.UIApp, "请选择请以放置实体：<取消>", SelectionFilters.Wall, ObjectType.Element);
                        if (reference == null)
                        {
                            return Result.Cancelled;
                        }
                        Wall wall = data.Doc.GetElement(reference) as Wall;
                        if (wall == null)
                        {
                            return Result.Cancelled;
                        }
                        Line line = LocationExtend.GetLine(wall.Location);
                        if (line == null)
                        {
                            return Result.Cancelled;
                        }
                        int splitCount = setup.SplitCount;
                        FamilyInstance[] instances = null;
                        TransManager.BeginTransaction();
                        try
                        {
                            // Evaluated once; this is the type that receives the configured symbol
                            // parameters below.
                            FamilySymbol symbol = Symbol;
                            XYZ[] points = null;
                            instances = Create(wall, line, splitCount, out points);
                            if (instances != null && instances.Length > 0)
                            {
                                XYZ orientation = wall.Orientation;
                                foreach (FamilyInstance instance in instances)
                                {
                                    // An instance is flipped where its facing differs from the
                                    // wall's orientation, so all of them face the same side as the
                                    // wall.
                                    if (!XYZExtend.IsEqual(instance.FacingOrientation, orientation))
                                    {
                                        instance.flipFacing();
                                    }
                                }
                                FamilyInstanceCreate.ConfigSymbolParams(symbol, Config.Parameters);
                                FamilyInstanceCreate.ConfigInstanceParams(instances, Config.Parameters);
                            }
                            TransManager.CommitTransaction();
                        }
                        catch
                        {
                            // Any failure rolls back the whole placement and rethrows. The outer
                            // handlers then return Cancelled, showing a message for any exception
                            // other than the two Revit types.
                            TransManager.RollBackTransaction();
                            throw;
                        }
                        if (instances != null && instances.Length > 0)
                        {
                            // Labels and tags are applied after commit, each instance once.
                            foreach (FamilyInstance instance in instances)
                            {
                                ApplyInstanceLable(new FamilyInstance[] { instance }, Config.Lable, true);
                                ApplyTag(new FamilyInstance[] { instance }, true);
                            }
                        }
                        break;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // Pressing Esc during a pick raises this, so the command ends as Cancelled rather
                // than as an error.
                return Result.Cancelled;
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException)
            {
                return Result.Cancelled;
            }
            catch (Exception ex)
            {
                // Unexpected errors are shown to the user but still reported as Cancelled.
                MessageShow.Show(ex);
                return Result.Cancelled;
            }
            // Reached when a switch case breaks instead of returning, as SplitWall does after
            // tagging.
            return Result.Succeeded;
        }

        /// <summary>
        /// Ensures the document has at least one door tag type and one window tag type, asking
        /// HostTagSymbolService for one when a category has none. The returned symbol is discarded,
        /// so the call matters only for what it does inside this transaction.
        /// </summary>
        public void PreLoadTagSymbol()
        {
            try
            {
                TransManager.BeginTransaction();
                Document doc = wrapper.Doc;

                ElementCategoryFilter filter = new ElementCategoryFilter(BuiltInCategory.OST_DoorTags);
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                List<FamilySymbol> symbols = IEnumerableExtend.ToList<FamilySymbol>(collector.OfClass(typeof(FamilySymbol)).WherePasses(filter));
                HostTagSymbolService tagService = new HostTagSymbolService(doc, TelementTypes.Door);
                if (symbols == null || symbols.Count <= 0)
                {
                    tagService.GetFamilySymbol();
                }

                filter = new ElementCategoryFilter(BuiltInCategory.OST_WindowTags);
                collector = new FilteredElementCollector(doc);
                symbols = IEnumerableExtend.ToList<FamilySymbol>(collector.OfClass(typeof(FamilySymbol)).WherePasses(filter));
                tagService = new HostTagSymbolService(doc, TelementTypes.Window);
                if (symbols == null || symbols.Count <= 0)
                {
                    tagService.GetFamilySymbol();
                }

                TransManager.CommitTransaction();
            }
            catch
            {
                // An error rolls back both tag checks and is swallowed, so Execute carries on
                // without them.
                TransManager.RollBackTransaction();
            }
        }
    }
}
