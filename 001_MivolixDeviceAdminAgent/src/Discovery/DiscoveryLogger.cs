/*
 * Writes discovery progress to a dedicated log4net logger, whose rolling, date-named UTF-8 file
 * appender is attached in code the first time GetInstance is called. Callers pass one of the
 * message constants to Info, or a format constant with its arguments to the InfoFormat overload
 * with the matching number of arguments. Every instance method forwards to the same static ILog,
 * so the class keeps no state besides the singleton.
 */
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using System;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    /// <summary>
    /// DiscoveryLogger
    /// </summary>
    public sealed class DiscoveryLogger
    {
        #region ** Variables **

        /// <summary>DiscoveryLogger Name</summary>
        private const string DISCOVERYLOG_NAME = "DiscoveryLogger";

        /// <summary>DiscoveryLogger FilePath</summary>
        private const string DISCOVERYLOG_FILEPATH = @"DiscoveryLogs/EDAAgent.DiscoveryLog";

        /// <summary>DiscoveryLogger DatePattern</summary>
        private const string DISCOVERYLOG_DATEPATTERN = ".yyyyMMdd.lo\\g";

        /// <summary>DiscoveryLogger PatternLayout</summary>
        private const string DISCOVERYLOG_PATTERNLAYOUT = "%d [%4t] %-5p - %m%n";

        /// <summary>Logger</summary>
        private static readonly ILog logger = LogManager.GetLogger(DISCOVERYLOG_NAME);

        /// <summary>ロック用オブジェクト</summary>
        private static readonly object m_Lock = new object();

        #endregion

        /// <summary>
        /// ディスカバリの開始
        /// </summary>
        public const string LOGMSG_DISCOVERY_START = "Start device discovery.";

        /// <summary>
        /// ディスカバリが途中でキャンセルされた
        /// </summary>
        public const string LOGMSG_DISCOVERY_CANCELED = "Canceled device discovery.";

        /// <summary>
        /// デバイスが見つからない
        /// </summary>
        public const string LOGMSG_DISCOVERY_NOTFOUND = "Device is not found in device discovery.";

        /// <summary>
        /// ディスカバリの正常終了
        /// </summary>
        public const string LOGMSG_DISCOVERY_END = "End device discovery.";

        /// <summary>
        /// PCのサスペンド状態なのでスキップ
        /// </summary>
        public const string LOGMSG_DISCOVERY_SKIP = "Skip device discovery. ({0})";

        /// <summary>
        /// PCのサスペンド状態なのでスキップ
        /// </summary>
        public const string LOGMSG_DISCOVERY_SKIP_SUSPENDED = "PC is in suspend. (Suspend Time: {0}, Resume Time: {1})";

        /// <summary>
        /// デバイスを新規追加
        /// </summary>
        public const string LOGMSG_DISCOVERY_NW_ADD = "Add a new device. (MAC: {0}, IP: {1})";

        /// <summary>
        /// 削除されたデバイスを再度追加
        /// </summary>
        public const string LOGMSG_DISCOVERY_NW_READD = "Re-add device. (MAC: {0}, IP: {1})";

        /// <summary>
        /// デバイスを置換え
        /// </summary>
        public const string LOGMSG_DISCOVERY_NW_REPLACE = "Replace device. (MAC: {0}, IP: {1})";

        /// <summary>
        /// デバイスを更新
        /// </summary>
        public const string LOGMSG_DISCOVERY_NW_UPDATE = "Update device. (MAC: {0}, Before IP: {1}, After IP: {2})";

        /// <summary>
        /// デバイスを新規追加
        /// </summary>
        public const string LOGMSG_DISCOVERY_USB_ADD = "Add a new device. (MAC: {0}, IP: {1}, SN: {2})";

        /// <summary>
        /// 削除されたデバイスを再度追加
        /// </summary>
        public const string LOGMSG_DISCOVERY_USB_READD = "Re-add device. (MAC: {0}, IP: {1}, SN: {2})";

        /// <summary>
        /// デバイスを置換え
        /// </summary>
        public const string LOGMSG_DISCOVERY_USB_REPLACE = "Replace device. (MAC: {0}, IP: {1}, SN: {2})";

        /// <summary>
        /// デバイスを更新
        /// </summary>
        public const string LOGMSG_DISCOVERY_USB_UPDATE = "Update device. (MAC: {0}, Before IP: {1}, After IP: {2}, SN: {3})";

        private static DiscoveryLogger m_Instance;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DiscoveryLogger()
        {
            RollingFileAppender fileAppender = new RollingFileAppender();
            fileAppender.Encoding = Encoding.UTF8;
            fileAppender.File = DISCOVERYLOG_FILEPATH;
            // The backslash escapes g, which .NET date formatting would otherwise read as the era
            // specifier. Each date-rolled file therefore gets a year-month-day suffix ending in a
            // literal .log.
            fileAppender.DatePattern = DISCOVERYLOG_DATEPATTERN;
            fileAppender.AppendToFile = true;
            fileAppender.RollingStyle = RollingFileAppender.RollingMode.Date;
            // With StaticLogFileName false, the file being written already carries the date
            // suffix, instead of using a fixed name that is renamed when the date rolls.
            fileAppender.StaticLogFileName = false;
            // Each line holds the timestamp, the thread name right-aligned to at least four
            // characters, and the level left-aligned in five, followed by the message and a
            // newline.
            fileAppender.Layout = new PatternLayout(DISCOVERYLOG_PATTERNLAYOUT);
            // log4net applies the properties set above only when ActivateOptions runs, so this
            // call must follow them.
            fileAppender.ActivateOptions();

            // The cast to the hierarchy Logger exposes AddAppender, which the ILog interface does
            // not offer.
            Logger log = (Logger)logger.Logger;
            log.AddAppender(fileAppender);
            // Marking the repository configured matters when no configuration file was loaded,
            // because log4net treats an unconfigured hierarchy as disabled and drops events.
            log.Hierarchy.Configured = true;
        }

        public static DiscoveryLogger GetInstance()
        {
            // Every call takes the lock, so the constructor runs once and the appender is attached
            // once; a second instance would add a second appender and write each line twice.
            lock (m_Lock)
            {
                if (m_Instance == null)
                {
                    m_Instance = new DiscoveryLogger();
                }
                return m_Instance;
            }
        }

        public void Info(string msg)
        {
            logger.Info(msg);
        }

        /// <summary>
        /// The overloads take one to four arguments to match the format constants. SKIP uses one;
        /// SKIP_SUSPENDED and the NW add, re-add and replace messages use two; NW_UPDATE and the
        /// USB add, re-add and replace messages use three; USB_UPDATE uses four.
        /// </summary>
        public void InfoFormat(string msg, Object obj0)
        {
            logger.InfoFormat(msg, obj0);
        }

        public void InfoFormat(string msg, Object obj0, object obj1)
        {
            logger.InfoFormat(msg, obj0, obj1);
        }

        public void InfoFormat(string msg, Object obj0, object obj1, object obj2)
        {
            logger.InfoFormat(msg, obj0, obj1, obj2);
        }

        public void InfoFormat(string msg, Object obj0, object obj1, object obj2, object obj3)
        {
            logger.InfoFormat(msg, obj0, obj1, obj2, obj3);
        }

    }
}
