/*
 * Acts as the Revit external application entry point. OnStartup hooks Revit's Idling event and
 * publishes this instance as Default. On each idle pass it makes sure an ExternalDataWrapper
 * exists for the UIApplication, runs a throttled license check, repositions the tool view and
 * re-raises Idling to its own subscribers. OnShutdown removes the handler and releases scheduler
 * and global data.
 */
using System;
using Autodesk.Revit.UI.Events;
using ZENTANOR.DotNetDll.Security2;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using Autodesk.Revit.UI;
using RevitUI = Autodesk.Revit.UI;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class ExternalApplication : RegisteService, RevitUI.IExternalApplication
    {
        private static ExternalApplication __Default = null;
        public static ExternalApplication Default
        {
            get
            {
                return ExternalApplication.__Default;
            }
            private set
            {
                ExternalApplication.__Default = value;
            }
        }

        public virtual RevitUI.Result OnStartup(RevitUI.UIControlledApplication application)
        {
            application.Idling += new EventHandler<RevitUI.Events.IdlingEventArgs>(application_Idling);
            ExternalApplication.Default = this;
            return RevitUI.Result.Succeeded;
        }

        /// <summary>
        /// Null until the first idle pass, which only records the time and does not check anything.
        /// </summary>
        private DateTime? lastCheckTime = null;
        private void application_Idling(object sender, IdlingEventArgs e)
        {
            if (ExternalDataWrapper.Current == null)
            {
                // A wrapper is built only when Current is null, using the UIApplication that Revit
                // passes as the sender.
                new ExternalDataWrapper((RevitUI.UIApplication)sender);
            }
            this.CheckLincese();
            ViewToolControler.ChangeToolViewPostion();
            if (this.Idling != null)
            {
                Idling(sender, e);
            }
        }

        /// <summary>
        /// 事务容器闲置的时候处理该时间
        /// </summary>
        public event EventHandler<IdlingEventArgs> Idling;

        public virtual RevitUI.Result OnShutdown(RevitUI.UIControlledApplication application)
        {
            // A new delegate for the same instance and method compares equal, so it removes the
            // handler added in OnStartup.
            application.Idling -= new EventHandler<RevitUI.Events.IdlingEventArgs>(application_Idling);
            SchedulerManager.UnConfigration();
            GlobalStaticData.Dispose();
            return RevitUI.Result.Succeeded;
        }

        private void CheckLincese()
        {
            try
            {
                if (lastCheckTime == null)
                {
                    lastCheckTime = DateTime.Now;
                }
                // The cast drops fractions, so 6.9 minutes gives 6 and does not trigger. The check
                // runs after at least 7 elapsed minutes, and Math.Abs also lets a clock that moved
                // backward trigger it.
                if ((int)Math.Abs((DateTime.Now - lastCheckTime.Value).TotalMinutes) > 6)
                {
                    lastCheckTime = DateTime.Now;
                    var current = DateTime.Now;
                    // Both loops return on their first pass, so they act as single checks.
                    // Validation happens only on Monday, Wednesday or Friday.
                    while (current.DayOfWeek == DayOfWeek.Monday || current.DayOfWeek == DayOfWeek.Wednesday || current.DayOfWeek == DayOfWeek.Friday)
                    {
                        MultiFeature[] features = RegistedMultiFeature.Default.Registeds;
                        foreach (MultiFeature feature in features)
                        {
                            if (SchedulerManager.ContainsErrorControler(feature))
                            {
                                ErrorControler errorControler = SchedulerManager.GetErrorControler(feature);
                                // The first feature whose error controller fails validation shows
                                // the message and ends the check, so at most one dialog appears
                                // per check.
                                while (errorControler.Validate() != TResults.Success)
                                {
                                    var str = SchedulerConfigration.ErrorMessageShow;
                                    TaskDialog.Show("示例公司", str);
                                    return;
                                }
                            }
                        }
                        return;
                    }
                }
            }
            catch
            {
            }
        }

        public ExternalApplication()
        {
        }
    }
}
