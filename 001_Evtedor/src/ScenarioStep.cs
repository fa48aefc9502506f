/*
 * Scenario step types tested against a StepAffectCondition, which pairs a StepCondition with a
 * view type. IsStepAffected decides whether a step matches, and SetViewForCondition stores the
 * view for a matching step. Steps differ in what they match: the condition alone, the condition
 * plus a view type, the next frame, or a dispatcher event. OrScenarioStep combines several nested
 * steps into one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Evtedor.Services.ModelServices.Events;

public class StepAffectCondition
{
    public StepAffectCondition(StepCondition condition, Type viewType)
    {
        Condition = condition;
        ViewType = viewType;
    }

    public StepCondition Condition { get; set; }
    public Type ViewType { get; set; }
}

public class AnyScenarioStep : IScenarioStep
{
    public StepCondition Condition { get; private set; }

    public IView View { get; set; }

    public AnyScenarioStep(StepCondition condition)
    {
        Condition = condition;
    }

    public void SetViewForCondition(StepAffectCondition condition, IView view)
    {
        if (!IsStepAffected(condition))
        {
            // Only the condition is compared, so once it matches a view of any type is accepted.
            throw new ArgumentException("try set view which dont match for condition");
        }
        
        View = view;
    }

    public bool IsStepAffected(StepAffectCondition condition)
    {
        return (Condition == condition.Condition);
    }
}

public class SimpleScenarioStep<T> : IScenarioStep where T : IView
{
    IView IScenarioStep.View
    {
        get
        {
            return View;
        }
    }

    public StepCondition Condition { get; private set; }

    public T View { get; set; }

    public SimpleScenarioStep(StepCondition condition)
    {
        Condition = condition;
    }

    public void SetViewForCondition(StepAffectCondition condition, IView view)
    {
        if (!IsStepAffected(condition))
        {
            throw new ArgumentException("try set view which dont match for condition");
        }

        // IsStepAffected checks the ViewType carried in the condition, not the view object, so
        // this cast relies on the caller passing a view of that type.
        View = (T)view;
    }

    public bool IsStepAffected(StepAffectCondition condition)
    {
        // Matches when T is the condition's view type or one of its bases; e.g. a step typed on
        // IView accepts any view type, while a step on a concrete view rejects a condition that
        // carries only IView.
        return (Condition == condition.Condition) && ViewType.IsAssignableFrom(condition.ViewType);
    }

    public Type ViewType
    {
        get
        {
            return typeof (T);
        }
    }
}

class WaitFrameStep : IScenarioStep
{
    /// <summary>
    /// Matches only NextFrame; it holds no view, so SetViewForCondition stores nothing.
    /// </summary>
    public bool IsStepAffected(StepAffectCondition condition)
    {
        return (condition.Condition == StepCondition.NextFrame);
    }

    public IView View
    {
        get
        {
            return null;
        }
    }

    public void SetViewForCondition(StepAffectCondition condition, IView view)
    {
    }
}

public class CustomDispatcherEventStep<T> : IScenarioStep where T : IEvent
{
    private readonly IScenarioService _service;

    public CustomDispatcherEventStep(IEventDispatcher dispatcher, IViewModel vm, IScenarioService service)
    {
        _service = service;
        // Subscribes at construction with the view model as the subscriber, so the step listens
        // from the moment it is built.
        dispatcher.Subscribe<T>(vm as IEventSubscriber, CustomEventInvoked);
    }

    public bool EventRaised { get; private set; }

    public void CustomEventInvoked(T e)
    {
        // The flag stays true once set, and the service is asked to re-check custom conditions now
        // that one may hold.
        EventRaised = true;
        _service.CheckCustomCondition();
    }

    public bool IsStepAffected(StepAffectCondition condition)
    {
        // Matches a Custom condition only after the event has been raised at least once.
        return (condition.Condition == StepCondition.Custom && EventRaised);
    }

    public IView View { get; private set; }

    public void SetViewForCondition(StepAffectCondition condition, IView view)
    {}
}

public class OrScenarioStep : IScenarioStep
{
    public List<IScenarioStep> Steps;

    public OrScenarioStep(params IScenarioStep[] steps)
    {
        Steps = steps.ToList();    
    }

    public bool IsStepAffected(StepAffectCondition condition)
    {
        return Steps.Any(a => a.IsStepAffected(condition));
    }

    public void SetViewForCondition(StepAffectCondition condition, IView view)
    {
        // Every matching child receives the view, not just the first; View stays null here because
        // several children may hold different views.
        foreach (var scenarioStep in Steps.Where(scenarioStep => scenarioStep.IsStepAffected(condition)))
        {
            scenarioStep.SetViewForCondition(condition, view);
        }       
    }

    [Obsolete("dont use view for multiple conditional step")]
    public IView View
    {
        get
        {
            return null;
        }
    }
}
