/*
 * Shared base for offer events. It flattens an offer into fixed fields and then copies those
 * fields into a DeltaDNA GameEvent. SetOfferData must run first. It reads the offer type and base
 * gold amount, up to four hero rewards, four known boost consumables, the chest with the highest
 * real-currency price, a real bonus and an ability card set. Subclasses then call
 * SetEventOfferData from AddDDnaParams to add each field under its parameter name. Fields that are
 * still null are skipped, so a reward the offer lacks produces no parameter.
 */
using System.Collections.Generic;
using System.Linq;
using DeltaDNA;
using Evtedor.Extension;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;

namespace Evtedor.Statistic.Events
{
	public abstract class OfferEventBase : TrackEventRequest
	{
		// Squad 1
		public string _offerName;
		public string _squad1HeroId;
		public int? _squad1HeroLevel;
		public int? _quad1HeroRank;

		// Squad 2
		public string _squad2HeroId;
		public int? _squad2HeroLevel;
		public int? _squad2HeroRank;

		// Squad 3
		public string _squad3HeroId;
		public int? _squad3HeroLevel;
		public int? _squad3HeroRank;

		// Squad 4
		public string _squad4HeroId;
		public int? _squad4HeroLevel;
		public int? _squad4HeroRank;
		/// <summary>
		/// Counts for the boosthero1 to boosthero4 consumables. Each stays null unless the offer
		/// lists that exact id.
		/// </summary>
		public int? _boostHero1Count;
		public int? _boostHero2Count;
		public int? _boostHero3Count;
		public int? _boostHero4Count;
		public string _chestId;
		public int? _count;
		public int? _goldAmt;
		public int? _rewardAmount;
		/// <summary>
		/// SetOfferData does not fill this field, so it is sent only when something else assigns
		/// it.
		/// </summary>
		public int? _revenue;
		public string _reasonSubType;

		public void SetOfferData(lanvetor.evtedor.gameData.OfferData offer, DefData defs)
		{
			_offerName = offer.type;
			_goldAmt = offer.BaseRealsAmout(defs);
			// Hero rewards map to squad slots by array index. Indexes past 3 fall through the
			// switch and are dropped. A reward with no boost gets level and rank 0, not null, so
			// those parameters are still sent.
			if (offer.rewards.heroes != null)
				for (var i = 0; i < offer.rewards.heroes.Length; i++)
				{
					HeroOfferRewardDef heroOfferReward = offer.rewards.heroes[i];
					switch (i)
					{
						case 0:
							_squad1HeroId = heroOfferReward.id;
							_squad1HeroLevel = heroOfferReward.boost?.level ?? 0;
							_quad1HeroRank = heroOfferReward.boost?.fusionCounter ?? 0;
							break;
						case 1:
							_squad2HeroId = heroOfferReward.id;
							_squad2HeroLevel = heroOfferReward.boost?.level ?? 0;
							_squad2HeroRank = heroOfferReward.boost?.fusionCounter ?? 0;
							break;
						case 2:
							_squad3HeroId = heroOfferReward.id;
							_squad3HeroLevel = heroOfferReward.boost?.level ?? 0;
							_squad3HeroRank = heroOfferReward.boost?.fusionCounter ?? 0;
							break;
						case 3:
							_squad4HeroId = heroOfferReward.id;
							_squad4HeroLevel = heroOfferReward.boost?.level ?? 0;
							_squad4HeroRank = heroOfferReward.boost?.fusionCounter ?? 0;
							break;
					}
				}

			if (offer.rewards.heroBoostConsumables != null)
			{
				foreach (HeroBoostConsumableOfferRewardDef boostHeroDf in offer.rewards.heroBoostConsumables)
				{
					// Ids other than the four listed are ignored. If an id appears twice, the
					// later count overwrites the earlier one.
					switch (boostHeroDf.id)
					{
						case "boosthero1":
							_boostHero1Count = boostHeroDf.count;
							break;
						case "boosthero2":
							_boostHero2Count = boostHeroDf.count;
							break;
						case "boosthero3":
							_boostHero3Count = boostHeroDf.count;
							break;
						case "boosthero4":
							_boostHero4Count = boostHeroDf.count;
							break;
					}
				}
			}

			if (offer.rewards.chests != null)
			{
				// Picks the chest whose buyCost["real"] is highest and treats a chest with no real
				// price as 0. For example, prices 50, 0 and 120 pick the third chest.
				// OrderByDescending is stable, so tied chests keep array order and the first one
				// wins. Each chest id is expected to be a key in defs.chests. A non-null but empty
				// array makes First throw.
				var lootiestChest = offer.rewards.chests
					.OrderByDescending(chestReward =>
					{
						Dictionary<string, int> buyCost = defs.chests[chestReward.id].buyCost;
						return buyCost.ContainsKey("real") ? buyCost["real"] : 0;
					})
					.First();
				_chestId = lootiestChest.id;
				_count = lootiestChest.count;
			}

			if (offer.rewards.realBonus.HasValue)
				_rewardAmount = offer.rewards.realBonus;

			// The rank is zero-based and the suffix is one-based, so rank 2 gives the set id
			// followed by _3.
			if (offer.rewards.heroAbilityCardSet != null)
				_reasonSubType = string.Format("{0}_{1}", offer.rewards.heroAbilityCardSet.id, offer.rewards.heroAbilityCardSet.rank + 1);
		}

		protected void SetEventOfferData(GameEvent gameEvent)
		{
			AddParam(gameEvent, "transactionOfferName", _offerName);
			AddParam(gameEvent, "squad1HeroId", _squad1HeroId);
			AddParam(gameEvent, "squad1HeroLevel", _squad1HeroLevel);
			AddParam(gameEvent, "squad1HeroRank", _quad1HeroRank);
			AddParam(gameEvent, "squad2HeroId", _squad2HeroId);
			AddParam(gameEvent, "squad2HeroLevel", _squad2HeroLevel);
			AddParam(gameEvent, "squad2HeroRank", _squad2HeroRank);
			AddParam(gameEvent, "squad3HeroId", _squad3HeroId);
			AddParam(gameEvent, "squad3HeroLevel", _squad3HeroLevel);
			AddParam(gameEvent, "squad3HeroRank", _squad3HeroRank);
			AddParam(gameEvent, "squad4HeroId", _squad4HeroId);
			AddParam(gameEvent, "squad4HeroLevel", _squad4HeroLevel);
			AddParam(gameEvent, "squad4HeroRank", _squad4HeroRank);
			AddParam(gameEvent, "boostHero1Count", _boostHero1Count);
			AddParam(gameEvent, "boostHero2Count", _boostHero2Count);
			AddParam(gameEvent, "boostHero3Count", _boostHero3Count);
			AddParam(gameEvent, "boostHero4Count", _boostHero4Count);
			AddParam(gameEvent, "chestId", _chestId);
			AddParam(gameEvent, "count", _count);
			AddParam(gameEvent, "goldAmt", _goldAmt);
			AddParam(gameEvent, "rewardAmount", _rewardAmount);
			AddParam(gameEvent, "revenue", _revenue);
			AddParam(gameEvent, "reasonSubType", _reasonSubType);
		}

		/// <summary>
		/// Null means the offer lacks this value, so the key is left out of the event. This is why
		/// the optional fields are nullable ints rather than plain ints.
		/// </summary>
		private void AddParam(GameEvent gameEvent, string paramName, object paramValue)
		{
			if (paramValue != null)
				gameEvent.AddParam(paramName, paramValue);
		}
	}
}
