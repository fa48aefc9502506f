/*
 * Configures one floating marker over a global map cell, ship or special reward by turning its
 * child images, level texts, timers and clan logo on or off. Each public Init variant sets a
 * different mix of parts and ends by wiring pointer callbacks through InitEventTrigger;
 * SetInteractable later toggles that same trigger. The cell-based variants share a private Init
 * that works out the cell kind from its definition type. Three flags record which parts are on and
 * together drive Visible. Sprites loaded by name are held in _localIconResource and released in
 * OnDestroy. SetVisibleWithFade fades the whole marker through its canvas group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;
using Evtedor.Clans;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.GlobalMap;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using Elravan.Common.Resources;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using Elravan.Resources;
using Elravan.Common;
using System.Linq;
using Evtedor.Input;

namespace Evtedor.Gui.Controllers.Elements
{
    public class GlobalItemBubble : MonoBehaviour
    {
        public enum RewardType
        {
            HeroParts,
            Abilities,
        }

        [SerializeField]
        private Image _npcBack;

        [SerializeField]
        private Text _npcLevel;

        [SerializeField]
        private Image _bubbleBack;

        [SerializeField]
        private Image _resourceIcon;

        [SerializeField]
        private Image _fiendIcon;

        [SerializeField]
        private Image _fiendIconBack;

        [SerializeField]
        private Image _fiendIconHeroUndefined;

        [SerializeField]
        private Image _fiendIconHeroBack;

        [SerializeField]
        private Image _keyIcon;

        [SerializeField]
        private GameObject _levelBack;

        [SerializeField]
        private GameObject _resourceObject;

        [SerializeField]
        private Text _level;

        [SerializeField]
        private ClanLogoRenderer _clanLogoRenderer;

        [SerializeField]
        private CanvasGroup _canvasGroup;

        [SerializeField]
        private TimeProgressBar _timeProgressBar;

        [SerializeField]
        private TimeProgressBar _timeRevealProgress;

        [SerializeField]
        private Image _flag;

        [SerializeField] 
        private SpritesMap _spriteMap;

        [SerializeField] 
        private GameObject _triggerContainer;

        /// <summary>
        /// Trigger returned by GuiEventProxy in InitEventTrigger; SetInteractable enables or
        /// disables it, and does nothing before any Init has run.
        /// </summary>
        private ExtendedEventTrigger _eventTrigger;

        private bool _isBubbleActive;
        private bool _isNpcActive;
        private bool _timeProgressBarActive;
        /// <summary>
        /// Set only by InitClanBubble when the cell has a carrier and a logo, and by InitHeavyShip.
        /// It is never reset to null.
        /// </summary>
        private int? _clanLogo;
        private DefData _defs;
        private IResource<Sprite> _localIconResource;

        /// <summary>
        /// Not read or written by any method of this class.
        /// </summary>
        private ITickEvent _revealIconTick;

        /// <summary>
        /// Optional check that can hide a story cell's bubble; the private Init only consults it
        /// when the cell is a story cell.
        /// </summary>
        private Func<bool> _showMissionAccessor;
        /// <summary>
        /// The running fade coroutine, kept so that a new fade can stop it first. AnimateAlpha sets
        /// it back to null when it finishes.
        /// </summary>
        private IEnumerator _animateAlpha;

		public Vector2? CellCoords { get; private set; }

        /// <summary>
        /// True only while the object is active and at least one of the bubble, NPC back or chain
        /// timer parts has been switched on by an Init call.
        /// </summary>
        public bool Visible
        {
            get { return 
                    gameObject.activeSelf && (_isBubbleActive || _isNpcActive || _timeProgressBarActive); }
        }

        public void Init(GlobalMapItem cell, bool isEnemy, Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            _showMissionAccessor = cell.NeedShowMissionBubble;

            // A map item passes its owner id, takeover state and own-cell flag, which the
            // view-based overload below replaces with fixed values.
            Init(cell.Def, cell.PlayerId, cell.Level, cell.IsEverTakeover, isEnemy, cell.IsOwn, callbacks);
        }

        public void InitHeroPartsCellBubble(RewardType type, string fiendSprite, bool hidden, Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks, bool locked = false)
        {
            // The reveal countdown is shown only for hidden rewards; SetRevealTimer can start it
            // afterwards.
            if (_timeRevealProgress != null) _timeRevealProgress.gameObject.SetActive(hidden);

            if (locked)
            {
                GuiEffect.Desaturate(gameObject, this, true);
            }

            _bubbleBack.sprite = _spriteMap.GetSprite("enemy");
            _bubbleBack.gameObject.SetActive(true); 
            _timeProgressBar.gameObject.SetActive(false);
            _npcBack.gameObject.SetActive(false);
            _levelBack.gameObject.SetActive(false);
            
            if (hidden)
            {
                // The enum name is used as the sprite map key, so the map needs an entry for each
                // RewardType name, for example "HeroParts".
                SetUndefinedFiendIcon(type.ToString());
            }
            else
            {
                // Loads the sprite by asset id asynchronously, so the real icon can appear a frame
                // or more after this call returns.
                SetFiendIcon(fiendSprite, false);
            }

            _isBubbleActive = true;
            _fiendIcon.gameObject.SetActive(true);

            InitEventTrigger(callbacks);
        }

        public void InitTemporaryBuffAvailable(string fiendSprite, Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            InitTemporaryBuffCommon(callbacks);
            SetFiendIcon(fiendSprite, true);
        }

        public void InitTemporaryBuffLocked(Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            InitTemporaryBuffCommon(callbacks);
            // Locked buffs show a placeholder icon and are greyed out instead of loading any
            // sprite.
            SetUndefinedFiendIcon("unknown_consumable");
            GuiEffect.Desaturate(gameObject, this, true);
        }

        private void InitTemporaryBuffCommon(Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            _timeProgressBar.gameObject.SetActive(false);
            _npcBack.gameObject.SetActive(false);
            _levelBack.gameObject.SetActive(false);

            _bubbleBack.sprite = _spriteMap.GetSprite("enemy");
            _bubbleBack.gameObject.SetActive(true);
            _isBubbleActive = true;

            _fiendIcon.gameObject.SetActive(true);
            InitEventTrigger(callbacks);
        }

        public void InitClanBubble(GlobalMapItem cell, int? clanLogo, int? clanLevel, DefData defs, Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            if (_timeRevealProgress != null) _timeRevealProgress.gameObject.SetActive(false);

            _showMissionAccessor = cell.NeedShowMissionBubble;
            _defs = defs;
            ClanBaseMapItem carrierCell = cell as ClanBaseMapItem;
            // Only logs a mismatch; the method still carries on and builds the bubble.
            if (!(cell.Def is GlobalMapCellClanBaseDef))
            {
                Debug.LogError( "Refactoring went wrong, клан невалиден." );
            }
            // is owner clan
            if (carrierCell != null && carrierCell.HasCarrier() && clanLogo.HasValue)
            {
                _clanLogo = clanLogo;
                _clanLogoRenderer.Init((ClanLogo)_clanLogo, _defs.clan, true);
                _clanLogoRenderer.gameObject.SetActive(true);
            }
            else
            {
                _clanLogoRenderer.gameObject.SetActive(false);
            }
          
            // The bubble back shows whenever a logo is stored on this instance, including one
            // stored by an earlier call on the same bubble.
            _isBubbleActive = _clanLogo.HasValue;
            _bubbleBack.gameObject.SetActive(_isBubbleActive);

            _timeProgressBarActive = false;
            _timeProgressBar.gameObject.SetActive(false);
            _keyIcon.gameObject.SetActive(false);

            _isNpcActive = false;
            _npcBack.gameObject.SetActive(false);
            _levelBack.SetActive(clanLevel.HasValue);
            // Levels are shown one-based; clanLevel 0 displays "1", and a missing level displays
            // "?".
            var npcLevel = clanLevel.HasValue ? (clanLevel + 1).ToString() : "?";
            _npcLevel.text = npcLevel;
            _level.text = npcLevel;

            _fiendIcon.gameObject.SetActive(false);
            // Both false, so the key icon gets the "user" sprite.
            SetBubbleIcon(false, false);

            InitEventTrigger(callbacks);
        }

        public void Init(GlobalMapItemView cellView, int? level, Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            // Cells known only through their view are drawn greyed out and are treated as enemy
            // cells with no owner and no takeover history.
            GuiEffect.Desaturate(gameObject, this, true);

            _showMissionAccessor = cellView.NeedShowMissionBubble;

            Init(cellView.CellDef, null, level, false, true, false, callbacks);
        }

        public void InitNpcChainBubble(long totalTime, long elapsed, Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            if (_timeRevealProgress != null) _timeRevealProgress.gameObject.SetActive(false);

            _npcBack.gameObject.SetActive(false);
            _bubbleBack.gameObject.SetActive(false);
            _timeProgressBar.gameObject.SetActive(true);
            _timeProgressBarActive = true;
            _timeProgressBar.StartTick(totalTime, elapsed);
            InitEventTrigger(callbacks);
        }

        private void Init(GlobalMapCellDef cellDef, string playerId, int? level, bool isEverTakeover, bool isEnemy, bool isOwn, Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            bool isZone = cellDef is GlobalMapCellZoneDef;
            bool isMission = cellDef is GlobalMapCellMissionDef;
            bool isMine = cellDef is GlobalMapCellMineDef;
            // A story cell counts only until it has been taken over; the accessor below can then
            // still hide it.
            bool isStory = (cellDef is GlobalMapCellStoryDef) && !isEverTakeover;
            bool isBase = cellDef is GlobalMapCellPlayerBaseDef;
            bool isHeroPart = cellDef is GlobalMapCellHeroPartsDef;

            // Map cell bubbles always report (0, 0) as their coordinates.
            CellCoords = new Vector2(0f, 0f);

            _timeProgressBarActive = false;
            _timeProgressBar.gameObject.SetActive(false);

            if (isStory && _showMissionAccessor != null)
                isStory = _showMissionAccessor();

            // Mines always show the level plate, even when no level is given, in which case it
            // reads "?".
            _levelBack.SetActive(level != null || isMine);
            var npcLevel = level.HasValue ? (level + 1).ToString() : "?";
            _npcLevel.text = npcLevel;
            _level.text = npcLevel;
            
            if (isMine){
                _resourceObject.gameObject.SetActive(true);
                // Takes the key of the first entry in the mine's capacity; First throws if that
                // collection is empty.
                var resourceId = ((GlobalMapCellMineDef) cellDef).capacity.First (r => true).Key;
                _resourceIcon.sprite = _spriteMap.GetSprite(resourceId);
                _resourceIcon.SetNativeSize ();
            }

            // Zone cells get a bubble only when another player owns them; unowned zones and the
            // player's own zones show none.
            _isBubbleActive = (isBase || isMine || (isZone && !string.IsNullOrEmpty (playerId) && !isOwn)
                || isStory || isMission || isHeroPart);
            _bubbleBack.gameObject.SetActive(_isBubbleActive);

            // The NPC back marks enemy cells with no owning player, except story, mine and mission
            // cells, which have their own bubbles.
            _isNpcActive = isEnemy && string.IsNullOrEmpty (playerId) && !isStory && !isMine && !isMission;
            _npcBack.gameObject.SetActive(_isNpcActive);
            if (_timeRevealProgress != null) _timeRevealProgress.gameObject.SetActive(false);

            // The enemy or friend background is only applied when the bubble is shown.
            if (_bubbleBack.gameObject.activeSelf)
            {
                _bubbleBack.sprite = _spriteMap.GetSprite(isEnemy ? "enemy" : "friend");
            }

            // Story cells show the fiend icon with its plain back; the hero backs are hidden here
            // and only SetFiendBackIcon turns them on.
            _fiendIcon.gameObject.SetActive(isStory);
            _fiendIconBack.gameObject.SetActive(isStory);
            _fiendIconHeroBack.gameObject.SetActive(false);
            _fiendIconHeroUndefined.gameObject.SetActive(false);

            SetBubbleIcon(isMine, isMission);

            InitEventTrigger(callbacks);
        }

        /// <summary>
        /// Restarts the reveal countdown and keeps it visible only while time remains; total 100
        /// with elapsed 100 hides it. Without a reveal bar it does nothing.
        /// </summary>
        public void SetRevealTimer(long total, long elapsed)
        {
            if (_timeRevealProgress != null)
            {
                _timeRevealProgress.StartTick(total, elapsed);
                _timeRevealProgress.gameObject.SetActive(total - elapsed > 0);
            }
        }

        private void SetFiendIcon(string fiendSprite, bool setNativeSize)
        {
            _fiendIconHeroBack.gameObject.SetActive(true);
            _fiendIconHeroUndefined.gameObject.SetActive(false);

            // The resource handle is kept so OnDestroy can dispose it.
            _localIconResource = ResourceStorage.Instance.Get<Sprite>(fiendSprite);
            _localIconResource.GetAsset(sprite => { SetFiendBackIcon(sprite, setNativeSize); }
            );
        }

        private void SetUndefinedFiendIcon(string spriteId)
        {
            _fiendIconBack.gameObject.SetActive(false);
            _fiendIconHeroBack.gameObject.SetActive(false);
            _fiendIconHeroUndefined.gameObject.SetActive(true);
            _fiendIconHeroUndefined.sprite = _spriteMap[spriteId];
        }

        void OnDestroy()
        {
            if (_localIconResource != null)
            {
                _localIconResource.Dispose();
            }
            _localIconResource = null;
        }

        private void InitEventTrigger(Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            // Callbacks go on the optional trigger container when one is assigned, otherwise on
            // this object.
            _eventTrigger = GuiEventProxy.InitEventTrigger(_triggerContainer == null ? gameObject : _triggerContainer, callbacks);
        }

        public void InitHeavyShip(Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks, ClanDataBase clanData, DefData defs, bool isEnemy,
            int clanLevel)
        {
            _isNpcActive = false;
            _npcBack.gameObject.SetActive(_isNpcActive);

            _timeProgressBarActive = false;
            _timeProgressBar.gameObject.SetActive(false);

            _isBubbleActive = true;
            _bubbleBack.gameObject.SetActive(_isBubbleActive);

            InitEventTrigger(callbacks);

            _clanLogo = clanData.logo;
            _defs = defs;
            _clanLogoRenderer.gameObject.SetActive(true);
            _clanLogoRenderer.Init((ClanLogo) _clanLogo,
                                   _defs.clan, true);
            _flag.gameObject.SetActive (false);
            _keyIcon.enabled = false;

            // After taking the sprite's native size, the back is scaled by 1.3 on each axis, so a
            // 100 by 80 sprite becomes 130 by 104.
            _bubbleBack.sprite = _spriteMap.GetSprite(isEnemy ? "clan_enemy" : "clan_own");
            _bubbleBack.SetNativeSize();
            var bubbleBackRectTransform = (RectTransform) _bubbleBack.transform;
            bubbleBackRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal,
                bubbleBackRectTransform.sizeDelta.x*1.3f);
            bubbleBackRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,
                bubbleBackRectTransform.sizeDelta.y*1.3f);
            // set ship level
            _levelBack.SetActive(true);
            // Like the other levels, shown one-based, so clanLevel 4 displays "5".
            var npcLevel = (clanLevel + 1).ToString();
            _npcLevel.text = npcLevel;
            _level.text = npcLevel;

            _fiendIcon.gameObject.SetActive(false);
        }

        public void InitLightShip(Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks, bool isEnemy, int level)
        {
            _isNpcActive = false;
            _npcBack.gameObject.SetActive(_isNpcActive);

            _timeProgressBarActive = false;
            _timeProgressBar.gameObject.SetActive(false);

            _isBubbleActive = true;
            _bubbleBack.gameObject.SetActive(_isBubbleActive);

            _bubbleBack.sprite = _spriteMap.GetSprite(isEnemy ? "enemy" : "friend");
            _bubbleBack.SetNativeSize();

            InitEventTrigger(callbacks);

            // The key icon is switched on through the Image component's enabled flag, separately
            // from its game object, which SetFiendBackIcon may have turned off.
            _keyIcon.enabled = true;
            _keyIcon.sprite = _spriteMap.GetSprite("user");
            _keyIcon.SetNativeSize();

            _levelBack.SetActive(true);
            var npcLevel = (level + 1).ToString();
            _npcLevel.text = npcLevel;
            _level.text = npcLevel;

            _fiendIcon.gameObject.SetActive(false);
        }

        public void InitInformersBase(Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks, Sprite icon)
        {
            _isNpcActive = false;
            _npcBack.gameObject.SetActive(_isNpcActive);

            _timeProgressBarActive = false;
            _timeProgressBar.gameObject.SetActive(false);

            _isBubbleActive = true;
            _bubbleBack.gameObject.SetActive(_isBubbleActive);

            _bubbleBack.sprite = _spriteMap.GetSprite("Informers");
            _bubbleBack.SetNativeSize();

            _keyIcon.enabled = false;

            // The icon sprite is already loaded, so it is applied at once without going through
            // ResourceStorage.
            SetFiendBackIcon(icon, false);

            _levelBack.SetActive(false);

            _fiendIcon.gameObject.SetActive(true);

            InitEventTrigger(callbacks);

        }

        /// <summary>
        /// Receives sprites loaded by SetFiendIcon and the ready icon from InitInformersBase. It
        /// switches to the hero back and hides the plain back, the placeholder and the key icon
        /// object.
        /// </summary>
        private void SetFiendBackIcon(Sprite sprite, bool setNativeSize)
        {
            _fiendIconHeroBack.sprite = sprite;
            if (setNativeSize)
            {
                _fiendIconHeroBack.SetNativeSize();
            }
            _fiendIconHeroBack.gameObject.SetActive(true);
            _fiendIconBack.gameObject.SetActive(false);
            _fiendIconHeroUndefined.gameObject.SetActive(false);

            _keyIcon.gameObject.SetActive(false); // для босса не дефайнили иконку квестовой клетки, поэтому ее спрячем
        }

        /// <summary>
        /// Mission takes priority: missions get "exclaim", other non-mine cells get "user", and
        /// mines get no key icon.
        /// </summary>
        private void SetBubbleIcon(bool isMine, bool isMission)
        {
            string iconSpriteId = null;

            if (isMission)
            {
                iconSpriteId = "exclaim";
            }
            else if(!isMine) 
            {
                iconSpriteId = "user";
            }

            if (iconSpriteId == null)
            {
                _keyIcon.enabled = false;
                return;
            }

            _keyIcon.sprite = _spriteMap.GetSprite(iconSpriteId);
            // Re-enable in case an earlier call turned it off.
            _keyIcon.enabled = true;
            _keyIcon.SetNativeSize();
        }

        public void SetInteractable(bool value)
        {
            if (_eventTrigger != null)
            {
                _eventTrigger.enabled = value;
            }
        }

        /// <summary>
        /// Coroutines cannot run on an inactive object, so in that case the alpha is set directly.
        /// Otherwise any running fade is stopped and a 0.3-second fade starts from the fully hidden
        /// or fully shown value, not from the current alpha.
        /// </summary>
        public void SetVisibleWithFade(bool visible)
        {
            if (!gameObject.activeInHierarchy)
            {
                _canvasGroup.alpha = visible ? 1 : 0;
                return;
            }

            var from = visible ? 0 : 1;
            var to = visible ? 1 : 0;

            if (_animateAlpha != null)
            {
                StopCoroutine(_animateAlpha);
            }

            _animateAlpha = AnimateAlpha(from, to, 0.3f);

            StartCoroutine(_animateAlpha);
        }

        IEnumerator AnimateAlpha(float from, float to, float time)
        {
            float timePass = 0;
            float progress = 0;

            // Progress is computed before time is added, so the last pass sees progress above 1;
            // Mathf.Lerp clamps it, leaving alpha exactly at the target value before the loop
            // ends.
            while (progress <= 1)
            {
                progress = timePass/time;
                _canvasGroup.alpha = Mathf.Lerp(from, to, progress);

                yield return null;

                timePass += Time.deltaTime;
            }

            _animateAlpha = null;
        }
    }
}
