/*
 * Builds the tooltip rows for one chain event element and turns the Normal and Hard buttons into a
 * difficulty choice. Handle stores the logic, data and navigation callback, then always fills the
 * normal advantages list. Only when the current stage offers more than one difficulty does it show
 * the selector, set both headers and fill the hard advantages and threats. Both click methods go
 * through GoToItemClicked, which either navigates at once for an event already started or sets the
 * difficulty first. Dispose drops the callback and empties the three row containers, so that a
 * later Handle call starts from empty lists.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Locale;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Elravan.Log;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.NpcChain
{
    /// <summary>
    ///显示可用活动的元素操作挂件
    /// </summary>
    public class NpcChainSelectScreenAvailableElementHandler : MonoBehaviour
    {
        /// <summary>
        /// Member names, once lowercased, are the keys looked up in a stage's difficulties, so Hard
        /// is matched as "hard".
        /// </summary>
        public enum Difficulties
        {
            Normal,
            Hard
        }

        [SerializeField] private RectTransform _normalAdvantagesContainer;
        [SerializeField] private RectTransform _selectDifficultyContainer;
        [SerializeField] private RectTransform _normalPanel;
        [SerializeField] private RectTransform _hardPanel;
        [SerializeField] private RectTransform _threatsContainer;
        [SerializeField] private RectTransform _advantagesContainer;
        [SerializeField] private Text _itemPrefab;

        [SerializeField] private Text _previewNormalHeader;
        [SerializeField] private Text _previewHardHeader;

        private NpcChainSelectScreenElementData _data;
        private ISharedLogic _logic;
        private Action _goToAction;

        public void Handle(Action goToAction, ISharedLogic logic, NpcChainSelectScreenElementData data)
        {
            _logic = logic;
            _data = data;
            _goToAction = goToAction;
            InitNormalTooltipValues();

            // With zero or one difficulty only the normal panel is shown, and neither hard list is
            // built.
            if (data.ChainEventDef.stages[data.StageIndex].difficulties.Count <= 1)
            {
                _selectDifficultyContainer.gameObject.SetActive(false);
                _normalPanel.gameObject.SetActive(true);
                _previewNormalHeader.gameObject.SetActive(false);
                return;
            }
            _selectDifficultyContainer.gameObject.SetActive(true);
            _previewNormalHeader.gameObject.SetActive(true);
            // Both previews share the same localized event name as their header.
            _previewNormalHeader.text = Locale.TryGet(data.ChainEventDef.name);
            _previewHardHeader.text = Locale.TryGet(data.ChainEventDef.name);

            InitHardTooltipValues();
        }

        private void InitNormalTooltipValues()
        {
            foreach (var nameValue in _data.NormalAdvantagesListForTooltip)
            {
                // Each string becomes a new copy of the Text prefab; copies stay in the container
                // until Dispose clears it.
                var itemGO = _itemPrefab.gameObject.InstantiateInParent<Text>(_normalAdvantagesContainer, false);
                itemGO.text = nameValue;
            }
        }

        private void InitHardTooltipValues()
        {
            foreach (var nameValue in _data.AdvantagesListForTooltip)
            {
                var itemGO = _itemPrefab.gameObject.InstantiateInParent<Text>(_advantagesContainer, false);
                itemGO.text = nameValue;
            }
            // Disadvantages go to the threats container, and advantages go to their own container,
            // so the two lists stay separate.
            foreach (var nameValue in _data.DisadvantagesListForTooltip)
            {
                var itemGO = _itemPrefab.gameObject.InstantiateInParent<Text>(_threatsContainer, false);
                itemGO.text = nameValue;
            }
        }

        public void Dispose()
        {
            _goToAction = null;
            _advantagesContainer.RemoveAllChildren();
            _threatsContainer.RemoveAllChildren();
            _normalAdvantagesContainer.RemoveAllChildren();
        }

        /// <summary>
        /// An event that is already stored for the player and already started needs no difficulty,
        /// so the method only navigates. Otherwise the chosen difficulty is checked against the
        /// stage definition and then sent as a command.
        /// </summary>
        private void GoToItemClicked(Difficulties difficulty)
        {
            if (_logic.Data.self.npcChains.ContainsKey(_data.NpcChainEventDefId))
            {
                if (_logic.Queries.NpcChain.IsEventStarted(_data.NpcChainEventDefId))
                {
                    if(_goToAction != null) _goToAction();
                    return;
                }
            }

            var stage = _data.StageIndex;
            // The length check runs before the stage is indexed, which keeps an out-of-range
            // StageIndex from throwing. The short-circuit matters here.
            if (_data.ChainEventDef.stages.Length <= _data.StageIndex || !_data.ChainEventDef.stages[stage].difficulties.ContainsKey(difficulty.ToString().ToLowerInvariant()))
            {
                Tracer.LogWarning("Invalid npc chain stage or difficultyId");
                return;
            }

            // Navigation runs inside the command's callback, so it is not called directly after
            // the command is issued.
            _logic.Commands.SetUpChainEventDifficulty(_data.NpcChainEventDefId, difficulty.ToString().ToLowerInvariant(),
                () =>
                {
                    if(_goToAction != null) _goToAction();
                });
        }

        public void ClickNormal()
        {
            GoToItemClicked(Difficulties.Normal);
        }

        public void ClickHard()
        {
            GoToItemClicked(Difficulties.Hard);
        }
    }
}
