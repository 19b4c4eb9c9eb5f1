// Stand-in for the Windows Runtime's Windows.Foundation, which Mono lacks: only what DT305Lib calls.
using System;
using System.Threading.Tasks;

namespace Windows.Foundation
{
    public enum AsyncStatus
    {
        Started = 0,
        Completed = 1,
        Canceled = 2,
        Error = 3
    }

    public delegate void AsyncOperationCompletedHandler<TResult>(IAsyncOperation<TResult> asyncInfo, AsyncStatus asyncStatus);

    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    public interface IAsyncOperation<TResult>
    {
        AsyncOperationCompletedHandler<TResult> Completed { get; set; }

        TResult GetResults();
    }

    // An operation that runs on the thread pool.
    internal sealed class AsyncOperation<TResult> : IAsyncOperation<TResult>
    {
        private readonly Task<TResult> _task;
        private AsyncOperationCompletedHandler<TResult> _completed;

        internal AsyncOperation(Func<TResult> work)
        {
            _task = Task.Run(work);
        }

        // The handler runs once the operation completes, at once if it already has.
        public AsyncOperationCompletedHandler<TResult> Completed
        {
            get { return _completed; }
            set
            {
                _completed = value;
                _task.ContinueWith(t => value?.Invoke(this, t.IsFaulted ? AsyncStatus.Error : AsyncStatus.Completed));
            }
        }

        public TResult GetResults()
        {
            return _task.GetAwaiter().GetResult();
        }
    }
}
