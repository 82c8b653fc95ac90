/*
 * Test doubles for the host: a log that records each call as a level-prefixed line, and an
 * operation service that returns fresh host data or nulls.
 */
using System;
using System.Collections.Generic;
using Resto.Front.Api;
using Xunit;

// The tests share the host's static PluginContext, Serilog's Log and the Sentry SDK.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class RecordingLog : ILog
    {
        public List<string> Lines { get; } = new List<string>();

        public void Info(string message) => Lines.Add("INFO " + message);
        public void Warn(string message) => Lines.Add("WARN " + message);
        public void Error(string message) => Lines.Add("ERROR " + message);
        /// <summary>
        /// Only the exception's type name is kept, so lines read like "ERROR message with
        /// InvalidOperationException"; a null exception leaves the name empty.
        /// </summary>
        public void Error(string message, Exception exception) => Lines.Add($"ERROR {message} with {exception?.GetType().Name}");
    }

    public class RecordingOperations : IOperationService
    {
        private readonly bool _hostHasData;

        public RecordingOperations(bool hostHasData) => _hostHasData = hostHasData;

        /// <summary>
        /// Each call builds a new object with a new Guid; without host data every getter returns
        /// null.
        /// </summary>
        public Terminal GetHostTerminal() => _hostHasData ? new Terminal { Id = Guid.NewGuid(), Name = "Terminal 1" } : null;
        public TerminalsGroup GetHostTerminalsGroup() => _hostHasData ? new TerminalsGroup { Id = Guid.NewGuid(), Name = "Hall" } : null;
        public Restaurant GetHostRestaurant() => _hostHasData
            ? new Restaurant { Name = "Main restaurant", DepartmentCode = "D-01", CompanyName = "Main company", DepartmentId = Guid.NewGuid() }
            : null;
    }
}
