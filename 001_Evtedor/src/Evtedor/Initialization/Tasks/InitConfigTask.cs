/*
 * Creates the global Config and fills it by appending, in order, the bundled main config, the
 * platform config when that resource exists, and config.json from the persistent data folder when
 * that file exists. It then registers Config with HttpRequest, applies the crash and shader
 * quality switches from the result, and saves the client version and platform into the crash
 * session info. LoadOverrideConfig is public and static so GetStatusTask can append the same local
 * file again after the server's values.
 */
using System;
using System.IO;
using Elravan.Common;
using Elravan.Configuration;
using Elravan.Server;
using Evtedor.Common;
using Evtedor.Configuration;
using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
	public class InitConfigTask : ILoadingTask
	{
		public InitConfigTask ()
		{
		}

		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }
		public int Weight { get { return 1; } }
		public float Progress { get { return -1.0f; } }
		public string LoadingText { get { return null; } }
		public bool SendLoadingEvent { get; private set; }
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "CON"; } }

		public void Start ()
		{
			var cfg = Config.Create ();
			// Config.Instance is used right after Create, so Create must already have set the
			// instance.
			HttpRequest.SetHelper (Config.Instance);

			var mainConfigPath = ConfigUtils.GetMainConfigResourcePath ();
			var mainConfigData = Resources.Load<TextAsset> (mainConfigPath);
			cfg.AppendConfig (mainConfigData.text);
			// The text asset is unloaded as soon as its text has been appended.
			Resources.UnloadAsset (mainConfigData);

			var platformSpecificPath = ConfigUtils.GetPlatformDependentConfigResourcePath ();
			var platformSpecificConfigData = Resources.Load<TextAsset> (platformSpecificPath);
			if (platformSpecificConfigData != null)
			{
				cfg.AppendConfig (platformSpecificConfigData.text);
				Resources.UnloadAsset (platformSpecificConfigData);
			}

			LoadOverrideConfig ();

			// A BeforeInit crash is forced only after every config source, including the override
			// file, has been applied.
			if (Config.Instance.ForceCrash == Config.CrashType.BeforeInit)
			{
				UncaughtExceptionManager.ForceCrash ();
			}
			if (Config.Instance.ForceQuality.HasValue)
			{
				ShaderQualitySwitcher.SetupShaderQuality (Config.Instance.ForceQuality.Value);
			}

			UncaughtExceptionManager.CurrentSessionInfo.ClientVersion = Config.Instance.Version;
			UncaughtExceptionManager.CurrentSessionInfo.ClientType = Config.Instance.Platform;
			UncaughtExceptionManager.SaveSessionInfo ();

			if (Complete != null)
				Complete (this);
		}

		public void Stop ()
		{
		}

		public static void LoadOverrideConfig ()
		{
			var overrideCfg = GetOverrideConfig ();
			// A missing or empty override file appends nothing.
			if (!string.IsNullOrEmpty (overrideCfg))
			{
				Config.Instance.AppendConfig (overrideCfg);
			}
		}

		private static string GetOverrideConfig ()
		{
			string path = Path.Combine (Application.persistentDataPath, "config.json");
			if (File.Exists (path))
			{
				using (FileStream stream = new FileStream (path, FileMode.Open, FileAccess.Read))
				using (StreamReader reader = new StreamReader (stream))
				{
					return reader.ReadToEnd ();
				}
			}
			return null;
		}
	}
}
