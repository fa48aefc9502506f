/*
 * Shows the refill state for the NPC chain event that was last opened when Init ran. While
 * recovery packs remain, it shows pack icons and a count-over-capacity label; otherwise it shows
 * real-currency icons and the refill cost, plus a countdown to the next pack spawn. Both
 * subscribed change events end in UpdateRecoveryPacks, which caches the spawn time, restarts the
 * countdown and refreshes icons, labels and buttons. OnDisable stops the countdown and OnEnable
 * rebuilds it.
 */
using System;
using System.Collections;
using Evtedor.Locales;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.NpcChain
{
    public class NpcChainRefillBlock : MonoBehaviour, IDisposable
    {
        [SerializeField]
        private Sprite _realIcon;
        [SerializeField]
        private Sprite _recoveryPackIcon;
        [SerializeField]
        private Image[] _icons;
        [SerializeField]
        private RectTransform _refillButton;
        [SerializeField]
        private RectTransform _changeButton;
        [SerializeField]
        private RectTransform _changeCost;
        [SerializeField]
        private Text _refillHint;
        [SerializeField]
        private Text[] _refillValues;

        private ISharedLogic _logic;
        private Models.NpcChainRecoveryPackModel _model;
        private IDataCenter _dataCenter;
        
        private string _eventId;
        /// <summary>
        /// Cached on each refresh; the countdown subtracts the current time from it, so it changes
        /// only when UpdateRecoveryPacks runs.
        /// </summary>
        private long _nextSpawn;
        private Coroutine _hintCoroutine;

        public void Init(ISharedLogic logic, IDataCenter dataCenter)
        {
            this._logic = logic;
            this._dataCenter = dataCenter;

            // This id keys both the chain data and the pack model below, and Dispose uses it again
            // to unsubscribe.
            this._eventId = dataCenter.NpcChainsModel.LastOpenedNpcChainEventId;

            // Removing before adding keeps a repeated Init from attaching the handler twice; the
            // pack model uses the same pattern.
            dataCenter.NpcChainsModel.ChainData[this._eventId].stateChanged -= this.OnStateChanged;
            dataCenter.NpcChainsModel.ChainData[this._eventId].stateChanged += this.OnStateChanged;

            this._model = dataCenter.NpcChainsModel.RecoveryPacks[this._eventId];
            this._model.recoveryPacksChanged -= this.UpdateRecoveryPacks;
            this._model.recoveryPacksChanged += this.UpdateRecoveryPacks;
            this.UpdateRecoveryPacks();
        }

        public void Dispose()
        {
            this.StopHintCoroutine();

            if (this._model != null)
            {
                this._model.recoveryPacksChanged -= this.UpdateRecoveryPacks;
            }
            
            // Each link is checked before indexing, so Dispose can run even if Init never ran or
            // this event's chain entry is gone.
            if (this._dataCenter != null && this._dataCenter.NpcChainsModel != null && this._dataCenter.NpcChainsModel.ChainData != null && this._dataCenter.NpcChainsModel.ChainData.ContainsKey(this._eventId))
            {
                this._dataCenter.NpcChainsModel.ChainData[this._eventId].stateChanged -= this.OnStateChanged;
            }
        }

        void OnStateChanged( int state )
        {
            UpdateRecoveryPacks();
        }

        void UpdateRecoveryPacks()
        {
            if (this._model == null)
            {
                return;
            }

            this._nextSpawn = (long)this._model.GetNextSpawnTime();

            // UpdateHint may return early on an inactive object, but the steps after it still run,
            // so icons, labels and buttons stay current while hidden.
            this.UpdateHint();

            if (this._model.GetRecoveryPacksNumber() > 0)
            {
                this.SetRefillForPack();
            }
            else
            {
                this.SetRefillForReal();
            }

            this.UpdateButtons();
        }

        private void UpdateButtons()
        {
            // The refill button needs an unlocked event outside preview state; the change button
            // depends only on the tutorial step, and its cost only on the lock.
            this._refillButton.gameObject.SetActive(!this._logic.Queries.NpcChain.IsEventLocked(this._eventId) && !Evtedor.GameStateTools.IsPreview(GameStateManager.GameState));
            this._changeButton.gameObject.SetActive(this._logic.Queries.IsTutorDone("npcChainRecover0"));
            this._changeCost.gameObject.SetActive(!this._logic.Queries.NpcChain.IsEventLocked(this._eventId));
        }

        private void SetRefillForPack()
        {
            foreach (var icon in this._icons)
            {
                icon.sprite = this._recoveryPackIcon;
            }

            var refillText = Elravan.Locale.Locale.TryGet("npcchain_refill_button_value", this._model.GetRecoveryPacksNumber(), this._model.GetRecoveryPacksCapacity());
            foreach (var refillValue in this._refillValues)
            {
                refillValue.text = refillText;
            }
        }

        private void SetRefillForReal()
        {
            foreach (var icon in this._icons)
            {
                icon.sprite = this._realIcon;
            }

            var refillText = _logic.Queries.NpcChain.GetReallRecoverCost(this._eventId).ToString();
            foreach (var refillValue in this._refillValues)
            {
                refillValue.text = refillText;
            }
        }

        private void UpdateHint()
        {
            // A coroutine cannot be started on an inactive object, so the countdown is skipped
            // here and OnEnable starts it later.
            if (!this.gameObject.activeInHierarchy)
            {
                return;
            }

            this.StopHintCoroutine();
            // Visible only below capacity, e.g. 2 of 3 packs.
            _refillHint.gameObject.SetActive(this._model.GetRecoveryPacksNumber() < this._model.GetRecoveryPacksCapacity());

            if (this.gameObject.activeSelf)
            { 
                this._hintCoroutine = this.StartCoroutine(this.UpdateHintCoroutine());
            }
        }

        private void StopHintCoroutine()
        {
            if (this._hintCoroutine != null)
            {
                this.StopCoroutine(this._hintCoroutine);
                this._hintCoroutine = null;
            }
        }

        private IEnumerator UpdateHintCoroutine()
        {
            // Rechecked every second; once the count reaches capacity the loop ends and the hint
            // hides. Example: next spawn 90000 and now 30000 give 60000 ms to format.
            while (this._model.GetRecoveryPacksNumber() < this._model.GetRecoveryPacksCapacity())
            {
                var now = this._logic.TimeProvider.GetTime();
                var remain = this._nextSpawn - now;
                this._refillHint.text = Converter.MsToFormatedString(remain);
                yield return new WaitForSeconds(1f);
            }

            this._refillHint.gameObject.SetActive(false);
        }

        private void OnDisable()
        {
            this.StopHintCoroutine();
        }

        private void OnEnable()
        {
            this.UpdateRecoveryPacks();
        }
    }
}
