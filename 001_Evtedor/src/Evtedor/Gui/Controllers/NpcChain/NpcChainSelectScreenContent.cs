/*
 * Lists the player's chain events in a carousel and rebuilds the list whenever the chain data
 * changes. Init subscribes either to the whole-dictionary change, while it is still null, or to
 * per-item changes. FillEntries then selects and sorts the entries, and the carousel is created
 * from them once. Every change goes through Reinit, which stops coroutines, tears down the
 * carousel and its children, and calls Init again. ShowItem scrolls to an entry, mapping a child
 * event to its set's entry, and highlights it for three seconds. Dispose removes the
 * subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Locale;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers.NpcChain
{
    /// <summary>
    /// 各个活动的显示内容
    /// </summary>
    internal class NpcChainSelectScreenContent : ScreenCarouselContent<NpcChainSelectScreenElementData>
    {
        /// <summary>
        /// Holds the set ids already added during the current FillEntries pass, so only the first
        /// qualifying event of a set gets an entry.
        /// </summary>
        private readonly HashSet<string> _npcChainsSets = new HashSet<string>(); 

        [SerializeField] private Text _noElementsToShowWarning;

        public override void Init()
        {
            // While the player has no chain dictionary, nothing can be listed yet. Remove-then-add
            // keeps a single handler even when Init runs repeatedly.
            if (_logic.Data.self.npcChains == null)
            {
                _logic.Data.self.npcChainsChanged -= OnNpcChainsChanged;
                _logic.Data.self.npcChainsChanged += OnNpcChainsChanged;
                return;
            }

            _logic.Data.self.npcChains.ItemChanged -= OnItemChanged;
            _logic.Data.self.npcChains.ItemChanged += OnItemChanged;

            FillEntries();

            // The carousel is built only once. Reinit sets it to null to force a rebuild with the
            // new entries.
            if (_carousel == null)
            {
                var scrollElementSize = _itemPrefab.RectTransform().rect.size;
                _carousel = new Carousel<NpcChainSelectScreenElementData>(_scrollRect, this, size: scrollElementSize);
                _carousel.Init(_entries);
            }
            _scrollRect.Content.GetChildren(z => z.activeSelf, _ => _noElementsToShowWarning.gameObject.SetActive(false));
        }

        /// <summary>
        /// Clears the highlight after the delay. StopAllCoroutines in Reinit or Dispose cancels
        /// this, which leaves that data's Highlight unchanged.
        /// </summary>
        private IEnumerator DelayedDisableHighlightForData(NpcChainSelectScreenElementData data, float delay)
        {
            yield return new WaitForSeconds(delay);
            data.Highlight = false;
        }

        /// <summary>
        /// Returns the primary sort key: 0 for a stored event in the ON state and 1 for any other
        /// stored event. It returns 2 when chain data is missing, the event is not stored, or the
        /// player is below minLevel. For example, a level 5 player with minLevel 8 gets 2 even if
        /// the event is ON.
        /// </summary>
        private int GetEntryOrder(NpcChainSelectScreenElementData entry)
        {
            if (_logic.Data.self.npcChains == null || _dataCenter.PlayerModel.Level < entry.ChainEventDef.minLevel) return 2;
            var ev = _logic.Data.self.npcChains.ContainsKey(entry.NpcChainEventDefId) ? _logic.Data.self.npcChains[entry.NpcChainEventDefId] : null;
            if (ev == null) return 2;
            if (ev.state == ChainEvent.ON) return 0;
            return 1;
        }

        private void FillEntries()
        {
            var npcChainsSetsDesc = new List<NpcChainSelectScreenElementData>();
            _npcChainsSets.Clear();
            var npcChains = _logic.Defs.npcChains.events;
            foreach (var val in npcChains)
            {
                // An event is listed only when it is stored for the player and HasEvent confirms
                // it. A later event from an already listed set is skipped.
                if (_logic.Data.self.npcChains.ContainsKey(val.Key) && _logic.Queries.NpcChain.HasEvent(val.Key) && !(val.Value.chainsSetId != null && _npcChainsSets.Contains(val.Value.chainsSetId)))
                {
                    var stage = _logic.Queries.NpcChain.GetCurrentStageIndex(val.Key);
                    var item = new NpcChainSelectScreenElementData(val.Key, val.Value, stage, _logic.Defs.npcChains.restrictions);
                    npcChainsSetsDesc.Add(item);
                    if (val.Value.chainsSetId != null)
                    {
                        _npcChainsSets.Add(val.Value.chainsSetId);
                        // Only set members load child data. GetScrollEntry later searches that
                        // child data.
                        item.SetChildsData(_logic);
                    }
                }
            }

            _entries.Clear();
            // OrderBy is stable, and ties are broken by the remaining time, shortest first. For
            // example, entries with 3000 and 5000 left sort in that order.
            _entries.AddRange(npcChainsSetsDesc.OrderBy(GetEntryOrder).ThenBy(z=>DurationOrder(z.NpcChainEventDefId)));
        }

        public override void ShowItem(string element, bool highlight = true, Action cb = null)
        {
            var entry = GetScrollEntry(element);
            if (entry == null) return;
            entry.Highlight = highlight;

            // The highlight lasts three seconds after the scroll starts.
            var delay = 3f;
            _carousel.ScrollTo(entry, cb);
            StartCoroutine(DelayedDisableHighlightForData(entry, delay));
        }

        private long DurationOrder(string defId)
        {
            // Remaining time is duration minus elapsed. It goes negative once elapsed passes the
            // duration, and such entries sort before all others with the same order.
            return _dataCenter.NpcChainsModel.GetDuration(defId) - _dataCenter.NpcChainsModel.GetElapsed(defId);
        }

        public override ICarouselItem<NpcChainSelectScreenElementData> Create(RectTransform parent)
        {
            var element = _itemPrefab.gameObject.InstantiateInParent<NpcChainSelectScreenElement>(parent, false);
            element.SetEnvironment(_dataCenter, _guiManager, _logic);
            // Elements can ask for a full rebuild, for example after their own state changes.
            element.ReinitRequired += Reinit;
            return element;
        }

        private void OnNpcChainsChanged(Dictionary<string, ChainEvent> events)
        {
            // Unsubscribes because this handler is one-shot. Init then subscribes to ItemChanged
            // if the dictionary now exists, or subscribes here again if it is still null.
            _logic.Data.self.npcChainsChanged -= OnNpcChainsChanged;
            Reinit();
        }

        private void OnItemChanged(string id, ChainEvent chainEvent)
        {
            Reinit();
        }

        private void Reinit()
        {
            // Pending highlight resets are stopped before the entries they refer to are replaced.
            StopAllCoroutines();
            if(_carousel == null) { Init(); return; }
            _carousel.Clear();
            _carousel = null;
            // Removes the old element objects so the new carousel does not append to them.
            _scrollRect.Content.RemoveAllChildren(z => z != null);
            Init();
        }

        public void Dispose()
        {
            StopAllCoroutines();
            _logic.Data.self.npcChainsChanged -= OnNpcChainsChanged;
            if (_logic.Data.self.npcChains != null)
            {
                _logic.Data.self.npcChains.ItemChanged -= OnItemChanged;
            }
        }

        protected override NpcChainSelectScreenElementData GetScrollEntry(string element)
        {
            var entry = _entries.FirstOrDefault(z => z.NpcChainEventDefId == element);
            // An id with no top-level entry, or one that belongs to a child item, resolves to the
            // set entry whose ChildsData contains it. This is how ShowItem can target an event
            // that FillEntries skipped because its set was already listed.
            return entry == null || entry.IsChildItem ? _entries.FirstOrDefault(z => z.ChildsData.Any(x => x.NpcChainEventDefId == element)) : entry;
        }
    }
}
