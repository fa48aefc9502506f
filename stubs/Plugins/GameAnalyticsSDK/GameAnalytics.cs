// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK: GameAnalytics, GA_Progression, GA_Error):
// the business, design, progression and error events the client sends. Nothing is sent from this
// machine.
namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewBusinessEventGooglePlay(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
        {
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
        }

        public static void NewProgressionEvent(GA_Progression.GAProgressionStatus progressionStatus, string progression01, string progression02 = null)
        {
        }

        public static void NewErrorEvent(GA_Error.GAErrorSeverity severity, string message)
        {
        }
    }

    public class GA_Progression
    {
        public enum GAProgressionStatus
        {
            GAProgressionStatusStart,
            GAProgressionStatusComplete,
        }
    }

    public class GA_Error
    {
        public enum GAErrorSeverity
        {
            GAErrorSeverityDebug,
            GAErrorSeverityInfo,
            GAErrorSeverityWarning,
            GAErrorSeverityError,
            GAErrorSeverityCritical,
        }
    }
}
