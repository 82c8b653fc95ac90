/*
 * Logs that the Bellissimo context was initialized; it holds no state.
 */
using Serilog;

namespace Plugin.Bellissimo
{
    public static class PluginContext
    {
        public static void Initialize()
        {
            Log.Information("Bellissimo context initialized.");
        }
    }
}
