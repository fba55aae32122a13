/*
 * Extends AsyncResultNoResult with a typed result. The worker stores its value through
 * SetAsCompleted, which then signals completion with no exception. EndInvoke waits on the base
 * class first, so the stored value is only read after completion.
 */
namespace ZallaLin.Async
{
    using System;

    public class AsyncResult<TResult> : AsyncResultNoResult
    {
        // Field set when operation completes
        TResult _result = default(TResult);

        public AsyncResult(AsyncCallback asyncCallback, Object state) :
            base(asyncCallback, state) { }

        public void SetAsCompleted(TResult result, Boolean completedSynchronously)
        {
            // Save the asynchronous operation's result
            this._result = result;

            // Tell the base class that the operation completed
            // sucessfully (no exception)
            base.SetAsCompleted(null, completedSynchronously);
        }

        /// <summary>
        /// Declared with new, not override, so the result is returned only when the call is made
        /// through AsyncResult&lt;TResult&gt;.
        /// </summary>
        new public TResult EndInvoke()
        {
            base.EndInvoke();  // Wait until operation has completed
            return _result;  // Return the result (if above didn't throw)
        }
    }
}
