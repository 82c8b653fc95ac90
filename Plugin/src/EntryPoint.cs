/*
 * Serves as the plugin's entry point: constructing it starts everything and disposing it tears
 * everything down. The constructor configures Serilog to write to Sentry and a host sink,
 * initializes two context objects and the view session, then starts two modules that push their
 * disposables onto one shared stack. Any startup failure is caught and written to the host log.
 * Dispose stops both modules, pops and disposes every subscription in reverse order, shuts down
 * the view session and flushes the logger.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Awesome.Iiko.ViewSession;
using Plugin.Extension;
using Plugin.State;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Serilog;
using Sentry.Serilog;
using IikoPlugin = Plugin.Bellissimo.Main;
using PluginContext = Resto.Front.Api.PluginContext;
namespace Plugin
{
    [PluginLicenseModuleId(21016318)]
    // ReSharper disable once UnusedType.Global
    // ReSharper disable once ClassNeverInstantiated.Global
    public sealed class EntryPoint : IFrontPlugin
    {
        /// <summary>
        /// Shared with both modules' Run calls; being a stack, Dispose releases subscriptions in
        /// the reverse order they were registered.
        /// </summary>
        private readonly Stack<IDisposable> subscriptions;

        // ReSharper disable once UnusedMember.Global
        public EntryPoint()
        {
            subscriptions = new Stack<IDisposable>();

            // One try covers all of startup, so a throw skips the remaining steps but keeps any
            // subscriptions already pushed for Dispose to release.
            try
            {
                // Logging and contexts are set up before the modules start, so the modules can use
                // them from their first call.
                InitializeComponents();
                ViewSession.Initialize();

                IikoPlugin.Run(subscriptions);
                Main.Run(subscriptions);

                ShowStartInfo();
            }
            catch (Exception e)
            {
                // Uses the host log rather than Serilog, because the failure may have happened
                // before Serilog was configured.
                PluginContext.Log.Error(e.Message, e);
            }
        }
        private void ShowStartInfo()
        {
            try
            {
                // Logged at Warning so that, with MinimumEventLevel set to Warning below, the
                // start line is also sent to Sentry as an event.
                Log.Warning("Start project:{ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}",
                    "iiko-bellissimo", Consts.ReleaseVersion, Consts.ReleaseType);
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
        }
        private void InitializeComponents()
        {
            InitializeLogger();

            Bellissimo.PluginContext.Initialize();
            State.PluginContext.Initialize();
        }
        private static void InitializeLogger()
        {
            var configuration = new LoggerConfiguration()
                .Enrich.WithProperty("ProjectName", "iiko-bellissimo")
                .Enrich.WithProperty("SourceName", Consts.SourceName)
                .Enrich.WithProperty("ReleaseVersion", Consts.ReleaseVersion)
                .Enrich.WithProperty("ReleaseType", Consts.ReleaseType)
                .WriteTo.Sentry(item =>
                {
                    item.Dsn = "https://SENTRY_PUBLIC_KEY@sentry.example/0";
                    item.SendDefaultPii = true;
                    item.StackTraceMode = Sentry.StackTraceMode.Enhanced;
                    item.MaxBreadcrumbs = 300;
                    item.Environment = Consts.ReleaseType;
                    item.Release = Consts.ReleaseVersion;

                    // Information and above become breadcrumbs, up to 300 kept; only Warning and
                    // above are sent as events.
                    item.MinimumBreadcrumbLevel = Serilog.Events.LogEventLevel.Information;
                    item.MinimumEventLevel = Serilog.Events.LogEventLevel.Warning;
                    
                    // Tags are read from the host once, when the logger is built, and stay fixed
                    // for the logger's lifetime.
                    AddIikoTags(item);
                })
                .WriteTo.IikoSink();

            Log.Logger = configuration.CreateLogger();
        }
        private static void AddIikoTags(SentrySerilogOptions item)
        {
            var terminal = PluginContext.Operations.GetHostTerminal();
            // If the host returns no terminal, the null-conditional makes the tag value null
            // instead of throwing.
            item.DefaultTags.Add("TerminalId", terminal?.Id.ToString());
            item.DefaultTags.Add("TerminalName", terminal?.Name);

            var terminalGroup = PluginContext.Operations.GetHostTerminalsGroup();
            item.DefaultTags.Add("TerminalsGroupId", terminalGroup?.Id.ToString());
            item.DefaultTags.Add("TerminalsGroupName", terminalGroup?.Name);

            var restaurant = PluginContext.Operations.GetHostRestaurant();
            item.DefaultTags.Add("RestaurantName", restaurant?.Name);
            item.DefaultTags.Add("DepartmentCode", restaurant?.DepartmentCode);
            item.DefaultTags.Add("CompanyName", restaurant?.CompanyName);
            item.DefaultTags.Add("DepartmentId", restaurant?.DepartmentId.ToString());
        }

        // ReSharper disable once UnusedMember.Global
        public void Dispose()
        {
            // Each shutdown step has its own try so one failure doesn't skip the rest;
            // InvalidComObjectException is dropped without logging.
            try
            {
                IikoPlugin.Stop();
            }
            catch (InvalidComObjectException)
            {
                // ignored
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }

            try
            {
                Main.Stop();
            }
            catch (InvalidComObjectException)
            {
                // ignored
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }

            // Pop removes each item before Dispose runs, so an item that throws is not retried and
            // the loop still ends.
            while (subscriptions.Any())
            {
                try
                {
                    subscriptions.Pop().Dispose();
                }
                catch (InvalidComObjectException)
                {
                    // ignored
                }
                catch (Exception e)
                {
                    PluginContext.Log.Error(e.Message, e);
                }
            }

            try
            {
                ViewSession.Shutdown();
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }

            // Flushed last so logs written during shutdown are sent; the final message goes to the
            // host log because Serilog is closed by then.
            Log.CloseAndFlush();
            PluginContext.Log.Info("Plugin stopped.");
        }
    }
}
