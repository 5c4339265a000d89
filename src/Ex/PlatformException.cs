/*
 * Wraps an exception raised inside this program under a code whose localized description becomes
 * the title. The detail text is a fixed notice, so the wrapped exception's message does not appear
 * in DtlMsg.
 */
namespace Core.Ex
{
    public class PlatformException : AbstractCommonException
    {
        private static readonly string ERROR_MSG_FORMAT = "您的交易未确认,详细情况已经系统自动发送到相关人员处理。";
        

        private string _exMsg;

        private string _code;
        private string _desc;

        /// <summary>
        /// Wraps an exception of this program; ex becomes InnerException.
        /// </summary>
        public PlatformException(string code, System.Exception ex)
             : base(ex)
        {
            // The base constructor has already taken ex.Message and stored ex as InnerException,
            // so a null ex throws before this line.
            _code = code;
            _exMsg = ex.Message;
            // Set before FormatExDtlMsg, which reads it.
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void FormatExDtlMsg()
        {
            _title = _desc;
            // The same text for every code.
            _dtlmsg = ERROR_MSG_FORMAT;
        }
    }
}
