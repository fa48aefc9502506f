/*
 * Build platforms; Android, not Develop, is the zero default.
 */
namespace Evtedor.Configuration
{
    public enum PlatformType
    {
        Android,
        Develop,
        Ios,
        Web,
        Amazon
    }
}
