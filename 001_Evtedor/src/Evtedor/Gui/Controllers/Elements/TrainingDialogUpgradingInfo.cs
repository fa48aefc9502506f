/*
 * Panel for a training ground that is upgrading. Init stores the model and time source, builds the
 * details list once and fills the timer fields; after that, Update recomputes the remaining time
 * and speed-up cost every frame.
 */
namespace Evtedor.Gui.Controllers.Elements
{
    using System.Collections.Generic;
    using Elravan.Common;
    using Elravan.Locale;
    using Evtedor.Gui.Data;
    using Evtedor.Models;
    using Evtedor.Utils;
    using UnityEngine;
    using UnityEngine.UI;

    public class TrainingDialogUpgradingInfo : MonoBehaviour
    {
        [SerializeField] private InfoDetailsElement _detailsItemPrefab;
        [SerializeField] private VerticalLayoutGroup _detailsContainer;

        [SerializeField] private Text _speedUpCostText;
        [SerializeField] private Text _durationText;

        [SerializeField] private SpritesMap _spritesMap;

        private TimeProvider _timeProvider;
        
        private TrainingGroundModel _trainingGround;

        public void Init(TrainingGroundModel trainingGround, TimeProvider timeProvider)
        {
            _trainingGround = trainingGround;
            // Both fields must be set before InitializeDetails and UpdateTime, which read them.
            _timeProvider = timeProvider;

            InitializeDetails();
            UpdateTime();
        }

        private void UpdateTime()
        {
            // Remaining time is the state's end time minus the provider's current time; the cost
            // shown is the "real" resource of GetSpeedUpCost, so both follow the clock each frame.
            var duration = _trainingGround.State.endTime - _timeProvider.GetTime();
            _durationText.text = Converter.MsToFormatedString((long)duration, false, false, false);
            _speedUpCostText.text = Formatter.SplitNumber((long)_trainingGround.GetSpeedUpCost().GetResource("real"));
        }

        void Update()
        {
            UpdateTime();
        }

        private void InitializeDetails()
        {
            // Destroy takes effect only at the end of the frame, so DetachChildren takes the old
            // entries out of the layout group right away.
            foreach (Transform child in _detailsContainer.transform)
            {
                Destroy(child.gameObject);
            }
            _detailsContainer.transform.DetachChildren();

            // Entries from GetDetailsInfo(true) are followed by one experience row taken from the
            // level def's upgrade exp.
            var detailsElementsInfo = new List<ItemDetailsEntry>(_trainingGround.GetDetailsInfo(true))
            {
                new ItemDetailsEntry(Locale.TryGet("experience"),
                                       "experience",
                                       null,
                                       Locale.TryGet("tooltip_experience"),
                                        Formatter.SplitNumber(_trainingGround.MapItemLevelDef.upgrade.exp))
            };
       
            foreach (var detailsElementInfo in detailsElementsInfo)
            {
                GameObject detailsElementGo = Instantiate(_detailsItemPrefab.gameObject);
                // worldPositionStays false keeps the prefab's local layout values under the
                // container.
                detailsElementGo.transform.SetParent(_detailsContainer.transform, false);
                var dilaritem = detailsElementGo.GetComponent<InfoDetailsElement>();
                dilaritem.Init(detailsElementInfo, _spritesMap);
            }
        }
    }
}
