/*
 * Process-wide context reached through a lazily created singleton. It holds per-instance tokens,
 * the login flag, a debug switch and the SessionExpired code that ExManager treats as forcing
 * logout.
 */
using System;
using System.Collections.Concurrent;
using System.Windows;

namespace Core.Global
{
    /// <summary>
    /// Application Context class
    /// </summary>
    public class ApplicationContext
    {
        /// <summary>
        /// New GUID strings per instance, so the tokens differ on each program run.
        /// </summary>
        public readonly string LogoutToken = Guid.NewGuid().ToString();
        public readonly string PanelMsgToken = Guid.NewGuid().ToString();
        /// <summary>
        /// Public field that starts false; nothing in this class sets it.
        /// </summary>
        public bool IsLoginSuccess = false;
        private ConcurrentDictionary<string, string> mQMsgTraceIdDict =
                    new ConcurrentDictionary<string, string>();

        /// <summary>
        /// A const, so its value is compiled into callers such as ExManager's logout list.
        /// </summary>
        public const string SessionExpired = "SessionExpired";

        private static ApplicationContext instance;

        public static ApplicationContext Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (instance == null)
                {
                    instance = new ApplicationContext();
                }
                return instance;
            }
        }

        private bool hw;

        public bool IsDebug
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return hw;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                hw = value;
            }
        }
    }
}
