using Elravan.Locale;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Fx.Chest
{
    /// <summary>
    /// Mission progress line: after a battle it shows a quest's progress text, and in the
    /// missions list it marks the mission in progress with its description.
    /// </summary>
    public class EndBattleMissionElement : MonoBehaviour
    {
        [SerializeField]
        private Text _descriptionText;

        public void Init(ISharedLogic logic, MissionQuestState questState)
        {
            var requiredCount = questState.requiredCount;
            // Format arguments are count, required and remaining, as in the missions list.
            Init(logic, Locale.TryGet(logic.Defs.missionQuests[questState.defId].shortDesc, questState.count, requiredCount,
                Formatter.SplitNumber(requiredCount - questState.count)));
        }

        public void Init(ISharedLogic logic, string description)
        {
            _descriptionText.text = description;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
