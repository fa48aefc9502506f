/*
 * Queues each bundle download and runs at most _threads of them at once. Each finished download,
 * good or failed, frees its slot and starts the next in line before its caller hears back. A
 * failed download is repeated with the same url, each retry waiting the next delay of _attempts on
 * a hidden coroutine host, until the list runs out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elravan.Log;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using UnityEngine;

namespace Elravan.Evtedor.Resources.CDN
{
	/// <summary>
	/// Downloads each bundle's file from the CDN, at most threadsCount[0] at a time; a failed
	/// download is tried again after each delay of attemptsTime (seconds).
	/// </summary>
	public class BundleProvider : Resources.BundleProvider
	{
		private readonly string _url;
		private readonly int _threads;
		private readonly List<float> _attempts;
		private readonly Queue<Action> _waiting = new Queue<Action>();
		private int _running;

		public BundleProvider(string url, StringBuilder manifest, List<int> threadsCount, List<float> attemptsTime) : base(manifest)
		{
			_url = url.EndsWith("/") ? url : url + "/";
			// Only the first count is used, and it is at least 1: [3] gives 3, while [0] or null
			// gives 1.
			_threads = threadsCount != null && threadsCount.Count > 0 ? Math.Max(1, threadsCount[0]) : 1;
			// Null means no retries, so the first failure is final.
			_attempts = attemptsTime ?? new List<float>();
		}

		public override void LoadBundle(string bundleName, Action<float> progress, Action<LoaderErrorCode, string> done)
		{
			var info = GetInfo(bundleName);
			// The file name from the bundle's info when it has one, else the bundle name itself,
			// appended to the CDN base url.
			var url = _url + (info != null && !string.IsNullOrEmpty(info.File) ? info.File : bundleName);
			_waiting.Enqueue(() => Download(url, 0, progress, (code, error) =>
			{
				_running--;
				StartWaiting();
				done(code, error);
			}));
			StartWaiting();
		}

		private void StartWaiting()
		{
			while (_running < _threads && _waiting.Count > 0)
			{
				// The slot is counted before the download starts, so the cap holds while it runs.
				_running++;
				_waiting.Dequeue()();
			}
		}

		private void Download(string url, int attempt, Action<float> progress, Action<LoaderErrorCode, string> done)
		{
			var loader = new RawLoader(url, false);
			loader.Complete += l =>
			{
				if (progress != null)
					progress(1f);
				done(LoaderErrorCode.None, null);
			};
			loader.Error += l =>
			{
				// attempt indexes the delay list: with [2, 5] the first failure waits 2 s, the
				// second waits 5 s, and the third reports its error.
				if (attempt >= _attempts.Count)
				{
					done(l.ErrorCode, l.ErrorMessage);
					return;
				}
				Tracer.LogWarning("Bundle " + url + " failed, retry " + (attempt + 1), TagType.Resources);
				Retry.After(_attempts[attempt], () => Download(url, attempt + 1, progress, done));
			};
			loader.Load(WebRequestFactory.Instance.CreateWebRequest(url));
		}

		/// <summary>
		/// Runs an action after a delay in seconds.
		/// </summary>
		private class Retry : MonoBehaviour
		{
			private static Retry _instance;

			public static void After(float seconds, Action action)
			{
				if (_instance == null)
				{
					var go = new GameObject("BundleRetry");
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<Retry>();
				}
				_instance.StartCoroutine(Wait(seconds, action));
			}

			private static System.Collections.IEnumerator Wait(float seconds, Action action)
			{
				yield return new WaitForSeconds(seconds);
				action();
			}
		}
	}
}
