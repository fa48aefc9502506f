/*
 * Extension helpers on IGuiManager that choose and open screens and dialogs for the current game
 * state. ShowGui first runs ShowMainGui to settle the persistent top-level screen, then runs
 * ShowScreenGui to open one state-specific screen; both read GameStateManager.GameState. The
 * remaining helpers each wrap a single flow: a connecting overlay tied to a task's outcome, a hero
 * speed-up confirmation that closes when the hero's dead state changes, replay loading that
 * reports version mismatches, and a rare-hero picker that hands its choice to a creation dialog.
 */
using JetBrains.Annotations;
using Elravan.Common;
using Evtedor;
using Evtedor.Battle.Initialization;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Data;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.clanData;
using UnityEngine;

internal static class GuiManagerTools
{
    public static void ShowTaskBlockingOverlay<T>(this IGuiManager guiManager,
                                                  ITask<T> task) where T : class,ITask<T>
    {
        BlockingOverlay.ShowConnecting(guiManager);
        // One handler serves both events, so either success or failure hides the overlay.
        var onTaskFinished = new System.Action<T>(_ =>
        {
            BlockingOverlay.Hide(guiManager);
        });
        task.Complete += onTaskFinished;
        task.Error += onTaskFinished;
    }

    public static void ShowHeroSpeedupDialog(this IGuiManager guiManager,
                                             HeroModel hero)
    {
        // The cost is computed once, before the dialog opens, and passed in as a fixed value.
        var cost = hero.CalculateSpeedUpCost();

        SimpleDialog confirmDialog = null;

        // The variable is declared as null first so the lambda can refer to itself when it
        // unsubscribes.
        System.Action<bool> deadChangedCallback = null;
        deadChangedCallback = _ =>
        {
            hero.DeadChanged -= deadChangedCallback;
            // confirmDialog is captured by the closure and only assigned after SpeedupDialog.Show
            // returns, so an event raised before then finds it null.
            if (confirmDialog != null)
            {
                confirmDialog.Close();
            }
        };
        hero.DeadChanged += deadChangedCallback;

        System.Action onConfirm = () =>
        {
            // Unsubscribing before SpeedUp means a DeadChanged raised afterwards no longer reaches
            // the closing handler.
            hero.DeadChanged -= deadChangedCallback;
            hero.SpeedUp();
        };
        confirmDialog = SpeedupDialog.Show(guiManager,
                                           "hero_death_speedup_title",
                                           "hero_death_speedup_text",
                                           cost,
                                           Elravan.Locale.Locale.TryGet(hero.Def.name),
                                           onConfirm, null, null);
    }

    public static void ShowGui(
        this IGuiManager guiManager,
        IDataCenter dataCenter,
        [CanBeNull] ClanDataBase clanData = null)
    {
        // The persistent main screen is settled first, and only then is the state-specific screen
        // opened.
        ShowMainGui(guiManager, clanData);
        ShowScreenGui(guiManager, dataCenter, clanData);
    }

    private static void ShowMainGui(
      IGuiManager guiManager,
      [CanBeNull] ClanDataBase clanData = null)
    {
        var mainScreen = guiManager.TryGet<ScreenMain>();
        var carrierMainScreen = guiManager.TryGet<ScreenCarrierMain>();

        // Carrier state closes ScreenMain, then reuses or creates ScreenCarrierMain and
        // re-initialises it with clanData on every call.
        if (Evtedor.GameStateTools.IsCarrier(GameStateManager.GameState))
        {
            if (mainScreen != null)
                mainScreen.Close();

            if (carrierMainScreen == null)
            {
                carrierMainScreen = guiManager.ShowPersistent<ScreenCarrierMain>();
            }

            carrierMainScreen.Init(clanData);
        }
        else if (Evtedor.GameStateTools.IsClanGlobalMap(GameStateManager.GameState) ||
                 Evtedor.GameStateTools.IsNpcChainGlobalMap(GameStateManager.GameState))
        {
            // On the clan or NPC-chain global map, both main screens are closed.
            if (mainScreen != null)
                mainScreen.Close();

            if (carrierMainScreen != null)
                carrierMainScreen.Close();
        }
        else
        {
            // Any other state closes the carrier screen. A new ScreenMain gets Init once; an
            // existing one is only refreshed, with its info panels reset unless the state is a
            // preview.
            if (carrierMainScreen != null)
                carrierMainScreen.Close();

            if (mainScreen == null)
            {
                mainScreen = guiManager.ShowPersistent<ScreenMain>();
                mainScreen.Init();
            }
            else
            {
                if (!Evtedor.GameStateTools.IsPreview(GameStateManager.GameState))
                {
                    mainScreen.ShowInfoPanelsButtons();
                    mainScreen.CloseInfoPanels();
                }

                mainScreen.UpdateView();
            }
        }

        // This runs after every branch, so the persistent ScreenMessage exists whatever the state.
        guiManager.TryGetOrCreate<ScreenMessage>(Elravan.Gui.DisplayMode.Persistent);
    }

    private static void ShowScreenGui(
      IGuiManager guiManager,
      IDataCenter dataCenter,
      [CanBeNull] ClanDataBase clanData)
    {
        // Only the first matching check opens a screen. If nothing matches and the map is not the
        // primary owned one, no screen is opened.
        if (Evtedor.GameStateTools.IsGlobalMap(GameStateManager.GameState))
        {
            guiManager.ShowScreen<ScreenGlobal>().Init();
        }
        else if (Evtedor.GameStateTools.IsOurMine(GameStateManager.GameState))
        {
            guiManager.ShowScreen<ScreenMine>().Init();
        }
        else if (Evtedor.GameStateTools.IsClan(GameStateManager.GameState) &&
                 Evtedor.GameStateTools.IsPreview(GameStateManager.GameState))
        {
            // The clan preview overlays all other screens, and its view model is re-initialised
            // each time it is shown.
            guiManager.ShowScreen<Evtedor.Gui.Controllers.PreviewScreens.ScreenClanPreview>(overlaysAll: true)
                      .ViewModel.Reinit();
        }
        else if (Evtedor.GameStateTools.IsCarrier(GameStateManager.GameState))
        {
            guiManager.ShowScreen<ScreenCarrier>().Init(clanData);
        }
        else if (Evtedor.GameStateTools.IsClanGlobalMap(GameStateManager.GameState))
        {
            guiManager.ShowScreen<ScreenWar>().Init();
        }
        else if (Evtedor.GameStateTools.IsNpcChainGlobalMap(GameStateManager.GameState))
        {
            guiManager.ShowScreen<ScreenNpcChain>().Init();
        }
        else if (dataCenter.MapModel.IsPrimaryOwnedMap())
        {
            guiManager.ShowScreen<ScreenLocal>().Init();
        }
    }

    [CanBeNull]
    public static SimpleDialog DeserializeReplayOrShowDialog(this IGuiManager guiManager,
                                                             string replayData,
                                                             [NotNull] out IReplayDataProvider dataProvider)
    {
        string replayFailedTextId = null;
        // As an out parameter, dataProvider is always set by Deserialize; only the old-replay and
        // newer-replay results pick an error text.
        switch (HaxeSerializedLocalReplay.Deserialize(replayData, out dataProvider))
        {
            case HaxeSerializedLocalReplay.DeserializeResult.OldReplay:
                replayFailedTextId = "replay_deprecated";
                break;
            case HaxeSerializedLocalReplay.DeserializeResult.NewReplay:
                replayFailedTextId = "replay_newer";
                break;
        }
        if (replayFailedTextId != null)
        {
            var dialog = guiManager.ShowDialog<SimpleDialog>();
            dialog.InitOkDialog("error_title", replayFailedTextId);
            return dialog;
        }

        // A null return means no error dialog was shown for this result.
        return null;
    }

    public static void ShowRareHeroDefSelectionScreen(this IGuiManager guiManager,
                                                      IDataCenter dataCenter)
    {
        // The same disabler instance feeds both the comparer and the adapted disabler passed to
        // Init.
        var heroDisabler = new RareHeroDisabler(dataCenter);

        var dialog = guiManager.TryGetOrCreate<global::Evtedor.Gui.Controllers.Heroes.Select.ScreenHeroSelect>
        (Elravan.Gui.DisplayMode.Screen);
        dialog.Init(
          new HeroActionData
          {
              Type = HeroActionType.Select,
              ShowHeroDefs = true,
              ShowHeroes = false,
              ShowChests = false,
              ShowAddHero = false,
              ShowHeroBoostConsumables = false,
              HeroFilter =
                  entry =>
                  {
                      // Keeps only HeroData entries whose def passes CheckRareHero with false as
                      // the second argument; entries of any other type are filtered out.
                      var hero = entry as HeroData;
                      return hero != null && dataCenter.HeroesModel.CheckRareHero(hero.DefId, false);
                  },
              HeroComparer = new global::Evtedor.Gui.Controllers.Heroes.Select.RareHeroComparer(dataCenter,heroDisabler),
              HeroSelectTitle = "rare_heroes",
              HeroSelectText = "choose_rare_hero",
          }, false, true, null, true, heroDisabler: HeroDisablerAdapterUtils.GetOldfasionDisabler(heroDisabler));
        // Picking a def closes this screen first, then opens CreateRareHeroDialog for that def id.
        dialog.DefSelect +=
            defId =>
            {
                dialog.Close();
                guiManager
                    .ShowDialog<CreateRareHeroDialog>()
                    .Init(defId);
            };
    }

}
