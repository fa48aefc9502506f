/*
 * Creates view models through a constructor taking this factory as its single argument, then gives
 * each instance the factory's Container through SetContainer before returning it.
 */
using System;
using Elravan.Common;
using Evtedor.ServcieContainer;


    public class ViewModelFactory : FactoryBase, IViewModelFactory
    {
        public T CreateViewModel<T>() where T : class, IViewModel
        {
            var instance = (T)Activator.CreateInstance(typeof(T), this);
            instance.SetContainer(Container);
            return instance;
        }

        public IViewModel CreateViewModel(Type type)
        {
            var instance = (IViewModel)Activator.CreateInstance(type, this);
            instance.SetContainer(Container);
            return instance;
        }
    }
