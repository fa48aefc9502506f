/*
 * Builds Facebook Open Graph stories for game events and hands them on for posting. Each public
 * Post method gets a localized title and description, finds an icon URI through GetCdnIconName,
 * and passes an action type, object type and object URL to PostCustomStory. PostCustomStory needs
 * a Facebook login and the publish_actions permission before it hands the story to
 * DoPostCustomStory. Init stores the default object URL and the asset URI provider in static
 * fields that every Post method reads, so Init must run before any of them.
 */
#define LOGGING

using System;
using System.Collections.Generic;

using Elravan.Log;
using Elravan.Social;
using Elravan.Utils;

using UnityEngine;

using Object = UnityEngine.Object;

namespace Evtedor.Social
{
    public static class FacebookOpenGraph
    {
        /// <summary>
        /// Reported through onPostingStateChanged. Within this class only FailedNoPermissionGranted
        /// is raised, and only when the permission request is refused.
        /// </summary>
        public enum PostingState
        {
            FailedNoPermissionGranted,
            FailedErrorOccured,
            PostedAwaitingResponse,
            Success,
        }

        /// <summary>
        /// A non-null ExplicitData is what lets PostCustomStory ask for a missing publish
        /// permission. Without it, a post that lacks the permission is dropped and no callback
        /// runs.
        /// </summary>
        public class ExplicitData
        {
            public enum UIType
            {
                win,
                battle_report,
                new_hero,
                fuse_hero,
                tournament
            }

            public enum BattleReasonType
            {
                npc,
                player,
                revenge,
                mine,
                key,
                city,
            }

            public UIType UI;
            public string Reason;
            public bool SkipEvent;

            /// <summary>
            /// Used for log output, for example "ExplicitData(UI=win, Reason=npc,
            /// SkipEvent=False)".
            /// </summary>
            public override string ToString()
            {
                return string.Format("ExplicitData(UI={0}, Reason={1}, SkipEvent={2})", UI, Reason, SkipEvent);
            }
        }

        /// <summary>
        /// Turns an icon name into a manifest key, so "hq_upgrade" becomes
        /// "facebook/hq_upgrade.jpeg".
        /// </summary>
        private const string CDN_ICON_FILENAME_TEMPLATE = "facebook/{0}.jpeg";
        private const string DEFAULT_ICON_NAME = "default";
        /// <summary>
        /// Set by Init. It is the object URL for most stories and the prefix of replay story URLs.
        /// </summary>
        private static string _ogObjectDefaultUrl;

        private static RawCdnAssetsUriProvider _assetsUriProvider;

        private const string PUBLISH_PERMISSION_ID = "publish_actions";

        /// <summary>
        /// Call this before any Post method, because GetCdnIconNameFromManifest dereferences
        /// _assetsUriProvider on every post.
        /// </summary>
        public static void Init(string appNamespace, string ogObjectDefaultUrl, RawCdnAssetsUriProvider assetsUriProvider)
        {
            _ogObjectDefaultUrl = ogObjectDefaultUrl;
            _assetsUriProvider = assetsUriProvider;
        }

        /// <summary>
        /// Gates each story on login state and permission, then forwards every argument unchanged
        /// to DoPostCustomStory.
        /// </summary>
        private static void PostCustomStory(string actionType, string objectType, string objectUrl, string objectTitle, string objectDescription, string objectImageUrl,
            ExplicitData explicitData = null,
            Dictionary<string, string> additionalObjectParams = null,
            Dictionary<string, string> additionalActionParams = null,
            Action<PostingState> onPostingStateChanged = null)
        {
            // When the user is not logged in, the method returns without invoking
            // onPostingStateChanged, so the caller receives no state at all.
            if (!SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook))
            {
                return;
            }

            if (SocialManager.Instance.CheckPermission(SocialPlatform.Facebook, PUBLISH_PERMISSION_ID))
            {
                DoPostCustomStory(actionType, objectType, objectUrl, objectTitle, objectDescription, objectImageUrl,
                    explicitData,
                    additionalObjectParams,
                    additionalActionParams,
                    onPostingStateChanged
                );
            }
            else if (explicitData != null)
            {
                // Only explicit posts prompt for the permission. The post is deferred until this
                // callback runs, and it reuses the captured arguments as they were.
                SocialManager.Instance.RequestPermission(SocialPlatform.Facebook, PUBLISH_PERMISSION_ID, (allowed) =>
                {
                    if (allowed)
                    {
                        DoPostCustomStory(actionType, objectType, objectUrl, objectTitle, objectDescription, objectImageUrl,
                            explicitData,
                            additionalObjectParams,
                            additionalActionParams,
                            onPostingStateChanged
                        );

                    }
                    else
                    {
                        Tracer.Log("FB. User didn't allow publish_actions permission", TagType.SOCIAL);
                        // The callback is optional, so a null callback is skipped and the refusal
                        // is only logged.
                        if (onPostingStateChanged != null)
                        {
                            onPostingStateChanged.Invoke(PostingState.FailedNoPermissionGranted);
                        }
                    }
                });
            }
        }

        private static void DoPostCustomStory(string actionType, string objectType, string objectUrl, string objectTitle, string objectDescription, string objectImageUrl,
            ExplicitData explicitData = null,
            Dictionary<string, string> additionalObjectParams = null,
            Dictionary<string, string> additionalActionParams = null,
            Action<PostingState> onPostingStateChanged = null)
        {
        }

        public static void PostDailyQuestStory(string dailyQuestName)
        {
            string desc = Elravan.Locale.Locale.TryGet("open_graph_story_daily_quest");
            // Tries "facebook/daily_quest.jpeg" first and falls back to "facebook/default.jpeg".
            string iconUrl = GetCdnIconName("daily_quest", DEFAULT_ICON_NAME);

            PostCustomStory("complete", "quest", _ogObjectDefaultUrl, dailyQuestName, desc, iconUrl);
        }

        public static void PostAcademyResearchStory(string upgradeName, string defId)
        {
            string desc = Elravan.Locale.Locale.TryGet("open_graph_story_academy_research");
            string iconUrl = GetCdnIconName(defId + "_academy_research", DEFAULT_ICON_NAME);

            PostCustomStory("research", "technology", _ogObjectDefaultUrl, upgradeName, desc, iconUrl);
        }

        public static void PostAbilityUnlockStory(string abilityName, string objectName, string defId)
        {
            // The ability name is passed as a format argument to the localized description.
            string desc = Elravan.Locale.Locale.TryGet("open_graph_story_ability_unlock", abilityName);
            string iconUrl = GetCdnIconName(defId + "_ability_unlocked", DEFAULT_ICON_NAME);

            PostCustomStory("unlock", "ability", _ogObjectDefaultUrl, abilityName, desc, iconUrl);
        }

        public static void PostUnitUnlockStory(string unitName, string defId)
        {
            string desc = Elravan.Locale.Locale.TryGet("open_graph_story_unit_unlock", unitName);
            string iconUrl = GetCdnIconName(defId + "_unit_unlocked", DEFAULT_ICON_NAME);

            PostCustomStory("unlock", "new_troops", _ogObjectDefaultUrl, unitName, desc, iconUrl);
        }

        public static void PostConstructBuildingStory(string buildingName)
        {
            string desc = Elravan.Locale.Locale.TryGet("open_graph_story_construct_building");
            string iconUrl = GetCdnIconName("item_built", DEFAULT_ICON_NAME);

            PostCustomStory("construct", "building", _ogObjectDefaultUrl, buildingName, desc, iconUrl);
        }

        public static void PostUpgradeBuildingStory(string buildingName, int level)
        {
            // The description receives both the building name and the level as format arguments,
            // while the title is just the building name.
            string desc = Elravan.Locale.Locale.TryGet("open_graph_story_upgrade_building", buildingName, level);
            string iconUrl = GetCdnIconName("item_upgrade", DEFAULT_ICON_NAME);

            PostCustomStory("upgrade", "building", _ogObjectDefaultUrl, buildingName, desc, iconUrl);
        }

        public static void PostUpgradeHeadquartersStory(int level)
        {
            string desc = Elravan.Locale.Locale.TryGet("open_graph_story_upgrade_hq", level);
            string iconUrl = GetCdnIconName("hq_upgrade", DEFAULT_ICON_NAME);

            // The title is the localized headquarters name rather than a name supplied by the
            // caller.
            PostCustomStory("upgrade", "building", _ogObjectDefaultUrl, Elravan.Locale.Locale.TryGet("headquarters_name"), desc, iconUrl);
        }

        public static void PostLevelUpStory(int level)
        {
            string desc = Elravan.Locale.Locale.TryGet("open_graph_story_level_up");
            string iconUrl = GetCdnIconName("level_up", DEFAULT_ICON_NAME);

            // The level goes into the title through the "formated_level" string, and the
            // description gets no arguments.
            PostCustomStory("reach", "new_level", _ogObjectDefaultUrl, Elravan.Locale.Locale.TryGet("formated_level", level), desc, iconUrl);
        }

        public static void PostReplayStory(string actionName, string objectName, string title, string desc, string iconName, string fallbackIconName, string battleId, string attackerName, ExplicitData explicitData, string userMessage = null, Action<PostingState> onPostingStateChanged = null)
        {
            // The attacker name is UTF-8 encoded and then Base64 encoded, so "Bob" becomes "Qm9i".
            // A null or empty name leaves this value null.
            string uriAttackerPart = !string.IsNullOrEmpty(attackerName)
                ? Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(attackerName))
                : null;

            // With battleId "42" and attacker "Bob" this gives the default URL followed by
            // "?battleId=42&attacker=Qm9i". Without an attacker only "?battleId=42" is appended.
            string objectUrl = string.Format("{0}?battleId={1}{2}", _ogObjectDefaultUrl, battleId, uriAttackerPart != null ? string.Format("&attacker={0}", uriAttackerPart) : string.Empty);
            // Icon lookup order is iconName, then fallbackIconName, then "default_attack", then
            // "default". A null fallbackIconName is skipped.
            string iconUrl = GetCdnIconName(iconName, fallbackIconName, "default_attack", DEFAULT_ICON_NAME);

            // The message parameter is attached only when userMessage is not null, so an empty
            // string is still sent.
            Dictionary<string, string> additionalActionParams = userMessage != null ? new Dictionary<string, string>() { { "message", userMessage } } : null;

            // The title argument is replaced by this localized string before posting.
            title = Elravan.Locale.Locale.TryGet("replay_click_to_watch_title");
            PostCustomStory(actionName, objectName, objectUrl, title, desc, iconUrl, explicitData, null, additionalActionParams, onPostingStateChanged);
        }

        public static void PostRecruitNewMercStory(string heroDefId, ExplicitData explicitData)
        {
            string iconUrl = GetCdnIconName(heroDefId + "_merc", DEFAULT_ICON_NAME);

            PostCustomStory("recruit", "new_mercenary", _ogObjectDefaultUrl,
                Elravan.Locale.Locale.TryGet("open_graph_story_new_merc_title"),
                Elravan.Locale.Locale.TryGet("open_graph_story_new_merc_desc"),
                iconUrl, explicitData
            );
        }

        public static void PostFuseMercStory(string heroId, ExplicitData explicitData)
        {
            string iconUrl = GetCdnIconName(heroId + "_merc", DEFAULT_ICON_NAME);

            PostCustomStory("increase", "mercenary_rank", _ogObjectDefaultUrl,
                Elravan.Locale.Locale.TryGet("open_graph_story_fuse_merc_title"),
                Elravan.Locale.Locale.TryGet("open_graph_story_fuse_merc_desc"),
                iconUrl, explicitData
            );
        }

        public static void PostTournamentStartedStory()
        {
            string iconUrl = GetCdnIconName("tournament_start", DEFAULT_ICON_NAME);

            PostCustomStory("participate_in", "tournament", _ogObjectDefaultUrl,
                Elravan.Locale.Locale.TryGet("tournament_start_og_title"),
                Elravan.Locale.Locale.TryGet("tournament_og_desc_started"),
                iconUrl
            );
        }

        public static void PostTournamentRewardStory(bool promoted, int place, ExplicitData explicitData)
        {
            string iconUrl = GetCdnIconName("tournament_end", DEFAULT_ICON_NAME);

            // Promotion selects "join"/"new_league", otherwise "complete_tourney"/"tournament".
            // The description key switches the same way, with place as its format argument.
            string objectType = promoted ? "new_league" : "tournament";
            string actionType = promoted ? "join" : "complete_tourney";

            PostCustomStory(actionType, objectType, _ogObjectDefaultUrl,
                Elravan.Locale.Locale.TryGet("tournament_og_title"),
                Elravan.Locale.Locale.TryGet(promoted ? "tournament_og_desc_promoted" : "tournament_og_desc_completed", place),
                iconUrl, explicitData
            );
        }

        private static string GetCdnIconName(string name, params string[] fallbackNames)
        {
            return GetCdnIconNameFromManifest(name, fallbackNames);
        }

        /// <summary>
        /// Resolves the primary name first, then each fallback in order, and returns the first URI
        /// the provider does not report as null.
        /// </summary>
        private static string GetCdnIconNameFromManifest(string name, params string[] fallbackNames)
        {
            string filename = string.Format(CDN_ICON_FILENAME_TEMPLATE, name);
            string uri = _assetsUriProvider.GetAssetUri(filename);
            if (uri != null)
            {
                return uri;
            }

            foreach (var fallbackName in fallbackNames)
            {
                // Null fallbacks are skipped, which lets callers pass optional fallback names
                // directly.
                if (fallbackName == null)
                {
                    continue;
                }
                filename = string.Format(CDN_ICON_FILENAME_TEMPLATE, fallbackName);
                uri = _assetsUriProvider.GetAssetUri(filename);
                if (uri != null)
                {
                    return uri;
                }
            }

            // Used only when neither the name nor any fallback resolves, so every post still gets
            // an icon URI.
            return "http://cdn.elravan.com/files/evtedor/files/facebook/default.1.jpeg";
        }
    }
}
