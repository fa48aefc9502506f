/*
 * A view that yields scenario steps, carries a busy flag and has a per-type destroy check.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;

public interface IScenario : IView, IDisposable, IContainerDependent
{
    IEnumerable<IScenarioStep> Scenario();

    bool CanDestroyView(Type type);

    bool IsBusy { get; set; }
}
