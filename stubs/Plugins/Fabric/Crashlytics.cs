// Stand-in for Fabric Crashlytics (Fabric.Crashlytics): Log adds a line to the crash report of this
// session. No crash report is sent from this machine, so the lines go nowhere.
namespace Fabric.Crashlytics
{
    public static class Crashlytics
    {
        public static void Log(string message)
        {
        }
    }
}
