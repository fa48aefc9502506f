/*
 * Two platform enums whose integers differ: iOS is 1 in GAPlatform but 0 in GAPlatformSignUp.
 */
namespace GameAnalyticsSDK
{
    public enum GAPlatform
    {
        None = 0,
        iOS = 1,
        Android = 2,
    }

    public enum GAPlatformSignUp
    {
        iOS = 0,
        Android = 1,
    }
}
