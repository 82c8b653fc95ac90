/*
 * Logs that the State context was initialized; it holds no state.
 */
using Serilog;

namespace Plugin.State
{
    public static class PluginContext
    {
        public static void Initialize()
        {
            Log.Information("State context initialized.");
        }
    }
}
