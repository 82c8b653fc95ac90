// Stand-in for the library that opens the plug-in's screens in the host's UI, which is not here:
// the session has nothing to open or close.
namespace Awesome.Iiko.ViewSession
{
    public static class ViewSession
    {
        public static void Initialize()
        {
        }

        public static void Shutdown()
        {
        }
    }
}
