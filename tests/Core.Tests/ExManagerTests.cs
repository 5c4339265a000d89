/*
 * Tests ExManager.ProcessException, which logs the exception and passes the handler the title plus
 * the code, description, trace id and detail taken from the exception. It sends an expired-session
 * code to the logout callback instead, and with showWindow it uses the registered handler type.
 * RecordingHandler keeps calls in a static list because instances made from a registered type are
 * out of the test's reach. The constructor clears that list, and Dispose unregisters both the type
 * and the callback.
 */
using System;
using System.Collections.Generic;
using Core.Ex;
using Core.Global;
using Xunit;

namespace Core.Tests
{
    public class ExManagerTests : IDisposable
    {
        public class RecordingHandler : IExceptionHandler
        {
            public static readonly List<(string Title, ExceptionArgs Args)> Calls = new List<(string, ExceptionArgs)>();

            public void HandleException(string exTitle, ExceptionArgs args)
            {
                Calls.Add((exTitle, args));
            }
        }

        public ExManagerTests()
        {
            RecordingHandler.Calls.Clear();
        }

        public void Dispose()
        {
            // ExManager's registrations are static, so setting both to null keeps them from
            // leaking into the next test.
            ExManager.RegisterExceptionHandlerType(null);
            ExManager.RegisterLogoutExcepCallBack(null);
        }

        [Fact]
        public void ProcessException_LogsIt_AndHandsTheHandlerItsArgs()
        {
            var appender = LogsTests.Capture();
            ExCodeMsg.PutExDesc("T500", "对方超时", "Timed out");
            var external = new ExternalException("T500", "trace-5", "no answer");

            ExManager.ProcessException(external, "Payment", new RecordingHandler());
            // An exception without a code still reaches the handler: its message becomes DtlMsg
            // and Code stays null.
            ExManager.ProcessException(new ArgumentException("bad amount"), "Order", new RecordingHandler());

            // The first captured log event belongs to the first processed exception and carries
            // that same object.
            Assert.Same(external, appender.GetEvents()[0].ExceptionObject);
            var (title, args) = RecordingHandler.Calls[0];
            Assert.Equal("Payment", title);
            Assert.Equal("T500", args.Code);
            Assert.Equal("Timed out", args.Desc);
            Assert.Equal("trace-5", args.SysEvtTraceId);
            Assert.Equal(external.DtlMsg, args.DtlMsg);
            args = RecordingHandler.Calls[1].Args;
            Assert.Equal("bad amount", args.DtlMsg);
            Assert.Null(args.Code);
        }

        [Fact]
        public void ProcessException_OfAnExpiredSession_CallsLogoutAndNotTheHandler()
        {
            var loggedOut = new List<string>();
            // Passing the list's Add method registers a callback that records each code it
            // receives.
            ExManager.RegisterLogoutExcepCallBack(loggedOut.Add);

            ExManager.ProcessException(new ExternalException(ApplicationContext.SessionExpired, "t", "expired"),
                "Payment", new RecordingHandler());

            Assert.Equal(new[] { ApplicationContext.SessionExpired }, loggedOut);
            Assert.Empty(RecordingHandler.Calls);
        }

        [Fact]
        public void ProcessException_WithShowWindow_UsesTheRegisteredHandlerType_UntilItIsUnregistered()
        {
            var ex = new PluginException("T600", new InvalidOperationException("plug-in failed"));

            ExManager.RegisterExceptionHandlerType(typeof(RecordingHandler));
            ExManager.ProcessException(ex, "Plugin", true);
            // Without showWindow no handler is created, and after unregistering with null not even
            // showWindow creates one, so exactly one call is recorded.
            ExManager.ProcessException(ex, "Plugin");
            ExManager.RegisterExceptionHandlerType(null);
            ExManager.ProcessException(ex, "Plugin", true);

            var args = Assert.Single(RecordingHandler.Calls).Args;
            Assert.Equal("T600", args.Code);
            Assert.Equal(ex.DtlMsg, args.DtlMsg);
        }
    }
}
