/*
 * Drives the headhunting competition scroll position between MinPosition and MaxPosition, and maps
 * clan points to positions on a nonlinear scale. ScrollToPoints sets a target that a 100 ms
 * periodic tick approaches step by step. Assigning CompetitionScrollPosition instead jumps at once
 * and cancels that target. Every real change of the clamped position is announced as a
 * PositionChangedEvent through the event dispatcher, and the tick starts in OnContainerSet and is
 * removed in OnDispose.
 */
using System;
using System.Linq;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ModelServices.Events;
using Evtedor.Models;
using Elravan.Common;
using Evtedor.SharedLogic;
using Evtedor.ServcieContainer;

namespace Evtedor.Models
{
  public class HeadhuntingCompetitionModel : ModelBase
  {
    public readonly float MinPosition = 0.4f;
    private const float _scrollingSpeed = 0.2f;
    private const double _updateInterval = 100;
    private const float _updateDeltaTime = (float) (_updateInterval / 1000);
    /// <summary>
    /// Each tick moves 0.1 s × 0.2 = 0.02 position units.
    /// </summary>
    private const float _updateDeltaPosition = _updateDeltaTime * _scrollingSpeed;
    private ITickEvent _updateTick;
    private float _competitionScrollPosition;
    private float? _targetScrollPosition;

    public HeadhuntingCompetitionModel()
    {
    }

    private bool IsAutoScrolling
    {
      get { return _targetScrollPosition.HasValue; }
    }

    private float TargetScrollPosition
    {
      get { return _targetScrollPosition.GetValueOrDefault(); }
    }

    public int MaxPoints
    {
      get
      {
        var chestsData = Use<IDataCenter>().HeadhuntingModel.GetChestsData();
        // An empty chest list gives 0, so the result is at least 1000.
        var maxChestAmount = chestsData.Length > 0 ? chestsData.Max(c => c.points) : 0;
        const int defaultMaxProgress = 1000;
        return Math.Max(maxChestAmount, defaultMaxProgress);
      }
    }

    public int OvergrowthPoints
    {
      get
      {
        var clan = Use<ISharedLogic>().Clan;
        return (clan != null && clan.clanHeadhunting != null) ? clan.clanHeadhunting.points : 0;
      }
    }

    public float MaxPosition
    {
      get
      {
        var maxPoints = MaxPoints;
        // The clan's converted points relative to MaxPoints set how far the map extends, never
        // less than a factor of 1. For example, a factor of 2.5 with scale S gives 2.5 S − 0.4.
        var progressPoints = Math.Max(ConvertToProgressPoints(OvergrowthPoints) / maxPoints, 1);
        var maxPosition = (float) (Use<ISharedLogic>().Defs.clanHeadhunting.scrollMapScale*progressPoints);
        return maxPosition - MinPosition;
      }
    }

    private void Update()
    {
      if (!IsAutoScrolling)
        return;

      var direction = Math.Sign(TargetScrollPosition - CompetitionScrollPosition);
      var position = CompetitionScrollPosition + _updateDeltaPosition*direction;

      // A sign change means this step passes the target, so the setter snaps to the target and
      // clears it. For example, from 1.00 toward 1.03 the steps are 1.02, then 1.04 overshoots, so
      // 1.03 is set. When already at the target, direction is 0 and nothing changes.
      if (direction != Math.Sign(TargetScrollPosition - position))
      {
        CompetitionScrollPosition = TargetScrollPosition;
        return;
      }

      SetCompetitionScrollPosition(position);
    }

    private void SetCompetitionScrollPosition(float position)
    {
      // Clamping happens before the equality test, so a request that clamps to the current value
      // dispatches nothing.
      var roundedPosition = ClampInBound(position);

      //checks if value is changed
      if(roundedPosition.Equals(_competitionScrollPosition))
        return;

      _competitionScrollPosition = roundedPosition;
      
      Use<IEventDispatcher>().Dispatch(
        new PositionChangedEvent(roundedPosition));
    }

    public override void OnContainerSet()
    {
      base.OnContainerSet();
      _updateTick = Use<ITickingService>().Global.AddPeriodical(_updateInterval, false, Update);
    }

    protected override void OnDispose()
    {
      base.OnDispose();
      DisposeUpdateTick();
    }

    private void DisposeUpdateTick()
    {
      if (_updateTick == null)
        return;
      _updateTick.Dispose();
      _updateTick = null;
    }

    public double ConvertToProgressPoints(int points)
    {
      float maxPoints = MaxPoints;
      if (maxPoints <= 0f)
        return points;

      float progressPoints = points / maxPoints;

      var progressRatio = (float) Use<ISharedLogic>().Defs.clanHeadhunting.progressRatio;
      // Normalizes to 0–1, raises to 1 / progressRatio and scales back. For example, 250 of 1000
      // with ratio 2 gives 0.25^0.5 × 1000 = 500.
      var convPoints = Math.Pow(progressPoints, 1 / progressRatio) * maxPoints;

      return convPoints;
    }

    public void ScrollToPoints(int points)
    {
      _targetScrollPosition = PointsToScrollPosition(points);
    }

    private float PointsToScrollPosition(int points)
    {
      var scrollMapScale = Use<ISharedLogic>().Defs.clanHeadhunting.scrollMapScale;
      var position = (float) (ConvertToProgressPoints(points)/MaxPoints*scrollMapScale);
      return ClampInBound(position);
    }

    /// <summary>
    /// The default tolerance of float.Epsilon makes this nearly an exact equality test.
    /// </summary>
    public bool PointsIsFocused(int points, float tolerance = float.Epsilon)
    {
      var position = PointsToScrollPosition(points);
      return Math.Abs(CompetitionScrollPosition - position) < tolerance;
    }

    public float CompetitionScrollPosition
    {
      get { return _competitionScrollPosition; }
      set
      {
        _targetScrollPosition = null;
        SetCompetitionScrollPosition(value);
      }
    }

    public float ClampInBound(float val)
    {
      if (val < MinPosition)
        return MinPosition;

      if (val > MaxPosition)
        return MaxPosition;

      return val;
    }
  }

  public class PositionChangedEvent : IEvent
  {
    public PositionChangedEvent(float position)
    {
      Position = position;
    }

    public float Position { get; private set; }
  }
}
