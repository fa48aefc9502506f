using UnityEngine;

namespace Elravan.Configuration
{
    /// <summary>
    /// Resources paths of the config files: one for every build, one per platform on top of it.
    /// </summary>
    public static class ConfigUtils
    {
        private const string _configFolder = "Config/";

        public static string GetMainConfigResourcePath()
        {
            return _configFolder + "config";
        }

        /// <summary>
        /// Named after the platform, for example Config/config_android.
        /// </summary>
        public static string GetPlatformDependentConfigResourcePath()
        {
            return _configFolder + "config_" + PlatformName();
        }

        private static string PlatformName()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return "android";
                case RuntimePlatform.IPhonePlayer:
                    return "ios";
                default:
                    return "editor";
            }
        }
    }
}
