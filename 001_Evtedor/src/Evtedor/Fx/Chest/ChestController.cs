using System;
using System.Collections.Generic;
using Elravan.Audio;
using Elravan.Common;
using Elravan.Log;
using Elravan.Locale;
using Elravan.Resources;
using Elravan.SharedLogic;
using lanvetor.evtedor.gameData;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Fx.Chest
{
	/// <summary>
	/// Drives one chest-opening effect: Init records callbacks and may build reward cards, Start
	/// holds every animator frozen for the start delay, and SkipAnimation jumps straight to the end
	/// state.
	/// </summary>
	public class ChestController : MonoBehaviour, IUiEffectController
    {
		GameObject IUiEffectController.gameObject => gameObject;

	    [SerializeField] 
        private GameObject _particles = default;
        [SerializeField] 
        private AudioMap _audioMap = default;

        private const string _endAnimStateName = "EndAnimation";
        private const string _heroCardPath = "Gui/Heroes/HeroCard";
        private const string _heroCardFragmentPath = "Gui/Heroes/HeroCardFragment";
        private const string _heroCardConsumablePath = "Gui/Heroes/BoostHeroCard";
        private const string _heroSlotSkillPath = "Gui/Heroes/SkillDescription";
        private const string _heroSkillPath = "Gui/Heroes/SkillItem";
        private const string _resourcePath = "Gui/Heroes/ResourceCard";
        
        /// <summary>
        /// Maps each reward layout to the resource path of its folder prefab; SetFolder looks up
        /// its argument here, so every FolderType it receives needs an entry.
        /// </summary>
        private readonly Dictionary<FolderType, string> _foldersIds = new Dictionary<FolderType, string>()
        {
            {FolderType.One, "FolderMedal"},
            {FolderType.Two, "FolderSkill"},
            {FolderType.Many, "FolderMedals"},
            {FolderType.Hero, "Folder"},
            {FolderType.Resource, "FolderResouces"}
        };
        
        /// <summary>
        /// Static, so it applies to every chest at once; when true, skipping still stops particles
        /// and sounds but leaves both animators playing.
        /// </summary>
        public static bool DisableSkipAnimation = false;

        private ISharedLogic _sharedLogic;
        private IDataCenter _dataCenter;

        private float _delayTime;
        private Timer _delayTimer;

        private Animator _chestAnimator;
        private Animator _folderAnimator;

        private Action<string> _setText;
        private Action<string> _setHeroName;
        private Action<bool> _showShareButtons;
        private Action<bool> _setModalClickClose;

        private bool _withDrum;
        
        private IChest _folder;
        
        /// <summary>
        /// Everything is stored before ShowResult runs, because ShowResult calls the callbacks and
        /// reads the data at once. With results left null, nothing is built until one of the public
        /// Show methods is called.
        /// </summary>
        public void Init(
            ISharedLogic sharedLogic,
            IDataCenter dataCenter,
            float delayTime,
            Action<string> setText,
            Action<string> setHeroName,
            Action<bool> showShareButtons,
            Action<bool> setModalClickClose,
            bool withDrum = true,
            OpenChestResult[] results = null)
        {
            _chestAnimator = GetComponent<Animator>();

            _sharedLogic = sharedLogic;
            _dataCenter = dataCenter;

            _delayTime = delayTime;

            _setText = setText;
            _setHeroName = setHeroName;
            _showShareButtons = showShareButtons;
            _setModalClickClose = setModalClickClose;

            _withDrum = withDrum;

            if (results != null)
            {
                ShowResult(results);
            }
        }

        /// <summary>
        /// The folder layout comes from the total count: 1 result gives One, 2 give Two, 3 or more
        /// give Many. Hero fragments and resources pick their own layouts instead. The index i
        /// selects the medal slot, so a Many folder needs as many containers as there are results.
        /// </summary>
        private void ShowResult(OpenChestResult[] results)
        {
            for (var i = 0; i < results.Length; i++)
            {
                var folderType = FolderType.One;
                if (results.Length > 1)
                {
                    folderType = results.Length == 2 ? FolderType.Two : FolderType.Many;
                }
                
                if (results[i].heroAbilityCard != null)
                {
                    SetFolder(folderType);
                    ShowHeroAbilityCard(
                        results[i].heroAbilityCard.id,
                        results[i].heroAbilityCard.level,
                        i);
                }
                else if (results[i].heroBoostConsumable != null)
                {
                    SetFolder(folderType);
                    ShowHeroBoostConsumable(
                        results[i].heroBoostConsumable.defId,
                        results[i].heroBoostConsumable.count,
                        i);
                }
                else if (results[i].hero != null)
                {
                    SetFolder(FolderType.Hero);
                    ShowNewHero(results[i].hero.Value);
                }
                else if (results[i].heroPart != null)
                {
                    SetFolder(FolderType.Hero);
                    // addedHero is a nullable bool, so comparing with true treats null as false. A
                    // heroId of null or -1 falls back to the plain fragment view.
                    if (results[i].heroPart.result.addedHero == true && 
                        results[i].heroPart.heroId != null && results[i].heroPart.heroId != -1)
                    {
                        ShowHeroPartAddedHero(results[i].heroPart.heroId.Value);
                    }
                    else
                    {
                        ShowHeroPart(
                            results[i].heroPart.defId,
                            results[i].heroPart.amount);
                    }
                }
                else if (results[i].baseResource != null)
                {
                    SetFolder(FolderType.Resource);
                    ShowResource(results[i].baseResource.type, results[i].baseResource.amount, i);
                }
                else
                {
                    Tracer.LogError("Unknown chest reward!");
                }
            }

            // One sound plays for the whole batch, not once per reward.
            PlaySound();
        }

        /// <summary>
        /// Callbacks from earlier rewards are dropped first, so only handlers attached after this
        /// call fire when the animation ends. A new folder is built only when the kind needed
        /// changes, so later rewards of the same kind share the first folder. Any type other than
        /// Hero gives a ChestMedal, including Resource, because the else-if branch catches it.
        /// </summary>
        private void SetFolder(FolderType type)
        {
            if (_folder != null) _folder.ClearCallbacks();
            if (type == FolderType.Hero && !(_folder is ChestFolder))
            {
                _folder = InitFolderAnimation<ChestFolder>(_foldersIds[type]);
            }
            else if (!(_folder is ChestMedal))
            {
                _folder = InitFolderAnimation<ChestMedal>(_foldersIds[type]);
            }
        }

        private void ShowNewHero(int heroId)
        {
            _setModalClickClose(false);

            var heroCardPrefab = ResourceStorage.Instance.Get<GameObject>(_heroCardPath).Asset;
            var element = CreateObject<HeroCardElement>(heroCardPrefab, _folder.GetContainer(0));
            element.Init(
                _dataCenter, 
                _sharedLogic, 
                new HeroCardElement.Data.Owned {HeroId = heroId}, 
            null, false, false, false);
            // The hero is read from player data only when the animation ends, so it must exist in
            // heroes[heroId] by then.
            _folder.AnimationEnded += () =>
            {
                var hero = _sharedLogic.Data.self.heroes[heroId];

                _setHeroName(Locale.TryGet(_sharedLogic.Defs.heroes[hero.defId].name));
                _setText(null);

                _showShareButtons(true);
            };
        }

        private void ShowHeroAbilityCard(string heroAbilityCardId, int level, int index)
        {
            _setModalClickClose(true);

            var heroCardConsumablePrefab = ResourceStorage.Instance.Get<GameObject>(_heroCardConsumablePath).Asset;
            var element = CreateObject<HeroBoostConsumableElement>(heroCardConsumablePrefab, _folder.GetContainer(index));
            element.SetEnvironment(_sharedLogic);
            element.Init(
                _sharedLogic.Defs.heroAbilityCards[heroAbilityCardId], 
                heroAbilityCardId, 
                level, 
                true);
            
            _folder.AnimationEnded += () =>
            {
                _setText(Locale.TryGet("abillities_chest_hint"));
            };
        }

        private void ShowHeroBoostConsumable(string consumableId, int count, int index)
        {
            _setModalClickClose(true);

            var heroCardConsumablePrefab = ResourceStorage.Instance.Get<GameObject>(_heroCardConsumablePath).Asset;
            var element = CreateObject<HeroBoostConsumableElement>(heroCardConsumablePrefab, _folder.GetContainer(index));
            element.SetEnvironment(_sharedLogic);
            // A count of 1 or less is passed as null.
            int? countParam = null;
            if (count > 1)
            {
                countParam = count;
            }
            element.Init(
                _sharedLogic.Defs.heroBoostConsumables[consumableId], 
                true, 
                countParam);
            
            _folder.AnimationEnded += () => { _setText(Locale.TryGet("chest_got_consumable")); };
        }

        private void ShowResource(string resourceType, int amount, int index)
        {
            _setModalClickClose(true);

            var resourcePrefab = ResourceStorage.Instance.Get<GameObject>(_resourcePath).Asset;
            var element = CreateObject<HeroBoostConsumableElement>(resourcePrefab, _folder.GetContainer(index));
            element.SetEnvironment(_sharedLogic);
            // No AnimationEnded handler is added here, so a resource reward leaves the caption
            // unchanged.
            element.Init(resourceType, amount);
        }

        private void PlaySound()
        {
            var audioClip = _audioMap.GetSound(_withDrum ? AudioLibrary.GetChest_Drum : AudioLibrary.GetChest);
            
            if (audioClip != null)
            {
                AudioSystem.Instance.PlaySound(audioClip,
                    AudioTags.Sound | AudioTags.Chest);
            }
        }
        
        private void ShowHeroPart(string defId, int count)
        {
            _setModalClickClose(true);
            
            var heroCardPrefab = ResourceStorage.Instance.Get<GameObject>(_heroCardFragmentPath).Asset;
            var element = CreateObject<HeroCardFragment>(heroCardPrefab, _folder.GetContainer(0));
            
            var heroDef = _sharedLogic.Defs.heroes[defId];
            element.Init(heroDef, count);
            
            _folder.AnimationEnded += () =>
            {
                // Ten or more fragments in one drop add a "great luck" line above the count of
                // fragments still needed.
                var partLeftCount = count >= 10 ? Locale.TryGet("chest_got_parts_great_luck") + "\n" : string.Empty;

                var havePartsCount = _sharedLogic.Data.self.heroParts != null &&
                                     _sharedLogic.Data.self.heroParts.ContainsKey(defId)
                    ? _sharedLogic.Data.self.heroParts[defId]
                    : 0;
                var textCode = "chest_got_parts_need_more_for_hero";
                // Needed = partCount minus owned. For example, a partCount of 50 with 12 owned
                // gives 38. A player with no record of this hero counts as owning 0.
                var needPartsCount = heroDef.partCount - havePartsCount;
                partLeftCount += Locale.TryGet(textCode, needPartsCount);

                _setText(partLeftCount);
                _setHeroName(Locale.TryGet("chest_got_parts_title", Locale.TryGet("chest_got_parts_title_" + 0)));
            };
        }

        private void ShowHeroPartAddedHero(int heroId)
        {
            _setModalClickClose(false);
            
            // This builds its own folder without going through SetFolder, so _folder is not
            // replaced and the callbacks on it are not cleared.
            var container = InitFolderAnimation<ChestFolderBoost>("FolderFragmentConvertToCard");
            
            var heroCardFragmentPrefab = ResourceStorage.Instance.Get<GameObject>(_heroCardFragmentPath).Asset;
            var hero = _sharedLogic.Data.self.heroes[heroId];
            var heroDef = _sharedLogic.Defs.heroes[hero.defId];
            // The left side always shows a single fragment, whatever amount was actually received.
            CreateObject<HeroCardFragment>(heroCardFragmentPrefab, container.Container1).Init(heroDef, 1);
            
            var heroCardPrefab = ResourceStorage.Instance.Get<GameObject>(_heroCardPath).Asset;
            CreateObject<HeroCardElement>(heroCardPrefab, container.Container2).Init(
                _dataCenter, 
                _sharedLogic, 
                new HeroCardElement.Data.Owned {HeroId = heroId}, 
                null, false, false, false);

            container.AnimationEnded += () =>
            {
                _setHeroName(Locale.TryGet(heroDef.name));
                _showShareButtons(true);
                _setText(Locale.TryGet("chest_got_parts_added_hero"));
            };
        }

        public void ShowNewRareHero(int heroId)
        {
            _setModalClickClose(false);
            
            var container = InitFolderAnimation<ChestFolder>("FolderCheateHero");
            
            var heroCardFragmentPrefab = ResourceStorage.Instance.Get<GameObject>(_heroCardFragmentPath).Asset;
            var hero = _sharedLogic.Data.self.heroes[heroId];
            var heroDef = _sharedLogic.Defs.heroes[hero.defId];
            
            var heroCardPrefab = ResourceStorage.Instance.Get<GameObject>(_heroCardPath).Asset;
            CreateObject<HeroCardElement>(heroCardPrefab, container.GetContainer(0)).Init(
                _dataCenter, 
                _sharedLogic, 
                new HeroCardElement.Data.Owned {HeroId = heroId}, 
                null, false, false, false);

            container.AnimationEnded += () =>
            {
                _setHeroName(Locale.TryGet(heroDef.name));
                _showShareButtons(true);
                _setText(Locale.TryGet("got_new_rare_hero"));
            };
        }
        
        public void ShowFusedHero(int heroId)
        {
            // Destroy is called on the particles here, and SkipAnimation calls it on the same
            // object again.
            Destroy(_particles.gameObject);
            
            var hero = _sharedLogic.Data.self.heroes[heroId];
            _setModalClickClose(false);
            
            var container = InitFolderAnimation<ChestFolder>("FolderNoAnimation");
            
            var heroCardPrefab = ResourceStorage.Instance.Get<GameObject>(_heroCardPath).Asset;
            var element = CreateObject<HeroCardElement>(heroCardPrefab, container.GetContainer(0));
            element.Init(
                _dataCenter, 
                _sharedLogic, 
                new HeroCardElement.Data.Owned {HeroId = heroId, AnimateStars = true}, 
                null, false, false, false);

            container.AnimationEnded += () =>
            {
                _setHeroName(Locale.TryGet(_sharedLogic.Defs.heroes[hero.defId].name));
                _setText(Locale.TryGet("got_fused_hero"));

                _showShareButtons(true);
                element.AnimateStats();
            };
            
            PlaySound();
        }

        public void ShowTalantedHero(int heroId, int skillSlotId)
        {
            Destroy(_particles.gameObject);
            
            var hero = _sharedLogic.Data.self.heroes[heroId];
            _setModalClickClose(false);
            
            var container = InitFolderAnimation<ChestFolderBoost>("FolderTalant");
            
            var heroCardPrefab = ResourceStorage.Instance.Get<GameObject>(_heroCardPath).Asset;
            var element = CreateObject<HeroCardElement>(heroCardPrefab, container.Container1);
            element.Init(
                _dataCenter, 
                _sharedLogic, 
                new HeroCardElement.Data.Owned {HeroId = heroId}, 
                null, false, false, false);
            
            container.AnimationEnded += () =>
            {
                _setHeroName(Locale.TryGet(_sharedLogic.Defs.heroes[hero.defId].name));
                _setText(Locale.TryGet("got_new_talant"));
                _showShareButtons(true);
            };
            
            var heroCardSlotSkillPrefab = ResourceStorage.Instance.Get<GameObject>(_heroSlotSkillPath).Asset;
            CreateObject<SkillDescriptionMediator>(heroCardSlotSkillPrefab, container.Container2).Init(_sharedLogic, 
                hero.skillSlots[skillSlotId].skillId, 
                hero.skillSlots[skillSlotId].level,
                true);

            PlaySound();
        }

        public void ShowHeroWithRareSkill(int heroId, string prevRareSkill)
        {
            Destroy(_particles.gameObject);
            
            var hero = _sharedLogic.Data.self.heroes[heroId];
            _setModalClickClose(false);
            
            var container = InitFolderAnimation<ChestFolderBoost>("FolderAbility");
            
            var heroCardPrefab = ResourceStorage.Instance.Get<GameObject>(_heroCardPath).Asset;
            var element = CreateObject<HeroCardElement>(heroCardPrefab, container.Container1);
            element.Init(
                _dataCenter, 
                _sharedLogic, 
                new HeroCardElement.Data.Owned {HeroId = heroId, PrevRareSkill = prevRareSkill}, 
                null, false, false, false);

            var skillPrefab = ResourceStorage.Instance.Get<GameObject>(_heroSkillPath).Asset; 
            var skillDescription = CreateObject<SkillDescriptionMediator>(skillPrefab, container.Container2);
            // fusionCounter is passed in the level position of the skill description.
            skillDescription.Init(_sharedLogic, hero.rareSkillId, hero.fusionCounter, false);
            
            // The card is first built showing PrevRareSkill. When the animation reaches its change
            // point, it is rebuilt without it, so the new rare skill appears.
            container.ChangeCard += () =>
            {
                element.Init(_dataCenter, 
                    _sharedLogic, new HeroCardElement.Data.Owned {HeroId = heroId}, 
                    null, false, false, false);
            };
            
            container.AnimationEnded += () =>
            {
                // The card is rebuilt again at the end, so a skip that jumps past the change point
                // still shows the new skill.
                element.Init(_dataCenter, 
                    _sharedLogic, new HeroCardElement.Data.Owned {HeroId = heroId}, 
                    null, false, false, false);
                _setHeroName(Locale.TryGet(_sharedLogic.Defs.heroes[hero.defId].name));
                _setText(Locale.TryGet("got_new_rare_skill"));
                
                _showShareButtons(true);
            };
            
            PlaySound();
        }

        private T InitFolderAnimation<T>(string animationAsset) where T : MonoBehaviour
        {
            var folder = ResourceStorage.Instance.Get<GameObject>(animationAsset).Asset;
            var container = folder.InstantiateInParent<T>(transform);
            // Only the most recently built folder's animator is tracked, so speed changes and
            // skipping affect only that one.
            _folderAnimator = container.gameObject.GetComponent<Animator>();
            return container;
        }

        /// <summary>
        /// Centres the new element in its parent by setting pivot, anchors and position to the
        /// middle, whatever layout the prefab had.
        /// </summary>
        private T CreateObject<T>(GameObject prefab, RectTransform parent) where T : MonoBehaviour
        {
            var component = prefab.InstantiateInParent<T>(parent);

            var rectTransform = (RectTransform) component.transform;
            rectTransform.pivot = new Vector2(0.5f, 0.5f);
            rectTransform.anchorMax = rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            rectTransform.anchoredPosition = Vector2.zero;

            return component;
        }

        /// <summary>
        /// Returns false when the folder is already in its end state, so the caller can tell that
        /// there was nothing left to skip. The start delay is cancelled first, so a skip during the
        /// delay does not leave the animators frozen.
        /// </summary>
        public bool SkipAnimation()
        {
            StopDelay();
            
            Destroy(_particles.gameObject);

            // This assumes a folder was created. _folderAnimator is only set once a folder has
            // been built.
            if (_folderAnimator.GetCurrentAnimatorStateInfo(0).IsName(_endAnimStateName))
            {
                return false;
            }

            if (!DisableSkipAnimation)
            {
                _chestAnimator.Play(_endAnimStateName);
                _folderAnimator.Play(_endAnimStateName);
            }
            
            var particlesController = _folderAnimator.gameObject.GetComponent<ParticlesController>();
            if (particlesController != null)
            {
                particlesController.StopParticles();    
            }

            // The Chest tag added in PlaySound lets this stop only chest sounds.
            AudioSystem.Instance.StopSoundsByTags(AudioTags.Chest);

            return true;
        }

        private void SetAnimationSpeed(float speed)
        {
            _chestAnimator.speed = speed;
            
            if (_folderAnimator != null)
            {
                _folderAnimator.speed = speed;
            }
        }

        /// <summary>
        /// Speed is reset to 1 before the timer is removed. Skipping or destroying the object
        /// before the delay ends would otherwise leave the animation paused.
        /// </summary>
        private void StopDelay()
        {
            SetAnimationSpeed(1);
            
            if (_delayTimer != null)
            {
                Timer.DestroyTimer(ref _delayTimer);
            }
            _delayTimer = null;
        }

        /// <summary>
        /// Speed 0 holds both animators on their first frame until the delay ends. Particles are
        /// turned on only at that point, which is why they can be inactive until the delay expires.
        /// </summary>
        private void Start()
        {
            SetAnimationSpeed(0);
            _delayTimer = Timer.Create(_delayTime, () => { 
                if (_particles != null) _particles.SetActive(true);
                SetAnimationSpeed(1);
            });
        }

        private void OnDestroy()
        {
            StopDelay();
        }

        private enum FolderType
        {
            One,
            Two,
            Many,
            Hero,
            Resource
        }
	}
}
