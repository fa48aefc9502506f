/*
 * Starts the game once the terms of use are accepted, then reacts to the app pausing, resuming and
 * quitting. A coroutine started in Awake waits for acceptance before setting up logging, the
 * shared service container, exception handling and statistics, and then hands over to
 * GameStateManager. On pause it sends the pending batch; on resume it either reloads the app after
 * a long sleep or resumes the game.
 */
using System;
using System.Collections;
using Elravan.Common;
using Elravan.Log;
using Evtedor;
using Evtedor.Common;
using Evtedor.Configuration;
using Evtedor.Services.ViewServices;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor
{
	public class Core : MonoBehaviour
	{
		public GameObject _globalMap;
		/// <summary>
		/// Static so the container outlives this component; later runs reuse it and only clear its
		/// registrations.
		/// </summary>
		static IServiceContainer _container;

		IEnumerator Initializing()
		{
			TermsOfUse tempComponent = gameObject.AddComponent<TermsOfUse>();

			// Checks once per frame; nothing below runs until the terms are accepted.
			while (!tempComponent.IsAccepted)
				yield return null;

			Destroy(tempComponent);

			GameStateManager.InitLogger();

			if (_container == null)
			{
				_container = new Container();

				InitContainer.Init(_container);
			}

			else
				_container.UnRegisterAll();

			UncaughtExceptionManager.Init();

			StatisticSystem.AppStart();

			GameStateManager.InitGame(_globalMap, GetComponent<FpsMeter>(), _container);
		}

		private void Awake()
		{
			ShaderQualitySwitcher.SetupShaderQuality(ShaderQualitySwitcher.GetQuality());

			StartCoroutine(Initializing());
		}

		DateTime _startPauseTime;
		bool _isPaused;

		void OnApplicationPause(bool pause)
		{
			Tracer.Log("OnApplicationPause " + pause);
			UncaughtExceptionManager.PausedBeforeExit = pause;

			if (pause)
			{
				_isPaused = true;
				_startPauseTime = DateTime.UtcNow;
				SendBatch();
			}
			else
			{
				// A resume without a recorded pause is ignored, since _startPauseTime would not be
				// valid.
				if (_isPaused)
				{
					_isPaused = false;
					// Measured in seconds against ReloadSleepTime: with a limit of 300, a
					// 400-second pause reloads the app and a 200-second pause resumes it.
					if ((DateTime.UtcNow - _startPauseTime).TotalSeconds > Config.Instance.ReloadSleepTime)
					{
						var sessionEndEvent = StatisticSystem.CreateEvent<SessionEndEvent>(false);
						if (sessionEndEvent != null)
						{
							sessionEndEvent.SessionDuration =
								(int) (_startPauseTime - StatisticSystem.SessionStarTime).TotalSeconds;
							sessionEndEvent.EndCode = "session_end";
							StatisticSystem.SetSessionData(sessionEndEvent);
							StatisticSystem.SendEvent(sessionEndEvent);
						}

						GameStateManager.ReloadApp("Reload after sleep");
					}
					else
					{
						GameStateManager.Resume();
					}
				}
			}
		}

		void OnApplicationQuit()
		{
			SendBatch();
		}

		void SendBatch()
		{
			// No batch is sent while a fight is in progress, whether on pause or on quit.
			if (!GameStateTools.IsFight(GameStateManager.GameState))
			{
				GameStateManager.SendBatch(false);
			}
		}
	}
}
