/*
 * Drives the collapsible clan war summary: war points for both clans with a balance bar, names,
 * logos, attack counters and win/loss tallies, plus the tooltips and dialogs opened from it. Init
 * runs first with both clans and the services; it takes the container from the GUI manager, wires
 * the roller's height callbacks and its expand and collapse events, and fills every widget.
 * UpdateAttackCounter and UpdateBattleResultsCounters can be called later to refresh the counts
 * from the data center. Dispose destroys a tooltip that is still open.
 */
using System;
using System.Linq;
using Elravan.Common;
using Evtedor.Clan;
using Evtedor.Extension;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ModelServices.Events;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
  public class ClanWarPanel : MonoBehaviour, IDisposable, IContainerDependent
  {
    public event Action GotoClick;

    /// <summary>
    /// This is the height the roller uses when collapsed; the expanded height is measured from the
    /// content layout.
    /// </summary>
    [SerializeField]
    int _collapsedHeight;

    [SerializeField]
    PanelRoller _roller;

    [SerializeField]
    Text _header;

    [SerializeField]
    Text _subheader;

    [SerializeField]
    GameObject _progressBar;

    [SerializeField]
    Text _ownWarPoints;

    [SerializeField]
    Text _enemyWarPoints;

    [SerializeField]
    RectTransform _barFront;

    [SerializeField]
    RectTransform _barBack;

    [SerializeField]
    Text _ownClanName;

    [SerializeField]
    Text _enemyClanName;

    [SerializeField]
    ClanLogoRenderer _ownClanLogo;

    [SerializeField]
    ClanLogoRenderer _enemyClanLogo;

    [SerializeField]
    GameObject _attacksSucceedRow;

    [SerializeField]
    Text _ownClanAttacksSucceed;

    [SerializeField]
    Text _enemyClanAttacksSucceed;

    [SerializeField]
    GameObject _attacksFailedRow;

    [SerializeField]
    Text _ownClanAttacksFailed;

    [SerializeField]
    Text _enemyClanAttacksFailed;

    [SerializeField]
    RectTransform _rollButtonIcon;

    [SerializeField]
    VerticalLayoutGroup _content;

    [SerializeField]
    CanvasGroup _contentCanvasGroup;

    [SerializeField]
    Text _gotoButtonLabel;

    [SerializeField]
    Text _attackCounterButtonLabel;

    [SerializeField]
    ButtonHelpTooltip _enemyClanTooltip;

    [SerializeField]
    ButtonHelpTooltip _ownClanTooltip;

    [SerializeField]
    TimeProgressBar _remainingTimeProgress;

    ClanData _ownClan;
    ClanDataBase _enemyClan;
    ISharedLogic _logic;
    IDataCenter _dataCenter;
    IGuiManager _guiManager;
    /// <summary>
    /// Holds the clan tooltip that is currently open, so that its close action and Dispose can
    /// destroy it.
    /// </summary>
    HelpTooltip _tooltip;
    /// <summary>
    /// Holds the number of attacks each war member may make, read from the war definitions in Init.
    /// </summary>
    int _attackLimit;

    IServiceContainer _container;

    public void Init(ClanData ownClan, ClanDataBase enemyClan, ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager)
    {
      // The panel is handed to the GUI manager for container sharing before the roller events that
      // use _container are wired.
      guiManager.ShareContainer(this);
      _logic = logic;
      _dataCenter = dataCenter;
      _guiManager = guiManager;
      
      _roller.Init(GetCollapsedHeight, GetExpandedHeight);
      _roller.Expanding += OnExpanding;
      _roller.Expanded += OnExpanded;
      _roller.Collapsing += OnCollapsing;
      _roller.Collapsed += OnCollapsed;

      _ownClan = ownClan;
      _enemyClan = enemyClan;
      _attackLimit = _logic.Defs.clanWar.maxAttacksCount;

      // Displayed points are the raw points times the multiplier, truncated toward zero.
      int ownWarPoints = (int)(_ownClan.war.points * _ownClan.war.multiplier);
      int enemyWarPoints = (int)(enemyClan.war.points * enemyClan.war.multiplier);

      _ownWarPoints.text = ownWarPoints.ToString();
      _enemyWarPoints.text = enemyWarPoints.ToString();

      // When both sides have zero points, the bar is even. Otherwise the lead is scaled by 9 per
      // member on both sides plus 150: 300 to 200 points with 10 members each gives 0.5 + 100/330,
      // about 0.80 of the back bar's width.
      var percent = ownWarPoints == 0 && enemyWarPoints == 0
          ? 0.5f
          : 0.5f + (ownWarPoints - enemyWarPoints)/
            ((_ownClan.war.members.Count + enemyClan.war.members.Count)*9f + 150f);
      _barFront.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _barBack.sizeDelta.x * percent);

      var ownClanMembers = _ownClan.war.members.Count;
      var enemyClanMembers = _enemyClan.war.members.Count;
      _header.text = Elravan.Locale.Locale.TryGet("clan_war_day_header", ownClanMembers,
        enemyClanMembers, Elravan.Locale.Locale.TryGet(ownClan.war.stage.id));
      // In the first period only the subheader is shown; later periods show the bar and the
      // win/loss rows instead.
      bool isFirstPeriod = ownClan.war.IsFirstPeriod();
      _subheader.gameObject.SetActive(isFirstPeriod);
      _progressBar.SetActive(!isFirstPeriod);
      _attacksSucceedRow.SetActive(!isFirstPeriod);
      _attacksFailedRow.SetActive(!isFirstPeriod);

      Utils.Utils.SetClanWarStageEndTimer(_logic, _remainingTimeProgress, "clan_war_time_remain");

      _ownClanName.text = ownClan.name;
      _ownClanLogo.Init(ownClan.logo, _logic.Defs.clan, true);

      _enemyClanName.text = enemyClan.name;
      _enemyClanLogo.Init(enemyClan.logo, _logic.Defs.clan, true);

      UpdateAttackCounter();

      ShowLogos(_roller.IsExpanded);

      // The lambdas read the clan fields, so each tooltip describes the clan that Init stored.
      _enemyClanTooltip.OnTooltipCreated += tooltip => OnWarClanClicked(tooltip, _enemyClan);
      _ownClanTooltip.OnTooltipCreated += tooltip => OnWarClanClicked(tooltip, _ownClan);
      UpdateBattleResultsCounters();
      
      CheckClanWarTutorial();
      _gotoButtonLabel.text = Elravan.Locale.Locale.TryGet("clan_goto_preview");
    }

    void CheckClanWarTutorial()
    {
      // Tutorials start only for a war member while the clan global map is open, and the second
      // period is checked before the first.
      if (_logic.Clan.war != null && _logic.Clan.war.IsWarMember(_logic.Data.self.userId) &&
          GameStateTools.IsClanGlobalMap(GameStateManager.GameState))
      {
        if (_logic.Clan.war.IsSecondPeriod())
          _logic.Commands.StartTutorialStage("clanWar3");
        else if (_logic.Clan.war.IsFirstPeriod())
          _logic.Commands.StartTutorialStage("clanWar0");
      }
    }

    public void OnWarProgressClicked()
    {
    }

    public void UpdateAttackCounter()
    {
      if (_ownClan.war == null)
        return;
      
      // Example: a limit of 3 with 10 members gives 30 available attacks, shown beside the sum of
      // each member's remaining attacks.
      var availableAttacks = _attackLimit*_ownClan.war.members.Count;
      var remainingAttacks = _ownClan.war.members.Keys.Sum(userId => _dataCenter.ClanManager.GetRemainingAttacks(userId));
      _attackCounterButtonLabel.text = Elravan.Locale.Locale.TryGet("clan_war_open_attack_dialog_button", remainingAttacks,
                                                        availableAttacks);
    }

    public void UpdateBattleResultsCounters()
    {
      var battleStats = _dataCenter.BattleReportsManager.GetClanBattlesStatistic(_dataCenter.ClanManager.GetWarStartTime ());
      UpdateClanWarBattleStats(ref _ownClanAttacksSucceed, ref _ownClanAttacksFailed,
        battleStats[_ownClan.id], CalculateTotalUsedAttacks(_ownClan));

      // The enemy clan may have no recorded battles; null then makes both of its tallies start at
      // zero.
      UpdateClanWarBattleStats(ref _enemyClanAttacksSucceed, ref _enemyClanAttacksFailed,
        battleStats.ContainsKey(_enemyClan.id) ? battleStats[_enemyClan.id] : null, CalculateTotalUsedAttacks(_enemyClan));
    }

    int CalculateTotalUsedAttacks(ClanDataBase clan)
    {
      var totalUsedAttacks = 0;
      // A clan without war data counts zero used attacks.
      if (clan.war != null)
        foreach (var member in clan.war.members.Values)
          totalUsedAttacks += member.attacksUsed;
      return totalUsedAttacks;
    }

    void UpdateClanWarBattleStats(ref Text successAttacksText, ref Text failedAttackesText, 
      ClanWarBattlesStatisticData stats, int totalUsedAttacks)
    {
      int success = 0, failed = 0;

      if (stats != null)
      {
        success = stats.WinsCount;
        failed = stats.LooseCount;
      }

      // Used attacks not covered by a report count as failed: 12 used with 5 wins and 4 losses
      // shows 7 failed.
      var growth = totalUsedAttacks - success - failed;
      if (growth > 0)
        failed += growth;

      successAttacksText.text = success.ToString();
      failedAttackesText.text = failed.ToString();
    }

    public void OnGotoCarrierClicked()
    {
      if (GotoClick != null)
        GotoClick();
    }

    public void OnAttackCounterButtonClicked()
    {
      _guiManager.ShowDialog<WarAttackCounterDialog>().Init(_ownClan);
    }

    void OnWarClanClicked(HelpTooltip tooltip, ClanDataBase clan)
    {
      _tooltip = tooltip;
      var behaviour = tooltip.GetTooltipBehaviour<WarClanTooltip>();
      // The level is shown as the query result plus one. The close action destroys the tooltip
      // before it opens the clan info dialog.
      behaviour.Init(_logic.Queries.GetClanLevel(clan.exp) + 1, clan.members.Count, clan.rating, () =>
      {
        if (_tooltip != null)
          Destroy(_tooltip.gameObject);
        _tooltip = null;
        OnClanWatchClicked(clan);
      });
    }

    void OnExpanding()
    {
      // Tells other listeners in the shared container that the panel is opening.
      _container.Use<IEventDispatcher>().Dispatch(new ClanWarPanalExpanding());

      SetRollButtonDirection(1);
    }

    void OnExpanded()
    {
      ShowLogos(true);
      // Content becomes visible and clickable only once the panel is fully expanded; collapsing
      // hides it at once.
      _contentCanvasGroup.alpha = 1;
      _contentCanvasGroup.blocksRaycasts = true;
    }

    void OnCollapsing()
    {
      SetRollButtonDirection(-1);
      _contentCanvasGroup.alpha = 0;
      _contentCanvasGroup.blocksRaycasts = false;

      ShowLogos(false);
    }

    void OnCollapsed()
    {
      SetRollButtonDirection(-1);
    }

    void OnClanWatchClicked(ClanDataBase clanData)
    {
      _guiManager.ShowDialog<ClanInfoDialog>().Init(clanData);
    }
    
    void ShowLogos(bool show)
    {
      _ownClanLogo.gameObject.SetActive(show);
      _enemyClanLogo.gameObject.SetActive(show);
    }

    void SetRollButtonDirection(int direction)
    {
      // A direction of 1 flips the icon vertically with a y scale of -1; a direction of -1 leaves
      // it upright.
      _rollButtonIcon.localScale = new Vector3(1, -direction, 1);
    }

    float GetCollapsedHeight()
    {
      return _collapsedHeight;
    }

    float GetExpandedHeight()
    {
      // Forces the layout group to recompute, so preferredHeight reflects the current rows.
      _content.CalculateLayoutInputVertical();
      return _content.preferredHeight;
    }

    public void Dispose()
    {
      // Destroys a tooltip left open so it does not outlive the panel.
      if (_tooltip != null)
        Destroy(_tooltip.gameObject);
    }

    public void SetContainer(IServiceContainer container)
    {
      _container = container;
    }

    public virtual void OnContainerSet()
    {
    }

    public void ShareContainer(IContainerDependent to)
    {
      // Passes this panel's container on to another dependent.
      to.SetContainer(_container);
    }
  }
}
