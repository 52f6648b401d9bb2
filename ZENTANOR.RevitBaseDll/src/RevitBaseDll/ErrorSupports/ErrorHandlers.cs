/*
 * Hooks the current AppDomain's unhandled-exception event so that an uncaught exception opens a
 * TErrorSupport dialog. Start subscribes only once, Stop unsubscribes, and unloading the domain
 * clears the stored domain so a later Start can subscribe again.
 */
using System;

namespace ZENTANOR.RevitBaseDll.ErrorSupports
{
    public class ErrorHandlers
    {
        static AppDomain appDoamin;

        /// <summary>
        /// 启动抛出异常机制
        /// </summary>
        public static void Start()
        {
            if (appDoamin == null)
            {
                appDoamin = AppDomain.CurrentDomain;
                appDoamin.UnhandledException += new UnhandledExceptionEventHandler(appDoamin_UnhandledException);
                appDoamin.DomainUnload += new EventHandler(appDoamin_DomainUnload);
            }
        }

        /// <summary>
        /// 停止抛出异常机制
        /// </summary>
        public static void Stop()
        {
            if (appDoamin != null)
            {
                // A new delegate for the same static method compares equal to the one that was
                // added, so this removes the earlier subscription.
                appDoamin.UnhandledException -= new UnhandledExceptionEventHandler(appDoamin_UnhandledException);
                appDoamin.DomainUnload -= new EventHandler(appDoamin_DomainUnload);
                appDoamin = null;
            }
        }

        static void appDoamin_DomainUnload(object sender, EventArgs e)
        {
            appDoamin = null;
        }

        static void appDoamin_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (!TErrorSupport.IsShowed)
            {
                // ExceptionObject need not be an Exception; when it is not, the cast passes null.
                TErrorSupport error = new TErrorSupport(string.Empty, e.ExceptionObject as Exception);
                error.ShowDialog();
            }
        }
    }
}
