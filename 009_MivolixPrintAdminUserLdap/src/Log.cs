/*
 * Wraps a single log4net logger in static helpers that prefix each message with the calling type
 * and method. The shared logger field stays null until getLogger or setLogger creates it, and
 * until then Info, Debug and Error return without logging anything. Both creators name the logger
 * after the Log type itself.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography;
using System.DirectoryServices.Protocols;
using System.Security.Cryptography.X509Certificates;

using log4net;

namespace Mivolix.PrintAdmin.User.Ldap
{
    // Log. Using log4net.
    public static class Log
    {
        static log4net.ILog logger = null;

        /// <summary>
        /// Creates the logger on first use and returns the same instance afterwards.
        /// </summary>
        public static ILog getLogger()
        {
            if (logger == null)
            {
                logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            }
            return logger;
        }

        /// <summary>
        /// Creates the logger only when none exists and reports whether its log4net repository is
        /// configured; once the logger exists, including after getLogger, it returns false without
        /// checking.
        /// </summary>
        public static Boolean setLogger()
        {
            if (logger == null)
            {
                logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                var repo = logger.Logger.Repository;
                return repo.Configured;
            }
            return false;

        }
        public static void Info(string st)
        {
            if (logger != null)
            {
                string methodName = "Unknown";
                // Frame 0 is this method, so frame 1 is its caller, and no file information is
                // gathered. For example, Log.Info("Do Bind") from LdapServer.GetLdapUsers logs
                // "LdapServer:GetLdapUsers - Do Bind".
                var stackTrace = new StackTrace(false);
                var stackFrame = stackTrace.GetFrame(1);
                if (stackFrame != null)
                {
                    var methodBase = stackFrame.GetMethod();
                    if (methodBase != null)
                    {
                        methodName = $"{methodBase.DeclaringType.Name}:{methodBase.Name}";
                    }
                }
                var msg = $"{methodName} - {st}";
                logger.Info(msg);
            }
        }

        public static void Debug(string st)
        {
            if (logger != null)
            {
                string methodName = "Unknown";
                var stackTrace = new StackTrace(false);
                var stackFrame = stackTrace.GetFrame(1);
                if (stackFrame != null)
                {
                    var methodBase = stackFrame.GetMethod();
                    if (methodBase != null)
                    {
                        methodName = $"{methodBase.DeclaringType.Name}:{methodBase.Name}";
                    }
                }
                var msg = $"{methodName} - {st}";
                logger.Info(msg);
            }
        }

        public static void Error(string st, System.Exception ex = null)
        {
            if (logger != null)
            {
                string methodName = "Unknown";
                var stackTrace = new StackTrace(false);
                var stackFrame = stackTrace.GetFrame(1);
                if (stackFrame != null)
                {
                    var methodBase = stackFrame.GetMethod();
                    if (methodBase != null)
                    {
                        methodName = $"{methodBase.DeclaringType.Name}:{methodBase.Name}";
                    }
                }
                var msg = $"{methodName} - {st}";
                // When an exception is given, it is passed to log4net as a separate argument
                // rather than folded into the message text.
                if (ex != null)
                {
                    logger.Error(msg, ex);
                }
                else
                {
                    logger.Error(msg);
                }
            }
        }
    }
}
