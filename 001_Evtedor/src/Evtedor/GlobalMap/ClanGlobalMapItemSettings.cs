/*
 * Adds to the map item settings the two prefabs that ClanGlobalMapItemMenuManager instantiates:
 * the time progress bar and the member info bubble.
 */
using UnityEngine;

namespace Evtedor.GlobalMap 
{
    public class ClanGlobalMapItemSettings : GlobalMapItemSettings
    {
        [SerializeField]
        private GameObject _progressBarPrefab;

        [SerializeField]
        private GameObject _infoBubblePrefab;

        public GameObject ProgressBarPrefab {
            get { return _progressBarPrefab; }
        }

        public GameObject InfoBubblePrefab {
            get { return _infoBubblePrefab; }
        }
    }
}
