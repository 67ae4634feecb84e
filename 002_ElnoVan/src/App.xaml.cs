/*
 * Runs the WPF application's startup, single-instance guard, shutdown and crash handling.
 * OnStartup first shows a splash window on its own STA thread and blocks until it exists, then
 * enables TLS and calls base.OnStartup, which raises Startup. Application_Startup takes a global
 * named mutex so only one copy runs per machine, and warns when another user's copy holds it. It
 * then hooks three unhandled-exception events that log, show a message, delete the EDAComClient
 * instance and exit with code -1. Application_Exit releases the mutex and, when
 * Application_Restart set the flag, launches the executable again.
 */
using ElnoVan.Common;
using ElnoVan.ViewModel;

using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace ElnoVan
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    /// 
    public partial class App : Application
    {
        //Splash の変数
        public static View.ISplashScreen splashScreen;

        /// <summary>
        /// Starts unsignaled; ShowSplash sets it once the splash window is shown, so OnStartup can
        /// block until then.
        /// </summary>
        private System.Threading.ManualResetEvent ResetSplashCreated;

        //System.Threading.Mutex
        private static System.Threading.Mutex m_Mutex = null;

        //Restart Flag
        private static bool m_Restarting = false;

        //Log
        private static readonly log4net.ILog logger
         = log4net.LogManager.GetLogger(MethodInfo
                                            .GetCurrentMethod()
                                            .DeclaringType
                                        );

        /// <summary>
        /// Set true by ShowSplash on the splash thread and false by CloseSplash.
        /// </summary>
        public static bool SplashShowing = false;


        /// <summary>
        /// Shows the splash window, then continues; base.OnStartup raises Startup, so
        /// Application_Startup runs only after the splash is visible and TLS is enabled.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            // Runs first, ahead of any window being created in this method.
            Xceed.Wpf.DataGrid.Samples.XceedDeploymentLicense.SetLicense();

            // Must exist before the splash thread starts, because ShowSplash calls Set on it.
            this.ResetSplashCreated = new System.Threading.ManualResetEvent(false);

            //Thread for Splash
            SplashThread = new System.Threading.Thread(
                new System.Threading.ThreadStart(ShowSplash));
            // WPF windows need a single-threaded apartment thread, so the splash cannot run on a
            // default MTA thread.
            SplashThread.SetApartmentState(System.Threading.ApartmentState.STA);
            // A background thread does not keep the process alive, so the splash thread's running
            // dispatcher never blocks application exit.
            SplashThread.IsBackground = true;
            SplashThread.Name = "Splash Screen";
            SplashThread.Start();
            // Blocks the main thread until ShowSplash has assigned splashScreen and shown the
            // window, so splashScreen is set before any later code can call CloseSplash.
            this.ResetSplashCreated.WaitOne();
            // TLS1.2対応　アプリケーション起動時に有効化
            Mivolix.Core.TLSHelper.EnableLatestTLS();

            base.OnStartup(e);
        }

        private System.Threading.Thread SplashThread;

        /// <summary>
        /// Runs on SplashThread: creates and shows the window, publishes it through the static
        /// field, signals OnStartup, then enters a dispatcher loop.
        /// </summary>
        private void ShowSplash()
        {
            View.SplashScreen newSplash = new View.SplashScreen();
            splashScreen = newSplash;
            newSplash.Show();
            SplashShowing = true;
            this.ResetSplashCreated.Set();
            // Runs this thread's message loop and does not return until that dispatcher shuts
            // down; without it the splash window would get no messages.
            System.Windows.Threading.Dispatcher.Run();
        }

        /// <summary>
        /// Relies on ShowSplash having assigned splashScreen; called after OnStartup's wait, it is
        /// non-null.
        /// </summary>
        public static void CloseSplash()
        {
            splashScreen.CloseScreen();

            SplashShowing = false;
        }

        /// <summary>
        /// Creates the single-instance mutex before the exception handlers are hooked, so a
        /// duplicate instance shuts down without hooking them.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Mutex 作成
            string strMutexName;
            // The "Global\" prefix makes the mutex visible across all sessions on the machine; for
            // an executable at C:\Apps\Foo.exe the name is "Global\Foo.exe".
            strMutexName = string.Format( @"Global\{0}" , Path.GetFileName(System.Windows.Forms.Application.ExecutablePath));
            // Created without initial ownership; WaitOne below is what claims it.
            m_Mutex = new System.Threading.Mutex(false, strMutexName);

            // 既存のインスタンスがあるときは、メッセージ表示で終了
            if (m_Mutex.WaitOne(0, false) == false)
            {
                // Reached only when another holder exists; this finds that process only to name
                // its owner in the message.
                var previousProcess = GetPreviousProcess();
                if(previousProcess != null)
                {
                    var currentUserName = System.Environment.UserName;
                    // Looks up the owner through WMI; GetOwner throws when no process with that id
                    // remains.
                    var anotherUserName = GetOwner((uint)previousProcess.Id);

                    // The message appears only when a different user's session runs the other
                    // copy; with the same user, this instance shuts down without a message.
                    if (currentUserName != null && anotherUserName != null &&
                        currentUserName != anotherUserName)
                    {
                        MessageBox.Show(string.Format(ElnoVan.Properties.Resources.Index2882, anotherUserName),
                        ElnoVan.ViewModel.BindDataManager.Instance.ApplicationTitle,
                        MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK,
                        MessageBoxOptions.DefaultDesktopOnly);
                    }
                }

                // Setting m_Mutex to null makes Application_Exit skip ReleaseMutex, which is only
                // valid for the instance that acquired it.
                m_Mutex.Close();
                m_Mutex = null;

                this.Shutdown();
                return;
            }

            // Add the event handler for handling UI thread exceptions to the event.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(this.CurrentDomain_UnhandledException);
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            this.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(Application_DispatcherUnhandledException);
        }


        /// <summary>
        /// Returns the first other process with the same name and the same executable path,
        /// compared case-insensitively. When none matches, returns a same-named process whose
        /// module could not be read, such as one owned by another user, or null when none exists.
        /// </summary>
        public static Process GetPreviousProcess()
        {
            // Matches by process name first, then confirms by full executable path, so a
            // same-named program elsewhere is not returned.
            Process currentProcess = Process.GetCurrentProcess();
            var allProcesses = Process.GetProcessesByName(currentProcess.ProcessName);
            Process inaccessibleProcess = null;

            foreach(var process in allProcesses)
            {
                if(process.Id != currentProcess.Id)
                {
                    try
                    {
                        // Reading MainModule can throw Win32Exception, for example for a process
                        // of another user, which the catch below records.
                        if(string.Compare(process.MainModule.FileName, currentProcess.MainModule.FileName, true) == 0)
                        {
                            return process;
                        }
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                        // Only the first unreadable process is kept, and it is returned only if no
                        // readable path matches.
                        if (inaccessibleProcess == null)
                        {
                            inaccessibleProcess = process;
                        }
                    }
                }
            }
            return inaccessibleProcess;
        }


        /// <summary>
        /// Queries every Win32_Process instance through WMI and returns the "User" value from that
        /// process's GetOwner method.
        /// </summary>
        static string GetOwner(uint processId)
        {
            using (var searcher = new System.Management.ManagementClass("Win32_Process"))
            using (var instances = searcher.GetInstances())
                return instances.Cast<System.Management.ManagementObject>()
                                .First(m => (m["ProcessId"] as uint?) == processId)
                                .InvokeMethod("GetOwner", null, null)["User"] as string;
        }

        /// <summary>
        /// When a firmware update schedule is still running at session end, lets the user keep the
        /// session open; answering No sets Cancel and stops the shutdown.
        /// </summary>
        private void App_SessionEnding(object sender, SessionEndingCancelEventArgs e)
        {
            // まだ終了していないFWUpScheduleがある場合は処理
            if (CreateFWUpScheduleViewModel.IsExistRunningFWUpdateSchedule())
            {
                if (MessageBox.Show(ElnoVan.Properties.Resources.Index2271, ElnoVan.ViewModel.BindDataManager.Instance.ApplicationTitle, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    // システム終了しないように
                    e.Cancel = true;
                }
                else
                {
                    // バックグラウンドで監視中のスレッドがあるとシャットダウンできないので
                    Application.Current.Shutdown();
                }
            }
        }

        /// <summary>
        /// m_Mutex is non-null only when this instance acquired it in Application_Startup, so the
        /// release and the end-of-run log happen only for the running owner.
        /// </summary>
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            if (m_Mutex != null)
            {
                // Mutex 解除
                m_Mutex.ReleaseMutex();
                m_Mutex.Close();
                logger.InfoFormat("{0} End [UserName:{1}]", ElnoVan.ViewModel.BindDataManager.Instance.ApplicationTitle, Environment.UserName);
            }

            // The new process starts after the mutex is released and closed above, so its own
            // WaitOne can succeed.
            if (m_Restarting)
            {
                
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
            }

        }

        /// <summary>
        /// Sets the flag before Shutdown so Application_Exit sees it and starts the executable
        /// again.
        /// </summary>
        public static void Application_Restart()
        {
            m_Restarting = true;

            Application.Current.Shutdown();
        }

        /// <summary>
        /// Handles UI-thread exceptions: logs the exception and one inner level, shows the type and
        /// message, deletes the EDAComClient instance and ends the process with code -1.
        /// </summary>
        public void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            Exception ex = e.Exception;

            string strError = string.Format("{0} {1}", ex.GetType(), ex.Message);
            string lstrTargetName = "";
            if (ex.TargetSite != null)
            {
                lstrTargetName = ex.TargetSite.Name;
            }

            string strStackTrace = ex.StackTrace;

            string strInnerError = "";
            string strInnerTrace = "";
            string lstrInnerTargetName = "";
            if (ex.InnerException != null)
            {
                strInnerError = ex.InnerException.Message;
                if (ex.InnerException.TargetSite != null)
                {
                    lstrInnerTargetName = ex.InnerException.TargetSite.Name;
                }
                strInnerTrace = ex.InnerException.StackTrace;
            }

            logger.ErrorFormat("[Exception] [Main Unhandled Exception] {0}\nTarget Name: {1}\nStackTrace: {2}", strError, lstrTargetName, strStackTrace);
            if (e.Exception.InnerException != null)
            {
                logger.ErrorFormat("+--- [Inner Exception] {0}\nTarget Name: {1}\nStackTrace: {2}",
                         strInnerError, lstrInnerTargetName, strInnerTrace);
            }
            MessageBox.Show(  strError, "Exception Occurred"
                            , MessageBoxButton.OK, MessageBoxImage.Error);

            ElnoVan.Common.EDAComClient.DeleteInstance();
            // Ends the process at once, so e.Handled is never needed and the failed UI thread does
            // not continue.
            Environment.Exit(-1);
        }

        /// <summary>
        /// Handles exceptions from any thread; unlike the dispatcher handler it shows only the
        /// message, and it prefixes the inner message with a newline and wraps the inner target
        /// name in "In [...]".
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;

            string strError = ex.Message;
            string lstrTargetName = "";
            if (ex.TargetSite != null)
            {
                lstrTargetName = ex.TargetSite.Name;
            }

            string strStackTrace = ex.StackTrace;


            string strInnerError = "";
            string strInnerTrace = "";
            string lstrInnerTargetName = "";
            if (ex.InnerException != null)
            {
                strInnerError = strInnerError + "\n" + ex.InnerException.Message;

                if (ex.InnerException.TargetSite != null)
                {
                    lstrInnerTargetName = "In [" + ex.InnerException.TargetSite.Name + "]";
                }
                strInnerTrace = ex.InnerException.StackTrace;
            }

            logger.ErrorFormat("[Exception] [Unhandled Exception] {0}\nTarget Name: {1}\nStackTrace: {2}", strError, lstrTargetName, strStackTrace);
            if (ex.InnerException != null)
            {
                logger.ErrorFormat("+--- [Inner Exception] {0}\nTarget Name: {1}\nStackTrace: {2}",
                        strInnerError, lstrInnerTargetName, strInnerTrace);
            }
            // DefaultDesktopOnly shows the box on the active desktop without an owner window,
            // since the failing thread may not be the UI thread.
            MessageBox.Show(strError, "Exception Occurred"
                        , MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK,
                            MessageBoxOptions.DefaultDesktopOnly);

            ElnoVan.Common.EDAComClient.DeleteInstance();
            Environment.Exit(-1);
        }

        /// <summary>
        /// Handles task exceptions that were never observed, then shows a message and exits like
        /// the other handlers.
        /// </summary>
        private void TaskScheduler_UnobservedTaskException(
                        object sender, UnobservedTaskExceptionEventArgs e)
        {

            Exception exception = e.Exception;

            bool blnHasInnerExceoption = false;
            string lstrTaskName = "";
            string lstrTargetName = "";
            string strError = exception.Message;
            string strStackTrace = exception.StackTrace;
            
            if (exception.TargetSite != null)
            {
                lstrTargetName = exception.TargetSite.Name;
            }

            string strInnerError = "";
            string lstrInnerTargetName = "";
            string strInnerTrace = "";

            if (exception.InnerException != null)
            {
                if (exception.InnerException.TargetSite != null)
                {
                    lstrInnerTargetName = exception.InnerException.TargetSite.Name;
                }

                strInnerError = exception.InnerException.Message;
                strInnerTrace = exception.InnerException.StackTrace;

                Exception innerException2 = exception.InnerException;
                // With two nested levels, the first inner exception becomes the main entry and the
                // second the inner one; for an exception wrapping A, which wraps B, the box shows
                // A's message and the log also records B.
                if (innerException2.InnerException != null) //InnerException が二重であれば、２つめにある例外を表示する
                {
                    blnHasInnerExceoption = true;

                    strError = strInnerError;
                    lstrTargetName = lstrInnerTargetName;
                    strStackTrace = strInnerTrace;

                    if (innerException2.InnerException.TargetSite != null)
                    {
                        lstrInnerTargetName = innerException2.InnerException.TargetSite.Name;
                    }
                    else
                    {
                        lstrInnerTargetName = "";
                    }


                    strInnerError = innerException2.InnerException.Message;
                    strInnerTrace = innerException2.InnerException.StackTrace;
                }
            }
            
            lstrTaskName = string.Format("\\nException occurred in Background Task: {0}", lstrTargetName);
            string strInnerExceptionCount = blnHasInnerExceoption ? "[InnerException]" : "";

            logger.ErrorFormat("[Exception] [Unobserved Task Exception] {0} {1}\nError Message: {2}\nStakTrace: {3}",
                  blnHasInnerExceoption, lstrTaskName, strError, strStackTrace);

            if (exception.InnerException != null)
            {
                // The "2" suffix marks the log line as the second nested exception when that
                // promotion happened.
                strInnerExceptionCount = blnHasInnerExceoption ? "2" : "";
                logger.ErrorFormat("+--- [Inner Exception{0}] {1}\nTarget Name: {2}\nStackTrace: {3}",
                            strInnerExceptionCount, strInnerError, lstrInnerTargetName, strInnerTrace);
            }
            MessageBox.Show(strError, "UnobservedTaskException"
                        , MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK,
                            MessageBoxOptions.DefaultDesktopOnly);

            // Deleted before Environment.Exit, since nothing after Exit runs.
            ElnoVan.Common.EDAComClient.DeleteInstance();
            Environment.Exit(-1);
        }
    }
}
