/*
 * Service that creates view models by generic type or by runtime Type.
 */
using System;
using Elravan.Common;

public interface IViewModelFactory : IServiceBase, IContainerDependent, IDisposable
{
    T CreateViewModel<T>() where T : class, IViewModel;

    IViewModel CreateViewModel(Type t);
}
