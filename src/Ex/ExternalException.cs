using Core.Language;

namespace Core.Ex
{
    public class ExternalException : AbstractCommonException
    {
        /// <summary>
        /// One placeholder after a CRLF: string.Format(EXTERNAL_ERROR_MSG_FORMAT, "E01 timeout")
        /// puts "E01 timeout" on its own line after the fixed text. Any literal braces added to the
        /// text must be doubled.
        /// </summary>
        private static readonly string EXTERNAL_ERROR_MSG_FORMAT = "您的交易未确认，详细情况请查询对方系统：\r\n{0}";


        private string _exMsg;

        private string _code;
        private string _desc;
        private string _sysEvtTraceId;

        public string Code
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default;
            }
        }

        public string Desc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default;
            }
        }

        public string SysEvtTraceId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void FormatExDtlMsg()
        {
        }
    }
}
