/*
 * Holds the client's settings as a lazily created singleton whose properties are filled by name
 * from JSON, and turns the loaded base, CDN and path values into a table of full request URLs
 * keyed by UrlType. ApplyData must run before GetUrl, Platform or ManifestVersion are used,
 * because it fills the URL table, parses the manifest version and creates Build. The static
 * connection state picks primary or reserve hosts; changing it rebuilds the table and sends a
 * ProxyChannelEvent. Time queries pass through to a TimeProvider that callers register, and
 * DeltaDna builds the analytics SDK configuration from the current instance.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Statistic.Events;
using DeltaDNA;
using JsonFx.Json;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Log;
using Elravan.Network;
using Elravan.Evtedor.Resources;
using Evtedor.Common;
using Evtedor.Statistic;

namespace Evtedor.Configuration
{
	public class Config : ConfigBase<Config>, IHttpRequestHelper
	{
		/// <summary>
		/// Shared by Instance and Create; Create overwrites it, so a later Create call swaps the
		/// instance that every other caller of Instance sees.
		/// </summary>
		static Config _instance = null;

		public enum CrashType
		{
			Disabled,
			BeforeInit,
			AfterInit
		}

		/// <summary>
		/// Version and DefsVersion have backing fields so their setters can log each value
		/// assigned.
		/// </summary>
		[JsonIgnore]
		string _version;
		[JsonIgnore]
		string _defsVersion;

		/// <summary>
		/// Built from the other properties by ApplyData rather than read from JSON; it stays empty
		/// until ApplyData runs.
		/// </summary>
		[JsonIgnore]
		readonly Dictionary<UrlType, string> _urls = new Dictionary<UrlType, string>();

		/// <summary>
		/// Stays null until SetTimeProvider is called; the time queries then report failure.
		/// </summary>
		TimeProvider _timeProvider;
		
		/// <summary>
		/// These two timeouts are the only properties given a value before loading, so they remain
		/// in effect when the loaded data leaves them unset.
		/// </summary>
		protected Config()
		{
			OnlineTimeout = 600;
			PingTimeout = 300;
		}

		public static Config Instance
		{
			// Creates the singleton on first access; an existing instance is returned as is.
			get { return _instance ?? Create();}
		}

		public static Config Create()
		{
			_instance = new Config();
			return _instance;
		}

		#region public properties

		#region version properties

		[JsonIgnore]
		public string ServerVersion { get; set; }

		[JsonName("version")]
		public string Version
		{
			get
			{
				return _version;
			}
			private set
			{
				_version = value;
				Logger.Instance.Highlight("Build version : " + _version);
			}
		}

		[JsonIgnore]
		public string DefsVersion
		{
			get
			{
				return _defsVersion;
			}
			set
			{
				_defsVersion = value;
				Logger.Instance.Highlight("Defs version : " + _defsVersion);
			}
		}

		[JsonIgnore]
		public int LocaleVersion { get; set; }

		[JsonIgnore]
		public int ManifestVersion { get; private set; }

		#endregion
		#region common properties
		
		[JsonName("buildType")]
		public Build.BuildType BuildType { get; private set; }

		[JsonIgnore]
		public Build Build { get; private set; }

		[JsonName("resourceLoaderType")]
		public ResourceLoaderType ResourceLoaderType { get; private set; }

		[JsonName("netStatId")]
		public string NetStatId { get; private set; }

		[JsonName("networkLoaderType")]
		public string NetworkLoaderType { get; private set; }

		[JsonName("uiLockTimeout")]
		public int UiLockTimeout { get; private set; }

		[JsonName("requestTimeout")]
		public int RequestTimeout { get; private set; }

		[JsonName("tournamentTimeout")]
		public int TournamentTimeout { get; private set; }
		
		[JsonName("batchSize")]
		public int BatchSize { get; private set; }

		[JsonName("linkUsersIdCount")]
		public int LinkUsersIdCount { get; private set; }
		
		[JsonName("batchDelay")]
		public int BatchDelay { get; private set; }
		
		[JsonName("showDebugInfo")]
		public bool ShowDebugInfo { get; private set; }

		[JsonName("enableNetStat")]
		public bool EnableNetStat { get; private set; }

		[JsonName("requestAttemptsTime")]
		public Dictionary<string, object> RequestAttemptsTime { get; private set; }

		[JsonName("bundleAttemptsTime")]
		public List<float> BundleAttemptsTime { get; private set; }

		[JsonName("bundleThreadsCount")]
		public List<int> BundleThreadsCount { get; private set; }

		[JsonName("sendBatchTimerInterval")]
		public float SendBatchTimerInterval { get; private set; }
		
		[JsonName("reloadSleepTime")]
		public int ReloadSleepTime { get; private set; }

		[JsonName("proxyUrl")]
		public string ProxyUrl { get; private set; }

		[JsonName("errorLogUrl")]
		public string ErrorLogUrl { get; private set; }

		[JsonName("bundleRequestTimeout")]
		public int BundleRequestTimeout { get; private set; }

		[JsonName("onlineTimeout")]
		public int OnlineTimeout { get; private set; }

		[JsonName("pingTimeout")]
		public int PingTimeout { get; private set; }

		#endregion
		#region analytics properties

		[JsonName("statisticsDisabled")]
		public bool StatisticsDisabled { get; private set; }
		
		[JsonName("ddnaApiUrl")]
		public string DeltaDnaApiUrl { get; private set; }

		[JsonName("ddnaEngageUrl")]
		public string DeltaDnaEngageUrl { get; private set; }

		[JsonName("ddnaKey")]
		public string DeltaDnaKey { get; private set; }

		[JsonName("fyberAppId")]
		public string FyberAppId { get; private set; }

		[JsonName("fyberSecurityToken")]
		public string FyberSecurityToken { get; private set; }

		[JsonName("isTester")]
		public bool IsTester { get; private set; }

		[JsonName("applicationId")]
		public string ApplicationId { get; private set; }

		[JsonName("internalStatUrl")]
		public string InternalStatUrl { get; private set; }

		#endregion
		#region url properties

		[JsonName("getClans")]
		public string GetClansUrl { get; private set; }

		[JsonName("clansTop")]
		public string GetClansTopUrl { get; private set; }

		[JsonName("clanInfo")]
		public string ClanInfoUrl { get; private set; }

		[JsonName("getClanLogs")]
		public string ClanLogsUrl { get; private set; }

		[JsonName("execute")]
		public string ServerCommandUrl { get; private set; }

		[JsonName("cdnUrl")]
		public string CdnUrl { get; private set; }

		[JsonName("cdnUrlReserve")]
		public string CdnUrlReserve { get; private set; }
		
		[JsonName("updateUrl")]
		public string UpdateUrl { get; private set; }

		[JsonName("manifestPath")]
		public string ManifestUrl { get; private set; }

		[JsonName("assetsManifestPath")]
		public string AssetsManifestUrl { get; private set; }

		[JsonName("defsPath")]
		public string DefsUrl { get; private set; }

		[JsonName("localePath")]
		public string LocaleUrl { get; private set; }
		
		[JsonName("statusUrl")]
		public string StatusUrl { get; private set; }

		[JsonName("register")]
		public string RegisterUrl { get; private set; }

		[JsonName("checkLink")]
		public string CheckLinkUrl { get; private set; }

		[JsonName("createLink")]
		public string CreateLinkUrl { get; private set; }

		[JsonName("getLinks")]
		public string GetLinksUrl { get; private set; }

		[JsonName("checkVersion")]
		public string CheckVersionUrl { get; private set; }

		[JsonName("npcChainsTop")]
		public string NpcChainsTopUrl { get; private set; }

		[JsonName("getReplay")]
		public string GetReplayUrl { get; private set; }

		[JsonName("linkUsers")]
		public string LinkUsersUrl { get; private set; }

		[JsonName("playerInfo")]
		public string PlayerInfoUrl { get; private set; }

		[JsonName("privateInfo")]
		public string PrivateInfoUrl { get; private set; }

		[JsonName("rating")]
		public string RatingUrl { get; private set; }

		[JsonName("payments")]
		public string PaymentsUrl { get; private set; }

		[JsonName("init")]
		public string InitUrl { get; private set; }
		
		[JsonName("switch")]
		public string SwitchUrl { get; private set; }

		[JsonName("batch")]
		public string BatchUrl { get; private set; }

		[JsonName("getZdTicketFields")]
		public string ZdeskFieldOptionsUrl { get; private set; }

		[JsonName("deleteUserMessage")]
		public string DeleteUserMessageUrl { get; private set; }

		[JsonName("zdeskUrl")]
		public string ZdeskUrl { get; private set; }

		[JsonName("baseUrl")]
		public string BaseUrl { get; private set; }

		[JsonName("getClansHhPoints")]
		public string GetClanHHPoints { get; private set; }

		[JsonName("hhGroupsStatus")]
		public string GetClanHHState { get; private set; }

		[JsonName("baseUrlReserve")]
		public string BaseUrlReserve { get; private set; }

		/// <summary>
		/// Static, so the connection state is shared by every Config instance, including one
		/// replaced by Create.
		/// </summary>
		private static ReserveConnectionState _serverConnectionState = ReserveConnectionState.Normal;
		public ReserveConnectionState ServerConnectionState
		{
			get { return _serverConnectionState; }
			set
			{
				// Assigning the current value does nothing, so no duplicate statistic event is
				// sent and the URL table is not rebuilt.
				if(_serverConnectionState == value)
					return;

				_serverConnectionState = value;
				OnReserveUrlUse(value, ProxyChannelEvent.ProxyReason.Status);
			}
		}

		void OnReserveUrlUse(ReserveConnectionState value, ProxyChannelEvent.ProxyReason reasonType)
		{
			// Rebuilds the URL table first, so requests made after the switch already target the
			// hosts chosen by the new state.
			ApplyData();

			var evt = StatisticSystem.CreateEvent<ProxyChannelEvent>(false);
			evt.ReasonType = reasonType;
			// Normal has no case here, so for a return to Normal the event keeps whatever Stage
			// value CreateEvent gave it.
			switch (value)
			{
				case ReserveConnectionState.TryUseReserve:
					evt.Stage = ProxyChannelEvent.StageType.ProxyTry;
					break;
				case ReserveConnectionState.ReserveSuccess:
					evt.Stage = ProxyChannelEvent.StageType.ProxySuccess;
					break;
				case ReserveConnectionState.ReserveFailed:
					evt.Stage = ProxyChannelEvent.StageType.ProxyFails;
					break;
			}
			StatisticSystem.SendEvent(evt);
		}

		/// <summary>
		/// Every state other than Normal, including ReserveFailed, selects the reserve base URL;
		/// ActiveCdnUrl below follows the same rule for the CDN.
		/// </summary>
		public string ActiveBaseUrl { get { return ServerConnectionState == ReserveConnectionState.Normal ? BaseUrl : BaseUrlReserve; } }

		public string ActiveCdnUrl { get { return ServerConnectionState == ReserveConnectionState.Normal ? CdnUrl : CdnUrlReserve; } }
		#endregion

		#region debug properties

		[JsonName("forceCrash")]
		public CrashType ForceCrash { get; private set; }

		[JsonName("forceQuality")]
		public ShaderQuality? ForceQuality { get; private set; }

		[JsonName("logMaxFiles")]
		public int LogMaxFiles { get; private set; }

		[JsonName("logMaxFileSizeKb")]
		public int LogMaxFileSize { get; private set; }

		[JsonName("useLocalState")]
		public bool UseLocalState { get; private set; }

		[JsonName("chatHosts")]
		public List<string> ChatHosts { get; private set; }

		[JsonName("chatPort")]
		public int ChatPort { get; private set; }

		[JsonName("autotestsPort")]
		public int AutotestsPort { get; private set; }

		[JsonName("autotestsUrl")]
		public string AutotestsUrl { get; private set; }

		[JsonName("logUrgentMode")]
		public bool LogUrgentMode { get; private set; }

		#endregion

		#region server settings

		[JsonName("srPlatformId")]
		public string SrPlatformId { get; private set; }

		#endregion
		#endregion

		#region public methods

		/// <summary>
		/// Run whenever the loaded values or the connection state need to be reflected in the URL
		/// table, Build and logging mode.
		/// </summary>
		protected override void ApplyData()
		{
			Tracer.SetUrgentMode(LogUrgentMode);

			// Dictionary.Add throws on a key that is already present, so without this clear a
			// second ApplyData call, such as one from a connection-state change, would fail.
			_urls.Clear();
			_urls.Add(UrlType.Core, ActiveBaseUrl + BatchUrl);
			// Content uses the CDN root alone, and Update further down uses UpdateUrl unprefixed,
			// so it can point at any host regardless of connection state.
			_urls.Add(UrlType.Content, ActiveCdnUrl);
			_urls.Add(UrlType.Init, ActiveBaseUrl + InitUrl);
			_urls.Add(UrlType.Register, ActiveBaseUrl + RegisterUrl);
			_urls.Add(UrlType.CreateLink, ActiveBaseUrl + CreateLinkUrl);
			_urls.Add(UrlType.CheckLink, ActiveBaseUrl + CheckLinkUrl);
			_urls.Add(UrlType.GetLinks, ActiveBaseUrl + GetLinksUrl);
			_urls.Add(UrlType.CheckAppVersion, ActiveBaseUrl + CheckVersionUrl);
			_urls.Add(UrlType.PlayerInfo, ActiveBaseUrl + PlayerInfoUrl);
			_urls.Add(UrlType.PrivateInfo, ActiveBaseUrl + PrivateInfoUrl);
			_urls.Add(UrlType.RatingInfo, ActiveBaseUrl + RatingUrl);
			// The four content-file URLs are built on the CDN root, so they also switch to
			// CdnUrlReserve outside Normal state.
			_urls.Add(UrlType.ContentManifest, ActiveCdnUrl + ManifestUrl);
			_urls.Add(UrlType.AssetsManifest, ActiveCdnUrl + AssetsManifestUrl);
			_urls.Add(UrlType.Defs, ActiveCdnUrl + DefsUrl);
			_urls.Add(UrlType.Locale, ActiveCdnUrl + LocaleUrl);
			_urls.Add(UrlType.Status, ActiveBaseUrl + StatusUrl);
			_urls.Add(UrlType.SwitchLocation, ActiveBaseUrl + SwitchUrl);
			_urls.Add(UrlType.Update, UpdateUrl);
			_urls.Add(UrlType.Payments, ActiveBaseUrl + PaymentsUrl);
			_urls.Add(UrlType.LinkUsers, ActiveBaseUrl + LinkUsersUrl);
			_urls.Add(UrlType.GetReplay, ActiveBaseUrl + GetReplayUrl);
			_urls.Add(UrlType.ClansList, ActiveBaseUrl + GetClansUrl);
			_urls.Add(UrlType.ClansTop, ActiveBaseUrl + GetClansTopUrl);
			_urls.Add(UrlType.ClanInfo, ActiveBaseUrl + ClanInfoUrl);
			_urls.Add(UrlType.ServerCommand, ActiveBaseUrl + ServerCommandUrl);
			_urls.Add(UrlType.NpcChainsTop, ActiveBaseUrl + NpcChainsTopUrl);
			_urls.Add(UrlType.ClanLogs, ActiveBaseUrl + ClanLogsUrl);
			_urls.Add(UrlType.ZdeskTicketFields, ActiveBaseUrl + ZdeskFieldOptionsUrl);
			_urls.Add(UrlType.ChatClansTop, ActiveBaseUrl + GetClanHHPoints);
			_urls.Add(UrlType.GetHhStatus, ActiveBaseUrl + GetClanHHState);
			_urls.Add(UrlType.DeleteUserMessage, ActiveBaseUrl + DeleteUserMessageUrl);

			// Reset first so a manifest path without a numeric part does not keep a version from
			// an earlier call.
			ManifestVersion = 0;
			if (!string.IsNullOrEmpty(ManifestUrl))
			{
				// The version is the part just before the last dot: "manifest.12.json" splits into
				// manifest, 12 and json, giving 12, while "manifest.json" gives "manifest", which
				// fails to parse and leaves 0.
				string[] manifestUrlParts = ManifestUrl.Split('.');
				int manifestVersionTemp;
				if (manifestUrlParts.Length >= 2 && int.TryParse(manifestUrlParts[manifestUrlParts.Length - 2], out manifestVersionTemp))
				{
					ManifestVersion = manifestVersionTemp;
				} 
			}

			// Build is created from BuildType only here; Platform dereferences it, so reading
			// Platform before ApplyData has run throws.
			Build = Build.Create(BuildType);
		}
		#endregion

		/// <summary>
		/// Uses the dictionary indexer, so a UrlType not added by ApplyData, or any type before
		/// ApplyData has run, throws KeyNotFoundException.
		/// </summary>
		public string GetUrl(UrlType urlType)
		{
			return _urls[urlType];
		}

		public string Platform
		{
			get
			{
				var platform = Build.PlatformType.ToString();
				return platform.ToLowerInvariant();
			}
		}

		public string Lang { get; set; }

		/// <summary>
		/// The retry count is the length of the delay array stored under the enum's name, so a
		/// missing name throws and a value deserialized as another type fails the cast.
		/// </summary>
		public int GetMaxRetries(RequestRetriesType requestRetriesType)
		{
			return ((double[])RequestAttemptsTime[requestRetriesType.ToString()]).Length;
		}

		/// <summary>
		/// retry indexes the same array, so valid values run from 0 to GetMaxRetries minus one:
		/// with delays [1, 2.5, 5], retry 1 gives 2.5 and retry 3 throws.
		/// </summary>
		public float GetRetryDelay(RequestRetriesType requestRetriesType, int retry)
		{
			return (float)((double[])RequestAttemptsTime[requestRetriesType.ToString()])[retry];
		}

		public void SetTimeProvider(TimeProvider timeProvider)
		{
			_timeProvider = timeProvider;
		}

		/// <summary>
		/// Reports time only when a provider is set and has synced with the server; otherwise time
		/// is 0 and the result is false, so callers must check the return value.
		/// </summary>
		bool TryGetTimeCommon(out long time, bool serverTime)
		{
			if (_timeProvider != null && _timeProvider.ServerSynced)
			{
				time = serverTime ? _timeProvider.GetServerTime() : _timeProvider.GetTime();
				return true;
			}
			time = 0;
			return false;
		}

		public bool TryGetTime(out long time)
		{
			return TryGetTimeCommon(out time, false);
		}

		public bool TryGetServerTime(out long time)
		{
			return TryGetTimeCommon(out time, true);
		}

		/// <summary>
		/// Reads through Instance, so calling this before any configuration is loaded creates an
		/// empty Config and yields null URLs and key.
		/// </summary>
		public static DeltaDNA.Configuration DeltaDna()
		{
			Config config = Config.Instance;
			return new DeltaDNA.Configuration()
			{
				clientVersion = config.Version,
				environmentKey = 0,
				environmentKeyDev = config.DeltaDnaKey,
				collectUrl = config.DeltaDnaApiUrl,
				engageUrl = config.DeltaDnaEngageUrl,
				useApplicationVersion = false
			};
		}
	}
}
