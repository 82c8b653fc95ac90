/*
 * Logs the main module's start and stop; on start it pushes onto the caller's stack a disposable
 * that logs the release.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Serilog;

namespace Plugin
{
    public static class Main
    {
        public static void Run(Stack<IDisposable> subscriptions)
        {
            Log.Information("Main module started.");
            subscriptions.Push(Disposable.Create(() => Log.Information("Main module subscriptions released.")));
        }

        public static void Stop()
        {
            Log.Information("Main module stopped.");
        }
    }
}
