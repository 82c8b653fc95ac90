/*
 * Runs the plug-in's start and stop against recording host doubles, checking the ordered host log
 * with and without host data, the Sentry event at start, and the lone error when no operation
 * service is set.
 */
using Plugin;
using Resto.Front.Api;
using Sentry;
using Serilog;
using Xunit;

namespace Tests
{
    public class EntryPointTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StartsAndStopsWithOrWithoutHostData(bool hostHasData)
        {
            var log = new RecordingLog();
            PluginContext.Log = log;
            PluginContext.Operations = new RecordingOperations(hostHasData);
            var eventBeforeStart = SentrySdk.LastEventId;

            var plugin = new EntryPoint();
            var startEvent = SentrySdk.LastEventId;
            Log.Information("Not an event.");
            var eventAfterInformation = SentrySdk.LastEventId;
            plugin.Dispose();

            // Release lines are expected after both stop lines and in reverse of start order, as
            // popping the stack the modules pushed onto gives; the start warning follows both
            // module starts.
            Assert.Equal(new[]
            {
                "INFO Bellissimo context initialized.",
                "INFO State context initialized.",
                "INFO Bellissimo module started.",
                "INFO Main module started.",
                "WARN Start project:\"iiko-bellissimo\", version:\"0.5.57\", env:\"dev\"",
                "INFO Not an event.",
                "INFO Bellissimo module stopped.",
                "INFO Main module stopped.",
                "INFO Main module subscriptions released.",
                "INFO Bellissimo module subscriptions released.",
                "INFO Plugin stopped."
            }, log.Lines);
            // The start warning must create a new Sentry event, while the Information line must
            // not.
            Assert.NotEqual(eventBeforeStart, startEvent);
            Assert.Equal(startEvent, eventAfterInformation);
        }

        [Fact]
        public void StartWithoutOperationServiceLogsTheFailure()
        {
            var log = new RecordingLog();
            PluginContext.Log = log;
            PluginContext.Operations = null;

            var plugin = new EntryPoint();

            // With Operations null, only one error line naming a NullReferenceException is
            // expected, and nothing from the modules.
            var line = Assert.Single(log.Lines);
            Assert.StartsWith("ERROR ", line);
            Assert.EndsWith(" with NullReferenceException", line);
            plugin.Dispose();
        }
    }
}
