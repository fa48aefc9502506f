/*
 * View contract: holds a view model and hands it out, optionally setting it on children too. It
 * exposes its Unity Component and a CloseHandler event carrying the view, plus Close, OnCreate and
 * a disposal flag.
 */
using System;
using Elravan.Common;
using UnityEngine;

public interface IView : IDisposable, IContainerDependent
{
    Type ViewModelType { get; }

    bool ContainsViewModel { get; }

    void SetViewModel(IViewModel model, bool setForChildren = true);

    bool IsDisposed { get; }

    Component Component { get; }

    IViewModel GetViewModel();

    event Action<IView> CloseHandler;

    void ClearCloseHandler();

    void Close();

    void OnCreate();
}
