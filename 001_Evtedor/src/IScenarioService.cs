/*
 * A view service that starts a scenario from an instance or by type with an optional view model,
 * checks readiness by type, evaluates custom conditions and stops scenarios by type.
 */
using System;
using Elravan.Common;
using Evtedor.Services.ModelServices.Events;

public interface IScenarioService : IViewService, IResettable, IEventSubscriber, IServiceBase, IContainerDependent, IDisposable
{
    void StartScenario(IScenario view);

    void StartScenario<T>(IViewModel viewModle = null) where T : class, IView, IScenario;

    bool ScenarioIsReady(Type type);

    void CheckCustomCondition();

    void StopScenario<T>();

    void StopScenario(Type t);
}
