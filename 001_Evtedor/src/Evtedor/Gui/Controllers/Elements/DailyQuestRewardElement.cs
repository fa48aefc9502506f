/*
 * Shows one daily-quest reward as a chest image, a resource icon with a count, or a hero-part
 * icon, and switches the three containers so only the matching one is visible. Init inspects the
 * reward state and routes it to one of three private setters. SetDone later flips the check marks
 * and the count over whatever was set. A chest icon loads asynchronously through ResourceStorage,
 * and the pending loader is kept so that a replacement or OnDestroy can dispose of it. Clicking a
 * hero-part reward raises HeroClicked with the hero def id stored during Init.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Resources;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class DailyQuestRewardElement : MonoBehaviour
    {
        [SerializeField]
        private GameObject _resourceRewardContainer;
        [SerializeField]
        private Image _resourceRewardImage;
        [SerializeField]
        private GameObject _resourceRewardCheck;
        [SerializeField]
        private SpritesMap _spriteMap;
        [SerializeField]
        private Text _resourceRewardCount;
        [SerializeField]
        private GameObject _rewardImageContainer;
        [SerializeField]
        private GameObject _rewardImageCheck;
        [SerializeField]
        private GameObject _heroPartIconPrefab;
        [SerializeField]
        private GameObject _heroPartIconReward;
        [SerializeField]
        private Transform _heroPartIconContainer;
        [SerializeField]
        private GameObject _heroPartCheck;
        [SerializeField]
        private Image _rewardImage;

        /// <summary>
        /// Holds the chest-icon load that is still pending; it is set to null once the sprite
        /// arrives, so a non-null value means a load is still in flight.
        /// </summary>
        private IResource<Sprite> _rewardImageLoader;
        /// <summary>
        /// Set only for hero-part rewards; OnHeroPartClicked does nothing while it is null.
        /// </summary>
        private string _heroDefId;
        /// <summary>
        /// Kept so SetDone can rewrite the count text without the reward being passed in again.
        /// </summary>
        private int _resourceRewardAmount;

        public event Action<string> HeroClicked;

        public void Init(DefData defs, MissionQuestState questState)
        {
            Init(defs, questState.reward);
        }

        public void OnHeroPartClicked()
        {
            // Skips when the reward is not a hero part or when nobody has subscribed.
            if (_heroDefId != null && HeroClicked != null)
            {
                HeroClicked(_heroDefId);
            }
        }

        /// <summary>
        /// Checks chest, then resource, then hero part, and takes the first that is non-null, so a
        /// reward with none of them throws. Chest and hero ids are looked up by key in the defs
        /// dictionaries.
        /// </summary>
        public void Init(DefData defs, MissionQuestRewardState reward)
        {
            if (reward.chest != null)
            {
                SetRewardImage(defs.chests[reward.chest].icon);
            }
            else if (reward.resource != null)
            {
                SetResourceReward(reward.resource.type, reward.resource.amount);
            }
            else if (reward.heroPart != null)
            {
                SetHeroPartReward(defs.heroes[reward.heroPart.defId].smallIcon, reward.heroPart.amount);
                _heroDefId = reward.heroPart.defId;
            }
            else
            {
                throw new Exception("Unknown reward type");
            }
        }

        public void InitResourceReward(string resourceId, int amount)
        {
            SetResourceReward(resourceId, amount);
        }

        public void SetDone(bool done)
        {
            // Throws when the resource check or the image check is unassigned in the inspector.
            if (_resourceRewardCheck == null ||
                _rewardImageCheck == null)
            {
                throw new Exception("Нельзя вызывать SetDone если не установлены элементы галочек");
            }
            _resourceRewardCheck.SetActive(done);
            _rewardImageCheck.SetActive(done);
            _heroPartCheck.SetActive(done);
            // Refreshes the count from the stored amount, then shows it only while the reward is
            // not done; a done reward shows its check instead.
            _resourceRewardCount.text = Formatter.ClipThousands(_resourceRewardAmount, " ");
            _resourceRewardCount.gameObject.SetActive(!done);
        }

        private void SetRewardImage(string icon)
        {
            _heroPartIconReward.SetActive(false);
            _resourceRewardContainer.SetActive(false);
            _rewardImageContainer.SetActive(true);

            // Releases any load still pending from an earlier call before starting the new one.
            if (_rewardImageLoader != null)
            {
                _rewardImageLoader.Dispose();
            }

            _rewardImageLoader = ResourceStorage.Instance.Get<Sprite>(icon);
            _rewardImageLoader.GetAsset(sprite =>
            {
                _rewardImage.sprite = sprite;
                // Clearing the field after delivery means OnDestroy and the next call leave this
                // finished loader alone.
                _rewardImageLoader = null;
            });
        }


        private void SetResourceReward(string resourceId, int amount)
        {
            _heroPartIconReward.SetActive(false);
            _resourceRewardContainer.SetActive(true);
            _rewardImageContainer.SetActive(false);
            _resourceRewardImage.sprite = _spriteMap.GetSprite(resourceId);
            // Resizes the image to the sprite's own pixel size, since sprites taken from the map
            // can differ in size.
            _resourceRewardImage.SetNativeSize();
            _resourceRewardAmount = amount;
            _resourceRewardCount.text = Formatter.ClipThousands(amount, " ");
        }

        private void SetHeroPartReward(string icon, int amount)
        {
            // Expects a HorizontalLayoutGroup on this same object; its left padding is zeroed only
            // for hero-part rewards.
            var layoutGroup = GetComponent<HorizontalLayoutGroup>();
            layoutGroup.padding.left = 0;

            _heroPartIconReward.SetActive(true);
            _resourceRewardContainer.SetActive(false);
            _rewardImageContainer.SetActive(false);

            // Instantiates a new HeroPartIcon under the container and hands it the hero's small
            // icon and the part count.
            var heroPartIcon = _heroPartIconPrefab.InstantiateInParent<HeroPartIcon>(_heroPartIconContainer, false);
            heroPartIcon.SetIcon(icon, amount);
        }

        void OnDestroy()
        {
            // Only a load that has not yet delivered its sprite is disposed of here.
            if (_rewardImageLoader != null)
            {
                _rewardImageLoader.Dispose();
                _rewardImageLoader = null;
            }
        }
    }
}
