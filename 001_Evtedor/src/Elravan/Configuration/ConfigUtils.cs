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
        /// Config/config_android on Android, Config/config_editor elsewhere.
        /// </summary>
        public static string GetPlatformDependentConfigResourcePath()
        {
            return _configFolder + (Application.platform == RuntimePlatform.Android ? "config_android" : "config_editor");
        }
    }
}
