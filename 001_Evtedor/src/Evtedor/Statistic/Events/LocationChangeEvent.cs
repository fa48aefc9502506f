/*
 * Builds a statistics event that reports the location the player was in before, frame-rate
 * readings, the graphics quality level and system memory. One FpsMeter component is created by
 * InitFpsMeter on a GameObject that survives scene loads, and every instance shares it through a
 * static field. ResetFpsMeter clears that meter. Init, InitFromReplay and ResetFpsMeter all read
 * the meter with no null check, so InitFpsMeter must run before any of them. Init maps a GameState
 * to one of the fixed location strings, InitFromReplay uses the replay string directly, and
 * FillData adds the memory figure on its own.
 */
using System;
using Elravan.Native.DeviceInfo;
using Elravan.Log;
using Evtedor.Extension;
using Evtedor.Statistic.Events;
using Evtedor.Utils;
using UnityEngine;
using JsonFx.Json;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.LocationChange)]
    public class LocationChangeEvent : TrackEventRequest
    {
        /// <summary>
        /// These fixed strings are the only values previous_location takes apart from null.
        /// GetPrevLocation and InitFromReplay choose among them, so renaming one changes the data
        /// that is sent.
        /// </summary>
        private const string LocationBase = "base";
        private const string LocationReplay = "replay";
        private const string LocationScouting = "scouting";
        private const string LocationAttack = "attack";
        private const string LocationGlobalMap = "global_map";
        private const string LocationCarrier = "carrier";
        private const string LocationClanGlobalMap = "clan_global_map";
        private const string LocationNpcChainGlobalMap = "npc_chain_global_map";

        /// <summary>
        /// Shared by every instance. It is null until InitFpsMeter runs, and after that it is never
        /// replaced.
        /// </summary>
        private static FpsMeter _fpsMeter;

        
        [JsonName("previous_location")]
        public string PreviousLocation { get; private set; }

        [JsonName("min_fps")]
        public int MinFps { get; private set; }

        [JsonName("max_fps")]
        public int MaxFps { get; private set; }

        [JsonName("avg_fps")]
        public int AvgFps { get; private set; }

        [JsonName("memory_amount")]
        public float MemoryAmount { get; private set; }

        [JsonName("quality_settings")]
        public int QualitySettings { get; private set; }


        /// <summary>
        /// A second call returns early, so this path creates at most one meter GameObject.
        /// </summary>
        public static void InitFpsMeter()
        {
            if (_fpsMeter != null)
                return;

            var go = new GameObject("LocationFpsMeter");

            _fpsMeter = go.AddComponent<FpsMeter>();

            // Without this, a scene change would destroy the meter and _fpsMeter would point at a
            // destroyed component.
            UnityEngine.Object.DontDestroyOnLoad(go);
        }

        /// <summary>
        /// Throws if InitFpsMeter has not run, because _fpsMeter is still null.
        /// </summary>
        public static void ResetFpsMeter()
        {
            _fpsMeter.Clear();
        }

        public void Init(GameState state)
        {
            PreviousLocation = GetPrevLocation(state);
            InitCommon();
        }

        public void InitFromReplay()
        {
            PreviousLocation = LocationReplay;
            InitCommon();
        }

        private void InitCommon()
        {
            // The type needs its full name here because this class's QualitySettings property
            // hides Unity's QualitySettings type inside the class.
            QualitySettings = UnityEngine.QualitySettings.GetQualityLevel();
            MinFps = _fpsMeter.MinFps;
            MaxFps = _fpsMeter.MaxFps;
            AvgFps = _fpsMeter.AverageFps;
        }

        /// <summary>
        /// The checks run in order and the first match wins, so a state that is both a location and
        /// our mine reports base. A state that matches no check logs an error and returns null,
        /// which leaves previous_location null.
        /// </summary>
        private string GetPrevLocation(GameState state)
        {
            if (GameStateTools.IsLocation(state) || GameStateTools.IsOurMine(state))
                return LocationBase;

            if (GameStateTools.IsPreview(state))
                return LocationScouting;

            if (GameStateTools.IsFight(state))
                return LocationAttack;

            if (GameStateTools.IsGlobalMap(state))
                return LocationGlobalMap;

            if (GameStateTools.IsCarrier(state))
                return LocationCarrier;

            if (GameStateTools.IsClanGlobalMap(state))
                return LocationClanGlobalMap;

            if (GameStateTools.IsNpcChainGlobalMap(state))
                return LocationNpcChainGlobalMap;

            Tracer.LogError("Unknown previous location " + state, TagType.Statistics);
            return null;
        }

        public override void FillData(IDeviceInfoProvider deviceInfo)
        {
            // Unity reports total system memory in megabytes. The FPS and location fields come
            // from Init or InitFromReplay, not from here.
            MemoryAmount = SystemInfo.systemMemorySize;
        }
    }
}
