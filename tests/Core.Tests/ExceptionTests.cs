/*
 * Checks the fields the exception types derive from a code: Code, Desc and Title come from the
 * description registered with ExCodeMsg in the current language, while DtlMsg is a fixed text that
 * differs per type.
 */
using System;
using Core.Ex;
using Xunit;

namespace Core.Tests
{
    public class ExceptionTests
    {
        [Fact]
        public void ExternalException_CarriesItsCodeTraceIdDescAndTheOtherSystemsAnswer()
        {
            ExCodeMsg.PutExDesc("T200", "对方拒绝", "Rejected");

            var ex = new ExternalException("T200", "trace-1", "limit exceeded");

            Assert.Equal("T200", ex.Code);
            Assert.Equal("trace-1", ex.SysEvtTraceId);
            Assert.Equal("Rejected", ex.Desc);
            Assert.Equal("Rejected", ex.Title);
            // The detail is a fixed prefix, CRLF, then the code and the other system's answer
            // separated by one space, here "T200 limit exceeded".
            Assert.Equal("您的交易未确认，详细情况请查询对方系统：\r\nT200 limit exceeded", ex.DtlMsg);
        }

        [Fact]
        public void PlatformAndPluginException_WrapTheThrownException()
        {
            ExCodeMsg.PutExDesc("T300", "内部错误", "Internal error");
            Exception thrown;
            try
            {
                // Throwing and catching gives the exception a stack trace, which PluginException
                // puts into its detail.
                throw new InvalidOperationException("boom");
            }
            catch (Exception e)
            {
                thrown = e;
            }

            var platform = new PlatformException("T300", thrown);
            var plugin = new PluginException("T300", thrown);

            Assert.Equal("T300", platform.Code);
            Assert.Equal("Internal error", platform.Desc);
            Assert.Equal("Internal error", platform.Title);
            Assert.Equal("您的交易未确认,详细情况已经系统自动发送到相关人员处理。", platform.DtlMsg);
            Assert.Equal("T300", plugin.Code);
            Assert.Equal("Internal error", plugin.Desc);
            Assert.Equal("Internal error", plugin.Title);
            // The plug-in detail names the class that created the wrapper, here this test class,
            // followed by the stack trace of the wrapped exception.
            Assert.Equal("插件自定义异常：\r\n插件类名:" + typeof(ExceptionTests).FullName + "\r\n异常堆栈:\r\n" + thrown.StackTrace,
                plugin.DtlMsg);
        }
    }
}
