/*
 * Fills one reward row of an offer, in either a detailed or a short layout. Each type-specific
 * initialiser (hero, builder, chest, boost consumable) picks a title and description from an
 * override locale key when one is given, or falls back to fields of the def. It then calls the
 * shared Init, which chooses the layout and row height. Chest and consumable icons and counts go
 * to the widgets of the chosen layout. The icon resource is held so it can be released on the next
 * icon change or on destroy. Hero rows raise HeroClicked with the hero def id.
 */
using System;
using Elravan.Resources;
using Locale = Elravan.Locale;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.defData;
using Elravan.Common.Resources;

namespace Evtedor.Gui.Controllers.Elements
{
    public class OfferRewardItem : MonoBehaviour
    {
        [SerializeField]
        private GameObject _detailed;
        [SerializeField]
        private GameObject _short;

        [SerializeField]
        private LayoutElement _layout;

        [SerializeField]
        private Image _builderIcon;
        [SerializeField]
        private Image _heroIcon;
        [SerializeField]
        private SpecialButton _heroButton;
        [SerializeField]
        private Image _rarityIcon;
        [SerializeField]
        private HeroStarsProgressBar _heroStars;
        [SerializeField]
        private Image _detailedIcon;
        [SerializeField]
        private Image _shortIcon;
        [SerializeField]
        private Text _detailedTitle;
        [SerializeField]
        private Text _detailedDesc;
        [SerializeField]
        private Image _detailedDescBack;
        [SerializeField]
        private Text _shortDesc;
        [SerializeField]
        private Text _textCountShort;
        [SerializeField]
        private Text _textCountDetailed;
        [SerializeField]
        private SpritesMap _heroSkillBack;

        /// <summary>
        /// Resource behind the current chest or consumable icon; replaced and disposed by InitIcon,
        /// released in OnDestroy.
        /// </summary>
        private IResource<Sprite> _iconResource;
        /// <summary>
        /// Remembered so OnHeroClicked can report which hero this row shows.
        /// </summary>
        private string _heroDefId;

        public event Action<string> HeroClicked;

        /// <summary>
        /// Always uses the detailed layout. Lookups index the hero and skill def tables directly by
        /// id.
        /// </summary>
        public void InitHero(ISharedLogic logic, string heroDefId, HeroBoostData boost, string titleId, string descId)
        {
            _heroDefId = heroDefId;

            HeroDef heroDef = logic.Defs.heroes[heroDefId];
            // Uses 0 when there is no boost or when the boost has no fusion counter; the value
            // drives both the skill power text and the star bar.
            int fusionCounter = boost != null ? boost.fusionCounter ?? 0 : 0;

            string title;
            if (titleId != null)
            {
                title = Locale.Locale.TryGet(titleId);
            }
            else
            {
                // Only the fallback name is upper-cased; an override title is shown as localised.
                title = Locale.Locale.TryGet(heroDef.name).ToUpper();
            }

            var heroSkillDef = logic.Defs.heroSkills[heroDef.skillId];
            // The description backing sprite is chosen by the hero skill's type.
            _detailedDescBack.sprite = _heroSkillBack[heroSkillDef.type];

            string desc;
            if (descId != null)
            {
                desc = Locale.Locale.TryGet(descId);
            }
            else
            {
				// The fallback description formats the skill's short text with the skill power
				// computed for the current fusion counter.
				desc = Locale.Locale.TryGet(heroSkillDef.shortDesc, DefTools.CalculateSkillPowerForView(logic, heroDef.skillId, fusionCounter));
			}

            Init(true, title, desc);

            // Enables the hero-specific child of the detailed layout; it is found by name, so it
            // must exist under that name.
            _detailed.transform.FindChild("Hero").gameObject.SetActive(true);
            _heroStars.Init(fusionCounter, TextAnchor.UpperRight, new Vector2(16f, 16f));
            
            _heroIcon.sprite = ResourceStorage.Instance.Get<Sprite>(heroDef.smallIcon).Asset;
        }

        public void LockHeroButton()
        {
            _heroButton.interactable = false;
        }

        public void UnlockHeroButton()
        {
            _heroButton.interactable = true;
        }

        /// <summary>
        /// Meant as the target of the hero button's click; it does nothing when nobody is
        /// subscribed.
        /// </summary>
        public void OnHeroClicked()
        {
            if (HeroClicked != null)
            {
                HeroClicked(_heroDefId);
            }
        }

        /// <summary>
        /// Always uses the detailed layout, with fixed locale keys and icon as fallbacks.
        /// </summary>
        public void InitBuilder(string titleId, string descId)
        {
            string title;
            if (titleId != null)
            {
                title = Locale.Locale.TryGet(titleId);
            }
            else
            {
                title = Locale.Locale.TryGet("novice_pack_builder_name").ToUpper();
            }

            string desc;
            if (descId != null)
            {
                desc = Locale.Locale.TryGet(descId);
            }
            else
            {
                desc = Locale.Locale.TryGet("novice_pack_builder_desc");
            }

            _builderIcon.sprite = ResourceStorage.Instance.Get<Sprite>("builder_icon").Asset;

            Init(true, title, desc);

            _detailed.transform.FindChild("Builder").gameObject.SetActive(true);
        }

        /// <summary>
        /// The detailed flag decides which title, icon and count widgets are used.
        /// </summary>
        public void InitChest(ChestDef chest, int count, bool detailed, string titleId, string descId)
        {
            string title = titleId != null ? Locale.Locale.TryGet(titleId) : Locale.Locale.TryGet(chest.name);
            string desc = descId != null ? Locale.Locale.TryGet(descId) : Locale.Locale.TryGet(chest.desc);

            Init(detailed, title, desc);
            InitIcon(detailed, chest.icon);
            SetCount(detailed, count);
        }

        public void InitBoostConsumable(HeroBoostConsumableDef mat, int count, bool detailed, string titleId, string descId)
        {
            string title = titleId != null ? Locale.Locale.TryGet(titleId) : Locale.Locale.TryGet(mat.name);
            string desc;
            if (descId != null)
            {
                desc = Locale.Locale.TryGet(descId);
            }
            else if (mat.exp != null)
            {
                desc = Locale.Locale.TryGet("boosthero_offerDesc", mat.exp);
            }
            else
            {
                desc = Locale.Locale.TryGet(mat.desc);
            }

            Init(detailed, title, desc);
            InitIcon(detailed, mat.icon);
            SetCount(detailed, count);
        }

        /// <summary>
        /// The title is written only in detailed mode because the short layout has no title field.
        /// The row is 142 units tall when detailed and 100 when short, with both preferred and
        /// minimum height set so the layout group keeps that size.
        /// </summary>
        public void Init(bool detailed, string titleText, string descText)
        {
            if (detailed)
            {
                SetText(_detailedTitle, titleText);
            }
            SetText(detailed ? _detailedDesc : _shortDesc, descText);


            float height = detailed ? 142 : 100;
            _layout.preferredHeight = _layout.minHeight = height;

            _detailed.SetActive(detailed);
            _short.SetActive(!detailed);
        }

        private void SetText(Text textItem, string text)
        {
            textItem.text = text;
        }

        /// <summary>
        /// A count of 3 shows "x3"; zero or negative hides the count label of the chosen layout.
        /// </summary>
        private void SetCount(bool detailed, int count)
        {
            Text textCount = detailed ? _textCountDetailed : _textCountShort;
            if (count > 0)
            {
                textCount.gameObject.SetActive(true);
                textCount.text = string.Format("x{0}", count);
            }
            else
            {
                textCount.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Releases the previous resource first so switching icons holds only one. When the asset
        /// is already available it is applied at once; otherwise the callback applies it later and
        /// keeps the layout choice in its closure.
        /// </summary>
        private void InitIcon(bool detailed, string iconId)
        {
            DisposeIconResource();
            _iconResource = ResourceStorage.Instance.Get<Sprite>(iconId);
            if (_iconResource.Asset != null)
            {
                UpdateIcon(detailed, _iconResource.Asset);
            }
            else
            {
                _iconResource.GetAsset(sprite => UpdateIcon(detailed, sprite));
            }
        }

        private void UpdateIcon(bool detailed, Sprite icon)
        {
            Image iconImg = detailed ? _detailedIcon : _shortIcon;
            iconImg.gameObject.SetActive(true);
            iconImg.sprite = icon;
        }

        private void DisposeIconResource()
        {
            if (_iconResource != null)
            {
                _iconResource.Dispose();
                _iconResource = null;
            }
        }

        /// <summary>
        /// Drops subscribers and releases the icon resource when the row is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            HeroClicked = null;
            DisposeIconResource();
        }
    }
}
