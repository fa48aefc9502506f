using System;
using Elravan.Log;
using UnityEngine;

namespace Elravan.Locale.Tool
{
    /// <summary>
    /// Asks Android for a runtime permission through the native plugin, which answers through
    /// OnPermissionResult. Other platforms have no runtime permissions, so the answer there is an
    /// immediate grant.
    /// </summary>
    public static class PermissionsTool
    {
        /// <summary>
        /// Named as in android.permission; no permission is asked for yet.
        /// </summary>
        public enum AndroidPermission
        {
        }

        public static event Action<bool> PermissionRequestCallback;

        /// <summary>
        /// The texts are the request message, its button, the explanation shown after a refusal and
        /// the name of the settings screen where the player can grant it later.
        /// </summary>
        public static void GrantPermission(AndroidPermission permission, string message, string okButton,
            string explanation, string settingsName)
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                OnPermissionResult(true);
                return;
            }

            new AndroidJavaClass("com.elravan.permissions.PermissionsTool").CallStatic(
                "grantPermission", "android.permission." + permission, message, okButton, explanation, settingsName);
        }

        public static void OnPermissionResult(bool granted)
        {
            Tracer.Log("Permission granted: " + granted, TagType.APP);
            if (PermissionRequestCallback != null)
            {
                PermissionRequestCallback(granted);
            }
        }
    }
}
