// Stand-in for the RSG promise library (RSG: IPromise, IPromise<T>, Promise, Promise<T>, PromiseState): a promise
// is settled once, by Resolve or Reject, and then runs the callbacks chained on it in the order they
// were added. A callback that throws rejects the promise it returned; Catch handles a rejection and
// ends it, so the promise it returns resolves.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RSG
{
    public interface IPromise
    {
        IPromise Then(Func<IPromise> onResolved);

        IPromise<TConverted> Then<TConverted>(Func<IPromise<TConverted>> onResolved);

        IPromise Catch(Action<Exception> onRejected);
    }

    public interface IPromise<T>
    {
        IPromise<TConverted> Then<TConverted>(Func<T, IPromise<TConverted>> onResolved);

        IPromise Then(Func<T, IPromise> onResolved);

        IPromise<TConverted> Then<TConverted>(Func<T, TConverted> transform);

        IPromise<T> Then(Action<T> onResolved);

        IPromise<T> Catch(Action<Exception> onRejected);

        IPromise ThenAll(Func<T, IEnumerable<IPromise>> chain);
    }

    public enum PromiseState
    {
        Pending,
        Rejected,
        Resolved
    }

    public class Promise<T> : IPromise<T>
    {
        private List<Action> _waiting = new List<Action>();
        private T _value;
        private Exception _error;

        public PromiseState CurState
        {
            get { lock (this) return _waiting != null ? PromiseState.Pending : _error == null ? PromiseState.Resolved : PromiseState.Rejected; }
        }

        public void Resolve(T value)
        {
            Settle(value, null);
        }

        public void Reject(Exception ex)
        {
            Settle(default(T), ex);
        }

        private void Settle(T value, Exception error)
        {
            List<Action> waiting;
            lock (this)
            {
                if (_waiting == null)
                    throw new InvalidOperationException("The promise is already settled");
                _value = value;
                _error = error;
                waiting = _waiting;
                _waiting = null;
            }
            foreach (var callback in waiting)
                callback();
        }

        internal void Done(Action<T> onResolved, Action<Exception> onRejected)
        {
            Action callback = () =>
            {
                if (_error == null)
                    onResolved(_value);
                else
                    onRejected(_error);
            };
            lock (this)
            {
                if (_waiting != null)
                {
                    _waiting.Add(callback);
                    return;
                }
            }
            callback();
        }

        private Promise<TNext> Next<TNext>(Action<T, Promise<TNext>> onResolved, Action<Exception, Promise<TNext>> onRejected)
        {
            var next = new Promise<TNext>();
            Done(value => Guard(next, () => onResolved(value, next)), error => Guard(next, () => onRejected(error, next)));
            return next;
        }

        private static void Guard<TNext>(Promise<TNext> next, Action callback)
        {
            try
            {
                callback();
            }
            catch (Exception e)
            {
                next.Reject(e);
            }
        }

        public IPromise<TConverted> Then<TConverted>(Func<T, IPromise<TConverted>> onResolved)
        {
            // Unlike RSG, which chains onto any IPromise<TConverted> through the interface, this
            // stub casts the returned promise to its own Promise<TConverted>. The promise of
            // another implementation throws InvalidCastException, and Guard turns that into a
            // rejection of the returned promise.
            return Next<TConverted>((value, next) => ((Promise<TConverted>)onResolved(value)).Done(next.Resolve, next.Reject), (error, next) => next.Reject(error));
        }

        public IPromise Then(Func<T, IPromise> onResolved)
        {
            // The same cast applies here: only this stub's Promise is accepted from onResolved,
            // where RSG takes any IPromise.
            return new Promise(Then<object>(value => ((Promise)onResolved(value)).Inner));
        }

        public IPromise<TConverted> Then<TConverted>(Func<T, TConverted> transform)
        {
            return Next<TConverted>((value, next) => next.Resolve(transform(value)), (error, next) => next.Reject(error));
        }

        public IPromise<T> Then(Action<T> onResolved)
        {
            return Next<T>((value, next) =>
            {
                onResolved(value);
                next.Resolve(value);
            }, (error, next) => next.Reject(error));
        }

        public IPromise<T> Catch(Action<Exception> onRejected)
        {
            return Next<T>((value, next) => next.Resolve(value), (error, next) =>
            {
                onRejected(error);
                next.Resolve(default(T));
            });
        }

        public IPromise ThenAll(Func<T, IEnumerable<IPromise>> chain)
        {
            return Then(value => Promise.All(chain(value)));
        }
    }

    /// <summary>
    /// A promise without a value: it holds a Promise&lt;object&gt; that settles for it.
    /// </summary>
    public class Promise : IPromise
    {
        internal readonly Promise<object> Inner;

        internal Promise(IPromise<object> inner)
        {
            Inner = (Promise<object>)inner;
        }

        public static IPromise Resolved()
        {
            var resolved = new Promise<object>();
            resolved.Resolve(null);
            return new Promise(resolved);
        }

        /// <summary>
        /// Resolves when all the promises have resolved; rejects with the first rejection.
        /// </summary>
        internal static IPromise All(IEnumerable<IPromise> promises)
        {
            var all = new Promise<object>();
            // Every promise must be this stub's Promise, unlike in RSG. Another IPromise
            // implementation makes ToList throw InvalidCastException out of All.
            var pending = promises.Cast<Promise>().ToList();
            var left = pending.Count;
            if (left == 0)
                all.Resolve(null);
            foreach (var promise in pending)
            {
                promise.Inner.Done(value =>
                {
                    if (left > 0 && --left == 0)
                        all.Resolve(null);
                }, error =>
                {
                    if (left > 0)
                    {
                        left = -1;
                        all.Reject(error);
                    }
                });
            }
            return new Promise(all);
        }

        public IPromise Then(Func<IPromise> onResolved)
        {
            return Inner.Then(value => onResolved());
        }

        public IPromise<TConverted> Then<TConverted>(Func<IPromise<TConverted>> onResolved)
        {
            return Inner.Then(value => onResolved());
        }

        public IPromise Catch(Action<Exception> onRejected)
        {
            return new Promise(Inner.Catch(onRejected));
        }
    }
}
