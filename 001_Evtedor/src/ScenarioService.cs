using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Evtedor.Gui;
using Evtedor.Services.ModelServices.Events;

/// <summary>
/// Runs scenarios: each yields steps, and a step ends when a view of its type is created, closed
/// or disposed, a custom condition is met, or the next frame comes. When the steps run out the
/// scenario closes.
/// </summary>
public class ScenarioService : ServiceBase, IScenarioService
{
    private class Running
    {
        public IScenario Scenario;
        public IEnumerator<IScenarioStep> Steps;
    }

    private readonly List<Running> _running = new List<Running>();
    private bool _subscribed;

    public void StartScenario(IScenario view)
    {
        Subscribe();
        var running = new Running { Scenario = view, Steps = view.Scenario().GetEnumerator() };
        _running.Add(running);
        Advance(running);
    }

    public void StartScenario<T>(IViewModel viewModel = null) where T : class, IView, IScenario
    {
        StartScenario((T) Use<IViewFactory>().CreateView(typeof(T), viewModel, null, false));
    }

    /// <summary>
    /// True when no scenario of the type is running, so one can start.
    /// </summary>
    public bool ScenarioIsReady(Type type)
    {
        return _running.All(r => r.Scenario.GetType() != type);
    }

    public void CheckCustomCondition()
    {
        OnCondition(new StepAffectCondition(StepCondition.Custom, null), null);
    }

    public void StopScenario<T>()
    {
        StopScenario(typeof(T));
    }

    public void StopScenario(Type t)
    {
        foreach (var running in _running.Where(r => r.Scenario.GetType() == t).ToArray())
            Finish(running, false);
    }

    public void Reset()
    {
        foreach (var running in _running.ToArray())
            Finish(running, true);
    }

    protected override void OnDispose()
    {
        Reset();
        if (_subscribed)
        {
            Use<IEventDispatcher>().Release(this);
            UpdateProvider.Instance.UnSubscribeUpdate(OnUpdate);
            _subscribed = false;
        }
        base.OnDispose();
    }

    private void Subscribe()
    {
        if (_subscribed)
            return;
        _subscribed = true;
        var dispatcher = Use<IEventDispatcher>();
        dispatcher.Subscribe<ViewCreatedEvent>(this, e => OnCondition(new StepAffectCondition(StepCondition.ViewCreated, e.ViewType), e.Instance));
        dispatcher.Subscribe<ViewClosedEvent>(this, e => OnCondition(new StepAffectCondition(StepCondition.ViewClosed, e.ViewType), e.Instance));
        dispatcher.Subscribe<ViewDisposeEvent>(this, e => OnCondition(new StepAffectCondition(StepCondition.ViewDisposed, e.ViewType), e.Instance));
        UpdateProvider.Instance.SubscribeUpdate(OnUpdate);
    }

    private void OnUpdate()
    {
        if (_running.Count > 0)
            OnCondition(new StepAffectCondition(StepCondition.NextFrame, null), null);
    }

    private void OnCondition(StepAffectCondition condition, IView view)
    {
        foreach (var running in _running.ToArray())
        {
            var step = running.Steps.Current;
            if (step == null || !_running.Contains(running) || !step.IsStepAffected(condition))
                continue;
            step.SetViewForCondition(condition, view);
            Advance(running);
        }
    }

    private void Advance(Running running)
    {
        running.Scenario.IsBusy = true;
        if (!running.Steps.MoveNext())
            Finish(running, true);
    }

    /// <summary>
    /// close also closes the scenario's view; a view that is closing asks for the stop itself.
    /// </summary>
    private void Finish(Running running, bool close)
    {
        if (!_running.Remove(running))
            return;
        running.Scenario.IsBusy = false;
        running.Steps.Dispose();
        if (close)
            running.Scenario.Close();
    }
}
