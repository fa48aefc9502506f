/*
 * Base view for a scenario that yields its steps from Scenario and records the view types passed
 * to KeepAlive, which CanDestroyView reports on. Close first tells IScenarioService to stop this
 * scenario type. Disposal destroys the view's GameObject before running the base disposal.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using UnityEngine;

public abstract class ScenarioBase<TViewModel> : View<TViewModel>, IScenario where TViewModel : class, IViewModel
{
    public abstract IEnumerable<IScenarioStep> Scenario();

    public bool IsBusy { get; set; }

    protected override void OnDispose()
    {
        GameObject.Destroy(gameObject);
        base.OnDispose();
    }

    private readonly List<Type> _keepedViews = new List<Type>();

    public virtual void KeepAlive<T>() where T : class, IView
    {
        _keepedViews.Add(typeof (T));
    }

    public bool CanDestroyView(Type type)
    {
        return _keepedViews.Contains(type);
    }

    public override void Close()
    {
        Use<IScenarioService>().StopScenario(GetType());
        base.Close();
    }
}
