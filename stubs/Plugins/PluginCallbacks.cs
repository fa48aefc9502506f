// Helper of the stand-ins in this assembly (not a stand-in itself). The SDKs answer the game from
// their native side on a later frame; the stand-ins do the same: Post queues an answer, and the
// next Update of this behaviour (on its own object, made at the first Post) delivers it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Plugins
{
    internal class PluginCallbacks : MonoBehaviour
    {
        private static readonly List<Action> _queue = new List<Action>();
        private static PluginCallbacks _instance;

        internal static void Post(Action answer)
        {
            _queue.Add(answer);
            if (_instance == null)
            {
                var host = new GameObject("PluginCallbacks");
                DontDestroyOnLoad(host);
                _instance = host.AddComponent<PluginCallbacks>();
            }
        }

        private void Update()
        {
            var due = _queue.ToArray();
            _queue.Clear();
            foreach (var answer in due)
            {
                try
                {
                    answer();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            }
        }
    }
}
