/*
 * Exposes the informers event state to views: whether the base cell is revealed, how many
 * informers the player holds against how many are needed, and saved damage as health fractions.
 * Subscription waits for the first DataInited; then the model follows replacements of the
 * informers data and that data's base cell, reward and end time changes. Each change of data or
 * end time re-arms a single tick at the end time that raises InformersChanged. Mission start, base
 * opening and reward receipt each send a statistic event. OnDispose removes every handler it can
 * still reach through Logic.
 */
using System;
using Elravan.Common;
using Evtedor.ServcieContainer;

namespace Evtedor.Models
{
    public class InformersModel : ModelBase
    {
        /// <summary>
        /// Starts as an empty delegate, so it can be raised without a null check even when no view
        /// is subscribed.
        /// </summary>
        public event Action InformersChanged = () => { };

        /// <summary>
        /// The only pending end-of-event tick; InitTimer replaces it and OnDispose disposes it.
        /// </summary>
        ITickEvent _endTickEvent;

        public InformersModel()
        {
        }

        lanvetor.evtedor.gameData.InformersData InformersData
        {
            get
            {
                return Logic.Data.self.informers;
            }
        }

        lanvetor.evtedor.defData.InformersOptionDef SelectedOption
        {
            get
            {
                // Indexes the defs by the headquarter level stored when the event started, then by
                // the chosen option id, so the required count is tied to the run's recorded
                // choice.
                return Logic.Defs.informersEvent.headquarterDependent[InformersData.startHeadQuarterLevel].options[InformersData.optionId];
            }
        }

        public bool IsBaseOpened
        {
            get
            {
                return Logic.Data.self.informers.baseCellId != null;
            }
        }

        /// <summary>
        /// Once the base is revealed this reports exactly the required number, so the count reads
        /// as complete. With no consumables or no entry for the informer id it falls back to 0.
        /// </summary>
        public int InformersCount
        {
            get
            {
                if (IsBaseOpened)
                {
                    return InformersNeeded;
                }

                // Consumables come from the shared logic resolved through Use, not from Logic, and
                // are looked up by the informers consumable id from the event def.
                var consumables = Use<Evtedor.SharedLogic.ISharedLogic>().Data.self.heroBoostConsumables;
                if (consumables == null)
                {
                    return 0;
                }

                int count;
                var informersEvent = Logic.Defs.informersEvent;
                string informerConsumableId = informersEvent.informersConsumableId;
                // For example, a stored count of 3 returns 3; a missing key returns 0.
                return consumables.TryGetValue(informerConsumableId, out count) ? count : 0;
            }
        }

        public int InformersNeeded
        {
            get
            {
                return SelectedOption.informersCount;
            }
        }

        public override void OnContainerSet()
        {
            // Subscription to player data is deferred until the data exists; OnDataInited finishes
            // it.
            Logic.DataInited += OnDataInited;
        }

        public float GetMapItemHealthPercent(int itemId)
        {
            var informers = Logic.Data.self.informers;
            if (informers == null || informers.savedDamage == null || informers.savedDamage.mapItemDamage == null)
            {
                return 1f;
            }

            // Damage is stored scaled by 10000, so 7500 reads as 0.75; items with no entry, or no
            // saved damage at all, report full health 1.
            return informers.savedDamage.mapItemDamage.ContainsKey(itemId)
                ? informers.savedDamage.mapItemDamage[itemId] / 10000f
                : 1f;
        }

        public float GetHeroHealthPercent(string heroId)
        {
            var informers = Logic.Data.self.informers;
            if (informers == null || informers.savedDamage == null || informers.savedDamage.heroDamage == null)
            {
                return 1f;
            }

            return informers.savedDamage.heroDamage.ContainsKey(heroId)
                ? informers.savedDamage.heroDamage[heroId] / 10000f
                : 1f;
        }

        void OnDataInited(lanvetor.evtedor.gameData.GameData gameData)
        {
            // Unsubscribes itself, so the setup below runs only for the first data initialisation.
            Logic.DataInited -= OnDataInited;

            Logic.Data.self.informersChanged += SelfOnInformersChanged;

            var informersData = Logic.Data.self.informers;

            if (informersData != null)
            {
                SunscribeEvents(informersData);
            }
        }

        /// <summary>
        /// Runs when the informers data object is replaced; a non-null value counts as a started
        /// mission, while null only notifies views.
        /// </summary>
        void SelfOnInformersChanged(lanvetor.evtedor.gameData.InformersData informersData)
        {
            if (informersData != null)
            {
                SunscribeEvents(informersData);
                var ev = Evtedor.Statistic.StatisticSystem.CreateEvent<Evtedor.Statistic.InformerMissionEvent>();
                if (ev != null)
                {
                    ev.Stage = Evtedor.Statistic.InformerEventStage.Started;
                    Evtedor.Statistic.StatisticSystem.SendEvent(ev);
                }
            }

            InformersChanged();
        }

        void SunscribeEvents(lanvetor.evtedor.gameData.InformersData informersData)
        {
            // Removing before adding keeps one subscription per handler when the same data object
            // is passed again.
            informersData.baseCellIdChanged -= InformersDataOnBaseCellIdChanged;
            informersData.gotRewardChanged -= InformersDataOnGotRewardChanged;
            informersData.endTimeChanged -= InformersDataOnEndTimeChanged;

            informersData.baseCellIdChanged += InformersDataOnBaseCellIdChanged;
            informersData.gotRewardChanged += InformersDataOnGotRewardChanged;
            informersData.endTimeChanged += InformersDataOnEndTimeChanged;

            // Arms the end timer from the data's current end time.
            InitTimer(informersData.endTime);
        }

        void InformersDataOnEndTimeChanged(double d)
        {
            InformersChanged();
            InitTimer(d);
        }

        void InitTimer(double endTime)
        {
            // The previous tick is disposed first, so only one end callback stays scheduled.
            if (_endTickEvent != null)
            {
                _endTickEvent.Dispose();
            }

            // Schedules OnEventEnds on the global ticking service at endTime and keeps the handle
            // for later disposal.
            _endTickEvent = Use<Evtedor.Services.ModelServices.ITickingService>().Global.AddAt(endTime, OnEventEnds);
        }

        void OnEventEnds()
        {
            InformersChanged();
        }

        void InformersDataOnGotRewardChanged(bool gotReward)
        {
            // Only a change to true reports a finished mission; a reset to false sends nothing.
            if (!gotReward)
            {
                return;
            }

            var ev = Evtedor.Statistic.StatisticSystem.CreateEvent<Evtedor.Statistic.InformerMissionEvent>();
            if (ev != null)
            {
                ev.Stage = Evtedor.Statistic.InformerEventStage.Finished;
                Evtedor.Statistic.StatisticSystem.SendEvent(ev);
            }
        }

        void InformersDataOnBaseCellIdChanged(string s)
        {
            var ev = Evtedor.Statistic.StatisticSystem.CreateEvent<Evtedor.Statistic.InformerMissionEvent>();
            if (ev != null)
            {
                ev.Stage = Evtedor.Statistic.InformerEventStage.BaseOpened;
                Evtedor.Statistic.StatisticSystem.SendEvent(ev);
            }
        }

        protected override void OnDispose()
        {
            if (_endTickEvent != null)
            {
                _endTickEvent.Dispose();
            }

            // Logic is read once into a local and checked, since disposal may run when it or its
            // data is no longer set.
            var logic = Logic;
            if (logic == null) return;
            logic.DataInited -= OnDataInited;
            if (logic.Data != null && logic.Data.self != null)
            {
                logic.Data.self.informersChanged -= SelfOnInformersChanged;
                if (logic.Data.self.informers != null)
                {
                    logic.Data.self.informers.baseCellIdChanged -= InformersDataOnBaseCellIdChanged;
                    logic.Data.self.informers.gotRewardChanged -= InformersDataOnGotRewardChanged;
                    logic.Data.self.informers.endTimeChanged -= InformersDataOnEndTimeChanged;
                }
            }
        }
    }
}
