/*
 * Fetches the server status document and copies its contents into the global Config: server
 * version, params, routes, locale strings and locale list, plus the region taken from the response
 * headers. On the first failure, Config.ServerConnectionState moves from None to TryUseReserve and
 * Start runs again. A second failure sets ReserveFailed and raises Error. A body that cannot be
 * parsed, or a DefsUrl still unset after the override config is reapplied, goes down the same
 * failure path. On success, DefsVersion is derived from DefsUrl and Complete is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Auth;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Log;
using Elravan.Network;
using Elravan.Server;
using Evtedor.Configuration;
using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
	public class GetStatusTask : ILoadingTask
	{
		private StatusRequest _request;
		private readonly AuthDataStorage _authStorage = new AuthDataStorage();


		public Action<ILoadingTask> Complete { get;set; }
		public Action<ILoadingTask> Error { get; set; }
		public string Region { get; private set; }
		public int Weight { get { return 10; } }

		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "GS"; } }
		public float Progress { get { return -1.0f; } }
		public string LoadingText { get { return null; } }
		public bool SendLoadingEvent { get { return true; } }

		public void Start()
		{
			// A ReserveFailed left over from an earlier run is reset, so this run gets its own
			// single retry.
			if(Config.Instance.ServerConnectionState == ReserveConnectionState.ReserveFailed)
			{
				Config.Instance.ServerConnectionState = ReserveConnectionState.None;
			}
			Tracer.Log ("Try to get server status " + Config.Instance.GetUrl (UrlType.Status), TagType.Network);
			var authData = _authStorage.GetLastSession ();
			// The request carries the user id of the last stored session, or an empty string when
			// no session is stored.
			_request = new StatusRequest (authData != null ? authData.UserId : string.Empty);
			_request.Complete += RequestOnComplete;
			_request.Error += RequestOnError;
			_request.Start ();
		}

		private void RequestOnError (HttpRequest task)
		{
			task.Complete -= RequestOnComplete;
			task.Error -= RequestOnError;
			
			// Only the first failure retries. The handlers were removed above, so the repeated
			// Start subscribes a new request without doubling the callbacks.
			if(Config.Instance.ServerConnectionState == ReserveConnectionState.None)
			{
				Config.Instance.ServerConnectionState = ReserveConnectionState.TryUseReserve;
				Tracer.LogWarning(string.Format("base url get status failed:{0}",task.ErrorCode), TagType.Network);
				Start();
				return;
			}
			
			Config.Instance.ServerConnectionState = ReserveConnectionState.ReserveFailed;
			if (Error != null)
				Error (this);
		}

		private void RequestOnComplete (HttpRequest task)
		{
			Dictionary<string, object> pars = null;
			try
			{
				// A body that parses to something other than a JSON object leaves pars null. That
				// skips the whole block below and is not treated as an error by itself.
				pars = JsonFx.Json.JsonReader.Deserialize (_request.ResponseBody) as Dictionary<string, object>;
			}
			catch (Exception ex)
			{
				ErrorMsg = "status has wrong format. " + ex.Message;
				RequestOnError (_request);
				return;
			}

			if (pars != null)
			{
				if (pars.ContainsKey ("version"))
				{
					Config.Instance.ServerVersion = (string) pars ["version"];
					UncaughtExceptionManager.CurrentSessionInfo.ServerVersion = (string) pars ["version"];
				}
				else
				{
					Config.Instance.ServerVersion = "undefined";
				}

				if (pars.ContainsKey ("params"))
				{
					Config.Instance.AppendConfig (pars ["params"] as Dictionary<string, object>);
				}

				if (pars.ContainsKey ("routes"))
				{
					Config.Instance.AppendConfig (pars ["routes"] as Dictionary<string, object>);
				}

				if (pars.ContainsKey ("strings"))
				{
					var loadedLocale = new Dictionary<string, string> ();
					var strings = pars ["strings"] as Dictionary<string, object>;
					if (strings != null)
					{
						foreach (var pair in strings)
						{
							loadedLocale.Add (pair.Key, pair.Value as string);
						}
					}
					Elravan.Locale.Locale.AddStrings (loadedLocale);
				}

				string[] locales = null;
				if (pars.ContainsKey ("locales"))
				{
					// Locales stay null unless the value is a string array, and in that case
					// InitLocalesTask receives null instead of a list.
					locales = pars ["locales"] as string[];
				}

				var initLocales = new InitLocalesTask ();
				initLocales.Start (locales != null ? locales.ToList() : null, false);

				var loadLocales = new LoadLocaleTask();
				loadLocales.Start();
			}

			ParseRegion();

			// Appending the local override file again after the server params and routes keeps it
			// last in the append order.
			InitConfigTask.LoadOverrideConfig ();

			if(Config.Instance.DefsUrl == null)
			{
				RequestOnError(_request);
				return;
			}
			
			// DefsVersion is the second-to-last dot-separated piece, so a DefsUrl ending in
			// "defs.7.json" gives "7". A URL with no dot gets the fixed fallback instead.
			var defsUrlSplitted = Config.Instance.DefsUrl.Split ('.');
			if(defsUrlSplitted.Length > 1)
			{
				Evtedor.Configuration.Config.Instance.DefsVersion = defsUrlSplitted[defsUrlSplitted.Length - 2];
			}
			else
			{
				Evtedor.Configuration.Config.Instance.DefsVersion = "dufe";
			}

			// A success after a retry is recorded as ReserveSuccess, while a first-try success
			// leaves the state unchanged.
			if(Config.Instance.ServerConnectionState == ReserveConnectionState.TryUseReserve)
			{
				Config.Instance.ServerConnectionState = ReserveConnectionState.ReserveSuccess;
			}

			task.Complete -= RequestOnComplete;
			task.Error -= RequestOnError;
			if (Complete != null)
				Complete (this);
		}

		private void ParseRegion ()
		{
			if (_request.ResponseHeaders == null)
				return;

			foreach (var key in _request.ResponseHeaders.Keys)
			{
				// Header names are compared in lower case and the first match wins. Without an
				// x-country header, Region stays null.
				if (key.ToLower () != "x-country")
					continue;

				Region = _request.ResponseHeaders [key];
				Evtedor.Statistic.Events.ClientInfo.CountryCode = Region;
				Tracer.Log ("Region parsed from status header: " + Region, TagType.Network);
				break;
			}
		}

		public void Stop ()
		{
			if(_request != null)
			{
				_request.Stop ();
			}
		}
	}
}
