/*
 * Opens the setup window for the chosen stairs style as a modeless form owned by the Revit main
 * window. StairsSetupCache.Default holds the setup window that is currently tracked. A request for
 * the same style brings that window back, and a request for a different style is refused.
 * Otherwise a new form for the style is built and shown. A helper checks whether the floor height
 * between the active level and the next level falls in an accepted range.
 */
#region
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Creation;
using ZENTANOR.Stairies.Service;
#endregion

namespace ZENTANOR.Stairies.Forms
{
    public class StairsCmds
    {
        /// <summary>
        ///     执行
        /// </summary>
        /// <returns></returns>
        public static Result Execute(StairsStyles createType, ExternalCommandData commandData, ref string message,
                                     ElementSet elements)
        {
            // If the plan-view helper reports false, the command is cancelled before any window is
            // touched.
            if (!ViewExtend.GoToPlanView(ExternalDataWrapper.Current.Doc))
                return Result.Cancelled;

            // The Revit main window handle is wrapped as the owner of every form shown below, so
            // the forms stay attached to Revit while Revit keeps accepting input.
            var m_Handle = RevitProcess.GetMainWindowHandle();
            // A non-null cache means a setup window is already tracked; only one stairs style may
            // be in progress at a time.
            if (StairsSetupCache.Default != null)
            {
                //一次只能执行一个命令
                if (StairsSetupCache.Default.StairsStyle != createType)
                {
                    message = "一次只能执行一个命令";
                    return Result.Cancelled;
                }
                else
                {
                    // Only a hidden form is shown again. Activate then brings a visible one to the
                    // front, so a repeated click on the same style reuses the existing window
                    // instead of building a second one.
                    if (!StairsSetupCache.Default.OwnerForm.Visible)
                        StairsSetupCache.Default.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    StairsSetupCache.Default.OwnerForm.Activate();
                    return Result.Succeeded;
                }
            }

            IStairsSetup stairsSetup = null;
            switch (createType)
            {
                // Default shares this branch, so any style value not listed below opens the single
                // straight-run form.
                case StairsStyles.单直跑:
                default:
                    var formSingleStraightStairs = new T1SingleStraightStairs();
                    formSingleStraightStairs.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    return Result.Succeeded;
                // Each of these branches builds its own form, shows it and returns at once; only
                // the last four cases fall through to the shared show below.
                case StairsStyles.双跑联排:
                    var formDoubleStraightStairs = new T2DoubleStraightStairs();
                    formDoubleStraightStairs.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    return Result.Succeeded;
                case StairsStyles.双跑平行:

                    var formDoubleParallelStairs = new T3DoubleParallelStairs();
                    formDoubleParallelStairs.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    return Result.Succeeded;
                case StairsStyles.三跑平行:
                    var formAccumStairs = new T4ThreeParallelStairs();
                    formAccumStairs.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    return Result.Succeeded;
                case StairsStyles.双跑T形合并:
                    var forTeeCombine = new T5DoubleSpliteParallelStairs();
                    forTeeCombine.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    return Result.Succeeded;
                case StairsStyles.双跑T形旋转:
                    var forRotateTOne = new T6DoubleSpliteRolateStairs();
                    forRotateTOne.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    return Result.Succeeded;
                case StairsStyles.双跑一字旋转:
                    var forRotateTWo = new T7DoubleSingleRolateStairs();
                    forRotateTWo.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    return Result.Succeeded;
                case StairsStyles.三跑TT:
                    var forTT = new T8ThreeTreadStairs();
                    forTT.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    return Result.Succeeded;
                case StairsStyles.三跑剪刀:
                    var forScissors = new T9ForfexStairs();
                    forScissors.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    return Result.Succeeded;
                case StairsStyles.三跑跨层:
                    var forCrosslayer = new T10AcrossStairs();
                    forCrosslayer.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    return Result.Succeeded;
                case StairsStyles.三跑圆弧:
                    var forRound = new T11ArcStairs();
                    forRound.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    return Result.Succeeded;
                case StairsStyles.三跑三角:
                    var forTriangle = new T12TriangleStairs();
                    forTriangle.OwnerForm.Show(new Win32WindowImpl(m_Handle));
                    return Result.Succeeded;
                // These four cases only pick the setup object and break, leaving it to the common
                // show call after the switch.
                case StairsStyles.电梯井道:
                    stairsSetup = new ElectricityStairs();
                    break;
                case StairsStyles.自动扶梯:
                    stairsSetup = new AutoRailStairs();
                    break;
                case StairsStyles.超长坡道:
                    stairsSetup = new FloorStairs();
                    break;
                case StairsStyles.超长单坡道:
                    stairsSetup = new SingleFloorStairs();
                    break;
            }

            // The null check covers the path where no break case assigned a setup.
            if (stairsSetup != null)
                stairsSetup.OwnerForm.Show(new Win32WindowImpl(m_Handle));

            return Result.Succeeded;
        }

        /// <summary>
        /// Returns true only when the active view has a level, a level above it exists, and the
        /// converted height difference, rounded to two decimals, lies between 2600 and 6000
        /// inclusive.
        /// </summary>
        private static bool VaildFloorHeight()
        {
            var activeLevel = ExternalDataWrapper.Current.Doc.ActiveView.GenLevel;
            var infos = ExternalDataWrapper.Current.Doc.GetLevelInfos();
            var nextLevel = infos.GetNextLevel(activeLevel);
            // A view without a generating level, or a top level with nothing above it, yields
            // false.
            if (activeLevel != null && nextLevel != null)
            {
                var floorHeight = (nextLevel.Elevation - activeLevel.Elevation).FromAPI();
                // Rounding happens before the range test, so 6000.004 becomes 6000 and passes,
                // while 6000.006 becomes 6000.01 and fails.
                floorHeight = System.Math.Round(floorHeight, 2);
                if (floorHeight >= 2600 && floorHeight <= 6000)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
