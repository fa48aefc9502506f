/*
 * Fills one row of mission marks, placing an icon per mission and a connector between neighbouring
 * icons, all instantiated under this object. Icons before completeCount use the complete sprite,
 * the icon at completeCount uses the current sprite when showCurrent is set, and the rest use the
 * next sprite. An optional offset object shifts the row.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class InboxEventMissionCheckmarksRow : MonoBehaviour
    {
        [SerializeField]
        private GameObject _offsetObject;
        [SerializeField]
        private GameObject _iconPrefab;
        [SerializeField]
        private GameObject _connectorPrefab;
        [SerializeField]
        private Sprite _complete;
        [SerializeField]
        private Sprite _current;
        [SerializeField]
        private Sprite _next;
        [SerializeField]
        private Sprite _connectorComplete;
        [SerializeField]
        private Sprite _connectorNext;

        public void Init(int totalCount, int completeCount, bool showCurrent, bool offset)
        {
            _offsetObject.SetActive(offset);

            for (int part = 0; part < totalCount; part++)
            {
                var image = _iconPrefab.InstantiateInParent<Image>(transform, false);

                image.sprite = part < completeCount
                    ? _complete
                    : part == completeCount && showCurrent
                        ? _current
                        : _next;

                // The last icon gets no connector, so 4 icons make 3 connectors.
                if (part == totalCount - 1) break;

                image = _connectorPrefab.InstantiateInParent<Image>(transform, false);
	            // A connector counts as complete when the icon before it is complete; with 2 of 4
	            // done, the first two connectors are complete and the third is not.
	            image.sprite = part < completeCount
		            ? _connectorComplete
		            : _connectorNext;
            }
        }
    }
}
