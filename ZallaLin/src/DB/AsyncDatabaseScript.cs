using System;
using System.IO;
using System.Threading;
using MySql.Data.MySqlClient;
using ZallaLin.Async;

namespace ZallaLin.DB
{
    /// <summary>
    /// Runs a MySQL script file on a connection in the Begin/End asynchronous pattern; the caller's
    /// handlers receive the script's error, completed and statement-executed events.
    /// </summary>
    public class AsyncDatabaseScript
    {
        private readonly MySqlScript _script;

        public AsyncDatabaseScript(string sScriptFilePath, MySqlConnection connection,
            MySqlScriptErrorEventHandler ScriptError, EventHandler ScriptCompleted,
            MySqlStatementExecutedEventHandler StatementExecuted)
        {
            _script = new MySqlScript(connection, File.ReadAllText(sScriptFilePath));
            _script.Error += ScriptError;
            _script.ScriptCompleted += ScriptCompleted;
            _script.StatementExecuted += StatementExecuted;
        }

        public IAsyncResult BeginExecuteScript(AsyncCallback callback, Object state)
        {
            var ar = new AsyncResult<int>(callback, state);
            ThreadPool.QueueUserWorkItem(ExecuteScript, ar);

            return ar;
        }

        private void ExecuteScript(Object asyncResult)
        {
            var ar = (AsyncResult<int>)asyncResult;

            try
            {
                ar.SetAsCompleted(_script.Execute(), false);
            }
            catch (Exception ex)
            {
                ar.SetAsCompleted(ex, false);
            }
        }

        /// <summary>
        /// Blocks until the script has run and returns the number of statements executed.
        /// </summary>
        public int EndExecuteScript(IAsyncResult asyncResult)
        {
            return ((AsyncResult<int>)asyncResult).EndInvoke();
        }
    }
}
