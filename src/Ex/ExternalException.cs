/*
 * Represents an error reported by another system. The constructor looks up the localized
 * description for its code, then builds the title and detail text that ExManager passes to
 * handlers; ExManager also compares Code with its logout list.
 */
using Core.Language;

namespace Core.Ex
{
    public class ExternalException : AbstractCommonException
    {
        /// <summary>
        /// {0} receives the code and the other system's message joined by a space, e.g. "E01
        /// timeout".
        /// </summary>
        private static readonly string EXTERNAL_ERROR_MSG_FORMAT = "您的交易未确认，详细情况请查询对方系统：\r\n{0}";


        private string _exMsg;

        private string _code;
        private string _desc;
        private string _sysEvtTraceId;

        /// <summary>
        /// An error that another system answered, with the trace id of its event.
        /// </summary>
        public ExternalException(string code, string sysEvtTraceId, string exMsg)
             : base(exMsg, null)
        {
            _code = code;
            _sysEvtTraceId = sysEvtTraceId;
            _exMsg = exMsg;
            // Must come before FormatExDtlMsg, which copies the description into the title.
            _desc = ExCodeMsg.GetExDesc(code);
            FormatExDtlMsg();
        }

        public string Code
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _code;
            }
        }

        public string Desc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _desc;
            }
        }

        public string SysEvtTraceId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _sysEvtTraceId;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void FormatExDtlMsg()
        {
            // The title is the localized description, or "[code]" when no description is
            // registered.
            _title = _desc;
            _dtlmsg = string.Format(EXTERNAL_ERROR_MSG_FORMAT, _code + " " + _exMsg);
        }
    }
}
