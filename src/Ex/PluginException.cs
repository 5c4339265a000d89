using Core.Language;
using Core.Logger;

namespace Core.Ex
{
    public class PluginException : AbstractCommonException
    {
        /// <summary>
        /// Needs two arguments, the class name for {0} and the stack text for {1}; passing only one
        /// makes string.Format throw FormatException. {1} starts on a new line.
        /// </summary>
        private static readonly string ERROR_MSG_FORMAT =
            "插件自定义异常：\r\n" +
              "插件类名:{0}\r\n" +
              "异常堆栈:\r\n{1}";

        private string _exMsg;

        private string _code;
        private string _desc;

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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void FormatExDtlMsg()
        {
        }
    }
}
