/*
 * Drives one squad marker in the battle HUD. It mirrors a Squad's unit count, hero health and
 * deaths, shows a timed cooldown fill, and switches frames, position and materials between normal,
 * selected, pulsing and desaturated looks. Init must run first, because Update and the visual
 * helpers read _squad and _allImages. The Selected setter, FakeSelect and Disable all go through
 * InitSize, InitSprites and UpdateImages, which read the shared _selected, _isBlinking, _enabled
 * and Action state to decide what to show. A click selects the marker, and a quick second click
 * raises SelectAll. Cooldown blocks selection for a number of milliseconds and then plays a shake
 * animation.
 */
using System;
using System.Linq;
using System.Collections;
using Elravan.Resources;
using evtedor.battle;
using Evtedor.Gui.Data.Heroes;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Tutorial;
using UnityEngine.EventSystems;

namespace Evtedor.Gui.Controllers
{
	public class ScreenBattleGroup : MonoBehaviour, ISelectable
	{
        /// <summary>
        /// This flag is static, so it is shared by every marker; while it is false, OnClicked
        /// ignores clicks on all of them.
        /// </summary>
        public static bool EnableClick = true;
        private const float _doubleClickTime = 0.3f;

#pragma warning disable 649
		[SerializeField]
		private RectTransform _curTransform;
		[SerializeField]
		private Image _actionFrame;
		[SerializeField]
		private Image _deployFrame;
		[SerializeField]
		private Image _actionImage, _unitImage, _heroImage;
		[SerializeField]
		private Image _cooldownProgress;
		[SerializeField]
		private Image _frameImage;
		[SerializeField]
		private Image _selectionImage;
		[SerializeField]
		private SpritesMap _frameSprites, _actionFrameSprites, _actionImageSprites;
		[SerializeField]
		private Text _unitsCountText;
		[SerializeField]
		private int _normalYPos, _selectedYPos;
		[SerializeField]
		private GameObject _heroCooldownObject;
        [SerializeField]
        private Image _healthBar;
		[SerializeField]
		private SpecialButton _button;
        [SerializeField]
        private Material _pulsingMaterial;
        [SerializeField]
        private Material _desaturateMaterial;
        [SerializeField]
        private Material _pulsingDesaturateMaterial;
        [SerializeField]
        private Color _normalColor;
        [SerializeField]
        private Color _selectedColor;
        [SerializeField]
        private Color _desaturateColor;
        [SerializeField]
        private Color _selectedDesaturateColor;
        [SerializeField]
        private float _pulsingSpeed = 100;

        [SerializeField]
        private Animator _animator;
        [SerializeField]
        private AnimationClip _shakeAnimation;
#pragma warning restore 649

		private Squad _squad;
		private Image[] _allImages;
		/// <summary>
		/// Holds the last seen deadCount, so Update redoes the death bookkeeping only when the
		/// squad's value changes.
		/// </summary>
		private int _prevDeadCount;
		/// <summary>
		/// Holds the last leader health written to the bar; it starts at 0, so the first living,
		/// nonzero reading is always written.
		/// </summary>
		private int _prevHeroHealth;
		private bool _selected;
		private bool _enabled = true;
        private bool _isBlinking;
        private float _clickTime;
        /// <summary>
        /// Holds the Time.time at the last Cooldown call; 0 means no cooldown has run, and Update
        /// then skips the fill refresh.
        /// </summary>
        private float _cooldownStart;
        private float _cooldownDuration;
        /// <summary>
        /// Set only in Init and never cleared in this class, so a hero that started dead stays
        /// desaturated.
        /// </summary>
        private bool _heroOnCooldown;

		public event Action<ISelectable> Select;
		public event Action SelectAll;

		public string HeroDef { get { return _squad.hero != null ? _squad.hero.def : null; } }

        public bool IsBlinking { get { return _isBlinking; } }

		public bool Selected
		{
            get { return _selected; }
			set
			{
                bool prevSelected = _selected;
                // Blinking follows selection, so deselecting also drops the pulsing material.
                _isBlinking = _selected = value;
				InitSize();
				InitSprites();
                UpdateImages();

				// The action frame shows only for a marker selected in flare mode; the deploy
				// frame shows in deploy mode whether selected or not.
				_actionFrame.gameObject.SetActive(Selected  && Action == "flare");
				_deployFrame.gameObject.SetActive(Action == "deploy");

				// Select fires only on a false-to-true change, so assigning false again (as Init,
				// Disable and Update do) only refreshes the visuals.
				if (!prevSelected && _selected && Select != null)
				{
					Select(this);
				}
			}
		}

        public string Action
        {
            get; private set;
        }

		public int SquadId
		{
			get
			{
				return _squad.extId;
			}
		}

		private void SetUnitsCount(int count)
		{
			_unitsCountText.text = "×" + count;
		}

		public void Init(Squad squad, string unitIcon, string heroIcon)
		{
			_squad = squad;

		    if (_squad.hero != null && _squad.hero.health <= 0)
		    {
		        _heroOnCooldown = true;
		    }

            _healthBar.fillAmount = (float) _squad.getHeroRelativeHealth();

            // Captured once here; UpdateImages returns without doing anything until this array
            // exists.
            _allImages = GetComponentsInChildren<Image>();
            
            SetUnitsCount(_squad.unitsCount);

            OnIconLoaded(_unitImage, ResourceStorage.Instance.Get<Sprite>(unitIcon).Asset);

			if (heroIcon != null)
			{
			    Sprite sprite = ResourceStorage.Instance.Get<Sprite>(heroIcon).Asset;

                OnIconLoaded(_heroImage, sprite);
                OnIconLoaded(_cooldownProgress, sprite);
			}
		    if (_heroOnCooldown)
		    { 
		        _heroCooldownObject.SetActive(true);
		    }

		    // Both pulsing fields are swapped for per-instance clones before any image uses them.
		    InitializePulsingMaterial(ref _pulsingMaterial, _normalColor, _selectedColor, _pulsingSpeed);
            InitializePulsingMaterial(ref _pulsingDesaturateMaterial, _desaturateColor, _selectedDesaturateColor, _pulsingSpeed);

			// Applies the unselected look without raising Select, because the value was already
			// false.
			Selected = false;
		}

        /// <summary>
        /// Takes the field by ref so the field ends up pointing at the clone; the pulse speed and
        /// both colours are then set on the clone only.
        /// </summary>
        private void InitializePulsingMaterial(ref Material material, Color color1, Color color2, float speed)
        {
            // на всех squadMarker'ах будет один материал
            string materialName = material.name + "-COPY";
            material = Instantiate(material);
            material.name = materialName;

            material.SetFloat("_PulseSpeed", speed);
            material.SetColor("_Color1", color1);
            material.SetColor("_Color2", color2);
        }

		/// <summary>
		/// A null sprite hides the image's GameObject instead of being assigned.
		/// </summary>
		private void OnIconLoaded(Image image, Sprite sprite)
		{
		    if (sprite != null)
		    {
		        image.sprite = sprite;
		    }
		    else
		    {
		        image.gameObject.SetActive(false);
		    }
		}

        /// <summary>
        /// Duration is in milliseconds: Cooldown(5000) makes IsSelectable false for 5 s, and the
        /// coroutine then plays the shake.
        /// </summary>
        public void Cooldown(int duration)
        {
            _cooldownDuration = duration / 1000f;
            _cooldownStart = Time.time;

            StartCoroutine(StartAnimateFlareCooldown(_cooldownDuration));
        }

		private IEnumerator StartAnimateFlareCooldown(float delay)
		{
			yield return new WaitForSeconds(delay);
			// The animator is re-enabled here because OnClicked disables it; normalized time 0
			// restarts the clip from its start.
			_animator.enabled = true;
			_animator.Play(_shakeAnimation.name, -1, 0.0f);
		}

	    void Update()
	    {
            if (_cooldownStart > 0)
            {
                // While the cooldown keeps the marker unselectable, assigning false reruns the
                // setter's visual refresh.
                if (!Selected && !IsSelectable)
                    Selected = false;

                // Fill is the remaining fraction of the cooldown: for a 5 s cooldown started at
                // t=10, at t=12 remainedTime is 3 and the fill is 0.6; Mathf.Max holds it at 0
                // once the time is up.
                float remainedTime = Mathf.Max(0, _cooldownDuration + _cooldownStart - Time.time);
                _cooldownProgress.fillAmount = remainedTime / _cooldownDuration;
                _cooldownProgress.color = Color.gray;
            }

		    if (_prevDeadCount != _squad.deadCount)
		    {
                // Living units are unitsCount minus deadUnitsCount, so 10 units with 3 dead show
                // ×7.
                SetUnitsCount(_squad.unitsCount - _squad.deadUnitsCount);
                
                // A death not counted among unit deaths is treated as the hero's: the bar is
                // emptied and the portrait desaturated.
                if (_squad.deadCount > _squad.deadUnitsCount)
		        {
                    _healthBar.fillAmount = 0;
                    UpdateHeroImage();
		        }

                // Once every member is dead, the marker is disabled and its count text hidden.
                if (_squad.totalCount == _squad.deadCount)
                {
                    Disable();
                    _unitsCountText.gameObject.SetActive(false);
                }

                _prevDeadCount = _squad.deadCount;
            }

            UpdateHealthBar();
		}

        private void UpdateHealthBar()
        {
            // Writes the leader's relative health only while the hero is alive by both checks and
            // the health differs from the last written value.
            if (_squad.deadCount <= _squad.deadUnitsCount 
                && _squad.leader != null 
                && _squad.hero != null 
                && _squad.hero.health > 0
                && _prevHeroHealth != _squad.leader.health)
            {
                _healthBar.fillAmount = (float)_squad.leader.getRelativeHealth();
                _prevHeroHealth = _squad.leader.health;
            }
        }

		public void Disable()
		{	
			// _enabled is cleared first so the setter picks the desaturated material and
			// IsSelectable stays false from then on.
			_enabled = false;
			Selected = false;
		}

		public void OnClicked()
		{
            if (!EnableClick)
                return;

            _animator.enabled = false;
            // A second click within 0.3 s raises SelectAll instead; resetting _clickTime to 0
            // keeps a third quick click from counting as another double click.
            if (Time.time - _clickTime < _doubleClickTime)
            {
                OnDoubleClicked();
                _clickTime = 0;
                return;
            }

            _clickTime = Time.time;
            
            if (IsSelectable)
            {
                // Clicking a marker already selected in flare mode raises Select with null instead
                // of selecting it again.
                if (Selected && Action == "flare")
                {
                    Select(null); // unselect action
                }
                else
                {
                    Selected = true;
                }
            }
		}
	    
        /// <summary>
        /// Before any cooldown both values are 0, so once Time.time is positive this reduces to
        /// _enabled.
        /// </summary>
        public bool IsSelectable { get { return _enabled && (Time.time > _cooldownStart + _cooldownDuration); } }

	    private void OnDoubleClicked()
		{
			if (SelectAll != null)
			{
				SelectAll();
			}
		}

	    public void OnPointerExit(BaseEventData eventData)
		{
			if (!_button.enabled)
				return;

			var ed = eventData as PointerEventData;
			if (ed.dragging && SelectAll != null)
			{
				SelectAll();
			}
		}
		
		public void SetMode(string action)
		{
            Action = action;
			InitSprites();
		}

		/// <summary>
		/// Applies the selected look without raising Select; _selected is true only while the
		/// helpers run, so Selected reads false afterwards while _isBlinking stays true.
		/// </summary>
		public void FakeSelect()
        {
            if (!IsSelectable)
                return;

            _isBlinking = _selected = true;
			InitSize();
			InitSprites();
            UpdateImages();

			_actionFrame.gameObject.SetActive(Selected && Action == "flare");
            _selected = false;
		}

        private void UpdateImages()
        {
            if (_allImages == null)
                return;
            
            // Blinking takes priority over disabled; an enabled marker that is not blinking gets
            // null, the default UI material.
            Material material = null;
            if (_isBlinking)
            {
                material = _pulsingMaterial;
            }
            else if (!_enabled)
            {
                material = _desaturateMaterial;
            }

            foreach (var image in _allImages)
            {
                image.material = material;
            }

            // Runs last because it overrides the material just set on the hero and cooldown
            // images.
            UpdateHeroImage();            
        }

        private void UpdateHeroImage()
        {
            Material material = null;

            // The portrait counts as dead when the marker is disabled, the hero started on
            // cooldown, or deaths exceed unit deaths.
            var isDead = !_enabled || _heroOnCooldown || _squad.deadCount > _squad.deadUnitsCount;
            if (_isBlinking)
            {
                material = isDead ? _pulsingDesaturateMaterial : _pulsingMaterial;
            }
            else
            {
                material = isDead ? _desaturateMaterial : null;
            }

            _heroImage.material = material;
            _cooldownProgress.material = material;
        }

		private void InitSize()
		{
            // Leaves the position alone when no transform is set or while layer 0 is playing the
            // shake clip.
            if (_curTransform == null || (_animator.isActiveAndEnabled && _animator.layerCount > 0 && _animator.GetCurrentAnimatorClipInfo(0).FirstOrDefault().clip != null && _animator.GetCurrentAnimatorClipInfo(0).FirstOrDefault().clip.name == _shakeAnimation.name))
                return;
            
			var yValue = Selected  && Action == "flare" ? _selectedYPos : _normalYPos;
			_curTransform.anchoredPosition = new Vector2(_curTransform.anchoredPosition.x, yValue);
		}

		private void InitSprites()
		{
			if (_frameImage == null || _actionFrame == null)
			{
				Elravan.Log.Tracer.LogWarning("_frameImage == null || _actionFrame == null in ScreenBattleGroup : " + name, Elravan.Log.TagType.Gui);
				return;
			}

			// With no mode set, the frame sprites stay unchanged; otherwise each SpritesMap looks
			// up its sprite by the mode string.
			if (Action != null)
			{
				_frameImage.sprite = _frameSprites.GetSprite(Action);
				_actionFrame.sprite = _actionFrameSprites.GetSprite(Action);
				_actionImage.sprite = _actionImageSprites.GetSprite(Action);
			}
			_selectionImage.gameObject.SetActive(Selected);
		}

        void OnDestroy()
        {
            Select = null;
            SelectAll = null;
            StopAllCoroutines();
            _animator = null;
            _shakeAnimation = null;
        }
	}
}
