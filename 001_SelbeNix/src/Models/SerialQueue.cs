/*
 * Runs queued work one item at a time, in enqueue order. It chains each new item as a continuation
 * of the last one and keeps only a weak reference to that last task.
 */
using System;
using System.Threading.Tasks;

namespace SelbeNix.Models
{
    public class SerialQueue
    {
        private readonly object _locker = new();
        /// <summary>
        /// Starts with no target, so the first Enqueue uses Task.Run. If the last task has been
        /// collected, a new chain starts without waiting.
        /// </summary>
        private readonly WeakReference<Task> _lastTask = new(null);

        public Task Enqueue(Action action)
        {
            return Enqueue(() =>
            {
                action();
                return true;
            });
        }

        public Task<T> Enqueue<T>(Func<T> function)
        {
            lock (_locker)
            {
                // ContinueWith runs the next item whether the previous one succeeded, faulted or
                // was cancelled.
                var continuation = _lastTask.TryGetTarget(out var lastTask)
                    ? lastTask.ContinueWith(_ => function(), TaskContinuationOptions.ExecuteSynchronously)
                    : Task.Run(function);
                _lastTask.SetTarget(continuation);
                return continuation;
            }
        }

        public Task Enqueue(Func<Task> asyncAction)
        {
            lock (_locker)
            {
                var continuation = _lastTask.TryGetTarget(out var lastTask)
                    ? lastTask.ContinueWith(_ => asyncAction(), TaskContinuationOptions.ExecuteSynchronously).Unwrap()
                    : Task.Run(asyncAction);
                _lastTask.SetTarget(continuation);
                return continuation;
            }
        }

        public Task<T> Enqueue<T>(Func<Task<T>> asyncFunction)
        {
            lock (_locker)
            {
                var continuation = _lastTask.TryGetTarget(out var lastTask)
                    ? lastTask.ContinueWith(_ => asyncFunction(), TaskContinuationOptions.ExecuteSynchronously).Unwrap()
                    : Task.Run(asyncFunction);
                _lastTask.SetTarget(continuation);
                return continuation;
            }
        }
    }
}
