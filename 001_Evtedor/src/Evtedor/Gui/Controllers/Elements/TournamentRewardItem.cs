/*
 * Fills one league row of a tournament rewards list. The four-argument Init picks the promote,
 * stay or relegate reward from the row's league, the player's league and the highest reward
 * already received, then passes it to the five-argument Init. That Init fills the promote panel,
 * finds a chest whose per-league contents cover this league, shows its level and change marker,
 * and builds the resource bonus grid. Spawned grid objects go into one list so a later Init or
 * Dispose can destroy them. The rewards canvas stays transparent until a coroutine reveals it at
 * the end of the frame.
 */
namespace Evtedor.Gui.Controllers.Elements
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Elravan.Common.Resources;
    using Elravan.Locale;
    using Elravan.Resources;
    using Elravan.SharedLogic;
    using Evtedor.Locales;
    using Evtedor.Models;
    using Evtedor.SharedLogic;
    using lanvetor.evtedor.defData;
    using lanvetor.evtedor.gameData;
    using UnityEngine;
    using UnityEngine.UI;
    using Debug = Elravan.Log.Tracer;
    
    public class TournamentRewardItem : MonoBehaviour, IDisposable
    {
        [SerializeField] private TournamentLeagueElement _leagueItem;
        [SerializeField] private Image _back;
        [SerializeField] private Text _currentLeagueText;
        
        [SerializeField] private CanvasGroup _rewardsCanvasGroup;
        
        [SerializeField] private GameObject _promoteRewardItem;
        [SerializeField] private GameObject _promoteChestItem;
        [SerializeField] private Text _promoteChestName;
        [SerializeField] private Image _promoteChestIcon;
        [SerializeField] private GameObject _promoteGoldItem;
        [SerializeField] private Text _promoteGoldText;
        [SerializeField] private Text _promoteRewardText;
        [SerializeField] private GameObject _promoteRewardPlusItem;
        
        
        [SerializeField] private Text _chestRewardName;
        [SerializeField] private Image _chestRewardImage;
        [SerializeField] private Text _chestRewardText;
        [SerializeField] private Text _chestRewardLevel;
        [SerializeField] private Image _chestUpCheckmark;
        
        [SerializeField] private Transform _resourceRewardRoot;
        [SerializeField] private GameObject _resourceRewardRowPrefab;
        [SerializeField] private RewardElement _resourceRewardPrefab;
        [SerializeField] private SpritesMap _spriteMap;
        
        [SerializeField] private Color _redTextColor;
        [SerializeField] private Color _greenTextColor;
        
        [SerializeField] private ColorsMap _colorsMap;
        
        [SerializeField] private int[] _gridPaddings;
        /// <summary>
        /// Objects created for the resource grid: row containers when a row prefab is set,
        /// otherwise single elements; ClearResourceRewards destroys them.
        /// </summary>
        private readonly List<GameObject> _resourceRewardItems = new List<GameObject>();
        
        /// <summary>
        /// Localization keys for the promote caption; there is an entry for each RewardType value,
        /// so the lookup in Init cannot miss.
        /// </summary>
        private readonly Dictionary<RewardType, string> _promoteRewardTextDictionary = 
            new Dictionary<RewardType, string>
            {
                {RewardType.FirstPromote, "tournament_reward_first_promotion"},
                {RewardType.Stay, "tournament_reward_stay"},
                {RewardType.Relegate, "tournament_reward_relegate"},
            };

        
        /// <summary>
        /// Chooses the reward for moving from the player's league to this row's league;
        /// maxReceivedReward decides whether the first-time promote reward is still open.
        /// </summary>
        public void Init(ISharedLogic logic, int league, int userLeague, int maxReceivedReward)
        {
            var nextLeagueDef = logic.Defs.tournament.leagues[league];
            // Direction is by index: a row whose index is above the player's takes its reward from
            // league - 1, a row below takes it from league + 1.
            var isRelegate = userLeague < league;
            var isPromote = userLeague > league;

            TournamentPromoteReward reward;
            var rewardType = RewardType.Stay;
            
            if (isRelegate)
            {
                var currentLeagueDef = logic.Defs.tournament.leagues[league - 1];
                // Example: league 3, userLeague 1, maxReceivedReward 1 gives 1 < 2, so the
                // firstPromote reward of leagues[2] is used if set; with maxReceivedReward 2 the
                // plain promote reward is used.
                if (maxReceivedReward < league - 1 && currentLeagueDef.rewards.firstPromote != null)
                {
                    reward = currentLeagueDef.rewards.firstPromote;
                    rewardType = RewardType.FirstPromote;
                }
                else
                {
                    // The plain promote reward leaves rewardType at Stay, so the caption uses the
                    // stay key.
                    reward = currentLeagueDef.rewards.promote;
                }
            }
            else if (isPromote)
            {
                var prevLeagueDef = logic.Defs.tournament.leagues[league + 1];
                // Both reward and caption come from the relegate reward of the league at the next
                // index.
                reward = prevLeagueDef.rewards.relegate;
                rewardType = RewardType.Relegate;
            }
            else
            {
                // On the player's own row the league's stay reward is shown.
                reward = nextLeagueDef.rewards.stay;
            }
            
            Init(logic, league, userLeague, reward, rewardType);
        }
        
        /// <summary>
        /// Fills the row for a reward already chosen. A null reward hides the promote panel;
        /// leagues[league] supplies the league name and the resource bonus.
        /// </summary>
        public void Init(ISharedLogic logic, int league, int userLeague, 
            TournamentPromoteReward reward, RewardType rewardType)
        {
            var nextLeagueDef = logic.Defs.tournament.leagues[league];
            var isRelegate = userLeague < league;
            var isPromote = userLeague > league;
            
            if (_leagueItem != null)
            {
                _leagueItem.Init(league);
            }

            // The promote panel and its plus sign are hidden when there is neither gold (real) nor
            // a chest to show.
            if (reward == null || !(reward.real.HasValue || reward.chestId != null))
            {
                if (_promoteRewardPlusItem != null)
                {
                    _promoteRewardPlusItem.SetActive(false);
                }
                _promoteRewardItem.SetActive(false);
            }
            
            if (reward == null || !reward.real.HasValue)
            {
                _promoteGoldItem.SetActive(false);
            }
            else
            {
                _promoteGoldItem.SetActive(true);
                _promoteGoldText.text = reward.real.Value.ToString();
            }
            
            var chestDefs = logic.Defs.chests;
            
            // This branch only hides the chest item; when a chest id is set, the item keeps its
            // current active state and just gets icon and name.
            if (reward == null || reward.chestId == null)
            {
                _promoteChestItem.gameObject.SetActive(false);
            }
            else
            {
                var chestReward = chestDefs[reward.chestId];
                _promoteChestIcon.sprite = ResourceStorage.Instance.Get<Sprite>(chestReward.icon).Asset;
                if (_promoteChestName != null)
                {
                    _promoteChestName.text = Locale.TryGet(chestReward.name);
                }
            }

            if (_promoteRewardText != null)
            {
                _promoteRewardText.gameObject.SetActive(true);
                _promoteRewardText.text = Locale.TryGet(_promoteRewardTextDictionary[rewardType]);
            }
            
            ChestDef chest = null;

            // Takes the first chest def, in the dictionary's enumeration order, whose per-league
            // array has an entry at index league; defs without such an array are skipped.
            foreach (var id in chestDefs.Keys)
            {
                var def = chestDefs[id];
                if (def.rewardLogic.league == null || def.rewardLogic.league.Length <= league)
                {
                    continue;
                }

                chest = chestDefs[id];
                break;
            }

            // Without such a chest the row has no level to show, so Init throws.
            if (chest == null)
            {
                throw new Exception("No chest buffed by league found");
            }
            
            _chestRewardImage.sprite = ResourceStorage.Instance.Get<Sprite>(chest.icon).Asset;

            var cmp = new ChestRewardComparer();
            
            // Distinct uses ChestRewardComparer, so configs with the same key/value pairs count
            // once; the level is the 1-based position of this league's config among them. Example:
            // configs A, A, B, C and league 2 give A, B, C and level 2.
            var leagueLevels =
                chest.rewardLogic.league.Distinct(cmp).ToList();
            
            var chestInLeague = chest.rewardLogic.league[league];
            var chestInUserLeague = chest.rewardLogic.league[userLeague];
            
            var index = leagueLevels.FindIndex(d => cmp.Equals(d, chestInLeague));
            _chestRewardLevel.text = Locale.TryGet("lvl_formatted", index + 1);
            
            // The marker shows only where the config differs from the player's league and also
            // from the neighbour toward the player (league + 1 if the player's index is higher,
            // else league - 1). Example: configs A, B, B, league 2, userLeague 0: B differs from
            // A, but league 1 also holds B, so no marker.
            var chestNotTheSame = !cmp.Equals(chestInLeague, chestInUserLeague);
            
            if (chestNotTheSame)
            {
                var chestInNextLeague = userLeague > league ? 
                    chest.rewardLogic.league[league + 1] : chest.rewardLogic.league[league - 1];
            
                chestNotTheSame = !chestInLeague.OrderBy(kvp => kvp.Key).
                                                 SequenceEqual(chestInNextLeague.OrderBy(kvp => kvp.Key));
            }
            
            if (_chestUpCheckmark != null)
            {
                _chestUpCheckmark.gameObject.SetActive(chestNotTheSame);
                // When the player's index is higher than this row, the marker becomes a down arrow
                // and the level turns red; otherwise sprite and color are left unchanged.
                if (chestNotTheSame && isPromote)
                {
                    _chestUpCheckmark.sprite = _spriteMap.GetSprite("arrow_down");
                    _chestRewardLevel.color = _redTextColor;
                }
            }

            if (_chestRewardName != null)
            {
                string localizaionKey;
                // Same config, upgrade when this row's index is above the player's, downgrade
                // otherwise; the template gets the chest name and the league name as its first and
                // second arguments.
                if (!chestNotTheSame)
                {
                    localizaionKey = "tournament_free_chest_same";
                }
                else if (isRelegate)
                {
                    localizaionKey = "tournament_free_chest_up";
                }
                else
                {
                    localizaionKey = "tournament_free_chest_down";
                }
                _chestRewardName.text = string.Format(Locale.TryGet(localizaionKey), 
                                                      Locale.TryGet(chest.name),
                                                                    Locale.TryGet(nextLeagueDef.name));
            }
            
            if (_chestRewardText != null)
            {
                _chestRewardText.text = Locale.TryGet(nextLeagueDef.name);
            }

            // Old grid objects are destroyed first so that calling Init again does not stack
            // rewards.
            ClearResourceRewards();
            var rewardsList = PlayerResources.Create(
                nextLeagueDef.rewards.persistent.battleRewardBonus).GetDataSorted();

            if (rewardsList != null)
            {
                GameObject rowContainer = null;
                // With a row prefab, a new row starts at each even index so a row holds two
                // rewards; 5 rewards give rows at 0, 2 and 4, the last holding one. Without it,
                // elements go straight under the root.
                for (var rewardIndex = 0; rewardIndex < rewardsList.Count; rewardIndex++)
                {
                    if (_resourceRewardRowPrefab != null)
                    {
                        if (rewardIndex % 2 == 0)
                        {
                            rowContainer = _resourceRewardRowPrefab.InstantiateInParent(_resourceRewardRoot);
                        }
                    }
                    else
                    {
                        rowContainer = _resourceRewardRoot.gameObject;
                    }
                    var rewardElement = _resourceRewardPrefab.gameObject.InstantiateInParent<RewardElement>(
                        rowContainer);
                    // A row is added once for each element it holds, so destroying the list
                    // removes every row with its children.
                    _resourceRewardItems.Add(_resourceRewardRowPrefab != null ? rowContainer : rewardElement.gameObject);
                    rewardElement.Init(_spriteMap.GetSprite(rewardsList[rewardIndex].Key), rewardsList[rewardIndex].Value);
                }
            }

            // The player's own league row gets the highlight color and the current-league label.
            if (userLeague == league)
            {
                if (_back != null)
                {
                    _back.color = _colorsMap["backselect"];
                }

                if (_currentLeagueText != null)
                {
                    _currentLeagueText.gameObject.SetActive(true);
                }
            }

            // The rewards are kept transparent until ShowRewards sets alpha back at the end of the
            // current frame; the stored handle lets Dispose stop it.
            if (_rewardsCanvasGroup != null)
            {
                _rewardsCanvasGroup.alpha = 0;
                _coroutine = StartCoroutine(ShowRewards());
            }
        }

        private Coroutine _coroutine;

        private IEnumerator ShowRewards()
        {
            yield return new WaitForEndOfFrame();
            _rewardsCanvasGroup.alpha = 1;
            _coroutine = null;
        }
        
        /// <summary>
        /// Stops a pending reveal and destroys the grid; if stopped before the reveal, the canvas
        /// group stays at alpha 0.
        /// </summary>
        public void Dispose()
        {
            if (_coroutine != null)
            {
                StopCoroutine(_coroutine);
            }

            _coroutine = null;
            ClearResourceRewards();
        }

        private void ClearResourceRewards()
        {
            foreach (var item in _resourceRewardItems)
            {
                Destroy(item);
            }
            _resourceRewardItems.Clear();
        }

        /// <summary>
        /// Compares two key-to-count dictionaries by their key/value pairs sorted by key, so
        /// insertion order does not matter.
        /// </summary>
        private class ChestRewardComparer : IEqualityComparer<Dictionary<string, int>>
        {
            public bool Equals(Dictionary<string, int> x, Dictionary<string, int> y)
            {
                return x.OrderBy(kvp => kvp.Key)
                           .SequenceEqual(y.OrderBy(kvp => kvp.Key));
            }
        
            /// <summary>
            /// Every dictionary gets hash 0, so Distinct puts all of them in one bucket and decides
            /// equality by Equals alone, matching its order-independent comparison.
            /// </summary>
            public int GetHashCode(Dictionary<string, int> obj)
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Picks the caption key in _promoteRewardTextDictionary.
        /// </summary>
        public enum RewardType
        {
            FirstPromote,
            Stay,
            Relegate,
        }
    }
}
