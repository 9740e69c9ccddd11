/*
 * Writes log text to two log4net loggers and mirrors debug text into an open DebugWindow. The
 * static constructor runs Init and starts a one-minute timer that clears the window. Warning
 * writes to the warning logger and then passes through Debug, which stamps the time and writes to
 * the debug logger and the window. Exception details go to the window only.
 */
using log4net.Config;
using ValneRia.SmartMCT.Client.View;
using System;
using System.IO;
using System.Windows.Threading;

namespace ValneRia.SmartMCT.Client.Common
{
    public static class LogFacade
    {
        public static object OBJ = new object();
        private static int InvokeSeq = 0;//消除多次连续调用
        private static log4net.ILog debugLog = null;
        private static log4net.ILog warningLog = null;
        private static DebugWindow DebugWindow=null;

        /// <summary>
        /// A DispatcherTimer runs on the dispatcher of the thread that first touches LogFacade, so
        /// that thread must pump messages for the clearing to happen.
        /// </summary>
        private static DispatcherTimer clearHisUILogTimer = new DispatcherTimer()
        {
            IsEnabled = true,
            Interval = TimeSpan.FromMinutes(1)
        };

        /// <summary>
        /// 静态构造函数来初始化用户界面定时器
        /// </summary>
        static LogFacade()
        {
            Init();
            clearHisUILogTimer.Tick += ClearHisUILogTimer_Tick;
            clearHisUILogTimer.Start();
        }

        /// <summary>
        /// 计时器运行时删除日志
        /// </summary>
        private static void ClearHisUILogTimer_Tick(object sender, EventArgs e)
        {
            //null过滤  
            if (DebugWindow == null)
                return;
            // Invoke waits for the window's thread, so each tick blocks until the text is cleared.
            DebugWindow?.Dispatcher.Invoke(new Action(() =>
            {
                DebugWindow.rtbDebug.Document.Blocks.Clear();
            }), DispatcherPriority.Normal, null);
        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        private static void Init()
        {
            // The two logger names read below must match those defined in log4net.config in the
            // executable's startup folder.
            XmlConfigurator.Configure(new FileInfo(System.Windows.Forms.Application.StartupPath + "\\log4net.config"));
            debugLog = log4net.LogManager.GetLogger("debugLog");
            warningLog = log4net.LogManager.GetLogger("warningLog");
        }
        /// <summary>
        /// 打开的调试窗口；关闭时置为 null。
        /// </summary>
        public static void SetDebugWindow(DebugWindow debugWindow)
        {
            DebugWindow = debugWindow;
        }

        /// <summary>
        /// 记录调试失败
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public static void Debug(string message, Exception ex)
        {
            // The message goes to the log file and the window. The exception goes only to the
            // window, through Debug(Exception).
            Debug(message, true);
            Debug(ex);
        }

        /// <summary>
        /// 记录报警信息
        /// </summary>
        /// <param name="message"></param>
        public static void Warning(string message)
        {
            message = " ***********************************Warning:" + message;
            warningLog?.Warn(message);
            Debug(message, true);
        }

        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="message"></param>
        public static void Debug(string message, bool isInput = true)
        {
            // Passing false skips the message entirely, file and window alike.
            if (!isInput)
            {
                return;
            }
            // The stamp holds only minutes, seconds and milliseconds, for example "07:42 123 :
            // text".
            message = DateTime.Now.ToString("mm:ss fff") + " : " + message;
            debugLog?.Debug(message);
            AppendToDebugWindow(message);
        }
        /// <summary>
        /// 追加Debug窗口
        /// </summary>
        /// <param name="message"></param>
        private static void AppendToDebugWindow(string message)
        {
            // Read once into a local, so a concurrent SetDebugWindow(null) cannot clear it between
            // the check and the use.
            var debugWindow = DebugWindow;
            if (debugWindow == null || message == null)
            {
                return;
            }
            // Log calls come from any thread; the text goes in on the window's own thread.
            debugWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                debugWindow.rtbDebug.AppendText(message + Environment.NewLine);
                // The checkbox is read on the window's thread when each message is appended, so
                // ticking it also stops scrolling for messages already queued.
                if (debugWindow.cbStopScroll.IsChecked != true)
                {
                    debugWindow.rtbDebug.ScrollToEnd();
                }
            }));
        }

        /// <summary>
        /// 记录异常
        /// </summary>
        /// <param name="ex"></param>
        public static void Debug(Exception ex)
        {
            AppendToDebugWindow(ex?.Message);
            AppendToDebugWindow(ex?.StackTrace);
        }


    }
}
