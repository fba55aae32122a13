/*
 * Runs a dump-script rewrite on a thread-pool thread using the Begin/End asynchronous pattern.
 * BeginParseScript queues ParseScript and returns an AsyncResult. ParseScript rewrites the file
 * through MySQLDumpScript and completes that result with either the temporary script path or the
 * caught exception. EndParseScript returns the path.
 */
using System;
using System.Threading;
using ZallaLin.Async;

namespace ZallaLin.DB
{
    public class AsyncParseDatabaseDumpScript
    {
        private readonly string _sScriptFilePath;

        public AsyncParseDatabaseDumpScript(string sScriptFilePath)
        {
            _sScriptFilePath = sScriptFilePath;
        }

        public IAsyncResult BeginParseScript(AsyncCallback callback, Object state)
        {
            // The callback and state travel in this result object, which EndParseScript later
            // casts back.
            var ar = new AsyncResult<string>(callback, state);
            ThreadPool.QueueUserWorkItem(ParseScript, ar);

            return ar;
        }

        private void ParseScript(Object asyncResult)
        {
            var ar = (AsyncResult<string>) asyncResult;

            try
            {
                var script = new MySQLDumpScript(_sScriptFilePath);
                script.RemoveDropAndAddCreateIfNotExists();
                ar.SetAsCompleted(script.TempMySQLScriptPath, false);
            }
            catch (Exception e)
            {
                ar.SetAsCompleted(e, false);
            }
        }

        public string EndParseScript(IAsyncResult asyncResult)
        {
            var ar = (AsyncResult<string>) asyncResult;
            return ar.EndInvoke();
        }
    }
}
