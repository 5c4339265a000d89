/*
 * Central exception handling. Every exception is logged first. An ExternalException whose code is
 * in the logout list is then passed only to the registered logout callback, and any other
 * exception is copied into ExceptionArgs and given to a handler. The handler is either passed in
 * directly or, through the bool overload, created from the type registered with
 * RegisterExceptionHandlerType. The handler type, its registered flag and the logout callback are
 * static, so registration has to happen before the first exception that needs them.
 */
using Core.Global;
using Core.Logger;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Core.Ex
{
    public class ExManager
    {
        private static Type exceptionHandlerType;

        /// <summary>
        /// 注册默认的异常处理器类型
        /// 如果指定为null，则还原为使用系统默认的异常处理器
        /// </summary>
        /// <param name="type"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RegisterExceptionHandlerType(Type type)
        {
            exceptionHandlerType = type;
            // The bool overload tests this flag, not the type.
            isRegisted = type != null;
        }

        private static bool isRegisted = false;

        /// <summary>
        /// 相关的异常的异常码列表，在这些range中的异常会被强制要求logout
        /// </summary>
        private static List<string> logoutExceptionCodeList = new List<string> { ApplicationContext.SessionExpired };

        /// <summary>
        /// 需要logout的回调方法
        /// </summary>
        private static Action<string> logoutExcepCallBack;
        /// <summary>
        /// 在对应custom provider的plugin中定义并调用ExManager.RegisterLogoutExcepCallBack
        /// 来注册类型
        /// </summary>
        /// <param name="action"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RegisterLogoutExcepCallBack(Action<string> action)
        {
            logoutExcepCallBack = action;
        }

        /// <summary>
        /// 处理异常的主方法（全局异常处理器）
        /// </summary>
        /// <param name="ex"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ProcessException(Exception ex, string exTitle, IExceptionHandler handler)
        {
            MQLogHelper.Error(exTitle, ex);
            ExternalException externalException = ex as ExternalException;
            // A logout code ends processing even when no callback is registered, so no handler
            // sees that exception and it is only logged.
            if (externalException != null && IsLogoutException(externalException))
            {
                logoutExcepCallBack?.Invoke(externalException.Code);
                return;
            }
            // Without a handler the exception ends up in the log only.
            if (handler == null)
            {
                return;
            }
            ExceptionArgs args = new ExceptionArgs();
            // Subclasses supply their formatted DtlMsg and any other exception its raw Message;
            // Code and Desc stay null for exception types not matched below.
            args.DtlMsg = ex is AbstractCommonException commonException ? commonException.DtlMsg : ex.Message;
            // Only ExternalException supplies SysEvtTraceId.
            if (externalException != null)
            {
                args.Code = externalException.Code;
                args.Desc = externalException.Desc;
                args.SysEvtTraceId = externalException.SysEvtTraceId;
            }
            else if (ex is PlatformException platformException)
            {
                args.Code = platformException.Code;
                args.Desc = platformException.Desc;
            }
            else if (ex is PluginException pluginException)
            {
                args.Code = pluginException.Code;
                args.Desc = pluginException.Desc;
            }
            handler.HandleException(exTitle, args);
        }



        /// <summary>
        /// 处理异常的主方法
        /// </summary>
        /// <param name="ex"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ProcessException(Exception ex, string exTitle, bool showWindow = false)
        {
            IExceptionHandler handler = null;
            if (showWindow && isRegisted)
            {
                // A new handler is created on each call; the type needs a public parameterless
                // constructor and must implement IExceptionHandler, or the cast throws
                // InvalidCastException.
                handler = (IExceptionHandler)Activator.CreateInstance(exceptionHandlerType);
            }
            ProcessException(ex, exTitle, handler);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsLogoutException(ExternalException exception)
        {
            // Contains uses ordinal string equality, so case matters.
            return logoutExceptionCodeList.Contains(exception.Code);
        }
    }
}
