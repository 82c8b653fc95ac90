/*
 * Logs the Bellissimo module's start and stop; Run also hands the caller a disposable that logs
 * the release when disposed.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Serilog;

namespace Plugin.Bellissimo
{
    public static class Main
    {
        public static void Run(Stack<IDisposable> subscriptions)
        {
            Log.Information("Bellissimo module started.");
            // Disposing this entry, not calling Stop, writes the release line.
            subscriptions.Push(Disposable.Create(() => Log.Information("Bellissimo module subscriptions released.")));
        }

        public static void Stop()
        {
            Log.Information("Bellissimo module stopped.");
        }
    }
}
