/*
 * Lets a Serilog logger configuration register IikoSink with one call, so log events are written
 * to the host plugin log.
 */
using System;
using Plugin.Extension.LogEventSinks;
using Serilog;
using Serilog.Configuration;
using Serilog.Core;

namespace Plugin.Extension
{
    public static class LoggerSinkConfigurationExtensions
    {
        public static LoggerConfiguration IikoSink(
            this LoggerSinkConfiguration loggerConfiguration,
            IFormatProvider formatProvider = null)
        {
            // The format provider, null by default, is passed to the sink unchanged and used when
            // it renders each message.
            return loggerConfiguration.Sink(new IikoSink(formatProvider));
        }
    }
}
