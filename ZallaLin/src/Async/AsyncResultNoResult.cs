namespace ZallaLin.Async
{
    using System;
    using System.Threading;

    /// <summary>
    /// IAsyncResult of an operation without a result value; AsyncResult&lt;TResult&gt; adds the result.
    /// </summary>
    public class AsyncResultNoResult : IAsyncResult
    {
        // Fields set at construction which never change while operation is pending
        private readonly AsyncCallback _asyncCallback;
        private readonly Object _asyncState;

        // Field set at construction which do change after operation completes
        private volatile bool _xIsCompleted;
        private bool _xCompletedSynchronously;

        // Field that may or may not get set depending on usage
        private ManualResetEvent _asyncWaitHandle = new ManualResetEvent(false);

        // Fields set when operation completes
        private Exception _exception;

        public AsyncResultNoResult(AsyncCallback asyncCallback, Object state)
        {
            _asyncCallback = asyncCallback;
            _asyncState = state;
        }

        /// <summary>
        /// Marks the operation as completed, wakes the waiters and calls the callback.
        /// </summary>
        public void SetAsCompleted(Exception exception, Boolean completedSynchronously)
        {
            _exception = exception;
            _xCompletedSynchronously = completedSynchronously;
            _xIsCompleted = true;
            _asyncWaitHandle.Set();

            if (_asyncCallback != null)
            {
                _asyncCallback(this);
            }
        }

        /// <summary>
        /// Waits until the operation has completed and rethrows its exception.
        /// </summary>
        public void EndInvoke()
        {
            if (!_xIsCompleted)
            {
                _asyncWaitHandle.WaitOne();
            }

            if (_exception != null)
            {
                throw _exception;
            }
        }

        #region IAsyncResult Members

        public Object AsyncState { get { return _asyncState; } }

        public Boolean CompletedSynchronously { get { return _xCompletedSynchronously; } }

        public WaitHandle AsyncWaitHandle { get { return _asyncWaitHandle; } }

        public Boolean IsCompleted { get { return _xIsCompleted; } }

        #endregion
    }
}
