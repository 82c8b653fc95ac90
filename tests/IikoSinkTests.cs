/*
 * Writes one event at a chosen level through the IikoSink configuration into a recording host log
 * and checks the single line it yields.
 */
using System;
using Plugin.Extension;
using Resto.Front.Api;
using Serilog;
using Serilog.Events;
using Xunit;

namespace Tests
{
    public class IikoSinkTests
    {
        /// <summary>
        /// Warning and Information map to Warn and Info; Error and Fatal both map to Error, naming
        /// the exception's type when one is given.
        /// </summary>
        [Theory]
        [InlineData(LogEventLevel.Warning, false, "WARN message")]
        [InlineData(LogEventLevel.Information, false, "INFO message")]
        [InlineData(LogEventLevel.Error, true, "ERROR message with InvalidOperationException")]
        [InlineData(LogEventLevel.Fatal, true, "ERROR message with InvalidOperationException")]
        [InlineData(LogEventLevel.Error, false, "ERROR message")]
        public void WritesEachLevelToTheHostLog(LogEventLevel level, bool withException, string expected)
        {
            var log = new RecordingLog();
            PluginContext.Log = log;

            using (var logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.IikoSink().CreateLogger())
            {
                logger.Write(level, withException ? new InvalidOperationException() : null, "message");
            }

            Assert.Equal(new[] { expected }, log.Lines);
        }
    }
}
