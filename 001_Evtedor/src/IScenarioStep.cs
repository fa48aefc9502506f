/// <summary>
/// A scenario step that reports which conditions affect it and binds a view per condition.
/// </summary>
public interface IScenarioStep
{
    bool IsStepAffected(StepAffectCondition condition);

    IView View { get; }

    void SetViewForCondition(StepAffectCondition condition, IView view);
}
