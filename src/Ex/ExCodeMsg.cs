/*
 * Keeps a table of exception-code descriptions in two languages, plus the plain argument bag that
 * is passed to exception handlers. PutExDesc stores a Chinese text and an English text under one
 * code. GetExDesc picks the table that matches LanguageManager's current language on each call, so
 * switching language changes later lookups without registering the codes again. ExceptionArgs
 * carries the code, description, detail message and trace id from ExManager to an
 * IExceptionHandler.
 */
using Core.Language;
using System.Collections.Generic;

namespace Core.Ex
{
    /// <summary>
    /// Filled by ExManager.ProcessException; any field it has no source for stays null.
    /// </summary>
    public class ExceptionArgs
    {
        private string hy;

        public string SysEvtTraceId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return hy;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                hy = value;
            }
        }

        private string hz;

        public string Code
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return hz;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                hz = value;
            }
        }

        private string ia;

        public string Desc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ia;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ia = value;
            }
        }

        private string ib;

        public string DtlMsg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ib;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ib = value;
            }
        }
    }
    public class ExCodeMsg
    {
        /// <summary>
        /// Both tables are static, so registrations are shared across the whole process and last
        /// for its lifetime.
        /// </summary>
        private static Dictionary<string, string> _exDesc_cn = new Dictionary<string, string>();
        private static Dictionary<string, string> _exDesc_en = new Dictionary<string, string>();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PutExDesc(string code, string cnDesc, string enDesc)
        {
            // Indexer assignment rather than Add, so registering a code twice overwrites both
            // texts instead of throwing.
            _exDesc_cn[code] = cnDesc;
            _exDesc_en[code] = enDesc;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetExDesc(string code)
        {
            // The table is chosen on every call, so any language other than Chinese reads the
            // English table.
            Dictionary<string, string> exDesc =
                LanguageManager.Instance.CurLangage == LanguageManager.LanguageEnum.Chinese ? _exDesc_cn : _exDesc_en;
            string desc;
            // A null code makes TryGetValue throw ArgumentNullException.
            if (exDesc.TryGetValue(code, out desc))
            {
                return desc;
            }
            return GetDefaultExDesc(code);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetDefaultExDesc(string code)
        {
            // Fallback for unregistered codes, e.g. code E01 gives "[E01]", so an unregistered
            // code still yields visible text.
            return "[" + code + "]";
        }
    }
}
