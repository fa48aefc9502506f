/*
 * Builds a checklist of mission marks with optional text in place of the go-to button. Each Init
 * destroys the previous rows and makes one or two new rows from the row prefab, splitting the
 * total evenly. Only the first row that still has unfinished missions may mark its next mission as
 * current, which the flag carries from row to row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class InboxEventMissionCheckmarks : MonoBehaviour
    {
        [SerializeField] 
        private Button _gotoButton;
        [SerializeField]
        private Text _text;
        [SerializeField]
        private GameObject _missionCheckmarks;
        [SerializeField]
        private InboxEventMissionCheckmarksRow _rowPrefab;

        private readonly List<InboxEventMissionCheckmarksRow> _rows = new List<InboxEventMissionCheckmarksRow>();

        public void Init(int totalCount, int completeCount, string text = null)
        {
            // With text the message replaces the go-to button; without text the button shows and
            // the message hides.
            _text.gameObject.SetActive(text != null);
            if (text != null)
            {
                _text.text = text;
            }

            _missionCheckmarks.gameObject.SetActive(true);
            _gotoButton.gameObject.SetActive(text == null);

            foreach (var row in _rows)
            {
                // Unparenting first takes the row out of the layout now, because Destroy only
                // removes it at the end of the frame.
                row.transform.SetParent(null);
                Destroy(row.gameObject);
            }
            _rows.Clear();

            // More than 4 missions use two rows; 7 missions give 4 per row, so the rows hold 4 and
            // 3.
            var rowCount = totalCount > 4 ? 2 : 1;
            var itemsPerRow = Mathf.CeilToInt(totalCount/(float) rowCount);

            int offsetCount = 0;
            var flagShowOneFromLast = false;

            for (int rowIndex = 0; rowIndex < rowCount; ++rowIndex)
            {
                // With 7 total and 5 done, the first row holds 4 of 4 done and the second 3 with 1
                // done.
                var rowTotalCount = Mathf.Clamp(totalCount - rowIndex*itemsPerRow, 0, itemsPerRow);
                var rowCompleteCount = Mathf.Clamp(completeCount - rowIndex*itemsPerRow, 0, itemsPerRow);
                var row = _rowPrefab.gameObject.InstantiateInParent<InboxEventMissionCheckmarksRow>(_missionCheckmarks.transform, false);
                // этот костыль отображает следующее не выполненное событие в случае, если выполненно события кратно 4
                // например если furyHpProgressStep == 5 и currentQuests == 5, то в чек лист будут показыватся 5 + 1
                // визуально это показывает, что 5е выполнено, а 6е доступно для активации
                row.Init(rowTotalCount, rowCompleteCount, completeCount > -1 && !flagShowOneFromLast && rowCompleteCount < rowTotalCount, rowIndex%2 != 0 && offsetCount == rowTotalCount);
                _rows.Add(row);
                offsetCount = rowTotalCount;

                // A completeCount of -1 or less never marks a current mission.
                if (completeCount > -1 && !flagShowOneFromLast && rowCompleteCount < rowTotalCount)
                {
                    flagShowOneFromLast = true;
                }
            }
        }
    }
}
