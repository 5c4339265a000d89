/*
 * Tests the logging wrappers by resetting Core's log4net repository, attaching a MemoryAppender
 * and reading back the events. MQLogHelper writes to a logger named MQLog at the level of each
 * call and brackets a category for Info. Logs drops messages below its logger's level.
 */
using System;
using System.Linq;
using Core.Logger;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Xunit;

namespace Core.Tests
{
    public class LogsTests
    {
        /// <summary>Configures log4net's repository of Core with a fresh MemoryAppender on the root.</summary>
        internal static MemoryAppender Capture()
        {
            var repository = LogManager.GetRepository(typeof(Logs).Assembly);
            // Resetting drops earlier appenders and levels, so each test reads only its own
            // events.
            repository.ResetConfiguration();
            var appender = new MemoryAppender();
            BasicConfigurator.Configure(repository, appender);
            return appender;
        }

        [Fact]
        public void MQLogHelper_WritesEachCallAtItsLevelToTheMQLogLogger()
        {
            var appender = Capture();
            var ex = new InvalidOperationException("down");

            MQLogHelper.Error("Payment", ex);
            MQLogHelper.Warn("stale quotes");
            MQLogHelper.Info("Orders", "sent");
            MQLogHelper.DebugFormat("{0} of {1}", 1, 2);

            var events = appender.GetEvents();
            Assert.All(events, e => Assert.Equal("MQLog", e.LoggerName));
            Assert.Equal(new[] { Level.Error, Level.Warn, Level.Info, Level.Debug }, events.Select(e => e.Level));
            // Error's first argument becomes the message and its exception travels as
            // ExceptionObject; Info's first argument is bracketed before the text, and DebugFormat
            // fills its placeholders.
            Assert.Equal(new[] { "Payment", "stale quotes", "[Orders] sent", "1 of 2" }, events.Select(e => e.RenderedMessage));
            Assert.Same(ex, events[0].ExceptionObject);
        }

        [Fact]
        public void Logs_WritesNothingUnderItsLoggersLevel()
        {
            var appender = Capture();
            // The logger lives in Core's repository so its events reach the appender; its level is
            // then raised to Warn, which hides Info.
            var log = LogManager.GetLogger(typeof(Logs).Assembly, "LogsTests");
            ((log4net.Repository.Hierarchy.Logger)log.Logger).Level = Level.Warn;
            var logs = new Logs(log);

            logs.Info("hidden");
            logs.WarnFormat("shown {0}", 1);

            Assert.False(logs.IsInfoEnabled);
            Assert.True(logs.IsWarnEnabled);
            Assert.Equal("shown 1", Assert.Single(appender.GetEvents()).RenderedMessage);
        }
    }
}
