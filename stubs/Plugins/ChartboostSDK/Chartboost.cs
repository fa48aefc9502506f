// Stand-in for the Chartboost SDK (ChartboostSDK.Chartboost): the scene object the client adds, and
// purchase tracking. Nothing is sent from this machine.
using UnityEngine;

namespace ChartboostSDK
{
    public class Chartboost : MonoBehaviour
    {
        public static void trackInAppGooglePlayPurchaseEvent(string title, string description, string price, string currency, string productID, string purchaseData, string purchaseSignature)
        {
        }
    }
}
