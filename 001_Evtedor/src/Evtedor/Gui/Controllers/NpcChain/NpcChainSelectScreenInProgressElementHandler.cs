/*
 * Fills the in-progress panel of a chain entry with completed versus total cells and the chosen
 * difficulty label. It also keeps the navigation callback that ContinueClicked invokes. The parent
 * element calls Handle on each in-progress init. Dispose runs from the parent's Clear or from
 * OnDestroy and drops the callback, so later clicks do nothing.
 */
using System;
using Elravan.Locale;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.NpcChain
{
    public class NpcChainSelectScreenInProgressElementHandler : MonoBehaviour
    {
        [SerializeField]
        private Text _currentProgress;
        [SerializeField]
        private Text _currentDifficulty;

        private Action _onGoToClick;

        public void Handle(Action onGoToClick, ISharedLogic logic, NpcChainSelectScreenElementData data)
        {
            _onGoToClick = onGoToClick;
            _currentProgress.text = Locale.TryGet("current_max_format",
                logic.Queries.NpcChain.GetCompletedCellsCountInNpcChain(data.NpcChainEventDefId),
                logic.Queries.NpcChain.GetTotalCellsCountInNpcChain(data.NpcChainEventDefId));

            // The stored difficulty string is compared with the lowercased enum name, "hard". Any
            // other value, including "normal", shows the normal label. The indexer relies on the
            // parent's Init having already confirmed that the record exists.
            bool isHard = logic.Data.self.npcChains[data.NpcChainEventDefId].difficulty == NpcChainSelectScreenAvailableElementHandler.Difficulties.Hard.ToString().ToLowerInvariant();
            _currentDifficulty.text = Locale.TryGet(isHard ? "npcchain_select_dialog_hard_label" : "npcchain_select_dialog_normal_label");
        }

        public void ContinueClicked()
        {
            if (_onGoToClick != null)
            {
                _onGoToClick();
            }
        }

        public void Dispose()
        {
            _onGoToClick = null;
        }

        private void OnDestroy()
        {
            Dispose();
        }
    }
}
