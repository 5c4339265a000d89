/*
 * Wraps log4net in two layers. Logs forwards each call unchanged to the ILog it was given. The
 * static MQLogHelper creates one Logs for the logger named MQLog on first use and routes all of
 * its messages there, and its methods that take a service name prefix the message with that name
 * in brackets. ExManager writes every processed exception through MQLogHelper.Error, so whether
 * those entries appear depends on the level configured for the MQLog logger.
 */
using System;
using System.Runtime.CompilerServices;
using log4net;
using log4net.Core;

namespace Core.Logger
{
    /// <summary>
    /// Thin pass-through over a single ILog that adds no level checks, formatting or buffering of
    /// its own; the enabled flags below let callers skip building costly messages.
    /// </summary>
    public class Logs
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so a null ilog makes every method throw
        /// NullReferenceException on first use.
        /// </summary>
        ILog _ILog;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Logs(ILog ilog)
        {
            _ILog = ilog;
        }
        /// <summary>
        /// The message is an object that log4net renders only if the level is enabled; the
        /// exception is passed alongside it rather than merged into the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Debug(object message, Exception exception)
        {
            _ILog.Debug(message, exception);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Debug(object message)
        {
            _ILog.Debug(message);
        }
        /// <summary>
        /// The provider controls culture-sensitive formatting of the arguments, such as decimal
        /// separators; the overloads without one use log4net's own default culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DebugFormat(IFormatProvider provider, string format, params object[] args)
        {
            _ILog.DebugFormat(provider, format, args);
        }
        /// <summary>
        /// The fixed-arity overloads forward to the matching ILog overload, so calls with one to
        /// three arguments allocate no params array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DebugFormat(string format, object arg0, object arg1, object arg2)
        {
            _ILog.DebugFormat(format, arg0, arg1, arg2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DebugFormat(string format, object arg0, object arg1)
        {
            _ILog.DebugFormat(format, arg0, arg1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DebugFormat(string format, object arg0)
        {
            _ILog.DebugFormat(format, arg0);
        }
        /// <summary>
        /// Uses string.Format placeholders, e.g. ("{0} of {1}", 3, 5) logs "3 of 5"; log4net
        /// formats the text only when Debug is enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DebugFormat(string format, params object[] args)
        {
            _ILog.DebugFormat(format, args);
        }
        /// <summary>
        /// Error and the levels after it mirror the Debug group one for one; only the log4net level
        /// differs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Error(object message, Exception exception)
        {
            _ILog.Error(message, exception);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Error(object message)
        {
            _ILog.Error(message);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ErrorFormat(IFormatProvider provider, string format, params object[] args)
        {
            _ILog.ErrorFormat(provider, format, args);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ErrorFormat(string format, object arg0, object arg1, object arg2)
        {
            _ILog.ErrorFormat(format, arg0, arg1, arg2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ErrorFormat(string format, object arg0, object arg1)
        {
            _ILog.ErrorFormat(format, arg0, arg1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ErrorFormat(string format, object arg0)
        {
            _ILog.ErrorFormat(format, arg0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ErrorFormat(string format, params object[] args)
        {
            _ILog.ErrorFormat(format, args);
        }
        /// <summary>
        /// Unlike the other levels, Fatal has no IFormatProvider overload here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Fatal(object message, Exception exception)
        {
            _ILog.Fatal(message, exception);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Fatal(object message)
        {
            _ILog.Fatal(message);
        }
        /// <summary>
        /// Overload resolution, not declaration order, decides the binding: a call with one to
        /// three arguments prefers a fixed-arity form over this params form in expanded form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FatalFormat(string format, params object[] args)
        {
            _ILog.FatalFormat(format, args);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FatalFormat(string format, object arg0, object arg1, object arg2)
        {
            _ILog.FatalFormat(format, arg0, arg1, arg2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FatalFormat(string format, object arg0, object arg1)
        {
            _ILog.FatalFormat(format, arg0, arg1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FatalFormat(string format, object arg0)
        {
            _ILog.FatalFormat(format, arg0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Info(object message, Exception exception)
        {
            _ILog.Info(message, exception);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Info(object message)
        {
            _ILog.Info(message);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InfoFormat(IFormatProvider provider, string format, params object[] args)
        {
            _ILog.InfoFormat(provider, format, args);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InfoFormat(string format, object arg0, object arg1, object arg2)
        {
            _ILog.InfoFormat(format, arg0, arg1, arg2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InfoFormat(string format, object arg0, object arg1)
        {
            _ILog.InfoFormat(format, arg0, arg1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InfoFormat(string format, object arg0)
        {
            _ILog.InfoFormat(format, arg0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InfoFormat(string format, params object[] args)
        {
            _ILog.InfoFormat(format, args);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Warn(object message, Exception exception)
        {
            _ILog.Warn(message, exception);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Warn(object message)
        {
            _ILog.Warn(message);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WarnFormat(IFormatProvider provider, string format, params object[] args)
        {
            _ILog.WarnFormat(provider, format, args);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WarnFormat(string format, object arg0, object arg1, object arg2)
        {
            _ILog.WarnFormat(format, arg0, arg1, arg2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WarnFormat(string format, object arg0, object arg1)
        {
            _ILog.WarnFormat(format, arg0, arg1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WarnFormat(string format, object arg0)
        {
            _ILog.WarnFormat(format, arg0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WarnFormat(string format, params object[] args)
        {
            _ILog.WarnFormat(format, args);
        }
        /// <summary>
        /// Read from the ILog on each access, so callers can test it just before building an
        /// expensive message.
        /// </summary>
        public bool IsDebugEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ILog.IsDebugEnabled;
            }
        }
        public bool IsErrorEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ILog.IsErrorEnabled;
            }
        }
        public bool IsFatalEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ILog.IsFatalEnabled;
            }
        }
        public bool IsInfoEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ILog.IsInfoEnabled;
            }
        }
        public bool IsWarnEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ILog.IsWarnEnabled;
            }
        }
        /// <summary>
        /// Exposes the underlying log4net ILogger, e.g. for logging with an explicit caller type or
        /// a Level that the methods above do not cover.
        /// </summary>
        public ILogger Logger
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ILog.Logger;
            }
        }
    }

    /// <summary>
    /// 针对log4net的封装
    /// </summary>
    public class MQLogHelper
    {
        /// <summary>
        /// All MQLogHelper output goes to this one logger name, so the log4net configuration must
        /// give MQLog, or an ancestor such as root, appenders for anything to be written.
        /// </summary>
        private static string logName = "MQLog";

        private static Logs _loggerInstance;
        private static Logs LoggerInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_loggerInstance == null)
                {
                    // LogManager.GetLogger returns the same logger object for a given name in the
                    // default repository, so any Logs built here writes to the same MQLog logger.
                    _loggerInstance = new Logs(LogManager.GetLogger(logName));
                }
                return _loggerInstance;
            }
        }

        /// <summary>
        /// ExManager.ProcessException calls this with the exception title as msg; the exception
        /// object reaches log4net intact.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string msg, Exception ex)
        {
            LoggerInstance.Error(msg, ex);
        }

        /// <summary>Write the error log</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string msg)
        {
            LoggerInstance.Error(msg);
        }

        /// <summary>
        /// A call such as Error("x", null) matches both this overload and Error(string, Exception)
        /// and does not compile; cast the null to choose one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string svcName, string msg)
        {
            LoggerInstance.Error(GetCustomMessageString(svcName, msg));
        }

        /// <summary>
        /// Warn has no service-name overload, so a Warn call with two strings does not compile
        /// instead of adding a prefix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warn(string msg)
        {
            LoggerInstance.Warn(msg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warn(string msg, Exception ex)
        {
            LoggerInstance.Warn(msg, ex);
        }
        /// <summary> Write the debug log</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string msg)
        {
            LoggerInstance.Debug(msg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string svcName, string msg)
        {
            LoggerInstance.Debug(GetCustomMessageString(svcName, msg));
        }

        /// <summary>
        /// 格式化记录Debug
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugFormat(string format, params object[] args)
        {
            // args is forwarded as the array itself and binds in normal form to
            // Logs.DebugFormat(string, params object[]), so it is not wrapped as a single
            // argument.
            LoggerInstance.DebugFormat(format, args);
        }

        /// <summary>Write the info log</summary> 消息关键字:I.记录日志内容; 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Info(string msg)
        {
            LoggerInstance.Info(msg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Info(string svcName, string msg)
        {
            LoggerInstance.Info(GetCustomMessageString(svcName, msg));
        }

        /// <summary>
        /// 格式化记录Info
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InfoFormat(string format, params object[] args)
        {
            LoggerInstance.InfoFormat(format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object GetCustomMessageString(string svcName, string msg)
        {
            // Example: ("Quote", "timeout") gives "[Quote] timeout", and a null svcName gives "[]
            // timeout"; the return type is object because the Logs methods take object.
            return "[" + svcName + "] " + msg;
        }
    }
}
