/*
 * Wraps an exception from plug-in code. The detail text names the class that threw and includes
 * its stack trace, both read from the InnerException set by the base constructor.
 */
using Core.Language;
using Core.Logger;

namespace Core.Ex
{
    public class PluginException : AbstractCommonException
    {
        private static readonly string ERROR_MSG_FORMAT =
            "插件自定义异常：\r\n" +
              "插件类名:{0}\r\n" +
              "异常堆栈:\r\n{1}";

        private string _exMsg;

        private string _code;
        private string _desc;

        /// <summary>
        /// Wraps an exception of a plug-in; ex becomes InnerException.
        /// </summary>
        public PluginException(string code, System.Exception ex)
             : base(ex)
        {
            _code = code;
            _exMsg = ex.Message;
            // Set before FormatExDtlMsg, which copies it into the title.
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
            // TargetSite and StackTrace are null for an exception that was created but never
            // thrown; the null-conditional chain and string.Format turn such nulls into empty text
            // instead of throwing.
            _dtlmsg = string.Format(ERROR_MSG_FORMAT,
                InnerException.TargetSite?.DeclaringType?.FullName, InnerException.StackTrace);
        }
    }
}
